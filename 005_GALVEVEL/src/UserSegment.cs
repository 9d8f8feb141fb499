/*
 * The constructor puts its argument into the segment box. The OK click passes both trimmed texts
 * and the two checkbox states to AddSegment, and then the button's DialogResult closes the dialog
 * with OK.
 */
using System;
using System.Windows.Forms;

namespace GALVEVEL
{
    /// <summary>
    /// Adds one glossary entry: the segment comes in from the caller (the editor's selection or
    /// the selected glossary row, or empty), the user types its translation, and OK stores the
    /// pair through CommonPlugin.userSegments.AddSegment.
    /// </summary>
    public class UserSegment : Form
    {
        private Label label_Original;
        private TextBox textBox_Original;
        private Label label_Translation;
        private TextBox textBox_Translation;
        private CheckBox checkBox_UseCurrent;
        private CheckBox checkBox_IgnoreCase;
        private Button button_OK;
        private Button button_Cancel;

        public UserSegment(string segment)
        {
            InitializeComponent();
            LocalizationEngine.LE.Localize(this);

            this.textBox_Original.Text = segment;
            // With the segment given, typing starts in the translation.
            if (segment != "") this.ActiveControl = this.textBox_Translation;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Trim strips spaces typed around either text. UseCurrent starts checked and
            // IgnoreCase unchecked, so accepting the defaults passes true and then false.
            CommonPlugin.userSegments.AddSegment(textBox_Original.Text.Trim(), textBox_Translation.Text.Trim(),
                checkBox_UseCurrent.Checked, checkBox_IgnoreCase.Checked);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label_Original = new System.Windows.Forms.Label();
            this.textBox_Original = new System.Windows.Forms.TextBox();
            this.label_Translation = new System.Windows.Forms.Label();
            this.textBox_Translation = new System.Windows.Forms.TextBox();
            this.checkBox_UseCurrent = new System.Windows.Forms.CheckBox();
            this.checkBox_IgnoreCase = new System.Windows.Forms.CheckBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Original
            // 
            this.label_Original.AutoSize = true;
            this.label_Original.Location = new System.Drawing.Point(12, 9);
            this.label_Original.Name = "label_Original";
            this.label_Original.TabIndex = 0;
            this.label_Original.Text = "Сегмент:";
            // 
            // textBox_Original
            // 
            this.textBox_Original.Location = new System.Drawing.Point(12, 25);
            this.textBox_Original.Name = "textBox_Original";
            this.textBox_Original.Size = new System.Drawing.Size(400, 20);
            this.textBox_Original.TabIndex = 1;
            // 
            // label_Translation
            // 
            this.label_Translation.AutoSize = true;
            this.label_Translation.Location = new System.Drawing.Point(12, 52);
            this.label_Translation.Name = "label_Translation";
            this.label_Translation.TabIndex = 2;
            this.label_Translation.Text = "Перевод:";
            // 
            // textBox_Translation
            // 
            this.textBox_Translation.Location = new System.Drawing.Point(12, 68);
            this.textBox_Translation.Name = "textBox_Translation";
            this.textBox_Translation.Size = new System.Drawing.Size(400, 20);
            this.textBox_Translation.TabIndex = 3;
            // 
            // checkBox_UseCurrent
            // 
            this.checkBox_UseCurrent.AutoSize = true;
            this.checkBox_UseCurrent.Checked = true;
            this.checkBox_UseCurrent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_UseCurrent.Location = new System.Drawing.Point(12, 96);
            this.checkBox_UseCurrent.Name = "checkBox_UseCurrent";
            this.checkBox_UseCurrent.TabIndex = 4;
            this.checkBox_UseCurrent.Text = "Использовать для подстановки";
            // 
            // checkBox_IgnoreCase
            // 
            this.checkBox_IgnoreCase.AutoSize = true;
            this.checkBox_IgnoreCase.Location = new System.Drawing.Point(12, 119);
            this.checkBox_IgnoreCase.Name = "checkBox_IgnoreCase";
            this.checkBox_IgnoreCase.TabIndex = 5;
            this.checkBox_IgnoreCase.Text = "Не учитывать регистр";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(256, 146);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 6;
            this.button_OK.Text = "Добавить";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(337, 146);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "Отмена";
            // 
            // UserSegment
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(424, 181);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.checkBox_IgnoreCase);
            this.Controls.Add(this.checkBox_UseCurrent);
            this.Controls.Add(this.textBox_Translation);
            this.Controls.Add(this.label_Translation);
            this.Controls.Add(this.textBox_Original);
            this.Controls.Add(this.label_Original);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserSegment";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Пользовательский сегмент";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
