/*
 * Fills both lists from the same language codes and preselects two different ones when it can. The
 * chosen codes and the tag flag are joined into Tag when OK closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GALVEVEL
{
    /// <summary>
    /// Chooses the source and target language among the codes found in a TMX/XLIFF file and
    /// whether inline tags are cleared. On OK, Tag holds "source|target|True" (or "|False").
    /// </summary>
    public class ChooseLanguages : Form
    {
        private Label label_Source;
        private ComboBox comboBox_Source;
        private Label label_Target;
        private ComboBox comboBox_Target;
        private CheckBox checkBox_ClearTags;
        private Button button_OK;
        private Button button_Cancel;

        public ChooseLanguages(List<string> languages)
        {
            InitializeComponent();
            LocalizationEngine.LE.Localize(this);

            this.comboBox_Source.Items.AddRange(languages.ToArray());
            this.comboBox_Target.Items.AddRange(languages.ToArray());
            this.comboBox_Source.SelectedIndex = 0;
            // With a single code, both boxes select it. With no codes, setting SelectedIndex to 0
            // on an empty list throws ArgumentOutOfRangeException.
            this.comboBox_Target.SelectedIndex = languages.Count > 1 ? 1 : 0;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Runs before the dialog closes with OK, because the button's DialogResult is OK;
            // Cancel leaves Tag null. Example: en, ru and the box checked give "en|ru|True".
            this.Tag = comboBox_Source.Text + "|" + comboBox_Target.Text + "|" + checkBox_ClearTags.Checked.ToString();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label_Source = new System.Windows.Forms.Label();
            this.comboBox_Source = new System.Windows.Forms.ComboBox();
            this.label_Target = new System.Windows.Forms.Label();
            this.comboBox_Target = new System.Windows.Forms.ComboBox();
            this.checkBox_ClearTags = new System.Windows.Forms.CheckBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Source
            // 
            this.label_Source.AutoSize = true;
            this.label_Source.Location = new System.Drawing.Point(12, 15);
            this.label_Source.Name = "label_Source";
            this.label_Source.TabIndex = 0;
            this.label_Source.Text = "Язык оригинала:";
            // 
            // comboBox_Source
            // 
            this.comboBox_Source.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Source.Location = new System.Drawing.Point(130, 12);
            this.comboBox_Source.Name = "comboBox_Source";
            this.comboBox_Source.Size = new System.Drawing.Size(150, 21);
            this.comboBox_Source.TabIndex = 1;
            // 
            // label_Target
            // 
            this.label_Target.AutoSize = true;
            this.label_Target.Location = new System.Drawing.Point(12, 42);
            this.label_Target.Name = "label_Target";
            this.label_Target.TabIndex = 2;
            this.label_Target.Text = "Язык перевода:";
            // 
            // comboBox_Target
            // 
            this.comboBox_Target.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Target.Location = new System.Drawing.Point(130, 39);
            this.comboBox_Target.Name = "comboBox_Target";
            this.comboBox_Target.Size = new System.Drawing.Size(150, 21);
            this.comboBox_Target.TabIndex = 3;
            // 
            // checkBox_ClearTags
            // 
            this.checkBox_ClearTags.AutoSize = true;
            this.checkBox_ClearTags.Location = new System.Drawing.Point(12, 70);
            this.checkBox_ClearTags.Name = "checkBox_ClearTags";
            this.checkBox_ClearTags.TabIndex = 4;
            this.checkBox_ClearTags.Text = "Удалить тэги из текста";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(124, 100);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(205, 100);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 6;
            this.button_Cancel.Text = "Отмена";
            // 
            // ChooseLanguages
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(292, 135);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.checkBox_ClearTags);
            this.Controls.Add(this.comboBox_Target);
            this.Controls.Add(this.label_Target);
            this.Controls.Add(this.comboBox_Source);
            this.Controls.Add(this.label_Source);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseLanguages";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Выбор языков";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
