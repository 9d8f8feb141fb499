using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace GALVEVEL {
    partial class SentenceHelper {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SentenceHelper));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tree_SentenceUnits = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label4 = new System.Windows.Forms.Label();
			this.lblSentence = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripTextBox_word = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripButton_Local = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Multitran = new System.Windows.Forms.ToolStripButton();
			this.label5 = new System.Windows.Forms.Label();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton_Analize = new System.Windows.Forms.ToolStripButton();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label1.Location = new System.Drawing.Point(0, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(1028, 64);
			this.label1.TabIndex = 0;
			this.label1.Text = "Словарный анализ предложения";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(56, 53);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(941, 33);
			this.label2.TabIndex = 1;
			this.label2.Text = resources.GetString("label2.Text");
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 89);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tree_SentenceUnits);
			this.splitContainer1.Panel1.Controls.Add(this.label4);
			this.splitContainer1.Panel1.Controls.Add(this.lblSentence);
			this.splitContainer1.Panel1.Controls.Add(this.label3);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.webBrowser);
			this.splitContainer1.Panel2.Controls.Add(this.toolStrip2);
			this.splitContainer1.Panel2.Controls.Add(this.label5);
			this.splitContainer1.Size = new System.Drawing.Size(1028, 472);
			this.splitContainer1.SplitterDistance = 461;
			this.splitContainer1.TabIndex = 2;
			// 
			// tree_SentenceUnits
			// 
			this.tree_SentenceUnits.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tree_SentenceUnits.ImageIndex = 0;
			this.tree_SentenceUnits.ImageList = this.imageList1;
			this.tree_SentenceUnits.Location = new System.Drawing.Point(0, 106);
			this.tree_SentenceUnits.Name = "tree_SentenceUnits";
			this.tree_SentenceUnits.SelectedImageIndex = 0;
			this.tree_SentenceUnits.Size = new System.Drawing.Size(461, 366);
			this.tree_SentenceUnits.TabIndex = 3;
			this.tree_SentenceUnits.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_SentenceUnits_AfterSelect);
			// 
			// imageList1
			// 
			this.imageList1.Images.AddRange(new System.Drawing.Image[] { global::GALVEVEL.Properties.Resources.BlueBullet, global::GALVEVEL.Properties.Resources.RedBullet });
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "BlueBullet.bmp");
			this.imageList1.Images.SetKeyName(1, "RedBullet.bmp");
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.SteelBlue;
			this.label4.Dock = System.Windows.Forms.DockStyle.Top;
			this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.label4.Location = new System.Drawing.Point(0, 83);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(461, 23);
			this.label4.TabIndex = 2;
			this.label4.Text = "Анализ:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSentence
			// 
			this.lblSentence.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lblSentence.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSentence.Location = new System.Drawing.Point(0, 23);
			this.lblSentence.Name = "lblSentence";
			this.lblSentence.Size = new System.Drawing.Size(461, 60);
			this.lblSentence.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.SteelBlue;
			this.label3.Dock = System.Windows.Forms.DockStyle.Top;
			this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.label3.Location = new System.Drawing.Point(0, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(461, 23);
			this.label3.TabIndex = 0;
			this.label3.Text = "Текст предложения:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.Location = new System.Drawing.Point(0, 48);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(563, 424);
			this.webBrowser.TabIndex = 3;
			// 
			// toolStrip2
			// 
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripTextBox_word,
            this.toolStripButton_Local,
            this.toolStripButton_Multitran});
			this.toolStrip2.Location = new System.Drawing.Point(0, 23);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(563, 25);
			this.toolStrip2.TabIndex = 2;
			this.toolStrip2.Text = "toolStrip2";
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(65, 22);
			this.toolStripLabel1.Text = "Перевести:";
			// 
			// toolStripTextBox_word
			// 
			this.toolStripTextBox_word.Name = "toolStripTextBox_word";
			this.toolStripTextBox_word.Size = new System.Drawing.Size(200, 25);
			this.toolStripTextBox_word.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox_word_KeyDown);
			this.toolStripTextBox_word.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBox_word_KeyPress);
			// 
			// toolStripButton_Local
			// 
			this.toolStripButton_Local.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Local.Image")));
			this.toolStripButton_Local.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_Local.Name = "toolStripButton_Local";
			this.toolStripButton_Local.Size = new System.Drawing.Size(128, 22);
			this.toolStripButton_Local.Text = "Локальные словари";
			this.toolStripButton_Local.Click += new System.EventHandler(this.toolStripButton_Local_Click);
			// 
			// toolStripButton_Multitran
			// 
			this.toolStripButton_Multitran.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Multitran.Image")));
			this.toolStripButton_Multitran.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_Multitran.Name = "toolStripButton_Multitran";
			this.toolStripButton_Multitran.Size = new System.Drawing.Size(140, 22);
			this.toolStripButton_Multitran.Text = "Мультитран (он-лайн)";
			this.toolStripButton_Multitran.Click += new System.EventHandler(this.toolStripButton_Multitran_Click);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.SteelBlue;
			this.label5.Dock = System.Windows.Forms.DockStyle.Top;
			this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.label5.Location = new System.Drawing.Point(0, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(563, 23);
			this.label5.TabIndex = 1;
			this.label5.Text = "Перевод:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Analize});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1028, 25);
			this.toolStrip1.TabIndex = 3;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButton_Analize
			// 
			this.toolStripButton_Analize.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Analize.Image")));
			this.toolStripButton_Analize.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_Analize.Name = "toolStripButton_Analize";
			this.toolStripButton_Analize.Size = new System.Drawing.Size(123, 22);
			this.toolStripButton_Analize.Text = "Проанализировать";
			this.toolStripButton_Analize.Click += new System.EventHandler(this.toolStripButton_Analize_Click);
			// 
			// SentenceHelper
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1028, 561);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "SentenceHelper";
			this.TabText = "Словарный анализ предложения";
			this.Text = "Словарный анализ предложения";
			this.Shown += new System.EventHandler(this.SentenceHelper_Shown);
			this.Activated += new System.EventHandler(this.SentenceHelper_Activated);
			this.MdiChildActivate += new System.EventHandler(this.SentenceHelper_MdiChildActivate);
			this.Load += new System.EventHandler(this.SentenceHelper_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblSentence;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TreeView tree_SentenceUnits;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_Analize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_word;
        private System.Windows.Forms.ToolStripButton toolStripButton_Local;
        private System.Windows.Forms.ToolStripButton toolStripButton_Multitran;
        private System.Windows.Forms.WebBrowser webBrowser;
    }
}
