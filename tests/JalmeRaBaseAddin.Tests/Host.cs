using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalmeRa.BaseAddin;
using Microsoft.Office.Core;
using Xunit;

// The add-in is one per process (Addin.TheAddin) and the options are the user's settings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalmeRa.BaseAddin.Tests
{
	// The host's document window: the Context of the ribbon's controls.
	public class Window : Form
	{
		public string Document = "", Selection = "";
	}

	public class HostWorker : Worker
	{
		public HostWorker(object context) : base(context) { }
		public override string GetTextToAnalize() { return ((Window)Context).Document; }
		public override string GetRawSelectedText() { return ((Window)Context).Selection; }
		public override string GetRawWord() { return ((Window)Context).Selection; }
	}

	public class Ctl : IRibbonControl
	{
		public Ctl(string id, object context) { Id = id; Context = context; }
		public string Id { get; private set; }
		public object Context { get; private set; }
		public string Tag { get { return Id; } }
	}

	public class RibbonUI : IRibbonUI
	{
		public List<string> Invalidated = new List<string>();
		public void Invalidate() { Invalidated.Add("*"); }
		public void InvalidateControl(string id) { Invalidated.Add(id); }
	}

	/// <summary>
	/// What examples/AddinHost does: the Ribbon, the Addin with a worker per window, the
	/// ribbon loaded, the host's window in the foreground, and the message loop run until the
	/// usage counter has refused the add-in; the tests then run the jobs behind the ribbon.
	/// Options go back to their defaults afterwards.
	/// </summary>
	public abstract class HostTests : IDisposable
	{
		protected const int EnRu = 0x04190409, RuEn = 0x04090419, EnDe = 0x04070409;
		protected readonly Ribbon ribbon = new Ribbon();
		protected readonly RibbonUI ui = new RibbonUI();
		protected readonly Addin addin = new Addin(null);
		protected readonly Window window = new Window { Text = "Document1" };

		protected HostTests()
		{
			addin.CreateWorkerEvent += c => new HostWorker(c.Context);
			addin.StartAddin(ribbon);
			ribbon.OnLoad(ui);
			window.Show();
			WinAPI.SetForegroundWindow(window.Handle);
			refusal = Refused(addin);
			ui.Invalidated.Clear();
		}

		/// <summary>
		/// The texts the user is shown while the message loop runs until the counter has refused the add-in.
		/// </summary>
		protected readonly List<string> refusal;

		protected static List<string> Refused(Addin addin)
		{
			return Answering(() =>
			{
				for (int i = 0; i < 100 && !addin.IsDisabled; i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(50);
				}
			});
		}

		protected readonly string file = Path.GetTempFileName();

		public void Dispose()
		{
			addin.SaveDocTopic = 0;
			Worker.Close();
			foreach (string f in new[] { file, file + ".1", file + ".2" })
				File.Delete(f);
			addin.SaveDocTopic = 1;
			addin.AutoTpl = addin.UseSF = addin.UseAgent = false;
			addin.UserSkill = 0;
			window.Close();
		}

		protected Ctl C(string id) { return new Ctl(id, window); }

		protected static string R(string name)
		{
			return new System.Resources.ResourceManager("JalmeRa.BaseAddin.Properties.Resources", typeof(Addin).Assembly).GetString(name);
		}

		protected Worker Worker { get { return addin.GetOrCreateWorker(C(IDs.SZ_DIRS)); } }

		/// <summary>
		/// Runs the action as a user who answers every dialog it opens with its default button;
		/// gives the texts of the dialogs.
		/// </summary>
		protected static List<string> Answering(Action action)
		{
			List<string> texts = new List<string>();
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
				{
					var text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
					texts.Add(text != null ? (string)text.GetValue(f) : f.Text);
					if (f.AcceptButton != null) f.AcceptButton.PerformClick();
					else f.DialogResult = DialogResult.OK;
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Dispose(); }
			return texts;
		}
	}
}
