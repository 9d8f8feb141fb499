/*
 * Searches for sections related to the current one and lists them in a dockable panel, with
 * original text, translation, a percent score and two key columns copied from the main section
 * list. AnalizeSection scores candidates from the main list's index search and adds results from
 * attached bases and the repository. FindText_E, FindText_R and FindByColorIndex scan the main
 * list by substring or by the status in column 9. Rows link back to the main list through column
 * 3, which holds the main node's column-4 value; navigation and cell edits use it. The bAnalizing
 * and stopFinding flags coordinate toolbar buttons, cancellation and focus handling.
 */
#region References
using System;
using System.Collections.Generic;


using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Configuration;

using Microsoft.Win32;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using WordsMatching;
#endregion

namespace GALVEVEL
{
    public partial class Suggetions : WeifenLuo.WinFormsUI.DockContent
    {
        /// <summary>
        /// Registers the instance as CommonPlugin.suggetions before reading the AutoFind setting,
        /// so the instance is reachable from CommonPlugin as soon as construction finishes.
        /// </summary>
        public Suggetions()
        {
            this.InitializeComponent();
            // Mono lays this tool-strip text box out with no width; 110 is the designer's width.
            this.toolStripTextBox_FindText.TextBox.MinimumSize = new System.Drawing.Size(110, 0);
            LocalizationEngine.LE.Localize(this);
            CommonPlugin.suggetions = this;

            SetAutoFindFromConfig();
        }

        /// <summary>
        /// Reads AutoFind from appSettings on each call, so calling it again after the
        /// configuration changes updates the flag.
        /// </summary>
        public void SetAutoFindFromConfig() {
            String sTemp = System.Configuration.ConfigurationManager.AppSettings["AutoFind"];
            // A missing key, an empty value or "0" turns auto-find off; any other value, for
            // example "1" or "true", turns it on.
            if (sTemp == null || sTemp == "" || sTemp == "0") {
                this.autoFind = false;
            } else {
                this.autoFind = true;
            }
        }

        /// <summary>
        /// Set only by SetAutoFindFromConfig; AutoFindSimilarSentence runs a search only when it is
        /// true.
        /// </summary>
        private bool autoFind = false;
        /// <summary>
        /// Cancellation request, polled once per candidate in both loops of AnalizeSection.
        /// </summary>
        private bool stopFinding = false;
        /// <summary>
        /// True while AnalizeSection runs; it also makes sectionsList_FocusedNodeChanged skip its
        /// work while rows are being appended.
        /// </summary>
        private bool bAnalizing = false;

        private string currentSectionText = "";


        /// <summary>
        /// Entry point for callers that want a search only when auto-find is enabled.
        /// </summary>
        public void AutoFindSimilarSentence() {
            if (this.autoFind) {
                this.FindSimilarSentence();
            }
        }

        /// <summary>
        /// Acts as a toggle: the first call starts a type-0 analysis, and a call made while one is
        /// running only requests a stop.
        /// </summary>
        public void FindSimilarSentence()
        {
            currentSectionText = CommonPlugin.CurrentSectionOriginalText;

            // An empty or whitespace-only section shows a message and starts nothing, even when a
            // search is already running.
            if (currentSectionText.Trim() == "")
            {
                MessageBox.Show(LocalizationEngine.LE.str("section_empty"), LocalizationEngine.LE.str("mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (this.bAnalizing) { //если происходит поиск, то происходит остановка
                stopFinding = true;
                return;
            }

            // The flags and buttons are set before the list is cleared, and DoEvents then repaints
            // the cleared list before the synchronous analysis begins.
            stopFinding = false;
            this.bAnalizing = true;
            this.toolStripButton_AnalizeSection.Enabled = false;
            this.toolStripButton_AnalizeSectionSemantic.Enabled = false;
            this.sectionsList.Nodes.Clear();
            Application.DoEvents();
            this.AnalizeSection(0);
        }

        private void toolStripButton_AnalizeSection_Click(object sender, EventArgs e)
        {
            this.FindSimilarSentence();            
        }

        private static object _lock=new object();

        /// <summary>
        /// type 0 scores with MatchsMaker and any other value with SentenceSimilarity. Index hits
        /// from the main list come first, then attached-base results, then repository results, all
        /// appended in that order; a score threshold of 0.5 applies only to the main-list hits.
        /// </summary>
        private void AnalizeSection(int type)
        {

            CommonPlugin.myMTForm.StartProgress(100);
            string source = CommonPlugin.CurrentSectionOriginalText.ToLower().Trim();
            
            
            // Each of these characters is a split point. For example, "hello, world!" splits into
            // "hello", " world" and "", which are rejoined as " hello  world " and trimmed to
            // "hello  world"; the doubled space is kept.
            string SPLIT_TEMP = "`~!@#$%^&*()_-+=|'\";:.>,</?«»";
            
            string[] words = source.Split(SPLIT_TEMP.ToCharArray());
            string searchWords = "";
            for (int i = 0; i < words.Length; i++)
            {
                    searchWords += " " + words[i];
            }
            searchWords = searchWords.Trim();

            CommonPlugin.myMTForm.myLock = 0;
            int index = 0;
            CommonPlugin.myMTForm.GetNodes();
            float weight = 0F;
            // weight is passed by reference and may be changed by the call; it is reset to 0.5
            // before the repository searches below.
            List<string> slist = CommonPlugin.myMTForm.FindSegmentsByIndex(searchWords, "0", ref weight);
            // Reads column 4 of the first selected row in the main list, so a row must be selected
            // there; with no selection, the indexing fails before any candidate is examined.
            string currentParagraph = CommonPlugin.myMTForm.SectionsList.Selection[0].GetValue(4).ToString();
            for (int k = 0; k < slist.Count; k++)
            {
                // On cancel, the progress bar, buttons and bAnalizing are restored here, because
                // the normal cleanup at the end of the method is skipped.
                if (stopFinding)
                {
                    CommonPlugin.myMTForm.StopProgress();
                    this.toolStripButton_AnalizeSection.Enabled = true;
                    this.toolStripButton_AnalizeSectionSemantic.Enabled = true;
                    this.bAnalizing = false;
                    Application.DoEvents();
                    return;
                }

                // Each index hit is a string key into sectionsNodes, and the result is cast back
                // to a tree node.
                TreeListNode node = (TreeListNode)CommonPlugin.myMTForm.sectionsNodes[(string)slist[k]];

                object value = null;

                try
                {
                    // A failing read skips the candidate, as does a null or blank value in column
                    // 2, so only rows that have a translation can become suggestions.
                    value = node.GetValue(2); //перевод!!!
                }
                catch
                {
                    continue;
                }

                if (value == null)
                    continue;

                if (value.ToString().Trim() == "")
                    continue;

                // The candidate is kept only if its column-4 key is present, differs from the
                // current row's key and also appears in the hit list slist itself.
                if (node.GetValue(4) != null && currentParagraph != node.GetValue(4).ToString() && slist.Contains(node.GetValue(4).ToString()))
                {

                    object val = node.GetValue(0);
                    if (val != null)
                    {
                        string valString = val.ToString();
                        float w = 0.5f;

                        float score = 0F;
                        if (type == 0)
                        {
                            // Both texts have repeated whitespace collapsed to one space by the
                            // shared regex before they are compared.
                            MatchsMaker mms = new MatchsMaker(CommonPlugin.regex_remove_extra_spces.Replace(valString, " "), CommonPlugin.regex_remove_extra_spces.Replace(source, " "));
                            score = mms.Score;
                        }
                        else
                        {
                            SentenceSimilarity getSimilarity = new SentenceSimilarity();
                            score = getSimilarity.GetScore(valString, source);
                        }
                        // The score is a fraction. For example, 0.73 passes and is shown as 73,
                        // while 0.42 is dropped.
                        if (score >= w)
                        {
                            try
                            {
                                float percent = score * 100;
                                string ss = percent.ToString();

                                {
                                    string col1 = node.GetValue(2) == null ? "" : node.GetValue(2).ToString();
                                    string col2 = node.GetValue(4) == null ? "" : node.GetValue(4).ToString().Trim();
                                    string col3 = node.GetValue(5) == null ? "" : node.GetValue(5).ToString().Trim();
                                    // Only five values are supplied, so the ID column stays empty.
                                    // The main node's columns 4 and 5 land in this list's columns
                                    // 3 and 4.
                                    this.sectionsList.AppendNode(new object[] { valString, col1, percent, col2, col3 }, null);
                                }
                            }
                            catch
                            {
                            }

                            index++;
                        }
                        
                        // Progress advances once per scored candidate that has an original text,
                        // whether or not it passed the threshold.
                        CommonPlugin.myMTForm.UpdateProgress();
                    }
                }
            }

            //>>поиск по репозиторию

            weight = 0.5f;
            // Results from attached bases start the list. The repository IDs found next are parsed
            // as ulong and added after them, so an ID that is not numeric throws here.
            List<PreTranslateSections> ListRepoSections = CommonPlugin.myMTForm.GetSimilarSentencesFromAttachedBases(searchWords);
            
            weight = 0.5f;
            List<string> slist2 = CommonPlugin.repository.FindSegmentsByIndex(searchWords, ref weight, ProjectSettings.ThemeCodes, source.Length);
            if (slist2.Count > 0)
            {
                for (int k = 0; k < slist2.Count; k++)
                {
                    PreTranslateSections pts = CommonPlugin.repository.GetPairByID(ulong.Parse(slist2[k]));
                    ListRepoSections.Add(pts);
                }
            }

            // Repository and base rows keep the percent they carry and get empty key columns.
            // Go-to and cell-edit propagation therefore never match them, because a match requires
            // a non-empty key.
            foreach (PreTranslateSections pts in ListRepoSections)
            {
                if (stopFinding)
                {
                    CommonPlugin.myMTForm.StopProgress();
                    this.toolStripButton_AnalizeSection.Enabled = true;
                    this.toolStripButton_AnalizeSectionSemantic.Enabled = true;
                    this.bAnalizing = false;
                    Application.DoEvents();
                    return;
                }

                try
                {
                    float percent = pts.percent;
                    string ss = percent.ToString();
                    this.sectionsList.AppendNode(new object[] { pts.engText, pts.rusText, percent, "", "" }, null);
                }
                catch
                {
                }

                index++;
            }
            ListRepoSections = null;
            
            CommonPlugin.myMTForm.StopProgress();
            this.toolStripButton_AnalizeSection.Enabled = true;
            this.toolStripButton_AnalizeSectionSemantic.Enabled = true;

            // bAnalizing is still true at this point, so the focus handler ignores these focus
            // changes. The first suggestion is therefore sent to the extended editor explicitly,
            // and it is focused once before DoEvents and once after.
            if (this.sectionsList.Nodes.Count > 0)
            {
                this.sectionsList.SetFocusedNode(this.sectionsList.Nodes[0]);
                Application.DoEvents();
                this.sectionsList.SetFocusedNode(this.sectionsList.Nodes[0]);
                CommonPlugin.extendedEditor.ShowSimilarSentence(this.sectionsList.Nodes[0].GetValue(0).ToString(), this.sectionsList.Nodes[0].GetValue(1).ToString());
            }
            // Cleared only after the first result is shown, so from now on the focus handler
            // drives the editor.
            this.bAnalizing = false;
            Application.DoEvents();
        }

        /// <summary>
        /// Stops itself and re-enables the analysis button once no analysis is running.
        /// </summary>
        private void timer_CheckProcess_Tick(object sender, EventArgs e)
        {
            if (!this.bAnalizing)
            {
                this.timer_CheckProcess.Stop();
                this.toolStripButton_AnalizeSection.Enabled = true;
            }
        }

        /// <summary>
        /// Same start-up as FindSimilarSentence but with type 1. It has no stop toggle, so a click
        /// here always starts a new run.
        /// </summary>
        private void toolStripButton_AnalizeSectionSemantic_Click(object sender, EventArgs e)
        {
            currentSectionText = CommonPlugin.CurrentSectionOriginalText;

            if (currentSectionText.Trim() == "")
            {
                MessageBox.Show(LocalizationEngine.LE.str("section_empty"), LocalizationEngine.LE.str("mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            stopFinding = false;
            this.bAnalizing = true;
            this.toolStripButton_AnalizeSection.Enabled = false;
            this.toolStripButton_AnalizeSectionSemantic.Enabled = false;
            this.sectionsList.Nodes.Clear();
            Application.DoEvents();
            this.AnalizeSection(1);
        }

        /// <summary>
        /// Sends column 1, the suggested translation, of the first selected row to the main form.
        /// Nothing happens when the list is empty or has no selection.
        /// </summary>
        private void toolStripButton_pasteToSection_Click(object sender, EventArgs e)
        {
            if (this.sectionsList.Nodes.Count == 0)
                return;
            if (this.sectionsList.Selection.Count == 0)
                return;


            CommonPlugin.myMTForm.PasteTranslationFromGoogle(this.sectionsList.Selection[0].GetValue(1).ToString());
        }

        private void toolStripButton_GotoDocument_Click(object sender, EventArgs e)
        {
            if (this.sectionsList.Nodes.Count == 0)
                return;
            if (this.sectionsList.Selection.Count == 0)
                return;

            // Focuses the first main-list node whose non-empty column 4 equals this row's column
            // 3. Rows from attached bases or the repository have an empty key and never match.
            foreach (TreeListNode node in CommonPlugin.myMTForm.GetNodes())
            {
                if (node.GetValue(4) != null && node.GetValue(4).ToString() != "" &&
                    node.GetValue(4).ToString() == this.sectionsList.Selection[0].GetValue(3).ToString())
                {
                    CommonPlugin.myMTForm.SectionsList.FocusedNode = node;
                    break;
                }
            }
        }

        /// <summary>
        /// Puts the text into the search box, searches the original text first and falls back to
        /// the translations only when that search yields no rows.
        /// </summary>
        public void FindPartOfSentence(String findWhat)
        {
            this.toolStripTextBox_FindText.Text = findWhat;
            this.FindText_E();            
            if (this.sectionsList.Nodes.Count == 0)
            {
                this.FindText_R();
            }
        }

        /// <summary>
        /// Performs a case-insensitive substring search of the main list's column 0, limited to
        /// rows whose column 2 is non-blank, then adds matches from attached bases. For example,
        /// "Cat" matches "The cat sat".
        /// </summary>
        public void FindText_E()
        {
            if (this.toolStripTextBox_FindText.Text.Trim() == "")
                return;
            CommonPlugin.myMTForm.StartProgress(100);
            int found = 0;

            this.sectionsList.Nodes.Clear();
            Application.DoEvents();
            string findWhat = this.toolStripTextBox_FindText.Text.Trim().ToLower();
            TreeListNodes nodes = CommonPlugin.myMTForm.GetNodes();


            this.toolStripButton_FindText.Enabled = false;
            this.toolStripButton_AnalizeSection.Enabled = false;
            this.toolStripButton_AnalizeSectionSemantic.Enabled = false;

            foreach (TreeListNode node in nodes)
            {
                try
                {
                    if (node == null)
                        continue;

                    if (node.GetValue(2) == null)
                        continue;

                    if (node.GetValue(2).ToString().Trim() == "")
                        continue;

                    object val = node.GetValue(0);
                    if (val == null)
                    {
                        continue;
                    }

                    string valString = val.ToString().Trim();
                    valString = valString.ToLower();
                    // IndexOf here uses culture-sensitive comparison on text already lowered, so
                    // an empty findWhat would match every row; the blank check at the top prevents
                    // that.
                    if (valString.IndexOf(findWhat) >= 0)
                    {
                        try
                        {
                            float w = 0f;
                            string ss = w.ToString();

                            string col1 = node.GetValue(2) == null ? "" : node.GetValue(2).ToString().Trim();
                            string col2 = node.GetValue(4) == null ? "" : node.GetValue(4).ToString().Trim();
                            string col3 = node.GetValue(5) == null ? "" : node.GetValue(5).ToString().Trim();
                            valString = val.ToString();
                            // The percent is 0 for text matches, and the translation gets a
                            // trailing line break appended.
                            this.sectionsList.AppendNode(new object[] { valString, col1 + "\r\n", w, col2, col3 }, null);
                        }
                        catch
                        {
                        }
                        found++;
                    }
                }
                catch
                {
                }

                CommonPlugin.myMTForm.UpdateProgress();
            }

            List<PreTranslateSections> ListRepoSections = CommonPlugin.myMTForm.GetSentencesWithWordFromAttachedBases(this.toolStripTextBox_FindText.Text.Trim().ToLower());
            
            foreach (PreTranslateSections pts in ListRepoSections)
            {
                try
                {
                    if (pts == null)
                        continue;

                   
                    // The attached-base results are filtered again with the same lowered search
                    // text, but found is incremented for every non-null entry, matched or not.
                    if (pts.engText.ToLower().Contains(this.toolStripTextBox_FindText.Text.Trim().ToLower()))
                    {
                        try
                        {
                            this.sectionsList.AppendNode(new object[] { pts.engText, pts.rusText, "", "", "" }, null);
                        }
                        catch
                        {
                        }
                    }
                    found++;
                }
                catch
                {
                }
            }
            ListRepoSections = null;


            // Clears bAnalizing even though this method never sets it, which also ends any
            // suppression in the focus handler.
            bAnalizing = false;
            CommonPlugin.myMTForm.StopProgress();
            this.toolStripButton_AnalizeSection.Enabled = true;
            this.toolStripButton_AnalizeSectionSemantic.Enabled = true;
            this.toolStripButton_FindText.Enabled = true;
        }

        private void toolStripButton_FindText_Click(object sender, EventArgs e)
        {
            FindText_E();
        }

        /// <summary>
        /// Mirrors the main-list part of FindText_E but matches against column 2 and does not query
        /// attached bases. A failure while building a row skips that row only.
        /// </summary>
        public void FindText_R()
        {
            if (this.toolStripTextBox_FindText.Text.Trim() == "")
                return;
            CommonPlugin.myMTForm.StartProgress(100);
            int found = 0;

            this.sectionsList.Nodes.Clear();
            Application.DoEvents();
            string findWhat = this.toolStripTextBox_FindText.Text.Trim().ToLower();
            TreeListNodes nodes = CommonPlugin.myMTForm.GetNodes();

            this.toolStripButton_FindText.Enabled = false;
            this.toolStripButton_AnalizeSection.Enabled = false;
            this.toolStripButton_AnalizeSectionSemantic.Enabled = false;

            foreach (TreeListNode node in nodes)
            {
                if (node == null)
                    continue;
                if (node.GetValue(2) == null)
                    continue;
                if (node.GetValue(2).ToString().Trim() == "")
                    continue;

                object val = node.GetValue(2);
                if (val == null)
                {
                    continue;
                }

                string valString = val.ToString();
                valString = valString.ToLower();
                if (valString.ToLower().IndexOf(findWhat) >= 0)
                {
                    try
                    {
                        float w = 0f;
                        string ss = w.ToString();
                        string col1 = node.GetValue(2).ToString().Trim() ?? "";
                        string col2 = node.GetValue(4).ToString().Trim() ?? "";
                        string col3 = node.GetValue(5).ToString().Trim() ?? "";
                        this.sectionsList.AppendNode(new object[] { node.GetValue(0).ToString(), col1, w, col2, col3 }, null);
                    }
                    catch
                    {
                    }
                    found++;
                }

                CommonPlugin.myMTForm.UpdateProgress();
            }
            bAnalizing = false;
            CommonPlugin.myMTForm.StopProgress();
            this.toolStripButton_AnalizeSection.Enabled = true;
            this.toolStripButton_AnalizeSectionSemantic.Enabled = true;
            this.toolStripButton_FindText.Enabled = true;
        }

        private void toolStripButton_FindTextT_Click(object sender, EventArgs e)
        {
            FindText_R();
        }

        /// <summary>
        /// An edit in this list is written back to the first main-list node whose non-empty column
        /// 4 equals the edited row's column 3. A translation edit goes to main column 2, and an
        /// original-text edit goes to main column 0.
        /// </summary>
        private void sectionsList_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.Name == this.treeListColumn_Translation.Name)
            {
                foreach (TreeListNode node in CommonPlugin.myMTForm.GetNodes())
                {
                    if (node.GetValue(4) != null && node.GetValue(4).ToString() != "" &&
                        node.GetValue(4).ToString() == e.Node.GetValue(3).ToString())
                    {
                        node.SetValue(2, e.Node.GetValue(1).ToString());
                        break;
                    }
                }
            }
            else if (e.Column.Name == this.treeListColumn_Primary.Name)
            {
                foreach (TreeListNode node in CommonPlugin.myMTForm.GetNodes())
                {
                    if (node.GetValue(4) != null && node.GetValue(4).ToString() != "" &&
                        node.GetValue(4).ToString() == e.Node.GetValue(3).ToString())
                    {
                        node.SetValue(0, e.Node.GetValue(0).ToString());
                        break;
                    }
                }
            }
        }

        private void toolStripButton_RaplaceGlobal_Click(object sender, EventArgs e)
        {
            ReplaceGlobal frm = new ReplaceGlobal();
            frm.ShowDialog();
        }

        /// <summary>
        /// Ignored during analysis, so appending and focusing rows does not update the editor once
        /// per row. Otherwise the focused row's texts are shown.
        /// </summary>
        private void sectionsList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (bAnalizing)
                return;
            if (this.sectionsList.Nodes.Count > 0)
            {
                CommonPlugin.extendedEditor.ShowSimilarSentence(e.Node.GetValue(0).ToString(), e.Node.GetValue(1).ToString());
            }
        }

        /// <summary>
        /// Lists main-list nodes whose column 9 status equals ColorIndex. It clears the search box
        /// first and shows "-" instead of a percent.
        /// </summary>
        private void FindByColorIndex(String ColorIndex)
        {
            this.toolStripTextBox_FindText.Text = "";
            CommonPlugin.myMTForm.StartProgress(100);
            int found = 0;

            this.sectionsList.Nodes.Clear();
            Application.DoEvents();
            string findWhat = ColorIndex;
            TreeListNodes nodes = CommonPlugin.myMTForm.GetNodes();


            this.toolStripButton_FindText.Enabled = false;
            this.toolStripButton_AnalizeSection.Enabled = false;
            this.toolStripButton_AnalizeSectionSemantic.Enabled = false;

            foreach (TreeListNode node in nodes)
            {
                

                object val = node.GetValue(9) ?? "";

                // A null or blank status counts as "0". For example, a node with no value in
                // column 9 is listed by the white search.
                string valString = val.ToString().Trim() == "" ? "0" : val.ToString().Trim();
                if (valString == findWhat)
                {
                    try
                    {
                        // Both texts get a trailing line break. A null in columns 0, 2, 4 or 5
                        // throws inside the try, and the row is skipped silently.
                        string col1 = node.GetValue(0).ToString().Trim() ?? "" ;
                        string col2 = node.GetValue(2).ToString().Trim() ?? "" ;
                        string col3 = node.GetValue(4).ToString().Trim() ?? "" ;
                        string col4 = node.GetValue(5).ToString().Trim() ?? "" ;

                        valString = val.ToString();
                        this.sectionsList.AppendNode(new object[] {col1+"\r\n", col2+"\r\n", "-", col3, col4}, null);
                    }
                    catch
                    {
                    }
                    found++;

                    

                }

                CommonPlugin.myMTForm.UpdateProgress();

            }
            bAnalizing = false;
            CommonPlugin.myMTForm.StopProgress();
            this.toolStripButton_AnalizeSection.Enabled = true;
            this.toolStripButton_AnalizeSectionSemantic.Enabled = true;
            this.toolStripButton_FindText.Enabled = true;
        }

        /// <summary>
        /// The menu items pass status codes "0" to "3", matching their captions in order:
        /// untranslated, partially translated, fully translated and problem sections.
        /// </summary>
        private void cmdFind_White_Click(object sender, EventArgs e)
        {
            FindByColorIndex("0");
        }

        private void cmdFind_Yellow_Click(object sender, EventArgs e)
        {
            FindByColorIndex("1");
        }

        private void cmdFind_Green_Click(object sender, EventArgs e)
        {
            FindByColorIndex("2");
        }

        private void cmdFind_Red_Click(object sender, EventArgs e)
        {
            FindByColorIndex("3");
        }

    }
}
