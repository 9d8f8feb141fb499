// Stand-in for the options-dialog control library Control.FirefoxDialog (class PropertyPage): a
// settings page is a user control that the dialog tells when it is first shown (OnInit), made the
// current page (OnSetActive) and applied (OnApply). The root namespace is "Control", so
// System.Windows.Forms types are named in full here.
namespace Control.FirefoxDialog
{
	public class PropertyPage : System.Windows.Forms.UserControl
	{
		public virtual void OnInit()
		{
		}

		public virtual void OnSetActive()
		{
		}

		public virtual void OnApply()
		{
		}
	}
}
