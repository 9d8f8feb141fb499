/*
 * Runs an interactive spell check over the sections of CommonPlugin.myMTForm.sectionsList, reading
 * and writing one cell per section: column 0 for the source text or column 2 for the target, each
 * with its own checker from LanguagePairs. button_Start_Click sets the checker and the section
 * range, then DoCheck walks the sections; SilentSpellCheck first asks a BackgroundWorker whether a
 * section has any unknown word. Only such sections are loaded into the editor ed, where
 * CheckCurrentSentence colours the words and stops at the first flagged word not on a skip list,
 * leaving DoCheck paused. The Skip, Skip all, Add and Replace handlers each rerun
 * CheckCurrentSentence; once nothing is left waiting, they save the section and resume DoCheck
 * from the next index. When the ORFO add-in is enabled and passes its probe, its suggestion dialog
 * resolves flagged words without pausing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;

namespace GALVEVEL
{
    public partial class SpellCheck : Form
    {

        #region Variables

        /// <summary>
        /// Checker for the chosen side, set in button_Start_Click; lookups, suggestions and user
        /// words all go through it.
        /// </summary>
        MTSpellChecker.SpellChecker spCheck = null;

        /// <summary>
        /// Cell index in each section node: 0 when checking the source (radioButton_En), 2 for the
        /// target.
        /// </summary>
        int iCurrentCell = 0;
        
        /// <summary>
        /// Section being checked; DoCheck stores the index it paused at, and the button handlers
        /// advance it after saving.
        /// </summary>
        int iCurrentSentence = 0;
        /// <summary>
        /// Last section to check, inclusive: DoCheck loops while i &lt;= iMexSentence.
        /// </summary>
        int iMexSentence = 0;

        /// <summary>
        /// Range of the flagged word in ed, kept so button_Replace_Click can reselect it after
        /// focus has moved to the list or the text box.
        /// </summary>
        int iSelectionStart;
        int iSelectionLength;

        /// <summary>
        /// Counts the sections DoCheck has read in this run, for the status label.
        /// </summary>
        int iCheckedCnt = 0;

        string mModelPath = "";

        /// <summary>
        /// hasORFO is set only by a passing CheckExistanceORFO probe and checkByORFO only by the
        /// config setting; the ORFO path needs both.
        /// </summary>
        bool hasORFO = false;
        bool checkByORFO = false;
        
        /// <summary>
        /// Created anew on each Start when ORFO is in use, then used by CheckCurrentSentence.
        /// </summary>
        OrfoIEAddIn.COrfoCheckSpellClass check = null;

        /// <summary>
        /// Set by the Stop button and reset by Start; DoCheck reads it before each section, and
        /// because DoCheck pumps messages, the click can be handled during the loop.
        /// </summary>
        private bool bStop;

        string dictfnameRu = "ru_RU.dic";
        string dictfnameEn = "en_US.dic";

        /// <summary>
        /// skipedWords lasts for the life of the dialog (Skip all), while DoCheck clears
        /// skipedWords_tmp for each section (Skip); both receive currentWord, which is trimmed and
        /// lowercased.
        /// </summary>
        ArrayList skipedWords = new ArrayList();
        ArrayList skipedWords_tmp = new ArrayList();
        string currentWord = "";

        /// <summary>
        /// Misspelled word text mapped to its offset in the editor text, rebuilt by
        /// SpellCheckEditor; a repeated word keeps only its first offset.
        /// </summary>
        private Dictionary<string, int> Words;

        /// <summary>
        /// Characters that split sentences and bound words; the doubled quote inside the verbatim
        /// string is a single quote character. Newlines are absent, so SelectWord tests '\n'
        /// separately and SilentSpellAsyncCheck strips CR and LF.
        /// </summary>
        string delim = @"~`!@#$%^&*()_+=-;:'""/?.>,<|/{}[] ";

        public System.Drawing.Color BgColorForChangedItems = System.Drawing.Color.White;
        System.Drawing.Color NonCyrilicColor = System.Drawing.Color.Tomato;

        #endregion

        public SpellCheck()
        {
            // Must run before Localize, which needs the controls to exist.
            InitializeComponent();
            
            // Localize message
            LocalizationEngine.LE.Localize(this);
        }

        private void button_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Turns ORFO on only when the "Spelling" setting equals "orfo" in any letter case, then
        /// disables each language option whose checker is missing or has no dictionary loaded.
        /// </summary>
        private void SpellCheck_Load(object sender, EventArgs e)
        {
            // Check local store
            string type = System.Configuration.ConfigurationManager.AppSettings["Spelling"];
            if (type != null) // old compat
            {
                if (type.ToLower() == "orfo")
                {
                    checkByORFO = true;
                    CheckExistanceORFO();
                }
                
            }
            else
            {
                checkByORFO = false;
            }

            // Check dictionaries availability
            if (LanguagePairs.mtCheckerTarget == null || LanguagePairs.mtCheckerTarget.DictionaryNotLoaded)
            {
                radioButton_Ru.Checked = false;
                radioButton_Ru.Enabled = false;
            }
            if (LanguagePairs.mtCheckerSource == null || LanguagePairs.mtCheckerSource.DictionaryNotLoaded)
            {
                radioButton_En.Checked = false;
                radioButton_En.Enabled = false;
            }

            // The target option is checked by default and the source option is not, so if the
            // target dictionary is missing, Start is disabled here.
            if (!radioButton_En.Checked && !radioButton_Ru.Checked)
            {
                this.button_Start.Enabled = false;
                this.lblStatus.Text = LocalizationEngine.LE.str("spellcheck_missing_dic");
            }

            // The review buttons stay off until CheckCurrentSentence flags a word.
            SetSkipEnabled(false);
            SetReplaceEnabled(false);
        }

        private void button_Start_Click(object sender, EventArgs e)
        {
            this.button_Stop.Focus();
            this.bStop = false;

            if (radioButton_En.Checked)
            {
                spCheck = LanguagePairs.mtCheckerSource;
                this.iCurrentCell = 0;
            }
            else
            {
                spCheck = LanguagePairs.mtCheckerTarget;
                this.iCurrentCell = 2;
            }

            this.iCurrentSentence = 0;

            
            // With 10 sections and the selected node at index 4: all sections checks 0..9, up to
            // current checks 0..4, and the current section checks 4..4.
            if (radioButton_AllSections.Checked)
                this.iMexSentence = CommonPlugin.myMTForm.sectionsList.Nodes.Count - 1;
            else if (radioButton_TillCurrent.Checked)
                this.iMexSentence = CommonPlugin.myMTForm.sectionsList.GetNodeIndex(CommonPlugin.myMTForm.sectionsList.Selection[0]);
            else
            {
                // Current Section
                this.iMexSentence = CommonPlugin.myMTForm.sectionsList.GetNodeIndex(CommonPlugin.myMTForm.sectionsList.Selection[0]);
                this.iCurrentSentence = iMexSentence;
            }

            this.iCheckedCnt = 0;

            if (hasORFO && checkByORFO)
            {
                this.check = new OrfoIEAddIn.COrfoCheckSpellClass();
                this.check.Init(0);
            }

            DoCheck();
        }


        /// <summary>
        /// Returns early on Stop, or at the first section that still has a word waiting for the
        /// user; it shows the completion message only when the loop runs to the end.
        /// </summary>
        private void DoCheck()
        {
            ed.Text = "";
            listBox_Variants.DataSource = null;
            textBox_Replace.Text = "";

            for (int i = this.iCurrentSentence; i <= this.iMexSentence; i++)
            {
                if (bStop)
                    return;

                // Skip applies only within one section, so its list starts empty for each.
                skipedWords_tmp.Clear();

                string sentence = CommonPlugin.myMTForm.sectionsList.Nodes[i].GetValue(iCurrentCell).ToString();
                iCheckedCnt++;
                lblStatus.Text = string.Format(LocalizationEngine.LE.str("spellcheck_checked_sentences"), iCheckedCnt.ToString());

                System.Windows.Forms.Application.DoEvents();

                // Sections with no unknown words are never put into ed, so they are not saved back
                // either.
                if (SilentSpellCheck(sentence))
                {
                    ed.Text = sentence;

                    // False means a flagged word awaits the user; iCurrentSentence records where
                    // the handlers must resume.
                    if (!CheckCurrentSentence())
                    {
                        this.iCurrentSentence = i;
                        return;
                    }
                    else
                    {
                        // Every flagged word was resolved by skip lists or ORFO, so the edited
                        // text is written back before moving on.
                        SaveSection(i);
                        ed.Text = "";
                        listBox_Variants.DataSource = null;
                        textBox_Replace.Text = "";
                        
                    }
                }
            }
            ed.Text = "";
            MessageBox.Show(LocalizationEngine.LE.str("spellcheck_completed"), LocalizationEngine.LE.str("mess"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Сохранить результат в секцию
        /// </summary>
        /// <param name="idx">Номер секции</param>
        private void SaveSection(int idx)
        {
            // Writes whatever ed holds, so ed must still contain this section's text when it is
            // called.
            CommonPlugin.myMTForm.sectionsList.Nodes[idx].SetValue(iCurrentCell, ed.Text);
        }

        /// <summary>
        /// Проверка предложения в редакторе
        /// </summary>
        /// <returns>Ошибок для исправления не осталось</returns>
        private bool CheckCurrentSentence()
        {
            //highlight found errors
            ed.SelectionStart = 0;
            // Resets all text to black before new highlighting.
            ed.SelectionLength = ed.Text.Length;
            ed.SelectionColor = System.Drawing.Color.Black;
            ed.ForeColor = System.Drawing.Color.Black;
            System.Windows.Forms.Application.DoEvents();

            ed.SelectionLength = 0;
            int _selectionStart = ed.SelectionStart;
            // highlight end

            SetSkipEnabled(false);
            SetReplaceEnabled(false);

            System.Drawing.Font fErrorColor = new System.Drawing.Font(ed.Font, System.Drawing.FontStyle.Bold);

            // Word collection and highlight
            this.SpellCheckEditor();

            string selectedWord;
            bool isCheckEnd = false;
            // ORFO replacements change the text length after Words has recorded its offsets, so
            // later offsets are moved by the running difference: replacing a 5-letter word with a
            // 7-letter one adds 2, and a word recorded at 10 is selected at 12.
            int _shift = 0;
            foreach (string key in Words.Keys)
            {
                System.Windows.Forms.Application.DoEvents();

                // A word left for the user ends the walk on the next pass of the loop.
                if (isCheckEnd)
                    break;

                int _start = Words[key] + _shift;

                ed.SelectionStart = _start;
                ed.SelectionLength = key.Length;

                selectedWord = key;

                iSelectionStart = _start;
                iSelectionLength = ed.SelectionLength;
                listBox_Variants.DataSource = null;
                textBox_Replace.Text = "";

                // Both lists hold trimmed, lowercased entries, so the word is lowercased before
                // lookup.
                if (!skipedWords.Contains(selectedWord.ToLower()) && !skipedWords_tmp.Contains(selectedWord.Trim().ToLower()))
                {

                    ed.SelectionColor = System.Drawing.Color.Red;
                    listBox_Variants.DataSource = spCheck.SuggestSimilar(selectedWord);
                    isCheckEnd = true;
                    this.currentWord = selectedWord.Trim().ToLower();

                    if (hasORFO && checkByORFO)
                    {

                        // 1 means the word is reported wrong and 0 that it is correct, as the
                        // probe in CheckExistanceORFO expects.
                        if (check.CheckWord(selectedWord.Trim()) == 1)
                        {
                            check.DoSuggestDialog(selectedWord.Trim());

                            //if suggested word not provided, added to skipped words
                            if (check.LastSuggestion == selectedWord.Trim())
                            {
                                skipedWords_tmp.Add(currentWord);
                                isCheckEnd = false;
                            }
                            // else, replace current word with suggested word
                            else
                            {
                                ed.SelectionStart = this.iSelectionStart;
                                ed.SelectionLength = this.iSelectionLength;
                                ed.SelectedText = check.LastSuggestion;
                                // Records the length change so later offsets still land on their
                                // words.
                                _shift += check.LastSuggestion.Length - this.iSelectionLength;
                                isCheckEnd = false;
                            }
                        }
                        else // if word is correct, skip it
                        {
                            skipedWords_tmp.Add(currentWord);
                            isCheckEnd = false;
                        }

                    }
                    else
                    {
                        // The replacement box starts with the word itself, ready for manual
                        // editing.
                        textBox_Replace.Text = selectedWord;
                        SetSkipEnabled(true);
                        SetReplaceEnabled(true);
                    }
                }
            }

            return !isCheckEnd;
        }

        /// <summary>
        /// Skips the word for this section only; the recheck then flags the next word or, if none
        /// is left, saves the section and continues DoCheck.
        /// </summary>
        private void button_Skip_Click(object sender, EventArgs e)
        {
            this.button_Stop.Focus();

            skipedWords_tmp.Add(currentWord);

            if (CheckCurrentSentence())
            {
                SaveSection(iCurrentSentence);

                this.iCurrentSentence++;
                DoCheck();
            }
        }

        /// <summary>
        /// Skips the word for the rest of the dialog; SilentSpellAsyncCheck also consults this list
        /// in later sections.
        /// </summary>
        private void button_SkipAll_Click(object sender, EventArgs e)
        {
            this.button_Stop.Focus();

            skipedWords.Add(currentWord);

            if (CheckCurrentSentence())
            {
                SaveSection(iCurrentSentence);

                this.iCurrentSentence++;
                DoCheck();
            }
        }        

        private void listBox_Variants_Click(object sender, EventArgs e)
        {
            // Ignores clicks on an empty list or on empty space below the items.
            if (listBox_Variants.Items.Count == 0 || listBox_Variants.SelectedIndex < 0) return;

            textBox_Replace.Text = listBox_Variants.Items[listBox_Variants.SelectedIndex].ToString();
        }

        /// <summary>
        /// Adds currentWord to the checker's user words, then rechecks the section as Skip does.
        /// </summary>
        private void button_Add_Click(object sender, EventArgs e)
        {
            this.button_Stop.Focus();
            spCheck.AddUserWord(currentWord);

            if (CheckCurrentSentence())
            {
                SaveSection(iCurrentSentence);

                iCurrentSentence++;
                DoCheck();
            }

        }

        private void button_Replace_Click(object sender, EventArgs e)
        {
            this.button_Stop.Focus();

            // Restores the flagged range, because the list and text box clicks have moved focus
            // and selection.
            ed.SelectionStart = this.iSelectionStart;
            ed.SelectionLength = this.iSelectionLength;
            ed.SelectedText = textBox_Replace.Text;

            // The replacement is checked again, so a replacement that is still unknown gets
            // flagged in turn.
            if (CheckCurrentSentence())
            {
                SaveSection(iCurrentSentence);

                iCurrentSentence++;
                DoCheck();
            }

        }

        private void button_ReplaceAll_Click(object sender, EventArgs e)
        {
            
        }


        private void SetSkipEnabled(bool enabled)
        {
            // Add, Skip and Skip all are switched together; Replace has its own switch.
            button_Add.Enabled = button_Skip.Enabled = button_SkipAll.Enabled = enabled;

        }

        private void SetReplaceEnabled(bool enabled)
        {
            button_Replace.Enabled = enabled;
        }

        /// <summary>
        /// Probes ORFO with one misspelled and one correct word and sets hasORFO only when the
        /// first is reported wrong and the second correct; any exception leaves it false and shows
        /// an error.
        /// </summary>
        private void CheckExistanceORFO()
        {
            // Check if ORFO available on this computer

            try
            {
                OrfoIEAddIn.COrfoCheckSpellClass check = new OrfoIEAddIn.COrfoCheckSpellClass();
                check.Init(0);
                string testifORFO = "Програма";
                if (check.CheckWord(testifORFO) == 1)
                {
                    
                    testifORFO = "Программа";
                    if (check.CheckWord(testifORFO) == 0)
                        hasORFO = true;
                }
                check.Finalize(0);
                check = null;
            }
            catch
            {
                hasORFO = false;
                MessageBox.Show(LocalizationEngine.LE.str("spellcheck_orfo_error"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        #region React SpellCheck

        /// <summary>
        /// Written by the worker thread, read by SilentSpellCheck after the worker completes.
        /// </summary>
        private bool SilentSpellCheckResult_HasUnknownWords = false;

        /// <summary>
        /// Runs the check on backgroundWorker1 and pumps messages until RunWorkerCompleted sets
        /// bCheckFinished. Start is disabled meanwhile so a second run cannot begin, then restored
        /// to its prior state.
        /// </summary>
        private bool SilentSpellCheck(string sentence)
        {
            SilentSpellCheckResult_HasUnknownWords = false;
            bCheckFinished = false;
            bool startEnabled = button_Start.Enabled;
            button_Start.Enabled = false;
            backgroundWorker1.RunWorkerAsync(sentence);
            while (!bCheckFinished)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            button_Start.Enabled = startEnabled;
            return SilentSpellCheckResult_HasUnknownWords;
        }

        
        /// <summary>
        /// Check spell in editor and highlight errors
        /// </summary>
        private void SpellCheckEditor()
        {
            // Copies ed into the hidden ed_color, walks its tokens, colours each by its first
            // character, bolds unknown ones and records them in Words, then copies the formatting
            // back to ed.
            Words = new Dictionary<string, int>();

            int _selectionStart = ed.SelectionStart;

            ed_color.Text = ed.Text;
            // Blank text leaves Words empty, so CheckCurrentSentence flags nothing.
            if (ed.Text.Trim() == "")
                return;


            ed_color.SuspendLayout();

            /* highlightning */
            ed_color.SelectAll();
            ed_color.SelectionColor = System.Drawing.Color.Black;
            
            ed_color.SelectionStart = 0;
            string s = ed_color.Text.ToString();
            
            // Empty entries are kept. For "a, b" the parts are "a", "" and "b": "a" at 0 moves
            // startIndex to 2; "" is found at 2, SelectWord yields "" there and startIndex becomes
            // 3; "b" is then found at 3.
            string[] sSplit = s.Split(delim.ToCharArray());

            int startIndex = 0;
            
            for (int i = 0; i < sSplit.Length; i++)
            {
                if (startIndex < s.Length)
                {
                    // Searching from startIndex keeps a repeated token from matching an earlier
                    // occurrence.
                    int position = s.IndexOf(sSplit[i], startIndex);

                    if (position != -1)
                    {
                        ed_color.SelectionStart = position;
                        string res = SelectWord();

                        if (res != "")
                        {
                            bool iserror = false;
                            ed_color.SelectionColor = this.SetWordColor(res);
                            
                            ed_color.SelectionFont = SpellCheckWordFont(res, out iserror);

                            if (iserror)
                            {
                                // Later occurrences of the same word show up on the next recheck,
                                // unless the word has been skipped.
                                if (!Words.ContainsKey(ed_color.SelectedText))
                                {
                                    Words.Add(ed_color.SelectedText, ed_color.SelectionStart);
                                }

                                ed_color.SelectionColor = System.Drawing.Color.Red;
                            }

                            // Moves past the word and one delimiter.
                            startIndex = ed_color.SelectionStart + res.Length + 1;
                        }
                        else if (startIndex < s.Length)
                            startIndex++;
                    }
                }
            }

            // Copying through Rtf carries the colours and bold font into the visible editor.
            ed.Rtf = ed_color.Rtf;
            // Mono's RichTextBox writes characters above 255 into RTF as it cannot read them back
            // (Cyrillic comes back as hex digits): then the text is kept without the colours.
            if (ed.Text != ed_color.Text) ed.Text = ed_color.Text;
            ed.SelectionStart = _selectionStart;

            ed.Focus();

        }

        /// <summary>
        /// Check word in dictionary and set font
        /// </summary>
        /// <param name="selectedWord">slected word</param>
        /// <returns>Font</returns>
        private System.Drawing.Font SpellCheckWordFont(string selectedWord, out bool error)
        {
            // Unknown words get the bold style and set error; known ones get regular; both keep
            // ed_color's font name and size.
            System.Drawing.Font font = null;

            if (!spCheck.Exist(selectedWord))
            {
                font = new Font(ed_color.Font.Name, ed_color.Font.Size, FontStyle.Bold);
                error = true;
            }
            else
            {
                font = new Font(ed_color.Font.Name, ed_color.Font.Size, FontStyle.Regular);
                error = false;
            }

            return font;
        }

        /// <summary>
        /// Select Names in textbox for spellcheck
        /// </summary>
        /// <returns>worname</returns>
        private string  SelectWord()
        {
            char c;
            int position = ed_color.SelectionStart;
            int iStartPos = position;
            int iEndPos = position;
            
            string Delimeters = delim;

            if (position < 0) return "";

            string symfornamecheck = "";
            
            int namestart = 0;
            c = iStartPos > 0 ? ed_color.Text[--iStartPos] : ' ';
            while (iStartPos > 0 && !Delimeters.Contains(c.ToString()) && c != ' ' && c != '\n')
                c = ed_color.Text[--iStartPos];
            namestart = iStartPos + 1;
            // The backward scan stops at index 0 without testing that character; if it is not a
            // delimiter, the word starts at 0 and namestart is moved back to it.
            if (namestart == 1)
            {
                if (!Delimeters.Contains(ed_color.Text[namestart-1].ToString()))
                    namestart--;
            }

            c = iEndPos < ed_color.Text.Length ? ed_color.Text[iEndPos] : ' ';

            try
            {

                // When the word runs to the end of the text, ++iEndPos reaches Text.Length and
                // indexing throws; the catch leaves iEndPos at Length, so the substring reaches
                // the end.
                while (iEndPos < ed_color.Text.Length && !Delimeters.Contains(c.ToString()) && c != ' ' && c != '\n')
                    c = ed_color.Text[++iEndPos];
            }
            catch { }

            if (iStartPos <= position)
            {

                symfornamecheck = "";
                // The substring can start on the delimiter before the word, so a leading delimiter
                // is dropped, while the selection starts at namestart, just after it.
                String wordvar = ed_color.Text.Substring(iStartPos, iEndPos - iStartPos).Trim();

                symfornamecheck = wordvar;
                if (symfornamecheck.Length > 0)
                {
                    if (Delimeters.Contains(symfornamecheck[0].ToString()))
                        symfornamecheck = symfornamecheck.Substring(1);
                }
                ed_color.SelectionStart = namestart;
                ed_color.SelectionLength = symfornamecheck.Length;

                return (symfornamecheck); // it is NAME
            }
            return ""; // it is not NAME
        }

        /// <summary>
        /// Set color textbox
        /// </summary>
        /// <param name="word">Text</param>
        /// <returns>Color</returns>
        private System.Drawing.Color SetWordColor(string word)
        {
            if (word.Trim() == "")
                return System.Drawing.Color.Black;

            string cyrillicLowercaseEnglish = "qwertyuioplkjhgfdsazxcvbnm";
            string cyrillicLowercase = "ёйцукенгшщзхъфывапролджэячсмитьбю";

            string cyrillicUppercaseEnglish = "QWERTYUIOPLKJHGFDSAZXCVBNM";
            string cyrillicUppercase = "ЁЙЦУКЕНГШЩЗХЪФЫВАПРОЛДЖЭЯЧСМИТЬБЮ";

            string numbers = "1234567890";

            if (cyrillicLowercaseEnglish.Contains(word[0].ToString()) || cyrillicUppercaseEnglish.Contains(word[0].ToString()))
                return System.Drawing.Color.Black;
            if (cyrillicLowercase.Contains(word[0].ToString()) || cyrillicUppercase.Contains(word[0].ToString()))
                return System.Drawing.Color.Green;
            if (numbers.Contains(word[0].ToString()))
                return System.Drawing.Color.Blue;

            return System.Drawing.Color.Black;
        }

        #endregion /* SpellCheck */

        private void button_Stop_Click(object sender, EventArgs e)
        {
            // When a section is already waiting for the user, resolving it still saves that
            // section, and the DoCheck call that follows returns at once.
            this.bStop = true;
        }

        #region Silent Spellcheck method

        private bool SilentSpellAsyncCheck(string sentence)
        {

            // CR and LF are not in delim, so they are removed before splitting.
            sentence = sentence.Replace("\r", "").Replace("\n", "");

            string[] words = sentence.Split(delim.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            bool hasMissingWords = false;

            for (int i = 0; i < words.Length; i++)
            {
                // Stops at the first word the checker lacks that is not on the Skip all list.
                if (!spCheck.Exist(words[i]) && !skipedWords.Contains(words[i]))
                {
                    hasMissingWords = true;
                    break;
                }

            }
            

            SilentSpellCheckResult_HasUnknownWords = hasMissingWords;

            return hasMissingWords;
        }
        #endregion

        /// <summary>
        /// Reset by SilentSpellCheck before each run and set when the worker completes.
        /// </summary>
        bool bCheckFinished = false;
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            string sentence = e.Argument.ToString();
            // Blank sections are reported clean without consulting the checker.
            if (sentence.Trim() != "")
            {
                SilentSpellAsyncCheck(sentence);
            }
            else
                SilentSpellCheckResult_HasUnknownWords = false;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted is raised on the thread that started the worker, here the UI
            // thread, which releases the wait loop in SilentSpellCheck.
            bCheckFinished = true;
        }

    }
}
