/*
 * Provides the editing surface for translating one sentence. ed holds the editable translation,
 * ed_original_1 the current original, ed_original_2 a similar stored sentence with its
 * translation, and a popup list offers completions built from typed words. Key handlers on ed and
 * on the two original boxes turn shortcuts into edKeyPressed events that carry an edEvents command
 * string and text, which the host acts on. Colouring goes through the hidden ed_color:
 * CorrectColors copies ed's text there, colours words and {n}/{/n} tags, then copies the colours
 * back. The fields ctrlPressed, isAltDown, tagNumber and shiftPressed are shared across KeyDown,
 * KeyPress and KeyUp, so the order in which those events fire drives the shortcuts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Configuration;
using GALVEVEL;


namespace MyTextControlWithCodeComletion
{
    public partial class MyTextBox : UserControl
    {
        /// <summary>
        /// Translation passed to the last ShowSimilarSentence call. cmdShowTranslation_Click and F4
        /// copy it into ed, and a blank value makes both do nothing.
        /// </summary>
        private string _translation = "";

        /// <summary>
        /// Background given to each printable character typed into ed, in ed_KeyPress. With the
        /// default White a typed character looks no different unless the host sets another colour.
        /// </summary>
        public Color BgColorForChangedItems = Color.White;

        /// <summary>
        /// Foreground for Latin letters, both when typed and when CorrectColors recolours.
        /// PopulateWordsList resets it to Tomato for the "EnglishToRussian" pair and to Black for
        /// any other pair.
        /// </summary>
        private Color NonCyrilicColor = Color.Tomato;

        /// <summary>
        /// The order matters: InitializeComponent creates every child control the later lines
        /// touch. LoadFontsSize runs after the fixed 8.25-point fonts, so sizes stored in
        /// appSettings win over them.
        /// </summary>
        public MyTextBox()
        {
            InitializeComponent();

            LocalizationEngine.LE.Localize(this);

            ed.AutoWordSelection = true;

            // Lays out the two original boxes from groupBox1's height. The same call repeats on
            // Load, Resize, DockChanged and Panel1 resize, because the sizes known at construction
            // are not final.
            resize_editor_panels();

            // Both original boxes start at 8.25 points. LoadFontsSize below overrides each one
            // only when its appSettings key holds a value.
            ed_original_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            ed_original_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            
            LoadFontsSize();
            this.Invalidate();
        }

        /// <summary>
        /// Set only by ShowSimilarSentence and returned by the Get methods. They keep the raw
        /// arguments, before ed_original_2 trims the text and removes its CRLF pairs.
        /// </summary>
        private string LastOriginalSentence = "";
        private string LastTranslationSentence = "";

        /// <summary>
        /// Declared as a plain EventHandler, so a subscriber gets EventArgs and must cast it to
        /// edEvents to read the command and the text.
        /// </summary>
        public event EventHandler edKeyPressed;

        /// <summary>
        /// Every shortcut ends here, with an edEvents built from a command string and some text.
        /// The event runs subscribers synchronously, so whatever the host does happens inside the
        /// key handler that raised it.
        /// </summary>
        protected virtual void On_edKeyPressed(edEvents e)
        {
            if (edKeyPressed != null)
            {
                edKeyPressed(this, e);
            }
        }

        /// <summary>
        /// Function for populate words list, witch allow add keywords for Code Completion
        /// </summary>
        /// <param name="words"></param>
        public void PopulateWordsList(List<string> words)
        {
            // On the first call the caller's list becomes _words by reference, so later AddWord
            // calls also grow the caller's list. Words from that first batch keep their case and
            // punctuation; later batches go through AddWord and are normalised and deduplicated.
            if (_words == null)
                _words = words;
            else
            {
                foreach (string w in words)
                    AddWord(w);
            }


            // LanguagePairs.SourceToTarget is read at the time of this call, so a later change of
            // pair affects the Latin colour only on the next call.
            if (LanguagePairs.SourceToTarget == "EnglishToRussian")
                NonCyrilicColor = Color.Tomato;
            else
                NonCyrilicColor = Color.Black;
        }

        /// <summary>
        /// Normalises a word, then adds it to the completion vocabulary unless it is already there.
        /// Example: " Hello!," is trimmed, lower-cased and stripped of punctuation to "hello",
        /// which is added. "a." becomes "a" and is dropped by the length rule.
        /// </summary>
        public void AddWord(string word)
        {
            // _words can still be null here when ProcessCurrentWord calls this on a space before
            // any PopulateWordsList call.
            if (_words == null)
                _words = new List<string>();

            word = word.Trim().ToLower();

            word = word.Replace(",", "");
            word = word.Replace(".", "");
            word = word.Replace("!", "");
            word = word.Replace("?", "");
            word = word.Replace("-", "");
            word = word.Replace(";", "");
            word = word.Replace(":", "");
            word = word.Replace("%", "");
            word = word.Replace("@", "");
            word = word.Replace("(", "");
            word = word.Replace(")", "");
            word = word.Replace("&", "");
            word = word.Replace("*", "");

            // A result of zero or one character is ignored, so single letters and bare punctuation
            // never enter the list. The length of at least two also makes word[0] and Substring(1)
            // below valid.
            if (word.Length <= 1) return;
 
            // word is already lower-case, so the first two tests are the same. The upper-case and
            // capitalised tests catch entries from PopulateWordsList's first batch, which kept
            // their case. For example, with "London" in the list, "london" is not added.
            if (!_words.Contains(word) && !_words.Contains(word.ToLower()) && !_words.Contains(word.ToUpper()))
                if (!_words.Contains(word[0].ToString().ToUpper() + word.Substring(1).ToLower()))
                    _words.Add(word);
            
        }

        /// <summary>
        /// Runs for each key typed in ed, before the character is inserted. In order it: collects
        /// tag digits while the Win key is held; colours the character about to appear; moves the
        /// completion popup under the caret; updates the completion word.
        /// </summary>
        private void ed_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // isAltDown is set by LWin or RWin in ed_KeyDown. While it is set, each digit is
                // appended to tagNumber, replaced by '\0', and the method returns before colouring
                // or completion. Example: Win held, then 1 and 2, leaves tagNumber "12" for
                // ed_KeyUp to turn into {12}{/12}.
                if (isAltDown && e.KeyChar >= '0' && e.KeyChar <= '9')
                {
                    tagNumber = tagNumber + e.KeyChar.ToString();
                    e.KeyChar = '\0';

                    return;
                }
            }
            catch { }

            // Character classes for the colour rule below: Latin letters, digits and punctuation.
            // Anything else, such as a Cyrillic letter, gets DarkGreen.
            string chars =    "qwertyuioplkjhgfdsazxcvbnmQWERTYUIOPLKJHGFDSAZXCVBNM";
            string num_chars = "1234567890";
            string special__chars = "~`!@#$%^&*()_+=-;:'\"/?.>,<|/{}[]" ;

            // KeyPress fires before the character is inserted, so setting SelectionColor here
            // colours the character about to be typed. The brace test must come before the
            // special-character test, because both braces are also in special__chars.
            // A control key (BackSpace, Enter) types no character and sets no colour: Mono would
            // keep that colour as an empty tag at the caret (see TidyTags).
            if (char.IsControl(e.KeyChar))
            {
            }
            else if (chars.Contains(e.KeyChar.ToString()))
            {
                ed.SelectionColor = NonCyrilicColor;
            }
            else if (num_chars.Contains(e.KeyChar.ToString()))
            {
                ed.SelectionColor = Color.Blue;
            }
            else if (e.KeyChar.ToString() == "{" || e.KeyChar.ToString() ==  "}")
            {
                ed.SelectionColor = Color.Brown;
            }
            else
            {
                if (special__chars.Contains(e.KeyChar.ToString()))
                    ed.SelectionColor = Color.Black;
                else
                    ed.SelectionColor = Color.DarkGreen;
            }

            // Background is set only for printable keys, the same condition under which a colour
            // was chosen above.
            if (!char.IsControl(e.KeyChar))
                ed.SelectionBackColor = BgColorForChangedItems;

            // The popup goes to the caret's x, pulled left so it does not run past ed's right
            // edge. Example: ed is 458 wide, the panel 167, and the caret is at x 400, so Left
            // becomes 458 - 167 = 291.
            int selStart = ed.SelectionStart;
            Point p = ed.GetPositionFromCharIndex(selStart);

            panel_listWords.Left = p.X;
            if ((panel_listWords.Left + panel_listWords.Width) > ed.Width)
                panel_listWords.Left = ed.Width - panel_listWords.Width;
            
            // GetPositionFromCharIndex is in ed's coordinates, and ed.Top shifts it into Panel2,
            // which holds both ed and the panel. The panel sits 15 pixels below the caret line, or
            // above the caret when it would pass ed's bottom.
            panel_listWords.Top = p.Y + 15 + ed.Top;
            if ((panel_listWords.Top + panel_listWords.Height) > (ed.Height + ed.Top))
                panel_listWords.Top = p.Y + ed.Top - panel_listWords.Height;

            // The character is not in ed.Text yet, so it is passed along for ProcessCurrentWord to
            // append to the word before the caret.
            ProcessCurrentWord(e.KeyChar);
        }

        /// <summary>
        /// The text goes to the hidden label_Info and also to ed_original_1. This is how the
        /// current original is shown, and what GetCurrentOriginalSentence later returns.
        /// </summary>
        public void ShowInfo(string info)
        {
            label_Info.Text = info;
            ed_original_1.Text = info;
        }

        public string GetLastOriginalSentence()
        {
            return LastOriginalSentence;
        }

        public string GetLastTranslationSentence()
        {
            return LastTranslationSentence;
        }

        /// <summary>
        /// Returns the current original shown in ed_original_1, as set through ShowInfo.
        /// </summary>
        public string GetCurrentOriginalSentence()
        {
           return ed_original_1.Text;  
        }

        /// <summary>
        /// Returns the translation being edited, including any {n} tags typed into it.
        /// </summary>
        public string GetCurrentTranslationSentence()
        {
            return ed.Text;
        }

        /// <summary>
        /// Shows a similar stored sentence in ed_original_2 and marks in red the words where it
        /// differs from the current original in ed_original_1. The stored translation is then
        /// appended on a new line in dark blue. Each text has two cursors: an index of the next
        /// word to compare, and a character position from which that word is searched with IndexOf.
        /// </summary>
        public void ShowSimilarSentence(string _text, string translation)
        {
            LastOriginalSentence = _text;       
            LastTranslationSentence = translation;       

            _translation = translation;

            // Leading and trailing whitespace and CRLF pairs are removed before display. The word
            // positions below are computed on this displayed text.
            ed_original_2.Text = _text.Trim().Replace("\r\n", "");            
            // Resets the whole of ed_original_1 to black, so red marks from an earlier call do not
            // remain.
            ed_original_1.SelectionStart = 0;
            ed_original_1.SelectionLength = ed_original_1.Text.Length;
            ed_original_1.SelectionColor = Color.Black;
            // A new font of the current size replaces any style left on ed_original_1.
            ed_original_1.Font = new System.Drawing.Font("Microsoft Sans Serif", ed_original_1.Font.Size);
            ed_original_1.ForeColor = Color.Black;

            // The comparison uses lower-case copies, so "The" and "the" count as the same word.
            // Positions found in these copies are used as selection positions in the boxes.
            string text_1 = ed_original_1.Text.ToLower();
            string text_2 = ed_original_2.Text.ToLower();
            // With no similar sentence the method stops here, so nothing is compared and no
            // translation is appended.
            if (text_2 == "")
                return;
            ed_original_2.SelectionStart = 0;
            ed_original_2.SelectionLength = ed_original_2.Text.Length;
            ed_original_2.SelectionColor = Color.Black;
            ed_original_2.ForeColor = Color.Black;

            // Split on punctuation, newline and space, dropping empty pieces. For example, "a, b"
            // gives ["a", "b"].
            string[] words_1 = text_1.Split("~`!@#$%^&*()_+=-;:'\"/?.>,<|/{}\n ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            string[] words_2 = text_2.Split("~`!@#$%^&*()_+=-;:'\"/?.>,<|/{}\n ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            int currentWordLetter_1 = 0;
            int currentWordLetter_2 = 0;
            long currentCar_1 = 0;
            long currentCar_2 = 0;

            // The loop runs at most as many rounds as the longer word list. Each round advances
            // one or both word indexes, or breaks.
            int max = words_1.Length > words_2.Length ? words_1.Length : words_2.Length;
            for (int i = 0; i < max; i++)
            {
                // When the original's words are used up and the similar sentence still has more
                // than one word left, everything from its next word to the end is marked red as
                // extra text.
                if (currentWordLetter_1 > words_1.Length - 1 && currentWordLetter_2 < words_2.Length - 1)
                {
                    ed_original_2.SelectionStart = text_2.IndexOf(words_2[currentWordLetter_2], (int)currentCar_2);
                    ed_original_2.SelectionLength = text_2.Length - ed_original_2.SelectionStart;
                    ed_original_2.SelectionColor = Color.Red;
                    break;
                }

                // The mirror case: the similar sentence is used up, so the rest of the original
                // from its next word onwards is marked red.
                if (currentWordLetter_2 > words_2.Length - 1 && currentWordLetter_1 < words_1.Length - 1)
                {
                    ed_original_1.SelectionStart = text_1.IndexOf(words_1[currentWordLetter_1], (int)currentCar_1);
                    ed_original_1.SelectionLength = text_1.Length - ed_original_1.SelectionStart;
                    ed_original_1.SelectionColor = Color.Red;
                    break;
                }

                // An index that has run past its list is pulled back to that list's last word
                // before the comparison below.
                if (currentWordLetter_1 >= words_1.Length)
                    currentWordLetter_1 = words_1.Length - 1;

                if (currentWordLetter_2 >= words_2.Length)
                    currentWordLetter_2 = words_2.Length - 1;

                // Equal words: both character positions move past the word and both indexes
                // advance. Example: "the cat" against "the dog" matches "the", so both positions
                // become 3.
                if (words_1[currentWordLetter_1] == words_2[currentWordLetter_2])
                {
                    currentCar_1 = text_1.IndexOf(words_1[currentWordLetter_1], (int)currentCar_1) + words_1[currentWordLetter_1].Length;
                    currentCar_2 = text_2.IndexOf(words_2[currentWordLetter_2], (int)currentCar_2) + words_2[currentWordLetter_2].Length;

                    if (currentWordLetter_1 < (words_1.Length))
                        currentWordLetter_1++;
                    if (currentWordLetter_2 < (words_2.Length))
                        currentWordLetter_2++;
                }
                else if (words_1[currentWordLetter_1] != words_2[currentWordLetter_2])
                {
                    // A single substitution: the words differ but the next words agree, so only
                    // the two differing words are marked red. Example: "the cat sat" against "the
                    // dog sat" marks "cat" and "dog", then "sat" matches in the next round.
                    if (currentWordLetter_1 < (words_1.Length - 1) && currentWordLetter_2 < words_2.Length - 1 && words_1[currentWordLetter_1 + 1] == words_2[currentWordLetter_2 + 1])
                    {
                        ed_original_2.SelectionStart = text_2.IndexOf(words_2[currentWordLetter_2], (int)currentCar_2);
                        ed_original_2.SelectionLength = words_2[currentWordLetter_2].Length;
                        ed_original_2.SelectionColor = Color.Red;

                        ed_original_1.SelectionStart = text_1.IndexOf(words_1[currentWordLetter_1], (int)currentCar_1);
                        ed_original_1.SelectionLength = words_1[currentWordLetter_1].Length;
                        ed_original_1.SelectionColor = Color.Red;

                        currentCar_1 = text_1.IndexOf(words_1[currentWordLetter_1], (int)currentCar_1) + words_1[currentWordLetter_1].Length;
                        currentCar_2 = text_2.IndexOf(words_2[currentWordLetter_2], (int)currentCar_2) + words_2[currentWordLetter_2].Length;
                        if (currentWordLetter_1 < (words_1.Length))
                            currentWordLetter_1++;
                        if (currentWordLetter_2 < (words_2.Length))
                            currentWordLetter_2++;
                    }
                    else
                    {
                        // Otherwise, search ahead in the similar sentence for the current original
                        // word. skip adds up the lengths of the words passed over, without their
                        // separators.
                        bool boundFounded = false;
                        int skip = 0;
                        long prevCurrentCar = currentCar_2;
                        int prevCurrentWordLetter = currentWordLetter_2;
                        for (int j = currentWordLetter_2; j < words_2.Length; j++)
                        {
                            if (words_1[currentWordLetter_1] == words_2[j])
                            {
                                boundFounded = true;
                                currentWordLetter_2 = j;
                                break;
                            }
                            else
                                skip += words_2[j].Length;
                        }
                        // Found ahead: the similar sentence's words from the old position up to
                        // the match are marked red as inserted words. Example: "a b" against "a x
                        // y b" reaches "b" against "x", finds "b" at word 3, and marks "x y " red.
                        // skip leaves currentCar_2 at 1 + 2 = 3, before "b" at 6, and IndexOf
                        // finds it from there.
                        if (boundFounded == true)
                        {
                            currentCar_2 += skip;
                            ed_original_2.SelectionStart = text_2.IndexOf(words_2[prevCurrentWordLetter], (int)prevCurrentCar);
                            int countChar = text_2.IndexOf(words_2[currentWordLetter_2], (int)currentCar_2) - ed_original_2.SelectionStart;
                            ed_original_2.SelectionLength = countChar;
                            ed_original_2.SelectionColor = Color.Red;

                            currentCar_1 += words_1[currentWordLetter_1].Length;
                            currentCar_2 += words_2[currentWordLetter_2].Length;
                            if (currentWordLetter_1 < (words_1.Length))
                                currentWordLetter_1++;
                            if (currentWordLetter_2 < (words_2.Length))
                                currentWordLetter_2++;
                        }
                        else
                        {
                            // Not found in the similar sentence: the original word is marked red.
                            // If IndexOf cannot locate it, an empty selection is used at the end
                            // of the text. The original is then searched ahead for the current
                            // word of the similar sentence.
                            if (currentCar_1 <= text_1.Length)
                            {
                                long currentCarTMP = text_1.IndexOf(words_1[currentWordLetter_1], (int)currentCar_1);
                                if (currentCarTMP > text_1.Length || currentCarTMP == -1)
                                    currentCarTMP = text_1.Length;

                                ed_original_1.SelectionStart = (int)currentCarTMP;
                                if (currentCarTMP == text_1.Length)
                                    ed_original_1.SelectionLength = 0;
                                else
                                    ed_original_1.SelectionLength = words_1[currentWordLetter_1].Length;
                                ed_original_1.SelectionColor = Color.Red;

                                boundFounded = false;
                                skip = 0;
                                prevCurrentCar = currentCar_1;
                                prevCurrentWordLetter = currentWordLetter_1;

                                for (int j = currentWordLetter_1; j < words_1.Length; j++)
                                {
                                    if (words_2[currentWordLetter_2] == words_1[j])
                                    {
                                        boundFounded = true;
                                        currentWordLetter_1 = j;
                                        break;
                                    }
                                    else
                                        skip += words_1[j].Length;
                                }

                                // Found ahead in the original: the original's words from the old
                                // position up to the match are marked red as extra words, then
                                // both sides step past the matched word.
                                if (boundFounded == true)
                                {
                                    currentCar_1 += skip;
                                    ed_original_1.SelectionStart = text_1.IndexOf(words_1[prevCurrentWordLetter], (int)prevCurrentCar);
                                    int countChar = text_1.IndexOf(words_1[currentWordLetter_1], (int)currentCar_1) - ed_original_1.SelectionStart;
                                    ed_original_1.SelectionLength = countChar;
                                    ed_original_1.SelectionColor = Color.Red;

                                    currentCar_1 += words_1[currentWordLetter_1].Length;
                                    currentCar_2 += words_2[currentWordLetter_2].Length;
                                    if (currentWordLetter_1 < (words_1.Length))
                                        currentWordLetter_1++;
                                    if (currentWordLetter_2 < (words_2.Length))
                                        currentWordLetter_2++;
                                }
                                else if (currentCar_2 <= text_2.Length)
                                {
                                    long currentCarTMP2 = text_2.IndexOf(words_2[currentWordLetter_2], (int)currentCar_2);
                                    if (currentCarTMP2 > text_2.Length || currentCarTMP2 == -1)
                                        currentCarTMP2 = text_2.Length;

                                    ed_original_2.SelectionStart = (int)currentCarTMP2;
                                    if (currentCarTMP2 == text_2.Length)
                                        ed_original_2.SelectionLength = 0;
                                    else
                                        ed_original_2.SelectionLength = words_2[currentWordLetter_2].Length;
                                    ed_original_2.SelectionColor = Color.Red;

                                    currentCar_1 += words_1[currentWordLetter_1].Length;
                                    currentCar_2 += words_2[currentWordLetter_2].Length;
                                    if (currentWordLetter_1 < (words_1.Length))
                                        currentWordLetter_1++;
                                    if (currentWordLetter_2 < (words_2.Length))
                                        currentWordLetter_2++;

                                }

                            }
                        }

                    }
                }
            }

            // The translation is inserted through SelectedText at the end of ed_original_2 after a
            // CRLF, so the red marks already applied stay in place; assigning Text would reset the
            // formatting. c is the insertion point used to colour the new text dark blue.
            ed_original_2.SelectionStart = ed_original_2.Text.Length;
            int c = ed_original_2.SelectionStart;
            ed_original_2.SelectionLength = 0;
            ed_original_2.SelectedText = ("\r\n" + translation);
            ed_original_2.SelectionStart = c;
            ed_original_2.SelectionLength = translation.Length;
            ed_original_2.SelectionColor = Color.DarkBlue;
        }

        /// <summary>
        /// Replaces ed's text and sets a neutral panel background. CorrectColors then recolours the
        /// text and leaves the caret at 0, and ed becomes editable whatever SetStatus set before.
        /// </summary>
        public void SetEditorsText(string text)
        {
            ed.Text = text;
            splitContainer1.Panel2.BackColor = Color.WhiteSmoke;
            CorrectColors();
            ed.ReadOnly = false;
        }

        /// <summary>
        /// The panel background comes from CommonPlugin.ColorByIndex. Status "2" makes ed read-only
        /// and any other value makes it editable; the text is not touched.
        /// </summary>
        public void SetStatus(string ColorIndex)
        {
            splitContainer1.Panel2.BackColor = CommonPlugin.ColorByIndex(ColorIndex);
            if (ColorIndex == "2")
                ed.ReadOnly = true;
            else
                ed.ReadOnly = false;
        }

        /// <summary>
        /// Does the same as SetEditorsText(text), but the background and the read-only state follow
        /// ColorIndex, as in SetStatus.
        /// </summary>
        public void SetEditorsText(string text, string ColorIndex)
        {
            ed.Text = text;
            splitContainer1.Panel2.BackColor = CommonPlugin.ColorByIndex(ColorIndex);
            CorrectColors();
            if (ColorIndex == "2")
                ed.ReadOnly = true;
            else
                ed.ReadOnly = false;
        }

        #region работа со словарем

        /// <summary>
        /// Rebuilds the word that ends at the caret, plus the key just typed, and stores it in
        /// _selectedWord. On a space the word is added to _words and the popup is hidden; on any
        /// other key the completion list is filtered by the word.
        /// </summary>
        private void ProcessCurrentWord(char pressedChar)
        {
            int selectionStart = ed.SelectionStart;

            int curStart = selectionStart;

            string CHARS = "~`!@#$%^&*()_+=-0987654321;:'\"/?.>,<|/{}";

            if (selectionStart >= 0)
            {
                bool sbrasyvaem_panel = (pressedChar == ' ');
                // Scans back from the caret to the previous separator, space or newline, or to
                // position 0. Example: text "good mor", caret 8, key 'n': the scan stops at the
                // space at 4, Substring(4, 4) is " mor", and Trim plus 'n' gives "morn".
                char a = curStart > 0 ? ed.Text[--curStart] : pressedChar;
                while (curStart > 0 && !(CHARS.Contains(a.ToString()) || a == ' ' || a == '\n')) // воссстанавливаю слово
                    a = ed.Text[--curStart];

                if (curStart <= selectionStart)
                {
                    // On a space pressedChar is ' ', so the word ends in a space; AddWord's Trim
                    // removes it.
                    string selWord = ed.Text.Substring(curStart, selectionStart - curStart).Trim() + pressedChar;
                    _selectedWord = selWord;
                    if (sbrasyvaem_panel)
                    {
                        AddWord(selWord);
                        panel_listWords.Visible = false;
                    }
                    else
                    {
                        // FindAll uses HasInList, which reads the static _selectedWord set just
                        // above. A new filtered list is bound on each keystroke.
                        listWords.DataSource = _words.FindAll(HasInList);
                    }
                }
            }
        }

        /// <summary>
        /// Static, so it is shared by every MyTextBox instance. HasInList gets its prefix only
        /// through this field, which ToUpper, ToLower, CheckSpelling and FindSynonum also overwrite
        /// with the word under the caret.
        /// </summary>
        static string _selectedWord = "";


        #endregion

        /// <summary>
        /// Case-insensitive prefix test. With _selectedWord "Mor", both "morning" and "Moreover"
        /// match.
        /// </summary>
        private static bool HasInList(string s)
        {
            if (s.ToLower().StartsWith(_selectedWord.ToLower()))
                return true;
            else
                return false;
        }
        
        /// <summary>
        /// Mono's RichTextBox keeps the colour set for the next character as an empty tag. When
        /// BackSpace or Delete removes the last character of a line before such a tag, the tags
        /// are left past the text and painting fails until the program restarts; a deletion can
        /// also leave the caret on a dropped tag, which the next colour change fails on. So before
        /// each key the empty tag that ends the caret's line goes and the caret is set on its tag
        /// again. .NET Framework's RichTextBox has no such document.
        /// </summary>
        private void TidyTags()
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            // The fields, properties and methods below are reached by reflection because they are
            // not public on TextBoxBase. If the field is absent the method ends here and changes
            // nothing.
            FieldInfo documentField = typeof(TextBoxBase).GetField("document", flags);
            if (documentField == null)
                return;
            object document = documentField.GetValue(ed);
            object line = document.GetType().GetProperty("CaretLine", flags).GetValue(document, null);
            object tag = line.GetType().GetField("tags", flags).GetValue(line);
            object next;
            // Walks the caret line's tag chain to its last tag.
            while ((next = tag.GetType().GetProperty("Next").GetValue(tag, null)) != null)
                tag = next;
            object previous = tag.GetType().GetProperty("Previous").GetValue(tag, null);
            // The last tag is unlinked only when it is empty and has a predecessor. A line's first
            // tag has no previous tag, so it is never removed.
            if (previous != null && (int)tag.GetType().GetProperty("Length").GetValue(tag, null) == 0)
                previous.GetType().GetProperty("Next").SetValue(previous, null, null);
            document.GetType().GetMethod("AlignCaret", flags, null, Type.EmptyTypes, null).Invoke(document, null);
        }

        /// <summary>
        /// Set when Ctrl goes down in ed or an original box, and cleared when Ctrl goes up and by
        /// several shortcuts after they run. Letter shortcuts check it inside their own methods, so
        /// without Ctrl those keys type normally. It is public, so the host can read or reset it.
        /// </summary>
        public bool ctrlPressed = false;

        /// <summary>
        /// Completion vocabulary. It stays null until PopulateWordsList or AddWord fills it.
        /// </summary>
        List<string> _words;

        private void ed_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs before any shortcut, so the caret and tags are consistent before this key
            // changes text or colour.
            TidyTags();

            // Down with the popup open saves the caret and moves focus into the word list, since
            // ed loses its caret while the list is focused. Any other key, apart from Ctrl and
            // Ctrl+Space, closes the popup first.
            if (e.KeyCode == Keys.Down && panel_listWords.Visible == true)
            {
                currentCursorPosition = ed.SelectionStart;
                listWords.Select();
                listWords.Focus();
                panel_listWords.BackColor = Color.LightSkyBlue;
                return;
            }
            else if (e.KeyCode != Keys.ControlKey && !(e.KeyCode == Keys.Space && ctrlPressed == true))
                panel_listWords.Visible = false;

            if (e.KeyCode == Keys.F1)
            {
                GoHelp();
                return;
            }

            // Ctrl alone only raises the flag. A shortcut is recognised when the next key goes
            // down while the flag is set.
            if (e.KeyCode == Keys.ControlKey)
            {
                ctrlPressed = true;
                return;
            }

            // Without Ctrl, GoDown and GoUp do nothing, and the arrow keeps its normal caret
            // movement because it is not suppressed.
            if (e.KeyCode == Keys.Down)
            {
                GoDown();
                return;
            }

            if (e.KeyCode == Keys.Up)
            {
                GoUp();
                return;
            }

            // Ctrl+Enter is suppressed, so no line break is typed, and GoEnter raises "enter". A
            // plain Enter still inserts a line break.
            if (e.KeyCode == Keys.Enter)
            {
                if (ctrlPressed == true)
                    e.SuppressKeyPress = true;

                GoEnter();
                return;
            }

            // Suppressed, so no space is typed. GoSpacebar opens the popup, or accepts the
            // selected item when the popup is already open.
            if (e.KeyCode == Keys.Space && ctrlPressed == true)
            {
                e.SuppressKeyPress = true;
                GoSpacebar();
                return;
            }

            // F4 copies the stored similar translation into ed, the same as clicking the arrow.
            if (e.KeyCode == Keys.F4)
            {
                CopySimilarTranslation();
                return;

            }

            // F5, F6, F7, F11 and F12 each raise an event named after the key, with ed's whole
            // text. They do so with or without Ctrl.
            if (e.KeyCode == Keys.F5)
            {
                InsertText("F5");
                return;
            }

            if (e.KeyCode == Keys.F6)
            {
                InsertText("F6");
                return;
            }

            if (e.KeyCode == Keys.F7)
            {
                InsertText("F7");
                return;
            }

            if (e.KeyCode == Keys.F11)
            {
                InsertText("F11");
                return;
            }

            if (e.KeyCode == Keys.F12)
            {
                InsertText("F12");
                return;
            }

            // The Win key starts tag-number entry: tagNumber is emptied, ed_KeyPress collects the
            // digits, and ed_KeyUp inserts the tag. There is no return, so the checks below still
            // run for this key.
            if (e.KeyCode == Keys.LWin || e.KeyCode == Keys.RWin)
            {
                isAltDown = true;
                tagNumber = "";
            }

            // From here on, letter keys are matched by key code only. Each method checks
            // ctrlPressed itself, so a plain S, F, G and so on is still typed.
            if (e.KeyCode == Keys.S)
            {
                SaveText();
                return;
            }

            // F2 looks up synonyms for the word at the caret, with or without Ctrl.
            if (e.KeyCode == Keys.F2)
            {
                FindSynonum();
                return;
            }

            if (e.KeyCode == Keys.F)
            {
                FindText();
                return;
            }

            if (e.KeyCode == Keys.G)
            {
                FindInGoogle();
                return;
            }

            if (e.KeyCode == Keys.N)
            {
                AddSegment();
                return;
            }

            if (e.KeyCode == Keys.D)
            {
                FindInDictionary();
                return;
            }

            if (e.KeyCode == Keys.O)
            {
                CheckSpelling();
                return;
            }

            if (e.KeyCode == Keys.U)
            {
                ToUpper();
                return;
            }

            if (e.KeyCode == Keys.L)
            {
                ToLower();
                return;
            }

            if (e.KeyCode == Keys.P)
            {
                TranslatePromt();
                return;
            }
            
            // shiftPressed is public. When it is set, Insert recolours ed through CorrectColors
            // and clears the flag.
            if (e.KeyCode == Keys.Insert && shiftPressed == true)
            {
                CorrectColors();
                shiftPressed = false;
                return;

            }

            // The size changes on ed_color and reaches ed only through the CorrectColors call that
            // follows. There is no return, so the key is not suppressed.
            if (e.KeyCode == Keys.Add && ctrlPressed == true)
            {
                IncreaseFontSize();
                CorrectColors();
            }

            if (e.KeyCode == Keys.Subtract && ctrlPressed == true)
            {
                DescreaseFontSize();
                CorrectColors();
            }
        }

        /// <summary>
        /// Reuses the arrow's click handler, which does not read its arguments, so null is passed
        /// for both.
        /// </summary>
        private void CopySimilarTranslation()
        {
            cmdShowTranslation_Click(null, null);
        }

        /// <summary>
        /// Raises ed_color's font by half a point, with no upper limit, and saves all sizes to the
        /// config at once.
        /// </summary>
        private void IncreaseFontSize()
        {
            if (ctrlPressed)
            {    
                ed_color.Font = new System.Drawing.Font(ed_color.Font.FontFamily, ed_color.Font.Size + 0.5f);
                SaveFontsSize();
            }
        }
        /// <summary>
        /// Shrinks only while the size is above 8. Example: 8.5 becomes 8, and a further press
        /// leaves it at 8 but still saves.
        /// </summary>
        private void DescreaseFontSize()
        {
            if (ctrlPressed)
            {
                if (ed_color.Font.Size > 8)
                    ed_color.Font = new System.Drawing.Font(ed_color.Font.FontFamily, ed_color.Font.Size - 0.5f);

                SaveFontsSize();
            }
        }

        /// <summary>
        /// Changes the focused original box, or ed_original_2 when ed_original_1 lacks focus. It is
        /// called from the KeyDown handler that both original boxes share.
        /// </summary>
        private void IncreaseFontSize_1()
        {
            if (ctrlPressed)
            {
                if (this.ed_original_1.Focused)
                {
                    ed_original_1.Font = new System.Drawing.Font(ed_original_1.Font.FontFamily, ed_original_1.Font.Size + 0.5f);
                }
                else
                {
                    ed_original_2.Font = new System.Drawing.Font(ed_original_2.Font.FontFamily, ed_original_2.Font.Size + 0.5f);
                }

                SaveFontsSize();
            }
        }
        private void DescreaseFontSize_1()
        {
            if (ctrlPressed)
            {
                if (this.ed_original_1.Focused)
                {
                    if (ed_original_1.Font.Size > 8)
                        ed_original_1.Font = new System.Drawing.Font(ed_original_1.Font.FontFamily, ed_original_1.Font.Size - 0.5f);
                }
                else
                {
                    if (ed_original_2.Font.Size > 8)
                        ed_original_2.Font = new System.Drawing.Font(ed_original_2.Font.FontFamily, ed_original_2.Font.Size - 0.5f);
                }

                SaveFontsSize();
            }
        }

        /// <summary>
        /// Reads three sizes from appSettings: editor_font_size for ed_color and ed,
        /// editor_font_size_1 for ed_original_1, and editor_font_size_2 for ed_original_2. A
        /// missing or empty key leaves that font as it is.
        /// </summary>
        private void LoadFontsSize()
        {
            string size = ConfigurationManager.AppSettings["editor_font_size"];
            if (!(size == null || size == ""))
            {
                // The first parse only tests the value. If it fails under the current culture,
                // comma and dot are swapped; for example, "10.5" becomes "10,5" for a comma
                // culture. SaveFontsSize writes sizes with the current culture's separator.
                try
                {
                    float.Parse(size);
                }
                catch
                {
                    if (size.Contains(","))
                        size = size.Replace(",", ".");
                    else
                        size = size.Replace(".", ",");
                }
                // ed gets the same size as ed_color, which CorrectColors later copies into ed
                // anyway.
                ed_color.Font = new System.Drawing.Font(ed_color.Font.FontFamily, float.Parse(size));
                ed.Font = new System.Drawing.Font(ed.Font.FontFamily, float.Parse(size));
            }

            size = ConfigurationManager.AppSettings["editor_font_size_1"];
            if (!(size == null || size == ""))
            {
                try
                {
                    float.Parse(size);
                }
                catch
                {
                    if (size.Contains(","))
                        size = size.Replace(",", ".");
                    else
                        size = size.Replace(".", ",");
                }

                ed_original_1.Font = new System.Drawing.Font(ed_original_1.Font.FontFamily, float.Parse(size));
               
            }


            size = ConfigurationManager.AppSettings["editor_font_size_2"];
            if (!(size == null || size == ""))
            {
                try
                {
                    float.Parse(size);
                }
                catch
                {
                    if (size.Contains(","))
                        size = size.Replace(",", ".");
                    else
                        size = size.Replace(".", ",");
                }
                
                ed_original_2.Font = new System.Drawing.Font(ed_original_2.Font.FontFamily, float.Parse(size));
            }

        }

        /// <summary>
        /// Opens the exe's config, replaces each key with Remove then Add so the setting holds one
        /// value, and saves. RefreshSection makes the next AppSettings read in LoadFontsSize see
        /// the new values.
        /// </summary>
        private void SaveFontsSize()
        {
            System.Configuration.Configuration c = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            c.AppSettings.Settings.Remove("editor_font_size");
            c.AppSettings.Settings.Add("editor_font_size", ed_color.Font.Size.ToString());

            c.AppSettings.Settings.Remove("editor_font_size_1");
            c.AppSettings.Settings.Add("editor_font_size_1", ed_original_1.Font.Size.ToString());

            c.AppSettings.Settings.Remove("editor_font_size_2");
            c.AppSettings.Settings.Add("editor_font_size_2", ed_original_2.Font.Size.ToString());


            c.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");

        }

        /// <summary>
        /// Ctrl+G raises "find_in_google" with ed's selected text, which is empty when nothing is
        /// selected. ctrlPressed stays set.
        /// </summary>
        private void FindInGoogle()
        {
            if (ctrlPressed)
            {
                string selectedText = ed.SelectedText;
                edEvents e = new edEvents("find_in_google", selectedText);
                On_edKeyPressed(e);
            }
        }

        /// <summary>
        /// With a selection, the selection is upper-cased in place. Otherwise the word around the
        /// caret is found, selected and upper-cased. ctrlPressed is cleared, so the next shortcut
        /// needs Ctrl pressed again.
        /// </summary>
        private void ToUpper()
        {
            if (ctrlPressed)
            {
                ctrlPressed = false;
                if (ed.SelectedText != "")
                {
                    ed.SelectedText = ed.SelectedText.ToUpper();
                }
                else
                {
                    if (ed.Text.Trim() != "")
                    {
                        int selectionStart = ed.SelectionStart;


                        int curStart = selectionStart;
                        int curEnd = selectionStart;

                        string CHARS = "~`!@#$%^&*()_+=-0987654321;:'\"/?.>,<|/{}";

                        if (selectionStart >= 0)
                        {
                            int sWordStart = 0;
                            // Scans back to a separator, space or newline; sWordStart is one past
                            // where the scan stopped. At the start of the text the scan stops on
                            // position 0 itself, and the check below moves sWordStart back to 0
                            // when that character is a letter. Example: "ab" with the caret at 1
                            // gives sWordStart 0.
                            char a = curStart > 0 ? ed.Text[--curStart] : ' ';
                            while (curStart > 0 && !(CHARS.Contains(a.ToString()) || a == ' ' || a == '\n')) // воссстанавливаю слово
                                a = ed.Text[--curStart];


                            sWordStart = curStart + 1;
                            if (sWordStart == 1)
                            {
                                if (!CHARS.Contains(ed.Text[sWordStart - 1].ToString()))
                                    sWordStart--;
                            }
                            // Scans forward to the word's end. When the word runs to the end of
                            // the text, the read at Text.Length throws after curEnd has reached
                            // the length, and the catch keeps that end. Example: "ab cd" with the
                            // caret at 4 gives curEnd 5.
                            a = curEnd < ed.Text.Length ? ed.Text[curEnd] : ' '; 
                            try
                            {
                                while (curEnd < (ed.Text.Length) && !(CHARS.Contains(a.ToString()) || a == ' ' || a == '\n')) // воссстанавливаю слово
                                    a = ed.Text[++curEnd];
                            }
                            catch { }

                            if (curStart <= selectionStart)
                            {
                                // Continuing the example: Substring(2, 3) is " cd", and Trim gives
                                // "cd".
                                string selWord = ed.Text.Substring(curStart, curEnd - curStart).Trim();

                                _selectedWord = selWord;
                                
                                // Trim removes only whitespace, so a punctuation or digit
                                // separator caught at curStart is dropped here. Its length would
                                // otherwise shift the selection below.
                                if (_selectedWord.Length > 0)
                                    if (CHARS.Contains(_selectedWord[0].ToString()))
                                        _selectedWord = _selectedWord.Substring(1);

                                ed.SelectionStart = sWordStart;
                                ed.SelectionLength = _selectedWord.Length;
                                ed.SelectedText = ed.SelectedText.ToUpper();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ToUpper with lower-casing: a selection is changed in place, otherwise the word
        /// around the caret is found and lower-cased, and ctrlPressed is cleared.
        /// </summary>
        private void ToLower()
        {
            if (ctrlPressed)
            {
                ctrlPressed = false;
                if (ed.SelectedText != "")
                {
                    ed.SelectedText = ed.SelectedText.ToLower();
                }
                else
                {
                    if (ed.Text.Trim() != "")
                    {
                        int selectionStart = ed.SelectionStart;


                        int curStart = selectionStart;
                        int curEnd = selectionStart;

                        string CHARS = "~`!@#$%^&*()_+=-0987654321;:'\"/?.>,<|/{}";

                        if (selectionStart >= 0)
                        {
                            int sWordStart = 0;
                            char a = curStart > 0 ? ed.Text[--curStart] : ' '; 
                            while (curStart > 0 && !(CHARS.Contains(a.ToString()) || a == ' ' || a == '\n')) 
                                a = ed.Text[--curStart];


                            sWordStart = curStart + 1;
                            if (sWordStart == 1)
                            {
                                if (!CHARS.Contains(ed.Text[sWordStart - 1].ToString()))
                                    sWordStart--;
                            }
                            a = curEnd < ed.Text.Length ? ed.Text[curEnd] : ' ';
                            try
                            {
                                while (curEnd < (ed.Text.Length) && !(CHARS.Contains(a.ToString()) || a == ' ' || a == '\n')) // воссстанавливаю слово
                                    a = ed.Text[++curEnd];
                            }
                            catch { }

                            if (curStart <= selectionStart)
                            {
                                string selWord = ed.Text.Substring(curStart, curEnd - curStart).Trim();

                                _selectedWord = selWord;

                                if (_selectedWord.Length > 0)
                                    if (CHARS.Contains(_selectedWord[0].ToString()))
                                        _selectedWord = _selectedWord.Substring(1);

                                ed.SelectionStart = sWordStart;
                                ed.SelectionLength = _selectedWord.Length;

                                ed.SelectedText = ed.SelectedText.ToLower();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ctrl+O raises "checkspelling" with the selection. Without a selection it first finds and
        /// selects the word around the caret, using the same scan as ToUpper, and sends that word.
        /// </summary>
        private void CheckSpelling()
        {
            if (ctrlPressed)
            {
                ctrlPressed = false;
                if (ed.SelectedText != "")
                {
                    string selectedText = ed.SelectedText;
                    edEvents e = new edEvents("checkspelling", selectedText);
                    On_edKeyPressed(e);
                }
                else
                {
                    if (ed.Text.Trim() != "")
                    {
                        int selectionStart = ed.SelectionStart;

                        int curStart = selectionStart;
                        int curEnd = selectionStart;

                        string CHARS = "~`!@#$%^&*()_+=-0987654321;:'\"/?.>,<|/{}";

                        if (selectionStart >= 0)
                        {
                            int sWordStart = 0;
                            char a = curStart > 0 ? ed.Text[--curStart] : ' ';
                            while (curStart > 0 && !(CHARS.Contains(a.ToString()) || a == ' ' || a == '\n')) // воссстанавливаю слово
                                a = ed.Text[--curStart];


                            sWordStart = curStart + 1;
                            if (sWordStart == 1)
                            {
                                if (!CHARS.Contains(ed.Text[sWordStart - 1].ToString()))
                                    sWordStart--;
                            }
                            a = curEnd < ed.Text.Length ? ed.Text[curEnd] : ' '; 
                            try
                            {
                                while (curEnd < (ed.Text.Length) && !(CHARS.Contains(a.ToString()) || a == ' ' || a == '\n'))
                                    a = ed.Text[++curEnd];
                            }
                            catch { }

                            if (curStart <= selectionStart)
                            {
                                string selWord = ed.Text.Substring(curStart, curEnd - curStart).Trim();

                                _selectedWord = selWord;

                                if (_selectedWord.Length > 0)
                                    if (CHARS.Contains(_selectedWord[0].ToString()))
                                        _selectedWord = _selectedWord.Substring(1);

                                ed.SelectionStart = sWordStart;
                                ed.SelectionLength = _selectedWord.Length;

                                edEvents e = new edEvents("checkspelling", _selectedWord);
                                On_edKeyPressed(e);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the selection as "translate_promt", or all of ed's text when the selection is
        /// blank.
        /// </summary>
        private void TranslatePromt()
        {
            if (ctrlPressed)
            {
                ctrlPressed = false;
                string selectedText = ed.SelectedText;

                if (selectedText.Trim() == "")
                    selectedText = ed.Text;

                edEvents e = new edEvents("translate_promt", selectedText);
                On_edKeyPressed(e);
            }
        }

        /// <summary>
        /// Ctrl+D raises "find_in_dictionary" with the selection, which may be empty, and clears
        /// ctrlPressed.
        /// </summary>
        private void FindInDictionary()
        {
            if (ctrlPressed)
            {
                ctrlPressed = false;
                string selectedText = ed.SelectedText;
                edEvents e = new edEvents("find_in_dictionary", selectedText);
                On_edKeyPressed(e);
            }
        }

        /// <summary>
        /// Ctrl+N raises "add_segment" with ed's selection, which may be empty.
        /// </summary>
        private void AddSegment()
        {
            if (ctrlPressed)
            {
                ctrlPressed = false;
                string selectedText = ed.SelectedText;
                edEvents e = new edEvents("add_segment", selectedText);
                On_edKeyPressed(e);
            }
        }

        /// <summary>
        /// Same as AddSegment, but takes the selection from ed_original_1 when it has focus and
        /// from ed_original_2 otherwise.
        /// </summary>
        private void AddSegment_1()
        {
            if (ctrlPressed)
            {
                ctrlPressed = false;
                string selectedText = ed_original_1.Focused ? ed_original_1.SelectedText : ed_original_2.SelectedText;
                edEvents e = new edEvents("add_segment", selectedText);
                On_edKeyPressed(e);
            }
        }

        /// <summary>
        /// Ctrl+F raises "find" with the selection and leaves ctrlPressed set.
        /// </summary>
        private void FindText()
        {
            if (ctrlPressed)
            {
                string selectedText = ed.SelectedText;
                edEvents e = new edEvents("find", selectedText);
                On_edKeyPressed(e);
            }
        }

        /// <summary>
        /// Created on first use and reused, so the same dialog instance serves every later F2.
        /// </summary>
        Synonums syns;
        /// <summary>
        /// Replaces the current selection in both ed and ed_color. The host calls it to apply a
        /// chosen replacement.
        /// </summary>
        public void ReplaceSelectedText(string replace_word)
        {
            ed.SelectedText = replace_word;
            ed_color.SelectedText = replace_word;
        }
        /// <summary>
        /// Finds the word around the caret with the same scan as ToUpper, but does not select it. A
        /// modal dialog opens only when FindSyn reports a match. Nothing happens when ed holds only
        /// whitespace.
        /// </summary>
        private void FindSynonum()
        {
            if (ed.Text.Trim() != "")
            {
                int selectionStart = ed.SelectionStart;


                int curStart = selectionStart;
                int curEnd = selectionStart;

                string CHARS = "~`!@#$%^&*()_+=-0987654321;:'\"/?.>,<|/{}";

                if (selectionStart >= 0)
                {
                    char a = curStart > 0 ? ed.Text[--curStart] : ' ';
                    while (curStart > 0 && !(CHARS.Contains(a.ToString()) || a == ' ' || a == '\n')) // воссстанавливаю слово
                        a = ed.Text[--curStart];

                    a = curEnd < ed.Text.Length ? ed.Text[curEnd] : ' '; 
                    try
                    {
                        while (curEnd < (ed.Text.Length) && !(CHARS.Contains(a.ToString()) || a == ' ' || a == '\n'))
                            a = ed.Text[++curEnd];
                    }
                    catch { }

                    if (curStart <= selectionStart)
                    {
                        string selWord = ed.Text.Substring(curStart, curEnd - curStart).Trim();

                        _selectedWord = selWord;

                        if (_selectedWord.Length > 0)
                            if (CHARS.Contains(_selectedWord[0].ToString()))
                                _selectedWord = _selectedWord.Substring(1);

                        if (syns == null)
                            syns = new Synonums();

                        if (syns.FindSyn(_selectedWord))
                            syns.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Ctrl+S raises "save" with all of ed's text.
        /// </summary>
        private void SaveText()
        {
            if (ctrlPressed)
            {
                edEvents e = new edEvents("save", ed.Text);
                On_edKeyPressed(e);
            }
        }

        /// <summary>
        /// The key name itself is the command, for example "F5", sent with ed's whole text. The
        /// host decides what follows.
        /// </summary>
        private void InsertText(string p)
        {
            edEvents e = new edEvents(p, ed.Text);
            On_edKeyPressed(e);
        }

        /// <summary>
        /// F1, with or without Ctrl, raises "help" with ed's text.
        /// </summary>
        private void GoHelp()
        {
            edEvents e = new edEvents("help", ed.Text);
            On_edKeyPressed(e);
        }

        /// <summary>
        /// Ctrl+Up raises "up". ctrlPressed stays set, so pressing Up again while Ctrl is held
        /// raises it again.
        /// </summary>
        private void GoUp()
        {
            if (ctrlPressed)
            {
                edEvents e = new edEvents("up", ed.Text);
                On_edKeyPressed(e);
            }
        }

        /// <summary>
        /// The first Ctrl+Space opens the popup. While the popup is open, Ctrl+Space with an item
        /// selected closes it and pastes that item; without a selection the popup stays open.
        /// ctrlPressed is cleared first, so each use needs Ctrl pressed again.
        /// </summary>
        private void GoSpacebar()
        {
            if (ctrlPressed)
            {
                ctrlPressed = false;
                if (panel_listWords.Visible == true)
                {
                    if (listWords.SelectedIndex >= 0)
                    {
                        panel_listWords.Visible = false;
                        ed.Focus();
                        PasteWord(listWords.SelectedItem.ToString());
                    }
                    return;
                }
                if (panel_listWords.Visible == false)
                {
                    panel_listWords.Visible = true;
                }
            }
        }

        private void GoEnter()
        {
            if (ctrlPressed)
            {
                ctrlPressed = false;
                edEvents e = new edEvents("enter", ed.Text);
                On_edKeyPressed(e);
            }
        }

        private void GoDown()
        {
            if (ctrlPressed)
            {
                edEvents e = new edEvents("down", ed.Text);
                On_edKeyPressed(e);
            }
        }

        private void listWords_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Enter closes the popup, refocuses ed, restores the caret saved when Down moved focus
        /// into the list, and pastes the selected item. ed is focused before the caret is set so
        /// the position applies to the active editor. Escape only closes the popup and refocuses
        /// ed.
        /// </summary>
        private void listWords_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return: // добавление слова
                    {
                        panel_listWords.Visible = false;
                        ed.Focus();
                        ed.SelectionStart = currentCursorPosition;
                        if (listWords.SelectedItem != null)
                            PasteWord(listWords.SelectedItem.ToString());
                    }
                    break;
                case Keys.Escape:
                    panel_listWords.Visible = false;
                    ed.Focus();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Replaces the text between the previous space or newline and the caret with p. Example:
        /// "good mor" with the caret at 8: the scan stops at 4, curStart becomes 5, and "mor" is
        /// replaced by "morning". At the start of the text the scan stops at 0, which is not
        /// advanced.
        /// </summary>
        private void PasteWord(string p)
        {
            int selectionStart = ed.SelectionStart;


            int curStart = selectionStart;

            if (selectionStart >= 0)
            {
                char a = curStart > 0 ? ed.Text[--curStart] : ' ';
                while (curStart > 0 && (a != ' ' && a != '\n')) // воссстанавливаю слово
                    a = ed.Text[--curStart];


                if (curStart <= selectionStart)
                {
                    if (curStart > 0)
                        curStart++;
                    ed.SelectionStart = curStart;
                    ed.SelectionLength = (selectionStart - curStart);
                    ed.SelectedText = p;
                }
            }
        }

        /// <summary>
        /// Hiding the popup undoes the highlight that ed_KeyDown gives it when Down moves focus
        /// into the list.
        /// </summary>
        private void panel_listWords_VisibleChanged(object sender, EventArgs e)
        {
            if (panel_listWords.Visible == false)
                panel_listWords.BackColor = Color.WhiteSmoke;
        }

        private void listWords_MouseClick(object sender, MouseEventArgs e)
        {
            panel_listWords.BackColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// Caret position in ed, saved when Down moves focus into the word list and restored by
        /// listWords_KeyDown on Enter.
        /// </summary>
        private int currentCursorPosition;

        /// <summary>
        /// Set by the LWin and RWin keys in ed_KeyDown and cleared when Win or Ctrl is released.
        /// While it is set, ed_KeyPress collects digits into tagNumber.
        /// </summary>
        private bool isAltDown = false;
        private string tagNumber = "";
        public bool shiftPressed = false;
        /// <summary>
        /// When Win or Ctrl is released and digits were collected, a tag pair is inserted. The
        /// number must appear in CommonPlugin.myMTForm.currentSectionTags; otherwise a warning
        /// naming the number is shown. tagNumber is emptied in both cases.
        /// </summary>
        private void ed_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey)
            {
                ctrlPressed = false;
                isAltDown = false;
                shiftPressed = true;
            }

            if ((e.KeyCode == Keys.LWin || e.KeyCode == Keys.RWin || e.KeyCode == Keys.ControlKey))
            {
                ctrlPressed = false;
                isAltDown = false;
                shiftPressed = false;

                if (tagNumber.Trim() != "")
                {
                    if (CommonPlugin.myMTForm.currentSectionTags.Contains("{" + tagNumber + "}"))
                    {
                        if (ed.SelectedText != "")
                        {
                            int curStart = ed.SelectionStart;
                            
                            // With a selection the pair wraps it: tagNumber "3" and the selection
                            // "word" give "{3}word{/3}". The text is then recoloured so the braces
                            // turn brown, and because CorrectColors leaves the caret at 0 the
                            // start of the old selection is restored.
                            string tmp = "{" + tagNumber + "}" + ed.SelectedText + "{/" + tagNumber + "}";
                            ed.SelectedText = tmp;
                            DumpTextToColorEditor();

                            CorrectColors();

                            ed.SelectionStart = curStart;
                            ed.SelectionLength = 0;
                        }
                        else
                        {
                            // Without a selection the pair is typed through SendKeys, so each
                            // character passes through ed's key handlers and braces get brown in
                            // ed_KeyPress. Braces are sent as {{} and {}} because SendKeys treats
                            // them as special. DoEvents pumps messages so the queued keys can be
                            // handled.
                            string addedTagText = "{" + tagNumber + "}{/" + tagNumber + "}";
                            
                            ed.SelectionColor = Color.Brown;
                            Application.DoEvents();
                            SendKeys.Send("{{}");
                            SendKeys.Send(tagNumber);
                            SendKeys.Send("{}}");
                            SendKeys.Send("{{}");
                            SendKeys.Send("/");
                            SendKeys.Send(tagNumber);
                            SendKeys.Send("{}}");
                            Application.DoEvents();
                            ed.SelectionColor = Color.Brown;
                            Application.DoEvents();
                            SendKeys.Send(" ");
                            ed.SelectionColor = Color.Brown;
                            int start = ed.SelectionStart;
                            // Find searches backwards for the typed pair and selects it, so it can
                            // be coloured brown before the caret is put back. A match at position
                            // 0 counts as not found here.
                            if (ed.Find(addedTagText, RichTextBoxFinds.Reverse) > 0)
                            {
                                ed.SelectionColor = Color.Brown;
                                ed.SelectionStart = start;
                                ed.SelectionLength = 0;
                            }

                            // Moves the caret back inside the pair. Example: tagNumber "12" types
                            // "{12}{/12} " (10 characters), and 4 + 2 = 6 steps left put the caret
                            // at 4, between "{12}" and "{/12}".
                            SendKeys.Send("{LEFT 4}");
                            SendKeys.Send("{LEFT " + tagNumber.Length.ToString() + "}");
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format(LocalizationEngine.LE.str("missing_tag"), tagNumber), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    tagNumber = "";
                }
               
            }
        }

        /// <summary>
        /// Uses the same boundary scan as ToUpper, but on ed_color, with space and brackets as
        /// separators and digits not, so "abc123" is one word. It selects the word in ed_color, for
        /// the caller to colour, and returns it, or "" when there is none.
        /// </summary>
        private string SelectWord()
        {
            int selectionStart = ed_color.SelectionStart;


            int curStart = selectionStart;
            int curEnd = selectionStart;

            string CHARS = "~`!@#$%^&*()_+=-;:'\"/?.>,<|/{}[] ";

            if (selectionStart >= 0)
            {
                int sWordStart = 0;
                char a = curStart > 0 ? ed_color.Text[--curStart] : ' '; 
                while (curStart > 0 && !(CHARS.Contains(a.ToString()) || a == ' ' || a == '\n')) 
                    a = ed_color.Text[--curStart];


                sWordStart = curStart + 1;
                if (sWordStart == 1)
                {
                    if (!CHARS.Contains(ed_color.Text[sWordStart - 1].ToString()))
                        sWordStart--;
                }
                a = curEnd < ed_color.Text.Length ? ed_color.Text[curEnd] : ' ';
                try
                {
                    while (curEnd < (ed_color.Text.Length) && !(CHARS.Contains(a.ToString()) || a == ' ' || a == '\n'))
                        a = ed_color.Text[++curEnd];
                }
                catch { }

                if (curStart <= selectionStart)
                {
                    string word = "";
                    string selWord = ed_color.Text.Substring(curStart, curEnd - curStart).Trim();
                        
                        word = selWord;

                        if (word.Length > 0)
                            if (CHARS.Contains(word[0].ToString()))
                                word = word.Substring(1);

                        ed_color.SelectionStart = sWordStart;
                        ed_color.SelectionLength = word.Length;
                        return word;
                }
            }
            return "";
        }

        /// <summary>
        /// Chooses a colour from the word's first character: a Latin letter gives NonCyrilicColor,
        /// a listed Cyrillic letter gives Green, a digit gives Blue, and anything else gives Black.
        /// Example: "42abc" is blue.
        /// </summary>
        private Color SetWordColor(string word)
        {
            if (word.Trim() == "")
                return Color.Black;

            string CHARS = "qwertyuioplkjhgfdsazxcvbnmQWERTYUIOPLKJHGFDSAZXCVBNM";
            string RU_CHARS= "ёйцукенгшщзхъфывапролджэячсмитьбюЁЙЦУКЕНГШЩЗХЪФЫВАПРОЛДЖЭЯЧСМИТЬБЮ";
            string num_chars = "1234567890";

            if (CHARS.Contains(word[0].ToString()))
            {
                return NonCyrilicColor;
            }
            else if (RU_CHARS.Contains(word[0].ToString()))
            {
                return Color.Green;
            }
            else if (num_chars.Contains(word[0].ToString()))
            {
                return Color.Blue;
            }
            else
            {
                return Color.Black;
            }
        }

        /// <summary>
        /// Colours are built in the hidden ed_color and then copied into ed with ed_color's font,
        /// which replaces ed's font, colours and caret; the caret ends at 0. This is how a size
        /// changed on ed_color reaches ed.
        /// </summary>
        public void CorrectColors()
        {
            string chars = "~`!@#$%^&*()_+=-;:'\"/?.>,<|/{}[] ";

            // Copied before the blank check, so a blank ed also empties ed_color. In that case the
            // method returns without touching ed's font or caret.
            ed_color.Text = ed.Text; 
            if (ed.Text.Trim() == "")
                return;

            ed_color.SuspendLayout();

            // Everything is black first, so separators and anything no word colour reaches stay
            // black.
            ed_color.SelectAll();
            ed_color.SelectionColor = Color.Black;
            ed_color.SelectionStart = 0;

            string tmp_ed_text = ed_color.Text;

            // Split keeps empty entries. For example, "ab, cd" gives ["ab", "", "cd"]: "ab" is
            // coloured and wordStart becomes 3; the empty entry matches at 3, SelectWord returns
            // "", and wordStart steps to 4; "cd" is then found at 4.
            string[] temp_words = tmp_ed_text.Split(chars.ToCharArray());

            int wordStart = 0;

            for (int i = 0; i < temp_words.Length; i++)
            {
                if (wordStart < tmp_ed_text.Length )
                {
                    int foundStart = tmp_ed_text.IndexOf(temp_words[i], wordStart);
                    if (foundStart != -1)
                    {
                        ed_color.SelectionStart = foundStart;
                        string word = SelectWord();
                        if (word != "")
                        {
                            ed_color.SelectionColor = SetWordColor(word);
                            // Moving past the word plus one separator makes the next IndexOf find
                            // a later occurrence, not an earlier copy of the same word.
                            wordStart = ed_color.SelectionStart + word.Length + 1;
                        }
                        else if (wordStart < tmp_ed_text.Length)
                            wordStart++;
                    }
                }
            }

            #region раскрашиваем теги
            // Tags {0} to {99} and their closing forms are coloured brown. Find selects each
            // match, and SelectionColor colours that selection. "{1}" does not match inside
            // "{12}", because the closing brace must follow.
            for (int i = 0; i < 100; i++)
            {
                string openTag = "{" + i.ToString() + "}";
                string colseTag = "{/" + i.ToString() + "}";

                int CurrentIndex = 0;
                int LastIndex = 0;

                LastIndex = ed_color.Find(openTag, CurrentIndex, RichTextBoxFinds.None);
                while (LastIndex >= 0)
                {
                    ed_color.SelectionColor = Color.Brown;
                    LastIndex = ed_color.Find(openTag, LastIndex + 1, RichTextBoxFinds.None);
                }

                CurrentIndex = 0;
                LastIndex = 0;

                LastIndex = ed_color.Find(colseTag, CurrentIndex, RichTextBoxFinds.None);
                while (LastIndex >= 0)
                {
                    ed_color.SelectionColor = Color.Brown;
                    LastIndex = ed_color.Find(colseTag, LastIndex + 1, RichTextBoxFinds.None);
                }
            }
            #endregion

            ed_color.ResumeLayout();
            // Mono's RichTextBox writes broken RTF for letters past Latin-1 and for braces, so
            // the colours go over character by character, with ed_color's font, not as RTF.
            ed.Font = ed_color.Font;
            ed.Text = ed_color.Text;
            // Copies each character's colour from ed_color to the same index in ed. This relies on
            // ed.Text having just been set to the same text.
            for (int i = 0; i < ed_color.TextLength; i++)
            {
                ed_color.Select(i, 1);
                ed.Select(i, 1);
                ed.SelectionColor = ed_color.SelectionColor;
            }
            ed.SelectionStart = 0;
            ed.SelectionLength = 0;
        }

        /// <summary>
        /// Copies ed's formatted content into ed_color as RTF. The tag insertion in ed_KeyUp calls
        /// it before CorrectColors, which then rebuilds ed_color from ed's plain text.
        /// </summary>
        public void DumpTextToColorEditor()
        {
            ed_color.Rtf = ed.Rtf;
        }

        /// <summary>
        /// One span for CorrectColorsOld to colour: its start, length, text and colour, with
        /// DarkGreen as the default.
        /// </summary>
        private class wordsParams
        {
            public int startPosition;
            public int length;
            public string word = "";
            public Color color = Color.DarkGreen;
        }
        /// <summary>
        /// Span list for CorrectColorsOld. It is rebuilt twice per call: once for words and once
        /// for tags.
        /// </summary>
        List<wordsParams> words;
        /// <summary>
        /// Colours in two passes. It first collects word spans: brown if the first or second
        /// character is a Latin letter, dark green otherwise. It then collects {0}–{99} tag spans
        /// in NonCyrilicColor. Unlike CorrectColors, it copies the result back to ed as RTF.
        /// </summary>
        public void CorrectColorsOld()
        {
            string chars = "~`!@#$%^&*()_+=-0987654321;:'\"/?.>,<|/{} ";
            
            ed_color.Text = ed.Text;
            ed_color.SuspendLayout();
            ed_color.SelectionStart = 0;
            ed_color.SelectionLength = ed_color.Text.Length;
            ed_color.SelectionColor = Color.DarkGreen;
            ed_color.Refresh();

            words = new List<wordsParams>();

            
            string[] temp_words = ed_color.Text.Split(chars.ToCharArray());

            int startPosition = 0;
            int toStartFrom = 0;
            for (int i = 0; i < temp_words.Length; i++)
            {
                try
                {
                    toStartFrom = ed_color.Text.IndexOf(temp_words[i], startPosition);
                    wordsParams temp_word = new wordsParams();
                    temp_word.word = temp_words[i];
                    temp_word.startPosition = toStartFrom;
                    temp_word.length = temp_words[i].Length;
                    // An empty split entry throws on word[0], and the catch skips it. Example:
                    // "(Hello" has '(' first and 'H' second, so it is brown.
                    char c = temp_word.word[0];
                    char c2 = " ".ToCharArray()[0];
                    if (temp_word.word.Length > 1)
                        c2 = temp_word.word[1];
                    if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') ||
                        (c2 >= 'A' && c2 <= 'Z') || (c2 >= 'a' && c2 <= 'z'))
                        temp_word.color = Color.Brown;
                    else
                        temp_word.color = Color.DarkGreen;

                    words.Add(temp_word);
                }
                catch (Exception)
                { }
            }

            foreach (wordsParams wp in words)
            {
                try
                {
                    ed_color.SelectionStart = wp.startPosition;
                    ed_color.SelectionLength = wp.length;
                    ed_color.SelectionColor = wp.color;
                }
                catch { }
            }

            ed_color.SelectionStart = 0;
            ed_color.SelectionLength = 0;
            ed_color.Refresh();

            words = new List<wordsParams>();
            
            #region раскрашиваем теги
            for (int i = 0; i < 100; i++)
            {
                string openTag = "{" + i.ToString() + "}";
                string colseTag = "{/" + i.ToString() + "}";

                int CurrentIndex = 0;
                int LastIndex = 0;

                LastIndex = ed_color.Text.IndexOf(openTag, CurrentIndex);
                while (LastIndex >= 0)
                {
                    wordsParams temp_word = new wordsParams();

                    temp_word.startPosition = LastIndex;
                    temp_word.length = openTag.Length;
                    temp_word.color = NonCyrilicColor;
                    temp_word.word = openTag;
                    
                    words.Add(temp_word);

                    LastIndex = ed_color.Text.IndexOf(openTag, LastIndex+1);
                }

                ed_color.SelectionStart = 0;
                ed_color.SelectionLength = 0;
                ed_color.Refresh();

                LastIndex = ed_color.Text.IndexOf(colseTag, CurrentIndex);
                while (LastIndex >= 0)
                {

                    wordsParams temp_word = new wordsParams();

                    temp_word.startPosition = LastIndex;
                    temp_word.length = colseTag.Length;
                    temp_word.color = NonCyrilicColor;
                    temp_word.word = colseTag;

                    words.Add(temp_word);

                    LastIndex = ed_color.Text.IndexOf(colseTag, LastIndex+1);
                }
            }

            foreach (wordsParams wp in words)
            {
                ed_color.SelectionStart = wp.startPosition;
                ed_color.SelectionLength = wp.length;
                ed_color.SelectionColor = wp.color;
            }

            ed_color.SelectionStart = 0;
            ed_color.SelectionLength = 0;
            ed_color.Refresh();
            #endregion

            ed_color.ResumeLayout();
            ed.Rtf = ed_color.Rtf;
            ed.SelectionStart = 0;
            ed.SelectionLength = 0;
        }

        /// <summary>
        /// Replaces ed's whole text with the stored translation and recolours it. A blank
        /// translation leaves ed unchanged.
        /// </summary>
        private void cmdShowTranslation_Click(object sender, EventArgs e)
        {
            if (_translation.Trim() == "")
                return;
            SetEditorsText(_translation);
        }

        private void splitContainer1_Panel1_Resize(object sender, EventArgs e)
        {
            resize_editor_panels();
        }

        /// <summary>
        /// Splits groupBox1's height between the two original boxes, with label2 as a divider and
        /// the arrow just above it. Example: height 115 gives 115 / 2 - 2 - 5 = 50 for each box,
        /// then 48 for ed_original_1. label2.Top becomes 50 + 1 + 11 = 62, ed_original_1.Top 63,
        /// and the arrow's Top 62 - 16 - 1 = 45.
        /// </summary>
        private void resize_editor_panels()
        {
            try
            {
                ed_original_1.Height = ed_original_2.Height = (groupBox1.Height) / 2 - label2.Height - 5;
                ed_original_1.Height = ed_original_1.Height - 2;

                label2.Top = ed_original_2.Height + 1 + ed_original_2.Top;
                ed_original_1.Top = label2.Top + 1;
                cmdShowTranslation.Top = label2.Top - cmdShowTranslation.Height - 1;
            }
            catch { }
        }

        private void MyTextBox_Load(object sender, EventArgs e)
        {
            resize_editor_panels();
        }

        private void MyTextBox_DockChanged(object sender, EventArgs e)
        {
            resize_editor_panels();
        }

        private void MyTextBox_Paint(object sender, PaintEventArgs e)
        {
        }

        private void MyTextBox_Resize(object sender, EventArgs e)
        {
            resize_editor_panels();
        }



        /// <summary>
        /// Shared by both original boxes and handles a subset of ed's shortcuts. It does not call
        /// TidyTags or touch the popup. Numeric plus and minus resize the focused box only while
        /// Ctrl is held, and Ctrl+N sends that box's selection.
        /// </summary>
        private void ed_original_1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey)
            {
                ctrlPressed = true;
                return;
            }

            if (e.KeyCode == Keys.Down)
            {
                GoDown();
                return;
            }

            if (e.KeyCode == Keys.Up)
            {
                GoUp();
                return;
            }

            if (e.KeyCode == Keys.Enter)
            {
                if (ctrlPressed == true)
                    e.SuppressKeyPress = true;

                GoEnter();
                return;
            }

            if (e.KeyCode == Keys.N)
            {
                AddSegment_1();
                return;
            }

            if (e.KeyCode == Keys.F5)
            {
                InsertText("F5");
                return;
            }

            if (e.KeyCode == Keys.F6)
            {
                InsertText("F6");
                return;
            }

            if (e.KeyCode == Keys.F7)
            {
                InsertText("F7");
                return;
            }

            if (e.KeyCode == Keys.F11)
            {
                InsertText("F11");
                return;
            }

            if (e.KeyCode == Keys.F12)
            {
                InsertText("F12");
                return;
            }

            if (e.KeyCode == Keys.S)
            {
                SaveText();
                return;
            }

            if (e.KeyCode == Keys.G)
            {
                FindInGoogle();
                return;
            }

            if (e.KeyCode == Keys.Add)
            {
                IncreaseFontSize_1();
            }

            if (e.KeyCode == Keys.Subtract)
            {
                DescreaseFontSize_1();
            }
        }


        #region свойства

        /// <summary>
        /// Returns ed's selected text, which is empty when nothing is selected.
        /// </summary>
        public string GetSelectedText()
        {
            return ed.SelectedText;
        }

        /// <summary>
        /// Replaces ed's selection with the given text, without recolouring; CorrectColors must be
        /// called separately for tag and word colours.
        /// </summary>
        public void SetSelectedText(string replacement)
        {
            ed.SelectedText = replacement;
        }

        #endregion


    }



}
