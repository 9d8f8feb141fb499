using System;
using System.IO;
using System.Windows.Forms;
using Chilkat;
using LocalizationEngine;

namespace GALVEVEL
{
    /// <summary>
    /// The main window: hosts the open project (MTMain) and the other panes as documents of
    /// dockPanel1.
    /// </summary>
    public partial class GALVEVEL : Form
    {
        public GALVEVEL()
        {
            InitializeComponent();
            CommonPlugin.galvevel = this;
            InitLocalization();
            LE.Localize(this);
            LE.Localize(this, menuStrip1);
            LanguagePairs.Initialize();
            SetPromtAvailability(false);
        }

        /// <summary>
        /// The language file named in language.cfg beside the program, looked up in Localization
        /// there or one folder up; without language.cfg the designer's language (Russian) is used.
        /// </summary>
        private void InitLocalization()
        {
            string localizationPath = Application.StartupPath + "\\Localization";
            if (!Directory.Exists(localizationPath))
            {
                localizationPath = Application.StartupPath + "\\..\\Localization";
            }
            string languageFile = "russian.lng";
            string cfg = Application.StartupPath + "\\language.cfg";
            if (File.Exists(cfg))
            {
                languageFile = File.ReadAllText(cfg).Trim();
            }
            LE.InitEngine(localizationPath + "\\" + languageFile);
        }

        private void GALVEVEL_Load(object sender, EventArgs e)
        {
            Splash.CloseSplash();
        }

        /// <summary>
        /// The engine commands are offered only when the engine could be started.
        /// </summary>
        public void SetPromtAvailability(bool available)
        {
            toolStripMenuItem_Engine.Enabled = available;
        }

        /// <summary>
        /// Opens a project by its document path (database path + ".mt", settings path + ".mtprj"),
        /// in place of any project already open.
        /// </summary>
        public void OpenMT(string documentPath)
        {
            if (CommonPlugin.myMTForm != null)
            {
                CommonPlugin.myMTForm.Dispose();
                CommonPlugin.myMTForm = null;
                CommonPlugin.ProjectConnection.Close();
            }
            MTMain mtMain = new MTMain(documentPath);
            mtMain.Show(dockPanel1, WeifenLuo.WinFormsUI.DockState.Document);
        }

        private void toolStripMenuItem_NewProject_Click(object sender, EventArgs e)
        {
            MTProject project = new MTProject();
            project._ParentForm = this;
            project.ShowDialog();
        }

        private void toolStripMenuItem_OpenProject_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "MT (*.mtprj;*.mt)|*.mtprj;*.mt";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string documentPath = Path.ChangeExtension(dialog.FileName, null);
                // Only the settings file knows the project's format; without it MTMain takes the
                // format from the document's extension.
                Xml settings = new Xml();
                CommonPlugin.fileFormat = "";
                if (settings.LoadXmlFile(documentPath + ".mtprj") && settings.HasAttribute("type"))
                {
                    CommonPlugin.fileFormat = settings.GetAttrValue("type");
                }
                OpenMT(documentPath);
            }
        }

        private void toolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The project commands: each menu item's Tag is the MTMain command it runs.
        /// </summary>
        private void command_Click(object sender, EventArgs e)
        {
            if (CommonPlugin.myMTForm != null)
            {
                CommonPlugin.myMTForm.ExecuteCommand((string)((ToolStripItem)sender).Tag);
            }
        }

        private void toolStripMenuItem_InsertRepetitions_Click(object sender, EventArgs e)
        {
            if (CommonPlugin.myMTForm != null)
            {
                CommonPlugin.myMTForm.InsertRepetitions();
            }
        }

        private void toolStripMenuItem_CloseProject_Click(object sender, EventArgs e)
        {
            CloseProject();
        }

        /// <summary>
        /// Offers to save the open project, then closes it and its databases. Returns false when
        /// the user cancels.
        /// </summary>
        public bool CloseProject()
        {
            if (CommonPlugin.myMTForm == null)
            {
                return true;
            }
            DialogResult answer = MessageBox.Show(LE.str("save_project"), Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel)
            {
                return false;
            }
            if (answer == DialogResult.Yes)
            {
                CommonPlugin.myMTForm.ExecuteCommand("save");
            }
            CommonPlugin.myMTForm.Dispose();
            CommonPlugin.myMTForm = null;
            // Disposing MTMain does not raise its FormClosed, which closes this connection.
            CommonPlugin.ProjectConnection.Close();
            if (CommonPlugin.repository != null)
            {
                CommonPlugin.repository.CloseRepository();
                CommonPlugin.repository = null;
                CommonPlugin.CurrentRepositoryFile = "";
            }
            if (CommonPlugin.RegExConnection != null)
            {
                CommonPlugin.RegExConnection.Close();
            }
            return true;
        }

        private void GALVEVEL_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !CloseProject();
        }

        private void toolStripMenuItem_ImportTranslation_Click(object sender, EventArgs e)
        {
            if (CommonPlugin.myMTForm != null)
            {
                new ImportFromTranslationFile().Show(dockPanel1, WeifenLuo.WinFormsUI.DockState.Document);
            }
        }

        private void toolStripMenuItem_Settings_Click(object sender, EventArgs e)
        {
            new SettingsDialog().ShowDialog();
        }

        private void toolStripMenuItem_RegEx_Click(object sender, EventArgs e)
        {
            if (CommonPlugin.myMTForm != null)
            {
                new RegExForm().Show(dockPanel1, WeifenLuo.WinFormsUI.DockState.Document);
            }
        }

        private void toolStripMenuItem_Ebmt_Click(object sender, EventArgs e)
        {
            if (CommonPlugin.myMTForm != null)
            {
                new EBMT().Show(dockPanel1, WeifenLuo.WinFormsUI.DockState.Document);
            }
        }

        private void toolStripMenuItem_AddToRepository_Click(object sender, EventArgs e)
        {
            if (CommonPlugin.myMTForm != null)
            {
                CommonPlugin.repository.AddToRepository(CommonPlugin.projectID, ProjectSettings.ThemeCode, CommonPlugin.myMTForm.GetNodes());
            }
        }

        private void toolStripMenuItem_ReindexRepository_Click(object sender, EventArgs e)
        {
            if (CommonPlugin.repository != null)
            {
                CommonPlugin.repository.ReindexData();
            }
        }

        private void toolStripMenuItem_SentenceHelper_Click(object sender, EventArgs e)
        {
            if (CommonPlugin.myMTForm != null)
            {
                CommonPlugin.myMTForm.ShowHelp();
            }
        }

        /// <summary>
        /// Brings back a pane of the open project: the menu item's Tag is the pane.
        /// </summary>
        private void toolStripMenuItem_Pane_Click(object sender, EventArgs e)
        {
            if (CommonPlugin.myMTForm != null)
            {
                // The panes live in the project window's bottom panel, which starts collapsed.
                CommonPlugin.myMTForm.dockPanel1.Show();
                switch ((string)((ToolStripItem)sender).Tag)
                {
                    case "editor": CommonPlugin.extendedEditor.Show(); break;
                    case "search": CommonPlugin.suggetions.Show(); break;
                    case "glossary": CommonPlugin.userSegments.Show(); break;
                    case "web": CommonPlugin.google.Show(); break;
                    case "tags": CommonPlugin.sentenceTags.Show(); break;
                }
            }
        }

        private void toolStripMenuItem_TranslatePromt_Click(object sender, EventArgs e)
        {
            if (CommonPlugin.myMTForm != null)
            {
                // The result goes to the web pane, in the bottom panel that starts collapsed.
                CommonPlugin.myMTForm.dockPanel1.Show();
                CommonPlugin.myMTForm.ExecuteCommand("translate_promt");
            }
        }

        private void toolStripMenuItem_ThemeTemplates_Click(object sender, EventArgs e)
        {
            CommonPlugin.Promt.ShowThemeTemplates();
        }

        private void toolStripMenuItem_CurrentSettings_Click(object sender, EventArgs e)
        {
            CommonPlugin.Promt.ShowCurrentSettings();
        }

        private void toolStripMenuItem_ReserveWord_Click(object sender, EventArgs e)
        {
            CommonPlugin.Promt.ShowReserveWord();
        }

        private void toolStripMenuItem_DictionaryEntry_Click(object sender, EventArgs e)
        {
            CommonPlugin.Promt.ShowDictionaryEntry();
        }

        private void checkBox_ExpandSections_CheckedChanged(object sender, EventArgs e)
        {
            if (CommonPlugin.myMTForm != null)
            {
                CommonPlugin.myMTForm.ExecuteCommand(checkBox_ExpandSections.Checked ? "set_autoexpand_true" : "set_autoexpand_false");
            }
        }
    }
}
