// Stands for DevExpress.Utils.Paint (DevExpress Utils): XPaint, the painter of focus frames.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Paint
{
	public class XPaint
	{
		private static readonly XPaint graphics = new XPaint();

		public static XPaint Graphics
		{
			get { return graphics; }
		}

		public void DrawFocusRectangle(System.Drawing.Graphics g, Rectangle r, Color foreColor, Color backColor)
		{
			ControlPaint.DrawFocusRectangle(g, r, foreColor, backColor);
		}
	}
}
