/*
 * Shows a caller-supplied text in a resizable, read-only rich text box; the single close button is
 * both AcceptButton and CancelButton, so Enter and Escape each close with OK.
 */
using System;
using System.Windows.Forms;

namespace GALVEVEL
{
    /// <summary>
    /// Shows a help text, read-only.
    /// </summary>
    public class HelpInfo : Form
    {
        private RichTextBox richTextBox_Help;
        private Button button_Close;

        public HelpInfo(string text)
        {
            InitializeComponent();
            LocalizationEngine.LE.Localize(this);

            // Set after localization, so the caller's text is what stays shown.
            this.richTextBox_Help.Text = text;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.richTextBox_Help = new System.Windows.Forms.RichTextBox();
            this.button_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // richTextBox_Help
            // 
            this.richTextBox_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox_Help.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox_Help.Location = new System.Drawing.Point(12, 12);
            this.richTextBox_Help.Name = "richTextBox_Help";
            this.richTextBox_Help.ReadOnly = true;
            this.richTextBox_Help.Size = new System.Drawing.Size(460, 308);
            this.richTextBox_Help.TabIndex = 0;
            this.richTextBox_Help.Text = "";
            // 
            // button_Close
            // 
            this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Close.Location = new System.Drawing.Point(397, 326);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 1;
            this.button_Close.Text = "Закрыть";
            // 
            // HelpInfo
            // 
            this.AcceptButton = this.button_Close;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Close;
            this.ClientSize = new System.Drawing.Size(484, 361);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.richTextBox_Help);
            this.MinimizeBox = false;
            this.Name = "HelpInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Справка";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
