namespace GALVEVEL
{
    partial class MTMain
    {
        // sectionsList is declared in MTMain.LoadAndToolbar.cs and Dispose(bool) is in MTMain.CommandsAndIndex.cs.
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_Analize = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_SplitSections = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RemoveSection = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_Paste = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripTextBox_PastedSelection = new System.Windows.Forms.ToolStripTextBox();
            this.ToolStripMenuItem_PateAllSections = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton_FromText = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_GotoDocument = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_OpenOriginal = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Maket = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripButton_CopyERtags = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_CopyERtextAndtags = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_ShowColumns = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_Font = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_AutoExpandSubSections = new System.Windows.Forms.ToolStripComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_Sections = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_EditingSection = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_SectionLeft = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripProgressBar_backGround = new System.Windows.Forms.ToolStripProgressBar();
            this.sectionsList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn_Primary = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.treeListColumn_Found = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn_Translation = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.treeListColumn_Percent = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn_Section = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn_Paragraph = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn_ParagraphXML = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn_Length = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn_Status = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn_Note = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.contextMenuStrip_ReestrMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.BloackUnblockOriginalColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdColor_White = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdColor_Yellow = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdColor_Green = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdColor_Red = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.collapsibleSplitter1 = new CollapsibleSplitter();
            this.dockPanel1 = new WeifenLuo.WinFormsUI.DockPanel();
            this.timer_StartUp = new System.Windows.Forms.Timer(this.components);
            this.timer_BackGround = new System.Windows.Forms.Timer(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
            this.contextMenuStrip_ReestrMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Save,
            this.toolStripSeparator1,
            this.toolStripButton_Analize,
            this.toolStripSeparator2,
            this.toolStripButton_SplitSections,
            this.toolStripButton_RemoveSection,
            this.toolStripSeparator3,
            this.toolStripButton_Paste,
            this.toolStripButton_FromText,
            this.toolStripSeparator4,
            this.toolStripButton_GotoDocument,
            this.toolStripButton_OpenOriginal,
            this.toolStripButton_Maket});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1016, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_Save
            // 
            this.toolStripButton_Save.Image = global::GALVEVEL.Properties.Resources.save_16;
            this.toolStripButton_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Save.Name = "toolStripButton_Save";
            this.toolStripButton_Save.Size = new System.Drawing.Size(85, 22);
            this.toolStripButton_Save.Text = "Сохранить";
            this.toolStripButton_Save.ToolTipText = "Сохранить проект";
            this.toolStripButton_Save.Click += new System.EventHandler(this.toolStripButton_Save_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_Analize
            // 
            this.toolStripButton_Analize.Image = global::GALVEVEL.Properties.Resources.wi0009_16;
            this.toolStripButton_Analize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Analize.Name = "toolStripButton_Analize";
            this.toolStripButton_Analize.Size = new System.Drawing.Size(81, 22);
            this.toolStripButton_Analize.Text = "Перевести";
            this.toolStripButton_Analize.ToolTipText = "Перевести проект (параметры перевода)";
            this.toolStripButton_Analize.Click += new System.EventHandler(this.toolStripButton_Analize_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_SplitSections
            // 
            this.toolStripButton_SplitSections.Image = global::GALVEVEL.Properties.Resources.CUT_16;
            this.toolStripButton_SplitSections.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_SplitSections.Name = "toolStripButton_SplitSections";
            this.toolStripButton_SplitSections.Size = new System.Drawing.Size(110, 22);
            this.toolStripButton_SplitSections.Text = "Разбить секцию";
            this.toolStripButton_SplitSections.ToolTipText = "Разбить секцию на подсекции";
            this.toolStripButton_SplitSections.Click += new System.EventHandler(this.toolStripButton_SplitSections_Click);
            // 
            // toolStripButton_RemoveSection
            // 
            this.toolStripButton_RemoveSection.Image = global::GALVEVEL.Properties.Resources.delete_16;
            this.toolStripButton_RemoveSection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_RemoveSection.Name = "toolStripButton_RemoveSection";
            this.toolStripButton_RemoveSection.Size = new System.Drawing.Size(110, 22);
            this.toolStripButton_RemoveSection.Text = "Удалить секцию";
            this.toolStripButton_RemoveSection.Click += new System.EventHandler(this.toolStripButton_RemoveSection_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_Paste
            // 
            this.toolStripButton_Paste.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox_PastedSelection,
            this.ToolStripMenuItem_PateAllSections});
            this.toolStripButton_Paste.Image = global::GALVEVEL.Properties.Resources.Paste16;
            this.toolStripButton_Paste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Paste.Name = "toolStripButton_Paste";
            this.toolStripButton_Paste.Size = new System.Drawing.Size(86, 22);
            this.toolStripButton_Paste.Text = "Вставить";
            this.toolStripButton_Paste.ToolTipText = "Вставить секции";
            this.toolStripButton_Paste.ButtonClick += new System.EventHandler(this.toolStripButton_Paste_ButtonClick);
            this.toolStripButton_Paste.Click += new System.EventHandler(this.toolStripButton_Paste_Click);
            // 
            // toolStripTextBox_PastedSelection
            // 
            this.toolStripTextBox_PastedSelection.Name = "toolStripTextBox_PastedSelection";
            this.toolStripTextBox_PastedSelection.Size = new System.Drawing.Size(150, 21);
            this.toolStripTextBox_PastedSelection.ToolTipText = "Вставить выделенные секции";
            this.toolStripTextBox_PastedSelection.Click += new System.EventHandler(this.toolStripTextBox_PastedSelection_Click);
            // 
            // ToolStripMenuItem_PateAllSections
            // 
            this.ToolStripMenuItem_PateAllSections.Name = "ToolStripMenuItem_PateAllSections";
            this.ToolStripMenuItem_PateAllSections.Size = new System.Drawing.Size(210, 22);
            this.ToolStripMenuItem_PateAllSections.Text = "Вставить все секции";
            this.ToolStripMenuItem_PateAllSections.Click += new System.EventHandler(this.ToolStripMenuItem_PateAllSections_Click);
            // 
            // toolStripButton_FromText
            // 
            this.toolStripButton_FromText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_FromText.Name = "toolStripButton_FromText";
            this.toolStripButton_FromText.Size = new System.Drawing.Size(72, 22);
            this.toolStripButton_FromText.Text = "Из текста";
            this.toolStripButton_FromText.Click += new System.EventHandler(this.toolStripButton_FromText_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_GotoDocument
            // 
            this.toolStripButton_GotoDocument.Image = global::GALVEVEL.Properties.Resources.arrow_down_16;
            this.toolStripButton_GotoDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_GotoDocument.Name = "toolStripButton_GotoDocument";
            this.toolStripButton_GotoDocument.Size = new System.Drawing.Size(70, 22);
            this.toolStripButton_GotoDocument.Text = "Перейти";
            this.toolStripButton_GotoDocument.ToolTipText = "Перейти к секции в документе";
            this.toolStripButton_GotoDocument.Click += new System.EventHandler(this.toolStripButton_GotoDocument_Click);
            // 
            // toolStripButton_OpenOriginal
            // 
            this.toolStripButton_OpenOriginal.Image = global::GALVEVEL.Properties.Resources.documents_16;
            this.toolStripButton_OpenOriginal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_OpenOriginal.Name = "toolStripButton_OpenOriginal";
            this.toolStripButton_OpenOriginal.Size = new System.Drawing.Size(118, 22);
            this.toolStripButton_OpenOriginal.Text = "Открыть оригинал";
            this.toolStripButton_OpenOriginal.Click += new System.EventHandler(this.toolStripButton_OpenOriginal_Click);
            // 
            // toolStripButton_Maket
            // 
            this.toolStripButton_Maket.Image = global::GALVEVEL.Properties.Resources.New16;
            this.toolStripButton_Maket.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Maket.Name = "toolStripButton_Maket";
            this.toolStripButton_Maket.Size = new System.Drawing.Size(120, 22);
            this.toolStripButton_Maket.Text = "Макет перевода";
            this.toolStripButton_Maket.ToolTipText = "Сформировать переведенный файл";
            this.toolStripButton_Maket.Click += new System.EventHandler(this.toolStripButton_Maket_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton1,
            this.toolStripSeparator5,
            this.toolStripLabel1,
            this.toolStripComboBox_ShowColumns,
            this.toolStripLabel2,
            this.toolStripComboBox_Font,
            this.toolStripLabel3,
            this.toolStripComboBox_AutoExpandSubSections});
            this.toolStrip2.Location = new System.Drawing.Point(0, 25);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(1016, 25);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_CopyERtags,
            this.toolStripButton_CopyERtextAndtags});
            this.toolStripSplitButton1.Image = global::GALVEVEL.Properties.Resources.ADD_16;
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(140, 22);
            this.toolStripSplitButton1.Text = "Копировать в перевод";
            this.toolStripSplitButton1.ButtonClick += new System.EventHandler(this.toolStripSplitButton1_ButtonClick);
            // 
            // toolStripButton_CopyERtags
            // 
            this.toolStripButton_CopyERtags.Name = "toolStripButton_CopyERtags";
            this.toolStripButton_CopyERtags.Size = new System.Drawing.Size(220, 22);
            this.toolStripButton_CopyERtags.Text = "Теги оригинала (F6)";
            this.toolStripButton_CopyERtags.ToolTipText = "Скопировать теги оригинала в перевод";
            this.toolStripButton_CopyERtags.Click += new System.EventHandler(this.toolStripButton_CopyERtags_Click);
            // 
            // toolStripButton_CopyERtextAndtags
            // 
            this.toolStripButton_CopyERtextAndtags.Name = "toolStripButton_CopyERtextAndtags";
            this.toolStripButton_CopyERtextAndtags.Size = new System.Drawing.Size(220, 22);
            this.toolStripButton_CopyERtextAndtags.Text = "Текст оригинала с тегами (F7)";
            this.toolStripButton_CopyERtextAndtags.ToolTipText = "Скопировать текст оригинала с тегами в перевод";
            this.toolStripButton_CopyERtextAndtags.Click += new System.EventHandler(this.toolStripButton_CopyERtextAndtags_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(56, 22);
            this.toolStripLabel1.Text = "Столбцы:";
            // 
            // toolStripComboBox_ShowColumns
            // 
            this.toolStripComboBox_ShowColumns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_ShowColumns.Items.AddRange(new object[] {
            "Все столбцы",
            "Только оригинал и перевод"});
            this.toolStripComboBox_ShowColumns.Name = "toolStripComboBox_ShowColumns";
            this.toolStripComboBox_ShowColumns.Size = new System.Drawing.Size(170, 25);
            this.toolStripComboBox_ShowColumns.ToolTipText = "Показать или скрыть столбцы найденных сегментов и процента совпадения";
            this.toolStripComboBox_ShowColumns.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_ShowColumns_SelectedIndexChanged);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(44, 22);
            this.toolStripLabel2.Text = "Шрифт:";
            // 
            // toolStripComboBox_Font
            // 
            this.toolStripComboBox_Font.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_Font.Items.AddRange(new object[] {
            "Обычный",
            "Крупный"});
            this.toolStripComboBox_Font.Name = "toolStripComboBox_Font";
            this.toolStripComboBox_Font.Size = new System.Drawing.Size(100, 25);
            this.toolStripComboBox_Font.ToolTipText = "Размер шрифта списка секций";
            this.toolStripComboBox_Font.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_Font_SelectedIndexChanged);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(66, 22);
            this.toolStripLabel3.Text = "Подсекции:";
            // 
            // toolStripComboBox_AutoExpandSubSections
            // 
            this.toolStripComboBox_AutoExpandSubSections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_AutoExpandSubSections.Items.AddRange(new object[] {
            "Раскрывать автоматически",
            "Не раскрывать"});
            this.toolStripComboBox_AutoExpandSubSections.Name = "toolStripComboBox_AutoExpandSubSections";
            this.toolStripComboBox_AutoExpandSubSections.Size = new System.Drawing.Size(170, 25);
            this.toolStripComboBox_AutoExpandSubSections.ToolTipText = "Раскрывать подсекции текущей секции";
            this.toolStripComboBox_AutoExpandSubSections.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_AutoExpandSubSections_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripStatusLabel_Sections,
            this.toolStripStatusLabel_EditingSection,
            this.toolStripStatusLabel_SectionLeft,
            this.toolStripProgressBar,
            this.toolStripProgressBar_backGround});
            this.statusStrip1.Location = new System.Drawing.Point(0, 678);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1016, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(400, 17);
            this.toolStripStatusLabel.Spring = true;
            this.toolStripStatusLabel.Text = "Готово";
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel_Sections
            // 
            this.toolStripStatusLabel_Sections.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel_Sections.Name = "toolStripStatusLabel_Sections";
            this.toolStripStatusLabel_Sections.Size = new System.Drawing.Size(100, 17);
            this.toolStripStatusLabel_Sections.Text = "Всего секций: 0";
            // 
            // toolStripStatusLabel_EditingSection
            // 
            this.toolStripStatusLabel_EditingSection.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel_EditingSection.Name = "toolStripStatusLabel_EditingSection";
            this.toolStripStatusLabel_EditingSection.Size = new System.Drawing.Size(70, 17);
            this.toolStripStatusLabel_EditingSection.Text = "Секция: 0";
            // 
            // toolStripStatusLabel_SectionLeft
            // 
            this.toolStripStatusLabel_SectionLeft.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel_SectionLeft.Name = "toolStripStatusLabel_SectionLeft";
            this.toolStripStatusLabel_SectionLeft.Size = new System.Drawing.Size(80, 17);
            this.toolStripStatusLabel_SectionLeft.Text = "До конца: 0";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(150, 16);
            // 
            // toolStripProgressBar_backGround
            // 
            this.toolStripProgressBar_backGround.MarqueeAnimationSpeed = 50;
            this.toolStripProgressBar_backGround.Name = "toolStripProgressBar_backGround";
            this.toolStripProgressBar_backGround.Size = new System.Drawing.Size(60, 16);
            this.toolStripProgressBar_backGround.ToolTipText = "Фоновая обработка";
            // 
            // sectionsList
            // 
            this.sectionsList.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.sectionsList.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.sectionsList.Appearance.FocusedCell.Options.UseBackColor = true;
            this.sectionsList.Appearance.FocusedCell.Options.UseForeColor = true;
            this.sectionsList.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(221, 236, 254);
            this.sectionsList.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(132, 171, 228);
            this.sectionsList.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.sectionsList.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.sectionsList.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.sectionsList.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.sectionsList.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.sectionsList.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.sectionsList.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.sectionsList.Appearance.Row.Options.UseBackColor = true;
            this.sectionsList.Appearance.Row.Options.UseForeColor = true;
            this.sectionsList.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(69, 126, 217);
            this.sectionsList.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.sectionsList.Appearance.SelectedRow.Options.UseBackColor = true;
            this.sectionsList.Appearance.SelectedRow.Options.UseForeColor = true;
            this.sectionsList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn_Primary,
            this.treeListColumn_Found,
            this.treeListColumn_Translation,
            this.treeListColumn_Percent,
            this.treeListColumn_Section,
            this.treeListColumn_Paragraph,
            this.treeListColumn_ID,
            this.treeListColumn_ParagraphXML,
            this.treeListColumn_Length,
            this.treeListColumn_Status,
            this.treeListColumn_Note});
            this.sectionsList.ContextMenuStrip = this.contextMenuStrip_ReestrMenu;
            this.sectionsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sectionsList.Location = new System.Drawing.Point(0, 50);
            this.sectionsList.Name = "sectionsList";
            this.sectionsList.OptionsView.ShowIndicator = false;
            this.sectionsList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1,
            this.repositoryItemMemoEdit2});
            this.sectionsList.Size = new System.Drawing.Size(1016, 324);
            this.sectionsList.TabIndex = 2;
            this.sectionsList.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.sectionsList_CellValueChanged);
            this.sectionsList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.sectionsList_FocusedNodeChanged);
            this.sectionsList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.sectionsList_CustomDrawNodeCell);
            this.sectionsList.ColumnChanged += new DevExpress.XtraTreeList.ColumnChangedEventHandler(this.sectionsList_ColumnChanged);
            this.sectionsList.SelectionChanged += new System.EventHandler(this.sectionsList_SelectionChanged);
            this.sectionsList.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.sectionsList_EditorKeyDown);
            this.sectionsList.EditorKeyUp += new System.Windows.Forms.KeyEventHandler(this.sectionsList_EditorKeyUp);
            this.sectionsList.EditorKeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sectionsList_EditorKeyPress);
            this.sectionsList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sectionsList_MouseClick);
            this.sectionsList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sectionsList_MouseDown);
            this.sectionsList.DoubleClick += new System.EventHandler(this.sectionsList_DoubleClick);
            // 
            // treeListColumn_Primary
            // 
            this.treeListColumn_Primary.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn_Primary.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.treeListColumn_Primary.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.treeListColumn_Primary.Caption = "Секция (оригинал)";
            this.treeListColumn_Primary.ColumnEdit = this.repositoryItemMemoEdit1;
            this.treeListColumn_Primary.FieldName = "section_original";
            this.treeListColumn_Primary.Name = "treeListColumn_Primary";
            this.treeListColumn_Primary.OptionsColumn.AllowSort = false;
            this.treeListColumn_Primary.VisibleIndex = 0;
            this.treeListColumn_Primary.Width = 380;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Appearance.Options.UseTextOptions = true;
            this.repositoryItemMemoEdit1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // treeListColumn_Found
            // 
            this.treeListColumn_Found.AppearanceCell.ForeColor = System.Drawing.Color.DimGray;
            this.treeListColumn_Found.AppearanceCell.Options.UseForeColor = true;
            this.treeListColumn_Found.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn_Found.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.treeListColumn_Found.Caption = "Найденные сегменты";
            this.treeListColumn_Found.FieldName = "section_found";
            this.treeListColumn_Found.Name = "treeListColumn_Found";
            this.treeListColumn_Found.OptionsColumn.AllowEdit = false;
            this.treeListColumn_Found.OptionsColumn.AllowSort = false;
            this.treeListColumn_Found.OptionsColumn.ReadOnly = true;
            this.treeListColumn_Found.VisibleIndex = 1;
            this.treeListColumn_Found.Width = 160;
            // 
            // treeListColumn_Translation
            // 
            this.treeListColumn_Translation.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn_Translation.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.treeListColumn_Translation.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.treeListColumn_Translation.Caption = "Секция (перевод)";
            this.treeListColumn_Translation.ColumnEdit = this.repositoryItemMemoEdit2;
            this.treeListColumn_Translation.FieldName = "section_translated";
            this.treeListColumn_Translation.Name = "treeListColumn_Translation";
            this.treeListColumn_Translation.OptionsColumn.AllowSort = false;
            this.treeListColumn_Translation.VisibleIndex = 2;
            this.treeListColumn_Translation.Width = 380;
            // 
            // repositoryItemMemoEdit2
            // 
            this.repositoryItemMemoEdit2.Appearance.Options.UseTextOptions = true;
            this.repositoryItemMemoEdit2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // treeListColumn_Percent
            // 
            this.treeListColumn_Percent.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn_Percent.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListColumn_Percent.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.treeListColumn_Percent.Caption = "%";
            this.treeListColumn_Percent.FieldName = "percentage";
            this.treeListColumn_Percent.Name = "treeListColumn_Percent";
            this.treeListColumn_Percent.OptionsColumn.AllowEdit = false;
            this.treeListColumn_Percent.OptionsColumn.AllowSort = false;
            this.treeListColumn_Percent.OptionsColumn.FixedWidth = true;
            this.treeListColumn_Percent.OptionsColumn.ReadOnly = true;
            this.treeListColumn_Percent.VisibleIndex = 3;
            this.treeListColumn_Percent.Width = 45;
            // 
            // treeListColumn_Section
            // 
            this.treeListColumn_Section.Caption = "секция";
            this.treeListColumn_Section.FieldName = "section_name";
            this.treeListColumn_Section.Name = "treeListColumn_Section";
            this.treeListColumn_Section.OptionsColumn.AllowEdit = false;
            this.treeListColumn_Section.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumn_Paragraph
            // 
            this.treeListColumn_Paragraph.Caption = "параграф";
            this.treeListColumn_Paragraph.FieldName = "section_paragraph";
            this.treeListColumn_Paragraph.Name = "treeListColumn_Paragraph";
            this.treeListColumn_Paragraph.OptionsColumn.AllowEdit = false;
            this.treeListColumn_Paragraph.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumn_ID
            // 
            this.treeListColumn_ID.Caption = "ID";
            this.treeListColumn_ID.FieldName = "ID";
            this.treeListColumn_ID.Name = "treeListColumn_ID";
            this.treeListColumn_ID.OptionsColumn.AllowEdit = false;
            this.treeListColumn_ID.OptionsColumn.ReadOnly = true;
            this.treeListColumn_ID.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
            // 
            // treeListColumn_ParagraphXML
            // 
            this.treeListColumn_ParagraphXML.Caption = "XML параграфа";
            this.treeListColumn_ParagraphXML.FieldName = "section_paragraph_XML";
            this.treeListColumn_ParagraphXML.Name = "treeListColumn_ParagraphXML";
            this.treeListColumn_ParagraphXML.OptionsColumn.AllowEdit = false;
            this.treeListColumn_ParagraphXML.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumn_Length
            // 
            this.treeListColumn_Length.Caption = "длина";
            this.treeListColumn_Length.FieldName = "section_length";
            this.treeListColumn_Length.Name = "treeListColumn_Length";
            this.treeListColumn_Length.OptionsColumn.AllowEdit = false;
            this.treeListColumn_Length.OptionsColumn.ReadOnly = true;
            this.treeListColumn_Length.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
            // 
            // treeListColumn_Status
            // 
            this.treeListColumn_Status.Caption = " ";
            this.treeListColumn_Status.FieldName = "section_status";
            this.treeListColumn_Status.Name = "treeListColumn_Status";
            this.treeListColumn_Status.OptionsColumn.AllowEdit = false;
            this.treeListColumn_Status.OptionsColumn.AllowSort = false;
            this.treeListColumn_Status.OptionsColumn.FixedWidth = true;
            this.treeListColumn_Status.OptionsColumn.ReadOnly = true;
            this.treeListColumn_Status.VisibleIndex = 4;
            this.treeListColumn_Status.Width = 20;
            // 
            // treeListColumn_Note
            // 
            this.treeListColumn_Note.Caption = "примечание";
            this.treeListColumn_Note.FieldName = "section_note";
            this.treeListColumn_Note.Name = "treeListColumn_Note";
            this.treeListColumn_Note.OptionsColumn.AllowEdit = false;
            this.treeListColumn_Note.OptionsColumn.ReadOnly = true;
            // 
            // contextMenuStrip_ReestrMenu
            // 
            this.contextMenuStrip_ReestrMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BloackUnblockOriginalColumn,
            this.toolStripSeparator6,
            this.cmdColor_White,
            this.cmdColor_Yellow,
            this.cmdColor_Green,
            this.cmdColor_Red});
            this.contextMenuStrip_ReestrMenu.Name = "contextMenuStrip_ReestrMenu";
            this.contextMenuStrip_ReestrMenu.Size = new System.Drawing.Size(275, 120);
            // 
            // BloackUnblockOriginalColumn
            // 
            this.BloackUnblockOriginalColumn.Name = "BloackUnblockOriginalColumn";
            this.BloackUnblockOriginalColumn.Size = new System.Drawing.Size(274, 22);
            this.BloackUnblockOriginalColumn.Text = "Разрешить правку оригинала";
            this.BloackUnblockOriginalColumn.Click += new System.EventHandler(this.BloackUnblockOriginalColumn_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(271, 6);
            // 
            // cmdColor_White
            // 
            this.cmdColor_White.Name = "cmdColor_White";
            this.cmdColor_White.Size = new System.Drawing.Size(274, 22);
            this.cmdColor_White.Text = "Непереведенная секция (белая)";
            this.cmdColor_White.Click += new System.EventHandler(this.cmdColor_White_Click);
            // 
            // cmdColor_Yellow
            // 
            this.cmdColor_Yellow.BackColor = System.Drawing.Color.LightYellow;
            this.cmdColor_Yellow.Name = "cmdColor_Yellow";
            this.cmdColor_Yellow.Size = new System.Drawing.Size(274, 22);
            this.cmdColor_Yellow.Text = "Частично переведенная (желтая)";
            this.cmdColor_Yellow.Click += new System.EventHandler(this.cmdColor_Yellow_Click);
            // 
            // cmdColor_Green
            // 
            this.cmdColor_Green.BackColor = System.Drawing.Color.LightGreen;
            this.cmdColor_Green.Name = "cmdColor_Green";
            this.cmdColor_Green.Size = new System.Drawing.Size(274, 22);
            this.cmdColor_Green.Text = "Полностью переведенная (зеленая)";
            this.cmdColor_Green.Click += new System.EventHandler(this.cmdColor_Green_Click);
            // 
            // cmdColor_Red
            // 
            this.cmdColor_Red.BackColor = System.Drawing.Color.Tomato;
            this.cmdColor_Red.Name = "cmdColor_Red";
            this.cmdColor_Red.Size = new System.Drawing.Size(274, 22);
            this.cmdColor_Red.Text = "Проблемная секция (красная)";
            this.cmdColor_Red.Click += new System.EventHandler(this.cmdColor_Red_Click);
            // 
            // imageList1
            // 
            // The original images are not part of the sources: six blank placeholders stand for
            // them (1 marks a section with a note, 0, 1, 4 and 5 mark the section levels).
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            // 
            // collapsibleSplitter1
            // 
            this.collapsibleSplitter1.ControlToHide = this.dockPanel1;
            this.collapsibleSplitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.collapsibleSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.collapsibleSplitter1.Location = new System.Drawing.Point(0, 374);
            this.collapsibleSplitter1.MinExtra = 100;
            this.collapsibleSplitter1.MinSize = 100;
            this.collapsibleSplitter1.Name = "collapsibleSplitter1";
            this.collapsibleSplitter1.Size = new System.Drawing.Size(1016, 6);
            this.collapsibleSplitter1.TabIndex = 3;
            this.collapsibleSplitter1.TabStop = false;
            this.collapsibleSplitter1.Click += new System.EventHandler(this.collapsibleSplitter1_Click);
            this.collapsibleSplitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.collapsibleSplitter1_SplitterMoved);
            // 
            // dockPanel1
            // 
            this.dockPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockPanel1.Location = new System.Drawing.Point(0, 380);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Size = new System.Drawing.Size(1016, 298);
            this.dockPanel1.TabIndex = 4;
            this.dockPanel1.DockChanged += new System.EventHandler(this.dockPanel1_DockChanged);
            this.dockPanel1.VisibleChanged += new System.EventHandler(this.dockPanel1_VisibleChanged);
            // 
            // timer_StartUp
            // 
            this.timer_StartUp.Enabled = true;
            this.timer_StartUp.Interval = 1000;
            this.timer_StartUp.Tick += new System.EventHandler(this.timer_StartUp_Tick);
            // 
            // timer_BackGround
            // 
            this.timer_BackGround.Enabled = true;
            this.timer_BackGround.Interval = 500;
            this.timer_BackGround.Tick += new System.EventHandler(this.timer_BackGround_Tick);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(940, 52);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // MTMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 700);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.sectionsList);
            this.Controls.Add(this.collapsibleSplitter1);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "MTMain";
            this.TabText = "Перевод";
            this.Text = "Перевод";
            this.Activated += new System.EventHandler(this.MTMain_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MTMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MTMain_FormClosed);
            this.Load += new System.EventHandler(this.MTMain_Load);
            this.Resize += new System.EventHandler(this.MTMain_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
            this.contextMenuStrip_ReestrMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_Save;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton_Analize;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton_SplitSections;
        private System.Windows.Forms.ToolStripButton toolStripButton_RemoveSection;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSplitButton toolStripButton_Paste;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_PastedSelection;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_PateAllSections;
        private System.Windows.Forms.ToolStripButton toolStripButton_FromText;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton_GotoDocument;
        private System.Windows.Forms.ToolStripButton toolStripButton_OpenOriginal;
        private System.Windows.Forms.ToolStripButton toolStripButton_Maket;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton_CopyERtags;
        private System.Windows.Forms.ToolStripButton toolStripButton_CopyERtextAndtags;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_ShowColumns;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_Font;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_AutoExpandSubSections;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Sections;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_EditingSection;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_SectionLeft;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar_backGround;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_Primary;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_Found;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_Translation;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_Percent;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_Section;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_Paragraph;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_ParagraphXML;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_Length;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_Status;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_Note;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_ReestrMenu;
        private System.Windows.Forms.ToolStripMenuItem BloackUnblockOriginalColumn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem cmdColor_White;
        private System.Windows.Forms.ToolStripMenuItem cmdColor_Yellow;
        private System.Windows.Forms.ToolStripMenuItem cmdColor_Green;
        private System.Windows.Forms.ToolStripMenuItem cmdColor_Red;
        private System.Windows.Forms.ImageList imageList1;
        private CollapsibleSplitter collapsibleSplitter1;
        internal WeifenLuo.WinFormsUI.DockPanel dockPanel1;
        private System.Windows.Forms.Timer timer_StartUp;
        private System.Windows.Forms.Timer timer_BackGround;
        private System.Windows.Forms.Button button1;
    }
}
