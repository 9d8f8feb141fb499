/*
 * Registers itself with CommonPlugin, then binds a read-only, fill-sized grid to the EBMT data
 * source once, in the constructor.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;

namespace GALVEVEL
{
    /// <summary>
    /// Shows the phrase pairs the example-based translation has learned in this project
    /// (CommonPlugin.GetEbmtDataSource(), table ebmt), read-only.
    /// </summary>
    public class EBMT : DockContent
    {
        private DataGridView dataGridView_Pairs;

        public EBMT()
        {
            InitializeComponent();
            LocalizationEngine.LE.Localize(this);

            // This is stored before binding so CommonPlugin can reach this pane; creating another
            // EBMT replaces the reference.
            CommonPlugin.ebmt = this;

            dataGridView_Pairs.DataSource = CommonPlugin.GetEbmtDataSource();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.dataGridView_Pairs = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Pairs)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_Pairs
            // 
            this.dataGridView_Pairs.AllowUserToAddRows = false;
            this.dataGridView_Pairs.AllowUserToDeleteRows = false;
            this.dataGridView_Pairs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_Pairs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Pairs.Name = "dataGridView_Pairs";
            this.dataGridView_Pairs.ReadOnly = true;
            this.dataGridView_Pairs.TabIndex = 0;
            // 
            // EBMT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.dataGridView_Pairs);
            this.Name = "EBMT";
            this.TabText = "Выученные пары фраз";
            this.Text = "Выученные пары фраз";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Pairs)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
