/*
 * These UI tests drive the main window's File menu end to end. They write small source documents
 * and translation memories into dir, build projects from them, and then check four things: the
 * sentence grid, the project's files, its SQLite database and the exported documents. Every menu
 * press goes through Click, which appends the texts of the dialogs answered along the way to
 * shown, so a test can check messages afterwards. NewProject returns the path of the copy of the
 * source kept in the project folder, which Export and later asserts use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LocalizationEngine;
using Xunit;

namespace GALVEVEL.Tests
{
	/// <summary>
	/// The project's life from the main window's File menu: new (each import), open, save,
	/// export, open the original, close.
	/// </summary>
	public class ProjectTests : Ui
	{
		// The texts of the dialogs the jobs showed.
		private readonly List<string> shown = new List<string>();

		/// <summary>
		/// Presses the named item on main and answers each dialog that opens with answer, after
		/// fill has run on it; whatever Answering returns is appended to shown. The default answer
		/// is No.
		/// </summary>
		private void Click(string menuItem, DialogResult answer = DialogResult.No, Action<Form> fill = null)
		{
			shown.AddRange(Answering(() => Press(main, menuItem), fill, answer));
		}

		/// <summary>
		/// File > New project: imports the file (as Simple XML when its name starts with "s") into
		/// the project "name", then hands the dialog to "started" if given; returns the project's
		/// document path.
		/// </summary>
		private string NewProject(string file, string name = "proj", Action<Form> started = null)
		{
			// The action is handed dialogs other than the project form too, such as a language
			// choice, so those are left untouched and only receive the OK answer.
			Click("toolStripMenuItem_NewProject", DialogResult.OK, f =>
			{
				if (!(f is MTProject)) return;
				Field<TextBox>(f, "txtProjectsFolder").Text = dir;
				Field<TextBox>(f, "txtProjectName").Text = name;
				Field<TextBox>(f, "txtFileToImport").Text = file;
				// What choosing the file through the dialog's last filter does.
				if (Path.GetFileName(file).StartsWith("s")) f.GetType().GetField("filter_index", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, Field<object>(f, "filter_index_simpleXML"));
				// The fields must be set before this click, because the import reads them; started
				// runs afterwards and so sees the form as the import left it.
				Field<Button>(f, "cmdStartImport").PerformClick();
				if (started != null) started(f);
			});
			// The project folder holds its own copy of the imported file, for example
			// dir\proj\a.docx for a.docx in project "proj".
			return Path.Combine(dir, name) + "\\" + Path.GetFileName(file);
		}

		/// <summary>
		/// File > Open project: types the file's path in the file dialog.
		/// </summary>
		private void OpenProject(string file)
		{
			Click("toolStripMenuItem_OpenProject", DialogResult.OK, f =>
			{
				// The file dialog's path box is taken to be the first combo box whose text is
				// empty.
				All(f).OfType<ComboBox>().First(c => c.Text == "").Text = file;
			});
		}

		/// <summary>
		/// Reads one cell from each top-level grid row and trims it, so a stored "Первое
		/// предложение.\r\n" compares equal to "Первое предложение.". Column 0 holds the source
		/// text and column 2 the translation.
		/// </summary>
		private List<string> Column(int column)
		{
			return CommonPlugin.myMTForm.sectionsList.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>()
				.Select(n => ((string)n.GetValue(column)).Trim()).ToList();
		}

		/// <summary>
		/// Entries come in pairs of entry name and text, so an even count is required. The parent
		/// folder is created first so that names like "b/a.docx" work.
		/// </summary>
		private string Zip(string name, params string[] entries)
		{
			string path = Path.Combine(dir, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// Disposing the archive writes out the zip and closes the file before any test reads
			// it.
			using (ZipArchive zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
			{
				for (int i = 0; i < entries.Length; i += 2)
				{
					using (StreamWriter w = new StreamWriter(zip.CreateEntry(entries[i]).Open()))
						w.Write(entries[i + 1]);
				}
			}
			return path;
		}

		private const string Xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";

		/// <summary>
		/// A document of the kind its name gives (.docx, .odt, Word 2003 .xml, Simple XML s*.xml),
		/// one paragraph per string.
		/// </summary>
		private string Document(string name, params string[] paragraphs)
		{
			// Each non-empty paragraph becomes a Word run; an empty one stays empty, which gives a
			// paragraph with no run at all, as the empty-document test needs.
			string[] p = paragraphs.Select(x => x == "" ? "" : "<w:r><w:t>" + x + "</w:t></w:r>").ToArray();
			switch (Path.GetExtension(name))
			{
				case ".docx":
					// A minimal package: a content types part and word/document.xml holding the
					// paragraphs.
					return Zip(name, "[Content_Types].xml", Xml + "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"/>", "word/document.xml",
						Xml + "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>" + string.Concat(p.Select(x => "<w:p>" + x + "</w:p>")) + "</w:body></w:document>");
				case ".odt":
					// ODT paragraphs use the raw strings inside spans rather than the Word runs in
					// p.
					return Zip(name, "mimetype", "application/vnd.oasis.opendocument.text", "content.xml", Xml + "<office:document-content xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\"><office:body><office:text>"
						+ string.Concat(paragraphs.Select(x => "<text:p><text:span>" + x + "</text:span></text:p>")) + "</office:text></office:body></office:document-content>");
			}
			// Any other extension is written as plain XML: Simple XML with doc and p elements when
			// the name starts with "s", and Word 2003 XML otherwise.
			string path = Path.Combine(dir, name);
			File.WriteAllText(path, name.StartsWith("s") ? Xml + "<doc>" + string.Concat(paragraphs.Select(x => "<p>" + x + "</p>")) + "</doc>"
				: Xml + "<?mso-application progid=\"Word.Document\"?><w:wordDocument xmlns:w=\"http://schemas.microsoft.com/office/word/2003/wordml\"><w:body>" + string.Concat(p.Select(x => "<w:p>" + x + "</w:p>")) + "</w:body></w:wordDocument>");
			return path;
		}

		/// <summary>
		/// File > Export, draft or final; gives the text of the translated document.
		/// </summary>
		private string Export(string doc, bool draft)
		{
			// Dialogs are answered No; on the formation dialog the final option is checked only
			// for a final export.
			Click("toolStripMenuItem_Export", DialogResult.No, f =>
			{
				if (f is TranslatedFileFormation) Field<RadioButton>(f, "radioButton_Final").Checked = !draft;
			});
			// The export is expected beside the project copy, for example a.docx becomes
			// a.docx.translated.docx.
			string ext = Path.GetExtension(doc), exported = doc + ".translated" + ext;
			// XML exports are read as text, while zip formats are read from the entry that holds
			// the body.
			if (ext == ".xml") return File.ReadAllText(exported);
			using (ZipArchive zip = new ZipArchive(File.OpenRead(exported)))
			using (StreamReader r = new StreamReader(zip.GetEntry(ext == ".odt" ? "content.xml" : "word/document.xml").Open()))
				return r.ReadToEnd();
		}

		/// <summary>
		/// Each format carries two paragraphs, the first with two sentences, so three grid rows are
		/// expected.
		/// </summary>
		[Theory]
		[InlineData("a.docx")]
		[InlineData("a.odt")]
		[InlineData("a.xml")]
		[InlineData("s.xml")]
		public void NewProjectFromADocument(string name)
		{
			string doc = NewProject(Document(name, "The first sentence. The second one.", "Another paragraph."));
			Assert.Equal(new[] { "The first sentence.", "The second one.", "Another paragraph." }, Column(0));
			// Creating a project must leave the .mt database, the .mtprj project file and a search
			// index in the project folder.
			Assert.True(File.Exists(doc + ".mt") && File.Exists(doc + ".mtprj") && File.Exists(Path.GetDirectoryName(doc) + "/index/segments.gen"));
		}

		/// <summary>
		/// Each memory has one unit with a Russian translation and one unit without any.
		/// </summary>
		[Theory]
		[InlineData("a.tmx", "<tmx version=\"1.4\"><header srclang=\"en-US\"/><body><tu><tuv xml:lang=\"en-US\"><seg>Hello world.</seg></tuv><tuv xml:lang=\"ru-RU\"><seg>Привет, мир.</seg></tuv></tu>"
			+ "<tu><tuv xml:lang=\"en-US\"><seg>Good bye.</seg></tuv></tu></body></tmx>")]
		[InlineData("a.xlf", "<xliff version=\"1.2\"><file source-language=\"en-US\" datatype=\"plaintext\" original=\"a.txt\"><body><trans-unit id=\"1\"><source xml:lang=\"en-US\">Hello world.</source>"
			+ "<target xml:lang=\"ru-RU\">Привет, мир.</target></trans-unit><trans-unit id=\"2\"><source xml:lang=\"en-US\">Good bye.</source></trans-unit></body></file></xliff>")]
		public void NewProjectFromAMemoryWithItsTranslations(string name, string text)
		{
			File.WriteAllText(Path.Combine(dir, name), Xml + text);
			NewProject(Path.Combine(dir, name));
			// Importing a memory has to ask which languages to use.
			Assert.Contains("Выбор языков", shown);
			Assert.Equal(new[] { "Hello world.", "Good bye." }, Column(0));
			// The unit with no target gives an empty translation cell.
			Assert.Equal(new[] { "Привет, мир.", "" }, Column(2));
		}

		/// <summary>
		/// No import filter can read a .txt file; after the failed import the form's buttons must
		/// still be enabled.
		/// </summary>
		[Fact]
		public void AFileNoFilterReadsLeavesTheNewProjectFormUsable()
		{
			File.WriteAllText(Path.Combine(dir, "a.txt"), "Hello.");
			bool usable = false;
			NewProject(Path.Combine(dir, "a.txt"), "proj", f => usable = Field<Button>(f, "cmdExit").Enabled && Field<Button>(f, "cmdStartImport").Enabled);
			Assert.True(usable);
		}

		[Fact]
		public void SavedEditsAndPanesComeBackOnOpening()
		{
			string doc = NewProject(Document("a.docx", "The first sentence."));
			CommonPlugin.myMTForm.sectionsList.Nodes[0].SetValue(2, "Первое предложение.\r\n");
			CommonPlugin.google.Hide();
			Click("toolStripMenuItem_SaveProject");
			Click("toolStripMenuItem_CloseProject", DialogResult.No);
			OpenProject(doc + ".mtprj");
			Assert.Equal(new[] { "Первое предложение." }, Column(2));
			Assert.Null(CommonPlugin.google.Parent.Parent);
			Assert.NotNull(CommonPlugin.userSegments.Parent.Parent);
		}

		[Fact]
		public void ASaveThatCannotWriteFailsAndKeepsTheStoredRows()
		{
			string doc = NewProject(Document("a.docx", "The first sentence."));
			CommonPlugin.myMTForm.sectionsList.Nodes[0].SetValue(2, "Первое предложение.\r\n");
			// A one-unit timeout makes the save give up quickly on the lock held below instead of
			// waiting.
			CommonPlugin.ProjectConnection.DefaultTimeout = 1;
			// Another program reading the project holds the file while it is saved.
			using (var reader = new System.Data.SQLite.SQLiteConnection("Data Source=" + doc + ".mt"))
			{
				reader.Open();
				// The read inside this transaction takes a shared lock on the database that lasts
				// until the transaction ends, so the save cannot write.
				using (var read = reader.BeginTransaction(true))
				{
					Assert.Equal("", new System.Data.SQLite.SQLiteCommand("select section_translated from sections", reader, read).ExecuteScalar());
					Assert.ThrowsAny<System.Data.SQLite.SQLiteException>(() => Press(main, "toolStripMenuItem_SaveProject"));
				}
				// Once the lock is released the row still holds the empty translation, so the
				// failed save left nothing half written.
				Assert.Equal("", new System.Data.SQLite.SQLiteCommand("select section_translated from sections", reader).ExecuteScalar());
			}
		}

		[Fact]
		public void AProjectOfTheOldestStructureOpensWithItsSentences()
		{
			string doc = MakeProject("old", "Close the valve.");
			using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + doc + ".mt"))
			{
				connection.Open();
				new System.Data.SQLite.SQLiteCommand("create table old as select ID, ParentID, section_original, section_found, section_translated, percentage, section_name, section_paragraph, section_level from sections;"
					+ " drop table sections; alter table old rename to sections", connection).ExecuteNonQuery();
			}
			main.OpenMT(doc);
			Assert.Equal(new[] { "Close the valve." }, Column(0));
		}

		/// <summary>
		/// The draft keeps the source of untranslated sentences, the final document drops it.
		/// </summary>
		[Theory]
		[InlineData("a.docx")]
		[InlineData("a.odt")]
		[InlineData("a.xml")]
		[InlineData("s.xml")]
		public void ExportsTheTranslatedDocument(string name)
		{
			// Only the first sentence gets a translation. The draft mixes it with the untranslated
			// source of the same paragraph, while the final export drops all untranslated text.
			string doc = NewProject(Document(name, "The first sentence. The second one.", "Another paragraph."));
			CommonPlugin.myMTForm.sectionsList.Nodes[0].SetValue(2, "Первое предложение.\r\n");
			string draft = Export(doc, true);
			Assert.Contains("Первое предложение. The second one.", draft);
			Assert.Contains("Another paragraph.", draft);
			string final = Export(doc, false);
			Assert.Contains("Первое предложение.", final);
			Assert.DoesNotContain("The second one.", final);
			Assert.DoesNotContain("Another", final);
		}

		[Fact]
		public void TheSimpleXmlExportKeepsTheRootsAttributes()
		{
			string source = Path.Combine(dir, "s.xml");
			File.WriteAllText(source, Xml + "<doc xmlns:x=\"urn:x\" lang=\"en\"><p>Hello.</p></doc>");
			Assert.Contains("<doc xmlns:x=\"urn:x\" lang=\"en\">", Export(NewProject(source), true));
		}

		[Fact]
		public void OpensTheOriginal()
		{
			string source = Document("a.docx", "The first sentence.");
			string doc = NewProject(source);
			// Separators are normalised because NewProject joins the path with a backslash.
			Assert.Equal(doc.Replace('\\', '/'), Field<string>(CommonPlugin.myMTForm, "currentDocument").Replace('\\', '/'));
			// The project copy must be byte for byte the source document.
			Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(doc));
			Click("toolStripMenuItem_OpenOriginal", DialogResult.OK);
			// Here no program opens .docx files.
			Assert.Equal(string.Format(LE.str("error_running"), "docx"), shown.Last());
		}

		[Fact]
		public void ClosingOffersToSaveAndClosesTheDatabase()
		{
			string doc = NewProject(Document("a.docx", "The first sentence."));
			CommonPlugin.myMTForm.sectionsList.Nodes[0].SetValue(2, "Первое предложение.\r\n");
			System.Data.SQLite.SQLiteConnection connection = CommonPlugin.ProjectConnection;
			Click("toolStripMenuItem_CloseProject", DialogResult.Yes);
			Assert.Equal(LE.str("save_project"), shown.Last());
			Assert.Null(CommonPlugin.myMTForm);
			Assert.Equal(System.Data.ConnectionState.Closed, connection.State);
			OpenProject(doc + ".mt");
			Assert.Equal(new[] { "Первое предложение." }, Column(2));
		}

		[Fact]
		public void TheSameFileNameInASecondProjectIsThatProjectsOwn()
		{
			NewProject(Document("a.docx", "The first sentence."));
			Click("toolStripMenuItem_CloseProject");
			NewProject(Document("b/a.docx", "Another one."), "proj2");
			Assert.Equal(new[] { "Another one." }, Column(0));
		}

		[Fact]
		public void ADocumentWithoutTextMakesAProjectWithNoSentences()
		{
			string doc = NewProject(Document("a.docx", ""));
			Assert.Empty(Column(0));
			Assert.Contains("<w:p", Export(doc, true));
		}
	}
}
