namespace GALVEVEL
{
    partial class SpellCheck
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpellCheck));
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ed_color = new System.Windows.Forms.RichTextBox();
            this.radioButton_Current = new System.Windows.Forms.RadioButton();
            this.radioButton_TillCurrent = new System.Windows.Forms.RadioButton();
            this.radioButton_AllSections = new System.Windows.Forms.RadioButton();
            this.radioButton_En = new System.Windows.Forms.RadioButton();
            this.radioButton_Ru = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox_Replace = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.listBox_Variants = new System.Windows.Forms.ListBox();
            this.button_ReplaceAll = new System.Windows.Forms.Button();
            this.button_Replace = new System.Windows.Forms.Button();
            this.button_Add = new System.Windows.Forms.Button();
            this.button_SkipAll = new System.Windows.Forms.Button();
            this.button_Skip = new System.Windows.Forms.Button();
            this.ed = new System.Windows.Forms.RichTextBox();
            this.button_Exit = new System.Windows.Forms.Button();
            this.button_Start = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.button_Stop = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(703, 40);
            this.label1.TabIndex = 0;
            this.label1.Text = "Проверка орфографии";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.radioButton_En);
            this.groupBox1.Controls.Add(this.radioButton_Ru);
            this.groupBox1.Location = new System.Drawing.Point(12, 60);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(679, 100);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Параметры";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.ed_color);
            this.panel1.Controls.Add(this.radioButton_Current);
            this.panel1.Controls.Add(this.radioButton_TillCurrent);
            this.panel1.Controls.Add(this.radioButton_AllSections);
            this.panel1.Location = new System.Drawing.Point(300, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(373, 84);
            this.panel1.TabIndex = 1;
            // 
            // ed_color
            // 
            this.ed_color.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ed_color.Location = new System.Drawing.Point(194, -9);
            this.ed_color.Name = "ed_color";
            this.ed_color.Size = new System.Drawing.Size(150, 88);
            this.ed_color.TabIndex = 8;
            this.ed_color.Text = "";
            this.ed_color.Visible = false;
            // 
            // radioButton_Current
            // 
            this.radioButton_Current.AutoSize = true;
            this.radioButton_Current.Location = new System.Drawing.Point(17, 56);
            this.radioButton_Current.Name = "radioButton_Current";
            this.radioButton_Current.Size = new System.Drawing.Size(112, 17);
            this.radioButton_Current.TabIndex = 0;
            this.radioButton_Current.Text = "Текущую секцию";
            this.radioButton_Current.UseVisualStyleBackColor = true;
            // 
            // radioButton_TillCurrent
            // 
            this.radioButton_TillCurrent.AutoSize = true;
            this.radioButton_TillCurrent.Checked = true;
            this.radioButton_TillCurrent.Location = new System.Drawing.Point(17, 33);
            this.radioButton_TillCurrent.Name = "radioButton_TillCurrent";
            this.radioButton_TillCurrent.Size = new System.Drawing.Size(125, 17);
            this.radioButton_TillCurrent.TabIndex = 0;
            this.radioButton_TillCurrent.TabStop = true;
            this.radioButton_TillCurrent.Text = "До текущей секции";
            this.radioButton_TillCurrent.UseVisualStyleBackColor = true;
            // 
            // radioButton_AllSections
            // 
            this.radioButton_AllSections.AutoSize = true;
            this.radioButton_AllSections.Location = new System.Drawing.Point(17, 10);
            this.radioButton_AllSections.Name = "radioButton_AllSections";
            this.radioButton_AllSections.Size = new System.Drawing.Size(83, 17);
            this.radioButton_AllSections.TabIndex = 0;
            this.radioButton_AllSections.Text = "Все секции";
            this.radioButton_AllSections.UseVisualStyleBackColor = true;
            // 
            // radioButton_En
            // 
            this.radioButton_En.AutoSize = true;
            this.radioButton_En.Location = new System.Drawing.Point(17, 66);
            this.radioButton_En.Name = "radioButton_En";
            this.radioButton_En.Size = new System.Drawing.Size(130, 17);
            this.radioButton_En.TabIndex = 0;
            this.radioButton_En.Text = "Проверить оригинал";
            this.radioButton_En.UseVisualStyleBackColor = true;
            // 
            // radioButton_Ru
            // 
            this.radioButton_Ru.AutoSize = true;
            this.radioButton_Ru.Checked = true;
            this.radioButton_Ru.Location = new System.Drawing.Point(17, 32);
            this.radioButton_Ru.Name = "radioButton_Ru";
            this.radioButton_Ru.Size = new System.Drawing.Size(125, 17);
            this.radioButton_Ru.TabIndex = 0;
            this.radioButton_Ru.TabStop = true;
            this.radioButton_Ru.Text = "Проверить перевод";
            this.radioButton_Ru.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.textBox_Replace);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.listBox_Variants);
            this.groupBox2.Controls.Add(this.button_ReplaceAll);
            this.groupBox2.Controls.Add(this.button_Replace);
            this.groupBox2.Controls.Add(this.button_Add);
            this.groupBox2.Controls.Add(this.button_SkipAll);
            this.groupBox2.Controls.Add(this.button_Skip);
            this.groupBox2.Controls.Add(this.ed);
            this.groupBox2.Location = new System.Drawing.Point(12, 166);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(679, 237);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Проверка";
            // 
            // textBox_Replace
            // 
            this.textBox_Replace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Replace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Replace.Location = new System.Drawing.Point(508, 12);
            this.textBox_Replace.Name = "textBox_Replace";
            this.textBox_Replace.Size = new System.Drawing.Size(165, 20);
            this.textBox_Replace.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(407, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Варианты замены:";
            // 
            // listBox_Variants
            // 
            this.listBox_Variants.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox_Variants.FormattingEnabled = true;
            this.listBox_Variants.Location = new System.Drawing.Point(407, 34);
            this.listBox_Variants.Name = "listBox_Variants";
            this.listBox_Variants.Size = new System.Drawing.Size(266, 160);
            this.listBox_Variants.TabIndex = 2;
            this.listBox_Variants.Click += new System.EventHandler(this.listBox_Variants_Click);
            // 
            // button_ReplaceAll
            // 
            this.button_ReplaceAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ReplaceAll.Location = new System.Drawing.Point(546, 208);
            this.button_ReplaceAll.Name = "button_ReplaceAll";
            this.button_ReplaceAll.Size = new System.Drawing.Size(127, 23);
            this.button_ReplaceAll.TabIndex = 1;
            this.button_ReplaceAll.Text = "Заменить все";
            this.button_ReplaceAll.UseVisualStyleBackColor = true;
            this.button_ReplaceAll.Visible = false;
            this.button_ReplaceAll.Click += new System.EventHandler(this.button_ReplaceAll_Click);
            // 
            // button_Replace
            // 
            this.button_Replace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Replace.Location = new System.Drawing.Point(407, 208);
            this.button_Replace.Name = "button_Replace";
            this.button_Replace.Size = new System.Drawing.Size(133, 23);
            this.button_Replace.TabIndex = 1;
            this.button_Replace.Text = "Заменить";
            this.button_Replace.UseVisualStyleBackColor = true;
            this.button_Replace.Click += new System.EventHandler(this.button_Replace_Click);
            // 
            // button_Add
            // 
            this.button_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Add.Location = new System.Drawing.Point(248, 208);
            this.button_Add.Name = "button_Add";
            this.button_Add.Size = new System.Drawing.Size(115, 23);
            this.button_Add.TabIndex = 1;
            this.button_Add.Text = "Добавить";
            this.button_Add.UseVisualStyleBackColor = true;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // button_SkipAll
            // 
            this.button_SkipAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_SkipAll.Location = new System.Drawing.Point(127, 208);
            this.button_SkipAll.Name = "button_SkipAll";
            this.button_SkipAll.Size = new System.Drawing.Size(115, 23);
            this.button_SkipAll.TabIndex = 1;
            this.button_SkipAll.Text = "Пропустить все";
            this.button_SkipAll.UseVisualStyleBackColor = true;
            this.button_SkipAll.Click += new System.EventHandler(this.button_SkipAll_Click);
            // 
            // button_Skip
            // 
            this.button_Skip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Skip.Location = new System.Drawing.Point(6, 208);
            this.button_Skip.Name = "button_Skip";
            this.button_Skip.Size = new System.Drawing.Size(115, 23);
            this.button_Skip.TabIndex = 1;
            this.button_Skip.Text = "Пропустить";
            this.button_Skip.UseVisualStyleBackColor = true;
            this.button_Skip.Click += new System.EventHandler(this.button_Skip_Click);
            // 
            // ed
            // 
            this.ed.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ed.Location = new System.Drawing.Point(6, 19);
            this.ed.Name = "ed";
            this.ed.Size = new System.Drawing.Size(394, 175);
            this.ed.TabIndex = 0;
            this.ed.Text = "";
            // 
            // button_Exit
            // 
            this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Exit.Location = new System.Drawing.Point(594, 409);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(97, 23);
            this.button_Exit.TabIndex = 3;
            this.button_Exit.Text = "Выход";
            this.button_Exit.UseVisualStyleBackColor = true;
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // button_Start
            // 
            this.button_Start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Start.Location = new System.Drawing.Point(12, 409);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(242, 23);
            this.button_Start.TabIndex = 3;
            this.button_Start.Text = "Начать проверку";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(260, 414);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 4;
            // 
            // button_Stop
            // 
            this.button_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Stop.Location = new System.Drawing.Point(425, 409);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(112, 23);
            this.button_Stop.TabIndex = 3;
            this.button_Stop.Text = "Остановить";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // SpellCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(703, 443);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.button_Start);
            this.Controls.Add(this.button_Stop);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SpellCheck";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Проверка орфографии";
            this.Load += new System.EventHandler(this.SpellCheck_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton_En;
        private System.Windows.Forms.RadioButton radioButton_Ru;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButton_Current;
        private System.Windows.Forms.RadioButton radioButton_TillCurrent;
        private System.Windows.Forms.RadioButton radioButton_AllSections;
        private System.Windows.Forms.Button button_Exit;
        private System.Windows.Forms.Button button_ReplaceAll;
        private System.Windows.Forms.Button button_Replace;
        private System.Windows.Forms.Button button_Add;
        private System.Windows.Forms.Button button_SkipAll;
        private System.Windows.Forms.Button button_Skip;
        private System.Windows.Forms.RichTextBox ed;
        private System.Windows.Forms.Button button_Start;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox listBox_Variants;
        private System.Windows.Forms.TextBox textBox_Replace;
        private System.Windows.Forms.RichTextBox ed_color;
        private System.Windows.Forms.Button button_Stop;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
