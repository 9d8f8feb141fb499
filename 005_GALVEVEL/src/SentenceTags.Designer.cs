using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GALVEVEL {
	partial class SentenceTags {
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
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.ed = new System.Windows.Forms.RichTextBox();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(680, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(144, 22);
			this.toolStripLabel1.Text = "Тэги в текущем параграфе";
			this.ed.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ed.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ed.DetectUrls = false;
			this.ed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ed.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.ed.Location = new System.Drawing.Point(0, 25);
			this.ed.Name = "ed";
			this.ed.Size = new System.Drawing.Size(680, 262);
			this.ed.TabIndex = 1;
			this.ed.Text = "";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(680, 287);
			this.Controls.Add(this.ed);
			this.Controls.Add(this.toolStrip1);
			this.Name = "SentenceTags";
			this.TabText = "Тэги в предложении";
			this.Text = "Тэги в предложении";
			this.Load += new System.EventHandler(this.SentenceTags_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private ToolStrip toolStrip1;
		private ToolStripLabel toolStripLabel1;
		private RichTextBox ed;
	}
}
