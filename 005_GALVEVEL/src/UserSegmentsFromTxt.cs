/*
 * A modal dialog that imports one text file: it shows the path, takes a separator (default " , ")
 * and a clear-existing choice, and does all its work in the Import button's handler.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GALVEVEL
{
    /// <summary>
    /// Imports a text glossary in the export format of the glossary pane: one "segment ,
    /// translation" per line (UTF-8). The line is cut at the first separator; lines without one
    /// are skipped. The entries are queued with AddSegmentSilent and written together by
    /// UpdateImportedSegmentsToDataBase, which also reports the count.
    /// </summary>
    public class UserSegmentsFromTxt : Form
    {
        private string path;

        private Label label_File;
        private Label label_Separator;
        private TextBox textBox_Separator;
        private CheckBox checkBox_ClearExisting;
        private Button button_OK;
        private Button button_Cancel;

        public UserSegmentsFromTxt(string path)
        {
            // Creates the controls, so it must run before they are localized or the label is set.
            InitializeComponent();
            LocalizationEngine.LE.Localize(this);

            this.path = path;
            this.label_File.Text = path;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            string separator = textBox_Separator.Text;

            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int pos = line.IndexOf(separator);
                // With " , ", the line "cat , chat" gives pos 3, segment "cat" and translation
                // "chat". A line that starts with the separator (pos 0, empty segment) is skipped
                // too, and an empty separator gives 0 for every line.
                if (pos <= 0) continue;

                CommonPlugin.userSegments.AddSegmentSilent(line.Substring(0, pos).Trim(),
                    line.Substring(pos + separator.Length).Trim(), true, false);
            }

            // Writes the queue once, after every line has been read.
            CommonPlugin.userSegments.UpdateImportedSegmentsToDataBase(checkBox_ClearExisting.Checked);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label_File = new System.Windows.Forms.Label();
            this.label_Separator = new System.Windows.Forms.Label();
            this.textBox_Separator = new System.Windows.Forms.TextBox();
            this.checkBox_ClearExisting = new System.Windows.Forms.CheckBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_File
            // 
            this.label_File.Location = new System.Drawing.Point(12, 9);
            this.label_File.Name = "label_File";
            this.label_File.Size = new System.Drawing.Size(400, 30);
            this.label_File.TabIndex = 0;
            // 
            // label_Separator
            // 
            this.label_Separator.AutoSize = true;
            this.label_Separator.Location = new System.Drawing.Point(12, 48);
            this.label_Separator.Name = "label_Separator";
            this.label_Separator.TabIndex = 1;
            this.label_Separator.Text = "Разделитель сегмента и перевода:";
            // 
            // textBox_Separator
            // 
            this.textBox_Separator.Location = new System.Drawing.Point(220, 45);
            this.textBox_Separator.Name = "textBox_Separator";
            this.textBox_Separator.Size = new System.Drawing.Size(60, 20);
            this.textBox_Separator.TabIndex = 2;
            this.textBox_Separator.Text = " , ";
            // 
            // checkBox_ClearExisting
            // 
            this.checkBox_ClearExisting.AutoSize = true;
            this.checkBox_ClearExisting.Location = new System.Drawing.Point(12, 74);
            this.checkBox_ClearExisting.Name = "checkBox_ClearExisting";
            this.checkBox_ClearExisting.TabIndex = 3;
            this.checkBox_ClearExisting.Text = "Удалить имеющиеся сегменты";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(256, 104);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "Импорт";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(337, 104);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "Отмена";
            // 
            // UserSegmentsFromTxt
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(424, 139);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.checkBox_ClearExisting);
            this.Controls.Add(this.textBox_Separator);
            this.Controls.Add(this.label_Separator);
            this.Controls.Add(this.label_File);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserSegmentsFromTxt";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Импорт сегментов из текстового файла";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
