// Stand-in for the DevExpress XtraTreeList columns: a tree list's column and its collection.
using System.Collections.ObjectModel;

namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListColumn
	{
		public string Name { get; set; }

		public string Caption { get; set; }
	}

	public class TreeListColumnCollection : Collection<TreeListColumn>
	{
	}
}
