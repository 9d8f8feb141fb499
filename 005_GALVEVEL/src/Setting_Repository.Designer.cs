namespace GALVEVEL
{
    partial class Setting_Repository
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setting_Repository));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox_CurrentProjectTheme = new System.Windows.Forms.ComboBox();
            this.label_CurrentProjectThemeLabel = new System.Windows.Forms.Label();
            this.textBox_Repository = new System.Windows.Forms.TextBox();
            this.button_ChooseRepository = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox_ExternalMT = new System.Windows.Forms.GroupBox();
            this.button_Edit = new System.Windows.Forms.Button();
            this.button_Add_SubTheme = new System.Windows.Forms.Button();
            this.treeView_Themes = new System.Windows.Forms.TreeView();
            this.button_Delete = new System.Windows.Forms.Button();
            this.button_Add = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.comboBox_CurrentProjectThemeCode = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.groupBox_ExternalMT.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox_CurrentProjectThemeCode);
            this.groupBox1.Controls.Add(this.comboBox_CurrentProjectTheme);
            this.groupBox1.Controls.Add(this.label_CurrentProjectThemeLabel);
            this.groupBox1.Controls.Add(this.textBox_Repository);
            this.groupBox1.Controls.Add(this.button_ChooseRepository);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.groupBox_ExternalMT);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(635, 504);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Репозитории переводов";
            // 
            // comboBox_CurrentProjectTheme
            // 
            this.comboBox_CurrentProjectTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CurrentProjectTheme.FormattingEnabled = true;
            this.comboBox_CurrentProjectTheme.Location = new System.Drawing.Point(201, 165);
            this.comboBox_CurrentProjectTheme.Name = "comboBox_CurrentProjectTheme";
            this.comboBox_CurrentProjectTheme.Size = new System.Drawing.Size(379, 21);
            this.comboBox_CurrentProjectTheme.TabIndex = 17;
            this.comboBox_CurrentProjectTheme.SelectedIndexChanged += new System.EventHandler(this.comboBox_CurrentProjectTheme_SelectedIndexChanged);
            // 
            // label_CurrentProjectThemeLabel
            // 
            this.label_CurrentProjectThemeLabel.AutoSize = true;
            this.label_CurrentProjectThemeLabel.Location = new System.Drawing.Point(19, 170);
            this.label_CurrentProjectThemeLabel.Name = "label_CurrentProjectThemeLabel";
            this.label_CurrentProjectThemeLabel.Size = new System.Drawing.Size(176, 13);
            this.label_CurrentProjectThemeLabel.TabIndex = 16;
            this.label_CurrentProjectThemeLabel.Text = "Тематика для текущего проекта:";
            // 
            // textBox_Repository
            // 
            this.textBox_Repository.Location = new System.Drawing.Point(140, 140);
            this.textBox_Repository.Name = "textBox_Repository";
            this.textBox_Repository.Size = new System.Drawing.Size(440, 20);
            this.textBox_Repository.TabIndex = 15;
            // 
            // button_ChooseRepository
            // 
            this.button_ChooseRepository.Location = new System.Drawing.Point(586, 138);
            this.button_ChooseRepository.Name = "button_ChooseRepository";
            this.button_ChooseRepository.Size = new System.Drawing.Size(24, 23);
            this.button_ChooseRepository.TabIndex = 14;
            this.button_ChooseRepository.Text = "...";
            this.button_ChooseRepository.UseVisualStyleBackColor = true;
            this.button_ChooseRepository.Click += new System.EventHandler(this.button_ChooseRepository_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 143);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(123, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Текущий репозиторий:";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(16, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(600, 103);
            this.label1.TabIndex = 11;
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // groupBox_ExternalMT
            // 
            this.groupBox_ExternalMT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_ExternalMT.Controls.Add(this.button_Edit);
            this.groupBox_ExternalMT.Controls.Add(this.button_Add_SubTheme);
            this.groupBox_ExternalMT.Controls.Add(this.treeView_Themes);
            this.groupBox_ExternalMT.Controls.Add(this.button_Delete);
            this.groupBox_ExternalMT.Controls.Add(this.button_Add);
            this.groupBox_ExternalMT.Location = new System.Drawing.Point(16, 192);
            this.groupBox_ExternalMT.Name = "groupBox_ExternalMT";
            this.groupBox_ExternalMT.Size = new System.Drawing.Size(600, 271);
            this.groupBox_ExternalMT.TabIndex = 10;
            this.groupBox_ExternalMT.TabStop = false;
            this.groupBox_ExternalMT.Text = "Тематики";
            // 
            // button_Edit
            // 
            this.button_Edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Edit.Location = new System.Drawing.Point(258, 239);
            this.button_Edit.Name = "button_Edit";
            this.button_Edit.Size = new System.Drawing.Size(120, 22);
            this.button_Edit.TabIndex = 9;
            this.button_Edit.Text = "Редактировать";
            this.button_Edit.UseVisualStyleBackColor = true;
            this.button_Edit.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_Add_SubTheme
            // 
            this.button_Add_SubTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Add_SubTheme.Location = new System.Drawing.Point(132, 239);
            this.button_Add_SubTheme.Name = "button_Add_SubTheme";
            this.button_Add_SubTheme.Size = new System.Drawing.Size(120, 22);
            this.button_Add_SubTheme.TabIndex = 8;
            this.button_Add_SubTheme.Text = "Добавить подтему";
            this.button_Add_SubTheme.UseVisualStyleBackColor = true;
            this.button_Add_SubTheme.Click += new System.EventHandler(this.button_Add_SubTheme_Click);
            // 
            // treeView_Themes
            // 
            this.treeView_Themes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView_Themes.CheckBoxes = true;
            this.treeView_Themes.HideSelection = false;
            this.treeView_Themes.Location = new System.Drawing.Point(6, 19);
            this.treeView_Themes.Name = "treeView_Themes";
            this.treeView_Themes.Size = new System.Drawing.Size(588, 214);
            this.treeView_Themes.TabIndex = 7;
            // 
            // button_Delete
            // 
            this.button_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Delete.Location = new System.Drawing.Point(481, 239);
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.Size = new System.Drawing.Size(113, 22);
            this.button_Delete.TabIndex = 4;
            this.button_Delete.Text = "Удалить";
            this.button_Delete.UseVisualStyleBackColor = true;
            this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // button_Add
            // 
            this.button_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Add.Location = new System.Drawing.Point(6, 239);
            this.button_Add.Name = "button_Add";
            this.button_Add.Size = new System.Drawing.Size(120, 22);
            this.button_Add.TabIndex = 3;
            this.button_Add.Text = "Добавить корневой";
            this.button_Add.UseVisualStyleBackColor = true;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Выберите папку";
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "rep";
            this.saveFileDialog1.Filter = "Файлы репозиториев (*.rep)|*.rep";
            this.saveFileDialog1.Title = "Укажите файл репозитория или введите его имя, чтобы создать новый";
            // 
            // comboBox_CurrentProjectThemeCode
            // 
            this.comboBox_CurrentProjectThemeCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CurrentProjectThemeCode.FormattingEnabled = true;
            this.comboBox_CurrentProjectThemeCode.Location = new System.Drawing.Point(484, 113);
            this.comboBox_CurrentProjectThemeCode.Name = "comboBox_CurrentProjectThemeCode";
            this.comboBox_CurrentProjectThemeCode.Size = new System.Drawing.Size(96, 21);
            this.comboBox_CurrentProjectThemeCode.TabIndex = 18;
            this.comboBox_CurrentProjectThemeCode.Visible = false;
            // 
            // Setting_Repository
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "Setting_Repository";
            this.Size = new System.Drawing.Size(635, 504);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox_ExternalMT.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button_Add;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.GroupBox groupBox_ExternalMT;
        private System.Windows.Forms.Button button_Delete;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_ChooseRepository;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TreeView treeView_Themes;
        private System.Windows.Forms.TextBox textBox_Repository;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button button_Add_SubTheme;
        private System.Windows.Forms.Button button_Edit;
        private System.Windows.Forms.ComboBox comboBox_CurrentProjectTheme;
        private System.Windows.Forms.Label label_CurrentProjectThemeLabel;
        private System.Windows.Forms.ComboBox comboBox_CurrentProjectThemeCode;
    }
}
