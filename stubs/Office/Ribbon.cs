// Stand-in for the ribbon interfaces of the Office core type library (Microsoft.Office.Core, office.dll):
// the host gives the add-in an IRibbonUI in onLoad and an IRibbonControl in every callback, and asks
// the add-in's IRibbonExtensibility for its custom UI XML.
namespace Microsoft.Office.Core
{
	public interface IRibbonExtensibility
	{
		string GetCustomUI(string RibbonID);
	}

	public interface IRibbonUI
	{
		void Invalidate();
		void InvalidateControl(string ControlID);
	}

	public interface IRibbonControl
	{
		string Id { get; }
		object Context { get; }
		string Tag { get; }
	}
}
