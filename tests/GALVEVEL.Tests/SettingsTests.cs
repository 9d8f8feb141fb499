/*
 * Tests the settings dialog, the repository, the translation engine, the template and learned-pair
 * viewers, and importing a translated document, all through the main window. Bench writes an empty
 * repository file for another language pair and stores it in the RepositoryFile setting; Dispose
 * clears the setting and writes back the Themes.xml read at construction, so theme edits do not
 * carry over. Projects come from MakeProject, whose translations go straight into the sections
 * table by id, or from MakeDocxProject through the openxml filter. Search focuses a row and reads
 * the translations the suggestions pane lists. Dialog sequences are answered by an array of
 * callbacks taken in turn through a counter, so the array must follow the order in which the
 * windows open.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Xunit;

namespace GALVEVEL.Tests
{
	/// <summary>
	/// The main window with a saved repository of another language pair; a memory to search.
	/// </summary>
	public abstract class Bench : Ui
	{
		/// <summary>Sentences of a memory: a search scores a hit against the others.</summary>
		protected static readonly string[] Manual = { "The pump must be stopped before cleaning.", "Check the oil level every week.", "Close the valve slowly.", "Replace the filter after a year." };
		/// <summary>
		/// ManualRu[i] is the translation of Manual[i]; Translate writes them by position into ids
		/// 1 to 4.
		/// </summary>
		protected static readonly string[] ManualRu = { "Насос нужно остановить перед чисткой", "Проверяйте уровень масла каждую неделю", "Закрывайте клапан медленно", "Замените фильтр через год" };
		/// <summary>
		/// Query differs from Manual[0] only by an added "the", so a similarity search from it
		/// should list Found.
		/// </summary>
		protected static readonly string Query = "The pump must be stopped before the cleaning.", Found = ManualRu[0];

		/// <summary>
		/// A copy of the theme file as it was before the test; Dispose writes it back.
		/// </summary>
		private readonly string themes = File.ReadAllText(Path.Combine(Application.StartupPath, "Themes.xml"));

		protected Bench()
		{
			// A saved repository of another language pair: a project's repository is made beside it.
			File.WriteAllText(Path.Combine(dir, "GermanToRussian.rep"), "");
			CommonPlugin.SaveSetting("RepositoryFile", Path.Combine(dir, "GermanToRussian.rep"));
		}

		public override void Dispose()
		{
			base.Dispose();
			CommonPlugin.SaveSetting("RepositoryFile", "");
			// Restored after base.Dispose, so a theme added in the settings dialog does not reach
			// the next test.
			File.WriteAllText(Path.Combine(Application.StartupPath, "Themes.xml"), themes);
		}

		/// <summary>
		/// Makes a project with MakeProject; translations, if given, are written into its database as
		/// a saved project has them.
		/// </summary>
		protected string MakeProject(string name, string[] sentences, params string[] translations)
		{
			// Translations are optional; with none given, Translate opens the database and changes
			// nothing.
			string document = base.MakeProject(name, sentences);
			Translate(document, translations);
			return document;
		}

		/// <summary>A Word document (Office Open XML) with one paragraph per text.</summary>
		protected string MakeDocx(string name, params string[] paragraphs)
		{
			string path = Path.Combine(dir, name + ".docx");
			// Holds only the content-types entry and word/document.xml, with one paragraph and one
			// run per text.
			using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
			{
				using (var w = new StreamWriter(zip.CreateEntry("[Content_Types].xml").Open()))
					w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>");
				using (var w = new StreamWriter(zip.CreateEntry("word/document.xml").Open()))
					w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\"?><w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>"
						+ string.Concat(paragraphs.Select(p => "<w:p><w:r><w:t>" + p + "</w:t></w:r></w:p>")) + "</w:body></w:document>");
			}
			return path;
		}

		/// <summary>Makes a project from a Word document the way the new-project dialog does.</summary>
		protected string MakeDocxProject(string name, params string[] paragraphs)
		{
			string source = MakeDocx(name, paragraphs);
			// Fills FilesFilterItems, whose openxml entry supplies the filter's parameters; First
			// throws if that entry is missing.
			CommonPlugin.LoadFileExtentions();
			string projPath = Path.Combine(dir, "proj-" + name);
			var filter = new Filter_openxml(source, projPath, CommonPlugin.FilesFilterItems.First(f => f.use_filter == "openxml").filterFileParams, new Label(), new ProgressBar());
			filter.originalLanguage = "English";
			filter.translationLanguage = "Russian";
			var paras = filter.ImportFile();
			// The project document sits inside projPath under the source's name, with its .mt
			// database beside it.
			string document = projPath + "\\" + name + ".docx";
			new FiltersPostEvents().AnalizeAndSave(paras, filter.documentDataBookmarks, filter.paragraphsXML, document, new ProgressBar(), new Label());
			CommonPlugin.fileFormat = "docx";
			return document;
		}

		protected static void Translate(string document, params string[] translations)
		{
			// Sentence ids count from 1 in import order, so translations[0] goes to id 1; a
			// translation beyond the last sentence updates no row.
			using (var conn = new SQLiteConnection("Data Source=" + document.Replace('\\', '/') + ".mt"))
			{
				conn.Open();
				for (int i = 0; i < translations.Length; i++)
				{
					var cmd = new SQLiteCommand("update sections set section_translated=@t where ID=@id", conn);
					cmd.Parameters.AddWithValue("@t", translations[i]);
					cmd.Parameters.AddWithValue("@id", i + 1);
					cmd.ExecuteNonQuery();
				}
			}
		}

		protected static TreeList Sentences { get { return CommonPlugin.myMTForm.sectionsList; } }

		/// <summary>
		/// Puts the cursor on a sentence and runs the search pane's similarity search; gives the
		/// translations it lists.
		/// </summary>
		protected static List<string> Search(int row)
		{
			// The focused node decides which sentence the analyze button searches; column 1 of the
			// pane's result list holds the translations.
			Sentences.SetFocusedNode(Sentences.Nodes[row]);
			Press(CommonPlugin.suggetions, "toolStripButton_AnalizeSection");
			TreeList found = (TreeList)Find(CommonPlugin.suggetions, "sectionsList");
			return found.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => n.GetValue(1).ToString()).ToList();
		}

		/// <summary>Types into a named box, or into a file dialog's file name box.</summary>
		protected static void Type(Form f, string text, string name = null)
		{
			(name != null ? Find(f, name) : All(f).First(c => c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)).Text = text;
		}
	}

	public class SettingsTests : Bench
	{
		[Fact]
		public void SettingsKeepRepositoryThemesAndAttachedProjectsForTheNextOpening()
		{
			string other = MakeProject("other", Manual, Found);
			string doc = MakeProject("proj", new[] { Query });
			main.OpenMT(doc);
			// A new repository file in its own folder; the first callback's dialog is expected to
			// end up pointing at it.
			string rep = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "chosen")).FullName, "EnglishToRussian.rep");

			// Each window in turn gets the next answer.
			var answers = new Action<Form>[] {
				d =>
				{
					// Each button here opens one window, in the order of the callbacks below: the
					// repository file choice, the theme "07", the sub-theme "01", the edit that
					// changes the sub-theme to "02", and the choice of the project file to attach.
					Press(d, "button_ChooseRepository");
					Press(d, "button_Add");
					Press(d, "button_Add_SubTheme");
					var tree = (TreeView)Find(d, "treeView_Themes");
					tree.SelectedNode = tree.SelectedNode.Nodes[0];
					Press(d, "button_Edit");
					var combo = (ComboBox)Find(d, "comboBox_CurrentProjectTheme");
					// Picks the last entry of the combo as the project's theme before the
					// sub-theme node is checked.
					combo.SelectedIndex = combo.Items.Count - 1;
					tree.SelectedNode.Checked = true;
					((TabControl)Find(d, "tabControl_Pages")).SelectedIndex = 1;
					Press(d, "button_ConnectMT");
				},
				f => Type(f, rep),
				f => { Type(f, "07", "textBox_Code"); Type(f, "Law", "textBox_Description"); },
				f => { Type(f, "01", "textBox_Code"); Type(f, "Contracts", "textBox_Description"); },
				f => { Type(f, "02", "textBox_Code"); Type(f, "Leases", "textBox_Description"); },
				f => Type(f, other.Replace('\\', '/') + ".mt") };
			int next = 0;
			Answering(() => Press(main, "toolStripMenuItem_Settings"), f => answers[next++](f));

			Assert.Equal(rep, ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["RepositoryFile"].Value);
			// The edit turns the sub-theme code into 07.02, and the file must hold that code.
			Assert.Contains("<Code>07.02</Code>", File.ReadAllText(Path.Combine(Application.StartupPath, "Themes.xml")));

			// Opening again must read back the repository, the theme code and the attached
			// project; Found can only come from the attached "other" project, since the chosen
			// repository is new.
			main.OpenMT(doc);

			Assert.Equal(rep, CommonPlugin.CurrentRepositoryFile);
			Assert.Equal("07.02", ProjectSettings.ThemeCode);
			Assert.Equal(new[] { "07.02" }, ProjectSettings.ThemeCodes);
			Assert.Contains(Found, Search(0));
		}

		[Fact]
		public void DeletingASubThemeTakesItOutOfTheTreeAndOfThemesXml()
		{
			main.OpenMT(MakeProject("proj", new[] { Query }));
			TreeNode law = null;
			var answers = new Action<Form>[] {
				d =>
				{
					Press(d, "button_Add");
					Press(d, "button_Add_SubTheme");
					var tree = (TreeView)Find(d, "treeView_Themes");
					law = tree.SelectedNode;
					tree.SelectedNode = law.Nodes[0];
					Press(d, "button_Delete"); // the question is answered yes
				},
				f => { Type(f, "07", "textBox_Code"); Type(f, "Law", "textBox_Description"); },
				f => { Type(f, "01", "textBox_Code"); Type(f, "Contracts", "textBox_Description"); } };
			int next = 0;
			Answering(() => Press(main, "toolStripMenuItem_Settings"), f => answers[next++](f));

			// The Law theme loses its only sub-theme.
			Assert.Equal(0, law.Nodes.Count);
			Assert.DoesNotContain("<Code>07.01</Code>", File.ReadAllText(Path.Combine(Application.StartupPath, "Themes.xml")));
		}
	}

	public class RepositoryTests : Bench
	{
		[Fact]
		public void SavedTranslationsAreFoundInTheRepositoryByAnotherProject()
		{
			main.OpenMT(MakeProject("memory", Manual, ManualRu));
			Press(main, "toolStripMenuItem_AddToRepository");

			main.OpenMT(MakeProject("new", new[] { Query }));

			Assert.Contains(Found, Search(0));
		}

		[Fact]
		public void AnsweringNoToReplacingKeepsTheProjectsRowsAndTheirIndex()
		{
			string memory = MakeProject("memory", Manual, ManualRu);
			main.OpenMT(memory);
			Press(main, "toolStripMenuItem_AddToRepository");
			main.OpenMT(MakeProject("more", new[] { "Open the door.", "Lock the door." }, "Откройте дверь", "Заприте дверь"));
			Press(main, "toolStripMenuItem_AddToRepository");
			main.OpenMT(memory);
			// Answered No, the replace question is the only message shown, and the rows already in
			// the repository stay, both before and after reindexing.
			var texts = Answering(() => Press(main, "toolStripMenuItem_AddToRepository"), null, DialogResult.No);
			main.OpenMT(MakeProject("new", new[] { Query }));

			Assert.Equal(new[] { LocalizationEngine.LE.str("sure_replace_in_rep") }, texts);
			Assert.Contains(Found, Search(0));
			Press(main, "toolStripMenuItem_ReindexRepository");
			Assert.Contains(Found, Search(0));
		}
	}

	public class EngineTests : Bench
	{
		[Fact]
		public void EngineCommandsAreOfferedOnceTheEngineStartsAndRunThroughIt()
		{
			// The engine menu item is private, so it is reached by reflection.
			var engine = (ToolStripMenuItem)typeof(GALVEVEL).GetField("toolStripMenuItem_Engine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
			Assert.False(engine.Enabled);
			CommonPlugin.Promt = null; // as at the program's start: the first project starts the engine
			main.OpenMT(MakeProject("proj", new[] { "Close the valve slowly." }));
			Assert.True(engine.Enabled);

			// The project window's start-up collapses its bottom panel, where the result is shown.
			for (int i = 0; i < 40 && !Field<bool>(CommonPlugin.myMTForm, "_FormReady"); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
			Press(main, "toolStripMenuItem_TranslatePromt");
			Assert.True(CommonPlugin.myMTForm.dockPanel1.Visible);
			foreach (string item in new[] { "toolStripMenuItem_ThemeTemplates", "toolStripMenuItem_CurrentSettings", "toolStripMenuItem_ReserveWord", "toolStripMenuItem_DictionaryEntry" })
			{
				Press(main, item);
			}

			// Only the start of the output is compared: a bracketed language pair and theme,
			// followed by the source sentence as it was.
			Assert.StartsWith("[English-Russian: General] Close the valve slowly.", Find(CommonPlugin.google, "textBox_translated").Text);
		}
	}

	public class TemplateTests : Bench
	{
		[Fact]
		public void RegExTemplateSavedInTheEditorDraftsTheNextSentenceAndGoesToTheLibrary()
		{
			main.OpenMT(MakeProject("proj", new[] { "Close the valve slowly.", "Open the valve." }));
			Press(main, "toolStripMenuItem_RegEx");
			var row = CommonPlugin.regex_ds.NewRow();
			row["description"] = "valve";
			row["template_search"] = "valve";
			row["template_replace"] = "клапан";
			CommonPlugin.regex_ds.Rows.Add(row);
			var grid = (DataGridView)Find(CommonPlugin.regex, "dataGridView_Project");
			// The current cell is on the new row, which ToLibrary uses to send the template to the
			// library; Save writes it into the project's user_regex table.
			grid.CurrentCell = grid.Rows[0].Cells["template_search"];
			Press(CommonPlugin.regex, "toolStripButton_ToLibrary");
			Press(CommonPlugin.regex, "toolStripButton_Save");

			// Focusing the second sentence makes the draft, where the template replaces "valve".
			Sentences.SetFocusedNode(Sentences.Nodes[1]);

			Assert.Equal("Open the клапан.", Sentences.Nodes[1].GetValue(2).ToString().Trim());
			Assert.Equal("клапан", new SQLiteCommand("select template_replace from user_regex", CommonPlugin.ProjectConnection).ExecuteScalar());
			Assert.Equal("клапан", new SQLiteCommand("select template_replace from RegExTable order by ID desc", CommonPlugin.RegExConnection).ExecuteScalar());
		}

		[Fact]
		public void PhrasePairsLearnedFromTranslationsAreListedInTheViewer()
		{
			main.OpenMT(MakeProject("proj", new[] { "Close the valve slowly." }));
			// The two sentence pairs share "the valve slowly" and its translation, which shows up
			// as a learned pair in the viewer.
			CommonPlugin.ebmt_ProcessData("Close the valve slowly.", "Закройте клапан медленно.", "Open the valve slowly.", "Откройте клапан медленно.");
			Press(main, "toolStripMenuItem_Ebmt");

			var grid = (DataGridView)Find(CommonPlugin.ebmt, "dataGridView_Pairs");
			Assert.Contains("the valve slowly=клапан медленно", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["sentence_part_original"].Value + "=" + r.Cells["sentence_part_translation"].Value));
		}
	}

	public class ImportTranslationTests : Bench
	{
		private ImportFromTranslationFile pane;
		private DataGridView grid;

		private void Open()
		{
			main.OpenMT(MakeDocxProject("manual", "Close valve 7 slowly.", "Open the door.", "Call 112 now."));
			Press(main, "toolStripMenuItem_ImportTranslation");
			pane = (ImportFromTranslationFile)Find(main, "ImportFromTranslationFile");
			grid = (DataGridView)Find(pane, "grid_data");
		}

		private void Import(params string[] paragraphs)
		{
			string translated = MakeDocx("translated", paragraphs);
			// The path goes into the file name box of the dialog that the import button opens.
			Answering(() => Press(pane, "toolStripButton_ImportTranslation"), f => Type(f, translated.Replace('\\', '/')));
		}

		private void Select(params int[] rows)
		{
			grid.ClearSelection();
			foreach (int r in rows) grid.Rows[r].Cells["TranslatedSentence"].Selected = true;
		}

		private string[] Column(string name)
		{
			return grid.Rows.Cast<DataGridViewRow>().Select(r => (r.Cells[name].Value ?? "").ToString().Trim()).ToArray();
		}

		[Fact]
		public void TranslatedDocumentIsAlignedEditedAndWrittenIntoTheProject()
		{
			Open();
			Import("Закройте клапан 7", "медленно.", "Откройте дверь.", "Звоните 112.");
			// Alignment keeps the two pieces of the first sentence in separate rows and joins the
			// last two translated paragraphs into one row.
			Assert.Equal(new[] { "Закройте клапан 7", "медленно.", "Откройте дверь. Звоните 112." }, Column("TranslatedSentence"));

			Select(2);
			// Cut splits row 2 at the end of its first sentence, after "Откройте дверь."; Join
			// then merges rows 0 and 1 into one sentence.
			Answering(() => Press(pane, "toolStripButton_Cut"), f => ((TextBox)Find(f, "textBox_Text")).SelectionStart = "Откройте дверь.".Length);
			Select(0, 1);
			Press(pane, "toolStripButton_Join");
			Answering(() => Press(pane, "toolStripButton_ImportToProject"));

			Assert.Equal(new[] { "Закройте клапан 7 медленно.", "Откройте дверь.", "Звоните 112." }, Sentences.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => n.GetValue(2).ToString().Trim()));
		}

		[Fact]
		public void RowsWhoseNumbersDifferAreFlaggedAndDeletingACellMovesTheColumnUp()
		{
			Open();
			Import("Примечание переводчика.", "Закройте клапан 7 медленно.", "Откройте дверь.", "Звоните 112.");
			// Err compares numbers. Row 0 has 7 in the source and none in the translation (1), row
			// 1 has none in the source and 7 in the translation (1), and row 2 has 112 in both
			// (0).
			Assert.Equal(new[] { "1", "1", "0" }, Column("Err"));

			Select(0);
			Press(pane, "cmdDeleteCells");

			Assert.Equal(new[] { "Закройте клапан 7 медленно.", "Откройте дверь. Звоните 112.", "" }, Column("TranslatedSentence"));
			// Deleting cell 0 moves the translations up one row: now 7 matches 7 (0), the source
			// with no number faces 112 (1), and 112 faces an empty cell (1).
			Assert.Equal(new[] { "0", "1", "1" }, Column("Err"));
		}
	}
}
