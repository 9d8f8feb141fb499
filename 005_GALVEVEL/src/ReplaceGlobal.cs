/*
 * Walks the main form's node tree depth-first, rewriting column 2 of each node whose text matches
 * and counting those nodes, while CommonPlugin.bAnalizing is held true for the whole walk. Replace
 * has no DialogResult, so the dialog stays open after a replace, and Close is its cancel button.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace GALVEVEL
{
    /// <summary>
    /// Replaces a word or phrase in the translations (column 2) of every sentence and
    /// sub-section of the open document, then tells in how many it was replaced. The text is
    /// matched literally, ignoring case unless asked otherwise.
    /// </summary>
    public class ReplaceGlobal : Form
    {
        private Label label_Find;
        private TextBox textBox_Find;
        private Label label_Replace;
        private TextBox textBox_Replace;
        private CheckBox checkBox_MatchCase;
        private Button button_Replace;
        private Button button_Close;

        public ReplaceGlobal()
        {
            InitializeComponent();
            LocalizationEngine.LE.Localize(this);
        }

        private void button_Replace_Click(object sender, EventArgs e)
        {
            // An empty search text would match at every position, so the method returns without
            // changing anything.
            if (textBox_Find.Text == "") return;

            // Escape makes the typed text a literal pattern, so "a.b" matches only those three
            // characters; case is ignored unless the box is ticked.
            Regex find = new Regex(Regex.Escape(textBox_Find.Text), checkBox_MatchCase.Checked ? RegexOptions.None : RegexOptions.IgnoreCase);
            // bAnalizing keeps the bulk changes from being spread to similar sentences.
            CommonPlugin.bAnalizing = true;
            int count = Replace(CommonPlugin.myMTForm.GetNodes(), find);
            CommonPlugin.bAnalizing = false;

            MessageBox.Show(string.Format(LocalizationEngine.LE.str("replace_global_done"), count), LocalizationEngine.LE.str("translation_replacement"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns how many nodes changed at this level and below. A node counts once however many
        /// matches its text holds, so a parent and one child that both match give 2.
        /// </summary>
        private int Replace(TreeListNodes nodes, Regex find)
        {
            int count = 0;
            foreach (TreeListNode node in nodes)
            {
                object translation = node.GetValue(2);
                // Nodes with a null translation are skipped, and a cell is rewritten only if it
                // matches.
                if (translation != null && find.IsMatch(translation.ToString()))
                {
                    // The evaluator keeps "$" in the replacement literal.
                    node.SetValue(2, find.Replace(translation.ToString(), delegate(Match m) { return textBox_Replace.Text; }));
                    count++;
                }
                // Recurses into the children whether or not the parent matched.
                count += Replace(node.Nodes, find);
            }
            return count;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label_Find = new System.Windows.Forms.Label();
            this.textBox_Find = new System.Windows.Forms.TextBox();
            this.label_Replace = new System.Windows.Forms.Label();
            this.textBox_Replace = new System.Windows.Forms.TextBox();
            this.checkBox_MatchCase = new System.Windows.Forms.CheckBox();
            this.button_Replace = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Find
            // 
            this.label_Find.AutoSize = true;
            this.label_Find.Location = new System.Drawing.Point(12, 15);
            this.label_Find.Name = "label_Find";
            this.label_Find.TabIndex = 0;
            this.label_Find.Text = "Найти:";
            // 
            // textBox_Find
            // 
            this.textBox_Find.Location = new System.Drawing.Point(100, 12);
            this.textBox_Find.Name = "textBox_Find";
            this.textBox_Find.Size = new System.Drawing.Size(312, 20);
            this.textBox_Find.TabIndex = 1;
            // 
            // label_Replace
            // 
            this.label_Replace.AutoSize = true;
            this.label_Replace.Location = new System.Drawing.Point(12, 41);
            this.label_Replace.Name = "label_Replace";
            this.label_Replace.TabIndex = 2;
            this.label_Replace.Text = "Заменить на:";
            // 
            // textBox_Replace
            // 
            this.textBox_Replace.Location = new System.Drawing.Point(100, 38);
            this.textBox_Replace.Name = "textBox_Replace";
            this.textBox_Replace.Size = new System.Drawing.Size(312, 20);
            this.textBox_Replace.TabIndex = 3;
            // 
            // checkBox_MatchCase
            // 
            this.checkBox_MatchCase.AutoSize = true;
            this.checkBox_MatchCase.Location = new System.Drawing.Point(100, 64);
            this.checkBox_MatchCase.Name = "checkBox_MatchCase";
            this.checkBox_MatchCase.TabIndex = 4;
            this.checkBox_MatchCase.Text = "Учитывать регистр";
            // 
            // button_Replace
            // 
            this.button_Replace.Location = new System.Drawing.Point(256, 94);
            this.button_Replace.Name = "button_Replace";
            this.button_Replace.Size = new System.Drawing.Size(75, 23);
            this.button_Replace.TabIndex = 5;
            this.button_Replace.Text = "Заменить";
            this.button_Replace.Click += new System.EventHandler(this.button_Replace_Click);
            // 
            // button_Close
            // 
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Close.Location = new System.Drawing.Point(337, 94);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 6;
            this.button_Close.Text = "Закрыть";
            // 
            // ReplaceGlobal
            // 
            this.AcceptButton = this.button_Replace;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Close;
            this.ClientSize = new System.Drawing.Size(424, 129);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_Replace);
            this.Controls.Add(this.checkBox_MatchCase);
            this.Controls.Add(this.textBox_Replace);
            this.Controls.Add(this.label_Replace);
            this.Controls.Add(this.textBox_Find);
            this.Controls.Add(this.label_Find);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReplaceGlobal";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Замена в переводах";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
