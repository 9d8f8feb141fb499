// A host for the add-in base that does Office's part: it creates the Ribbon and the Addin, asks
// for the custom UI, loads the ribbon, calls the callbacks the XML names for one window, invokes
// commands by their ids, and calls the Worker's translate calls on a file and on a text.
// The window's text and selection come from WindowWorker, the part a host's add-in adds.
using System;
using System.IO;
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
			// The user: confirms every dialog a command opens.
			Timer user = new Timer { Interval = 300 };
			user.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
				{
					Console.WriteLine("  dialog \"" + f.Text + "\" confirmed");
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
			ShowRibbon(window);

			Console.WriteLine("Commands:");
			string dir = (string)Call("getItemId", new RibbonControl("Promt.Dirs", window), 1);
			Command("Promt.Dirs", window, dir);
			Command("Promt.Tpls", window, (string)Call("getItemId", new RibbonControl("Promt.Tpls", window), 2));
			Command("Promt.Dirs", window, (string)Call("getItemId", new RibbonControl("Promt.Dirs", window), 0));
			foreach (string id in new[] { "Promt.DirTpl.DetectTopic", "Promt.DocTopic.EditDocTopic", "Promt.Misc.TplsMngr",
				"Promt.DocTopic.AddWwt", "Promt.DocTopic.UnkWords", "Promt.DocTopic.Entry", "Promt.Misc.Speak" })
				Command(id, window, null);

			Worker worker = addin.GetOrCreateWorker(new RibbonControl("Promt.Dirs", window));
			Console.WriteLine("Translate:");
			string file = Path.Combine(Path.GetTempPath(), "AddinHost.src.txt");
			File.WriteAllText(file, "Hello world.\nHave a good day.\n");
			worker.Translate(0, file, file + ".trd");
			Console.WriteLine("  Translate: " + File.ReadAllText(file + ".trd").Replace("\n", " | "));
			bool done = worker.TranslateWithProgress(0, file, file + ".trd");
			Console.WriteLine("  TranslateWithProgress (" + done + "): " + File.ReadAllText(file + ".trd").Replace("\n", " | "));
			Console.WriteLine("  TranslateHtml: " + worker.TranslateHtml("<p>Hello <b>world</b></p>"));
			Console.WriteLine("  TranslateText: " + worker.TranslateText("Hello world.\r\nGood day."));
			FenteTia.IPromtCtlDirection7 direction = (FenteTia.IPromtCtlDirection7)worker.ActiveDirection;
			Console.WriteLine("Close: topic changes " + direction.TemplateChanges + ", SaveDocTopic " + addin.SaveDocTopic);
			worker.Close();
			Console.WriteLine("  topic changes after close " + direction.TemplateChanges);
			File.Delete(file);
			File.Delete(file + ".trd");
			Environment.Exit(0);
		}

		static object Call(string callback, params object[] args)
		{
			return typeof(Ribbon).GetMethod(callback).Invoke(ribbon, args);
		}

		// Office: onAction of the control, as the XML names it; a drop-down passes the item chosen.
		static void Command(string id, Window window, string item)
		{
			XElement e = ui.Descendants().First(x => (string)x.Attribute("id") == id);
			string callback = e.Attribute("onAction").Value;
			RibbonControl control = new RibbonControl(id, window);
			Console.WriteLine(" " + id + (item != null ? " " + item : "") + " -> " + callback);
			if (callback == "onAction3") Call(callback, control, item, null);
			else if (callback == "onAction2") Call(callback, control, true);
			else Call(callback, control);
			Worker worker = Addin.TheAddin.GetOrCreateWorker(control);
			Console.WriteLine("  direction " + worker.ActiveDirName + ", template " + worker.ActiveTplName);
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
