/*
 * Hosts a dockable translation editor that wraps one text box control. It relays the keyboard
 * commands that control raises to the shared CommonPlugin objects and tracks the status code of
 * the segment being edited. The constructor registers the window in CommonPlugin.extendedEditor,
 * reads the spell-check settings and restores the saved background colour. Callers push text in
 * through ShowCurrentTranslation and the other setters. Edits flow back out when the key handler
 * passes the text and currentColorIndex to SetCurrentTranslation on up, down, enter or save, and
 * CheckWholeSentence runs SelectWord and CheckSpelling over the words first when spell-on-move is
 * on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using OrfoIEAddIn;

namespace GALVEVEL
{
    public partial class ExtendedEditor : WeifenLuo.WinFormsUI.DockContent
    {
        /// <summary>
        /// Status code of the current segment, kept as a string. The four toolbar buttons set "0"
        /// to "3", loading a translation without a code resets it to "0", and enter sets "2" unless
        /// a button was pressed first.
        /// </summary>
        string currentColorIndex = "0";


        /// <summary>
        /// Set only when the checker passes its probe in CheckExistanceORFO. It gates CheckSpelling
        /// together with checkByORFO.
        /// </summary>
        bool hasORFO = false;
        bool checkByORFO = false;
        /// <summary>
        /// Turns on checking of the whole text on up, down and enter.
        /// </summary>
        bool checkWhenExit = false;
        /// <summary>
        /// Checker kept from the last successful creation in CheckExistanceORFO. It is stored even
        /// when the probe fails, which is why CheckSpelling also tests hasORFO before using it.
        /// </summary>
        COrfoCheckSpellClass check;

        /// <summary>
        /// True once a status button has been clicked for the current segment. Up, down and enter
        /// clear it, and enter reads it first to decide whether to overwrite the status with "2".
        /// </summary>
        bool bColorIndexManualSet = false;
        public ExtendedEditor()
        {
            InitializeComponent();

            LocalizationEngine.LE.Localize(this);

            CommonPlugin.extendedEditor = this;

            SetSpellChecking(); 
        
        
            // The setting holds Color.ToArgb as a decimal int, as written by the colour button:
            // opaque red is stored as "-65536", and FromArgb(-65536) restores it. A missing, blank
            // or unparseable value leaves the designer colours in place, because the parse error
            // is swallowed.
            string cidx = CommonPlugin.LoadSetting("EditorBgColorForChangedItems");
            if (cidx != null && cidx.Trim() != "")
            {
                try
                {
                    toolStripButton_BgColor.BackColor = System.Drawing.Color.FromArgb(int.Parse(cidx));
                    myTextBox1.BgColorForChangedItems = toolStripButton_BgColor.BackColor;
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Spell-on-move is on only when "Spelling" is "orfo", the checker passes its probe and
        /// "Spell_on_save_segment" is "true", both case-insensitive. Any other value turns both
        /// flags off.
        /// </summary>
        public void SetSpellChecking()
        {
            // Cleared up front, so a checker that fails its probe or a missing
            // "Spell_on_save_segment" key leaves spell-on-move off.
            checkWhenExit = false;
            string spelltype = ConfigurationManager.AppSettings["Spelling"];
            if (spelltype != null)
            {
                if (spelltype.ToLower() == "orfo")
                {
                    checkByORFO = true;
                    // Creates a new checker on every call while the setting is "orfo". It replaces
                    // the one in check whenever creation succeeds.
                    CheckExistanceORFO();
                }
                else
                {
                    checkByORFO = false;
                    checkWhenExit = false;
                    return;
                }
            }
            else
            {
                checkByORFO = false;
                checkWhenExit = false;
                return;
            }
            if (checkByORFO && hasORFO)
            {
                checkWhenExit = false;
                string add = ConfigurationManager.AppSettings["Spell_on_save_segment"];
                if (add != null)
                {
                    if (add.ToLower() == "true")
                    {
                        checkWhenExit = true;
                    }
                    else
                    {
                        checkWhenExit = false;
                    }
                }
            }
            
        }
        /// <summary>
        /// Probes the checker with a misspelled word, expecting CheckWord to return 1, and then
        /// with its correct spelling, expecting 0. Only that pair of answers sets hasORFO. An
        /// exception from creating or calling the checker shows an error box and leaves check
        /// unchanged.
        /// </summary>
        private void CheckExistanceORFO()
        {
            try
            {
                COrfoCheckSpellClass ch = new COrfoCheckSpellClass();
                ch.Init(0);
                string word = "Програма";
                if (ch.CheckWord(word) == 1)
                {
                    word = "Программа";
                    if (ch.CheckWord(word) == 0)
                    {
                        hasORFO = true;
                    }
                }
                check = ch;
            }
            catch
            {
                hasORFO = false;
                MessageBox.Show(LocalizationEngine.LE.str("orfo_error"),
                            LocalizationEngine.LE.str("err"),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ExtendedEditor_Load(object sender, EventArgs e)
        {
        }
        public void LoadWords(List<string> words)
        {
            myTextBox1.PopulateWordsList(words);
        }
        public void AddSegment(string segment)
        {
            myTextBox1.AddWord(segment);
        }
        public void ShowSentence(string txt)
        {
            // The similar-sentence pane is cleared with empty strings whenever a new source
            // sentence is shown.
            myTextBox1.ShowInfo(txt);
            myTextBox1.ShowSimilarSentence("", "");
        }
        public void ShowSimilarSentence(string text, string translation)
        {
            // Errors from the text box while showing a match are swallowed, and the call returns
            // normally.
            try
            {
                myTextBox1.ShowSimilarSentence(text, translation);
            }
            catch(Exception)
            {

            }
           
        }
        public void ShowCurrentTranslation(string translation)
        {
            // This overload resets the status to "0", the value the white button sets.
            currentColorIndex = "0";
            myTextBox1.SetEditorsText(translation);
        }
        public void ShowCurrentTranslation(string translation, string ColorIndex)
        {
            currentColorIndex = ColorIndex;
            myTextBox1.SetEditorsText(translation,ColorIndex);
        }
        /// <summary>
        /// Spell-checks each word in turn and returns the editor text, which may now hold
        /// corrections. When checkWhenExit is off it returns text exactly as given.
        /// </summary>
        private string CheckWholeSentence(string text)
        {
            if (!checkWhenExit) return text;
            // Split only locates tokens; the word actually checked is the one SelectWord finds
            // around the token's position in ed_color.
            string sep = "~`!@#$%^&*()_+=-0987654321;:'\"/?.>,<|/{} ";
            char[] cha = sep.ToCharArray();
            string[] split = text.Split(cha);
            int startIndx = 0;
            // Copies the text into ed_color, whose caret and selection drive SelectWord;
            // corrections are written into ed.
            myTextBox1.DumpTextToColorEditor();
            myTextBox1.ed.SelectionStart = 0;
            myTextBox1.ed_color.SelectionStart = 0;
            for (int i = 0; i < split.Length; i++)
            {
                if (startIndx < text.Length)
                {
                    // The search starts at startIndx so that a repeated word is found after the
                    // previous one, not at its first occurrence.
                    int index = text.IndexOf(split[i], startIndx);
                    if (index != -1)
                    {
                        myTextBox1.ed_color.SelectionStart = index;
                        string sel = SelectWord();
                        if(sel != "")
                        {
                            sel = CheckSpelling(sel, true);
                            // A replacement can change the text length, so text is re-read from ed
                            // before the next search.
                            text = myTextBox1.ed.Text;
                        }
                        else
                        {
                            if (startIndx < text.Length)
                                startIndx++;
                        }
                        // Moves past the checked word and one separator. With "Hi, yo", "Hi" is
                        // found at 0 and startIndx becomes 3. The empty token between "," and " "
                        // is found at 3, SelectWord returns "" and startIndx becomes 4. "yo" is
                        // then found at 4.
                        startIndx = myTextBox1.ed_color.SelectionStart + sel.Length + 1;
                    }
                }
            }
            return myTextBox1.ed.Text;
        }
        /// <summary>
        /// Finds the word around the ed_color caret, bounded by a separator, a space or a newline,
        /// selects it in ed_color and returns it. Returns "" when the caret sits on a boundary.
        /// </summary>
        private string SelectWord()
		{
			int index = myTextBox1.ed_color.SelectionStart;
			int start=index;
			int end=index;
			string sep = "~`!@#$%^&*()_+=-0987654321;:'\"/?.>,<|/{}";
            
			if(index>=0)
			{
                int selectionStart=0;
                char ch=start>0?myTextBox1.ed_color.Text[--start]:' ';
				while(start > 0 && !sep.Contains(ch.ToString()) && ch!=' ' && ch!='\n')
				{
					ch=myTextBox1.ed_color.Text[--start];
				}
				selectionStart=start+1;
				// Reaching position 0 without meeting a boundary leaves selectionStart at 1.
				// Character 0 is then added back unless it is itself a boundary.
				if(selectionStart==1)
				{
					char first = myTextBox1.ed_color.Text[selectionStart-1];
					if(!sep.Contains(first.ToString()) && first!=' ' && first!='\n') 
					{
						selectionStart--;
					}
				}

				ch=end<myTextBox1.ed_color.Text.Length?myTextBox1.ed_color.Text[end]:' ';
				try
				{
					// When the word runs to the end of the text, Text[++end] indexes one past the
					// end and throws. The empty catch ends the scan with end equal to the length,
					// so the substring still reaches the last character.
					while(end < myTextBox1.ed_color.Text.Length  && !sep.Contains(ch.ToString()) && ch!=' ' && ch!='\n')
					{
						ch=myTextBox1.ed_color.Text[++end];
					}
				}
				catch
				{
				}

				string retval;
				if(start <= index)
				{
					retval="";
					// The substring starts at start, which may be the boundary character itself;
					// Trim drops a space or newline and the next test drops one leading separator.
					// In "a,bc" with the caret at 3, start stops at the comma (1) and end reaches
					// 4. The substring ",bc" becomes "bc", and the selection becomes start 2,
					// length 2.
					string _temp=myTextBox1.ed_color.Text.Substring(start,end-start).Trim();
					retval=_temp;
					if(retval.Length>0)
						if(sep.Contains(retval[0].ToString()) ) retval=retval.Substring(1);
					myTextBox1.ed_color.SelectionStart=selectionStart;
					myTextBox1.ed_color.SelectionLength=retval.Length;
                    return retval;        
				}
			}
            return "";
		}
        /// <summary>
        /// Dispatches the commands the text box raises: Message names the command and Text carries
        /// its text argument.
        /// </summary>
        private void myTextBox1_edKeyPressed(object sender, EventArgs e)
        {
            
            string cmd=((MyTextControlWithCodeComletion.edEvents)e).Message;
            string text=((MyTextControlWithCodeComletion.edEvents)e).Text;
            switch (cmd)
            { 
				case "translate_promt":
					TranslatePromt(text);
					break;
				case "checkspelling":
					CheckSpelling(text,false);
					break;
				case "find_in_dictionary":
					if(text!="")
					{
						// The helper is opened first when it is not open yet.
						if(CommonPlugin.SHelper==null || CommonPlugin.SHelper.IsDisposed)
							CommonPlugin.myMTForm.ShowHelp();
						CommonPlugin.SHelper.FindInDictionary(text);
					}
					else
						CommonPlugin.myMTForm.ShowHelp();
					break;
				case "add_segment":
					CommonPlugin.userSegments.AddNewSegment(text);
					break;
				case "find":
					if(text.Trim()=="")
						CommonPlugin.suggetions.FindSimilarSentence();
					else
						CommonPlugin.suggetions.FindPartOfSentence(text);
					CommonPlugin.suggetions.Show();
                    // After the results window is shown, this window is selected again and the
                    // editor refocused, so keyboard focus returns to the editor.
                    this.Select();
                    myTextBox1.ed.Focus();
					break;
				case "find_in_google":
					{
						if(text.Trim()=="")
							CommonPlugin.google.TranslateSection();
						else
							CommonPlugin.google.TranslateText(text);
                        
						CommonPlugin.google.Show();
                        this.Select();
                        myTextBox1.ed.Focus();
					}
					break;
				case "save":
                    // Unlike up, down and enter, save neither spell-checks nor clears the manual
                    // status flag.
                    CommonPlugin.myMTForm.SetCurrentTranslation(text,currentColorIndex);
					CommonPlugin.myMTForm.ExecuteCommand("save");
					break;
                case "up":
                    // Moving to another segment drops the manual status flag. The text,
                    // spell-checked if enabled, is then committed with the current status before
                    // the move.
                    bColorIndexManualSet = false;
                    if (checkWhenExit)
                    {
                        text = CheckWholeSentence(text);
                    }
                    CommonPlugin.myMTForm.SetCurrentTranslation(text, currentColorIndex);
                    CommonPlugin.myMTForm.MoveUp();
                    break;
                case "down":
                    bColorIndexManualSet = false;
                    if (checkWhenExit)
                    {
                        text = CheckWholeSentence(text);
                    }
                    CommonPlugin.myMTForm.SetCurrentTranslation(text, currentColorIndex);
                    CommonPlugin.myMTForm.MoveDown();
                    break;
                case "enter":
                    if (checkWhenExit)
                    {
                        text = CheckWholeSentence(text);
                    }
                    // A status picked on the toolbar for this segment survives enter. Otherwise
                    // enter marks the segment with "2", the status the green button sets.
                    if (!bColorIndexManualSet)
                    {
                        currentColorIndex = "2";
                    }
                        bColorIndexManualSet = false;
                    CommonPlugin.myMTForm.SetCurrentTranslation(text, currentColorIndex);
                    // The previous and current sentence pairs are read from the text box after the
                    // translation is committed and before MoveDown.
                    CommonPlugin.ebmt_ProcessData(myTextBox1.GetLastOriginalSentence(), myTextBox1.GetLastTranslationSentence(),
                        myTextBox1.GetCurrentOriginalSentence(),
                        myTextBox1.GetCurrentTranslationSentence());
					CommonPlugin.myMTForm.MoveDown();
					CommonPlugin.suggetions.AutoFindSimilarSentence();
					this.Select();
					myTextBox1.ed.Focus();
					break;
				case "help":
					 ShowHelp();
					break;
				case "F5":
					{
						// Replacing non-blank text needs confirmation; answering No breaks out of
						// the switch before the editor text is overwritten. F6 and F7 follow the
						// same pattern with other sources.
						if(text.Trim()!="")
						{
							if(MessageBox.Show(LocalizationEngine.LE.str("has_translation"),
								LocalizationEngine.LE.str("copy_section_1"),
								MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
								break;
						}
						// Takes the value in the first column of the first selected row of
						// sectionsList.
						myTextBox1.SetEditorsText(CommonPlugin.myMTForm.sectionsList.Selection[0].GetValue(0).ToString());
					}
					break;
				case "F6":
					{
						if(text.Trim()!="")
						{
							if(MessageBox.Show(LocalizationEngine.LE.str("has_translation"),
								LocalizationEngine.LE.str("copy_section_2"),
								MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
								break;
						}
						myTextBox1.SetEditorsText(CommonPlugin.myMTForm.currentSectionTags);
					}
					break;
				case "F7":
					{
						if(text.Trim()!="")
						{
							if(MessageBox.Show(LocalizationEngine.LE.str("has_translation"),
								LocalizationEngine.LE.str("copy_section_3"),
								MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
								break;
						}
						myTextBox1.SetEditorsText(CommonPlugin.myMTForm.lastTextWithTags);
					} 
					break;
				case "F11":
					CommonPlugin.myMTForm.ExecuteCommand("copy_segments");
					break;
				case "F12":
					CommonPlugin.myMTForm.ExecuteCommand("copy_segments_tags");
					break;
			}
        }
		public void SetEditorsText(string text)
        {
            
            myTextBox1.SetEditorsText(text);
        }
        public void SetEditorsText(string text,string ColorIndex)
        {
            myTextBox1.SetEditorsText(text,ColorIndex);
        }
		public string GetEditorsText()
        {
            return myTextBox1.ed.Text;
        }
        private void TranslatePromt(string text)
        {
            CommonPlugin.myMTForm.ExecuteCommand("translate_promt");
            this.Select();
            myTextBox1.ed.Focus();
        }
        /// <summary>
        /// Returns "" when no checker was ever created. Returns the suggestion chosen in the dialog
        /// when CheckWord reports 1, and text unchanged otherwise. That includes the case where the
        /// probe failed, which also shows the no-spellchecker box.
        /// </summary>
        private string CheckSpelling(string text, bool WholeSentence)
        {
            if (check == null)
            {
                MessageBox.Show(LocalizationEngine.LE.str("no_spellchecker"),
                            LocalizationEngine.LE.str("mess"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                return "";
            }
            if (hasORFO && checkByORFO)
            {
                int errs = check.CheckWord(text);
                if (errs == 1)
                {
                    myTextBox1.ctrlPressed = false;
                    if (WholeSentence)
                    {
                        // In whole-sentence mode the word was selected in ed_color, so the same
                        // range is copied to ed for ReplaceSelectedText to act on.
                        myTextBox1.ed.SelectionStart =  myTextBox1.ed_color.SelectionStart;
                        myTextBox1.ed.SelectionLength =  myTextBox1.ed_color.SelectionLength;
                    }
                    check.DoSuggestDialog(text);
                    // ReplaceSelectedText runs only when the suggestion differs from the word.
                    if (check.LastSuggestion != text)
                    {
                        myTextBox1.ReplaceSelectedText(check.LastSuggestion);
                    }
                    return check.LastSuggestion;
                }
                return text;
            }
            else
            {
                MessageBox.Show(LocalizationEngine.LE.str("no_spellchecker"),
                           LocalizationEngine.LE.str("mess"),
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return text;
        }
		public string GetSelectedText()
		{
			return myTextBox1.GetSelectedText();
		}
		public void SetSelectedText(string replacement)
		{
			myTextBox1.SetSelectedText(replacement);
		}
		private void ShowHelp()
		{
			HelpInfo f=new HelpInfo(LocalizationEngine.LE.str("editor_help"));
			f.ShowDialog();
		}
		/// <summary>
		/// Changes only the status. The click handlers also set bColorIndexManualSet so that enter
		/// keeps it.
		/// </summary>
		private void SetColorIndex(string ColorIndex)
		{
            currentColorIndex = ColorIndex;
            myTextBox1.SetStatus(ColorIndex);
		}
        private void toolStripButton_Help_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void toolStripButton_SetColorIndex_White_Click(object sender, EventArgs e)
        {
            SetColorIndex("0");
            bColorIndexManualSet = true;
            
        }

        private void toolStripButton_SetColorIndex_Yellow_Click(object sender, EventArgs e)
        {
            SetColorIndex("1");
            bColorIndexManualSet = true;
            
        }
        private void toolStripButton_SetColorIndex_Green_Click(object sender, EventArgs e)
        {
            SetColorIndex("2");
            bColorIndexManualSet = true;
            
        }

        private void toolStripButton_SetColorIndex_Red_Click(object sender, EventArgs e)
        {
            SetColorIndex("3");
            bColorIndexManualSet = true;
        }

        private void toolStripButton_BgColor_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            toolStripButton_BgColor.BackColor = colorDialog1.Color;
            myTextBox1.BgColorForChangedItems = toolStripButton_BgColor.BackColor;
            // Stored as the ToArgb integer in decimal, the form the constructor parses back with
            // FromArgb.
            CommonPlugin.SaveSetting("EditorBgColorForChangedItems", colorDialog1.Color.ToArgb().ToString());
        }

        private void toolStripButton_Note_Click(object sender, EventArgs e)
        {
            CommonPlugin.ShowCurrentNote();
        }

    }

}
