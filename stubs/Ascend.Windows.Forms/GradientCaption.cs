// Stand-in for Ascend.NET's GradientCaption (Ascend.Windows.Forms): a caption bar that paints a
// horizontal gradient and its Text over it.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ascend.Windows.Forms
{
	public class GradientCaption : Control
	{
		public GradientCaption()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			if (r.Width > 0 && r.Height > 0)
			{
				using (LinearGradientBrush brush = new LinearGradientBrush(r, SystemColors.ActiveCaption, SystemColors.GradientActiveCaption, LinearGradientMode.Horizontal))
				{
					e.Graphics.FillRectangle(brush, r);
				}
			}
			TextRenderer.DrawText(e.Graphics, Text, Font, r, SystemColors.ActiveCaptionText,
				TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			base.OnPaint(e);
		}
	}
}
