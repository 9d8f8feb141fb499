/*
 * A dockable panel that shows a text beside its machine translation and can paste the translation
 * into an editor. Starting a translation disables the translate buttons, increments a pool counter
 * on the main form and queues the work on the thread pool. The worker stores its result in a
 * shared field and clears a busy flag. A 500 ms timer polls that flag; once it clears, the timer
 * shows the result, saves it as the last translated text, decrements the counter and re-enables
 * the buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RavSoft;
using System.Web;

using System.Threading;
using LocalizationEngine;
using WeifenLuo.WinFormsUI;

namespace GALVEVEL
{
    public class GoogleTranslate : DockContent
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_translateSection;
        private System.Windows.Forms.ToolStripButton toolStripButton_translateText;
        private Ascend.Windows.Forms.GradientCaption gradientCaption1;
        private Ascend.Windows.Forms.GradientCaption gradientCaption2;
        private System.Windows.Forms.TextBox textBox_original;
        private System.Windows.Forms.TextBox textBox_translated;
        private System.Windows.Forms.Timer timer_CheckTranslation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton_pasteToSection;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GoogleTranslate));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_translateSection = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_translateText = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_pasteToSection = new System.Windows.Forms.ToolStripButton();
            this.gradientCaption1 = new Ascend.Windows.Forms.GradientCaption();
            this.gradientCaption2 = new Ascend.Windows.Forms.GradientCaption();
            this.textBox_original = new System.Windows.Forms.TextBox();
            this.textBox_translated = new System.Windows.Forms.TextBox();
            this.timer_CheckTranslation = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripButton_translateSection,
                this.toolStripButton_translateText,
                this.toolStripSeparator1,
                this.toolStripButton_pasteToSection});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(513, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_translateSection
            // 
            this.toolStripButton_translateSection.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_translateSection.Image")));
            this.toolStripButton_translateSection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_translateSection.Name = "toolStripButton_translateSection";
            this.toolStripButton_translateSection.Size = new System.Drawing.Size(191, 22);
            this.toolStripButton_translateSection.Text = "Перевести выделенную секцию";
            this.toolStripButton_translateSection.Click += new System.EventHandler(this.toolStripButton_translateSection_Click);
            // 
            // toolStripButton_translateText
            // 
            this.toolStripButton_translateText.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_translateText.Image")));
            this.toolStripButton_translateText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_translateText.Name = "toolStripButton_translateText";
            this.toolStripButton_translateText.Size = new System.Drawing.Size(113, 22);
            this.toolStripButton_translateText.Text = "Перевести текст";
            this.toolStripButton_translateText.Click += new System.EventHandler(this.toolStripButton_translateText_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_pasteToSection
            // 
            this.toolStripButton_pasteToSection.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_pasteToSection.Image")));
            this.toolStripButton_pasteToSection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_pasteToSection.Name = "toolStripButton_pasteToSection";
            this.toolStripButton_pasteToSection.Size = new System.Drawing.Size(181, 22);
            this.toolStripButton_pasteToSection.Text = "Вставить перевод в редактор";
            this.toolStripButton_pasteToSection.Click += new System.EventHandler(this.toolStripButton_pasteToSection_Click);
            // 
            // gradientCaption1
            // 
            this.gradientCaption1.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.gradientCaption1.Location = new System.Drawing.Point(0, 28);
            this.gradientCaption1.Name = "gradientCaption1";
            this.gradientCaption1.Size = new System.Drawing.Size(254, 24);
            this.gradientCaption1.TabIndex = 1;
            this.gradientCaption1.Text = "Текст оригинала";
            // 
            // gradientCaption2
            // 
            this.gradientCaption2.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.gradientCaption2.Location = new System.Drawing.Point(258, 28);
            this.gradientCaption2.Name = "gradientCaption2";
            this.gradientCaption2.Size = new System.Drawing.Size(254, 24);
            this.gradientCaption2.TabIndex = 1;
            this.gradientCaption2.Text = "Текст перевода";
            // 
            // textBox_original
            // 
            this.textBox_original.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox_original.Location = new System.Drawing.Point(0, 52);
            this.textBox_original.Multiline = true;
            this.textBox_original.Name = "textBox_original";
            this.textBox_original.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_original.Size = new System.Drawing.Size(254, 204);
            this.textBox_original.TabIndex = 2;
            // 
            // textBox_translated
            // 
            this.textBox_translated.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox_translated.Location = new System.Drawing.Point(258, 52);
            this.textBox_translated.Multiline = true;
            this.textBox_translated.Name = "textBox_translated";
            this.textBox_translated.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_translated.Size = new System.Drawing.Size(254, 204);
            this.textBox_translated.TabIndex = 2;
            // 
            // timer_CheckTranslation
            // 
            this.timer_CheckTranslation.Interval = 500;
            this.timer_CheckTranslation.Tick += new System.EventHandler(this.timer_CheckTranslation_Tick);
            // 
            // GoogleTranslate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 256);
            this.Controls.Add(this.textBox_translated);
            this.Controls.Add(this.textBox_original);
            this.Controls.Add(this.gradientCaption2);
            this.Controls.Add(this.gradientCaption1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "GoogleTranslate";
            this.TabText = "Cервис перевода Google";
            this.Text = "Cервис перевода Google";
            this.Resize += new System.EventHandler(this.GoogleTranslate_Resize);
            this.Load += new System.EventHandler(this.GoogleTranslate_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public GoogleTranslate()
        {
            InitializeComponent();
            LE.Localize(this);
            // Registers this instance so other plugin code reaches it through CommonPlugin.google.
            CommonPlugin.google = this;
        }
        public void ShowTexts(string original,string translation)
        {
            textBox_original.Text = original;
            textBox_translated.Text = translation;
        }
		private void GoogleTranslate_Load(object sender, EventArgs e)
		{
			
		}
		
        /// <summary>
        /// Splits the width into two columns with a 4 px gap, e.g. Width 513 gives 254-wide boxes
        /// and the right column starting at 258; Height-50 leaves room for the toolbar and
        /// captions.
        /// </summary>
        private void GoogleTranslate_Resize(object sender, EventArgs e)
        {
        	textBox_original.Width = Width/2-2;
        	gradientCaption1.Width = Width/2-2;
        	gradientCaption2.Left = gradientCaption1.Width+4;
        	gradientCaption2.Width = gradientCaption1.Width;
        	textBox_translated.Left = (textBox_original.Width+4);
        	textBox_translated.Width = textBox_original.Width;
        	textBox_translated.Height = textBox_original.Height = Height-50;
        }
        void toolStripButton_translateSection_Click(object sender, EventArgs e)
        {
        	TranslateSection();
        }
        
        public void TranslateSection()
        {
            textBox_original.Text = "";
            textBox_translated.Text = "";
            // Lets the cleared boxes repaint before the section text is fetched.
            Application.DoEvents();
            textBox_original.Text = CommonPlugin.CurrentSectionOriginalText;
            Application.DoEvents();
            doTranslate(textBox_original.Text);
        }
        public void TranslateText(string text)
        {
            textBox_original.Text = text;
            doTranslate(textBox_original.Text);
        }
		void doTranslate(string _original)
		{
            textBox_translated.Text = TranslateString(_original);
		}
		string translatedText="";
		/// <summary>
		/// Returns a formatted message at once when no Google mode is set for the language pair;
		/// otherwise it returns an empty string immediately and the real result reaches the box
		/// later through the timer.
		/// </summary>
		public string TranslateString(string inputstring)
		{
			if ( LanguagePairs.googleMode==null )
			{
				return string.Format(LE.str("google_no_pair"),LanguagePairs.sourceLanguage,LanguagePairs.targetLanguage);
			}
			this.toolStripButton_translateSection.Enabled = false;
			this.toolStripButton_translateText.Enabled = false;
			CommonPlugin.myMTForm.myPoolThread++;
			CommonPlugin.myMTForm.ShowBackgroundWork();
			// Set before the timer starts and the work is queued, so the first tick cannot see a
			// stale false and stop early.
			bTranslating = true;
			translatedText = "";
			this.timer_CheckTranslation.Start();
			ThreadPool.QueueUserWorkItem(
		          delegate(object obj) 
		          { 
		          	string input=inputstring;
		          	// Seeded with the input so that a failed translation leaves the original text
		          	// as the result.
		          	translatedText=input;
		            try 
		            {
		            	GoogleTranslator.Mode mode = (GoogleTranslator.Mode)LanguagePairs.googleMode;
		            	GoogleTranslator translator = new RavSoft.GoogleTranslator(mode);
					
		            	translatedText = translator.translate(input);
		            } 
		            catch (Exception ex) 
		            {
		            	string mes = ex.Message;
		            } 
		            // Cleared after both success and a swallowed exception, so the polling timer
		            // stops in either case.
		            bTranslating=false;
		          } 
		        );
			return "";
		}
        void toolStripButton_translateText_Click(object sender, EventArgs e)
        {
            doTranslate(textBox_original.Text);
        }
        bool bTranslating=false;
        
		void timer_CheckTranslation_Tick(object sender, System.EventArgs e)
		{
			if ( !bTranslating )
			{
				this.timer_CheckTranslation.Stop();
				textBox_translated.Text = translatedText;
				// Balances the increment made when the work was queued.
				CommonPlugin.myMTForm.myPoolThread--;
				CommonPlugin.LastTranslatedText = translatedText;
				this.toolStripButton_translateSection.Enabled = true;
				this.toolStripButton_translateText.Enabled = true;
			}
		}
		
		void toolStripButton_pasteToSection_Click(object sender, System.EventArgs e)
		{
			// Sends whatever the translated box holds, including user edits or the no-pair
			// message.
			CommonPlugin.extendedEditor.SetEditorsText(textBox_translated.Text);
		}
       
    }    
}
