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
            this.toolStripMenuItem_SaveProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CloseProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_OpenOriginal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ImportTranslation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Section = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_TranslateAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CopySource = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CopyTags = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CopyTextWithTags = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CopySegments = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CopySegmentsTags = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_InsertRepetitions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_ConcateSection = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_SplitSection = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_RemoveSection = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Orfography = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_View = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ShowAllColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ShowMainColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_FontNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_FontLarge = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_PaneEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PaneSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PaneGlossary = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PaneWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PaneTags = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_SentenceHelper = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Tools = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Settings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_RegEx = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Ebmt = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_AddToRepository = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ReindexRepository = new System.Windows.Forms.ToolStripMenuItem();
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
            this.toolStripMenuItem_Section,
            this.toolStripMenuItem_View,
            this.toolStripMenuItem_Tools,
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
            this.toolStripMenuItem_SaveProject,
            this.toolStripMenuItem_CloseProject,
            this.toolStripSeparator1,
            this.toolStripMenuItem_Export,
            this.toolStripMenuItem_OpenOriginal,
            this.toolStripMenuItem_ImportTranslation,
            this.toolStripSeparator2,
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
            // toolStripMenuItem_SaveProject
            // 
            this.toolStripMenuItem_SaveProject.Name = "toolStripMenuItem_SaveProject";
            this.toolStripMenuItem_SaveProject.Text = "Сохранить проект";
            this.toolStripMenuItem_SaveProject.Tag = "save";
            this.toolStripMenuItem_SaveProject.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_CloseProject
            // 
            this.toolStripMenuItem_CloseProject.Name = "toolStripMenuItem_CloseProject";
            this.toolStripMenuItem_CloseProject.Text = "Закрыть проект";
            this.toolStripMenuItem_CloseProject.Click += new System.EventHandler(this.toolStripMenuItem_CloseProject_Click);
            // 
            // toolStripMenuItem_Export
            // 
            this.toolStripMenuItem_Export.Name = "toolStripMenuItem_Export";
            this.toolStripMenuItem_Export.Text = "Экспорт перевода...";
            this.toolStripMenuItem_Export.Tag = "open_maket";
            this.toolStripMenuItem_Export.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_OpenOriginal
            // 
            this.toolStripMenuItem_OpenOriginal.Name = "toolStripMenuItem_OpenOriginal";
            this.toolStripMenuItem_OpenOriginal.Text = "Открыть оригинал";
            this.toolStripMenuItem_OpenOriginal.Tag = "open_original";
            this.toolStripMenuItem_OpenOriginal.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_ImportTranslation
            // 
            this.toolStripMenuItem_ImportTranslation.Name = "toolStripMenuItem_ImportTranslation";
            this.toolStripMenuItem_ImportTranslation.Text = "Импорт перевода...";
            this.toolStripMenuItem_ImportTranslation.Click += new System.EventHandler(this.toolStripMenuItem_ImportTranslation_Click);
            // 
            // toolStripMenuItem_Exit
            // 
            this.toolStripMenuItem_Exit.Name = "toolStripMenuItem_Exit";
            this.toolStripMenuItem_Exit.Text = "Выход";
            this.toolStripMenuItem_Exit.Click += new System.EventHandler(this.toolStripMenuItem_Exit_Click);
            // 
            // toolStripMenuItem_Section
            // 
            this.toolStripMenuItem_Section.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_TranslateAll,
            this.toolStripMenuItem_CopySource,
            this.toolStripMenuItem_CopyTags,
            this.toolStripMenuItem_CopyTextWithTags,
            this.toolStripMenuItem_CopySegments,
            this.toolStripMenuItem_CopySegmentsTags,
            this.toolStripMenuItem_InsertRepetitions,
            this.toolStripSeparator3,
            this.toolStripMenuItem_ConcateSection,
            this.toolStripMenuItem_SplitSection,
            this.toolStripMenuItem_RemoveSection,
            this.toolStripSeparator4,
            this.toolStripMenuItem_Orfography});
            this.toolStripMenuItem_Section.Name = "toolStripMenuItem_Section";
            this.toolStripMenuItem_Section.Text = "Секция";
            // 
            // toolStripMenuItem_TranslateAll
            // 
            this.toolStripMenuItem_TranslateAll.Name = "toolStripMenuItem_TranslateAll";
            this.toolStripMenuItem_TranslateAll.Text = "Перевести все секции...";
            this.toolStripMenuItem_TranslateAll.Tag = "translate";
            this.toolStripMenuItem_TranslateAll.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_CopySource
            // 
            this.toolStripMenuItem_CopySource.Name = "toolStripMenuItem_CopySource";
            this.toolStripMenuItem_CopySource.Text = "Копировать оригинал в перевод";
            this.toolStripMenuItem_CopySource.Tag = "copy_er";
            this.toolStripMenuItem_CopySource.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_CopyTags
            // 
            this.toolStripMenuItem_CopyTags.Name = "toolStripMenuItem_CopyTags";
            this.toolStripMenuItem_CopyTags.Text = "Копировать теги в перевод";
            this.toolStripMenuItem_CopyTags.Tag = "copy_er_tags";
            this.toolStripMenuItem_CopyTags.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_CopyTextWithTags
            // 
            this.toolStripMenuItem_CopyTextWithTags.Name = "toolStripMenuItem_CopyTextWithTags";
            this.toolStripMenuItem_CopyTextWithTags.Text = "Копировать текст с тегами в перевод";
            this.toolStripMenuItem_CopyTextWithTags.Tag = "copy_er_text_tags";
            this.toolStripMenuItem_CopyTextWithTags.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_CopySegments
            // 
            this.toolStripMenuItem_CopySegments.Name = "toolStripMenuItem_CopySegments";
            this.toolStripMenuItem_CopySegments.Text = "Подставить сегменты";
            this.toolStripMenuItem_CopySegments.Tag = "copy_segments";
            this.toolStripMenuItem_CopySegments.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_CopySegmentsTags
            // 
            this.toolStripMenuItem_CopySegmentsTags.Name = "toolStripMenuItem_CopySegmentsTags";
            this.toolStripMenuItem_CopySegmentsTags.Text = "Подставить сегменты с тегами";
            this.toolStripMenuItem_CopySegmentsTags.Tag = "copy_segments_tags";
            this.toolStripMenuItem_CopySegmentsTags.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_InsertRepetitions
            // 
            this.toolStripMenuItem_InsertRepetitions.Name = "toolStripMenuItem_InsertRepetitions";
            this.toolStripMenuItem_InsertRepetitions.Text = "Вставить переводы повторов";
            this.toolStripMenuItem_InsertRepetitions.Click += new System.EventHandler(this.toolStripMenuItem_InsertRepetitions_Click);
            // 
            // toolStripMenuItem_ConcateSection
            // 
            this.toolStripMenuItem_ConcateSection.Name = "toolStripMenuItem_ConcateSection";
            this.toolStripMenuItem_ConcateSection.Text = "Объединить с предыдущей";
            this.toolStripMenuItem_ConcateSection.Tag = "concate_section";
            this.toolStripMenuItem_ConcateSection.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_SplitSection
            // 
            this.toolStripMenuItem_SplitSection.Name = "toolStripMenuItem_SplitSection";
            this.toolStripMenuItem_SplitSection.Text = "Разбить на подсекции...";
            this.toolStripMenuItem_SplitSection.Tag = "split_section";
            this.toolStripMenuItem_SplitSection.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_RemoveSection
            // 
            this.toolStripMenuItem_RemoveSection.Name = "toolStripMenuItem_RemoveSection";
            this.toolStripMenuItem_RemoveSection.Text = "Удалить секцию";
            this.toolStripMenuItem_RemoveSection.Tag = "remove_section";
            this.toolStripMenuItem_RemoveSection.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_Orfography
            // 
            this.toolStripMenuItem_Orfography.Name = "toolStripMenuItem_Orfography";
            this.toolStripMenuItem_Orfography.Text = "Проверка орфографии...";
            this.toolStripMenuItem_Orfography.Tag = "orfography";
            this.toolStripMenuItem_Orfography.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_View
            // 
            this.toolStripMenuItem_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_ShowAllColumns,
            this.toolStripMenuItem_ShowMainColumns,
            this.toolStripSeparator5,
            this.toolStripMenuItem_FontNormal,
            this.toolStripMenuItem_FontLarge,
            this.toolStripSeparator6,
            this.toolStripMenuItem_PaneEditor,
            this.toolStripMenuItem_PaneSearch,
            this.toolStripMenuItem_PaneGlossary,
            this.toolStripMenuItem_PaneWeb,
            this.toolStripMenuItem_PaneTags,
            this.toolStripMenuItem_SentenceHelper});
            this.toolStripMenuItem_View.Name = "toolStripMenuItem_View";
            this.toolStripMenuItem_View.Text = "Вид";
            // 
            // toolStripMenuItem_ShowAllColumns
            // 
            this.toolStripMenuItem_ShowAllColumns.Name = "toolStripMenuItem_ShowAllColumns";
            this.toolStripMenuItem_ShowAllColumns.Text = "Все столбцы";
            this.toolStripMenuItem_ShowAllColumns.Tag = "show_columns_0";
            this.toolStripMenuItem_ShowAllColumns.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_ShowMainColumns
            // 
            this.toolStripMenuItem_ShowMainColumns.Name = "toolStripMenuItem_ShowMainColumns";
            this.toolStripMenuItem_ShowMainColumns.Text = "Только оригинал и перевод";
            this.toolStripMenuItem_ShowMainColumns.Tag = "show_columns_1";
            this.toolStripMenuItem_ShowMainColumns.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_FontNormal
            // 
            this.toolStripMenuItem_FontNormal.Name = "toolStripMenuItem_FontNormal";
            this.toolStripMenuItem_FontNormal.Text = "Обычный шрифт";
            this.toolStripMenuItem_FontNormal.Tag = "set_fonts_0";
            this.toolStripMenuItem_FontNormal.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_FontLarge
            // 
            this.toolStripMenuItem_FontLarge.Name = "toolStripMenuItem_FontLarge";
            this.toolStripMenuItem_FontLarge.Text = "Крупный шрифт";
            this.toolStripMenuItem_FontLarge.Tag = "set_fonts_1";
            this.toolStripMenuItem_FontLarge.Click += new System.EventHandler(this.command_Click);
            // 
            // toolStripMenuItem_PaneEditor
            // 
            this.toolStripMenuItem_PaneEditor.Name = "toolStripMenuItem_PaneEditor";
            this.toolStripMenuItem_PaneEditor.Text = "Редактор перевода";
            this.toolStripMenuItem_PaneEditor.Tag = "editor";
            this.toolStripMenuItem_PaneEditor.Click += new System.EventHandler(this.toolStripMenuItem_Pane_Click);
            // 
            // toolStripMenuItem_PaneSearch
            // 
            this.toolStripMenuItem_PaneSearch.Name = "toolStripMenuItem_PaneSearch";
            this.toolStripMenuItem_PaneSearch.Text = "Поиск";
            this.toolStripMenuItem_PaneSearch.Tag = "search";
            this.toolStripMenuItem_PaneSearch.Click += new System.EventHandler(this.toolStripMenuItem_Pane_Click);
            // 
            // toolStripMenuItem_PaneGlossary
            // 
            this.toolStripMenuItem_PaneGlossary.Name = "toolStripMenuItem_PaneGlossary";
            this.toolStripMenuItem_PaneGlossary.Text = "Сегменты пользователя";
            this.toolStripMenuItem_PaneGlossary.Tag = "glossary";
            this.toolStripMenuItem_PaneGlossary.Click += new System.EventHandler(this.toolStripMenuItem_Pane_Click);
            // 
            // toolStripMenuItem_PaneWeb
            // 
            this.toolStripMenuItem_PaneWeb.Name = "toolStripMenuItem_PaneWeb";
            this.toolStripMenuItem_PaneWeb.Text = "Онлайн-перевод";
            this.toolStripMenuItem_PaneWeb.Tag = "web";
            this.toolStripMenuItem_PaneWeb.Click += new System.EventHandler(this.toolStripMenuItem_Pane_Click);
            // 
            // toolStripMenuItem_PaneTags
            // 
            this.toolStripMenuItem_PaneTags.Name = "toolStripMenuItem_PaneTags";
            this.toolStripMenuItem_PaneTags.Text = "Теги";
            this.toolStripMenuItem_PaneTags.Tag = "tags";
            this.toolStripMenuItem_PaneTags.Click += new System.EventHandler(this.toolStripMenuItem_Pane_Click);
            // 
            // toolStripMenuItem_SentenceHelper
            // 
            this.toolStripMenuItem_SentenceHelper.Name = "toolStripMenuItem_SentenceHelper";
            this.toolStripMenuItem_SentenceHelper.Text = "Помощник";
            this.toolStripMenuItem_SentenceHelper.Click += new System.EventHandler(this.toolStripMenuItem_SentenceHelper_Click);
            // 
            // toolStripMenuItem_Tools
            // 
            this.toolStripMenuItem_Tools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Settings,
            this.toolStripMenuItem_RegEx,
            this.toolStripMenuItem_Ebmt,
            this.toolStripSeparator7,
            this.toolStripMenuItem_AddToRepository,
            this.toolStripMenuItem_ReindexRepository});
            this.toolStripMenuItem_Tools.Name = "toolStripMenuItem_Tools";
            this.toolStripMenuItem_Tools.Text = "Сервис";
            // 
            // toolStripMenuItem_Settings
            // 
            this.toolStripMenuItem_Settings.Name = "toolStripMenuItem_Settings";
            this.toolStripMenuItem_Settings.Text = "Настройки...";
            this.toolStripMenuItem_Settings.Click += new System.EventHandler(this.toolStripMenuItem_Settings_Click);
            // 
            // toolStripMenuItem_RegEx
            // 
            this.toolStripMenuItem_RegEx.Name = "toolStripMenuItem_RegEx";
            this.toolStripMenuItem_RegEx.Text = "Шаблоны замен";
            this.toolStripMenuItem_RegEx.Click += new System.EventHandler(this.toolStripMenuItem_RegEx_Click);
            // 
            // toolStripMenuItem_Ebmt
            // 
            this.toolStripMenuItem_Ebmt.Name = "toolStripMenuItem_Ebmt";
            this.toolStripMenuItem_Ebmt.Text = "Пары фраз";
            this.toolStripMenuItem_Ebmt.Click += new System.EventHandler(this.toolStripMenuItem_Ebmt_Click);
            // 
            // toolStripMenuItem_AddToRepository
            // 
            this.toolStripMenuItem_AddToRepository.Name = "toolStripMenuItem_AddToRepository";
            this.toolStripMenuItem_AddToRepository.Text = "Сохранить переводы в хранилище";
            this.toolStripMenuItem_AddToRepository.Click += new System.EventHandler(this.toolStripMenuItem_AddToRepository_Click);
            // 
            // toolStripMenuItem_ReindexRepository
            // 
            this.toolStripMenuItem_ReindexRepository.Name = "toolStripMenuItem_ReindexRepository";
            this.toolStripMenuItem_ReindexRepository.Text = "Перестроить индекс хранилища";
            this.toolStripMenuItem_ReindexRepository.Click += new System.EventHandler(this.toolStripMenuItem_ReindexRepository_Click);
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
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GALVEVEL_FormClosing);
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
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_SaveProject;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CloseProject;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Export;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_OpenOriginal;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ImportTranslation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Exit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Section;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_TranslateAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CopySource;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CopyTags;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CopyTextWithTags;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CopySegments;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CopySegmentsTags;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_InsertRepetitions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ConcateSection;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_SplitSection;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RemoveSection;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Orfography;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_View;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ShowAllColumns;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ShowMainColumns;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_FontNormal;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_FontLarge;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PaneEditor;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PaneSearch;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PaneGlossary;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PaneWeb;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PaneTags;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_SentenceHelper;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Tools;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Settings;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RegEx;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Ebmt;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AddToRepository;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ReindexRepository;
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
