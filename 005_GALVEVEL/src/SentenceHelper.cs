/*
 * Docked window that breaks a sentence into a tree of units and looks up the selected unit, either
 * in the local dictionaries or through an online search shown in the embedded browser. AnalizeThis
 * removes control characters and hands the text to _AnalizeThis. For English source text the tree
 * comes from an OpenNLP treebank parse; for other languages the text is split on
 * CommonPlugin.delims and then on spaces. Each node gets image 0 when
 * CommonPlugin.dictER.IsInDicts finds its text and image 1 otherwise, and node selection uses that
 * index to choose between dictER.Translate and doSearch. The pre-analysis methods only show the
 * text and clear the tree, holding __inprogress so selection events are ignored meanwhile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using OpenNLP.Tools.Parser;
using OpenNLP.Tools.Util;

namespace GALVEVEL {
    public partial class SentenceHelper : WeifenLuo.WinFormsUI.DockContent {
		#region private fields
		// модель
		OpenNLP.Tools.Parser.EnglishTreebankParser mParser;
		/// <summary>
		/// Last parse result; after a TOP wrapper is removed, it is the node whose children fill
		/// the tree.
		/// </summary>
		OpenNLP.Tools.Parser.Parse mParse;
		/// <summary>
		/// True while a pre-analysis method is resetting the tree; tree_SentenceUnits_AfterSelect
		/// returns at once while it is set.
		/// </summary>
		bool __inprogress;
		private string prevSentence = ""; // предыдущее предложение
		/// <summary>
		/// Text last shown by _PreAnalizeCurrentSentence or the timer tick, compared against the
		/// current section text to skip redundant refreshes.
		/// </summary>
		string __lastPreAnalizedSentence = "";
		#endregion
		public SentenceHelper() {
			InitializeComponent();
			// Mono lays this tool-strip text box out with no width; 200 is the designer's width.
			this.toolStripTextBox_word.TextBox.MinimumSize = new System.Drawing.Size(200, 0);
			// Runs after InitializeComponent so the designer's texts exist to be replaced.
			LocalizationEngine.LE.Localize(this);
		}
		private void SentenceHelper_Load(object sender, EventArgs e) {
			// Replaces the designer's header text with a localized format string filled in with
			// the loaded dictionary count.
			label5.Text = string.Format(LocalizationEngine.LE.str("dictionaries_count"), CommonPlugin.dictER.dictsCnt.ToString());
		}

		/// <summary>
		/// Drops CR, LF and every other character with code 31 or below instead of replacing it,
		/// e.g. "red\tcar\r\n" becomes "redcar", then shows the trimmed text and analyzes it.
		/// </summary>
		public void AnalizeThis(string sentence) {
			tree_SentenceUnits.Nodes.Clear();
			sentence = sentence.Replace("\r", "");
			sentence = sentence.Replace("\n", "");
			string new_sentence = "";
			for (int i = 0; i < sentence.Length; i++)
			{
				if (sentence[i] > 31)
				{
					new_sentence = new_sentence + sentence[i].ToString();
				}
			}
			sentence = new_sentence;
			lblSentence.Text = sentence.Trim();
			// Lets the label repaint before the parse, which may be slow, blocks the UI thread.
			Application.DoEvents();
				_AnalizeThis(sentence);
			prevSentence = sentence.Trim().ToLower();
		}

		private void _AnalizeThis(string sentence) {
			// Blank input leaves the tree cleared and the cursor unchanged.
			if (sentence.Trim().Length == 0) return;
			this.Cursor = Cursors.WaitCursor;
			TreeNode root_treenode = null;
			// используем OpenNLP 
			if (LanguagePairs.sourceLanguage == "English")
			{
				// The parser is built lazily from the model path on the first English analysis and
				// reused afterwards.
				if (mParser == null)
				{
					mParser = new OpenNLP.Tools.Parser.EnglishTreebankParser(CommonPlugin.myMTForm.mModelPath, true, false);
				}
				mParse = mParser.DoParse(sentence.Trim());
				// A TOP wrapper is skipped so its first child becomes the root; the root is always
				// marked with image 1.
				if (mParse.Type == "TOP")
				{
					mParse = mParse.GetChildren()[0];
				}
				root_treenode = new TreeNode(mParse.Text);
				root_treenode.ImageIndex = 1;
				root_treenode.SelectedImageIndex = 1;
				AddChildNodes(root_treenode, mParse.GetChildren());
				root_treenode.Expand();
			}
			else
			{
				// Non-English path: split on the delimiter characters, skip blank pieces, mark
				// each piece by dictionary membership, then break multiword pieces into words.
				string delims = CommonPlugin.delims;
				string[] parts = sentence.Trim().Split(delims.ToCharArray());
				root_treenode = new TreeNode(sentence.Trim());
				root_treenode.ImageIndex = 1;
				root_treenode.SelectedImageIndex = 1;
				for (int i = 0; i < parts.Length; i++)
				{
					string part = parts[i];
					if (part.Trim() == "") continue;
					int index = 1;
					if (CommonPlugin.dictER.IsInDicts(part))
					{
						index = 0;
					}
					TreeNode ch_tn = new TreeNode(part);
					ch_tn.ImageIndex = index;
					ch_tn.SelectedImageIndex = index;
					AddChildNodesOtherLanguages(ref ch_tn, part);
					root_treenode.Nodes.Add(ch_tn);
				}
				root_treenode.Expand();
			}
			tree_SentenceUnits.Nodes.Add(root_treenode);
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Splits a piece on spaces and adds each non-blank word as a child marked by dictionary
		/// membership. A piece without a space returns at once, which ends the recursion, because
		/// words passed down contain no spaces. E.g. "red car" gets children "red" and "car", and
		/// both recursive calls return immediately.
		/// </summary>
		private void AddChildNodesOtherLanguages(ref TreeNode currentShape, string part)
		{
			string[] parts;
			parts = part.Split(" ".ToCharArray());
			if (parts.Length <= 1) return;
			for (int i = 0; i < parts.Length; i++)
			{
				string p = parts[i];
				if (p.Trim() == "") continue;
				int index = 1;
				if (CommonPlugin.dictER.IsInDicts(p))
				{
					index = 0;
				}
				TreeNode ch_tn = new TreeNode(p);
				ch_tn.ImageIndex = index;
				ch_tn.SelectedImageIndex = index;
				AddChildNodesOtherLanguages(ref ch_tn, p);
				currentShape.Nodes.Add(ch_tn);
				currentShape.Expand();
			}
		}

		/// <summary>
		/// Mirrors the parse tree: each non-token constituent becomes a lower-cased node that is
		/// checked against the dictionaries and recursed into, and each token (TK) becomes an
		/// uncolored leaf.
		/// </summary>
		private void AddChildNodes(TreeNode currentShape, Parse[] childParses)
		{
			List<string> ignored = new List<string>();
			ignored.Add("the");
			ignored.Add("a");
			ignored.Add("for");
			ignored.Add("of");
			ignored.Add("in");
			ignored.Add("on");
			ignored.Add("and");
			ignored.Add("be");
			ignored.Add("will");
			ignored.Add("shall");
			ignored.Add("do");
			ignored.Add("for");
			ignored.Add("as");
			foreach (Parse childParse in childParses)
			{
				if (childParse.Type != "TK")
				{
					Span childspan = childParse.Span;
					// Span indexes into Text, so the substring is this constituent's own
					// characters.
					string childtext = childParse.Text.Substring(childspan.Start,childspan.End-childspan.Start).ToLower();
					string[] parts = childtext.Split(" ".ToCharArray());
					// Only phrases of two or more words lose a leading word from the ignored list,
					// e.g. "the red car" is shown and looked up as "red car", while a lone "the"
					// stays.
					if (parts.Length > 1)
					{
						if (ignored.Contains(parts[0]))
						{
							childtext = "";
							for (int i = 1; i < parts.Length; i++)
							{
								childtext = childtext + parts[i] + " ";
							}
							childtext = childtext.Trim();
						}
					}
					TreeNode ch_tn = currentShape.Nodes.Add(childtext);
					int index = 1;
					if (CommonPlugin.dictER.IsInDicts(childtext))
					{
						index = 0;
					}
					ch_tn.ImageIndex = index;
					ch_tn.SelectedImageIndex = index;

					AddChildNodes(ch_tn, childParse.GetChildren());
					// Children are added before this runs; phrases found in the dictionaries stay
					// collapsed, while missing ones expand so their parts show.
					if (index == 1) {
						ch_tn.Expand();
					}
				}
				else
				{

					Span childspan = childParse.Span;
					string childtext = childParse.Text.Substring(childspan.Start, childspan.End - childspan.Start);
					// Keeps case, and skips a token equal to the parent label, so a one-word
					// phrase "car" gets no duplicate child; the comparison is case-sensitive, so a
					// token "Car" under "car" is still added.
					if (childtext != currentShape.Text)
					{
						TreeNode ch_tn = currentShape.Nodes.Add(childtext);
						ch_tn.ImageIndex = 1;
						ch_tn.SelectedImageIndex = 1;
					}
				}
			}
		}

		#region Выравнивание к 0
		/// <summary>
		/// Records the raw sentence, filters characters with code 31 or below, and shows the result
		/// with the tree cleared, without parsing.
		/// </summary>
		public void _PreAnalizeCurrentSentence(string sentence)
		{
			__lastPreAnalizedSentence = sentence;
			string line;
			line = sentence;
			__inprogress = true;
			line = sentence.Replace("\r", "");
			line = sentence.Replace("\n", "");
			string new_sentence = "";
			for (int i = 0; i < line.Length; i++)
			{
				if (line[i] > 31)
				{
					new_sentence = new_sentence + line[i].ToString();
				}
			}
			line = new_sentence;
			_showSentence(line);
			__inprogress = false;
		}
		/// <summary>
		/// Same as above but shows the text unfiltered and does not update
		/// __lastPreAnalizedSentence.
		/// </summary>
		public void PreAnalizeCurrentSentence(string sentence) 
		{
			__inprogress = true;
					_showSentence(sentence);
			__inprogress = false;
		}

		private void _showSentence(string sentence)
		{
			tree_SentenceUnits.Nodes.Clear();
			lblSentence.Text = sentence;
		}

		#endregion
		private void SentenceHelper_Activated(object sender, EventArgs e) {
		}

		private void SentenceHelper_MdiChildActivate(object sender, EventArgs e) {
		}

		private void SentenceHelper_Shown(object sender, EventArgs e) {
		}

		private void toolStripButton_Analize_Click(object sender, EventArgs e) {
			// Analyzes the current section's original text.
			AnalizeThis(CommonPlugin.CurrentSectionOriginalText);
		}

		private void tree_SentenceUnits_AfterSelect(object sender, TreeViewEventArgs e) {
			if (__inprogress) return;
			toolStripTextBox_word.Text = e.Node.Text;
			// Image 0 means IsInDicts found the text, so the local translation is shown; any other
			// node goes to the online search.
			if (e.Node.ImageIndex == 0)
			{
				webBrowser.DocumentText = CommonPlugin.dictER.Translate(e.Node.Text);
				return;
			}
			webBrowser.DocumentText = LocalizationEngine.LE.str("multitran_searching");
            // Lets the browser render the message before navigation starts.
            System.Windows.Forms.Application.DoEvents();
			doSearch(toolStripTextBox_word.Text);
		}
		/// <summary>
		/// Shows the window, then tries the local dictionaries; a blank translation falls back to
		/// the online search.
		/// </summary>
		public void FindInDictionary(string findWhat)
		{
			if (findWhat.Trim() == "") return;
			toolStripTextBox_word.Text = findWhat;
			this.Show();
			string res = CommonPlugin.dictER.Translate(toolStripTextBox_word.Text);
			if (res.Trim() == "")
			{
				webBrowser.DocumentText = LocalizationEngine.LE.str("multitran_searching");
				System.Windows.Forms.Application.DoEvents();
				doSearch(toolStripTextBox_word.Text);
				return;
			}
			webBrowser.DocumentText = res;
		}
		/// <summary>
		/// Local lookup only; empty input and a missing word each get their own localized message.
		/// </summary>
		private void toolStripButton_Local_Click(object sender, EventArgs e) {
			if (toolStripTextBox_word.Text.Trim() == "") {
				webBrowser.DocumentText = LocalizationEngine.LE.str("word_cannotbe_empty");
				return;
			}
			string res = CommonPlugin.dictER.Translate(toolStripTextBox_word.Text);
			if (res.Trim() == "")
			{
				webBrowser.DocumentText = LocalizationEngine.LE.str("word_not_found");
				return;
			}
			webBrowser.DocumentText = res;
		}

		public void doSearch(string searchText)
		{
			string url = LanguagePairs.getMultitranURL();			
			// An empty URL means the current language pair has no online search; the message names
			// both languages.
			if (url == "")
			{
				webBrowser.DocumentText = string.Format(LocalizationEngine.LE.str("multitran_not_support"),LanguagePairs.sourceLanguage,LanguagePairs.targetLanguage);
				return;
			}
			
			searchText = searchText.Trim();
			string[] values;
			string parameters;
			values = searchText.Split(" ".ToCharArray());
			parameters = "";
			// Joins space-separated words with '+' and appends them to the URL, e.g. "red car"
			// gives url + "red+car"; a double space yields an empty entry, so "red  car" gives
			// "red++car".
			for (int i = 0; i < values.Length; i++)
			{
				if (parameters == "")
				{
					parameters = values[i];
				}
				else
				{
					parameters = parameters + "+" + values[i];
				}
			}
			webBrowser.Navigate(url + parameters);
			return;
		}

		private void toolStripButton_Multitran_Click(object sender, EventArgs e) {
			if (toolStripTextBox_word.Text.Trim() == "") {
				webBrowser.DocumentText = LocalizationEngine.LE.str("word_cannotbe_empty");
				return;
			}
			// Uses a different message key than node selection, and passes the trimmed word to the
			// search.
			webBrowser.DocumentText = LocalizationEngine.LE.str("multitran_searching_1");
            System.Windows.Forms.Application.DoEvents();
			doSearch(toolStripTextBox_word.Text.Trim());
		}

		private void toolStripTextBox_word_KeyPress(object sender, KeyPressEventArgs e) {
		}

        private void toolStripTextBox_word_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter triggers a lookup; it then behaves like FindInDictionary without showing
            // the window.
            if (e.KeyCode != Keys.Return) return;

            if (toolStripTextBox_word.Text.Trim() == "")
            {
                webBrowser.DocumentText = LocalizationEngine.LE.str("word_cannotbe_empty");
                return;
            }
            string res = CommonPlugin.dictER.Translate(toolStripTextBox_word.Text);
            if (res.Trim() == "")
            {
                webBrowser.DocumentText = LocalizationEngine.LE.str("multitran_searching");
                System.Windows.Forms.Application.DoEvents();
                doSearch(toolStripTextBox_word.Text);
                return;
            }
            webBrowser.DocumentText = res;
            return;

        }

		private void timer_NewSentence_Tick(object sender, EventArgs e)
		{
			try
			{
				// Refreshes only when the section text has changed; any exception raised while
				// doing so is discarded.
				if (CommonPlugin.CurrentSectionOriginalText != __lastPreAnalizedSentence)
				{
					__lastPreAnalizedSentence = CommonPlugin.CurrentSectionOriginalText;
					_showSentence(__lastPreAnalizedSentence);
				}
			}
			catch
			{

			}
		}
	}
}
