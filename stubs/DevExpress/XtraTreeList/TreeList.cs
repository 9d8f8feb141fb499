// Stand-in for the DevExpress XtraTreeList control: a small Windows Forms tree list.
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
	public class TreeList : Control
	{
		private readonly TreeListColumnCollection columns = new TreeListColumnCollection();

		public TreeListColumnCollection Columns
		{
			get { return columns; }
		}
	}
}
