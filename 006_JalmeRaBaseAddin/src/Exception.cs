namespace JalmeRa.BaseAddin
{
	/// <summary>
	/// Signature of event handler to create worker.
	/// </summary>
	public delegate Worker CreateWorkerEventHandler(Microsoft.Office.Core.IRibbonControl control);
}
