/*
 * Tests of the search pane and the glossary pane. Each test builds a project from strings of the
 * form "source|translation" and sets the translations in the main sections list. The panes are
 * then driven by pressing their buttons, and focusing a row makes them work on that sentence. The
 * results are read back from the pane's found list, from the main list's columns, or from the
 * project file itself through a separate SQLite connection. Dialogs are filled in and answered
 * through Answering.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace GALVEVEL.Tests
{
	/// <summary>
	/// The search pane and the glossary pane of an open project, driven through their own buttons.
	/// </summary>
	public class SearchTests : Ui
	{
		/// <summary>Opens a project of one paragraph per text, each with the translation after "|".</summary>
		private MTMain Open(params string[] pairs)
		{
			return OpenIn("proj", pairs);
		}

		private MTMain OpenIn(string folder, params string[] pairs)
		{
			// Only the source halves go into the project; each translation is then set in column 2
			// of its row, and strings without '|' stay untranslated.
			main.OpenMT(MakeProject(folder, pairs.Select(p => p.Split('|')[0]).ToArray()));
			MTMain mt = CommonPlugin.myMTForm;
			for (int i = 0; i < pairs.Length; i++)
				if (pairs[i].Contains("|")) mt.sectionsList.Nodes[i].SetValue(2, pairs[i].Split('|')[1]);
			return mt;
		}

		/// <summary>
		/// The suggestions pane's result list, which each search fills.
		/// </summary>
		private static TreeList Found { get { return Field<TreeList>(CommonPlugin.suggetions, "sectionsList"); } }

		private static void Focus(MTMain mt, int row)
		{
			// Focusing a row is what makes the panes look at that sentence; several tests focus
			// another row first to force that change.
			mt.sectionsList.SetFocusedNode(mt.sectionsList.Nodes[row]);
		}

		private static string[] Column(TreeList list, int column)
		{
			var values = new System.Collections.Generic.List<string>();
			// Convert.ToString turns a missing value into "", and Trim removes trailing line
			// breaks, so empty and untranslated cells compare as "".
			foreach (TreeListNode node in list.Nodes) values.Add(Convert.ToString(node.GetValue(column)).Trim());
			return values.ToArray();
		}

		/// <summary>
		/// Cat has no translation; Sofa differs from it only in its last word and carries a
		/// translation.
		/// </summary>
		private const string Cat = "The red cat sleeps on the mat.", Sofa = "The red cat sleeps on the sofa.|Рыжий кот спит на диване.";

		[Fact]
		public void FindsSimilarSentencesWithTheirScores()
		{
			MTMain mt = Open(Cat, Sofa, "The red cat and the dog run in a garden.|Кот и пёс.");
			Focus(mt, 0);
			Press(CommonPlugin.suggetions, "toolStripButton_AnalizeSection");
			// The sofa: 2 * 6 shared words / (7 + 7); the garden: 2 * 4 / (7 + 10) = 0.47, under the 0.5 threshold.
			Assert.Equal(new[] { "Рыжий кот спит на диване." }, Column(Found, 1));
			// The score column holds a percentage, here 12/14 = 85.71, compared to two decimal
			// places.
			Assert.Equal(85.71f, (float)Found.Nodes[0].GetValue(2), 2);
		}

		[Fact]
		public void FindsSimilarSentencesInAnAttachedProject()
		{
			// Other sentences, so that the index's word weights lift the best hit to 1.0 (2.x scale).
			OpenIn("other", Sofa, "One.", "Two.", "Three.", "Four.", "Five.").SaveMT();
			MTMain mt = Open(Cat);
			// As the settings page for attached projects applies its list.
			ProjectSettings.SaveExternalMT(new System.Collections.Generic.List<string> { Path.Combine(dir, "other", "doc.xml.mt") });
			// After the attached list is saved, the check loads it, so the search covers the other
			// project's sentences.
			mt.CheckForAttachedMT();
			Focus(mt, 0);
			Press(CommonPlugin.suggetions, "toolStripButton_AnalizeSection");
			Assert.Equal(new[] { "Рыжий кот спит на диване." }, Column(Found, 1));
			// The hit from the attached project gets the same 85.71 as when it was in the open
			// project.
			Assert.Equal(85.71f, (float)Found.Nodes[0].GetValue(2), 2);
		}

		[Fact]
		public void FindsTextInSourcesAndInTranslations()
		{
			// Cat does not contain "sofa", and "No sofa." has no translation, so the source search
			// lists only rows 1 and 2.
			MTMain mt = Open(Cat, Sofa, "A Sofa for two.|Диван на двоих.", "No sofa.");
			Field<ToolStripTextBox>(CommonPlugin.suggetions, "toolStripTextBox_FindText").Text = "sofa";
			Press(CommonPlugin.suggetions, "toolStripButton_FindText");
			// Only translated sentences, the case ignored.
			Assert.Equal(new[] { "The red cat sleeps on the sofa.", "A Sofa for two." }, Column(Found, 0));
			Field<ToolStripTextBox>(CommonPlugin.suggetions, "toolStripTextBox_FindText").Text = "ДИВАН";
			// The translation search matches both "диване" and "Диван".
			Press(CommonPlugin.suggetions, "toolStripButton_FindTextT");
			Assert.Equal(new[] { "Рыжий кот спит на диване.", "Диван на двоих." }, Column(Found, 1));
		}

		[Fact]
		public void ListsSentencesByStatus()
		{
			MTMain mt = Open(Cat, Sofa, "No sofa.");
			// Only row 1 gets status "2"; the other rows keep the project's initial status.
			mt.sectionsList.Nodes[1].SetValue(9, "2");
			Press(CommonPlugin.suggetions, "cmdFind_Green");
			Assert.Equal(new[] { "The red cat sleeps on the sofa." }, Column(Found, 0));
			Press(CommonPlugin.suggetions, "cmdFind_White");
			Assert.Equal(new[] { Cat, "No sofa." }, Column(Found, 0));
		}

		[Fact]
		public void PastesGoesToAndEditsAFoundTranslation()
		{
			MTMain mt = Open(Cat, "The red cat sleeps on the sofa.|Le chat roux dort sur le canapé.");
			Focus(mt, 0);
			Press(CommonPlugin.suggetions, "toolStripButton_AnalizeSection");
			Press(CommonPlugin.suggetions, "toolStripButton_pasteToSection");
			// The paste puts the found sentence's translation into the editor.
			Assert.Equal("Le chat roux dort sur le canapé.", CommonPlugin.GetEditorsText().Trim());

			Found.Nodes[0].SetValue(1, "Le chat dort.");
			// Editing a cell in the found list writes through to the translation of the row it
			// came from.
			Assert.Equal("Le chat dort.", mt.sectionsList.Nodes[1].GetValue(2));

			Press(CommonPlugin.suggetions, "toolStripButton_GotoDocument");
			Assert.Same(mt.sectionsList.Nodes[1], mt.sectionsList.FocusedNode);
		}

		[Fact]
		public void ReplacesAWordInAllTranslations()
		{
			// The translations hold three occurrences of "диван" in two rows.
			MTMain mt = Open(Cat, "A sofa.|Диван и ещё диван.", "A table.|Стол.", "The sofa.|Диван.");
			var texts = Answering(() => Press(CommonPlugin.suggetions, "toolStripButton_RaplaceGlobal"), f =>
			{
				Field<TextBox>(f, "textBox_Find").Text = "диван";
				Field<TextBox>(f, "textBox_Replace").Text = "софа";
			});
			// Matched without regard to case, in every translation.
			Assert.Equal(new[] { "", "софа и ещё софа.", "Стол.", "софа." }, Column(mt.sectionsList, 2));
			// The count in the message is 2, the number of changed translations, not the three
			// occurrences.
			Assert.Contains(string.Format(LocalizationEngine.LE.str("replace_global_done"), 2), texts);
		}

		private static UserSegments US { get { return CommonPlugin.userSegments; } }

		private static DataGridView Grid { get { return Field<DataGridView>(US, "dataGridView_UserSegments"); } }

		/// <summary>The glossary in the project's file: "name=translation" (with ":0" when not used for pasting), by id.</summary>
		private string[] Glossary(string folder = "proj")
		{
			var rows = new System.Collections.Generic.List<string>();
			using (var c = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(dir, folder, "doc.xml.mt")))
			{
				c.Open();
				var r = new System.Data.SQLite.SQLiteCommand("select SegmentName, SegmentTranslation, UseCurrent from user_segments order by id", c).ExecuteReader();
				while (r.Read()) rows.Add(r.GetString(0) + "=" + r.GetString(1) + (r.GetValue(2).ToString() == "1" ? "" : ":0"));
			}
			return rows.ToArray();
		}

		private static void Add(string button, string name, string translation)
		{
			// A null name leaves the dialog's name field as the button filled it, as the "another
			// translation" button does from the selected row.
			Answering(() => Press(US, button), f =>
			{
				if (name != null) Field<TextBox>(f, "textBox_Original").Text = name;
				Field<TextBox>(f, "textBox_Translation").Text = translation;
			});
		}

		[Fact]
		public void AddsAnEntryAndAnotherTranslationOfIt()
		{
			Open(Cat);
			Add("toolStripButton_AddSegment", "cat", "кот");
			Grid.Rows[0].Selected = true;
			// toolStripButton2 adds a second translation to the selected entry, so it needs a row
			// selected.
			Add("toolStripButton2", null, "кошка");
			Assert.Equal(new[] { "cat=кот", "cat=кошка" }, Glossary());
		}

		[Fact]
		public void TheBoxesShowTheStoredUseAndKeepItWhenPassed()
		{
			Open(Cat);
			Add("toolStripButton_AddSegment", "cat", "кот");
			Add("toolStripButton_AddSegment", "mat", "коврик");
			// New entries show their use box ticked.
			Assert.Equal(new object[] { true, true }, Grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["UseCurrent"].FormattedValue));
			Grid.CurrentCell = Grid["UseCurrent", 0];
			// The current cell passes through both boxes without changing them, and the save must
			// keep both entries in use.
			Grid.CurrentCell = Grid["UseCurrent", 1];
			Grid.CurrentCell = Grid["SegmentName", 0];
			Press(US, "toolStripButton_Save");
			Assert.Equal(new[] { "cat=кот", "mat=коврик" }, Glossary());
		}

		[Fact]
		public void UnticksSavesAndDeletesEntries()
		{
			MTMain mt = Open(Cat, "A dog.");
			Add("toolStripButton_AddSegment", "cat", "кот");
			Add("toolStripButton_AddSegment", "dog", "пёс");
			Focus(mt, 1);
			// Moving from row 1 to row 0 makes the pane list the entries found in row 0, which
			// here is only "cat".
			Focus(mt, 0);
			// The entry found in this sentence is unticked there, then saved.
			DataGridView found = Field<DataGridView>(US, "dataGridView_FoundUserSegments");
			Assert.Equal(1, ((System.Data.DataTable)found.DataSource).Rows.Count);
			Assert.Equal(1, found.Rows.Count);
			// Setting the found entry's first cell to "0" unticks it, and the save stores
			// UseCurrent as 0.
			found.Rows[0].Cells[0].Value = "0";
			Press(US, "toolStripButton_Save");
			Assert.Equal(new[] { "cat=кот:0", "dog=пёс" }, Glossary());

			// The second grid row is "dog", so deleting it leaves only the unticked "cat".
			Grid.Rows[1].Selected = true;
			Press(US, "toolStripButton_Delete");
			Assert.Equal(new[] { "cat=кот:0" }, Glossary());
		}

		[Fact]
		public void AnEmptyEntryBesideARealOneIsNeitherListedNorAnError()
		{
			MTMain mt = Open("A dog.", "The red cat sleeps");
			Add("toolStripButton_AddSegment", "", "");
			Add("toolStripButton_AddSegment", "cat", "кот");
			// Focusing the sentence with "cat" must raise no message, despite the empty entry.
			Assert.Empty(Answering(() => Focus(mt, 1)));
			DataGridView found = Field<DataGridView>(US, "dataGridView_FoundUserSegments");
			Assert.Equal(new[] { "cat" }, ((System.Data.DataTable)found.DataSource).Rows.Cast<System.Data.DataRow>().Select(r => r["SegmentName"].ToString()));
		}

		[Fact]
		public void ExportsAndImportsTheGlossary()
		{
			OpenIn("first", Cat);
			Add("toolStripButton_AddSegment", "cat", "кот");
			Add("toolStripButton_AddSegment", "red cat", "рыжий кот");
			string txt = Path.Combine(dir, "glossary.txt");
			Field<SaveFileDialog>(US, "saveFileDialog1").FileName = txt;
			Answering(() => Press(US, "toolStripButton_ExportSegments"));
			// Each entry is exported as "name , translation", one per line.
			Assert.Equal(new[] { "cat , кот", "red cat , рыжий кот" }, File.ReadAllLines(txt));
			Assert.Equal(0xEF, File.ReadAllBytes(txt)[0]); // UTF-8 with its byte order mark

			OpenIn("second", Cat);
			Field<OpenFileDialog>(US, "openFileDialog1").FileName = Path.Combine(dir, "first", "doc.xml.mt");
			// Importing from another project's file copies its entries and shows them in the grid.
			Answering(() => Press(US, "toolStripButton_ImportSegments"));
			Assert.Equal(new[] { "cat=кот", "red cat=рыжий кот" }, Glossary("second"));
			Assert.Equal(2, Grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));

			// The text file mixes an entry that is already there, a new one and a line without the
			// separator.
			File.WriteAllLines(txt, new[] { "cat , кот", "dog , пёс", "no separator" });
			Field<OpenFileDialog>(US, "openFileDialog1").FileName = txt;
			Answering(() => Press(US, "toolStripButton_ImportSegments"));
			// "name , translation" lines; what is there already and lines without the separator are left out.
			Assert.Equal(new[] { "cat=кот", "red cat=рыжий кот", "dog=пёс" }, Glossary("second"));
			Assert.Equal(3, Grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
		}

		[Fact]
		public void PastesGlossaryEntriesByTheChosenMode()
		{
			MTMain mt = Open(Cat, "A red cat.", "The cat.");
			Add("toolStripButton_AddSegment", "cat", "кот");
			// Mode 0 pastes nothing when a row is focused.
			US.comboPasting.SelectedIndex = 0;
			Focus(mt, 1);
			Assert.Equal(new[] { "", "", "" }, Column(mt.sectionsList, 2));
			US.comboPasting.SelectedIndex = 1;
			Focus(mt, 0);
			// Mode 1 puts "cat - кот" into column 1 of the focused row and leaves the translations
			// empty.
			Assert.Equal("cat - кот", Column(mt.sectionsList, 1)[0]);
			Assert.Equal(new[] { "", "", "" }, Column(mt.sectionsList, 2));
			US.comboPasting.SelectedIndex = 2;
			Focus(mt, 1);
			// Mode 2 writes the source into the translation with the entry replaced, so "A red
			// cat." becomes "A red кот.".
			Assert.Equal(new[] { "", "A red кот.", "" }, Column(mt.sectionsList, 2));
		}
	}
}
