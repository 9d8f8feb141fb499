/*
 * Builds a draft translation for the section that gets focus in the sections tree list, and
 * searches other translation bases for suggestions. When the focused node changes and its column 2
 * is empty, the handler runs a chain of steps. PreTranslate gathers known source/translation pairs
 * from the project's own nodes, an example-based lookup, attached SQLite databases and a
 * repository. Pairs longer than three words are replaced at once, and shorter ones are stored in
 * the shared postTranslateSections list. Regex templates and user segments run next, in the order
 * set by SegmentsSubstitutionOrder. PostTranslate then uses and clears that list, so it must
 * follow a PreTranslate call for the same node.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing.Drawing2D;
using Ascend.Windows.Forms;
using WordsMatching;
using LocalizationEngine;
using System.Runtime.InteropServices;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing.Drawing2D;
using Ascend.Windows.Forms;
using WordsMatching;
using LocalizationEngine;
using System.Runtime.InteropServices;
using System.Drawing.Text;

namespace GALVEVEL
{
	public partial class MTMain : WeifenLuo.WinFormsUI.DockContent
	{
        #region переменные

        #region постпереводы

        /// <summary>
        /// Comparison for List.Sort that orders pairs by ascending length, treating a null on
        /// either side as equal. Callers sort with it and then walk the list from the end, so the
        /// longest pairs are handled first.
        /// </summary>
        private static int CompareTranslatedSectionsByLength(PreTranslateSections x, PreTranslateSections y)
        {
            if (x == null || y == null) return 0;
            if (x.length < y.length)
                return -1;
            if (x.length == y.length)
                return 0;
            if (x.length > y.length)
                return 1;
            return 0;
        }

        /// <summary>
        /// Comparison for List.Sort that orders pairs by ascending match percent, with null treated
        /// as equal. After GetSimilarSentencesFromAttachedBases sorts with it, the best match is
        /// last.
        /// </summary>
        private static int CompareTranslatedSectionsByPercent(PreTranslateSections x, PreTranslateSections y)
        {
            if (x == null || y == null) return 0;
            if (x.percent < y.percent)
                return -1;
            if (x.percent == y.percent)
                return 0;
            if (x.percent > y.percent)
                return 1;
            return 0;
        }

        #endregion постпереводы
        #endregion переменные

        #region подсказка
        /// <summary>
        /// Runs on every focus change in the tree. It updates the status counters and hints, then
        /// drafts a translation for the node when its column 2 is empty. Column 0 holds the
        /// original text, column 2 the translation, column 1 the user-segment listing, column 8 the
        /// length and column 9 the second value shown by the extended editor.
        /// </summary>
        private void sectionsList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // The outer catch swallows every exception, so a failure at any step silently skips
            // the rest of the handler.
            try
            {
                // Closes any open note window, so it does not stay attached to the section that
                // just lost focus.
                if (CommonPlugin.noteToAdd != null)
                {
                    CommonPlugin.noteToAdd.Close();
                    CommonPlugin.noteToAdd = null;
                }
                int currentSectionIndex, sectionsLeft;
                // Counters are shown only for top-level selections, and the index is 1-based. With
                // sectionsCNT = 10, focusing the first root node shows 1 as current and 9 as left.
                if (SectionsList.Selection[0].ParentNode == null)
                {
                    currentSectionIndex = sectionsList.GetNodeIndex(e.Node) + 1;
                    sectionsLeft = sectionsCNT - currentSectionIndex;
                    toolStripStatusLabel_EditingSection.Text = string.Format(LocalizationEngine.LE.str("current_section"), currentSectionIndex.ToString());
                    toolStripStatusLabel_SectionLeft.Text = string.Format(LocalizationEngine.LE.str("section_to_end"), sectionsLeft.ToString());
                }
                // When the newly focused node has children and auto-expansion is on, the node
                // expanded on the previous visit is collapsed first.
                if (previousNode != null && e.Node.Nodes.Count > 0 && bAutoExpandSubSections)
                {
                    previousNode.Expanded = false;
                }
                string _currentText = "";
                // GetValue(0) can be null, which makes ToString throw; the catch falls back to an
                // empty string.
                try
                {
                    _currentText = sectionsList.Selection[0].GetValue(0).ToString();
                }
                catch
                {
                    _currentText = "";
                }
                // Publishes the focused section's original text to the plugin layer before any
                // analysis runs.
                CommonPlugin.CurrentSectionOriginalText = _currentText;

                try
                {
                    if (CommonPlugin.SHelper != null)
                    {
                        // Errors from the sentence pre-analysis are ignored, so they cannot block
                        // the drafting below.
                        CommonPlugin.SHelper.PreAnalizeCurrentSentence(_currentText);
                    }
                }
                catch { }

                // Expands the whole subtree and remembers the node, so the next focus change can
                // collapse it again.
                if (e.Node.Nodes.Count > 0 && bAutoExpandSubSections)
                {
                    e.Node.ExpandAll();
                    previousNode = e.Node;
                }

                try
                {
                   // Tip display failures are ignored.
                   ShowTip(e.Node);
                }
                catch
                {
                }

                object o = e.Node.GetValue(0);
                if (CommonPlugin.extendedEditor != null)
                {
                    if (o != null) CommonPlugin.extendedEditor.ShowSentence(o.ToString());
                    else CommonPlugin.extendedEditor.ShowSentence("");
                }
                // With no original text there is nothing to draft, so only the user-segment step
                // runs, on an empty text.
                if (o == null) ShowUserSegments("", e.Node);
                else
                {
                    // The node counts as untranslated when column 2 is null or holds only
                    // whitespace.
                    object old = e.Node.GetValue(2);
                    bool bHaveNotTranslation = false;
                    if (old != null)
                    {
                        if (old.ToString().Trim() == "") bHaveNotTranslation = true;
                    }
                    else bHaveNotTranslation = true;
                    if (bHaveNotTranslation)
                    {
                        // The draft pipeline is PreTranslate, then regex templates and user
                        // segments, then PostTranslate. If PreTranslate throws, the untouched
                        // original is used as the starting text.
                        string _eng = o.ToString();
                        string translated="";
                        try
                        {
                        translated = PreTranslate(_eng, e.Node);
                         }
                        catch
                        {
                            translated = _eng;
                        }
                        // Order 0 applies regex templates before user segments; any other value
                        // reverses them. A step that throws leaves the text exactly as the
                        // previous step returned it.
                        if (CommonPlugin.SegmentsSubstitutionOrder == 0)
                        {
                            try
                            {
                                translated = ApplyRegexTemplates(translated, e.Node);
                            }
                            catch
                            { }
                            try
                            {
                                translated = ShowUserSegments(translated, e.Node);
                            }
                            catch
                            { }
                        }
                        else
                        {
                            try
                            {
                                translated = ShowUserSegments(translated, e.Node);
                            }
                            catch
                            { }
                            try
                            {
                                translated = ApplyRegexTemplates(translated, e.Node);
                            }
                            catch
                            { }
                        }
                        try
                        {
                        // PostTranslate reads postTranslateSections, which PreTranslate has just
                        // rebuilt for this node.
                        translated = PostTranslate(translated);
                        }
                        catch
                        {
                        }
                        // The draft is stored only when it differs from the original after
                        // trimming and lowercasing. For example, original "Save " and draft "save"
                        // count as equal, so nothing is written.
                        if (translated.Trim().ToLower() != _eng.Trim().ToLower()) e.Node.SetValue(2, translated);
                    }
                    else
                    {
                        // For an already translated node, ShowUserSegments is called only to
                        // refresh the column 1 listing; its return value is discarded.
                        ShowUserSegments(o.ToString(), e.Node);
                    }
                }
                if (CommonPlugin.extendedEditor != null)
                {
                    
                    // The editor is refreshed a second time so it shows the translation written to
                    // column 2 above, not the state before drafting.
                    if (o != null)
                    {
                        CommonPlugin.extendedEditor.ShowSentence(o.ToString());
                        CommonPlugin.extendedEditor.ShowCurrentTranslation(
                ((e.Node.GetValue(2) == null) ? "" : e.Node.GetValue(2).ToString())
                , ((e.Node.GetValue(9) == null) ? "" : e.Node.GetValue(9).ToString()));
                    }
                    else
                    {
                        CommonPlugin.extendedEditor.ShowSentence("");
                        CommonPlugin.extendedEditor.ShowCurrentTranslation("", ((e.Node.GetValue(9) == null) ? "" : e.Node.GetValue(9).ToString()));
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Replaces known phrases in the source text with their stored translations. Candidates
        /// come from the project's own sections, the example-based lookup, attached databases and
        /// the repository. Long pairs are substituted here. Pairs of at most three words are kept
        /// in postTranslateSections for case-aware substitution in PostTranslate.
        /// </summary>
        public string PreTranslate(string _engText,TreeListNode node)
        {
            // Each of these punctuation characters becomes a word break in the search text. For
            // example, "Open file." splits into "Open file" and "", which are rejoined with spaces
            // and trimmed to "Open file".
            string delimiters = "`~!@#$%^&*()_-+=|'\";:.>,</?«»";
            string[] engTexts = _engText.Split(delimiters.ToCharArray());
            string engText = "";
            int i;
            for (i = 0; i < engTexts.Length; i++)
            {
                engText = engText + " " + engTexts[i];
            }
            engText = engText.Trim();
            // Rebuilt on every call, including the early return below. That early return leaves
            // the list empty for PostTranslate.
            postTranslateSections = new List<PreTranslateSections>();
            object oldRusText = node.GetValue(2);
            // A node that already has a translation is returned unchanged.
            if (oldRusText != null && oldRusText.ToString().Trim() != "")
            {
                return _engText;
            }
            float percent = 0;
            // Column 8 must hold an integer length. A missing or non-numeric value throws here,
            // and the caller then falls back to the original text.
            int _len = int.Parse(node.GetValue(8).ToString());
            List<PreTranslateSections> translations = new List<PreTranslateSections>();
            // Searches the project's own index "0". The results are keys into sectionsNodes, and
            // percent is passed by reference so the search can change it.
            List<string> segments = FindSegmentsByIndex(engText, "0", ref percent);
            TreeListNode node2 = null;
            
            int j,l2;
            object eng, rus;
            string eng_trim;
            PreTranslateSections postTranslateSecton;
            int i2;
            if (segments.Count > 0)
            {
                for (j = 0; j < segments.Count; j++)
                {
                    try
                    {
                        // Each found key is resolved to its tree node; keys with no node are
                        // skipped. The catch below drops a single candidate without stopping the
                        // loop.
                        node2 = (TreeListNode)sectionsNodes[segments[j]];
                        if (node2 == null)
                            continue;
                        l2 = int.Parse(node2.GetValue(8).ToString());
                        //удаляем из запроса сегмент, который соответствует длине текущего
                        if (l2 >= _len)
                            continue;
                        eng = node2.GetValue(0);
                        rus = node2.GetValue(2);
                        // Candidates with no translation or a whitespace-only translation are
                        // skipped.
                        if (rus == null)
                            continue;
                        if (rus.ToString().Trim().Replace("\r\n", "") == "")
                            continue;
                        // Both texts are trimmed and CR-LF pairs removed, so multi-line sections
                        // can match single-line source text.
                        eng_trim = eng.ToString().Trim().Replace("\r\n", "");
                        postTranslateSecton = new PreTranslateSections();
                        postTranslateSecton.engText = eng_trim;
                        postTranslateSecton.rusText = rus.ToString().Trim().Replace("\r\n", "");
                        //смотрим, что в сегменте либо в переводе нету разделителей 
                        //и если есть, то удаляем их
                        if (delimiters.Contains(postTranslateSecton.engText[0].ToString())) postTranslateSecton.engText = postTranslateSecton.engText.Substring(1);
                        // One leading and one trailing delimiter are stripped from each side. For
                        // example, "Save." becomes "Save". An empty text throws on indexing, and
                        // the catch skips that pair.
                        if (delimiters.Contains(postTranslateSecton.engText[postTranslateSecton.engText.Length - 1].ToString())) postTranslateSecton.engText = postTranslateSecton.engText.Substring(0, postTranslateSecton.engText.Length - 1);
                        if (delimiters.Contains(postTranslateSecton.rusText[0].ToString())) postTranslateSecton.rusText = postTranslateSecton.rusText.Substring(1);
                        if (delimiters.Contains(postTranslateSecton.rusText[postTranslateSecton.rusText.Length - 1].ToString())) postTranslateSecton.rusText = postTranslateSecton.rusText.Substring(0, postTranslateSecton.rusText.Length - 1);

                        // clear remains of module html tags 
                        for (i2 = 0; i2 < 100; i2++)
                        {
                            // Removes placeholder tags {0}..{99} and {/0}..{/99} from the
                            // translation. For example, "{1}Save{/1}" becomes "Save".
                            postTranslateSecton.rusText = postTranslateSecton.rusText.Replace("{" + i2.ToString() + "}", "");
                            postTranslateSecton.rusText = postTranslateSecton.rusText.Replace("{/" + i2.ToString() + "}", "");
                        }
                        
                        postTranslateSecton.length = l2;
                        translations.Add(postTranslateSecton);
                    }
                    catch { }
                }
            }
            // Resets the threshold, since the earlier search may have changed it through the ref
            // parameter.
            percent = 0.5f;
            // Each example-based match uses its source text as the key and that key's length as
            // the sort length. These pairs are marked IgnoreCase.
            Dictionary<string, string> ebmtMatches = CommonPlugin.ebmt_get_sentences_with_length_less_current(_engText);
            foreach (string key in ebmtMatches.Keys)
            {
                PreTranslateSections ppp = new PreTranslateSections();
                ppp.engText = key;
                ppp.rusText = ebmtMatches[key];
                ppp.length = key.Length;
                ppp.IgnoreCase = true;
                translations.Add(ppp);
            }
            // Attached indices are searched only when more than one index exists. The index named
            // "0" was already searched above and is skipped.
            if (indices.Count > 1)
            {
                string localindexname;
                foreach (object key in indices.Keys)
                {
                    localindexname = key.ToString();
                    if (localindexname == "0") continue;
                    List<string> list = FindSegmentsByIndex(engText, localindexname, ref percent);
                    if (list.Count > 0)
                    {
                        // Each attached index has a connection stored under the same name.
                        SQLiteConnection localConnection = (SQLiteConnection)attached_mt_connections[localindexname];
                        SQLiteCommand mySQLQuery = new SQLiteCommand(localConnection);
                        int i3;
                        for (i3 = 0; i3 < list.Count; i3++)
                        {
                            // Only top-level rows no longer than the current section are used, and
                            // only the first row of each result is read. The section name is bound
                            // as a parameter, while the length is appended as an integer.
                            string query = "select section_original, section_translated, section_length  from sections where section_level=0 and section_name=@section_name and section_length <= " + _len.ToString();
                            mySQLQuery.Connection = localConnection;
                            mySQLQuery.CommandText = query;
                            mySQLQuery.Parameters.Clear();
                            mySQLQuery.Parameters.AddWithValue("@section_name", list[i3]);

                            try
                            {
                                SQLiteDataReader sqldata = mySQLQuery.ExecuteReader();
                                if (sqldata.Read())
                                {
                                    string _origText = sqldata.GetValue(0).ToString().Trim().Replace("\r\n", "");
                                    string _rusText = sqldata.GetValue(1).ToString().Trim().Replace("\r\n", "");
                                    if (_rusText != "")
                                    {
                                        PreTranslateSections aa = new PreTranslateSections();
                                        aa.engText = _origText;
                                        aa.rusText = _rusText;
                                        for (int d = 0; d < 100; d++)
                                        {
                                            aa.rusText = aa.rusText.Replace("{" + d.ToString() + "}", "");
                                            aa.rusText = aa.rusText.Replace("{/" + d.ToString() + "}", "");
                                        }
                                        // Same delimiter trimming as for the project's own
                                        // candidates; an empty text throws and is caught below,
                                        // skipping that row.
                                        if (delimiters.Contains(aa.engText[0].ToString())) aa.engText = aa.engText.Substring(1);
                                        if (delimiters.Contains(aa.engText[aa.engText.Length - 1].ToString())) aa.engText = aa.engText.Substring(0, aa.engText.Length - 1);
                                        if (delimiters.Contains(aa.rusText[0].ToString())) aa.rusText = aa.rusText.Substring(1);
                                        if (delimiters.Contains(aa.rusText[aa.rusText.Length - 1].ToString())) aa.rusText = aa.rusText.Substring(0, aa.rusText.Length - 1);
                                        aa.length = int.Parse(sqldata.GetValue(2).ToString());
                                        translations.Add(aa);
                                    }
                                }
                                sqldata.Close();
                            }
                            catch(Exception ee)
                            {
                                string ss = ee.Message;
                            }
                        }
                    }
                }
            }
            percent = 0.5f;
            // Repository search filtered by the project's theme codes and the full source length.
            // It returns numeric IDs as strings.
            List<string> list2 = CommonPlugin.repository.FindSegmentsByIndex(engText, ref percent, ProjectSettings.ThemeCodes, _engText.Length);
            
            if (list2.Count > 0)
            {
                int num11;
                PreTranslateSections aa;
                for (num11 = 0; num11 < list2.Count; num11++)
                {
                    // The parse and lookup run outside any try block. A bad ID therefore throws
                    // out of PreTranslate, and the focus handler then uses the original text.
                    aa = CommonPlugin.repository.GetPairByID(ulong.Parse(list2[num11]));
                    translations.Add(aa);
                }
            }
            
            // Sorted by ascending length and walked from the end, so longer phrases are replaced
            // before shorter phrases they contain. For example, "open file" (9) is substituted
            // before "file" (4).
            translations.Sort(CompareTranslatedSectionsByLength);
            string oldEng = _engText;
            int num13;
            PreTranslateSections pretranslateSec;
            for (num13 = translations.Count - 1; num13 >= 0; num13--)
            {
                try
                {
                        pretranslateSec = translations[num13];
                        // The source text is split on spaces. Pairs of three words or fewer, such
                        // as "Save as", are deferred to PostTranslate. Longer pairs with a
                        // non-blank translation are replaced now through ReplaceEx.
                        if (pretranslateSec.engText.Split(" ".ToCharArray()).Length <= 3)
                        {
                            postTranslateSections.Add(pretranslateSec);
                        }
                        else if (pretranslateSec.rusText.Trim() != "")
                        {
                            _engText = CommonPlugin.ReplaceEx(_engText, pretranslateSec.engText, pretranslateSec.rusText);
                        }
                }
                catch
                { }
            }
            translations = null;
            segments = null;
            if (oldEng != _engText) return _engText;
            else return oldEng;
        }
        /// <summary>
        /// Replaces every case-insensitive occurrence of each pair, longest first, adjusting the
        /// translation's case to the matched text unless the pair is IgnoreCase. Inside the for
        /// statement, the body first picks the case from the match position. The iterator then
        /// splices in the translation and searches again from just past the inserted text plus one
        /// character.
        /// </summary>
        private string TranslateWithSegments(string _engText, List<PreTranslateSections> _postTranslateSections)
        {
            string oldEng = _engText;
            _postTranslateSections.Sort(CompareTranslatedSectionsByLength);
            for (int i = _postTranslateSections.Count - 1; i >= 0; i--)
            {
                try
                {
                    if (_postTranslateSections[i].rusText.Trim() != "")
                    {
                        // A continue in the body still runs the iterator, so the replacement
                        // happens in every case path.
                        for (int j = _engText.ToLower().IndexOf(_postTranslateSections[i].engText.ToLower(), 0); j >= 0; _engText = _engText.Substring(0, j) + _postTranslateSections[i].rusText + _engText.Substring(j + _postTranslateSections[i].engText.Length), j = _engText.ToLower().IndexOf(_postTranslateSections[i].engText.ToLower(), j + _postTranslateSections[i].rusText.Length + 1))
                        {
                            if (_postTranslateSections[i].IgnoreCase == false)
                            {
                                // ToUpper leaves non-letters unchanged, so digits and punctuation
                                // count as uppercase here.
                                if (_engText[j] == _engText[j].ToString().ToUpper()[0])
                                {
                                    if (j + 1 < _engText.Length)
                                    {
                                        // If the first two matched characters are uppercase, only
                                        // the first word of the translation is upper-cased. For
                                        // example, "OPen" with translation "abc def" gives "ABC
                                        // def".
                                        if (_engText[j + 1] == _engText[j + 1].ToString().ToUpper()[0])
                                        {
                                            string[] words = _postTranslateSections[i].rusText.Split(" ".ToCharArray());
                                            if (words.Length > 0)
                                            {
                                                string prevText = words[0].ToUpper();
                                                for (int throwAway2 = 1; throwAway2 < words.Length; throwAway2++)
                                                {
                                                    prevText = prevText + " " + words[throwAway2];
                                                }
                                                _postTranslateSections[i].rusText = prevText;
                                            }
                                            continue;
                                        }
                                    }
                                    // If only the first character is uppercase, the translation is
                                    // capitalized, so "abc DEF" becomes "Abc def". A lowercase
                                    // match lowercases it entirely. The changed text stays on the
                                    // pair object and carries over to later occurrences.
                                    _postTranslateSections[i].rusText = _postTranslateSections[i].rusText.ToLower();
                                    _postTranslateSections[i].rusText = _postTranslateSections[i].rusText[0].ToString().ToUpper() + _postTranslateSections[i].rusText.Substring(1, _postTranslateSections[i].rusText.Length - 1).ToLower();
                                }
                                else _postTranslateSections[i].rusText = _postTranslateSections[i].rusText.ToLower();

                            }
                        }
                    }
                }
                catch
                { }
            }
            _postTranslateSections = null;
            if (oldEng!=_engText) return _engText;
            else return oldEng;
        }
        /// <summary>
        /// Case-aware substitution of the short pairs PreTranslate stored in postTranslateSections.
        /// Two leading uppercase characters make the whole translation uppercase, one makes it
        /// capitalized, and none makes it lowercase. IgnoreCase is not checked here.
        /// </summary>
        private string PostTranslate(string _engText)
        {
            string oldEng = _engText;
            postTranslateSections.Sort(CompareTranslatedSectionsByLength);
            for (int i = postTranslateSections.Count - 1; i >= 0; i--)
            {
                try
                {
                    if (postTranslateSections[i].rusText.Trim() != "")
                    {
                        for (int j = _engText.ToLower().IndexOf(postTranslateSections[i].engText.ToLower(), 0); j >= 0; _engText = _engText.Substring(0, j) + postTranslateSections[i].rusText + _engText.Substring(j + postTranslateSections[i].engText.Length), j = _engText.ToLower().IndexOf(postTranslateSections[i].engText.ToLower(), j + postTranslateSections[i].rusText.Length + 1))
                        {
                            if (_engText[j] == _engText[j].ToString().ToUpper()[0])
                            {
                                if (j + 1 < _engText.Length)
                                {
                                    if (_engText[j + 1] == _engText[j + 1].ToString().ToUpper()[0])
                                    {
                                        postTranslateSections[i].rusText = postTranslateSections[i].rusText.ToUpper();
                                        continue;
                                    }
                                }
                                postTranslateSections[i].rusText = postTranslateSections[i].rusText.ToLower();
                                postTranslateSections[i].rusText = postTranslateSections[i].rusText[0].ToString().ToUpper() + postTranslateSections[i].rusText.Substring(1, postTranslateSections[i].rusText.Length - 1).ToLower();
                            }
                            else
                            {
                                postTranslateSections[i].rusText = postTranslateSections[i].rusText.ToLower();
                            }
                        }
                    }

                }
                catch { }
            }
            // The field is cleared after use. A second call without a new PreTranslate throws at
            // the Sort above, and the focus handler's catch then keeps the text unchanged.
            postTranslateSections = null;
            if (oldEng != _engText) return _engText;
            else return oldEng;
        }
        /// <summary>
        /// Fuzzy suggestion search across attached databases and the repository. Each candidate is
        /// scored with MatchsMaker and kept when the score is at least 0.5. Percent is stored as
        /// score × 100, so 0.73 becomes 73. Results are sorted ascending by percent.
        /// </summary>
        public List<PreTranslateSections> GetSimilarSentencesFromAttachedBases(string findWhat)
        {
            string wordToFind = findWhat;
            float startpercent = 0.5f;
            float reliability = 0.5f;
            ShowStatusMessage(LocalizationEngine.LE.str("searching_in_attached_db"));
            List<PreTranslateSections> resultsList = new List<PreTranslateSections>();
            try
            {
                if (indices.Count > 1)
                {
                    string localindexname;
                    foreach (object key in indices.Keys)
                    {
                        try
                        {
                            if (key == null) continue;
                            localindexname = key.ToString();
                            if (localindexname == "0") continue;
                            // startpercent is shared by reference across all attached indices and
                            // is not reset between them.
                            List<string> list = FindSegmentsByIndex(wordToFind, localindexname, ref startpercent);
                            if (list.Count > 0)
                            {
                                SQLiteConnection localConnection = (SQLiteConnection)attached_mt_connections[localindexname];
                                SQLiteCommand mySQLQuery = new SQLiteCommand(localConnection);
                                int i3;
                                for (i3 = 0; i3 < list.Count; i3++)
                                {
                                    string query = "select section_original, section_translated, section_length  from sections where section_level=0 and section_name=@section_name";
                                    mySQLQuery.Connection = localConnection;
                                    mySQLQuery.CommandText = query;
                                    mySQLQuery.Parameters.Clear();
                                    mySQLQuery.Parameters.AddWithValue("@section_name", list[i3]);
                                    try
                                    {
                                        SQLiteDataReader sqldata = mySQLQuery.ExecuteReader();

                                        if (sqldata.Read())
                                        {
                                            // Rows with a null original or translation are
                                            // skipped.
                                            if (sqldata.GetValue(0) == null) continue;
                                            if (sqldata.GetValue(1) == null) continue;
                                            string _origText = sqldata.GetValue(0).ToString();
                                            string _rusText = sqldata.GetValue(1).ToString();
                                            if (_rusText != "")
                                            {
                                                float p = 0;
                                                // Scores the stored original against the searched
                                                // text; only candidates at or above the reliability
                                                // threshold are kept.
                                                MatchsMaker seoMaster = new MatchsMaker(_origText, wordToFind);
                                                p = seoMaster.Score;

                                                if (p >= reliability)
                                                {
                                                    PreTranslateSections aa = new PreTranslateSections();
                                                    aa.engText = _origText;
                                                    aa.rusText = _rusText.ToString();
                                                    for (int d = 0; d < 100; d++)
                                                    {
                                                        aa.rusText = aa.rusText.Replace("{" + d.ToString() + "}", "");
                                                        aa.rusText = aa.rusText.Replace("{/" + d.ToString() + "}", "");
                                                    }
                                                    aa.length = int.Parse(sqldata.GetValue(2).ToString());
                                                    aa.percent = p * 100;
                                                    resultsList.Add(aa);
                                                }
                                            }
                                        }
                                        sqldata.Close();
                                    }
                                    catch (Exception ee)
                                    {
                                        string ss = ee.Message;
                                    }
                                    // Progress advances once per candidate name, whether or not it
                                    // matched.
                                    UpdateProgress();
                                }
                            }
                        }
                        catch { }
                    }
                }

                try
                {
                    startpercent = 0.5f;
                    // Length 0 is passed here, unlike PreTranslate, which passes the source
                    // length.
                    List<string> list2 = CommonPlugin.repository.FindSegmentsByIndex(wordToFind, ref startpercent, ProjectSettings.ThemeCodes, 0);
                    if (list2.Count > 0)
                    {
                        int num11;
                        for (num11 = 0; num11 < list2.Count; num11++)
                        {
                            try
                            {
                                PreTranslateSections aa = CommonPlugin.repository.GetPairByID(ulong.Parse(list2[num11]));
                                float p = 0;
                                MatchsMaker seoMaster = new MatchsMaker(aa.engText, wordToFind);
                                p = seoMaster.Score;
                                if (p >= reliability)
                                {
                                    aa.percent = p * 100;
                                    resultsList.Add(aa);
                                }
                            }
                            catch { }
                        }
                    }

                    ShowStatusMessage("");
                    // Only reached when the repository step does not throw; otherwise results stay
                    // in the order they were found.
                    resultsList.Sort(CompareTranslatedSectionsByPercent);
                }
                catch { }
            }
            catch { }
            return resultsList;
        }
        /// <summary>
        /// Finds stored pairs whose original contains the given word, searching attached databases
        /// with threshold 0 and the repository with 0.05. Attached results get percent 0.
        /// Repository results are added as returned, without the containment filter.
        /// </summary>
        public List<PreTranslateSections> GetSentencesWithWordFromAttachedBases(string findWhat)
        {
            string wordToFind = findWhat;
            float startpercent = 0;
            ShowStatusMessage(LocalizationEngine.LE.str("searching_in_attached_db"));
            List<PreTranslateSections> resultsList = new List<PreTranslateSections>();
            try
            {
                if (indices.Count > 1)
                {
                    string localindexname;
                    foreach (object key in indices.Keys)
                    {
                        try
                        {
                            if (key == null) continue;
                            localindexname = key.ToString();
                            if (localindexname == "0") continue;
                            List<string> list = FindSegmentsByIndex(wordToFind, localindexname, ref startpercent);
                            if (list.Count > 0)
                            {
                                SQLiteConnection localConnection = (SQLiteConnection)attached_mt_connections[localindexname];
                                SQLiteCommand mySQLQuery = new SQLiteCommand(localConnection);
                                int i3;
                                for (i3 = 0; i3 < list.Count; i3++)
                                {
                                    string query = "select section_original, section_translated, section_length  from sections where section_level=0 and section_name=@section_name";
                                    mySQLQuery.Connection = localConnection;
                                    mySQLQuery.CommandText = query;
                                    mySQLQuery.Parameters.Clear();
                                    mySQLQuery.Parameters.AddWithValue("@section_name", list[i3]);
                                    try
                                    {
                                        SQLiteDataReader sqldata = mySQLQuery.ExecuteReader();

                                        if (sqldata.Read())
                                        {
                                            if (sqldata.GetValue(0) == null) continue;
                                            if (sqldata.GetValue(1) == null) continue;
                                            string _origText = sqldata.GetValue(0).ToString();
                                            string _rusText = sqldata.GetValue(1).ToString();
                                            // string.Contains here is a case-sensitive ordinal
                                            // test, so "File" does not match "file".
                                            if (_rusText != "" && _origText.Contains(wordToFind))
                                            {
                                                PreTranslateSections aa = new PreTranslateSections();
                                                aa.engText = _origText;
                                                aa.rusText = _rusText.ToString();
                                                for (int d = 0; d < 100; d++)
                                                {
                                                    aa.rusText = aa.rusText.Replace("{" + d.ToString() + "}", "");
                                                    aa.rusText = aa.rusText.Replace("{/" + d.ToString() + "}", "");
                                                }
                                                aa.length = int.Parse(sqldata.GetValue(2).ToString());
                                                aa.percent = 0;
                                                resultsList.Add(aa);
                                            }
                                        }
                                        sqldata.Close();
                                    }
                                    catch (Exception ee)
                                    {
                                        string ss = ee.Message;
                                    }
                                    UpdateProgress();
                                }
                            }
                        }
                        catch { }
                    }
                }
                // Repository threshold is set separately from the attached-database threshold used
                // above.
                startpercent = 0.05f;

                try
                {
                    List<string> list2 = CommonPlugin.repository.FindSegmentsByIndex(wordToFind, ref startpercent, ProjectSettings.ThemeCodes, 0);
                    if (list2.Count > 0)
                    {
                        int num11;
                        for (num11 = 0; num11 < list2.Count; num11++)
                        {
                            try
                            {
                                PreTranslateSections aa = CommonPlugin.repository.GetPairByID(ulong.Parse(list2[num11]));
                                resultsList.Add(aa);
                            }
                            catch { }
                        }
                    }
                    ShowStatusMessage("");
                }
                catch { }



            }
            catch { }
            return resultsList;
        }

        #endregion подсказка
        #region apply regex template
        /// <summary>
        /// Applies each regex template in list order, each one working on the previous one's
        /// output. RegEx_templates_Replacement is read at the same index, so both lists must stay
        /// aligned. Whitespace-only input returns an empty string.
        /// </summary>
        private string ApplyRegexTemplates(string txt,TreeListNode node)
        {
            if(txt.Trim()=="") return "";
            for (int i = 0; i < CommonPlugin.RegEx_templates.Count; i++)
            {
                if (CommonPlugin.RegEx_templates[i].Matches(txt).Count > 0) txt = CommonPlugin.RegEx_templates[i].Replace(txt, CommonPlugin.RegEx_templates_Replacement[i]);
            }
            return txt;
        }
        #endregion apply regex template
        #region пользователь. показ избранных пар
        // показ подходящих пользовательских слов
        private string ShowUserSegments(string txt, TreeListNode node)
        {
            // Without a user-segment source the text is returned unchanged. Segments are looked up
            // by the node's original text in column 0, not by txt.
            if (CommonPlugin.userSegments != null)
            {
                DataTable dt = CommonPlugin.userSegments.ShowUserSegments(node.GetValue(0).ToString());
                if (dt == null) return txt;
                // Empty text returns "" before any mode runs, so column 1 is not updated in that
                // case.
                if (txt.Trim() == "") return "";
                switch (CommonPlugin.userSegments.pasteMode)
                {
                    #region pasteMode = 1
                    // Mode 1 only writes the "name - translation" listing into column 1. After the
                    // break, the text is returned unchanged.
                    case 1:
                        string pastedTranslation = "";
                        int si;
                        for (si = 0; si < dt.Rows.Count; si++)
                        {
                            pastedTranslation = pastedTranslation + dt.Rows[si]["SegmentName"].ToString() + " - " + dt.Rows[si]["SegmentTranslation"].ToString() + "\r\n";
                        }
                        node.SetValue(1, pastedTranslation);
                        break;
                    #endregion pasteMode = 1
                    #region pasteMode >= 2
                    // Mode 2 substitutes into txt. Mode 3 substitutes into lastTextWithTags plus
                    // CR-LF when currentDbVersion is 2 or more, and into txt otherwise.
                    case 2:
                    case 3:
                        pastedTranslation = "";
                        string txt2="";
                        if (CommonPlugin.userSegments.pasteMode == 2) txt2 = txt;
                        else if (currentDbVersion >= 2) txt2 = lastTextWithTags + "\r\n";
                        else txt2 = txt;
                        List<string> eng = new List<string>();
                        List<string> rus = new List<string>();
                        List<string> sortedEng = new List<string>();
                        List<string> sortedRus = new List<string>();
                        List<string> sortedIgnore = new List<string>();
                        List<string> ignore = new List<string>();
                        int j;
                        for (j = 0; j < dt.Rows.Count; j++)
                        {
                            eng.Add(dt.Rows[j]["SegmentName"].ToString());
                            rus.Add(dt.Rows[j]["SegmentTranslation"].ToString());
                            ignore.Add(dt.Rows[j]["IgnoreCase"].ToString());
                        }

                        int countTemp, k, longestLenght, jj;
                        // Selection sort by descending source length; ties keep the earliest row
                        // because the comparison is strict. For example, lengths 4, 9, 9 come out
                        // as the first 9, the second 9, then 4.
                        for (countTemp = eng.Count, k = 0; k < countTemp; k++)
                        {
                            longestLenght = 0;
                            jj = 0;
                            for (int ds = 0; ds < eng.Count; ds++)
                            {
                                if (eng[ds].Length > longestLenght)
                                {
                                    longestLenght = eng[ds].Length;
                                    jj = ds;
                                }
                            }
                            sortedEng.Add(eng[jj]);
                            sortedRus.Add(rus[jj]);
                            sortedIgnore.Add(ignore[jj]);
                            eng.RemoveAt(jj);
                            rus.RemoveAt(jj);
                            ignore.RemoveAt(jj);
                        }

                        List<PreTranslateSections> postTranslations = new List<PreTranslateSections>();
                        for (int i2 = 0; i2 < dt.Rows.Count; i2++)
                        {
                            pastedTranslation = pastedTranslation + sortedEng[i2] + " - " + sortedRus[i2] + "\r\n";

                            PreTranslateSections aa = new PreTranslateSections();
                            aa.engText = sortedEng[i2];
                            aa.rusText = sortedRus[i2];
                            aa.length = aa.engText.Length;
                            // The IgnoreCase column is read as text, and only "1" enables
                            // case-insensitive pasting.
                            if (sortedIgnore[i2] == "1") aa.IgnoreCase = true;
                            else aa.IgnoreCase = false;
                            postTranslations.Add(aa);
                        }
                        // TranslateWithSegments re-sorts ascending and walks from the end, so the
                        // longest segments are still applied first.
                        txt2 = TranslateWithSegments(txt2, postTranslations);
                        node.SetValue(1, pastedTranslation);
                        // The draft goes into the selected row and the active editor only when
                        // that row has an original and an empty translation. The substituted text
                        // is returned in every case.
                        if (pastedTranslation != "")
                        {
                            if (SectionsList.Selection.Count > 0)
                                if (SectionsList.Selection[0].GetValue(0) != null)
                                    if (SectionsList.Selection[0].GetValue(2) == null || SectionsList.Selection[0].GetValue(2).ToString() == "")
                                    {
                                        SectionsList.Selection[0].SetValue(2, txt2);
                                        SectionsList.EditingValue =txt2;
                                        if (CommonPlugin.extendedEditor != null)
                                        {
                                            CommonPlugin.extendedEditor.ShowCurrentTranslation(txt2);
                                        }
                                    }
                        }
                        return txt2;
                    #endregion pasteMode >= 2
                }
            }
            return txt;
        }
        /// <summary>
        /// Asks for confirmation only when the editor already holds non-whitespace text; answering
        /// No keeps the existing text.
        /// </summary>
        public void PasteTranslationFromGoogle(string _translation)
        {
            if (CommonPlugin.GetEditorsText().Trim() != "")
                if (MessageBox.Show(LocalizationEngine.LE.str("sure_replace_translation_1"), LocalizationEngine.LE.str("translation_replacement"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) 
                    return; 
            CommonPlugin.SetEditorsText(_translation);
        }
        #endregion пользователь. показ избранных пар
        /// <summary>
        /// Exposes the sections tree list; the handler above reads its first selected node.
        /// </summary>
        public DevExpress.XtraTreeList.TreeList SectionsList
        {
            get
            {
                return this.sectionsList;
            }
        }
        /// <summary>
        /// Changing the font selection re-applies fonts through the "set_fonts" command.
        /// </summary>
        private void toolStripComboBox_Font_SelectedIndexChanged(object sender, EventArgs e)
        {
            ExecuteCommand("set_fonts");
        }
    }
}
