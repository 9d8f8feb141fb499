namespace GALVEVEL
{
    partial class UserSegments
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_AddSegment = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.comboPasting = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.txtFindSegment = new System.Windows.Forms.ToolStripTextBox();
            this.btnFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ImportSegments = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ExportSegments = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridView_UserSegments = new System.Windows.Forms.DataGridView();
            this.UseCurrent = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SegmentName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SegmentTranslation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SegmentID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbAlias = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IgnoreCase = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView_FoundUserSegments = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IgnoreCase1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_UserSegments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_FoundUserSegments)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Save,
            this.toolStripButton_AddSegment,
            this.toolStripButton2,
            this.toolStripButton_Delete,
            this.toolStripSeparator1,
            this.toolStripComboBox1,
            this.toolStripLabel1,
            this.comboPasting,
            this.toolStripSeparator2,
            this.toolStripLabel2,
            this.txtFindSegment,
            this.btnFind,
            this.toolStripButton_ImportSegments,
            this.toolStripButton_ExportSegments});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(993, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_Save
            // 
            this.toolStripButton_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Save.Image = global::GALVEVEL.Properties.Resources.save_16;
            this.toolStripButton_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Save.Name = "toolStripButton_Save";
            this.toolStripButton_Save.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Save.Text = "Сохранить";
            this.toolStripButton_Save.Click += new System.EventHandler(this.toolStripButton_Save_Click);
            // 
            // toolStripButton_AddSegment
            // 
            this.toolStripButton_AddSegment.Image = global::GALVEVEL.Properties.Resources.ADD_16;
            this.toolStripButton_AddSegment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_AddSegment.Name = "toolStripButton_AddSegment";
            this.toolStripButton_AddSegment.Size = new System.Drawing.Size(120, 22);
            this.toolStripButton_AddSegment.Text = "Добавить сегмент";
            this.toolStripButton_AddSegment.Click += new System.EventHandler(this.toolStripButton_AddSegment_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::GALVEVEL.Properties.Resources.ADD_16;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(172, 22);
            this.toolStripButton2.Text = "Добавить перевод сегмента";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton_Delete
            // 
            this.toolStripButton_Delete.Image = global::GALVEVEL.Properties.Resources.delete_16;
            this.toolStripButton_Delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Delete.Name = "toolStripButton_Delete";
            this.toolStripButton_Delete.Size = new System.Drawing.Size(71, 22);
            this.toolStripButton_Delete.Text = "Удалить";
            this.toolStripButton_Delete.Click += new System.EventHandler(this.toolStripButton_Delete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(0, 22);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(133, 22);
            this.toolStripLabel1.Text = "Подстановка в перевод:";
            // 
            // comboPasting
            // 
            this.comboPasting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPasting.Items.AddRange(new object[] {
            "Отключено",
            "Только подсказки",
            "Подстановка",
            "Подстановка с тегами"});
            this.comboPasting.Name = "comboPasting";
            this.comboPasting.Size = new System.Drawing.Size(121, 25);
            this.comboPasting.SelectedIndexChanged += new System.EventHandler(this.comboPasting_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(42, 22);
            this.toolStripLabel2.Text = "Найти:";
            this.toolStripLabel2.Visible = false;
            // 
            // txtFindSegment
            // 
            this.txtFindSegment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFindSegment.Name = "txtFindSegment";
            this.txtFindSegment.Size = new System.Drawing.Size(100, 25);
            this.txtFindSegment.Visible = false;
            // 
            // btnFind
            // 
            this.btnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFind.Image = global::GALVEVEL.Properties.Resources.wi0009_16;
            this.btnFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(23, 22);
            this.btnFind.Text = "toolStripButton3";
            this.btnFind.ToolTipText = "Найти сегмент";
            this.btnFind.Visible = false;
            // 
            // toolStripButton_ImportSegments
            // 
            this.toolStripButton_ImportSegments.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ImportSegments.Image = global::GALVEVEL.Properties.Resources.arrow_down_16;
            this.toolStripButton_ImportSegments.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ImportSegments.Name = "toolStripButton_ImportSegments";
            this.toolStripButton_ImportSegments.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_ImportSegments.Text = "Импортировать сегменты";
            this.toolStripButton_ImportSegments.Click += new System.EventHandler(this.toolStripButton_ImportSegments_Click);
            // 
            // toolStripButton_ExportSegments
            // 
            this.toolStripButton_ExportSegments.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ExportSegments.Image = global::GALVEVEL.Properties.Resources.save_24;
            this.toolStripButton_ExportSegments.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ExportSegments.Name = "toolStripButton_ExportSegments";
            this.toolStripButton_ExportSegments.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_ExportSegments.Text = "Экспорт сегментов в текстовый файл";
            this.toolStripButton_ExportSegments.Click += new System.EventHandler(this.toolStripButton_ExportSegments_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView_UserSegments);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView_FoundUserSegments);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Size = new System.Drawing.Size(993, 271);
            this.splitContainer1.SplitterDistance = 493;
            this.splitContainer1.TabIndex = 1;
            // 
            // dataGridView_UserSegments
            // 
            this.dataGridView_UserSegments.AllowUserToAddRows = false;
            this.dataGridView_UserSegments.AllowUserToDeleteRows = false;
            this.dataGridView_UserSegments.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridView_UserSegments.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView_UserSegments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_UserSegments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UseCurrent,
            this.SegmentName,
            this.SegmentTranslation,
            this.SegmentID,
            this.dbAlias,
            this.IgnoreCase});
            this.dataGridView_UserSegments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_UserSegments.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView_UserSegments.Location = new System.Drawing.Point(0, 16);
            this.dataGridView_UserSegments.MultiSelect = false;
            this.dataGridView_UserSegments.Name = "dataGridView_UserSegments";
            this.dataGridView_UserSegments.RowHeadersVisible = false;
            this.dataGridView_UserSegments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_UserSegments.Size = new System.Drawing.Size(493, 255);
            this.dataGridView_UserSegments.TabIndex = 0;
            this.dataGridView_UserSegments.VirtualMode = true;
            this.dataGridView_UserSegments.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_UserSegments_CellValueChanged);
            this.dataGridView_UserSegments.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_UserSegments_CellEndEdit);
            // 
            // UseCurrent
            // 
            this.UseCurrent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.UseCurrent.DataPropertyName = "UseCurrent";
            this.UseCurrent.FalseValue = "0";
            this.UseCurrent.HeaderText = "...";
            this.UseCurrent.Name = "UseCurrent";
            this.UseCurrent.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.UseCurrent.ToolTipText = "Использовать сегмент для подстановки";
            this.UseCurrent.TrueValue = "1";
            this.UseCurrent.Width = 20;
            // 
            // SegmentName
            // 
            this.SegmentName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SegmentName.DataPropertyName = "SegmentName";
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.SegmentName.DefaultCellStyle = dataGridViewCellStyle1;
            this.SegmentName.HeaderText = "Сегмент";
            this.SegmentName.Name = "SegmentName";
            // 
            // SegmentTranslation
            // 
            this.SegmentTranslation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SegmentTranslation.DataPropertyName = "SegmentTranslation";
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.SegmentTranslation.DefaultCellStyle = dataGridViewCellStyle2;
            this.SegmentTranslation.HeaderText = "Перевод";
            this.SegmentTranslation.Name = "SegmentTranslation";
            this.SegmentTranslation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SegmentID
            // 
            this.SegmentID.DataPropertyName = "ID";
            this.SegmentID.HeaderText = "ID";
            this.SegmentID.Name = "SegmentID";
            this.SegmentID.Visible = false;
            // 
            // dbAlias
            // 
            this.dbAlias.DataPropertyName = "project_id";
            this.dbAlias.HeaderText = "dbAlias";
            this.dbAlias.Name = "dbAlias";
            this.dbAlias.Visible = false;
            // 
            // IgnoreCase
            // 
            this.IgnoreCase.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.IgnoreCase.DataPropertyName = "IgnoreCase";
            this.IgnoreCase.FalseValue = "0";
            this.IgnoreCase.HeaderText = "РЕГ.";
            this.IgnoreCase.Name = "IgnoreCase";
            this.IgnoreCase.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.IgnoreCase.ToolTipText = "Игнорировать регистр оригинала при подстановке перевода сегмента";
            this.IgnoreCase.TrueValue = "1";
            this.IgnoreCase.Width = 25;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DarkGray;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(493, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Все сегменты";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataGridView_FoundUserSegments
            // 
            this.dataGridView_FoundUserSegments.AllowUserToAddRows = false;
            this.dataGridView_FoundUserSegments.AllowUserToDeleteRows = false;
            this.dataGridView_FoundUserSegments.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridView_FoundUserSegments.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView_FoundUserSegments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_FoundUserSegments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.IgnoreCase1});
            this.dataGridView_FoundUserSegments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_FoundUserSegments.Location = new System.Drawing.Point(0, 16);
            this.dataGridView_FoundUserSegments.MultiSelect = false;
            this.dataGridView_FoundUserSegments.Name = "dataGridView_FoundUserSegments";
            this.dataGridView_FoundUserSegments.RowHeadersVisible = false;
            this.dataGridView_FoundUserSegments.Size = new System.Drawing.Size(496, 255);
            this.dataGridView_FoundUserSegments.TabIndex = 3;
            this.dataGridView_FoundUserSegments.VirtualMode = true;
            this.dataGridView_FoundUserSegments.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_FoundUserSegments_CellValueChanged);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckBoxColumn1.DataPropertyName = "UseCurrent";
            this.dataGridViewCheckBoxColumn1.FalseValue = "0";
            this.dataGridViewCheckBoxColumn1.HeaderText = "...";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCheckBoxColumn1.ToolTipText = "Использовать сегмент для подстановки";
            this.dataGridViewCheckBoxColumn1.TrueValue = "1";
            this.dataGridViewCheckBoxColumn1.Width = 20;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "SegmentName";
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn1.HeaderText = "Сегмент";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "SegmentTranslation";
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn2.HeaderText = "Перевод";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn3.HeaderText = "ID";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Visible = false;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "project_id";
            this.dataGridViewTextBoxColumn4.HeaderText = "dbAlias";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn4.Visible = false;
            // 
            // IgnoreCase1
            // 
            this.IgnoreCase1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.IgnoreCase1.DataPropertyName = "IgnoreCase";
            this.IgnoreCase1.FalseValue = "0";
            this.IgnoreCase1.HeaderText = "РЕГ.";
            this.IgnoreCase1.Name = "IgnoreCase1";
            this.IgnoreCase1.ReadOnly = true;
            this.IgnoreCase1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.IgnoreCase1.ToolTipText = "Игнорировать регистр оригинала при подстановке перевода";
            this.IgnoreCase1.TrueValue = "1";
            this.IgnoreCase1.Width = 25;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.DarkGray;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(496, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Найденные сегменты в текущем предложении";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Файл перевода (*.mt)|*.mt|Текстовый файл (*.txt)|*.txt";
            this.openFileDialog1.Title = "Импортировать сегменты";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Текстовый файл (*.txt)|*.txt";
            // 
            // UserSegments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(993, 296);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "UserSegments";
            this.TabText = "Сегменты пользователя";
            this.Text = "Сегменты пользователя";
            this.Load += new System.EventHandler(this.UserSegments_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserSegments_FormClosing);
            this.Resize += new System.EventHandler(this.UserSegments_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_UserSegments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_FoundUserSegments)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripButton toolStripButton_AddSegment;
        private System.Windows.Forms.ToolStripButton toolStripButton_Delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripComboBox1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dataGridView_UserSegments;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox txtFindSegment;
        private System.Windows.Forms.ToolStripButton btnFind;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripButton toolStripButton_Save;
        private System.Windows.Forms.DataGridView dataGridView_FoundUserSegments;
        private System.Windows.Forms.ToolStripButton toolStripButton_ImportSegments;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.ToolStrip toolStrip1;
        public System.Windows.Forms.ToolStripComboBox comboPasting;
        private System.Windows.Forms.DataGridViewCheckBoxColumn UseCurrent;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegmentName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegmentTranslation;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegmentID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dbAlias;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IgnoreCase;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IgnoreCase1;
        private System.Windows.Forms.ToolStripButton toolStripButton_ExportSegments;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
