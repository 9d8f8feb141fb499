// Stands for DevExpress.XtraEditors (DevExpress XtraEditors): BaseEdit, here the tree list's in-place text editor.
using System.Windows.Forms;
using DevExpress.XtraTreeList;

namespace DevExpress.XtraEditors
{
	public class BaseEdit : TextBox
	{
		private readonly TreeList owner;

		internal BaseEdit(TreeList owner)
		{
			this.owner = owner;
			Visible = false;
			BorderStyle = BorderStyle.FixedSingle;
		}

		// Handles a key as if it were typed: Esc cancels the edit, Enter ends a one-line edit,
		// any other character goes into the text at the caret.
		public void SendKey(KeyPressEventArgs e)
		{
			OnKeyPress(e);
			if (e.Handled)
				return;
			if (e.KeyChar == (char)27)
				owner.CloseEditor(false);
			else if (e.KeyChar == '\r' && !Multiline)
				owner.CloseEditor(true);
			else if (e.KeyChar == '\r')
				SelectedText = "\r\n";
			else
				SelectedText = e.KeyChar.ToString();
		}
	}
}
