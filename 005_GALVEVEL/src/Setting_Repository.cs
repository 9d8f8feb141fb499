/*
 * Edits a tree of translation themes stored in Themes.xml, plus the repository file path kept
 * under the "RepositoryFile" key in the executable's appSettings. OnInit loads the XML into a
 * ThemeDataSet, builds tree nodes from its rows by parent ID, and fills two combo boxes in the
 * same order. When a project is open, OnInit also restores the saved checkmarks. The add, edit and
 * delete handlers change the tree and the dataset rows together and then refill the combos.
 * OnApply writes the path back, stores the chosen and checked theme codes in the project settings,
 * and saves the dataset. ds is created only in OnInit, so OnInit must run before any handler or
 * OnApply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.Collections;
using System.IO;
using System.Configuration;


namespace GALVEVEL
{
    public partial class Setting_Repository : Control.FirefoxDialog.PropertyPage
    {
        /// <summary>
        /// Tree nodes keyed by theme ID: root_nodes holds top-level nodes only, all_nodes holds
        /// every node. Hashtable.Add throws on a duplicate key.
        /// </summary>
        Hashtable root_nodes = new Hashtable();
        Hashtable all_nodes = new Hashtable();
        /// <summary>
        /// Codes of checked themes. OnInit loads them from the project settings and OnApply
        /// rebuilds them from the tree's check state.
        /// </summary>
        List<string> selected_nodes = new List<string>();

        public Setting_Repository()
        {
            InitializeComponent();

            // Localization runs after InitializeComponent, so every control it touches already
            // exists.
            LocalizationEngine.LE.Localize(this);
        }

        public override void OnInit()
        {
            // A missing key gives null, so the text box keeps its designer value. Read from the
            // file itself: under Mono, RefreshSection does not renew AppSettings.
            KeyValueConfigurationElement repository = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["RepositoryFile"];

            if (repository != null)
            {
                this.textBox_Repository.Text = repository.Value;
            }

            // A new dataset is made on each OnInit; without Themes.xml it stays empty and the tree
            // has no nodes.
            ds = new ThemeDataSet();

            if (System.IO.File.Exists(Application.StartupPath + "\\Themes.xml"))
            {
                ds.ReadXml(Application.StartupPath + "\\Themes.xml");
            }

            // построим дерево с имеющимися данными
            for (int i = 0; i < ds.ThemeTable.Rows.Count; i++)
            {
                // A row is a root when MID is null, empty or "0". For example, row (ID 3, MID 0)
                // becomes a root, and row (ID 5, MID 3) is later attached under it by
                // ProcessSubnodes.
                if (ds.ThemeTable.Rows[i]["MID"] == DBNull.Value || ds.ThemeTable.Rows[i]["MID"].ToString() == "" || ds.ThemeTable.Rows[i]["MID"].ToString() == "0")
                {
                    TreeNode tn = new TreeNode(ds.ThemeTable.Rows[i]["Code"].ToString() + " - " + ds.ThemeTable.Rows[i]["Description"].ToString());

                    // int.Parse throws FormatException on a non-numeric ID. MID is stored as 0
                    // whatever form the root marker took.
                    ThemeItem item = new ThemeItem() { ID = int.Parse(ds.ThemeTable.Rows[i]["ID"].ToString()),
                                                    MID = 0,
                                                    Code = ds.ThemeTable.Rows[i]["Code"].ToString(),
                                                    Description = ds.ThemeTable.Rows[i]["Description"].ToString() };

                    tn.Tag = item;

                    // Unlike AddRootNode, nothing catches the exception here, so a duplicate ID in
                    // the XML aborts the load.
                    root_nodes.Add(item.ID, tn); // добавляем корневой узел в хэш по ID узла
                    all_nodes.Add(item.ID, tn);  

                    // Children are attached before the node joins the tree view; Collapse then
                    // folds back this top-level node, which ProcessSubnodes expanded.
                    ProcessSubnodes(item.ID, tn);

                    tn.Collapse();
                    this.treeView_Themes.Nodes.Add(tn);
                }
            }

            // Must follow the tree build, because the combos are filled by walking the tree nodes.
            Refill_comboBox_CurrentProjectTheme();

            // Theme selection is hidden when the MT form is absent or disposed. If the form is
            // live but no project is initialized, neither branch changes visibility, so the
            // designer state stands.
            if (CommonPlugin.myMTForm == null || CommonPlugin.myMTForm.IsDisposed)
            {
                label_CurrentProjectThemeLabel.Visible = false;
                comboBox_CurrentProjectTheme.Visible = false;
            }
            else
            {
                if (ProjectSettings.ProjectInitialized)
                {
                    label_CurrentProjectThemeLabel.Visible = true;
                    comboBox_CurrentProjectTheme.Visible = true; // вывод имени текущей темы
                    // The stored code is looked up through the hidden code combo. Its index is
                    // then copied to the visible combo, which works only because FillCurrentLevel
                    // fills both lists in the same order.
                    comboBox_CurrentProjectThemeCode.Text = ProjectSettings.GetProjectParamValue("ProjectTheme");
                    comboBox_CurrentProjectTheme.SelectedIndex = comboBox_CurrentProjectThemeCode.SelectedIndex;

                    // The same parent and element names are used when saving in OnApply, so the
                    // two calls must stay identical.
                    selected_nodes = ProjectSettings.GetProjectParamValues("selectedThemes", "seletedTheme");

                    // проставляем галки. И раскрываем, конечно, до этих галок
                    foreach (TreeNode tn in treeView_Themes.Nodes)
                    {
                        // A root is checked if its code was saved as selected or equals the
                        // current project theme code.
                        if (selected_nodes.Contains((tn.Tag as ThemeItem).Code) || (tn.Tag as ThemeItem).Code == comboBox_CurrentProjectThemeCode.Text)
                        {
                            tn.Checked = true;
                        }

                        SetNodeChildSelection(tn);
                    }
                }
            }
        }

        /// <summary>
        /// Walks all descendants depth-first. A checked child expands only its direct parent, so
        /// deeper ancestors keep the expand state left by the load.
        /// </summary>
        private void SetNodeChildSelection(TreeNode root)
        {
            foreach(TreeNode child in root.Nodes)
            {
                if (selected_nodes.Contains((child.Tag as ThemeItem).Code) || (child.Tag as ThemeItem).Code == comboBox_CurrentProjectThemeCode.Text)
                {
                    child.Checked = true;
                    root.Expand();
                }

                SetNodeChildSelection(child);
            }
        }

        /// <summary>
        /// Scans every row on each call and attaches rows whose MID equals ID, then recurses on
        /// each. Example: rows (1,0,A), (2,1,A.B), (3,2,A.B.C) give A → A.B → A.B.C.
        /// </summary>
        private void ProcessSubnodes(int ID, TreeNode root)
        {
            for (int i = 0; i < ds.ThemeTable.Rows.Count; i++)
            {
                if (ds.ThemeTable.Rows[i]["MID"] != DBNull.Value && int.Parse(ds.ThemeTable.Rows[i]["MID"].ToString()) == ID)
                {
                    // нашли ещё и подчинённую тематику
                    TreeNode tn = new TreeNode(ds.ThemeTable.Rows[i]["Code"].ToString() + " - " + ds.ThemeTable.Rows[i]["Description"].ToString());
                    ThemeItem item = new ThemeItem()
                                    {
                                        ID = int.Parse(ds.ThemeTable.Rows[i]["ID"].ToString()),
                                        MID = int.Parse(ds.ThemeTable.Rows[i]["MID"].ToString()),
                                        Code = ds.ThemeTable.Rows[i]["Code"].ToString(),
                                        Description = ds.ThemeTable.Rows[i]["Description"].ToString()
                                    };

                    tn.Tag = item;
                    root.Nodes.Add(tn);

                    all_nodes.Add(item.ID, tn); // добавляем узел в хэш по ID узла
                    
                    ProcessSubnodes(item.ID, tn);
                    // Expands the parent after each child is added, so nested levels show open
                    // once their root is expanded.
                    root.ExpandAll();
                }
            }
        }

        public override void OnSetActive()
        {

        }

        public override void OnApply()
        {
            // сохраним текущий файл репозитория
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Removing first leaves the key holding only the new text.
            configuration.AppSettings.Settings.Remove("RepositoryFile");
            configuration.AppSettings.Settings.Add("RepositoryFile", textBox_Repository.Text);
            configuration.Save(ConfigurationSaveMode.Modified);
            // Save(Modified) writes only the changed settings; RefreshSection makes later
            // AppSettings reads go to the file again.
            ConfigurationManager.RefreshSection("appSettings");

            ProjectSettings.ThemeCode = comboBox_CurrentProjectThemeCode.Text;

            if (ProjectSettings.ProjectInitialized)
            {
                ProjectSettings.SetProjectParamValue("ProjectTheme", comboBox_CurrentProjectThemeCode.Text);
                ProjectSettings.ThemeCode = comboBox_CurrentProjectThemeCode.Text;

                // Built from scratch: each checked root, then its checked descendants via
                // SetCodeSelection, in depth-first order. A checked child counts even if its
                // parent is unchecked.
                selected_nodes = new List<string>();
                // выбранные тематики. Проставляем при повторном открытии проекта выбранные галочки
                foreach (TreeNode tn in this.treeView_Themes.Nodes)
                {
                    if (tn.Checked)
                    {
                        selected_nodes.Add((tn.Tag as ThemeItem).Code);
                    }
                    SetCodeSelection(tn);
                }

                ProjectSettings.SetProjectParamValues("selectedThemes", "seletedTheme", selected_nodes);
                // Runs only after the new theme code and selections have been stored.
                ProjectSettings.LoadThemeCodes();

                // установка репозитория
                CommonPlugin.SetRepository(textBox_Repository.Text);
            }
            // сохраняем результат
            ds.WriteXml(Application.StartupPath + "\\Themes.xml");
        }

        /// <summary>
        /// Same depth-first walk as SetNodeChildSelection, collecting the codes of checked nodes
        /// into selected_nodes.
        /// </summary>
        private void SetCodeSelection(TreeNode root)
        {
            foreach (TreeNode child in root.Nodes)
            {
                if (child.Checked)
                {
                    selected_nodes.Add((child.Tag as ThemeItem).Code);
                }

                SetCodeSelection(child);
            }
        }

        private void button_DeleteAll_Click(object sender, EventArgs e)
        { 
        }

        // Репозиторий
        private void button_ChooseRepository_Click(object sender, EventArgs e)
        {
            // A save dialog lets the user name a file that doesn't exist yet. Cancel keeps the
            // current text, and nothing is written until OnApply.
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel) return;

            this.textBox_Repository.Text = saveFileDialog1.FileName;
        }

        /// <summary>
        /// Holds the rows the tree mirrors; every add, edit and delete updates both.
        /// </summary>
        private ThemeDataSet ds;

        // Добавление корневой темы
        private void button_Add_Click(object sender, EventArgs e)
        {
            // The dialog's result comes back as a ThemeItem in its Tag.
            InputTheme i = new InputTheme("", "", LocalizationEngine.LE.str("new_theme"));
            if (i.ShowDialog() == DialogResult.Cancel) return;

            ThemeItem item = i.Tag as ThemeItem;

            item.ID = GetNextID();
            // MID 0 marks a root, which matches the root test OnInit uses on the next load.
            item.MID = 0;

            AddRootNode(item);

            Refill_comboBox_CurrentProjectTheme();
        }

        // Добавить корневую тему
        private void AddRootNode(ThemeItem item)
        {
            // The row is added before the node, so both carry the same ID, code and description.
            ds.ThemeTable.AddThemeTableRow(item.ID, item.MID, item.Code, item.Description);

            TreeNode tn = new TreeNode(item.Code + " - " + item.Description);
            tn.Tag = item;

            tn.ExpandAll();
            this.treeView_Themes.Nodes.Add(tn);
            tn.EnsureVisible();
            // Selecting the new root makes it the target of "add subtheme" straight away.
            treeView_Themes.SelectedNode = tn;

            try
            {
                // Exceptions from a duplicate key are swallowed, so the node still shows even if
                // the hashtables reject it.
                root_nodes.Add(item.ID, tn); // добавляем узел в хэш по ID узла
                all_nodes.Add(item.ID, tn);  
            }
            catch
            { }
        }

        // Подключить тему
        private void AddSubNode(ThemeItem item, TreeNode root)
        {
            // Same as AddRootNode, except the node goes under root and is recorded only in
            // all_nodes.
            ds.ThemeTable.AddThemeTableRow(item.ID, item.MID, item.Code, item.Description);

            TreeNode tn = new TreeNode(item.Code + " - " + item.Description);
            tn.Tag = item;

            tn.ExpandAll();
            root.Nodes.Add(tn);
            root.ExpandAll();

            try
            {
                all_nodes.Add(item.ID, tn); // добавляем узел в хэш по ID узла
            }
            catch
            { }
        }

        // Функция для определения следующего возможного индекса. Нельзя использовать штатную функцию добавления
        // в таблицу - это не будет работать из-за связей между строками
        private int GetNextID()
        {
            // Example: IDs 1, 4 and 2 give 5; an empty table gives 1. Deleting the highest ID lets
            // it be handed out again.
            int max_value = 0;

            for (int i = 0; i < ds.ThemeTable.Rows.Count; i++)
            {
                int current_val = int.Parse(ds.ThemeTable.Rows[i]["ID"].ToString());

                if (current_val > max_value)
                {
                    max_value = current_val;
                }
            }

            return max_value = max_value + 1;
        }

        // кнопка "Добавить подтему"
        private void button_Add_SubTheme_Click(object sender, EventArgs e)
        {
            if (this.treeView_Themes.SelectedNode == null) return;

            InputTheme i = new InputTheme("", "", LocalizationEngine.LE.str("new_subtheme") + (treeView_Themes.SelectedNode.Tag as ThemeItem).Description + " :");
            if (i.ShowDialog() == DialogResult.Cancel) return;

            // добавляем узел
            ThemeItem item = i.Tag as ThemeItem;
            
            // The subtheme code is the parent code plus a dot plus the entered code: parent "A.B"
            // with entry "C" gives "A.B.C".
            item.Code = (treeView_Themes.SelectedNode.Tag as ThemeItem).Code + "." + item.Code; // формируем код темы

            item.ID = GetNextID();
            // The parent's ID in MID is what lets ProcessSubnodes find this row on the next load.
            item.MID = (treeView_Themes.SelectedNode.Tag as ThemeItem).ID;

            AddSubNode(item, treeView_Themes.SelectedNode);

            Refill_comboBox_CurrentProjectTheme();
        }

        /// <summary>
        /// Only the last dot-separated part of the code is offered for editing; the prefix is
        /// rebuilt and kept. Example: "A.B.C" shows "C", and entering "D" gives "A.B.D". For a root
        /// such as "A" the prefix is empty, so the new code is just the entry.
        /// </summary>
        private void button_Edit_Click(object sender, EventArgs e)
        {
            if (this.treeView_Themes.SelectedNode == null) return;
            ThemeItem oldItem = treeView_Themes.SelectedNode.Tag as ThemeItem;

            string[] codes = oldItem.Code.Split(".".ToCharArray());
            string lastCode = codes[codes.Length - 1];

            // субтематика
            InputTheme i = new InputTheme(lastCode, oldItem.Description, LocalizationEngine.LE.str("theme_edit_data") + (treeView_Themes.SelectedNode.Tag as ThemeItem).Description + " :");
            if (i.ShowDialog() == DialogResult.Cancel) return;

            oldItem.Code = "";

            for (int j = 0; j < codes.Length - 1; j++ )
            {
                if (oldItem.Code == "")
                {
                    oldItem.Code = codes[j];
                }
                else
                {
                    oldItem.Code += "." + codes[j];
                }
            }

            if (oldItem.Code == "")
            {
                oldItem.Code = (i.Tag as ThemeItem).Code;
            }
            else
            {
                oldItem.Code = oldItem.Code + "." + (i.Tag as ThemeItem).Code;
            }
            oldItem.Description = (i.Tag as ThemeItem).Description;

            // The node text is rebuilt in the same "Code - Description" form used everywhere else.
            treeView_Themes.SelectedNode.Tag = oldItem;
            treeView_Themes.SelectedNode.Text = oldItem.Code + " - " + oldItem.Description;

            UpdateDataRow(oldItem);

            Refill_comboBox_CurrentProjectTheme();
        }

        // обновление данных записи
        private void UpdateDataRow(ThemeItem item)
        {
            // Linear search by ID that updates only Code and Description of the first match; ID
            // and MID stay fixed. If no row matches, nothing changes.
            for (int i = 0; i < ds.ThemeTable.Rows.Count; i++)
            {
                int current_val = int.Parse(ds.ThemeTable.Rows[i]["ID"].ToString());

                if (current_val == item.ID)
                {
                    ds.ThemeTable.Rows[i]["Code"] = item.Code;
                    ds.ThemeTable.Rows[i]["Description"] = item.Description;
                    return;
                }
            }
        }

        // удаление темы
        private void button_Delete_Click(object sender, EventArgs e)
        {
            if (this.treeView_Themes.SelectedNode == null) return;
            ThemeItem item = treeView_Themes.SelectedNode.Tag as ThemeItem;

            if (MessageBox.Show(String.Format(LocalizationEngine.LE.str("sure_theme_delete"), item.Description), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            // Removing the node also removes its child nodes from the tree. (The node removes
            // itself: Mono's Nodes.Remove removes only a root node.)
            treeView_Themes.SelectedNode.Remove();

            try
            {
                // Hashtable.Remove does nothing for a missing key, so deleting a non-root node
                // leaves root_nodes untouched.
                root_nodes.Remove(item.ID); // удаляем корневой узел из хэш
                all_nodes.Remove(item.ID);
            }
            catch
            { }

            // Удаление данных
            DeleteDataRow(item);

            Refill_comboBox_CurrentProjectTheme();
        }

        // Удаление данных
        private void DeleteDataRow(ThemeItem item)
        {
            // Returns right after removing, so the index shift from Rows.Remove never affects the
            // loop.
            for (int i = 0; i < ds.ThemeTable.Rows.Count; i++)
            {
                int current_val = int.Parse(ds.ThemeTable.Rows[i]["ID"].ToString());

                if (current_val == item.ID)
                {
                    ds.ThemeTable.Rows.Remove(ds.ThemeTable.Rows[i]);
                    return;
                }
            }
        }

        /// <summary>
        /// Both lists are cleared and refilled together so their indices stay paired.
        /// </summary>
        private void Refill_comboBox_CurrentProjectTheme()
        {
            comboBox_CurrentProjectTheme.Items.Clear();
            comboBox_CurrentProjectThemeCode.Items.Clear();

            FillCurrentLevel(null);
        }

        /// <summary>
        /// A null root starts at the top level. Traversal is depth-first preorder, matching the
        /// tree. Roots show their plain text, and every deeper node gets the same five-space indent
        /// whatever its depth.
        /// </summary>
        private void FillCurrentLevel(TreeNode root)
        {
            if (root == null)
            {
                foreach (TreeNode tn in treeView_Themes.Nodes)
                {
                    comboBox_CurrentProjectTheme.Items.Add(tn.Text);
                    comboBox_CurrentProjectThemeCode.Items.Add((tn.Tag as ThemeItem).Code);
                    FillCurrentLevel(tn);
                }
            }
            else
            {
                foreach (TreeNode tn in root.Nodes)
                {
                    comboBox_CurrentProjectTheme.Items.Add("     " + tn.Text);
                    comboBox_CurrentProjectThemeCode.Items.Add((tn.Tag as ThemeItem).Code);
                    FillCurrentLevel(tn);
                }
            }
        }

        /// <summary>
        /// Keeps the hidden code combo on the same index; -1 (no selection) carries over too.
        /// </summary>
        private void comboBox_CurrentProjectTheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.comboBox_CurrentProjectThemeCode.SelectedIndex = this.comboBox_CurrentProjectTheme.SelectedIndex;
        }
    }
}
