/*
 * Loads both draft options into the checkboxes when the dialog opens and writes them back on OK.
 * It then walks every node of the main list and refocuses each chosen one, so that the list's
 * focus handler drafts it. Progress is shown throughout, and the user's focused node is restored
 * at the end.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace GALVEVEL
{
    /// <summary>
    /// Batch pre-translation of the whole document. The options go to
    /// CommonPlugin.pasteEmptySections (draft the sentences without a translation) and
    /// CommonPlugin.pasteNew (draft again the ones that have one). Each chosen sentence gets
    /// the focus of the main list, whose focus handler drafts an empty translation: PreTranslate,
    /// regex templates and glossary in the SegmentsChain order, PostTranslate. A sentence whose
    /// translation is drafted again keeps the old one when the new draft comes out empty.
    /// </summary>
    public class TranslateOptions : Form
    {
        private CheckBox checkBox_EmptySections;
        private CheckBox checkBox_PasteNew;
        private Button button_OK;
        private Button button_Cancel;

        public TranslateOptions()
        {
            InitializeComponent();
            LocalizationEngine.LE.Localize(this);

            this.checkBox_EmptySections.Checked = CommonPlugin.pasteEmptySections;
            this.checkBox_PasteNew.Checked = CommonPlugin.pasteNew;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            CommonPlugin.pasteEmptySections = checkBox_EmptySections.Checked;
            CommonPlugin.pasteNew = checkBox_PasteNew.Checked;

            MTMain mt = CommonPlugin.myMTForm;
            TreeList list = mt.SectionsList;
            // This node is saved so that the user gets their place back after the loop has moved
            // the focus.
            TreeListNode start = list.FocusedNode;

            // bAnalizing keeps the bulk changes of column 2 from being spread to similar sentences.
            CommonPlugin.bAnalizing = true;
            // The handler runs only when the focus moves, so it starts from no focused node.
            list.FocusedNode = null;
            // UpdateProgress is called once for every visited node, whether or not it is drafted.
            mt.StartProgress(list.Nodes.Count);
            foreach (TreeListNode node in mt.GetNodes())
            {
                object old = node.GetValue(2);
                // Text made only of whitespace counts as no translation, so such a row follows
                // pasteEmptySections.
                bool hasTranslation = old != null && old.ToString().Trim() != "";
                // For example, with pasteEmptySections true and pasteNew false, only rows whose
                // column 2 is empty or blank are refocused, and rows with text are left untouched.
                if (hasTranslation ? CommonPlugin.pasteNew : CommonPlugin.pasteEmptySections)
                {
                    // Column 2 is cleared first so that the focus handler, which drafts only empty
                    // translations, acts on this row.
                    if (hasTranslation) node.SetValue(2, "");
                    list.SetFocusedNode(node);
                    if (hasTranslation && (node.GetValue(2) == null || node.GetValue(2).ToString() == "")) node.SetValue(2, old);
                }
                mt.UpdateProgress();
            }
            mt.StopProgress();
            // The flag is cleared only after the whole loop, so similar-sentence spreading applies
            // again to later edits.
            CommonPlugin.bAnalizing = false;

            if (start != null) list.SetFocusedNode(start);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.checkBox_EmptySections = new System.Windows.Forms.CheckBox();
            this.checkBox_PasteNew = new System.Windows.Forms.CheckBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBox_EmptySections
            // 
            this.checkBox_EmptySections.AutoSize = true;
            this.checkBox_EmptySections.Location = new System.Drawing.Point(12, 12);
            this.checkBox_EmptySections.Name = "checkBox_EmptySections";
            this.checkBox_EmptySections.TabIndex = 0;
            this.checkBox_EmptySections.Text = "Переводить предложения без перевода";
            // 
            // checkBox_PasteNew
            // 
            this.checkBox_PasteNew.AutoSize = true;
            this.checkBox_PasteNew.Location = new System.Drawing.Point(12, 35);
            this.checkBox_PasteNew.Name = "checkBox_PasteNew";
            this.checkBox_PasteNew.TabIndex = 1;
            this.checkBox_PasteNew.Text = "Заменять имеющиеся переводы";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(176, 66);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "Перевести";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(257, 66);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "Отмена";
            // 
            // TranslateOptions
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(344, 101);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.checkBox_PasteNew);
            this.Controls.Add(this.checkBox_EmptySections);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TranslateOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Перевод документа";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
