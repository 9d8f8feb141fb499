/*
 * Shows the cell text read-only in a modal dialog, and the caller reads Tag after ShowDialog
 * returns OK, because only the OK click fills it.
 */
using System;
using System.Windows.Forms;

namespace GALVEVEL
{
    /// <summary>
    /// Cuts the text of one grid cell in two at the caret. On OK, Tag holds the two trimmed parts
    /// as an ImportFromTranslationFile.SplittedSentence; otherwise it stays null.
    /// </summary>
    public class SplitSections_1 : Form
    {
        private Label label1;
        private TextBox textBox_Text;
        private Button button_OK;
        private Button button_Cancel;

        public SplitSections_1(string cellText)
        {
            InitializeComponent();
            LocalizationEngine.LE.Localize(this);

            this.textBox_Text.Text = cellText;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // SelectionStart is the caret, or the start of a selection. For example, "Hello world"
            // with the caret at 5 gives "Hello" and "world", with the space trimmed off. A caret
            // at 0 or at the end leaves one part empty.
            int pos = textBox_Text.SelectionStart;
            ImportFromTranslationFile.SplittedSentence ss = new ImportFromTranslationFile.SplittedSentence();
            ss.FirstPart = textBox_Text.Text.Substring(0, pos).Trim();
            ss.SecondPart = textBox_Text.Text.Substring(pos).Trim();
            this.Tag = ss;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_Text = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Поставьте курсор в место разреза:";
            // 
            // textBox_Text
            // 
            this.textBox_Text.Location = new System.Drawing.Point(12, 28);
            this.textBox_Text.Multiline = true;
            this.textBox_Text.Name = "textBox_Text";
            this.textBox_Text.ReadOnly = true;
            this.textBox_Text.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Text.Size = new System.Drawing.Size(400, 120);
            this.textBox_Text.TabIndex = 1;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(256, 156);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "Разрезать";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(337, 156);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "Отмена";
            // 
            // SplitSections_1
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(424, 191);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_Text);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplitSections_1";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Разрезать ячейку";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
