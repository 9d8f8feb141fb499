/*
 * Tests of the extended editor, each starting from a fresh three-sentence project opened in the
 * main window with the editor shown. Keys are simulated in three ways. Key raises KeyDown and
 * KeyUp events, Type also raises KeyPress and inserts the character itself, and Send feeds window
 * messages to the RichTextBox's own WndProc so that the control's native handling runs. The
 * results are read back from the editor's text and colours, from the main window's sections list,
 * from the project's SQLite tables, from saved settings and from the helper panes. Dialogs that
 * the keys open are handled through Answering.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using MyTextControlWithCodeComletion;
using Xunit;

namespace GALVEVEL.Tests
{
	/// <summary>
	/// The extended editor and the helpers on a project open in the main window; keys reach the
	/// editor's text box as the user's keys do.
	/// </summary>
	public class EditorTests : Ui
	{
		/// <summary>
		/// The editor control, found by its field name in the extended editor; ed is its inner
		/// RichTextBox, which the keys go to.
		/// </summary>
		private readonly MyTextBox box;
		private readonly RichTextBox ed;

		public EditorTests()
		{
			// Row 0 and row 1 differ only in stops and starts, which the phrase-pair test relies
			// on; row 2 shares no words with them.
			main.OpenMT(MakeProject("proj", "The red car stops near the house.", "The red car starts near the house.", "A small window."));
			CommonPlugin.extendedEditor.Show();
			box = Field<MyTextBox>(CommonPlugin.extendedEditor, "myTextBox1");
			ed = box.ed;
		}

		/// <summary>A key pressed in the control, with Ctrl held when asked.</summary>
		private void Key(Keys key, bool ctrl = false, System.Windows.Forms.Control c = null)
		{
			// With no control given, the keys go to the editor's text box.
			c = c ?? ed;
			// Ctrl goes down as a key of its own before the chord and comes up after it, so a
			// handler that watches ControlKey sees the same sequence a keyboard produces.
			if (ctrl) Raise(c, "KeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
			Raise(c, "KeyDown", new KeyEventArgs(key | (ctrl ? Keys.Control : Keys.None)));
			if (ctrl) Raise(c, "KeyUp", new KeyEventArgs(Keys.ControlKey));
		}

		/// <summary>Types the text at the caret, a character at a time.</summary>
		private void Type(string text)
		{
			foreach (char ch in text)
			{
				// The key code is the upper-case character, because the Keys values of letters and
				// digits equal their upper-case ASCII codes, so 'a' gives Keys.A.
				Raise(ed, "KeyDown", new KeyEventArgs((Keys)char.ToUpper(ch)));
				var e = new KeyPressEventArgs(ch);
				Raise(ed, "KeyPress", e);
				// The character is inserted here, at the caret or over the selection, using
				// KeyChar as the KeyPress handlers left it.
				ed.SelectedText = e.KeyChar.ToString();
			}
		}

		/// <summary>A key as the window system delivers it to the editor: key down, then its character; then the editor is painted.</summary>
		private void Send(Keys key, char ch = '\0')
		{
			// WndProc is protected, so it is reached by reflection.
			var wndProc = typeof(RichTextBox).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			// 0x100 is WM_KEYDOWN and 0x102 is WM_CHAR, the pair Windows sends for a typed key;
			// keys without a character, such as Home, get only the first.
			wndProc.Invoke(ed, new object[] { Message.Create(ed.Handle, 0x100, (IntPtr)key, IntPtr.Zero) });
			if (ch != '\0')
				wndProc.Invoke(ed, new object[] { Message.Create(ed.Handle, 0x102, (IntPtr)ch, IntPtr.Zero) });
			ed.DrawToBitmap(new System.Drawing.Bitmap(ed.Width, ed.Height), ed.ClientRectangle);
		}

		private void Select(string text, string part)
		{
			ed.Text = text;
			// The part must occur in the text; otherwise IndexOf gives -1 and Select throws for
			// the negative start.
			ed.Select(text.IndexOf(part), part.Length);
		}

		private static object Scalar(string sql)
		{
			// The query runs on the project connection the plugin has open, and returns the first
			// column of the first row.
			using (var cmd = new SQLiteCommand(sql, CommonPlugin.ProjectConnection))
				return cmd.ExecuteScalar();
		}

		/// <summary>A setting as saved (Mono's ConfigurationManager keeps the values it read first).</summary>
		private static string Saved(string key)
		{
			return System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None).AppSettings.Settings[key].Value;
		}

		private static string Cell(int node, int column)
		{
			// Columns used here: 0 is the source, 2 the translation and 9 the status.
			return (string)CommonPlugin.myMTForm.sectionsList.Nodes[node].GetValue(column);
		}

		[Fact]
		public void TypedTextKeepsItsColoursThroughBackSpaceAndDelete()
		{
			// The keys are traced as follows. The eighteen typed characters are cut by six
			// backspaces to "Open the doo". Home and Delete drop the "O", Delete at the end does
			// nothing, and the backspace drops the last "o". The result is "pen the do12".
			ed.SelectAll();
			Send(Keys.Delete);
			foreach (char ch in "Open the door now.")
				Send((Keys)char.ToUpper(ch), ch);
			for (int i = 0; i < 6; i++)
				Send(Keys.Back, '\b');
			Send(Keys.Home);
			Send(Keys.Delete);
			Send(Keys.End);
			Send(Keys.Delete);
			Send(Keys.Back, '\b');
			Send(Keys.D1, '1');
			Send(Keys.D2, '2');
			Assert.Equal("pen the do12", ed.Text);
			// (Mono reads the last character's colour from the one before it.)
			var colours = Enumerable.Range(0, ed.TextLength - 1).Select(i => { ed.Select(i, 1); return ed.SelectionColor.Name; });
			// Letters are Tomato, the two spaces (indices 3 and 7) DarkGreen, and the digit "1"
			// Blue.
			Assert.Equal(new[] { "Tomato", "Tomato", "Tomato", "DarkGreen", "Tomato", "Tomato", "Tomato", "DarkGreen", "Tomato", "Tomato", "Blue" }, colours);
		}

		[Fact]
		public void CompletionOffersTypedWordsAndPastesTheChosenOne()
		{
			Type("автомобиль ав");
			// Ctrl+Space after the prefix "ав" opens the word list, which must offer the word
			// typed earlier.
			Key(Keys.Space, true);
			var list = Field<ListBox>(box, "listWords");
			Assert.Contains("автомобиль", list.Items.Cast<string>());
			Key(Keys.Down);
			Raise(list, "KeyDown", new KeyEventArgs(Keys.Return));
			// The chosen word replaces the prefix rather than being appended after it.
			Assert.Equal("автомобиль автомобиль", ed.Text);
			// Ctrl+Space again, with the popup open, pastes its chosen word.
			Type(" ав");
			Key(Keys.Space, true);
			Key(Keys.Space, true);
			Assert.Equal("автомобиль автомобиль автомобиль", ed.Text);
		}

		[Fact]
		public void CtrlEnterStoresTheTranslationAsDoneAndMovesOn()
		{
			ed.Text = "Красная машина останавливается у дома.";
			// The translation is stored with a trailing CRLF, the status becomes "2", and the
			// selection moves on to the next row.
			Key(Keys.Enter, true);
			Assert.Equal("Красная машина останавливается у дома.\r\n", Cell(0, 2));
			Assert.Equal("2", Cell(0, 9));
			Assert.Same(CommonPlugin.myMTForm.sectionsList.Nodes[1], CommonPlugin.myMTForm.sectionsList.Selection[0]);
		}

		[Fact]
		public void CtrlEnterLearnsThePhrasePairsTwoSimilarSentencesShare()
		{
			ed.Text = "Красная машина останавливается у дома.";
			Key(Keys.Enter, true);
			// Row 0 and its stored translation become the similar sentence, so that translating
			// row 1 can be compared against it.
			CommonPlugin.extendedEditor.ShowSimilarSentence(Cell(0, 0), Cell(0, 2));
			ed.Text = "Красная машина трогается у дома.";
			Key(Keys.Enter, true);
			// Both sentences learn the two shared chunks, and each learns its one differing word.
			Assert.Equal(new[] { "The red car=Красная машина", "near the house=у дома", "starts=трогается", "stops=останавливается" }, CommonPlugin.Load_EBMT().Rows.Cast<System.Data.DataRow>().Select(r => r[1] + "=" + r[2]));
		}

		[Fact]
		public void CtrlDLooksTheSelectionUpInTheLocalDictionary()
		{
			Select("the car", "car");
			Key(Keys.D, true);
			Assert.Equal("car", Field<ToolStripTextBox>(CommonPlugin.SHelper, "toolStripTextBox_word").Text);
			Assert.Contains("автомобиль", Field<WebBrowser>(CommonPlugin.SHelper, "webBrowser").DocumentText);
		}

		[Fact]
		public void CtrlDLooksAPhraseTheLocalDictionaryLacksUpOnline()
		{
			// A local server stands in for the online dictionary; it is stopped in finally so that
			// the port is free for the next test.
			var site = new OnlineDictionary.Server("http://127.0.0.1:8765/");
			site.Start();
			try
			{
				Select("Turn the steering  wheel.", "steering  wheel");
				Key(Keys.D, true);
				var page = Field<WebBrowser>(CommonPlugin.SHelper, "webBrowser");
				// The double space in the selection is kept, each space becoming a plus in the
				// query.
				Assert.Equal("http://127.0.0.1:8765/c/m.exe?l1=1&l2=2&HL=2&shortf=1&fshort=1&s=steering++wheel", page.Url.ToString());
				Assert.Contains("руль", page.DocumentText);
			}
			finally
			{
				site.Stop();
			}
		}

		[Fact]
		public void CtrlOSaysThereIsNoSpellCheckerWhileTheOutsideEngineIsAbsent()
		{
			Select("the flie", "flie");
			// The message must be the localized no_spellchecker text, among the texts that
			// Answering collects.
			Assert.Contains(LocalizationEngine.LE.str("no_spellchecker"), Answering(() => Key(Keys.O, true)));
		}

		[Fact]
		public void CtrlNAddsTheSelectionToTheGlossary()
		{
			Select("a red car", "red car");
			// The glossary dialog that Ctrl+N opens is given the translation, and the entry is
			// then looked up in the user_segments table.
			Answering(() => Key(Keys.N, true), f => Field<TextBox>(f, "textBox_Translation").Text = "красная машина");
			Assert.Equal("красная машина", Scalar("select SegmentTranslation from user_segments where SegmentName = 'red car'"));
		}

		[Fact]
		public void CtrlFFindsTheSentencesWithTheSelection()
		{
			ed.Text = "Красная машина останавливается у дома.";
			Key(Keys.Enter, true);
			// Rows 0 and 1 both contain "red car", but only row 0 has a stored translation, so one
			// sentence is found.
			Select("red car", "red car");
			Key(Keys.F, true);
			var found = Field<DevExpress.XtraTreeList.TreeList>(CommonPlugin.suggetions, "sectionsList");
			Assert.Equal(1, found.Nodes.Count);
		}

		[Fact]
		public void CtrlGShowsTheWebTranslatorsAnswerOnItsStandIn()
		{
			Select("a red car", "red car");
			Key(Keys.G, true);
			var translated = Field<TextBox>(CommonPlugin.google, "textBox_translated");
			// The answer arrives later, so messages are pumped for up to 50 × 100 ms, that is five
			// seconds.
			for (int i = 0; i < 50 && translated.Text == ""; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
			Assert.Equal("red car", translated.Text);
		}

		[Fact]
		public void F2ReplacesTheWordWithAWordNetSynonym()
		{
			Select("start now", "start");
			var offered = new List<string>();
			Answering(() => Key(Keys.F2), f => offered.AddRange(Field<ListBox>(f, "listBox_Synonyms").Items.Cast<string>()));
			// The dialog's list holds four synonyms, and the first of them replaces the selected
			// word.
			Assert.Equal(new[] { "beginning", "commencement", "begin", "commence" }, offered);
			Assert.Equal("beginning now", ed.Text);
		}

		[Fact]
		public void F4CopiesTheSimilarSentencesTranslation()
		{
			CommonPlugin.extendedEditor.ShowSimilarSentence("The red car starts.", "Красная машина трогается.");
			Key(Keys.F4);
			Assert.Equal("Красная машина трогается.", ed.Text);
		}

		[Fact]
		public void CtrlUAndCtrlLChangeTheCaseOfTheWordOrSelection()
		{
			ed.Text = "красная машина";
			// With the caret inside the first word and nothing selected, Ctrl+U changes the whole
			// word; the selection of the first four letters then limits Ctrl+L to "КРАС".
			ed.Select(2, 0);
			Key(Keys.U, true);
			Assert.Equal("КРАСНАЯ машина", ed.Text);
			ed.Select(0, 4);
			Key(Keys.L, true);
			Assert.Equal("красНАЯ машина", ed.Text);
		}

		[Fact]
		public void CtrlPlusEnlargesTheFontAndKeepsTheSize()
		{
			float size = ed.Font.Size;
			ed.Text = "машина";
			ed.Select(ed.TextLength, 0);
			// A plain '+' is typed as text and leaves the font size as it was.
			Send(Keys.Add, '+');
			Assert.Equal("машина+", ed.Text);
			Assert.Equal(size, ed.Font.Size);
			Key(Keys.Add, true);
			// Ctrl+Add enlarges the font by 0.5 and saves the new size.
			Assert.Equal(size + 0.5f, ed.Font.Size);
			Assert.Equal((size + 0.5f).ToString(), Saved("editor_font_size"));
			// The saved size is emptied again once it has been checked.
			CommonPlugin.SaveSetting("editor_font_size", "");
		}

		[Fact]
		public void F1ShowsTheEditorsKeys()
		{
			string help = null;
			Answering(() => Key(Keys.F1), f => help = Field<RichTextBox>(f, "richTextBox_Help").Text);
			Assert.Contains("Ctrl+Enter", help);
		}

		[Fact]
		public void TheChosenColourMarksTypedWords()
		{
			// The setting is emptied first, so the colour comes only from this test's choice.
			CommonPlugin.SaveSetting("EditorBgColorForChangedItems", "");
			Field<ColorDialog>(CommonPlugin.extendedEditor, "colorDialog1").Color = System.Drawing.Color.Yellow;
			// The colour dialog was preset to yellow, so the button applies yellow.
			Answering(() => Field<ToolStripButton>(CommonPlugin.extendedEditor, "toolStripButton_BgColor").PerformClick());
			Type("да");
			ed.Select(0, 1);
			// Typed text gets the chosen colour as its background, and the colour is saved as its
			// ARGB integer.
			Assert.Equal(System.Drawing.Color.Yellow.ToArgb(), ed.SelectionBackColor.ToArgb());
			Assert.Equal(System.Drawing.Color.Yellow.ToArgb().ToString(), Saved("EditorBgColorForChangedItems"));
		}

		[Fact]
		public void TheSentenceHelperMarksTheWordsInTheLocalDictionary()
		{
			CommonPlugin.myMTForm.ShowHelp();
			var tree = Field<TreeView>(CommonPlugin.SHelper, "tree_SentenceUnits");
			var words = tree.Nodes[0].Nodes.Cast<TreeNode>();
			// Under the first sentence node, "car" has image 0 and "the" has image 1.
			Assert.Equal(0, words.First(n => n.Text == "car").ImageIndex);
			Assert.Equal(1, words.First(n => n.Text == "the").ImageIndex);
			// Selecting a word node puts that word into the helper's lookup box.
			tree.SelectedNode = words.First(n => n.Text == "house");
			Assert.Equal("house", Field<ToolStripTextBox>(CommonPlugin.SHelper, "toolStripTextBox_word").Text);
		}
	}
}
