namespace JalmeRa.BaseAddin
{
	/// <summary>
	/// Signature of event handler to get custom UI.
	/// </summary>
	public delegate string GetCustomUIEventHandler(string ribbonID);
}
