// A host for the add-in base that does Office's part: it creates the Ribbon and the Addin, asks
// for the custom UI, loads the ribbon, runs the message loop until the usage counter's message
// has come, and calls the callbacks the XML names for one window. The counter refuses the add-in,
// so its controls are disabled and no command runs; the tests run the jobs behind them.
// The window's text and selection come from WindowWorker, the part a host's add-in adds.
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using JalmeRa.BaseAddin;
using Microsoft.Office.Core;

namespace AddinHost
{
	// The host's document window: the Context of the ribbon's controls.
	class Window : Form
	{
		public string Document;
		public string Selection;
	}

	class WindowWorker : Worker
	{
		public WindowWorker(object context) : base(context) { }
		Window Window { get { return (Window)Context; } }
		public override string GetTextToAnalize() { return Window.Document; }
		public override string GetRawSelectedText() { return Window.Selection; }
		public override string GetRawWord() { return Window.Selection.Split(' ')[0]; }
	}

	class RibbonControl : IRibbonControl
	{
		public RibbonControl(string id, object context) { Id = id; Context = context; }
		public string Id { get; private set; }
		public object Context { get; private set; }
		public string Tag { get { return Id; } }
	}

	class RibbonUI : IRibbonUI
	{
		public void Invalidate() { Console.WriteLine("  (ribbon invalidated)"); }
		public void InvalidateControl(string id) { Console.WriteLine("  (control invalidated: " + id + ")"); }
	}

	static class Program
	{
		static Ribbon ribbon;
		static XElement ui;

		[STAThread]
		static void Main()
		{
			// The user: confirms every dialog the add-in opens (Mono's message box keeps its text in msgbox_text).
			Timer user = new Timer { Interval = 300 };
			user.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
				{
					var text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
					Console.WriteLine("  dialog \"" + f.Text + "\"" + (text != null ? ": " + text.GetValue(f) : "") + " confirmed");
					if (f.AcceptButton != null) f.AcceptButton.PerformClick();
					else f.DialogResult = DialogResult.OK;
				}
			};
			user.Start();

			ribbon = new Ribbon();
			ribbon.getCustomUIEvent += id => Utils.GetResourceText("customUI.xml", typeof(Program).Assembly);
			Addin addin = new Addin(null);
			addin.CreateWorkerEvent += control => new WindowWorker(control.Context);
			addin.StartAddin(ribbon);

			ui = XElement.Parse(ribbon.GetCustomUI("Microsoft.Word.Document"));
			Console.WriteLine("GetCustomUI: " + ui.Descendants().Count(e => e.Attribute("id") != null) + " controls");
			Call(ui.Attribute("onLoad").Value, new RibbonUI());

			Window window = new Window
			{
				Text = "Document1",
				Document = "The network software runs on every computer and sends the file over the network.",
				Selection = "hello world"
			};
			window.Show();
			WinAPI.SetForegroundWindow(window.Handle);
			Console.WriteLine("Message loop until the usage counter's message:");
			for (int i = 0; i < 100 && !addin.IsDisabled; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
			Console.WriteLine("  add-in disabled: " + addin.IsDisabled);
			ShowRibbon(window);
			Environment.Exit(0);
		}

		static object Call(string callback, params object[] args)
		{
			return typeof(Ribbon).GetMethod(callback).Invoke(ribbon, args);
		}

		// Office: the get* callbacks of every control the XML names, for the window.
		static void ShowRibbon(Window window)
		{
			Console.WriteLine("Ribbon for " + window.Text + ":");
			foreach (XElement e in ui.Descendants().Where(x => x.Attribute("id") != null && x.Name.LocalName != "tab"))
			{
				RibbonControl control = new RibbonControl((string)e.Attribute("id"), window);
				Console.Write(" " + control.Id + ":");
				foreach (XAttribute a in e.Attributes().Where(a => a.Name.LocalName.StartsWith("get") && a.Name.LocalName != "getItemID" && a.Name.LocalName != "getItemLabel"))
				{
					object value = Call(a.Value, control);
					Console.Write(" " + a.Name.LocalName.Substring(3) + "=" + (value ?? "(none)"));
				}
				Console.WriteLine();
				if (e.Attribute("getItemCount") != null)
				{
					int n = (int)Call("getItemCount", control);
					for (int i = 0; i < n; i++)
						Console.WriteLine("   item " + Call(e.Attribute("getItemID").Value, control, i) + " \"" + Call(e.Attribute("getItemLabel").Value, control, i) + "\"");
				}
			}
		}
	}
}
