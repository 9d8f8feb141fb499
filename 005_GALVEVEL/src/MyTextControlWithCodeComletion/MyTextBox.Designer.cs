namespace MyTextControlWithCodeComletion
{
    partial class MyTextBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ed = new System.Windows.Forms.RichTextBox();
            this.listWords = new System.Windows.Forms.ListBox();
            this.panel_listWords = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdShowTranslation = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ed_original_2 = new System.Windows.Forms.RichTextBox();
            this.ed_original_1 = new System.Windows.Forms.RichTextBox();
            this.ed_color = new System.Windows.Forms.RichTextBox();
            this.label_Info = new System.Windows.Forms.Label();
            this.panel_listWords.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ed
            // 
            this.ed.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ed.BackColor = System.Drawing.Color.White;
            this.ed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ed.ForeColor = System.Drawing.Color.DarkSeaGreen;
            this.ed.HideSelection = false;
            this.ed.Location = new System.Drawing.Point(6, 0);
            this.ed.Name = "ed";
            this.ed.Size = new System.Drawing.Size(458, 184);
            this.ed.TabIndex = 0;
            this.ed.Text = "";
            this.ed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ed_KeyDown);
            this.ed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ed_KeyPress);
            this.ed.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ed_KeyUp);
            // 
            // listWords
            // 
            this.listWords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listWords.FormattingEnabled = true;
            this.listWords.Location = new System.Drawing.Point(1, 1);
            this.listWords.Name = "listWords";
            this.listWords.Size = new System.Drawing.Size(163, 54);
            this.listWords.TabIndex = 1;
            this.listWords.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listWords_MouseClick);
            this.listWords.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listWords_KeyPress);
            this.listWords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listWords_KeyDown);
            // 
            // panel_listWords
            // 
            this.panel_listWords.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_listWords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_listWords.Controls.Add(this.listWords);
            this.panel_listWords.Location = new System.Drawing.Point(39, 12);
            this.panel_listWords.Name = "panel_listWords";
            this.panel_listWords.Size = new System.Drawing.Size(167, 58);
            this.panel_listWords.TabIndex = 2;
            this.panel_listWords.Visible = false;
            this.panel_listWords.VisibleChanged += new System.EventHandler(this.panel_listWords_VisibleChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(0, 301);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(464, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "Ctrl+Enter - след.предл.; Ctrl+<Down> - след.предл.; Ctrl+<Up> - предыдущ.предл." +
                "";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.Gainsboro;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel1.Resize += new System.EventHandler(this.splitContainer1_Panel1_Resize);
            this.splitContainer1.Panel1MinSize = 90;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Gainsboro;
            this.splitContainer1.Panel2.Controls.Add(this.panel_listWords);
            this.splitContainer1.Panel2.Controls.Add(this.ed);
            this.splitContainer1.Size = new System.Drawing.Size(464, 301);
            this.splitContainer1.SplitterDistance = 115;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.cmdShowTranslation);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.ed_original_2);
            this.groupBox1.Controls.Add(this.ed_original_1);
            this.groupBox1.Controls.Add(this.ed_color);
            this.groupBox1.Controls.Add(this.label_Info);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(464, 115);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // cmdShowTranslation
            // 
            this.cmdShowTranslation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdShowTranslation.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cmdShowTranslation.Image = global::GALVEVEL.Properties.Resources.arrow_down_16;
            this.cmdShowTranslation.Location = new System.Drawing.Point(429, 43);
            this.cmdShowTranslation.Name = "cmdShowTranslation";
            this.cmdShowTranslation.Size = new System.Drawing.Size(15, 16);
            this.cmdShowTranslation.TabIndex = 9;
            this.cmdShowTranslation.Click += new System.EventHandler(this.cmdShowTranslation_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.LightGray;
            this.label2.Location = new System.Drawing.Point(3, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(460, 2);
            this.label2.TabIndex = 8;
            // 
            // ed_original_2
            // 
            this.ed_original_2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ed_original_2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ed_original_2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ed_original_2.Location = new System.Drawing.Point(2, 11);
            this.ed_original_2.Name = "ed_original_2";
            this.ed_original_2.Size = new System.Drawing.Size(460, 52);
            this.ed_original_2.TabIndex = 7;
            this.ed_original_2.Text = "";
            this.ed_original_2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ed_original_1_KeyDown);
            // 
            // ed_original_1
            // 
            this.ed_original_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ed_original_1.BackColor = System.Drawing.Color.White;
            this.ed_original_1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ed_original_1.Location = new System.Drawing.Point(3, 63);
            this.ed_original_1.Name = "ed_original_1";
            this.ed_original_1.Size = new System.Drawing.Size(458, 49);
            this.ed_original_1.TabIndex = 6;
            this.ed_original_1.Text = "";
            this.ed_original_1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ed_original_1_KeyDown);
            // 
            // ed_color
            // 
            this.ed_color.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ed_color.Location = new System.Drawing.Point(328, 8);
            this.ed_color.Name = "ed_color";
            this.ed_color.Size = new System.Drawing.Size(49, 39);
            this.ed_color.TabIndex = 5;
            this.ed_color.Text = "";
            this.ed_color.Visible = false;
            // 
            // label_Info
            // 
            this.label_Info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Info.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Info.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label_Info.Location = new System.Drawing.Point(3, 16);
            this.label_Info.Name = "label_Info";
            this.label_Info.Size = new System.Drawing.Size(458, 96);
            this.label_Info.TabIndex = 0;
            this.label_Info.Visible = false;
            // 
            // MyTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.label1);
            this.Name = "MyTextBox";
            this.Size = new System.Drawing.Size(464, 318);
            this.Load += new System.EventHandler(this.MyTextBox_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MyTextBox_Paint);
            this.DockChanged += new System.EventHandler(this.MyTextBox_DockChanged);
            this.Resize += new System.EventHandler(this.MyTextBox_Resize);
            this.panel_listWords.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ListBox listWords;
        private System.Windows.Forms.Panel panel_listWords;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.RichTextBox ed;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label cmdShowTranslation;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RichTextBox ed_original_2;
        private System.Windows.Forms.RichTextBox ed_original_1;
        public System.Windows.Forms.RichTextBox ed_color;
        private System.Windows.Forms.Label label_Info;
    }
}
