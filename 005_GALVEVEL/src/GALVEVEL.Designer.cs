namespace GALVEVEL
{
    partial class GALVEVEL
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_NewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_OpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Engine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_TranslatePromt = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ThemeTemplates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CurrentSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ReserveWord = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DictionaryEntry = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.checkBox_ExpandSections = new System.Windows.Forms.CheckBox();
            this.dockPanel1 = new WeifenLuo.WinFormsUI.DockPanel();
            this.menuStrip1.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_File,
            this.toolStripMenuItem_Engine});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1016, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // toolStripMenuItem_File
            // 
            this.toolStripMenuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_NewProject,
            this.toolStripMenuItem_OpenProject,
            this.toolStripSeparator1,
            this.toolStripMenuItem_Exit});
            this.toolStripMenuItem_File.Name = "toolStripMenuItem_File";
            this.toolStripMenuItem_File.Text = "Файл";
            // 
            // toolStripMenuItem_NewProject
            // 
            this.toolStripMenuItem_NewProject.Name = "toolStripMenuItem_NewProject";
            this.toolStripMenuItem_NewProject.Text = "Новый проект...";
            this.toolStripMenuItem_NewProject.Click += new System.EventHandler(this.toolStripMenuItem_NewProject_Click);
            // 
            // toolStripMenuItem_OpenProject
            // 
            this.toolStripMenuItem_OpenProject.Name = "toolStripMenuItem_OpenProject";
            this.toolStripMenuItem_OpenProject.Text = "Открыть проект...";
            this.toolStripMenuItem_OpenProject.Click += new System.EventHandler(this.toolStripMenuItem_OpenProject_Click);
            // 
            // toolStripMenuItem_Exit
            // 
            this.toolStripMenuItem_Exit.Name = "toolStripMenuItem_Exit";
            this.toolStripMenuItem_Exit.Text = "Выход";
            this.toolStripMenuItem_Exit.Click += new System.EventHandler(this.toolStripMenuItem_Exit_Click);
            // 
            // toolStripMenuItem_Engine
            // 
            this.toolStripMenuItem_Engine.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_TranslatePromt,
            this.toolStripMenuItem_ThemeTemplates,
            this.toolStripMenuItem_CurrentSettings,
            this.toolStripMenuItem_ReserveWord,
            this.toolStripMenuItem_DictionaryEntry});
            this.toolStripMenuItem_Engine.Name = "toolStripMenuItem_Engine";
            this.toolStripMenuItem_Engine.Text = "Машинный перевод";
            // 
            // toolStripMenuItem_TranslatePromt
            // 
            this.toolStripMenuItem_TranslatePromt.Name = "toolStripMenuItem_TranslatePromt";
            this.toolStripMenuItem_TranslatePromt.Text = "Перевести текущую секцию";
            this.toolStripMenuItem_TranslatePromt.Click += new System.EventHandler(this.toolStripMenuItem_TranslatePromt_Click);
            // 
            // toolStripMenuItem_ThemeTemplates
            // 
            this.toolStripMenuItem_ThemeTemplates.Name = "toolStripMenuItem_ThemeTemplates";
            this.toolStripMenuItem_ThemeTemplates.Text = "Тематики...";
            this.toolStripMenuItem_ThemeTemplates.Click += new System.EventHandler(this.toolStripMenuItem_ThemeTemplates_Click);
            // 
            // toolStripMenuItem_CurrentSettings
            // 
            this.toolStripMenuItem_CurrentSettings.Name = "toolStripMenuItem_CurrentSettings";
            this.toolStripMenuItem_CurrentSettings.Text = "Текущие настройки...";
            this.toolStripMenuItem_CurrentSettings.Click += new System.EventHandler(this.toolStripMenuItem_CurrentSettings_Click);
            // 
            // toolStripMenuItem_ReserveWord
            // 
            this.toolStripMenuItem_ReserveWord.Name = "toolStripMenuItem_ReserveWord";
            this.toolStripMenuItem_ReserveWord.Text = "Непереводимое слово...";
            this.toolStripMenuItem_ReserveWord.Click += new System.EventHandler(this.toolStripMenuItem_ReserveWord_Click);
            // 
            // toolStripMenuItem_DictionaryEntry
            // 
            this.toolStripMenuItem_DictionaryEntry.Name = "toolStripMenuItem_DictionaryEntry";
            this.toolStripMenuItem_DictionaryEntry.Text = "Словарная статья...";
            this.toolStripMenuItem_DictionaryEntry.Click += new System.EventHandler(this.toolStripMenuItem_DictionaryEntry_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.checkBox_ExpandSections);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top.Location = new System.Drawing.Point(0, 24);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(1016, 26);
            this.panel_Top.TabIndex = 1;
            // 
            // checkBox_ExpandSections
            // 
            this.checkBox_ExpandSections.AutoSize = true;
            this.checkBox_ExpandSections.Location = new System.Drawing.Point(8, 4);
            this.checkBox_ExpandSections.Name = "checkBox_ExpandSections";
            this.checkBox_ExpandSections.TabIndex = 0;
            this.checkBox_ExpandSections.Text = "Раскрывать подсекции";
            this.checkBox_ExpandSections.CheckedChanged += new System.EventHandler(this.checkBox_ExpandSections_CheckedChanged);
            // 
            // dockPanel1
            // 
            this.dockPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel1.Location = new System.Drawing.Point(0, 50);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Size = new System.Drawing.Size(1016, 680);
            this.dockPanel1.TabIndex = 2;
            // 
            // GALVEVEL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 730);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.panel_Top);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "GALVEVEL";
            this.Text = "MT 2007";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.GALVEVEL_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_File;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_NewProject;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_OpenProject;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Exit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Engine;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_TranslatePromt;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ThemeTemplates;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CurrentSettings;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ReserveWord;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DictionaryEntry;
        private System.Windows.Forms.Panel panel_Top;
        public System.Windows.Forms.CheckBox checkBox_ExpandSections;
        public WeifenLuo.WinFormsUI.DockPanel dockPanel1;
    }
}
