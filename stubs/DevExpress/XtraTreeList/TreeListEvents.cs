// Stands for DevExpress.XtraTreeList (DevExpress XtraTreeList): the tree list's event arguments and handlers.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class NodeEventArgs : EventArgs
	{
		private readonly TreeListNode node;

		public NodeEventArgs(TreeListNode node)
		{
			this.node = node;
		}

		public TreeListNode Node
		{
			get { return node; }
		}
	}

	// Node is the newly focused node, or null when the focused node was removed.
	public class FocusedNodeChangedEventArgs : NodeEventArgs
	{
		public FocusedNodeChangedEventArgs(TreeListNode node) : base(node)
		{
		}
	}

	public class CellValueChangedEventArgs : NodeEventArgs
	{
		private readonly TreeListColumn column;

		public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column) : base(node)
		{
			this.column = column;
		}

		public TreeListColumn Column
		{
			get { return column; }
		}
	}

	public class ColumnChangedEventArgs : EventArgs
	{
	}

	// Appearance is the cell's own copy, merged from the tree list's and the column's appearances;
	// changes to it paint this cell only. Handled = true leaves the cell as the handler painted it.
	public class CustomDrawNodeCellEventArgs : NodeEventArgs
	{
		private readonly TreeListColumn column;
		private readonly AppearanceObject appearance;
		private readonly Graphics graphics;
		private readonly Rectangle bounds;
		private readonly object cellValue;

		public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance, Graphics graphics, Rectangle bounds, object cellValue) : base(node)
		{
			this.column = column;
			this.appearance = appearance;
			this.graphics = graphics;
			this.bounds = bounds;
			this.cellValue = cellValue;
		}

		public TreeListColumn Column
		{
			get { return column; }
		}

		public AppearanceObject Appearance
		{
			get { return appearance; }
		}

		public Graphics Graphics
		{
			get { return graphics; }
		}

		public Rectangle Bounds
		{
			get { return bounds; }
		}

		public object CellValue
		{
			get { return cellValue; }
		}

		public string CellText
		{
			get { return cellValue == null ? "" : cellValue.ToString(); }
		}

		public bool Handled { get; set; }
	}

	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public delegate void ColumnChangedEventHandler(object sender, ColumnChangedEventArgs e);

	public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
}
