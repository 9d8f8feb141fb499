/*
 * Drives the project window through its own menus, keys, editors and dialogs, then checks what the
 * sentence list and the saved project database hold: drafts, tag commands, sentence editing,
 * status, notes, spelling and memory lookups. ProjectWindow writes a small XML document and
 * imports it through Filter_docx_ext and FiltersPostEvents, then opens the project, so mt and its
 * sectionsList exist only after OpenWord. In that list, column 2 holds the translation and column
 * 0 the source. Saved presses the save menu item before it queries, so database checks see what
 * the list held at that moment. Drafts come from the focus handler, which Focus makes sure runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace GALVEVEL.Tests
{
	/// <summary>
	/// The main window with a project made from a Word 2003 XML document (as the new-project
	/// dialog makes it); the main window's menu items by name.
	/// </summary>
	public abstract class ProjectWindow : Ui
	{
		/// <summary>
		/// Read from CommonPlugin.myMTForm at the end of OpenWord and null before it, so N, Text,
		/// Key, Focus and Context may only be called after OpenWord.
		/// </summary>
		protected MTMain mt;
		/// <summary>
		/// The project folder under dir, which both OpenWord and Saved read; a test may change it
		/// to open a second project beside the first.
		/// </summary>
		protected string project = "proj";

		/// <summary>A Word 2003 XML document; each paragraph is a list of runs.</summary>
		protected void OpenWord(params string[][] paragraphs)
		{
			// Each string array becomes one w:p with one w:r per string: { "Save ", "the file", "
			// now." } gives three runs, which the tag tests later see as tags {0}, {1} and {2}.
			string source = Path.Combine(dir, "doc.xml"), xml = "";
			foreach (string[] runs in paragraphs)
				xml += "<w:p><w:r><w:t>" + string.Join("</w:t></w:r><w:r><w:t>", runs) + "</w:t></w:r></w:p>";
			File.WriteAllText(source, "<?xml version=\"1.0\" encoding=\"utf-8\"?><w:wordDocument xmlns:w=\"http://schemas.microsoft.com/office/word/2003/wordml\"><w:body>" + xml + "</w:body></w:wordDocument>");
			string projPath = Path.Combine(dir, project);
			// The filter reports progress into a Label and a ProgressBar; the fresh ones passed
			// here are never shown.
			var filter = new Filter_docx_ext(source, projPath, new Label(), new ProgressBar());
			filter.sourceLanguage = "English";
			filter.targetLanguage = "Russian";
			// ImportFile gives the paragraphs, and AnalizeAndSave writes them as projPath\doc.xml;
			// Saved later opens doc.xml.mt in the same folder.
			var paras = filter.ImportFile();
			new FiltersPostEvents().AnalizeAndSave(paras, filter.documentDataBookmarks, filter.paragraphsXML, projPath + "\\doc.xml", new ProgressBar(), new Label());
			// The format is set before OpenMT so that the project opens as the kind of file the
			// filter produced.
			CommonPlugin.fileFormat = "docxml";
			main.OpenMT(projPath + "\\doc.xml");
			mt = CommonPlugin.myMTForm;
			// Runs the window messages queued while the project opened, before the test touches
			// the list.
			Application.DoEvents();
		}

		/// <summary>
		/// Reaches top-level sentences only; sub-sections are under N(i).Nodes.
		/// </summary>
		protected TreeListNode N(int i) { return mt.sectionsList.Nodes[i]; }

		/// <summary>
		/// An empty cell gives null rather than "", and trailing spaces are cut so that tests
		/// compare the text without any padding the list keeps.
		/// </summary>
		protected string Text(int i, int column = 2) { object o = N(i).GetValue(column); return o == null ? null : o.ToString().TrimEnd(); }

		/// <summary>Saves the project through the File menu and reads one value from its database.</summary>
		protected object Saved(string sql)
		{
			// Saving first writes the list into doc.xml.mt; without it, a query would read the
			// database as the import left it.
			Press(main, "toolStripMenuItem_SaveProject");
			using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(dir, project, "doc.xml.mt")))
			using (var cmd = conn.CreateCommand())
			{
				conn.Open();
				cmd.CommandText = sql;
				// Gives the first column of the first row; for count(*) that comes back as a long,
				// hence the 2L in the tests.
				return cmd.ExecuteScalar();
			}
		}

		/// <summary>A key as the user presses it in the list's cell editor (F2 opens it).</summary>
		protected void Key(Keys key, char typed = '\0')
		{
			while (mt.sectionsList.FocusedColumn != mt.sectionsList.Columns[2]) Raise(mt.sectionsList, "KeyDown", new KeyEventArgs(Keys.Right));
			// Once column 2 has the focus, F2 opens the editor only when none is open yet, so
			// successive Key calls type into the same editor.
			if (mt.sectionsList.ActiveEditor == null) Raise(mt.sectionsList, "KeyDown", new KeyEventArgs(Keys.F2));
			// KeyDown, KeyPress and KeyUp reach the editor in the order a real keystroke raises
			// them; a typed character, such as '1' after LWin, travels only in KeyPress.
			Raise(mt.sectionsList.ActiveEditor, "KeyDown", new KeyEventArgs(key));
			if (typed != '\0') Raise(mt.sectionsList.ActiveEditor, "KeyPress", new KeyPressEventArgs(typed));
			// The key may have closed the editor, so KeyUp is raised only while one is still
			// active.
			if (mt.sectionsList.ActiveEditor != null) Raise(mt.sectionsList.ActiveEditor, "KeyUp", new KeyEventArgs(key));
		}

		/// <summary>Gives the focus to sentence i (from another one, so the focus handler runs).</summary>
		protected void Focus(int i)
		{
			// Clearing the focus first makes the next assignment a real change even when node i
			// already has the focus, so the focused-node handler that makes drafts runs.
			mt.sectionsList.FocusedNode = null;
			mt.sectionsList.FocusedNode = N(i);
		}

		/// <summary>
		/// Items come from the list's own context menu, not from the main window's menu that Press
		/// uses.
		/// </summary>
		protected ToolStripItem Context(string name) { return mt.sectionsList.ContextMenuStrip.Items[name]; }
	}

	public class SentenceTests : ProjectWindow
	{
		[Fact]
		public void DraftsFromProjectMemory()
		{
			// The second sentence starts with the whole first one, so the translation of sentence
			// 0 can draft sentence 1: the matched part comes out translated and " and close it."
			// stays in the source language.
			OpenWord(new[] { "Open the main file now." }, new[] { "Open the main file now and close it." });
			// the tags of a remembered translation stay out of the draft
			N(0).SetValue(2, "Откройте {0}главный{/0} файл сейчас.");
			Focus(1);
			Assert.Equal("Откройте главный файл сейчас and close it.", Text(1));
		}

		[Fact]
		public void DraftsShortLearnedPairsLastWithTheCaseOfTheSource()
		{
			OpenWord(new[] { "Open the main file now." });
			// The learned translation begins in upper case while the source phrase is lower case;
			// the expected draft carries the pair in the case of the source.
			CommonPlugin.ebmt_ds.Rows.Add(null, "main file", "ГЛАВНЫЙ файл", 9);
			Focus(0);
			Assert.Equal("Open the главный файл now.", Text(0));
		}

		[Theory]
		[InlineData(0, "Open 3 файлов now.")]
		[InlineData(1, "Open 3 файлы now.")]
		public void TemplatesAndGlossaryInTheConfiguredOrder(int chain, string draft)
		{
			OpenWord(new[] { "Open 3 files now." });
			// What LoadSegmentsSubstitutionOrder makes of SegmentsChain (a setting written in the
			// runner's process is not read back there).
			CommonPlugin.SegmentsSubstitutionOrder = chain;
			// The glossary pane is opened so that userSegments is ready to take the segment, and
			// its paste mode is checked as 2.
			Press(main, "toolStripMenuItem_PaneGlossary");
			Assert.Equal(2, CommonPlugin.userSegments.pasteMode);
			CommonPlugin.userSegments.AddSegment("files", "файлы", true, false);
			CommonPlugin.regex_ds.Rows.Add(null, "", @"(\d+) files", "$1 файлов", 1, CommonPlugin.projectID, 0, 0, 0, 1);
			// Rebuilds the templates from regex_ds; without it, the row added above would not take
			// part in the draft.
			CommonPlugin.Recreate_RegEx_templates();
			Focus(0);
			Assert.Equal(draft, Text(0));
		}

		[Fact]
		public void BatchTranslatesWithTheChosenOptions()
		{
			OpenWord(new[] { "Open the main file now." }, new[] { "Open the main file now and close it." }, new[] { "Open the main file now or later." });
			N(0).SetValue(2, "Откройте главный файл сейчас.");
			N(2).SetValue(2, "Старый перевод.");
			// Only empty sentences are translated and new drafts are not pasted over existing
			// text, so sentence 1 gets a draft from sentence 0 while sentence 2 keeps its old
			// translation.
			Answering(() => Press(main, "toolStripMenuItem_TranslateAll"), f =>
			{
				((CheckBox)Find(f, "checkBox_EmptySections")).Checked = true;
				((CheckBox)Find(f, "checkBox_PasteNew")).Checked = false;
				Press(f, "button_OK");
			});
			Assert.Equal("Откройте главный файл сейчас and close it.", Text(1));
			Assert.Equal("Старый перевод.", Text(2));
		}

		[Fact]
		public void FillsFromTheGlossaryWithF11AndWithTagsWithF12()
		{
			OpenWord(new[] { "Intro." }, new[] { "Save ", "the file", " now." });
			CommonPlugin.userSegments.AddSegment("file", "файл", true, false);
			Focus(1);
			// F11 puts the glossary translation of "file" into the sentence; the copy-with-tags
			// command then wraps each of the three source runs in its own tag pair around the
			// current text.
			Answering(() => Key(Keys.F11));
			Assert.Equal("Save the файл now.", Text(1));
			Answering(() => Press(main, "toolStripMenuItem_CopySegmentsTags"));
			Assert.Equal("{0}Save {/0}{1}the файл{/1}{2} now.{/2}", Text(1));
		}

		[Fact]
		public void CopiesSourceTagsOrTaggedTextWithF5F6F7()
		{
			OpenWord(new[] { "Intro." }, new[] { "Save ", "the file", " now." });
			Focus(1);
			Key(Keys.F5);
			Assert.Equal("Save the file now.", Text(1));
			// F6 on a sentence that already has text brings up a message containing the
			// has_translation string; once it is answered, only the tag pairs remain, separated by
			// spaces.
			Assert.Contains(LocalizationEngine.LE.str("has_translation"), Answering(() => Key(Keys.F6)));
			Assert.Equal("{0}{/0} {1}{/1} {2}{/2}", Text(1));
			Answering(() => Press(main, "toolStripMenuItem_CopyTextWithTags"));
			Assert.Equal("{0}Save {/0}{1}the file{/1}{2} now.{/2}", Text(1));
		}

		[Fact]
		public void TypesATagPairWithWinAndDigits()
		{
			OpenWord(new[] { "Intro." }, new[] { "Save ", "the file", " now." });
			Focus(1);
			// The Win key with digit 1 types the pair {1}{/1} and puts the caret at 3, between the
			// two tags. The sentence has only tags 0 to 2, so digit 7 brings up the missing_tag
			// message formatted with 7.
			Key(Keys.LWin, '1');
			Assert.Equal("{1}{/1}", mt.sectionsList.EditingValue);
			Assert.Equal(3, mt.sectionsList.ActiveEditor.SelectionStart);
			Assert.Contains(string.Format(LocalizationEngine.LE.str("missing_tag"), 7), Answering(() => Key(Keys.LWin, '7')));
		}

		[Fact]
		public void RemovesASentence()
		{
			OpenWord(new[] { "One." }, new[] { "Two." }, new[] { "Three." });
			Focus(1);
			Answering(() => Press(main, "toolStripMenuItem_RemoveSection"));
			// Two rows remain, and the former third sentence moves up to index 1.
			Assert.Equal(2L, Saved("select count(*) from sections"));
			Assert.Equal("Three.", Text(1, 0));
		}

		[Fact]
		public void MergesWithThePreviousSentence()
		{
			OpenWord(new[] { "One." }, new[] { "Two." }, new[] { "Three." });
			N(0).SetValue(2, "Раз.");
			N(1).SetValue(2, "Два.");
			Focus(1);
			Answering(() => Press(main, "toolStripMenuItem_ConcateSection"));
			// The merged source is stored in row id 1; the pattern allows one or more spaces
			// between the sentences and whitespace at the end.
			Assert.Matches(@"^One\. +Two\.\s*$", (string)Saved("select section_original from sections where id = 1"));
			Assert.Equal("Раз. Два.", Text(0));
			Assert.Equal(2, mt.sectionsList.Nodes.Count);
		}

		[Fact]
		public void SplitsASentenceIntoSubSections()
		{
			OpenWord(new[] { "One." }, new[] { "Two and three." });
			Focus(1);
			Answering(() => Press(main, "toolStripMenuItem_SplitSection"), f =>
			{
				((NumericUpDown)Find(f, "numericUpDown_Count")).Value = 2;
				Press(f, "button_OK");
			});
			Assert.Equal(2, N(1).Nodes.Count);
			// ParentID 2 is the database id of the second sentence; ids count from 1 in import
			// order.
			Assert.Equal(2L, Saved("select count(*) from sections where ParentID = 2"));
		}

		[Fact]
		public void SetsTheStatusColour()
		{
			OpenWord(new[] { "One." }, new[] { "Two." });
			Focus(1);
			Context("cmdColor_Green").PerformClick();
			// Green is stored as status 2, and red then shows "3" in column 9 of the list; Convert
			// accepts whatever type the query returns.
			Assert.Equal(2L, Convert.ToInt64(Saved("select section_status from sections where id = 2")));
			Context("cmdColor_Red").PerformClick();
			Assert.Equal("3", Text(1, 9));
		}

		[Fact]
		public void KeepsTheSectionNote()
		{
			OpenWord(new[] { "One." }, new[] { "Two." });
			Focus(1);
			// A double click opens the note window as CommonPlugin.noteToAdd; closing it is what
			// puts the note text into the sections table.
			Raise(mt.sectionsList, "DoubleClick", EventArgs.Empty);
			CommonPlugin.noteToAdd.NoteText = "check the term";
			CommonPlugin.noteToAdd.Close();
			Assert.Equal("check the term", Saved("select section_note from sections where id = 2"));
		}

		[Fact]
		public void LocksAndUnlocksTheSourceColumn()
		{
			OpenWord(new[] { "One." });
			// Only the change is checked, whatever the starting state, and a second click must
			// restore that state.
			bool editable = mt.sectionsList.Columns[0].OptionsColumn.AllowEdit;
			Context("BloackUnblockOriginalColumn").PerformClick();
			Assert.NotEqual(editable, mt.sectionsList.Columns[0].OptionsColumn.AllowEdit);
			Context("BloackUnblockOriginalColumn").PerformClick();
			Assert.Equal(editable, mt.sectionsList.Columns[0].OptionsColumn.AllowEdit);
		}

		[Fact]
		public void ShowsColumnsFontsAndExpandsSubSections()
		{
			OpenWord(new[] { "One." }, new[] { "Two." });
			Press(main, "toolStripMenuItem_ShowMainColumns");
			// The main-columns view hides column 1 (VisibleIndex -1), and the all-columns view
			// puts it back at position 1.
			Assert.Equal(-1, mt.sectionsList.Columns[1].VisibleIndex);
			Press(main, "toolStripMenuItem_ShowAllColumns");
			Assert.Equal(1, mt.sectionsList.Columns[1].VisibleIndex);
			Press(main, "toolStripMenuItem_FontLarge");
			Assert.True(mt.sectionsList.Appearance.Row.Font.Size > 9);
			Press(main, "toolStripMenuItem_FontNormal");
			Assert.Equal(8.25f, mt.sectionsList.Appearance.Row.Font.Size);

			// The sub-section gives node 0 a child, so its Expanded state can change.
			mt.AddSubSection(N(0), "sub");
			CheckBox expand = main.Controls.Find("checkBox_ExpandSections", true).OfType<CheckBox>().First();
			foreach (bool on in new[] { true, false })
			{
				expand.Checked = on;
				// Node 0 is collapsed and the focus comes to it from node 1, so the handler runs
				// on node 0: with the box checked it expands the node, and with it cleared the
				// node stays collapsed.
				N(0).Expanded = false;
				Focus(1);
				Focus(0);
				Assert.Equal(on, N(0).Expanded);
			}
		}

		[Theory]
		[InlineData("radioButton_En", 0, "Open the flie now.", "file")]
		[InlineData("radioButton_Ru", 2, "Этот новый фаил.", "файл")]
		public void ChecksTheSpellingOfSourceOrTranslation(string language, int column, string text, string word)
		{
			OpenWord(new[] { "One." }, new[] { "Two." });
			N(1).SetValue(column, text);
			Focus(1);
			var texts = Answering(() => Press(main, "toolStripMenuItem_Orfography"), f =>
			{
				((RadioButton)Find(f, language)).Checked = true;
				((RadioButton)Find(f, "radioButton_Current")).Checked = true;
				Press(f, "button_Start");
				// Each press of Replace puts the typed word in place of the current unknown word;
				// the loop ends when the dialog disables the button.
				while (Find(f, "button_Replace").Enabled)
				{
					Find(f, "textBox_Replace").Text = word;
					Press(f, "button_Replace");
				}
				f.Close();
			});
			// The expected text swaps the third word, without its full stop, for the correction:
			// "Open the flie now." splits so that [2] is "flie", giving "Open the file now.";
			// "Этот новый фаил." gives "фаил".
			Assert.Equal(text.Replace(text.Split(' ')[2].TrimEnd('.'), word), Text(1, column));
			Assert.Contains(LocalizationEngine.LE.str("spellcheck_completed"), texts);
		}

		[Fact]
		public void ShowsTheTagsOfTheSentence()
		{
			OpenWord(new[] { "Intro." }, new[] { "Save ", "the file", " now." });
			Focus(1);
			Assert.Contains("{1} the file{/1}", string.Join("|", CommonPlugin.sentenceTags.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text)));
		}

		[Fact]
		public void ProjectMemoryHitsBelowTheMinimumScoreAreLeftOut()
		{
			OpenWord(new[] { "Open the main file now." }, new[] { "Close the door." }, new[] { "Open the main file now and close it." });
			float best = 0.01f;
			// The ref argument is the lowest score on input and holds the best score on return;
			// from 0.01, all three sentences come back as hits.
			var hits = mt.FindSegmentsByIndex("Open the main file now", "0", ref best);
			Assert.Equal(3, hits.Count);
			Assert.True(best > 0.01f && best <= 1f);
			float min = best;
			// Using the best score as the minimum keeps only the top hits, one or two of them, and
			// leaves the ref value unchanged.
			var top = mt.FindSegmentsByIndex("Open the main file now", "0", ref min);
			Assert.InRange(top.Count, 1, 2);
			Assert.Equal(best, min);
		}

		[Fact]
		public void RepeatsTakeTheTranslationGivenToOneOfThem()
		{
			OpenWord(new[] { "Save it." }, new[] { "Close it." }, new[] { "Save it." }, new[] { "Close it." });
			N(1).SetValue(2, "Закройте.");
			// A translation given to one repeat reaches the other repeat at once.
			Assert.Equal("Закройте.", Text(3));
			// While bAnalizing is set, the translation is not copied to the repeat; the
			// InsertRepetitions menu item then copies it.
			CommonPlugin.bAnalizing = true;
			N(0).SetValue(2, "Сохраните.");
			CommonPlugin.bAnalizing = false;
			Assert.Equal("", Text(2));
			Press(main, "toolStripMenuItem_InsertRepetitions");
			Assert.Equal("Сохраните.", Text(2));
		}

		[Fact]
		public void F8HidesAndShowsTheTagsView()
		{
			OpenWord(new[] { "Intro." });
			// The tags pane is opened first, so the two F8 presses hide it and then show it again.
			Press(main, "toolStripMenuItem_PaneTags");
			Key(Keys.F8);
			Assert.False(CommonPlugin.sentenceTags.Visible);
			Key(Keys.F8);
			Assert.True(CommonPlugin.sentenceTags.Visible);
		}

		[Fact]
		public void SpellCheckReplacesTheMisspelledWordInEachSentence()
		{
			OpenWord(new[] { "The flie is here." }, new[] { "A flie." });
			Answering(() => Press(main, "toolStripMenuItem_Orfography"), f =>
			{
				((RadioButton)Find(f, "radioButton_En")).Checked = true;
				((RadioButton)Find(f, "radioButton_AllSections")).Checked = true;
				Press(f, "button_Start");
				while (Find(f, "button_Replace").Enabled)
				{
					Find(f, "textBox_Replace").Text = "file";
					Press(f, "button_Replace");
				}
				f.Close();
			});
			Assert.Equal("The file is here.", Text(0, 0));
			Assert.Equal("A file.", Text(1, 0));
		}

		[Fact]
		public void AddingTheLastUnknownWordKeepsTheReplacementMadeBefore()
		{
			OpenWord(new[] { "The flie is zorbix." });
			Answering(() => Press(main, "toolStripMenuItem_Orfography"), f =>
			{
				((RadioButton)Find(f, "radioButton_En")).Checked = true;
				((RadioButton)Find(f, "radioButton_AllSections")).Checked = true;
				Press(f, "button_Start");
				Find(f, "textBox_Replace").Text = "file";
				Press(f, "button_Replace");
				// "zorbix" is still unknown when Add is pressed, and the earlier replacement of
				// "flie" must survive.
				Press(f, "button_Add");
				f.Close();
			});
			Assert.Equal("The file is zorbix.", Text(0, 0));
		}

		[Fact]
		public void DraftsFromTheRepositoryAndFromAnAttachedProject()
		{
			// a repository of some size: scores grow with the number of documents
			OpenWord(new[] { "Open the main file now." }, new[] { "Close the small door today." }, new[] { "Red." }, new[] { "Green." }, new[] { "Blue." }, new[] { "White." }, new[] { "Black." }, new[] { "Grey." });
			CommonPlugin.SetRepository(Path.Combine(dir, "test.rep"));
			N(0).SetValue(2, "Откройте главный файл сейчас.");
			// Translations for sentences 2 to 7 give the repository more entries; sentence 1 is
			// translated only after the project has been added.
			for (int i = 2; i < 8; i++) N(i).SetValue(2, "Цвет " + i + ".");
			Press(main, "toolStripMenuItem_AddToRepository");
			N(1).SetValue(2, "Закройте маленькую дверь сегодня.");
			// Used only to save the first project, so that its database holds the late translation
			// of sentence 1.
			Saved("select 1");
			string attached = Path.Combine(dir, project) + "\\doc.xml";

			project = "b";
			// Sentence 1 extends a sentence held in the repository, so it gets a draft; sentence 2
			// matches only the translation saved in the first project, so it stays empty until
			// that project is attached.
			OpenWord(new[] { "Intro." }, new[] { "Open the main file now and go." }, new[] { "Close the small door today and go." });
			CommonPlugin.SetRepository(Path.Combine(dir, "test.rep"));
			Focus(1);
			Assert.Equal("Откройте главный файл сейчас and go.", Text(1));
			Focus(2);
			Assert.Equal("", Text(2) ?? "");
			// as the settings page of attached projects does
			ProjectSettings.SaveExternalMT(new List<string> { attached });
			// Reads the attached-project list saved just above; focusing node 1 and then node 2
			// makes the handler run on sentence 2.
			mt.CheckForAttachedMT();
			Focus(1);
			Focus(2);
			Assert.Equal("Закройте маленькую дверь сегодня and go.", Text(2));
		}
	}
}
