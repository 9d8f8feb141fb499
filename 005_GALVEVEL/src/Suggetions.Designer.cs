namespace GALVEVEL
{
    partial class Suggetions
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Suggetions));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_AnalizeSection = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_AnalizeSectionSemantic = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_pasteToSection = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_GotoDocument = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox_FindText = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButton_FindText = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_FindTextT = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_RaplaceGlobal = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton_StatusSearch = new System.Windows.Forms.ToolStripDropDownButton();
            this.cmdFind_White = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdFind_Yellow = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdFind_Green = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdFind_Red = new System.Windows.Forms.ToolStripMenuItem();
            this.sectionsList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn_Primary = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.treeListColumn_Translation = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.treeListColumn_Percent = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn_Section = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn_Paragraph = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.timer_CheckProcess = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_AnalizeSection,
            this.toolStripButton_AnalizeSectionSemantic,
            this.toolStripSeparator1,
            this.toolStripButton_pasteToSection,
            this.toolStripButton_GotoDocument,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.toolStripTextBox_FindText,
            this.toolStripButton_FindText,
            this.toolStripSeparator3,
            this.toolStripButton_FindTextT,
            this.toolStripSeparator4,
            this.toolStripButton_RaplaceGlobal,
            this.toolStripSeparator5,
            this.toolStripDropDownButton_StatusSearch});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1054, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_AnalizeSection
            // 
            this.toolStripButton_AnalizeSection.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_AnalizeSection.Image")));
            this.toolStripButton_AnalizeSection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_AnalizeSection.Name = "toolStripButton_AnalizeSection";
            this.toolStripButton_AnalizeSection.Size = new System.Drawing.Size(164, 22);
            this.toolStripButton_AnalizeSection.Text = "Проанализировать секцию";
            this.toolStripButton_AnalizeSection.Click += new System.EventHandler(this.toolStripButton_AnalizeSection_Click);
            // 
            // toolStripButton_AnalizeSectionSemantic
            // 
            this.toolStripButton_AnalizeSectionSemantic.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_AnalizeSectionSemantic.Image")));
            this.toolStripButton_AnalizeSectionSemantic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_AnalizeSectionSemantic.Name = "toolStripButton_AnalizeSectionSemantic";
            this.toolStripButton_AnalizeSectionSemantic.Size = new System.Drawing.Size(143, 22);
            this.toolStripButton_AnalizeSectionSemantic.Text = "Семантический анализ";
            this.toolStripButton_AnalizeSectionSemantic.ToolTipText = "Семантический анализ (очень медленный)";
            this.toolStripButton_AnalizeSectionSemantic.Visible = false;
            this.toolStripButton_AnalizeSectionSemantic.Click += new System.EventHandler(this.toolStripButton_AnalizeSectionSemantic_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_pasteToSection
            // 
            this.toolStripButton_pasteToSection.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_pasteToSection.Image")));
            this.toolStripButton_pasteToSection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_pasteToSection.Name = "toolStripButton_pasteToSection";
            this.toolStripButton_pasteToSection.Size = new System.Drawing.Size(74, 22);
            this.toolStripButton_pasteToSection.Text = "Вставить";
            this.toolStripButton_pasteToSection.ToolTipText = "Вставить перевод в основной список";
            this.toolStripButton_pasteToSection.Click += new System.EventHandler(this.toolStripButton_pasteToSection_Click);
            // 
            // toolStripButton_GotoDocument
            // 
            this.toolStripButton_GotoDocument.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_GotoDocument.Image")));
            this.toolStripButton_GotoDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_GotoDocument.Name = "toolStripButton_GotoDocument";
            this.toolStripButton_GotoDocument.Size = new System.Drawing.Size(70, 22);
            this.toolStripButton_GotoDocument.Text = "Перейти";
            this.toolStripButton_GotoDocument.Click += new System.EventHandler(this.toolStripButton_GotoDocument_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(42, 22);
            this.toolStripLabel1.Text = "Найти:";
            // 
            // toolStripTextBox_FindText
            // 
            this.toolStripTextBox_FindText.Name = "toolStripTextBox_FindText";
            this.toolStripTextBox_FindText.Size = new System.Drawing.Size(110, 25);
            // 
            // toolStripButton_FindText
            // 
            this.toolStripButton_FindText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_FindText.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_FindText.Image")));
            this.toolStripButton_FindText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_FindText.Name = "toolStripButton_FindText";
            this.toolStripButton_FindText.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_FindText.Text = "Найти";
            this.toolStripButton_FindText.ToolTipText = "Найти в оригинале";
            this.toolStripButton_FindText.Click += new System.EventHandler(this.toolStripButton_FindText_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_FindTextT
            // 
            this.toolStripButton_FindTextT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_FindTextT.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_FindTextT.Image")));
            this.toolStripButton_FindTextT.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_FindTextT.Name = "toolStripButton_FindTextT";
            this.toolStripButton_FindTextT.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_FindTextT.Text = "Найти";
            this.toolStripButton_FindTextT.ToolTipText = "Найти в переводе";
            this.toolStripButton_FindTextT.Click += new System.EventHandler(this.toolStripButton_FindTextT_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_RaplaceGlobal
            // 
            this.toolStripButton_RaplaceGlobal.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_RaplaceGlobal.Image")));
            this.toolStripButton_RaplaceGlobal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_RaplaceGlobal.Name = "toolStripButton_RaplaceGlobal";
            this.toolStripButton_RaplaceGlobal.Size = new System.Drawing.Size(63, 22);
            this.toolStripButton_RaplaceGlobal.Text = "Замена";
            this.toolStripButton_RaplaceGlobal.ToolTipText = "Замена по всему тексту слов";
            this.toolStripButton_RaplaceGlobal.Click += new System.EventHandler(this.toolStripButton_RaplaceGlobal_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDropDownButton_StatusSearch
            // 
            this.toolStripDropDownButton_StatusSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton_StatusSearch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdFind_White,
            this.cmdFind_Yellow,
            this.cmdFind_Green,
            this.cmdFind_Red});
            this.toolStripDropDownButton_StatusSearch.Image = global::GALVEVEL.Properties.Resources.New16;
            this.toolStripDropDownButton_StatusSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton_StatusSearch.Name = "toolStripDropDownButton_StatusSearch";
            this.toolStripDropDownButton_StatusSearch.Size = new System.Drawing.Size(29, 22);
            this.toolStripDropDownButton_StatusSearch.Text = "toolStripDropDownButton1";
            this.toolStripDropDownButton_StatusSearch.ToolTipText = "Поиск по статусам секций (по цветам)";
            // 
            // cmdFind_White
            // 
            this.cmdFind_White.Name = "cmdFind_White";
            this.cmdFind_White.Size = new System.Drawing.Size(274, 22);
            this.cmdFind_White.Text = "Непереведенные секции (белые)";
            this.cmdFind_White.Click += new System.EventHandler(this.cmdFind_White_Click);
            // 
            // cmdFind_Yellow
            // 
            this.cmdFind_Yellow.BackColor = System.Drawing.Color.LightYellow;
            this.cmdFind_Yellow.Name = "cmdFind_Yellow";
            this.cmdFind_Yellow.Size = new System.Drawing.Size(274, 22);
            this.cmdFind_Yellow.Text = "Частично переведенные (желтые)";
            this.cmdFind_Yellow.Click += new System.EventHandler(this.cmdFind_Yellow_Click);
            // 
            // cmdFind_Green
            // 
            this.cmdFind_Green.BackColor = System.Drawing.Color.LightGreen;
            this.cmdFind_Green.Name = "cmdFind_Green";
            this.cmdFind_Green.Size = new System.Drawing.Size(274, 22);
            this.cmdFind_Green.Text = "Полностью переведенные (зеленые)";
            this.cmdFind_Green.Click += new System.EventHandler(this.cmdFind_Green_Click);
            // 
            // cmdFind_Red
            // 
            this.cmdFind_Red.BackColor = System.Drawing.Color.Tomato;
            this.cmdFind_Red.Name = "cmdFind_Red";
            this.cmdFind_Red.Size = new System.Drawing.Size(274, 22);
            this.cmdFind_Red.Text = "Проблемные секции (красные)";
            this.cmdFind_Red.Click += new System.EventHandler(this.cmdFind_Red_Click);
            // 
            // sectionsList
            // 
            this.sectionsList.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.sectionsList.Appearance.Empty.Options.UseBackColor = true;
            this.sectionsList.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.sectionsList.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.sectionsList.Appearance.EvenRow.Options.UseBackColor = true;
            this.sectionsList.Appearance.EvenRow.Options.UseForeColor = true;
            this.sectionsList.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.sectionsList.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.sectionsList.Appearance.FocusedCell.Options.UseBackColor = true;
            this.sectionsList.Appearance.FocusedCell.Options.UseForeColor = true;
            this.sectionsList.Appearance.FocusedRow.BackColor = System.Drawing.Color.White;
            this.sectionsList.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.sectionsList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.sectionsList.Appearance.FocusedRow.Options.UseForeColor = true;
            this.sectionsList.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(221, 236, 254);
            this.sectionsList.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.FromArgb(132, 171, 228);
            this.sectionsList.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(221, 236, 254);
            this.sectionsList.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.sectionsList.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.sectionsList.Appearance.FooterPanel.Options.UseBackColor = true;
            this.sectionsList.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.sectionsList.Appearance.FooterPanel.Options.UseForeColor = true;
            this.sectionsList.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(193, 216, 247);
            this.sectionsList.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(193, 216, 247);
            this.sectionsList.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.sectionsList.Appearance.GroupButton.Options.UseBackColor = true;
            this.sectionsList.Appearance.GroupButton.Options.UseBorderColor = true;
            this.sectionsList.Appearance.GroupButton.Options.UseForeColor = true;
            this.sectionsList.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(193, 216, 247);
            this.sectionsList.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(193, 216, 247);
            this.sectionsList.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.sectionsList.Appearance.GroupFooter.Options.UseBackColor = true;
            this.sectionsList.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.sectionsList.Appearance.GroupFooter.Options.UseForeColor = true;
            this.sectionsList.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(221, 236, 254);
            this.sectionsList.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(132, 171, 228);
            this.sectionsList.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(221, 236, 254);
            this.sectionsList.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.sectionsList.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.sectionsList.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.sectionsList.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.sectionsList.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.sectionsList.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(106, 153, 228);
            this.sectionsList.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(208, 224, 251);
            this.sectionsList.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.sectionsList.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.sectionsList.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(99, 127, 196);
            this.sectionsList.Appearance.HorzLine.Options.UseBackColor = true;
            this.sectionsList.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.sectionsList.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.sectionsList.Appearance.OddRow.Options.UseBackColor = true;
            this.sectionsList.Appearance.OddRow.Options.UseForeColor = true;
            this.sectionsList.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(249, 252, 255);
            this.sectionsList.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(88, 129, 185);
            this.sectionsList.Appearance.Preview.Options.UseBackColor = true;
            this.sectionsList.Appearance.Preview.Options.UseForeColor = true;
            this.sectionsList.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.sectionsList.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.sectionsList.Appearance.Row.Options.UseBackColor = true;
            this.sectionsList.Appearance.Row.Options.UseForeColor = true;
            this.sectionsList.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(69, 126, 217);
            this.sectionsList.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.sectionsList.Appearance.SelectedRow.Options.UseBackColor = true;
            this.sectionsList.Appearance.SelectedRow.Options.UseForeColor = true;
            this.sectionsList.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb(59, 97, 156);
            this.sectionsList.Appearance.TreeLine.Options.UseBackColor = true;
            this.sectionsList.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(99, 127, 196);
            this.sectionsList.Appearance.VertLine.Options.UseBackColor = true;
            this.sectionsList.BestFitVisibleOnly = true;
            this.sectionsList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn_Primary,
            this.treeListColumn_Translation,
            this.treeListColumn_Percent,
            this.treeListColumn_Section,
            this.treeListColumn_Paragraph,
            this.treeListColumn_ID});
            this.sectionsList.CustomizationFormBounds = new System.Drawing.Rectangle(523, 478, 208, 184);
            this.sectionsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sectionsList.Location = new System.Drawing.Point(0, 25);
            this.sectionsList.Name = "sectionsList";
            this.sectionsList.OptionsView.EnableAppearanceEvenRow = true;
            this.sectionsList.OptionsView.EnableAppearanceOddRow = true;
            this.sectionsList.OptionsView.ShowIndicator = false;
            this.sectionsList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1,
            this.repositoryItemMemoEdit2});
            this.sectionsList.Size = new System.Drawing.Size(1054, 311);
            this.sectionsList.TabIndex = 1;
            this.sectionsList.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.sectionsList_CellValueChanged);
            this.sectionsList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.sectionsList_FocusedNodeChanged);
            // 
            // treeListColumn_Primary
            // 
            this.treeListColumn_Primary.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.treeListColumn_Primary.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.treeListColumn_Primary.AppearanceCell.Options.UseBackColor = true;
            this.treeListColumn_Primary.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn_Primary.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.treeListColumn_Primary.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.treeListColumn_Primary.Caption = "Секция (оригинал)";
            this.treeListColumn_Primary.ColumnEdit = this.repositoryItemMemoEdit1;
            this.treeListColumn_Primary.FieldName = "section_original";
            this.treeListColumn_Primary.Name = "treeListColumn_Primary";
            this.treeListColumn_Primary.OptionsColumn.AllowMove = false;
            this.treeListColumn_Primary.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn_Primary.OptionsColumn.AllowSort = false;
            this.treeListColumn_Primary.OptionsColumn.ShowInCustomizationForm = false;
            this.treeListColumn_Primary.VisibleIndex = 0;
            this.treeListColumn_Primary.Width = 203;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Appearance.Options.UseTextOptions = true;
            this.repositoryItemMemoEdit1.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.repositoryItemMemoEdit1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.repositoryItemMemoEdit1.AppearanceFocused.Options.UseTextOptions = true;
            this.repositoryItemMemoEdit1.AppearanceFocused.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.repositoryItemMemoEdit1.AppearanceFocused.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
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
            this.treeListColumn_Translation.OptionsColumn.AllowMove = false;
            this.treeListColumn_Translation.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn_Translation.OptionsColumn.AllowSort = false;
            this.treeListColumn_Translation.OptionsColumn.ShowInCustomizationForm = false;
            this.treeListColumn_Translation.VisibleIndex = 1;
            this.treeListColumn_Translation.Width = 204;
            // 
            // repositoryItemMemoEdit2
            // 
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
            this.treeListColumn_Percent.OptionsColumn.AllowMove = false;
            this.treeListColumn_Percent.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn_Percent.OptionsColumn.FixedWidth = true;
            this.treeListColumn_Percent.OptionsColumn.ReadOnly = true;
            this.treeListColumn_Percent.OptionsColumn.ShowInCustomizationForm = false;
            this.treeListColumn_Percent.SortOrder = System.Windows.Forms.SortOrder.Descending;
            this.treeListColumn_Percent.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Decimal;
            this.treeListColumn_Percent.VisibleIndex = 2;
            this.treeListColumn_Percent.Width = 70;
            // 
            // treeListColumn_Section
            // 
            this.treeListColumn_Section.Caption = "секция";
            this.treeListColumn_Section.FieldName = "section_name";
            this.treeListColumn_Section.Name = "treeListColumn_Section";
            this.treeListColumn_Section.OptionsColumn.AllowEdit = false;
            this.treeListColumn_Section.OptionsColumn.AllowMove = false;
            this.treeListColumn_Section.OptionsColumn.AllowSort = false;
            this.treeListColumn_Section.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumn_Paragraph
            // 
            this.treeListColumn_Paragraph.Caption = "параграф";
            this.treeListColumn_Paragraph.FieldName = "section_paragraph";
            this.treeListColumn_Paragraph.Name = "treeListColumn_Paragraph";
            this.treeListColumn_Paragraph.OptionsColumn.AllowEdit = false;
            this.treeListColumn_Paragraph.OptionsColumn.AllowMove = false;
            this.treeListColumn_Paragraph.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumn_ID
            // 
            this.treeListColumn_ID.Caption = "ID";
            this.treeListColumn_ID.FieldName = "ID";
            this.treeListColumn_ID.Name = "treeListColumn_ID";
            this.treeListColumn_ID.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
            // 
            // timer_CheckProcess
            // 
            this.timer_CheckProcess.Interval = 500;
            this.timer_CheckProcess.Tick += new System.EventHandler(this.timer_CheckProcess_Tick);
            // 
            // Suggetions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1054, 336);
            this.Controls.Add(this.sectionsList);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Suggetions";
            this.TabText = "Поиск";
            this.Text = "Поиск";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_AnalizeSection;
        private DevExpress.XtraTreeList.TreeList sectionsList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_Primary;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_Translation;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_Percent;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_Section;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_Paragraph;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn_ID;
        private System.Windows.Forms.Timer timer_CheckProcess;
        private System.Windows.Forms.ToolStripButton toolStripButton_AnalizeSectionSemantic;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton_pasteToSection;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton_GotoDocument;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_FindText;
        private System.Windows.Forms.ToolStripButton toolStripButton_FindText;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton_FindTextT;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton_RaplaceGlobal;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton_StatusSearch;
        private System.Windows.Forms.ToolStripMenuItem cmdFind_White;
        private System.Windows.Forms.ToolStripMenuItem cmdFind_Yellow;
        private System.Windows.Forms.ToolStripMenuItem cmdFind_Green;
        private System.Windows.Forms.ToolStripMenuItem cmdFind_Red;
    }
}
