using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// The program keeps its state in CommonPlugin: one main window per process.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GALVEVEL.Tests
{
	using Control = System.Windows.Forms.Control;

	/// <summary>
	/// The main window started as Start.Main does, with projects made in a folder of the test's own;
	/// a user who clicks buttons and menu items by name and answers the modal dialogs.
	/// </summary>
	public abstract class Ui : IDisposable
	{
		protected readonly string dir = Path.Combine(Application.StartupPath, "projects-" + Guid.NewGuid().ToString("N"));
		protected readonly GALVEVEL main;

		protected Ui()
		{
			// An installed program has its model and WordNet folders beside it.
			Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Models"));
			Directory.CreateDirectory(Path.Combine(Application.StartupPath, "WordNet"));
			Directory.CreateDirectory(dir);
			// Mono's file dialog starts in the folder it last showed (kept in ~/.mono), else on the
			// desktop, and refuses to open a file while that folder is missing.
			Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", dir);
			File.WriteAllText(Path.Combine(Application.StartupPath, "language.cfg"), "russian.lng");
			File.Delete(Path.Combine(Application.StartupPath, "layout.xml"));
			main = new GALVEVEL();
			main.Show();
		}

		public virtual void Dispose()
		{
			Answering(() => { main.CloseProject(); main.Dispose(); }, null, DialogResult.No);
			// The learned pairs and templates are the program's (static) state.
			CommonPlugin.ebmt_ds.Rows.Clear();
			CommonPlugin.RegEx_templates?.Clear();
			File.Delete(Path.Combine(Application.StartupPath, "layout.xml"));
			File.Delete(Path.Combine(Application.StartupPath, "language.cfg"));
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Makes a project (English to Russian) in the folder from a simple XML document of one paragraph
		/// per text, the way the new-project dialog does; gives its document path.
		/// </summary>
		protected string MakeProject(string folder, params string[] paragraphs)
		{
			string source = Path.Combine(dir, "doc.xml");
			File.WriteAllText(source, "<?xml version=\"1.0\" encoding=\"utf-8\"?><doc>" + string.Concat(paragraphs.Select(p => "<p>" + p + "</p>")) + "</doc>");
			string projPath = Path.Combine(dir, folder);
			var filter = new Filter_SimpleXML(source, projPath, new Label(), new ProgressBar());
			filter.originalLanguage = "English";
			filter.translationLanguage = "Russian";
			var paras = filter.ImportFile();
			string document = projPath + "\\doc.xml";
			new FiltersPostEvents().AnalizeAndSave(paras, filter.documentDataBookmarks, filter.paragraphsXML, document, new ProgressBar(), new Label());
			CommonPlugin.fileFormat = "simplexml";
			return document;
		}

		/// <summary>A field of the object, private or not.</summary>
		public static T Field<T>(object o, string name)
		{
			FieldInfo field = o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
			return field == null ? default(T) : (T)field.GetValue(o);
		}

		/// <summary>A control by name, or a button by its text.</summary>
		protected static Control Find(Control owner, string name)
		{
			return All(owner).First(c => c.Name == name || c is Button && c.Text == name);
		}

		protected static IEnumerable<Control> All(Control c)
		{
			return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
		}

		/// <summary>Clicks a button, a tool button or a menu item of the window.</summary>
		protected static void Press(Control owner, string name)
		{
			object item = Field<object>(owner, name) ?? Find(owner, name);
			if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
			else ((IButtonControl)item).PerformClick();
		}

		/// <summary>Raises an event of the control as the user's input does ("KeyDown" runs OnKeyDown).</summary>
		protected static void Raise(Control c, string what, EventArgs e)
		{
			typeof(Control).GetMethod("On" + what, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
		}

		/// <summary>
		/// Runs the action as a user: a message box gets the answer when one is given. Any other modal
		/// dialog goes to fill, outside the timer's tick (so that the dialogs its work opens get answered
		/// too); then, unless fill closed it, its default button is pressed (OK without one), and Cancel
		/// on a later tick if it stays open. Gives the dialogs' texts.
		/// </summary>
		protected static List<string> Answering(Action action, Action<Form> fill = null, DialogResult answer = DialogResult.None)
		{
			var texts = new List<string>();
			var seen = new HashSet<Form>();
			var busy = new HashSet<Form>();
			var timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !busy.Contains(f)).ToArray())
				{
					FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					if (!seen.Add(f))
					{
						f.DialogResult = DialogResult.Cancel;
						continue;
					}
					texts.Add(text != null ? (string)text.GetValue(f) : f.Text);
					if (text != null && answer != DialogResult.None)
					{
						f.DialogResult = answer;
						continue;
					}
					busy.Add(f);
					f.BeginInvoke((Action)delegate
					{
						DialogResult result = f.DialogResult;
						if (fill != null && text == null) fill(f);
						if (f.Visible && f.DialogResult == result)
						{
							if (f.AcceptButton != null) f.AcceptButton.PerformClick();
							else f.DialogResult = DialogResult.OK;
						}
						busy.Remove(f);
					});
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Dispose(); }
			return texts;
		}
	}
}
