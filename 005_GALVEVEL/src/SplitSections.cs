/*
 * Shows the sentence (column 0) read-only and lets the user pick a name and a count from 1 to 20,
 * with 2 as the default. OK calls AddSubSection once per count and closes through its
 * DialogResult, while Cancel adds nothing.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace GALVEVEL
{
    /// <summary>
    /// Splits a sentence of the main list into sub-sections: OK adds the chosen number of child
    /// rows through MTMain.AddSubSection, each starting as a copy of the sentence and named
    /// SubSectionName (by default the sentence's section name, column 4), for the user to cut
    /// down to its part.
    /// </summary>
    public class SplitSections : Form
    {
        /// <summary>
        /// The sentence node that gets the new children, set once in the constructor.
        /// </summary>
        private TreeListNode node;

        private TextBox textBox_Sentence;
        private Label label_Name;
        private TextBox textBox_SubSectionName;
        private Label label_Count;
        private NumericUpDown numericUpDown_Count;
        private Button button_OK;
        private Button button_Cancel;

        public SplitSections(TreeListNode node)
        {
            InitializeComponent();
            LocalizationEngine.LE.Localize(this);

            this.node = node;
            // Null cells are shown as empty text.
            this.textBox_Sentence.Text = node.GetValue(0) == null ? "" : node.GetValue(0).ToString();
            this.SubSectionName = node.GetValue(4) == null ? "" : node.GetValue(4).ToString();
        }

        public string SubSectionName
        {
            get { return textBox_SubSectionName.Text; }
            set { textBox_SubSectionName.Text = value; }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Value is a decimal, so the int counter is compared as a decimal. With 3 chosen, i
            // runs 0, 1, 2 and three sub-sections with the same name are added.
            for (int i = 0; i < numericUpDown_Count.Value; i++)
            {
                CommonPlugin.myMTForm.AddSubSection(node, SubSectionName);
            }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.textBox_Sentence = new System.Windows.Forms.TextBox();
            this.label_Name = new System.Windows.Forms.Label();
            this.textBox_SubSectionName = new System.Windows.Forms.TextBox();
            this.label_Count = new System.Windows.Forms.Label();
            this.numericUpDown_Count = new System.Windows.Forms.NumericUpDown();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Count)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_Sentence
            // 
            this.textBox_Sentence.Location = new System.Drawing.Point(12, 12);
            this.textBox_Sentence.Multiline = true;
            this.textBox_Sentence.Name = "textBox_Sentence";
            this.textBox_Sentence.ReadOnly = true;
            this.textBox_Sentence.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Sentence.Size = new System.Drawing.Size(400, 80);
            this.textBox_Sentence.TabIndex = 0;
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new System.Drawing.Point(12, 104);
            this.label_Name.Name = "label_Name";
            this.label_Name.TabIndex = 1;
            this.label_Name.Text = "Имя подсекции:";
            // 
            // textBox_SubSectionName
            // 
            this.textBox_SubSectionName.Location = new System.Drawing.Point(160, 101);
            this.textBox_SubSectionName.Name = "textBox_SubSectionName";
            this.textBox_SubSectionName.Size = new System.Drawing.Size(252, 20);
            this.textBox_SubSectionName.TabIndex = 2;
            // 
            // label_Count
            // 
            this.label_Count.AutoSize = true;
            this.label_Count.Location = new System.Drawing.Point(12, 130);
            this.label_Count.Name = "label_Count";
            this.label_Count.TabIndex = 3;
            this.label_Count.Text = "Количество подсекций:";
            // 
            // numericUpDown_Count
            // 
            this.numericUpDown_Count.Location = new System.Drawing.Point(160, 127);
            this.numericUpDown_Count.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numericUpDown_Count.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_Count.Name = "numericUpDown_Count";
            this.numericUpDown_Count.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_Count.TabIndex = 4;
            this.numericUpDown_Count.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(256, 160);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "Разбить";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(337, 160);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 6;
            this.button_Cancel.Text = "Отмена";
            // 
            // SplitSections
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(424, 195);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.numericUpDown_Count);
            this.Controls.Add(this.label_Count);
            this.Controls.Add(this.textBox_SubSectionName);
            this.Controls.Add(this.label_Name);
            this.Controls.Add(this.textBox_Sentence);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplitSections";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Разбиение предложения на подсекции";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Count)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
