// Stand-in for the VS2005 style extender of DockPanel Suite 1.x (VS2005Style.Extender): it gives a
// DockPanel the VS2005 look; in the stand-in that is the application-workspace gray of an empty
// document area (the tabs themselves are drawn by the DockPanel stand-in).
using System.Drawing;
using WeifenLuo.WinFormsUI;

namespace VS2005Style
{
	public static class Extender
	{
		public enum Schema
		{
			VS2005Office
		}

		public static void SetSchema(DockPanel dockPanel, Schema schema)
		{
			dockPanel.BackColor = SystemColors.AppWorkspace;
		}
	}
}
