using System;
using System.Collections;
using System.Windows.Forms;

using DevExpress.XtraTreeList.Nodes;
using LuceneFilters.KStemmer;

namespace GALVEVEL
{
    public partial class MTMain : WeifenLuo.WinFormsUI.DockContent
    {
        #region tips and tags
        // "{0}{/0} {1}{/1} ..." - the tag pairs of the current paragraph (ShowTip)
        public string currentSectionTags = "";
        // the paragraph text with its numbered tags, e.g. "{0}Hello{/0}{1}world{/1}"
        public string lastTextWithTags = "";
        // the node whose tip is shown
        private TreeListNode currentNode;
        // paragraph id (column 5) of the last tip shown
        private string lastParagraph = "";
        private bool tipLock = false;

        // Win key held in the list editor, and the tag number typed meanwhile
        private bool isAltDown = false;
        private string tagNumber = "";
        #endregion

        #region index
        // "0" - the project's own index, "1", "2"... - attached projects (IndexParam)
        private Hashtable indices = new Hashtable();
        private bool bHasIndex = false;
        private Lucene.Net.Analysis.Analyzer analyzer;
        private KStemmer stemmer = new KStemmer();
        private Lucene.Net.Index.IndexWriter iwriter;
        #endregion

        #region copy original to translation (F5, F6, F7)
        private void CopySectionEN2Rus()
        {
            if (sectionsList.Selection.Count == 0)
            {
                return;
            }
            CopyToTranslation(sectionsList.Selection[0].GetValue(0).ToString(), "copy_section_1");
        }

        private void CopyTagsEN2Rus()
        {
            if (sectionsList.Selection.Count == 0)
            {
                return;
            }
            CopyToTranslation(currentSectionTags, "copy_section_2");
        }

        private void CopyTextWithTagsEN2Rus()
        {
            if (sectionsList.Selection.Count == 0)
            {
                return;
            }
            CopyToTranslation(lastTextWithTags, "copy_section_3");
        }

        /// <summary>
        /// Puts text into the translation (column 2) of the selected row. A translation that is not
        /// blank is replaced only after the user confirms.
        /// </summary>
        private void CopyToTranslation(string text, string captionId)
        {
            TreeListNode node = sectionsList.Selection[0];
            object old = node.GetValue(2);
            if (old != null && old.ToString().Trim() != "")
            {
                if (MessageBox.Show(LocalizationEngine.LE.str("has_translation"),
                    LocalizationEngine.LE.str(captionId),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            node.SetValue(2, text);
            if (CommonPlugin.extendedEditor != null)
            {
                CommonPlugin.extendedEditor.ShowCurrentTranslation(text);
            }
        }
        #endregion
    }
}
