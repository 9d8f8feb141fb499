// Stand-in for the browser engine that Mono's WebBrowser control loads when MONO_BROWSER_ENGINE=webkit
// (Mono ships none that works here). A plain renderer: it shows a page's text, without its tags, in a
// read-only text box over the control, fetches http and file addresses with WebClient and raises the
// load events. No layout, scripts, history or DOM beyond the page's HTML and address.
using System;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
#pragma warning disable 67
	public class WebBrowser : IWebBrowser, INavigation
	{
		private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
		private string html = "";
		private string url = "about:blank";

		public bool Load(IntPtr handle, int width, int height)
		{
			Control host = Control.FromHandle(handle);
			if (host != null) host.Controls.Add(view);
			return true;
		}

		private void Show(string page, string address)
		{
			html = page ?? "";
			url = address;
			string text = Regex.Replace(html, @"<(script|style|head)\b.*?</\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			text = Regex.Replace(text, @"<(br|/p|/tr|/div|/h\d|/li)\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
			view.Text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
		}

		public void Go(string address)
		{
			LoadStartedEventArgs start = new LoadStartedEventArgs(address, "");
			if (LoadStarted != null) LoadStarted(this, start);
			if (start.Cancel) return;
			string page;
			try
			{
				using (WebClient client = new WebClient { Encoding = Encoding.UTF8 }) page = client.DownloadString(address);
			}
			catch (WebException e)
			{
				page = e.Message;
			}
			Show(page, address);
			if (LoadCommited != null) LoadCommited(this, new LoadCommitedEventArgs(address));
			if (LoadFinished != null) LoadFinished(this, new LoadFinishedEventArgs(address));
		}

		public void Go(string address, LoadFlags flags) { Go(address); }
		public void Render(string page) { Show(page, "about:blank"); }
		public void Render(string page, string uri, string contentType) { Show(page, uri); }
		public void Render(byte[] data) { Show(Encoding.UTF8.GetString(data), url); }
		/// <summary>
		/// This stub's document answers only DocumentElement, OuterHTML (get and set) and Url;
		/// every other member returns null, or the default of its value type, where a real engine
		/// exposes the page's full DOM.
		/// </summary>
		public IDocument Document { get { return (IDocument)new Dom(this, typeof(IDocument)).GetTransparentProxy(); } }
		public INavigation Navigation { get { return this; } }
		public bool Initialized { get { return true; } }
		public IWindow Window { get { return null; } }
		public bool Offline { get; set; }
		public void Shutdown() { }
		public void FocusIn(FocusOption focus) { }
		public void FocusOut() { }
		public void Activate() { }
		public void Deactivate() { }
		public void Resize(int width, int height) { }
		public void ExecuteScript(string script) { }
		public bool CanGoBack { get { return false; } }
		public bool CanGoForward { get { return false; } }
		public int HistoryCount { get { return 0; } }
		public bool Back() { return false; }
		public bool Forward() { return false; }
		public void Home() { }
		public void Reload() { Go(url); }
		/// <summary>
		/// The reload option is ignored here, and every reload downloads the address again, where a
		/// real engine takes the option into account.
		/// </summary>
		public void Reload(ReloadOption option) { Go(url); }
		public void Stop() { }
		public void Go(int index) { }
		public void Go(int index, bool relative) { }

		public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
		public event EventHandler Focus;
		public event CreateNewWindowEventHandler CreateNewWindow;
		public event AlertEventHandler Alert;
		public event LoadStartedEventHandler LoadStarted;
		public event LoadCommitedEventHandler LoadCommited;
		public event Mono.WebBrowser.ProgressChangedEventHandler ProgressChanged;
		public event LoadFinishedEventHandler LoadFinished;
		public event StatusChangedEventHandler StatusChanged;
		public event SecurityChangedEventHandler SecurityChanged;
		public event ContextMenuEventHandler ContextMenuShown;
		public event NavigationRequestedEventHandler NavigationRequested;

		/// <summary>The document and its element: the page's HTML (OuterHTML, which a page can be set through) and address.</summary>
		private class Dom : RealProxy
		{
			private readonly WebBrowser browser;

			public Dom(WebBrowser browser, Type type) : base(type)
			{
				this.browser = browser;
			}

			public override IMessage Invoke(IMessage message)
			{
				IMethodCallMessage call = (IMethodCallMessage)message;
				object result = null;
				switch (call.MethodName)
				{
					case "get_DocumentElement": result = new Dom(browser, typeof(IElement)).GetTransparentProxy(); break;
					case "get_OuterHTML": result = browser.html; break;
					case "set_OuterHTML": browser.Show((string)call.Args[0], "about:blank"); break;
					case "get_Url": result = browser.url; break;
				}
				Type type = ((MethodInfo)call.MethodBase).ReturnType;
				if (result == null && type.IsValueType && type != typeof(void)) result = Activator.CreateInstance(type);
				return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
			}
		}
	}
}
