/*
 * A settings page edits the project's list of external translation bases, the .mt files the main
 * form attaches. OnInit decides once whether the editor or a no-project notice is shown.
 * OnSetActive reloads the list from ProjectSettings.ExternalMT each time the page appears, and
 * OnApply writes the list back and asks the main form to recheck its attached bases. The add,
 * remove and remove-all buttons change only the list box, so nothing is saved until OnApply runs.
 */
using System;
using Control.FirefoxDialog;
using System.Windows.Forms;
using System.Collections.Generic;
using LocalizationEngine;
using System.IO;

namespace GALVEVEL
{
    public class Setting_ExternalMT : PropertyPage
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button_ConnectMT;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.GroupBox groupBox_ExternalMT;
        private System.Windows.Forms.Button button_DisConnectMT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listBox_ExternalMT;
        private System.Windows.Forms.Label label_Error_NoProjectLoaded;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button button_DeleteAll;

        public Setting_ExternalMT()
        {
            InitializeComponent();
            // LE.Localize receives the page only after InitializeComponent has created its
            // controls.
            LE.Localize(this);
        }

        // control is shown first time: enable/disable controls
        public override void OnInit()
        {
            if ( CommonPlugin.myMTForm == null || CommonPlugin.myMTForm.IsDisposed )
            {
                this.groupBox_ExternalMT.Visible = false;
                this.label_Error_NoProjectLoaded.Visible = true;
                return;
            }
            
            this.groupBox_ExternalMT.Visible = true;
            this.label_Error_NoProjectLoaded.Visible = false;
        }

        // control is shown: fill data
        public override void OnSetActive()
        {
            // Paths missing on disk are left out of the list box, so the next OnApply saves the
            // list without them.
            if (!this.label_Error_NoProjectLoaded.Visible && ProjectSettings.ProjectInitialized)
            {
                listBox_ExternalMT.Items.Clear();

                for (int i = 0; i < ProjectSettings.ExternalMT.Count; i++)
                {
                    if (File.Exists(ProjectSettings.ExternalMT[i]))
                    {
                        listBox_ExternalMT.Items.Add(ProjectSettings.ExternalMT[i]);
                    }
                }
            }

        }

        // commit data
        public override void OnApply()
        {
            // A visible notice label is the page's own marker that no main form was present at
            // OnInit.
            if (this.label_Error_NoProjectLoaded.Visible)
                return;

            if (!ProjectSettings.ProjectInitialized)
            {
                MessageBox.Show(
                    string.Format(LE.str("mt_missing"), ProjectSettings._projectPath),
                    LE.str("cannote_save_data"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                
                return;
            }

            // The saved list keeps the list box order.
            List<string> eMT = new List<string>();

            for (int i = 0; i < this.listBox_ExternalMT.Items.Count; i++)
            {
                eMT.Add(listBox_ExternalMT.Items[i].ToString());
            }

            ProjectSettings.SaveExternalMT(eMT);

            // Called after SaveExternalMT, so the recheck happens once the new list has been
            // stored.
            CommonPlugin.myMTForm.CheckForAttachedMT();

        }

        private void button_ConnectMT_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
                {
                    listBox_ExternalMT.Items.Add(openFileDialog1.FileNames[i]);
                }
                // The folder of the first chosen file becomes the dialog's starting folder next
                // time.
                openFileDialog1.InitialDirectory = Path.GetDirectoryName(openFileDialog1.FileNames[0]);
            }

        }

        private void button_DisConnectMT_Click(object sender, EventArgs e)
        {
            if (listBox_ExternalMT.Items.Count == 0)
                return;

            // Removes only the selected entry from the list; the file on disk is untouched.
            listBox_ExternalMT.Items.Remove(this.listBox_ExternalMT.SelectedItem);
        }

        private void button_DeleteAll_Click(object sender, EventArgs e)
        {
            listBox_ExternalMT.Items.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the group holding the list starts hidden and OnInit sets its
        /// visibility; the open dialog allows several .mt files at once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setting_ExternalMT));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label_Error_NoProjectLoaded = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox_ExternalMT = new System.Windows.Forms.GroupBox();
            this.listBox_ExternalMT = new System.Windows.Forms.ListBox();
            this.button_DisConnectMT = new System.Windows.Forms.Button();
            this.button_ConnectMT = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.button_DeleteAll = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox_ExternalMT.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label_Error_NoProjectLoaded);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.groupBox_ExternalMT);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(635, 504);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Подключение внешних баз переводов";
            // 
            // label_Error_NoProjectLoaded
            // 
            this.label_Error_NoProjectLoaded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Error_NoProjectLoaded.AutoSize = true;
            this.label_Error_NoProjectLoaded.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Error_NoProjectLoaded.Location = new System.Drawing.Point(122, 123);
            this.label_Error_NoProjectLoaded.Name = "label_Error_NoProjectLoaded";
            this.label_Error_NoProjectLoaded.Size = new System.Drawing.Size(388, 13);
            this.label_Error_NoProjectLoaded.TabIndex = 12;
            this.label_Error_NoProjectLoaded.Text = "Нет активного (открытого) проекта.  Сначала откройте проект.";
            this.label_Error_NoProjectLoaded.Visible = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(16, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(600, 103);
            this.label1.TabIndex = 11;
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // groupBox_ExternalMT
            // 
            this.groupBox_ExternalMT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_ExternalMT.Controls.Add(this.button_DeleteAll);
            this.groupBox_ExternalMT.Controls.Add(this.listBox_ExternalMT);
            this.groupBox_ExternalMT.Controls.Add(this.button_DisConnectMT);
            this.groupBox_ExternalMT.Controls.Add(this.button_ConnectMT);
            this.groupBox_ExternalMT.Location = new System.Drawing.Point(16, 139);
            this.groupBox_ExternalMT.Name = "groupBox_ExternalMT";
            this.groupBox_ExternalMT.Size = new System.Drawing.Size(600, 324);
            this.groupBox_ExternalMT.TabIndex = 10;
            this.groupBox_ExternalMT.TabStop = false;
            this.groupBox_ExternalMT.Text = "Внешние базы переводов";
            this.groupBox_ExternalMT.Visible = false;
            // 
            // listBox_ExternalMT
            // 
            this.listBox_ExternalMT.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox_ExternalMT.FormattingEnabled = true;
            this.listBox_ExternalMT.Location = new System.Drawing.Point(6, 19);
            this.listBox_ExternalMT.Name = "listBox_ExternalMT";
            this.listBox_ExternalMT.Size = new System.Drawing.Size(588, 264);
            this.listBox_ExternalMT.TabIndex = 5;
            // 
            // button_DisConnectMT
            // 
            this.button_DisConnectMT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_DisConnectMT.Location = new System.Drawing.Point(124, 292);
            this.button_DisConnectMT.Name = "button_DisConnectMT";
            this.button_DisConnectMT.Size = new System.Drawing.Size(113, 22);
            this.button_DisConnectMT.TabIndex = 4;
            this.button_DisConnectMT.Text = "Удалить";
            this.button_DisConnectMT.UseVisualStyleBackColor = true;
            this.button_DisConnectMT.Click += new System.EventHandler(this.button_DisConnectMT_Click);
            // 
            // button_ConnectMT
            // 
            this.button_ConnectMT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_ConnectMT.Location = new System.Drawing.Point(6, 292);
            this.button_ConnectMT.Name = "button_ConnectMT";
            this.button_ConnectMT.Size = new System.Drawing.Size(113, 22);
            this.button_ConnectMT.TabIndex = 3;
            this.button_ConnectMT.Text = "Добавить";
            this.button_ConnectMT.UseVisualStyleBackColor = true;
            this.button_ConnectMT.Click += new System.EventHandler(this.button_ConnectMT_Click);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Выберите папку";
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Базы переводов (*.mt)|*.mt";
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Title = "Выберите базы переводов";
            // 
            // button_DeleteAll
            // 
            this.button_DeleteAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_DeleteAll.Location = new System.Drawing.Point(243, 292);
            this.button_DeleteAll.Name = "button_DeleteAll";
            this.button_DeleteAll.Size = new System.Drawing.Size(113, 22);
            this.button_DeleteAll.TabIndex = 6;
            this.button_DeleteAll.Text = "Удалить все";
            this.button_DeleteAll.UseVisualStyleBackColor = true;
            this.button_DeleteAll.Click += new System.EventHandler(this.button_DeleteAll_Click);
            // 
            // Setting_ExternalMT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "Setting_ExternalMT";
            this.Size = new System.Drawing.Size(635, 504);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox_ExternalMT.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
