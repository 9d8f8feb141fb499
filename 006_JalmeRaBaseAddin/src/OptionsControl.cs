/*
 * Provides the options panel that mirrors settings held on the Addin.TheAddin singleton. The
 * constructor builds the controls, then SetupComponent copies the addin's values into them and
 * disables controls for features the addin reports as unavailable. Any exception there is
 * swallowed, which leaves later controls at their designer defaults. The host calls SaveSettings
 * to write the control state back, and may call DisableSF first to lock the smart folder options.
 * Only enabled checkboxes are written back, so a disabled option keeps its stored value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace JalmeRa.BaseAddin
{
    /// <summary>
    /// Class implementing Options dialog.
    /// </summary>
    public class OptionsControl : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Text to speech object taken from the addin in SetupComponent; null when none is
        /// available, which also disables the setup button.
        /// </summary>
        private PROMTTTS.TextToSpeech tts;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupSpeak;
        private System.Windows.Forms.Button btnSetupTTS;
        public System.Windows.Forms.CheckBox chUseAgent;
        private System.Windows.Forms.GroupBox groupDoc;
        private System.Windows.Forms.Button btnSF;
        private System.Windows.Forms.CheckBox chUseSF;
        private System.Windows.Forms.CheckBox chAutoTpl;
        private System.Windows.Forms.GroupBox groupUserSkill;
        private System.Windows.Forms.ComboBox cbUserSkill;
        private System.Windows.Forms.GroupBox groupSaveTopic;
        private System.Windows.Forms.RadioButton rbSave;
        private System.Windows.Forms.RadioButton rbSaveAsk;
        private System.Windows.Forms.RadioButton rbSaveNone;

        public OptionsControl()
        {
            InitializeComponent();
            try
            {
                SetupComponent();
            }
            catch { }
        }

    	#region Public methods

        /// <summary>
        /// Disables the three controls tied to smart folders, so SaveSettings then leaves UseSF and
        /// AutoTpl unchanged on the addin.
        /// </summary>
        public void DisableSF()
        {
            chUseSF.Enabled = false;
            btnSF.Enabled = false;
            chAutoTpl.Enabled = false;
        }

    	/// <summary>
    	/// Writes the state of the UI components to the corresponding properties of the addin
    	/// </summary>
        public void SaveSettings()
        {
            Addin.TheAddin.UseAgent = chUseAgent.Checked;
            if(chUseSF.Enabled)
            {
                Addin.TheAddin.UseSF = chUseSF.Checked;
            }
            if(chAutoTpl.Enabled)
            {
                Addin.TheAddin.AutoTpl = chAutoTpl.Checked;
            }
            // Stores the combo index as is; the combo is a drop-down list with two items, so the
            // value is 0 or 1 when an item is selected.
            Addin.TheAddin.UserSkill = cbUserSkill.SelectedIndex;


            // Encodes the radio group as 0 for none, 1 for ask and 2 for save; SetupComponent
            // reads the same codes back.
            if (rbSaveNone.Checked) Addin.TheAddin.SaveDocTopic = 0;
            else if (rbSaveAsk.Checked) Addin.TheAddin.SaveDocTopic = 1;
            else Addin.TheAddin.SaveDocTopic = 2;
            
        }

    	/// <summary>
    	/// Reads the state of the properties of the addin and updates the UI components with it
    	/// </summary>
        private void SetupComponent()
        {
            // Any stored value other than 1 or 2 selects the none option.
            switch (Addin.TheAddin.SaveDocTopic)
            {
                case (int) 2:
                    rbSave.Checked = true;
                    break;
                case (int)1:
                    rbSaveAsk.Checked = true;
                    break;
                default:
                    rbSaveNone.Checked = true;
                    break;
            }

            
            // When smart folders are unavailable, the checkbox is disabled and left unchecked
            // rather than showing the stored value.
            if (!Addin.TheAddin.IsSFAvailable)
            {
                chUseSF.Enabled = false;
                btnSF.Enabled = false;
            }
            else
                chUseSF.Checked = Addin.TheAddin.UseSF;

            chAutoTpl.Checked = Addin.TheAddin.AutoTpl;
            // Availability overrides the stored AutoTpl value: if the feature is missing, the box
            // is cleared and disabled.
            if (!Addin.TheAddin.IsSemiAotAvailable)
            {
                chAutoTpl.Checked = false;
                chAutoTpl.Enabled = false;
            }

            tts = Addin.TheAddin.NewPromtTTS;
            if (tts == null)
            {
                btnSetupTTS.Enabled = false;
            }
            else
            {
                // The setup button is also disabled while an agent exists and is speaking, meaning
                // IsSpeaking is nonzero.
                if (null != Addin.TheAddin.Agents)
                {
                    PRMAGENTCTLLib.IPrmAgent spAgent = Addin.TheAddin.Agent;
                    if (null != spAgent && spAgent.IsSpeaking != 0)
                    {
                        btnSetupTTS.Enabled = false;
                    }
                }
            }

            chUseAgent.Checked = Addin.TheAddin.UseAgent;
            // A stored value of -1 leaves no selection, so the first item is selected instead.
            cbUserSkill.SelectedIndex = Addin.TheAddin.UserSkill;
            if (cbUserSkill.SelectedIndex < 0)
            {
                cbUserSkill.SelectedIndex = 0;
            }
        }


    	#endregion

    	#region Handlers for UI events

        private void btnSetupTTS_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Casts the stored object to the interface that exposes the setup dialog; any
                // exception it throws is ignored.
                if (tts != null)
                {
                    ((PROMTTTS.IPromt5TextToSpeech)tts).DlgSetup();
                }
            }
            catch { }
        }

        private void btnSF_Click(object sender, System.EventArgs e)
        {
            Addin.TheAddin.DlgEditSmartFolders();
        }
    	#endregion

    	#region  Control construction

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsControl));
            this.groupSpeak = new System.Windows.Forms.GroupBox();
            this.chUseAgent = new System.Windows.Forms.CheckBox();
            this.btnSetupTTS = new System.Windows.Forms.Button();
            this.groupDoc = new System.Windows.Forms.GroupBox();
            this.chAutoTpl = new System.Windows.Forms.CheckBox();
            this.btnSF = new System.Windows.Forms.Button();
            this.chUseSF = new System.Windows.Forms.CheckBox();
            this.groupUserSkill = new System.Windows.Forms.GroupBox();
            this.cbUserSkill = new System.Windows.Forms.ComboBox();
            this.groupSaveTopic = new System.Windows.Forms.GroupBox();
            this.rbSave = new System.Windows.Forms.RadioButton();
            this.rbSaveAsk = new System.Windows.Forms.RadioButton();
            this.rbSaveNone = new System.Windows.Forms.RadioButton();
            this.groupSpeak.SuspendLayout();
            this.groupDoc.SuspendLayout();
            this.groupUserSkill.SuspendLayout();
            this.groupSaveTopic.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupSpeak
            // 
            this.groupSpeak.Controls.Add(this.chUseAgent);
            this.groupSpeak.Controls.Add(this.btnSetupTTS);
            resources.ApplyResources(this.groupSpeak, "groupSpeak");
            this.groupSpeak.Name = "groupSpeak";
            this.groupSpeak.TabStop = false;
            // 
            // chUseAgent
            // 
            resources.ApplyResources(this.chUseAgent, "chUseAgent");
            this.chUseAgent.Name = "chUseAgent";
            this.chUseAgent.UseVisualStyleBackColor = true;
            // 
            // btnSetupTTS
            // 
            resources.ApplyResources(this.btnSetupTTS, "btnSetupTTS");
            this.btnSetupTTS.Name = "btnSetupTTS";
            this.btnSetupTTS.UseVisualStyleBackColor = true;
            this.btnSetupTTS.Click += new System.EventHandler(this.btnSetupTTS_Click);
            // 
            // groupDoc
            // 
            this.groupDoc.Controls.Add(this.chAutoTpl);
            this.groupDoc.Controls.Add(this.btnSF);
            this.groupDoc.Controls.Add(this.chUseSF);
            resources.ApplyResources(this.groupDoc, "groupDoc");
            this.groupDoc.Name = "groupDoc";
            this.groupDoc.TabStop = false;
            // 
            // chAutoTpl
            // 
            resources.ApplyResources(this.chAutoTpl, "chAutoTpl");
            this.chAutoTpl.Name = "chAutoTpl";
            this.chAutoTpl.UseVisualStyleBackColor = true;
            // 
            // btnSF
            // 
            resources.ApplyResources(this.btnSF, "btnSF");
            this.btnSF.Name = "btnSF";
            this.btnSF.UseVisualStyleBackColor = true;
            this.btnSF.Click += new System.EventHandler(this.btnSF_Click);
            // 
            // chUseSF
            // 
            resources.ApplyResources(this.chUseSF, "chUseSF");
            this.chUseSF.Name = "chUseSF";
            this.chUseSF.UseVisualStyleBackColor = true;
            // 
            // groupUserSkill
            // 
            this.groupUserSkill.Controls.Add(this.cbUserSkill);
            resources.ApplyResources(this.groupUserSkill, "groupUserSkill");
            this.groupUserSkill.Name = "groupUserSkill";
            this.groupUserSkill.TabStop = false;
            // 
            // cbUserSkill
            // 
            this.cbUserSkill.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUserSkill.FormattingEnabled = true;
            this.cbUserSkill.Items.AddRange(new object[] {
            resources.GetString("cbUserSkill.Items"),
            resources.GetString("cbUserSkill.Items1")});
            resources.ApplyResources(this.cbUserSkill, "cbUserSkill");
            this.cbUserSkill.Name = "cbUserSkill";
            // 
            // groupSaveTopic
            // 
            this.groupSaveTopic.Controls.Add(this.rbSave);
            this.groupSaveTopic.Controls.Add(this.rbSaveAsk);
            this.groupSaveTopic.Controls.Add(this.rbSaveNone);
            resources.ApplyResources(this.groupSaveTopic, "groupSaveTopic");
            this.groupSaveTopic.Name = "groupSaveTopic";
            this.groupSaveTopic.TabStop = false;
            // 
            // rbSave
            // 
            resources.ApplyResources(this.rbSave, "rbSave");
            this.rbSave.Name = "rbSave";
            this.rbSave.TabStop = true;
            this.rbSave.UseVisualStyleBackColor = true;
            // 
            // rbSaveAsk
            // 
            resources.ApplyResources(this.rbSaveAsk, "rbSaveAsk");
            this.rbSaveAsk.Name = "rbSaveAsk";
            this.rbSaveAsk.TabStop = true;
            this.rbSaveAsk.UseVisualStyleBackColor = true;
            // 
            // rbSaveNone
            // 
            resources.ApplyResources(this.rbSaveNone, "rbSaveNone");
            this.rbSaveNone.Name = "rbSaveNone";
            this.rbSaveNone.TabStop = true;
            this.rbSaveNone.UseVisualStyleBackColor = true;
            // 
            // OptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupSaveTopic);
            this.Controls.Add(this.groupUserSkill);
            this.Controls.Add(this.groupDoc);
            this.Controls.Add(this.groupSpeak);
            this.Name = "OptionsControl";
            this.groupSpeak.ResumeLayout(false);
            this.groupSpeak.PerformLayout();
            this.groupDoc.ResumeLayout(false);
            this.groupDoc.PerformLayout();
            this.groupUserSkill.ResumeLayout(false);
            this.groupSaveTopic.ResumeLayout(false);
            this.groupSaveTopic.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    	#endregion
    }
}
