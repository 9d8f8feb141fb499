// Stands for DevExpress.XtraTreeList (DevExpress XtraTreeList): the tree list's appearances, view options and selection.
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	// Painting uses Empty (the area below the rows), Row, EvenRow and OddRow (when enabled in
	// OptionsView), FocusedRow (HideSelectionRow while the tree list is not focused), FocusedCell,
	// HeaderPanel, HorzLine, VertLine, TreeLine and GroupButton (the expand buttons). The focused
	// node is the only selected one, so SelectedRow is not used; nor are FooterPanel, GroupFooter
	// and Preview, which belong to parts this tree list does not show.
	public class TreeListAppearanceCollection
	{
		private readonly AppearanceObject empty, evenRow, focusedCell, focusedRow, footerPanel, groupButton, groupFooter, headerPanel;
		private readonly AppearanceObject hideSelectionRow, horzLine, oddRow, preview, row, selectedRow, treeLine, vertLine;

		internal TreeListAppearanceCollection(Action changed)
		{
			empty = Create(changed);
			evenRow = Create(changed);
			focusedCell = Create(changed);
			focusedRow = Create(changed);
			footerPanel = Create(changed);
			groupButton = Create(changed);
			groupFooter = Create(changed);
			headerPanel = Create(changed);
			hideSelectionRow = Create(changed);
			horzLine = Create(changed);
			oddRow = Create(changed);
			preview = Create(changed);
			row = Create(changed);
			selectedRow = Create(changed);
			treeLine = Create(changed);
			vertLine = Create(changed);
		}

		private static AppearanceObject Create(Action changed)
		{
			AppearanceObject a = new AppearanceObject();
			a.Changed = changed;
			return a;
		}

		public AppearanceObject Empty { get { return empty; } }
		public AppearanceObject EvenRow { get { return evenRow; } }
		public AppearanceObject FocusedCell { get { return focusedCell; } }
		public AppearanceObject FocusedRow { get { return focusedRow; } }
		public AppearanceObject FooterPanel { get { return footerPanel; } }
		public AppearanceObject GroupButton { get { return groupButton; } }
		public AppearanceObject GroupFooter { get { return groupFooter; } }
		public AppearanceObject HeaderPanel { get { return headerPanel; } }
		public AppearanceObject HideSelectionRow { get { return hideSelectionRow; } }
		public AppearanceObject HorzLine { get { return horzLine; } }
		public AppearanceObject OddRow { get { return oddRow; } }
		public AppearanceObject Preview { get { return preview; } }
		public AppearanceObject Row { get { return row; } }
		public AppearanceObject SelectedRow { get { return selectedRow; } }
		public AppearanceObject TreeLine { get { return treeLine; } }
		public AppearanceObject VertLine { get { return vertLine; } }
	}

	public class TreeListOptionsView
	{
		internal Action Changed;
		private bool enableAppearanceEvenRow, enableAppearanceOddRow, showIndicator = true;

		public bool EnableAppearanceEvenRow
		{
			get { return enableAppearanceEvenRow; }
			set { enableAppearanceEvenRow = value; Changed(); }
		}

		public bool EnableAppearanceOddRow
		{
			get { return enableAppearanceOddRow; }
			set { enableAppearanceOddRow = value; Changed(); }
		}

		// The indicator is the narrow strip left of the rows that marks the focused row.
		public bool ShowIndicator
		{
			get { return showIndicator; }
			set { showIndicator = value; Changed(); }
		}
	}

	// The selected nodes; the tree list selects the node it focuses.
	public class TreeListMultiSelection
	{
		internal readonly List<TreeListNode> Nodes = new List<TreeListNode>();

		public int Count
		{
			get { return Nodes.Count; }
		}

		public TreeListNode this[int index]
		{
			get { return Nodes[index]; }
		}
	}
}
