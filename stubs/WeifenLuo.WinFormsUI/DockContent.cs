// Stand-in for DockPanel Suite 1.x (WeifenLuo.WinFormsUI.DockContent, IDockContent): a form that a
// DockPanel shows as a tabbed document. Show/Hide act on its tab once it belongs to a panel.
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI
{
	/// <summary>What a DeserializeDockContent callback returns; DockContent is the one kind there is.</summary>
	public interface IDockContent
	{
	}

	public class DockContent : Form, IDockContent
	{
		private string tabText;

		internal DockPanel Panel;
		internal TabPage Page;

		/// <summary>The tab's caption; the form's Text until one is set.</summary>
		public string TabText
		{
			get { return tabText ?? Text; }
			set
			{
				tabText = value;
				if (Page != null)
				{
					Page.Text = TabText;
				}
			}
		}

		public void Show(DockPanel dockPanel, DockState dockState)
		{
			dockPanel.ShowContent(this);
		}

		/// <summary>
		/// Keeps the form at least one pixel wide and high: under Mono a hosted form that grows from
		/// zero size while visible (a pane in a collapsed panel that is opened) recurses without end.
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			base.SetBoundsCore(x, y, System.Math.Max(width, 1), System.Math.Max(height, 1), specified);
		}

		/// <summary>Brings the content's tab back and to the front; a content outside any panel shows as a form.</summary>
		public new void Show()
		{
			if (Panel == null)
			{
				base.Show();
			}
			else
			{
				Panel.ShowContent(this);
			}
		}

		/// <summary>Takes the content's tab away; it stays in its panel and Show brings it back.</summary>
		public new void Hide()
		{
			if (Panel == null)
			{
				base.Hide();
			}
			else
			{
				Panel.HideContent(this);
			}
		}
	}
}
