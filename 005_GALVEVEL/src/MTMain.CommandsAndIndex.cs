/*
 * Runs the section grid's user commands and maintains the full-text index used to find similar
 * sections. ExecuteCommand maps command strings to the methods below, which read and write grid
 * cells by column number: 0 holds the original text, 2 the translation, 8 a word count, 9 a colour
 * mark and 10 a note. CheckForIndex builds an index folder beside a project through PrepareIndex
 * when none exists and registers it in indices under an ID. For an ID other than "0" it also opens
 * and upgrades that project's SQLite database. FindSegmentsByIndex then tokenizes query text by
 * source language and searches the registered index.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using System.IO;
using System.Data.SQLite;
using DevExpress.XtraTreeList.Nodes;

namespace GALVEVEL
{
    public partial class MTMain : DockContent
    {
        /// <summary>
        /// Exports the current project to an output file chosen in a dialog. The format comes from
        /// CommonPlugin.fileFormat, and the matching filter class gets the project file, its folder
        /// and the progress form's label and bar.
        /// </summary>
        private void OpenMaket()
        {
            // With no format set yet, the format is the project file's extension without the dot;
            // for example "C:\work\doc.docx" gives "docx".
            if (CommonPlugin.fileFormat == "")
            {
                CommonPlugin.fileFormat = Path.GetExtension(this._CurrentWordFileName);
                CommonPlugin.fileFormat = CommonPlugin.fileFormat.Replace(".", "");
            }

            TranslatedFileFormation frm = new TranslatedFileFormation();
            frm.ShowDialog();
            // A null Tag means the dialog closed without choosing an output, so nothing is saved
            // or exported.
            if (frm.Tag == null)
            {
                return;
            }

            string outputFileName = frm.Tag.ToString();

            //docxml
            if (CommonPlugin.fileFormat == "docxml")
            {
                // SaveMT runs before every export so the filter reads the project with the grid's
                // latest edits; the progress form is shown non-topmost and closed once ExportFile
                // returns.
                SaveMT();
                ProgressForm frmP = new ProgressForm();
                frmP.TopMost = false;
                frmP.Show();
                Filter_docx_ext tr = new Filter_docx_ext(_CurrentWordFileName, System.IO.Path.GetDirectoryName(_CurrentWordFileName), frmP.lblStatus, frmP.progressBar1);
                tr.ExportFile(outputFileName);
                frmP.Close();
            }
            else if (CommonPlugin.fileFormat == "simplexml")
            {
                SaveMT();
                ProgressForm frmP = new ProgressForm();
                frmP.TopMost = false;
                frmP.Show();
                Filter_SimpleXML tr = new Filter_SimpleXML(_CurrentWordFileName, System.IO.Path.GetDirectoryName(_CurrentWordFileName), frmP.lblStatus, frmP.progressBar1);
                tr.ExportFile(outputFileName);
                frmP.Close();

            }
            // The FilterItems lookup below still runs after the docxml and simplexml branches. The
            // first entry whose Files_extensions Contains the format wins, and a format with no
            // entry exports nothing further.
            string fileExt = CommonPlugin.fileFormat;

            FilterItem curFilter = null;
            for (int i = 0; i < FilterItems.Count; i++)
            {
                if (FilterItems[i].Files_extensions.Contains(fileExt))
                {
                    curFilter = FilterItems[i];
                    break;
                }
            }

            if (curFilter != null)
            {
                // Only "openxml" and "opendocument" filters export here, each also receiving the
                // entry's filterFileParams; any other use_filter value is ignored.
                switch (curFilter.use_filter)
                {
                    case "openxml":
                                    SaveMT();
                                    ProgressForm frmP1 = new ProgressForm();
                                    frmP1.TopMost = false;
                                    frmP1.Show();
                                    Filter_openxml tr1 = new Filter_openxml(_CurrentWordFileName, System.IO.Path.GetDirectoryName(_CurrentWordFileName), curFilter.filterFileParams, frmP1.lblStatus, frmP1.progressBar1);
                                    tr1.ExportFile(outputFileName);
                                    frmP1.Close();
                        break;
                    case "opendocument":
                                        SaveMT();
                                        ProgressForm frmP2 = new ProgressForm();
                                        frmP2.TopMost = false;
                                        frmP2.Show();
                                        Filter_opendocument tr2 = new Filter_opendocument(_CurrentWordFileName, System.IO.Path.GetDirectoryName(_CurrentWordFileName), curFilter.filterFileParams, frmP2.lblStatus, frmP2.progressBar1);
                                        tr2.ExportFile(outputFileName);
                                        frmP2.Close();
                        break;
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Opens the spell-check dialog modally; control returns only when it closes.
        /// </summary>
        private void Orfography()
        {
            
            SpellCheck frm = new SpellCheck();
            frm.ShowDialog();
        }


        /// <summary>
        /// Sending Escape to an open in-place editor closes it (discarding its pending edit) before
        /// the copy helper works on the node values.
        /// </summary>
        private void CopyER()
        {
            if (sectionsList.ActiveEditor != null)
            {
                sectionsList.ActiveEditor.SendKey(new KeyPressEventArgs((char)Keys.Escape));
            }
            CopySectionEN2Rus();
        }


        /// <summary>
        /// Same editor-closing step as CopyER, followed by the tag copy.
        /// </summary>
        private void CopyERTags()
        {
            if (sectionsList.ActiveEditor != null)
            {
                sectionsList.ActiveEditor.SendKey(new KeyPressEventArgs((char)Keys.Escape));
            }
            CopyTagsEN2Rus();
        }

        /// <summary>
        /// Same editor-closing step as CopyER, followed by the text-with-tags copy.
        /// </summary>
        private void CopyERtextWithTags()
        {
            if (sectionsList.ActiveEditor != null)
            {
                sectionsList.ActiveEditor.SendKey(new KeyPressEventArgs((char)Keys.Escape));
            }
            CopyTextWithTagsEN2Rus();
        }

        /// <summary>
        /// Applies the column-display choice in toolStripComboBox_ShowColumns. Index 0 puts grid
        /// columns 1 and 3 back at visible positions 1 and 3, and index 1 sets their VisibleIndex
        /// to -1, which hides them. Any other index changes nothing but settings are still saved.
        /// </summary>
        private void ShowColumns()
        {
            switch (toolStripComboBox_ShowColumns.SelectedIndex)
            {
                case 0:
                    sectionsList.Columns[1].VisibleIndex = 1;
                    sectionsList.Columns[3].VisibleIndex = 3;                    
                    break;
                case 1:
                    sectionsList.Columns[1].VisibleIndex = -1;
                    sectionsList.Columns[3].VisibleIndex = -1;
                    break;
            }
            SaveSettings();
        }


        /// <summary>
        /// Same as ShowColumns, but the index comes from the caller and is also written into the
        /// combo box so the toolbar matches the grid; settings are saved even for an index other
        /// than 0 or 1.
        /// </summary>
        private void ShowColumnsEx(int indx)
        {
            switch (indx)
            {
                case 0:
                    toolStripComboBox_ShowColumns.SelectedIndex = indx;
                    sectionsList.Columns[1].VisibleIndex = 1;
                    sectionsList.Columns[3].VisibleIndex = 3;
                    break;
                case 1:
                    toolStripComboBox_ShowColumns.SelectedIndex = indx;
                    sectionsList.Columns[1].VisibleIndex = -1;
                    sectionsList.Columns[3].VisibleIndex = -1;
                    break;
            }
            SaveSettings();
        }

        /// <summary>
        /// Sets the grid row font from toolStripComboBox_Font: index 0 uses Tahoma 8.25, index 1
        /// uses Tahoma at the FontLargeSize app setting.
        /// </summary>
        public void SetFonts()
        {
            string Font_Large = System.Configuration.ConfigurationManager.AppSettings["FontLargeSize"];
            float Font_Large_Size = 9.25f;
            // A missing or blank setting falls back to "9,25", written with a comma.
            if (Font_Large == null) { Font_Large = "9,25"; }
            if (Font_Large.Trim() == "") { Font_Large = "9,25"; }
            bool fError = false;
            // The size is parsed with the current culture first. Only if that throws is each comma
            // replaced by a dot and parsing retried. If the retry also fails, the size stays at
            // the 9.25 initial value.
            try
            {
                Font_Large_Size = float.Parse(Font_Large);
            }
            catch
            {
                fError = true;
                Font_Large = Font_Large.Replace(",", ".");
            }

            if (fError)
            {
                try
                {
                    Font_Large_Size = float.Parse(Font_Large);
                }
                catch
                {
                }
            }




            switch (toolStripComboBox_Font.SelectedIndex)
            {
                case 0:
                    sectionsList.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 8.25F);
                    break;
                case 1:
                    sectionsList.Appearance.Row.Font = new System.Drawing.Font("Tahoma", Font_Large_Size);
                    break;
            } 
            // Saving after every font change keeps the stored settings in step with the toolbar.
            SaveSettings();
        }

        /// <summary>
        /// Same parsing as SetFonts, but the index comes from the caller and is also written into
        /// toolStripComboBox_Font; an index other than 0 or 1 leaves the font unchanged.
        /// </summary>
        private void SetFontsEx(int indx)
        {
            string Font_Large = System.Configuration.ConfigurationManager.AppSettings["FontLargeSize"];
            float Font_Large_Size = 9.25f;
            if (Font_Large == null) { Font_Large = "9,25"; }
            if (Font_Large.Trim() == "") { Font_Large = "9,25"; }
            bool fError = false;
            try
            {
                Font_Large_Size = float.Parse(Font_Large);
            }
            catch
            {
                fError = true;
                Font_Large = Font_Large.Replace(",", ".");
            }

            if (fError)
            {
                try
                {
                    Font_Large_Size = float.Parse(Font_Large);
                }
                catch
                {
                }
            }


            switch (indx)
            {
                case 0:
                    toolStripComboBox_Font.SelectedIndex = indx;
                    sectionsList.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 8.25F);
                    break;
                case 1:
                    toolStripComboBox_Font.SelectedIndex = indx;
                    sectionsList.Appearance.Row.Font = new System.Drawing.Font("Tahoma", Font_Large_Size);
                    break;
            }            
            SaveSettings();
        }


        
        /// <summary>
        /// Entry point for host commands by name. Each case calls one method, and an unrecognised
        /// string does nothing.
        /// </summary>
        public void ExecuteCommand(string command)
        {
            switch (command)
            {
                case "translate_promt":
                    {
                        TranslatePromt();
                        break;
                    }
                case "copy_segments":
                    {
                        CopySegments();
                        break;
                    }
                case "copy_segments_tags":
                    {
                        CopySegmentsWithTags();
                        break;
                    }
                case "translate":
                    {
                        Translate();
                        break;
                    }

                case "goto_document":
                    {
                        GoTo_Document();
                        break;
                    }
                case "save":
                    {
                        // The window layout is saved before the project data.
                        SaveWindowsLayout();
                        SaveMT();
                        break;
                    }

                case "concate_section":
                    {
                        ConcateSection();
                        break;
                    }

                case "split_section":
                    {
                        SplitSection();
                        break;
                    }

                case "remove_section":
                    {
                        RemoveSection();
                        break;
                    }

                case "open_original":
                    {
                        OpenOriginal();
                        break;
                    }
                case "open_maket":
                    {
                        OpenMaket();
                        break;
                    }
                case "orfography":
                    {
                        Orfography();
                        break;
                    }
                case "copy_er":
                    {
                        CopyER();
                        break;
                    }

                case "copy_er_tags":
                    {
                        CopyERTags();
                        break;
                    }
                case "copy_er_text_tags":
                    {
                        CopyERtextWithTags();
                        break;
                    }
                case "show_columns":
                    {
                        ShowColumns();
                        break;
                    }
                case "show_columns_0":
                    {
                        ShowColumnsEx(0);
                        break;
                    }
                case "show_columns_1":
                    {
                        ShowColumnsEx(1);
                        break;
                    }
                case "set_fonts":
                    {
                        SetFonts();
                        break;
                    }
                case "set_fonts_0":
                    {
                        SetFontsEx(0);
                        break;
                    }
                case "set_fonts_1":
                    {
                        SetFontsEx(1);
                        break;
                    }
                case "set_autoexpand_true":
                    {
                        // Index 0 turns auto-expand on and index 1 turns it off.
                        toolStripComboBox_AutoExpandSubSections.SelectedIndex=0;
                        break;
                    }
                case "set_autoexpand_false":
                    {
                        toolStripComboBox_AutoExpandSubSections.SelectedIndex = 1;
                        break;
                    }

            }
        }

        /// <summary>
        /// Merges the first selected section into the one above it after a Yes/No confirmation,
        /// then deletes the selected node. Nothing happens when there is no selection or the
        /// selected node is the first at its level.
        /// </summary>
        private void ConcateSection()
        {
            if (sectionsList.Selection.Count==0)
            {
                return;
            }

            if (SectionsList.Selection[0].PrevNode == null)
            {
                return;
            }

            if (MessageBox.Show(LocalizationEngine.LE.str("sure_concat_sections"), LocalizationEngine.LE.str("concation_sections"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }            

            // Line breaks are stripped from the previous node's text before a space and the
            // selected text are appended; for example "Hello\r\n" and "world" become "Hello
            // world". The same join is done for the translation in column 2.
            string sPrev = SectionsList.Selection[0].PrevNode.GetValue(0).ToString().Replace("\r\n", "");
            string sNext = SectionsList.Selection[0].GetValue(0).ToString();
            // Column 8 is read as an integer on both nodes and the sum is stored on the previous
            // node; for example 4 and 3 give 7.
            int wordsCount = int.Parse(SectionsList.Selection[0].GetValue(8).ToString());
            SectionsList.Selection[0].PrevNode.SetValue(0, sPrev + " " + sNext);
            SectionsList.Selection[0].PrevNode.SetValue(8, wordsCount + int.Parse(SectionsList.Selection[0].PrevNode.GetValue(8).ToString()));

            sPrev = SectionsList.Selection[0].PrevNode.GetValue(2).ToString().Replace("\r\n", "");
            sNext = SectionsList.Selection[0].GetValue(2).ToString();
            SectionsList.Selection[0].PrevNode.SetValue(2, sPrev + " " + sNext);

            // Focus moves to the previous node before the selected node is removed, so the grid
            // keeps a valid focused row.
            TreeListNode node = sectionsList.Selection[0];

            SectionsList.SetFocusedNode(node.PrevNode);
            sectionsList.Nodes.Remove(node);            
        }

        /// <summary>
        /// Opens the split dialog on the first selected node; the split itself happens inside that
        /// dialog.
        /// </summary>
        private void SplitSection()
        {
            if (sectionsList.Selection.Count == 0)
            {
                return;
            }            
            SplitSections frmSplit = new SplitSections(SectionsList.Selection[0]);
            frmSplit.ShowDialog();
        }


        /// <summary>
        /// Fills the selected section's translation from the pre-translation and substitution
        /// steps. pasteMode is written into the user-segments pasting combo for the duration of the
        /// call and the earlier index is put back at the end.
        /// </summary>
        private void _CopySegments(int pasteMode)
        {
            // An existing non-empty translation is replaced only after confirmation; answering No
            // returns before the pasting combo is touched, so there is nothing to restore.
            if (sectionsList.Selection[0].GetValue(2) != null && sectionsList.Selection[0].GetValue(2).ToString() != "")
            {
                if (MessageBox.Show(LocalizationEngine.LE.str("sure_replace_translation_2"), LocalizationEngine.LE.str("mess"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                sectionsList.Selection[0].SetValue(2, "");
                if (CommonPlugin.extendedEditor != null)
                {
                    CommonPlugin.extendedEditor.ShowCurrentTranslation("");
                }
                
            }

            int saveMethod = CommonPlugin.userSegments.comboPasting.SelectedIndex;
            
            CommonPlugin.userSegments.comboPasting.SelectedIndex = pasteMode;

            object obj = sectionsList.Selection[0].GetValue(0);            
            // Column 1 of the section is cleared before the new translation is built.
            sectionsList.Selection[0].SetValue(1, "");
            // A section with no original text still goes through ShowUserSegments, but with an
            // empty string, and column 2 is not written.
            if (obj == null)
            {
                ShowUserSegments("", sectionsList.Selection[0]);
            }
            else
            {
                // PRETRANSLATION/////////////
                string current_text = obj.ToString();
                // PreTranslate supplies the starting text. SegmentsSubstitutionOrder 0 applies
                // regex templates before user segments; any other value applies user segments
                // first, and each step receives the other's output.
                string current_translation = "";                
                current_translation = PreTranslate(current_text, sectionsList.Selection[0]);                

                // REGEXP TEMPLATES /////////////////////
                if (CommonPlugin.SegmentsSubstitutionOrder == 0)
                {
                    current_translation = ApplyRegexTemplates(current_translation, sectionsList.Selection[0]);
                    current_translation = ShowUserSegments(current_translation, sectionsList.Selection[0]);
                }
                else
                {
                    current_translation = ShowUserSegments(current_translation, sectionsList.Selection[0]);
                    current_translation = ApplyRegexTemplates(current_translation, sectionsList.Selection[0]);
                }

                

                // The result is written to column 2 and mirrored to the extended editor when one
                // is open.
                sectionsList.Selection[0].SetValue(2, current_translation);
                if (CommonPlugin.extendedEditor != null) {
                    CommonPlugin.extendedEditor.ShowCurrentTranslation(current_translation);
                }
            }
            // Restores the pasting mode that was active before this call.
            CommonPlugin.userSegments.comboPasting.SelectedIndex = saveMethod;
        }

        private void CopySegments()
        {
            // Runs the segment copy with pasting index 2.
            _CopySegments(2);
        }

        private void CopySegmentsWithTags()
        {
            // Runs the segment copy with pasting index 3.
            _CopySegments(3);
        }


        private void MTMain_Activated(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Moves focus to the next sibling node. With auto-expand on, nodes whose column 9 holds
        /// "2" (the value the green colour command stores) are skipped. The first node with a null
        /// or other value gets focus, and focus stays where it is if no such node follows.
        /// </summary>
        public void MoveDown()
        {
            if (bAutoExpandSubSections)
            {
                bool fFoundExpanded = false;
                // The loop advances only in the skip branch; finding a target sets the flag and
                // the check below ends the loop.
                TreeListNode nod = SectionsList.Selection[0].NextNode;
                while (nod != null)
                {
                    object obj = nod.GetValue(9);
                    if (obj == null)
                    {
                        SectionsList.SetFocusedNode(nod);
                        fFoundExpanded = true;
                    }
                    else
                    {
                        if (obj.ToString() != "2")
                        {
                            SectionsList.SetFocusedNode(nod);
                            fFoundExpanded = true;
                        }
                        else
                        {

                            nod = nod.NextNode;
                        }
                    }



                    if (fFoundExpanded)
                    {
                        break;
                    }
                }


            }
            else
            {
                // Without auto-expand, focus simply moves to the next sibling when there is one.
                if (SectionsList.Selection[0].NextNode != null)
                {
                    SectionsList.SetFocusedNode(SectionsList.Selection[0].NextNode);
                }
            }
        }

        /// <summary>
        /// Moves focus to the previous sibling; at the first node focus does not move.
        /// </summary>
        public void MoveUp()
        {
            if (SectionsList.Selection[0].PrevNode != null)
            {
                SectionsList.SetFocusedNode(SectionsList.Selection[0].PrevNode);
            }
        }

        /// <summary>
        /// Shows the dictionary helper for the current section's original text. A live helper is
        /// reused; otherwise a new one is created and docked as a document.
        /// </summary>
        public void ShowHelp()
        {
            if (CommonPlugin.SHelper != null && !CommonPlugin.SHelper.IsDisposed)
            {
                CommonPlugin.SHelper.Show();
                CommonPlugin.SHelper.AnalizeThis(CommonPlugin.CurrentSectionOriginalText);
            }
            else
            {
                // A disposed helper is closed with errors ignored and the reference is cleared
                // before a new helper is built. A null reference goes straight to creation.
                if (CommonPlugin.SHelper != null && CommonPlugin.SHelper.IsDisposed)
                {
                    try
                    {
                        CommonPlugin.SHelper.Close();
                    }
                    catch { };
                    CommonPlugin.SHelper = null;
                }
                
                CommonPlugin.SHelper = new SentenceHelper();
                CommonPlugin.SHelper.TabText = LocalizationEngine.LE.str("work_with_dictionaries");
                CommonPlugin.SHelper.Show(CommonPlugin.galvevel.dockPanel1, WeifenLuo.WinFormsUI.DockState.Document);
                CommonPlugin.SHelper.AnalizeThis(CommonPlugin.CurrentSectionOriginalText);
            }

        }

        /// <summary>
        /// Stores a translation and colour mark on the selected section, then passes the original
        /// (column 0), the new translation and column 4 to ChangeOtherSimilarNodes.
        /// </summary>
        public void SetCurrentTranslation(string currentTranslation, string ColorIndex)
        {
            try
            {
                // Every CR and LF is removed and a single "\r\n" is appended; for example "a\r\nb"
                // is stored as "ab\r\n".
                currentTranslation = currentTranslation.Replace("\n", "");
                currentTranslation = currentTranslation.Replace("\r", "");
                currentTranslation += "\r\n";
                
                SectionsList.Selection[0].SetValue(2, currentTranslation); // translation
                SectionsList.Selection[0].SetValue(9, ColorIndex); // color        
                // Any exception in the block is swallowed, so a failure partway leaves the cells
                // already set in place.
                ChangeOtherSimilarNodes(SectionsList.Selection[0].GetValue(0).ToString(), SectionsList.Selection[0].GetValue(2).ToString(), SectionsList.Selection[0].GetValue(4).ToString());
            }
            catch { }
        }

        /// <summary>
        /// Reads or writes the note in column 10 of the first selected section; a null cell reads
        /// as an empty string. A selection must exist.
        /// </summary>
        public string SelectedSectionNote
        {
            get
            {
                if (sectionsList.Selection[0].GetValue(10) != null) {
                    return sectionsList.Selection[0].GetValue(10).ToString();
                }
                return "";
            }
            set
            {
                sectionsList.Selection[0].SetValue(10, value);
            }
        }

        /// <summary>
        /// Finds section IDs in the index registered under indexID whose text is similar to the
        /// given text. On entry maxFound is the minimum score a hit needs. On return it holds the
        /// highest accepted score, or 0 when nothing passes or no IndexParam is found. Returns null
        /// when bHasIndex is false, without changing maxFound.
        /// </summary>
        public List<string> FindSegmentsByIndex(string text, string indexID, ref float maxFound)
        {
            if (!bHasIndex)
            {
                return null;
            }
            // The threshold is copied before maxFound is reset to 0 for output.
            float MinFoundInitial = maxFound;
            List<string> results = new List<string>();
            IndexParam indpar = (IndexParam) indices[indexID];
            string stemmed_id = "";

            maxFound = 0f;
            
            if (indpar!=null) {
                // The query text goes through the same language-specific tokenizing used when
                // indexing, and matches of CommonPlugin.delims become spaces before a similarity
                // query on the original_text field is built.
                string tokenized = TokenizeSentenceAndConcate(text);
                tokenized = System.Text.RegularExpressions.Regex.Replace(tokenized, CommonPlugin.delims, " ");
                Lucene.Net.Search.Query q = Similarity.Net.SimilarityQueries.FormSimilarQuery(tokenized, analyzer, "original_text", null);
                Lucene.Net.Search.Hits hits = indpar.isearcher.Search(q);

                float maxFoundLocal = 0.0f;

                for (int i = 0; i < hits.Length(); i++)
                {
                    // For example, with a threshold of 0.5 and hit scores 0.9, 0.6 and 0.3, two
                    // section IDs are returned and maxFound becomes 0.9.
                    if (hits.Score(i) >= MinFoundInitial)
                    {
                        if (hits.Score(i) > maxFoundLocal)
                        {
                            maxFoundLocal = hits.Score(i);
                        }
                        Lucene.Net.Documents.Document doc = hits.Doc(i);
                        // section_id can be read from a hit because it is stored in the index; the
                        // original_text field is searchable but not stored.
                        stemmed_id = doc.Get("section_id");
                        results.Add(stemmed_id);
                    }
                }

                maxFound = maxFoundLocal;
            }
            return results;
        }

        /// <summary>
        /// Splits on single spaces, stems each word and joins the results with one space. A word
        /// whose stemming throws is dropped. Empty pieces from repeated spaces are also passed to
        /// the stemmer.
        /// </summary>
        private string Stem(string sentense)
        {
            string[] words = sentense.Split(" ".ToCharArray());
            string final = "";
            for (int i = 0; i < words.Length; i++)
            {
                try
                {
                    final += " " + stemmer.stem(words[i]);
                }
                catch { 
                }
            }
            return final.Trim();
        }

        

        /// <summary>
        /// Runs the text through the shared analyzer for the original_text field and joins the
        /// produced terms with single spaces.
        /// </summary>
        private string tokenizeOther(string sentence)
        {
            string _out = "";            
            Lucene.Net.Analysis.TokenStream stream = analyzer.TokenStream("original_text", new StringReader(sentence));
            Lucene.Net.Analysis.Token t = stream.Next();
            while (t != null)
            {
                _out += " "+t.TermText();
                t = stream.Next();
            }
            return _out.Trim();
        }

        /// <summary>
        /// Passes the whole sentence to the Russian stemmer using the Unicode Russian character
        /// set.
        /// </summary>
        private string tokenizeRussian(string sentence)
        {
            string result = Monodoc.Lucene.Net.Analysis.RU.RussianStemmer.Stem(sentence, Monodoc.Lucene.Net.Analysis.RU.RussianCharsets.UnicodeRussian);
            return result;
        }

        /// <summary>
        /// Tokenizes with the OpenNLP English tokenizer and stems each token. The result has a
        /// space after every token, so it ends with a trailing space.
        /// </summary>
        private string tokenizeEnglish(string sentence)
        {
            // The tokenizer is built from EnglishTok.nbin under mModelPath on first use and kept
            // in mTokenizer for later calls.
            if (mTokenizer==null)
            {
                mTokenizer = new OpenNLP.Tools.Tokenize.EnglishMaximumEntropyTokenizer(mModelPath + "EnglishTok.nbin");
                mTokenizer.AlphaNumericOptimization = true;
            }

            string final = "";
            string[] tokens = mTokenizer.Tokenize(sentence);
            for (int ti = 0; ti < tokens.Length; ti++)
            {
                final = final + stemmer.stem(tokens[ti]) + " ";
            }
            return final;
        }

        /// <summary>
        /// Chooses the tokenizer for LanguagePairs.sourceLanguage. English and Russian have their
        /// own paths, other built-in languages use the analyzer, and any other language gets the
        /// sentence back unchanged.
        /// </summary>
        private string TokenizeSentenceAndConcate(string sentence)
        {            
            string final = "";
            switch (LanguagePairs.sourceLanguage) 
            {               
                case "English":
                    final = tokenizeEnglish(sentence);
                    break;
                case "Russian":
                    final = tokenizeRussian(sentence);
                    break;
                default:
                    if (LanguagePairs.BiltInLanguages.Contains(LanguagePairs.sourceLanguage))
                    {
                        final = tokenizeOther(sentence);
                    }
                    else
                    {
                        final = sentence;
                    }
                    break;
            }            
            return final;
        }

        /// <summary>
        /// Makes sure a Lucene index exists in an "index" folder beside the project file, registers
        /// it in indices under indexID and records the result. ID "0" sets bHasIndex; any other ID
        /// is treated as an attached project whose database connection is then stored in
        /// attached_mt_connections.
        /// </summary>
        private void CheckForIndex(string projectName, string indexID)
        {
            string indexPath = Path.GetDirectoryName(projectName) + "\\index";

            bool fTwoDbs = false;

            if (!Directory.Exists(indexPath))
            {
                
                // The progress field must be set before PrepareIndex runs, because PrepareIndex
                // drives its progress bar.
                progress = new ProgressForm();
                progress.Show();
                if (indexID == "0")
                {
                    progress.lblStatus.Text = LocalizationEngine.LE.str("reindexing_1");
                }
                else
                {
                    progress.lblStatus.Text = LocalizationEngine.LE.str("reindexing_2");
                }
                
                Application.DoEvents();

                // PrepareIndex opens the file as a SQLite database, so the ".mt" extension is
                // added when missing; the index folder path was taken before this and is the same
                // either way.
                if (Path.GetExtension(projectName) != ".mt")
                {
                    projectName = projectName + ".mt";
                }
                
                PrepareIndex(projectName);

                // If the folder still does not exist after PrepareIndex, no IndexParam is
                // registered: for ID "0" bHasIndex becomes false, and for other IDs no connection
                // is opened.
                if (!Directory.Exists(indexPath))
                {
                    if (indexID == "0")
                    {
                        this.bHasIndex = false;
                    }
                    else 
                    {
                        fTwoDbs = false; 
                    }
                }
                else 
                {
                    IndexParam indp = new IndexParam(indexPath, indexID);                    
                    indices.Add(indexID, indp);

                    if (indexID == "0")
                    {
                        this.bHasIndex = true;
                    }
                    else
                    {
                        fTwoDbs = true;
                    }

                    
                }
                progress.Close();
            }
            else
            {                               
                // An existing folder is registered without rebuilding, whatever its contents.
                IndexParam indp = new IndexParam(indexPath, indexID);                
                indices.Add(indexID, indp);
                if (indexID == "0")
                {
                    this.bHasIndex = true;
                }
                else
                {
                    fTwoDbs = true;
                }
            }
            
            // Attached projects get their database checked and kept open; the extension is added
            // here too because this point is also reached when the index folder already existed.
            if (fTwoDbs)
            {
                if (Path.GetExtension(projectName) != ".mt") { projectName = projectName + ".mt"; }
                attached_mt_connections.Add(indexID, CheckVersion_of_DB_of_Attached_MT_and_return_connection(projectName));
            }
        }


        /// <summary>
        /// Opens the project database and returns the open connection to the caller, which keeps
        /// it. Before returning it adds the section_paragraph_XML and section_length columns if the
        /// sections table lacks them.
        /// </summary>
        private SQLiteConnection CheckVersion_of_DB_of_Attached_MT_and_return_connection(string mt_file)
        {
            SQLiteConnection outconn = new SQLiteConnection("Data Source=" + mt_file);
            outconn.Open();


            using (SQLiteCommand command = new SQLiteCommand(outconn))
            {
                // One row is read only so the DataSet learns which columns the sections table has.
                command.CommandText = "select * from sections order by id limit 1";
                SQLiteDataAdapter adapter = new SQLiteDataAdapter();
                DataSet ds = new DataSet();
                adapter.SelectCommand = command;
                adapter.Fill(ds, "sections");
                if (!ds.Tables["sections"].Columns.Contains("section_paragraph_XML"))
                {
                    command.CommandText = "ALTER TABLE sections ADD COLUMN section_paragraph_XML varchar";
                    command.ExecuteNonQuery();
                }

                // Adding section_length also fills it with the length of section_original for
                // existing rows and creates the len_sections index on it, all while a progress
                // form is shown.
                if (!ds.Tables["sections"].Columns.Contains("section_length"))
                {
                    ProgressForm frmEx = new ProgressForm();
                    
                    frmEx.lblStatus.Text = string.Format(LocalizationEngine.LE.str("changing_db"), currentDbVersion.ToString());
                    frmEx.Show();
                    Application.DoEvents();

                    command.CommandText = "ALTER TABLE sections ADD COLUMN section_length int";
                    command.ExecuteNonQuery();
                    command.CommandText = "update sections set section_length = length(section_original)";
                    command.ExecuteNonQuery();
                    command.CommandText = "CREATE INDEX len_sections ON sections (section_length)";
                    command.ExecuteNonQuery();

                    frmEx.Close();
                }
            }
            return outconn;
        }

        /// <summary>
        /// Builds a new index for a project database. It returns at once when the index folder
        /// already exists, so it never adds to or rebuilds an existing index. Reads the progress
        /// field, which must already hold a shown form.
        /// </summary>
        private void PrepareIndex(string mt_file)
        {
            string indexPath = Path.GetDirectoryName(mt_file) + "\\index";
            if (!Directory.Exists(indexPath))
            {
                Directory.CreateDirectory(indexPath);
            }
            else
            {      
                return;
            }

            // The true arguments create a fresh store and a new index in the just-created folder.
            Lucene.Net.Store.FSDirectory dir = Lucene.Net.Store.FSDirectory.GetDirectory(indexPath, true);

            Lucene.Net.Index.IndexWriter writer = new Lucene.Net.Index.IndexWriter(dir, analyzer, true);
            // SetMaxFieldLength limits how many terms of one field are indexed, here 25000.
            writer.SetMaxFieldLength(25000);

            
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + mt_file);
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand("", conn);

            using (cmd)
            {
                cmd.CommandText = "select count(*) from sections";
                SQLiteDataReader dr = cmd.ExecuteReader();            
                dr.Read();

                // The bar's maximum is the section count, taken before the sections are read in ID
                // order.
                progress.progressBar1.Maximum = int.Parse(dr.GetValue(0).ToString());
                progress.progressBar1.Value = 0;

                dr.Close();

                string sel = "select section_original, section_name from sections order by ID";
                cmd.CommandText = sel;
                dr = cmd.ExecuteReader();
                

                int counted = 0;
                while (dr.Read())
                {
                    string section_orig = dr.GetValue(0).ToString();
                    string section_name = dr.GetValue(1).ToString();                
                    indexText_for_externalMT(section_orig, section_name, writer);

                    counted++;
                    // The bar only advances while the count is below the maximum; for example with
                    // 100 sections it reaches 99 and the last section leaves it there.
                    if (counted < progress.progressBar1.Maximum)
                    {
                        progress.progressBar1.Value = counted;
                        Application.DoEvents();
                    }

                }

                dr.Close();
            }
            conn.Close();
            // The writer is optimized and closed, and the directory closed, only after the
            // database connection is closed.
            writer.Optimize();
            writer.Close();
            dir.Close();
        }

        /// <summary>
        /// Adds one section to the index held in iwriter. Blank text is skipped. A stemming or
        /// indexing error is shown in a message box and that section is left out, so indexing of
        /// later sections can go on.
        /// </summary>
        private void indexText(string text, string sectionNumber)
        {
            if (text.Trim() == "")
            {
                return;
            }
            try
            {
                string tokenized = TokenizeSentenceAndConcate(text);            
                // The tokenized string is stemmed once more as a whole before it is stored in the
                // document.
                string stemmed = stemmer.stem(tokenized);

                Lucene.Net.Documents.Document doc = new Lucene.Net.Documents.Document();
                // original_text is tokenized for search but not stored, while section_id is stored
                // but not searchable; FindSegmentsByIndex relies on this split.
                doc.Add(new Lucene.Net.Documents.Field("original_text", stemmed, Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.TOKENIZED));
                doc.Add(new Lucene.Net.Documents.Field("section_id", sectionNumber.Trim(), Lucene.Net.Documents.Field.Store.YES, Lucene.Net.Documents.Field.Index.NO));
                iwriter.AddDocument(doc);
            }
            catch(Exception exc) 
            {                
                MessageBox.Show(LocalizationEngine.LE.str("error_stemming")+"\n\n"+exc.Message, LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);               
                return;
            }
        }
        
        /// <summary>
        /// Same as indexText, but writes to the writer passed in, which PrepareIndex uses for an
        /// attached project's new index.
        /// </summary>
        private void indexText_for_externalMT(string text, string sectionNumber, Lucene.Net.Index.IndexWriter _iwriter)
        {
            if (text.Trim() == "")
            {
                return;
            }
            try
            {
                string tokenized = TokenizeSentenceAndConcate(text);            
                string stemmed = stemmer.stem(tokenized);

                Lucene.Net.Documents.Document doc = new Lucene.Net.Documents.Document();
                doc.Add(new Lucene.Net.Documents.Field("original_text", stemmed, Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.TOKENIZED));
                doc.Add(new Lucene.Net.Documents.Field("section_id", sectionNumber.Trim(), Lucene.Net.Documents.Field.Store.YES, Lucene.Net.Documents.Field.Index.NO));
                _iwriter.AddDocument(doc);
            }
            catch (Exception exc)
            {             
                MessageBox.Show(LocalizationEngine.LE.str("error_stemming")+"\n\n" + exc.Message, LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Optimizes and closes iwriter; no documents can be added through it afterwards.
        /// </summary>
        private void CloseIndex()
        {
            iwriter.Optimize();
            iwriter.Close();
        }


        /// <summary>
        /// While bInitializing is set, dock changes are not saved as the window layout.
        /// </summary>
        private void dockPanel1_DockChanged(object sender, EventArgs e)
        {
            if (!bInitializing)
            {
                SaveWindowsLayout();
            }
        }

        #region -- EDITING ITEM IN MAIN LIST
        /// <summary>
        /// Colour commands write column 9 on the first selected section: "0" here, "1" yellow, "2"
        /// green and "3" red. Each one does nothing when the grid is empty or has no selection.
        /// </summary>
        private void cmdColor_White_Click(object sender, EventArgs e)
        {
            if (sectionsList.Nodes.Count == 0)
            {
                return;
            }

            if (sectionsList.Selection.Count == 0)
            {
                return;
            }
            

            sectionsList.Selection[0].SetValue(9, "0");
        }


        private void cmdColor_Yellow_Click(object sender, EventArgs e)
        {
            if (sectionsList.Nodes.Count == 0)
            {
                return;
            }

            if (sectionsList.Selection.Count == 0)
            {
                return;
            }

            sectionsList.Selection[0].SetValue(9, "1");
        }

        private void cmdColor_Green_Click(object sender, EventArgs e)
        {
            if (sectionsList.Nodes.Count == 0)
            {
                return;
            }

            if (sectionsList.Selection.Count == 0)
            {
                return;
            }


            sectionsList.Selection[0].SetValue(9, "2");
        }

        private void cmdColor_Red_Click(object sender, EventArgs e)
        {
            if (sectionsList.Nodes.Count == 0)
            {
                return;
            }

            if (sectionsList.Selection.Count == 0)
            {
                return;
            }


            sectionsList.Selection[0].SetValue(9, "3");
        }
        #endregion

        #region -- SAVE COLUMN SETTINGS
        /// <summary>
        /// Every column change, such as a move or resize, is saved to settings at once.
        /// </summary>
        private void sectionsList_ColumnChanged(object sender, DevExpress.XtraTreeList.ColumnChangedEventArgs e)
        {
            SaveSettings();
        }
        #endregion

        private void sectionsList_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// On a right press, before the context menu opens, the block/unblock item's text is set to
        /// the opposite of the original column's current edit state.
        /// </summary>
        private void sectionsList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button==MouseButtons.Right)
            {
                if (treeListColumn_Primary.OptionsColumn.AllowEdit)
                {
                    BloackUnblockOriginalColumn.Text = LocalizationEngine.LE.str("block_original_column");
                }
                else
                {
                    BloackUnblockOriginalColumn.Text = LocalizationEngine.LE.str("unblock_original_column");
                }
            }
        }

        /// <summary>
        /// Toggles whether the original-text column can be edited in place.
        /// </summary>
        private void BloackUnblockOriginalColumn_Click(object sender, EventArgs e)
        {
            treeListColumn_Primary.OptionsColumn.AllowEdit = !treeListColumn_Primary.OptionsColumn.AllowEdit;
        }

        /// <summary>
        /// Opens the note for the current section; a double-click with no selection does nothing.
        /// </summary>
        private void sectionsList_DoubleClick(object sender, EventArgs e)
        {
            if (sectionsList.Selection.Count == 0)
            {
                return;
            }

            CommonPlugin.ShowCurrentNote();
        }

        /// <summary>
        /// Disposes the designer components container when disposing, then the base DockContent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
