/*
 * Builds a fixed tool window of 400 by 76 client pixels, centred on screen, with no control box or
 * taskbar entry, holding the status label above the progress bar.
 */
using System;
using System.Windows.Forms;

namespace GALVEVEL
{
    /// <summary>
    /// Modeless status window for long work done on the UI thread. Callers write lblStatus and
    /// progressBar1 directly (or hand them to a filter) and pump Application.DoEvents
    /// themselves. It stays above other windows unless the caller clears TopMost.
    /// </summary>
    public class ProgressForm : Form
    {
        public Label lblStatus;
        public ProgressBar progressBar1;

        public ProgressForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the controls already exist when the form is
            // localized.
            LocalizationEngine.LE.Localize(this);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 9);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(376, 29);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Подождите...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 41);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(376, 23);
            this.progressBar1.TabIndex = 1;
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 76);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выполнение";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
