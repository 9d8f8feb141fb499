/*
 * Shows a modal dialog listing topic templates and dictionaries that a template analyzer suggests
 * for the current text. The caller passes a Worker and an analyzer to the constructor. On Load the
 * form pulls advice and template strings from the analyzer one at a time. It checks each
 * dictionary advice against the smart commercial dictionaries of the worker's active direction,
 * and fills two list boxes. OK and Cancel close the dialog with the matching DialogResult, and the
 * caller reads the chosen template through lbTpls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalmeRa.BaseAddin {
    public class AotForm : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lbDicts;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkLabel1;

        /// <summary>
        /// Internal so code that shows the dialog can read the selected template after it closes;
        /// Load always puts at least one item in it.
        /// </summary>
        internal System.Windows.Forms.ListBox lbTpls;
        
        private Worker worker;
        private PROMTAOTLib.IPromt5TemplateAnalyzer aot;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lbTpls = new System.Windows.Forms.ListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbDicts = new System.Windows.Forms.ListBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Шаблоны тематик, наиболее подходящие для перевода данного текста:";
            // 
            // lbTpls
            // 
            this.lbTpls.FormattingEnabled = true;
            this.lbTpls.Location = new System.Drawing.Point(15, 42);
            this.lbTpls.Name = "lbTpls";
            this.lbTpls.Size = new System.Drawing.Size(283, 82);
            this.lbTpls.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(328, 42);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Выбрать";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(328, 71);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(15, 139);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(388, 4);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 146);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(300, 30);
            this.label2.TabIndex = 5;
            this.label2.Text = "&Для качественного перевода данного текста рекомендуем использовать следующие сло" +
                "вари:";
            // 
            // lbDicts
            // 
            this.lbDicts.FormattingEnabled = true;
            this.lbDicts.Location = new System.Drawing.Point(15, 179);
            this.lbDicts.Name = "lbDicts";
            this.lbDicts.Size = new System.Drawing.Size(283, 69);
            this.lbDicts.TabIndex = 6;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::JalmeRa.BaseAddin.Properties.Resources.DictsBmp;
            this.pictureBox1.Location = new System.Drawing.Point(308, 179);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(99, 106);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 251);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(282, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Дополнительные словари можно приобрести online в ";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.linkLabel1.Location = new System.Drawing.Point(12, 264);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(238, 13);
            this.linkLabel1.TabIndex = 9;
            this.linkLabel1.Text = "Фирма или у наших региональных диллеров.";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // AotForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(419, 308);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbDicts);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lbTpls);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AotForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Автоматическое определение шаблона тематики";
            this.Load += new System.EventHandler(this.AotForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Stores the worker and analyzer before building controls, because AotForm_Load reads both
        /// once the form is shown.
        /// </summary>
        public AotForm(Worker worker, PROMTAOTLib.IPromt5TemplateAnalyzer aot)
        {
            this.worker = worker;
            this.aot = aot;
            InitializeComponent();

            // Marks two character ranges of the link text as separate links, start 0 length 5 and
            // start 18 length 21; the click handler tells them apart by their index in Links.
            linkLabel1.Links.Add(0, 5);
            linkLabel1.Links.Add(18, 21);
        }

        private void AotForm_Load(object sender, System.EventArgs e)
        {
            (pictureBox1.Image as System.Drawing.Bitmap).MakeTransparent();
            bool bDisplayAotResult = false;
            int pos;
            // pos is a cursor: get_BestAdvice sets it, and each get_NextAdvice call takes the
            // current value and writes the next one, so these calls must stay in this order.
            string strAdvice = aot.get_BestAdvice(out pos);
            if (strAdvice != null && "" != strAdvice)
            {
                bDisplayAotResult = true;
            }

            if (bDisplayAotResult)
            {
                FenteTia.IPromtCtlDictionaries dictionaries = worker.ActiveDirection.Dictionaries;
                while(strAdvice != null && "" != strAdvice)
                {
                    short j;
                    // Looks for a dictionary whose title equals the advice, ignoring case;
                    // dictionaries of any type other than smart commercial are skipped, so only
                    // those can match.
                    for (j = 0; j < dictionaries.Count; j++)
                    {
                        FenteTia.IPromtCtlDictionary dict = dictionaries.get_Dictionary(j);
                        FenteTia.tagDICTTYPE dictType = dict.Type;
                        if (FenteTia.tagDICTTYPE.DICTTYPE_SMART_COMMERCIAL != dictType)
                        {
                            continue;
                        }

                        if (strAdvice.ToLower() == dict.Title.ToLower())
                        {
                            break;
                        }
                    }
                    // j equals Count only when the loop ran to the end without a break, meaning no
                    // matching dictionary was found.
                    if(j == dictionaries.Count)
                    {
                        strAdvice += JalmeRa.BaseAddin.Properties.Resources.DictNotInSystem;
                    }
                    else
                    {
                        strAdvice += JalmeRa.BaseAddin.Properties.Resources.DictNotUsed;
                    }
                    lbDicts.Items.Add(strAdvice);

                    // The loop ends when the analyzer returns null or an empty string.
                    strAdvice = aot.get_NextAdvice(pos, strAdvice, out pos);
                }
                

            }
            else
            {
                // With no dictionary advice the form is cut off just above the separator
                // groupBox1. The new height is the separator's screen top minus the form's top,
                // which hides everything below it.
                Rectangle rect = this.RectangleToScreen(groupBox1.Bounds);
                this.Size = new System.Drawing.Size(this.Size.Width, rect.Y - this.Bounds.Y);
            }

            bool bDisplayAotTplResult = false;
            string strTemplate = aot.Template;
            if (strTemplate != null && "" != strTemplate)
            {
                bDisplayAotTplResult = true;
            }

            if (bDisplayAotTplResult)
            {
                while(strTemplate != null && "" != strTemplate)
                {
                    lbTpls.Items.Add(strTemplate);

                    // Each call takes the last template returned; a null or empty result ends the
                    // list.
                    strTemplate = aot.get_NextTemplate(strTemplate);
                }
            }
            else
            {
                // Without analyzer templates the first template of the active direction is listed
                // instead.
                lbTpls.Items.Add(worker.ActiveDirection.Templates.get_Template(0).Name);
            }

            
            // Valid in both branches, because each of them adds at least one item.
            lbTpls.SelectedIndex = 0;

            
        }

        /// <summary>
        /// Link index 0 opens the first web page; any other link, here the second range, opens the
        /// dealers page.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Determine which link was clicked within the LinkLabel.
            if (linkLabel1.Links.IndexOf(e.Link) == 0)
                System.Diagnostics.Process.Start("http://www.vendor.example");
            else
                System.Diagnostics.Process.Start("http://www.vendor.example/partners/dealers.phtml");
        }

    }
}
