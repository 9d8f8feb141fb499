namespace GALVEVEL
{
    partial class ExtendedEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtendedEditor));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Help = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_SetColorIndex_White = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_SetColorIndex_Yellow = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_SetColorIndex_Green = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_SetColorIndex_Red = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton_BgColor = new System.Windows.Forms.ToolStripButton();
            this.myTextBox1 = new MyTextControlWithCodeComletion.MyTextBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_Note = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Help,
            this.toolStripSeparator1,
            this.toolStripButton_SetColorIndex_White,
            this.toolStripButton_SetColorIndex_Yellow,
            this.toolStripButton_SetColorIndex_Green,
            this.toolStripButton_SetColorIndex_Red,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.toolStripButton_BgColor,
            this.toolStripSeparator3,
            this.toolStripButton_Note});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(573, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_Help
            // 
            this.toolStripButton_Help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Help.Image = global::GALVEVEL.Properties.Resources.Help16;
            this.toolStripButton_Help.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Help.Name = "toolStripButton_Help";
            this.toolStripButton_Help.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Help.Text = "Помощь";
            this.toolStripButton_Help.Click += new System.EventHandler(this.toolStripButton_Help_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_SetColorIndex_White
            // 
            this.toolStripButton_SetColorIndex_White.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.toolStripButton_SetColorIndex_White.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_SetColorIndex_White.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_SetColorIndex_White.Name = "toolStripButton_SetColorIndex_White";
            this.toolStripButton_SetColorIndex_White.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_SetColorIndex_White.Text = "toolStripButton1";
            this.toolStripButton_SetColorIndex_White.ToolTipText = "Установить статус \"Секция непереведена\"";
            this.toolStripButton_SetColorIndex_White.Click += new System.EventHandler(this.toolStripButton_SetColorIndex_White_Click);
            // 
            // toolStripButton_SetColorIndex_Yellow
            // 
            this.toolStripButton_SetColorIndex_Yellow.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.toolStripButton_SetColorIndex_Yellow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_SetColorIndex_Yellow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_SetColorIndex_Yellow.Name = "toolStripButton_SetColorIndex_Yellow";
            this.toolStripButton_SetColorIndex_Yellow.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_SetColorIndex_Yellow.Text = "toolStripButton2";
            this.toolStripButton_SetColorIndex_Yellow.ToolTipText = "Установить статус \"Секция частично переведена\"";
            this.toolStripButton_SetColorIndex_Yellow.Click += new System.EventHandler(this.toolStripButton_SetColorIndex_Yellow_Click);
            // 
            // toolStripButton_SetColorIndex_Green
            // 
            this.toolStripButton_SetColorIndex_Green.BackColor = System.Drawing.Color.LightGreen;
            this.toolStripButton_SetColorIndex_Green.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_SetColorIndex_Green.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_SetColorIndex_Green.Name = "toolStripButton_SetColorIndex_Green";
            this.toolStripButton_SetColorIndex_Green.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_SetColorIndex_Green.Text = "toolStripButton3";
            this.toolStripButton_SetColorIndex_Green.ToolTipText = "Установить статус \"Секция полностью переведена и заблокирована для редактирования\"";
            this.toolStripButton_SetColorIndex_Green.Click += new System.EventHandler(this.toolStripButton_SetColorIndex_Green_Click);
            // 
            // toolStripButton_SetColorIndex_Red
            // 
            this.toolStripButton_SetColorIndex_Red.BackColor = System.Drawing.Color.Tomato;
            this.toolStripButton_SetColorIndex_Red.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_SetColorIndex_Red.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_SetColorIndex_Red.Name = "toolStripButton_SetColorIndex_Red";
            this.toolStripButton_SetColorIndex_Red.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_SetColorIndex_Red.Text = "toolStripButton4";
            this.toolStripButton_SetColorIndex_Red.ToolTipText = "Установить статус \"Проблемная секция\"";
            this.toolStripButton_SetColorIndex_Red.Click += new System.EventHandler(this.toolStripButton_SetColorIndex_Red_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(175, 22);
            this.toolStripLabel1.Text = "Фоновый цвет для изменений:";
            // 
            // toolStripButton_BgColor
            // 
            this.toolStripButton_BgColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_BgColor.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_BgColor.Image")));
            this.toolStripButton_BgColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_BgColor.Name = "toolStripButton_BgColor";
            this.toolStripButton_BgColor.Size = new System.Drawing.Size(58, 22);
            this.toolStripButton_BgColor.Text = "Выбрать";
            this.toolStripButton_BgColor.Click += new System.EventHandler(this.toolStripButton_BgColor_Click);
            // 
            // myTextBox1
            // 
            this.myTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.myTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTextBox1.Location = new System.Drawing.Point(0, 25);
            this.myTextBox1.Name = "myTextBox1";
            this.myTextBox1.Size = new System.Drawing.Size(573, 217);
            this.myTextBox1.TabIndex = 0;
            this.myTextBox1.edKeyPressed += new System.EventHandler(this.myTextBox1_edKeyPressed);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_Note
            // 
            this.toolStripButton_Note.Image = global::GALVEVEL.Properties.Resources.documents_16;
            this.toolStripButton_Note.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Note.Name = "toolStripButton_Note";
            this.toolStripButton_Note.Size = new System.Drawing.Size(98, 22);
            this.toolStripButton_Note.Text = "Примечание";
            this.toolStripButton_Note.ToolTipText = "Примечание для секции";
            this.toolStripButton_Note.Click += new System.EventHandler(this.toolStripButton_Note_Click);
            // 
            // ExtendedEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(573, 242);
            this.Controls.Add(this.myTextBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ExtendedEditor";
            this.TabText = "Расширенный редактор";
            this.Text = "Расширенный редактор";
            this.Load += new System.EventHandler(this.ExtendedEditor_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MyTextControlWithCodeComletion.MyTextBox myTextBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_Help;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton_SetColorIndex_White;
        private System.Windows.Forms.ToolStripButton toolStripButton_SetColorIndex_Yellow;
        private System.Windows.Forms.ToolStripButton toolStripButton_SetColorIndex_Green;
        private System.Windows.Forms.ToolStripButton toolStripButton_SetColorIndex_Red;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButton_BgColor;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton_Note;
    }
}
