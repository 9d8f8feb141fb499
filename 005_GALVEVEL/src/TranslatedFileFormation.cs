/*
 * The caller shows the dialog and then reads Tag. The Draft button starts checked, so pressing OK
 * without a change gives "draft".
 */
using System;
using System.Windows.Forms;

namespace GALVEVEL
{
    /// <summary>
    /// Chooses how the translated document is formed. On OK, Tag holds "draft" (untranslated
    /// sentences keep their source text) or "final" (they are left out); any other close leaves
    /// Tag null and nothing is exported.
    /// </summary>
    public class TranslatedFileFormation : Form
    {
        private RadioButton radioButton_Draft;
        private RadioButton radioButton_Final;
        private Button button_OK;
        private Button button_Cancel;

        public TranslatedFileFormation()
        {
            InitializeComponent();
            LocalizationEngine.LE.Localize(this);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Only the Draft button is tested, and any other state yields "final". The OK button's
            // DialogResult then closes the form after this handler has set Tag.
            this.Tag = radioButton_Draft.Checked ? "draft" : "final";
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.radioButton_Draft = new System.Windows.Forms.RadioButton();
            this.radioButton_Final = new System.Windows.Forms.RadioButton();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radioButton_Draft
            // 
            this.radioButton_Draft.AutoSize = true;
            this.radioButton_Draft.Checked = true;
            this.radioButton_Draft.Location = new System.Drawing.Point(12, 12);
            this.radioButton_Draft.Name = "radioButton_Draft";
            this.radioButton_Draft.TabIndex = 0;
            this.radioButton_Draft.TabStop = true;
            this.radioButton_Draft.Text = "Черновик: непереведённые предложения остаются на языке оригинала";
            // 
            // radioButton_Final
            // 
            this.radioButton_Final.AutoSize = true;
            this.radioButton_Final.Location = new System.Drawing.Point(12, 35);
            this.radioButton_Final.Name = "radioButton_Final";
            this.radioButton_Final.TabIndex = 1;
            this.radioButton_Final.Text = "Окончательный: только переведённые предложения";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(256, 66);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(337, 66);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "Отмена";
            // 
            // TranslatedFileFormation
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(424, 101);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.radioButton_Final);
            this.Controls.Add(this.radioButton_Draft);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TranslatedFileFormation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Формирование переведённого документа";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
