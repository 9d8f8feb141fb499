/*
 * Keeps the pages in an array parallel to the tabs, so a tab's SelectedIndex is also the index of
 * its page. Each page is docked into its own tab and initialized as it is added.
 */
using System;
using System.Windows.Forms;
using LocalizationEngine;

namespace GALVEVEL
{
    /// <summary>
    /// The settings dialog: hosts the settings pages, tells each when it is first shown and
    /// made current, and applies them all on OK.
    /// </summary>
    public class SettingsDialog : Form
    {
        private TabControl tabControl_Pages;
        private Button button_Ok;
        private Button button_Cancel;
        private Control.FirefoxDialog.PropertyPage[] pages;

        public SettingsDialog()
        {
            InitializeComponent();
            LE.Localize(this);
            pages = new Control.FirefoxDialog.PropertyPage[] { new Setting_Repository(), new Setting_ExternalMT() };
            // The captions pair with the pages by index, so both arrays must keep the same length
            // and order.
            string[] captions = { "Хранилище и тематики", "Подключённые проекты" };
            for (int i = 0; i < pages.Length; i++)
            {
                TabPage tab = new TabPage(captions[i]);
                tab.Name = "tabPage_" + pages[i].GetType().Name;
                pages[i].Dock = DockStyle.Fill;
                tab.Controls.Add(pages[i]);
                tabControl_Pages.TabPages.Add(tab);
                pages[i].OnInit();
            }
            // Activates the first page, which belongs to the tab shown when the dialog opens.
            pages[0].OnSetActive();
        }

        private void tabControl_Pages_SelectedIndexChanged(object sender, EventArgs e)
        {
            pages[tabControl_Pages.SelectedIndex].OnSetActive();
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            foreach (Control.FirefoxDialog.PropertyPage page in pages)
            {
                // Every page applies its settings before the dialog closes with OK. Cancel closes
                // through its DialogResult and calls no OnApply.
                page.OnApply();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            tabControl_Pages = new TabControl();
            button_Ok = new Button();
            button_Cancel = new Button();
            SuspendLayout();
            tabControl_Pages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl_Pages.Location = new System.Drawing.Point(8, 8);
            tabControl_Pages.Name = "tabControl_Pages";
            tabControl_Pages.Size = new System.Drawing.Size(740, 560);
            tabControl_Pages.SelectedIndexChanged += new EventHandler(tabControl_Pages_SelectedIndexChanged);
            button_Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button_Ok.Location = new System.Drawing.Point(592, 576);
            button_Ok.Name = "button_Ok";
            button_Ok.Size = new System.Drawing.Size(75, 23);
            button_Ok.Text = "OK";
            button_Ok.Click += new EventHandler(button_Ok_Click);
            button_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new System.Drawing.Point(673, 576);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new System.Drawing.Size(75, 23);
            button_Cancel.Text = "Отмена";
            AcceptButton = button_Ok;
            CancelButton = button_Cancel;
            ClientSize = new System.Drawing.Size(756, 608);
            Controls.Add(tabControl_Pages);
            Controls.Add(button_Ok);
            Controls.Add(button_Cancel);
            Name = "SettingsDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Настройки";
            ResumeLayout(false);
        }
    }
}
