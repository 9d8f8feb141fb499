// Stands for DevExpress.XtraTreeList.Columns (DevExpress XtraTreeList): a tree list's columns and their options.
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Data;

namespace DevExpress.XtraTreeList.Columns
{
	// A column shows the node values at its index in the Columns collection. It is shown when its
	// VisibleIndex is 0 or more (new columns are hidden), ordered by VisibleIndex.
	public class TreeListColumn
	{
		internal TreeList TreeList;
		private readonly AppearanceObject appearanceCell = new AppearanceObject();
		private readonly TreeListOptionsColumn optionsColumn = new TreeListOptionsColumn();
		private string caption;
		private int visibleIndex = -1;
		private int width = 75;

		public TreeListColumn()
		{
			appearanceCell.Changed = delegate
			{
				if (TreeList != null)
					TreeList.OnAppearanceChanged();
			};
		}

		public string Name { get; set; }

		public string FieldName { get; set; }

		public string Caption
		{
			get { return caption; }
			set { caption = value; OnChanged(); }
		}

		public int VisibleIndex
		{
			get { return visibleIndex; }
			set { visibleIndex = value; OnChanged(); }
		}

		public int Width
		{
			get { return width; }
			set { width = value; OnChanged(); }
		}

		public AppearanceObject AppearanceCell
		{
			get { return appearanceCell; }
		}

		public TreeListOptionsColumn OptionsColumn
		{
			get { return optionsColumn; }
		}

		// The editor of the column's cells; a RepositoryItemMemoEdit edits them on several lines.
		public RepositoryItem ColumnEdit { get; set; }

		// The nodes are kept in this order of the column's values.
		public SortOrder SortOrder { get; set; }

		// Integer and Decimal columns sort their values as numbers.
		public UnboundColumnType UnboundType { get; set; }

		private void OnChanged()
		{
			if (TreeList != null)
				TreeList.OnColumnChanged(this);
		}
	}

	public class TreeListOptionsColumn
	{
		public TreeListOptionsColumn()
		{
			AllowEdit = true;
			AllowMove = true;
			AllowMoveToCustomizationForm = true;
			AllowSort = true;
			ShowInCustomizationForm = true;
		}

		// A cell can be edited in place only when its column allows edit and is not read-only.
		public bool AllowEdit { get; set; }

		public bool ReadOnly { get; set; }

		public bool AllowMove { get; set; }

		public bool AllowMoveToCustomizationForm { get; set; }

		public bool AllowSort { get; set; }

		public bool FixedWidth { get; set; }

		public bool ShowInCustomizationForm { get; set; }
	}

	public class TreeListColumnCollection : Collection<TreeListColumn>
	{
		internal TreeList TreeList;

		public void AddRange(TreeListColumn[] columns)
		{
			foreach (TreeListColumn column in columns)
				Add(column);
		}

		protected override void InsertItem(int index, TreeListColumn item)
		{
			base.InsertItem(index, item);
			item.TreeList = TreeList;
			if (TreeList != null)
				TreeList.OnColumnChanged(item);
		}
	}
}
