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
