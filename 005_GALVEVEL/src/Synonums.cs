using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GALVEVEL
{
    /// <summary>
    /// Synonyms of a word from the WordNet dictionary in Wnlib.WNCommon.path (files index.noun,
    /// data.noun, ... of each part of speech). The chosen synonym replaces the editor's selected
    /// text, or is inserted at its caret.
    /// </summary>
    public class Synonums : Form
    {
        private Label label_Word;
        private ListBox listBox_Synonyms;
        private Button button_Replace;
        private Button button_Close;

        public Synonums()
        {
            InitializeComponent();
            LocalizationEngine.LE.Localize(this);
        }

        /// <summary>
        /// Fills the list with the words of every synset the word belongs to, the word itself
        /// left out, and tells whether any was found. A part of speech whose files are missing is
        /// skipped.
        /// </summary>
        public bool FindSyn(string word)
        {
            this.label_Word.Text = word;
            this.listBox_Synonyms.Items.Clear();
            // WordNet keeps lemmas in lower case, with "_" for spaces.
            string lemma = word.Trim().ToLower().Replace(' ', '_');
            // An empty lemma would match the licence lines at the top of the index files.
            if (lemma == "") return false;

            foreach (string pos in new string[] { "noun", "verb", "adj", "adv" })
            {
                string indexFile = Wnlib.WNCommon.path + "index." + pos;
                string dataFile = Wnlib.WNCommon.path + "data." + pos;
                if (!File.Exists(indexFile) || !File.Exists(dataFile)) continue;

                foreach (string line in File.ReadLines(indexFile))
                {
                    if (!line.StartsWith(lemma + " ")) continue;

                    // lemma pos synset_cnt ... : the last synset_cnt fields are the synsets'
                    // byte offsets in the data file.
                    string[] fields = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    int synsets = int.Parse(fields[2]);
                    using (FileStream data = new FileStream(dataFile, FileMode.Open, FileAccess.Read))
                    {
                        for (int i = fields.Length - synsets; i < fields.Length; i++)
                        {
                            data.Seek(long.Parse(fields[i]), SeekOrigin.Begin);
                            // offset lex_filenum ss_type w_cnt(hex) word lex_id word lex_id ...
                            string[] synset = new StreamReader(data, Encoding.UTF8).ReadLine().Split(' ');
                            int words = Convert.ToInt32(synset[3], 16);
                            for (int w = 0; w < words; w++)
                            {
                                string syn = synset[4 + 2 * w];
                                // Adjectives may carry a marker such as "(a)".
                                if (syn.IndexOf('(') > 0) syn = syn.Substring(0, syn.IndexOf('('));
                                syn = syn.Replace('_', ' ');
                                if (syn.ToLower() != lemma.Replace('_', ' ') && !listBox_Synonyms.Items.Contains(syn))
                                {
                                    listBox_Synonyms.Items.Add(syn);
                                }
                            }
                        }
                    }
                    break;
                }
            }

            if (listBox_Synonyms.Items.Count > 0) listBox_Synonyms.SelectedIndex = 0;
            return listBox_Synonyms.Items.Count > 0;
        }

        private void button_Replace_Click(object sender, EventArgs e)
        {
            if (listBox_Synonyms.SelectedItem == null) return;
            CommonPlugin.extendedEditor.SetSelectedText(listBox_Synonyms.SelectedItem.ToString());
            this.Close();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label_Word = new System.Windows.Forms.Label();
            this.listBox_Synonyms = new System.Windows.Forms.ListBox();
            this.button_Replace = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Word
            // 
            this.label_Word.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Word.Location = new System.Drawing.Point(12, 9);
            this.label_Word.Name = "label_Word";
            this.label_Word.Size = new System.Drawing.Size(260, 20);
            this.label_Word.TabIndex = 0;
            // 
            // listBox_Synonyms
            // 
            this.listBox_Synonyms.Location = new System.Drawing.Point(12, 32);
            this.listBox_Synonyms.Name = "listBox_Synonyms";
            this.listBox_Synonyms.Size = new System.Drawing.Size(260, 186);
            this.listBox_Synonyms.TabIndex = 1;
            this.listBox_Synonyms.DoubleClick += new System.EventHandler(this.button_Replace_Click);
            // 
            // button_Replace
            // 
            this.button_Replace.Location = new System.Drawing.Point(116, 226);
            this.button_Replace.Name = "button_Replace";
            this.button_Replace.Size = new System.Drawing.Size(75, 23);
            this.button_Replace.TabIndex = 2;
            this.button_Replace.Text = "Заменить";
            this.button_Replace.Click += new System.EventHandler(this.button_Replace_Click);
            // 
            // button_Close
            // 
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Close.Location = new System.Drawing.Point(197, 226);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 3;
            this.button_Close.Text = "Закрыть";
            // 
            // Synonums
            // 
            this.AcceptButton = this.button_Replace;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Close;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_Replace);
            this.Controls.Add(this.listBox_Synonyms);
            this.Controls.Add(this.label_Word);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Synonums";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Синонимы";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
