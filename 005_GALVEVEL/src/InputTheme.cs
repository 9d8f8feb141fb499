/*
 * Prefills a fixed-size dialog with a theme's code, description and a caller-given caption; Enter
 * acts as OK and Escape as Cancel.
 */
using System;
using System.Windows.Forms;

namespace GALVEVEL
{
    /// <summary>
    /// Asks for a theme's code and description. On OK, Tag holds a ThemeItem with only Code and
    /// Description set; the caller gives it its ID and MID. Any other close leaves
    /// DialogResult at Cancel.
    /// </summary>
    public class InputTheme : Form
    {
        private Label label_Caption;
        private Label label_Code;
        private TextBox textBox_Code;
        private Label label_Description;
        private TextBox textBox_Description;
        private Button button_OK;
        private Button button_Cancel;

        public InputTheme(string code, string description, string caption)
        {
            InitializeComponent();
            LocalizationEngine.LE.Localize(this);

            this.label_Caption.Text = caption;
            this.textBox_Code.Text = code;
            this.textBox_Description.Text = description;
        }

        /// <summary>
        /// Bound to OK's Click, which Enter also raises through AcceptButton; it runs before the
        /// button's DialogResult closes the form.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // Both fields are trimmed, so input of only spaces gives empty strings, which are
            // passed on unchecked.
            this.Tag = new ThemeItem() { Code = textBox_Code.Text.Trim(), Description = textBox_Description.Text.Trim() };
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label_Caption = new System.Windows.Forms.Label();
            this.label_Code = new System.Windows.Forms.Label();
            this.textBox_Code = new System.Windows.Forms.TextBox();
            this.label_Description = new System.Windows.Forms.Label();
            this.textBox_Description = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Caption
            // 
            this.label_Caption.Location = new System.Drawing.Point(12, 9);
            this.label_Caption.Name = "label_Caption";
            this.label_Caption.Size = new System.Drawing.Size(360, 30);
            this.label_Caption.TabIndex = 0;
            // 
            // label_Code
            // 
            this.label_Code.AutoSize = true;
            this.label_Code.Location = new System.Drawing.Point(12, 45);
            this.label_Code.Name = "label_Code";
            this.label_Code.TabIndex = 1;
            this.label_Code.Text = "Код:";
            // 
            // textBox_Code
            // 
            this.textBox_Code.Location = new System.Drawing.Point(100, 42);
            this.textBox_Code.Name = "textBox_Code";
            this.textBox_Code.Size = new System.Drawing.Size(272, 20);
            this.textBox_Code.TabIndex = 2;
            // 
            // label_Description
            // 
            this.label_Description.AutoSize = true;
            this.label_Description.Location = new System.Drawing.Point(12, 71);
            this.label_Description.Name = "label_Description";
            this.label_Description.TabIndex = 3;
            this.label_Description.Text = "Описание:";
            // 
            // textBox_Description
            // 
            this.textBox_Description.Location = new System.Drawing.Point(100, 68);
            this.textBox_Description.Name = "textBox_Description";
            this.textBox_Description.Size = new System.Drawing.Size(272, 20);
            this.textBox_Description.TabIndex = 4;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(216, 100);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(297, 100);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 6;
            this.button_Cancel.Text = "Отмена";
            // 
            // InputTheme
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(384, 135);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_Description);
            this.Controls.Add(this.label_Description);
            this.Controls.Add(this.textBox_Code);
            this.Controls.Add(this.label_Code);
            this.Controls.Add(this.label_Caption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputTheme";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Тема";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
