using System;
using System.Windows.Forms;

namespace GALVEVEL
{
    /// <summary>
    /// A splitter that hides or shows its control when clicked: MTMain's bottom panes start
    /// collapsed and come up through it.
    /// </summary>
    public class CollapsibleSplitter : Splitter
    {
        private System.Windows.Forms.Control controlToHide;

        public System.Windows.Forms.Control ControlToHide
        {
            get { return controlToHide; }
            set { controlToHide = value; }
        }

        private bool dragging;

        /// <summary>
        /// A press on the splitter of a collapsed control starts no drag, so the control keeps its
        /// size for when the click brings it up (a drag there would size it to nothing).
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            dragging = controlToHide == null || controlToHide.Visible;
            if (dragging)
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragging)
            {
                base.OnMouseUp(e);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (controlToHide != null)
            {
                controlToHide.Visible = !controlToHide.Visible;
            }
            base.OnClick(e);
        }
    }
}
