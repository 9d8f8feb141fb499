/*
 * Lets the user pick a localization language and saves the choice. On load it looks for a
 * Localization folder, fills the drop-down from the languages found there, and preselects the
 * entry whose file name matches the one stored in language.cfg. Ok writes the chosen entry's file
 * name back to that file; Cancel closes without writing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LanguageSelector
{
	public class Form1 : Form
	{
		private Dictionary<string, string> languages;

		private string localizationPath = "";

		private IContainer components;

		private Label label1;

		private Label label2;

		private Label label3;

		private Label label4;

		private ComboBox comboBox_languages;

		private Button button_Ok;

		private Button button_Cancel;

		private string setting_file = "language.cfg";

		/// <summary>
		/// Holds the dictionary keys in the same order as the combo items, so a selected index
		/// picks the matching key.
		/// </summary>
		private List<string> lan_files = new List<string>();

		public Form1()
		{
			InitializeComponent();
		}

		private void button_Cancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void button_Ok_Click(object sender, EventArgs e)
		{
			if (comboBox_languages.SelectedIndex >= 0)
			{
				// Only the key's file name is saved, which Form1_Load compares case-insensitively
				// on the next run.
				File.WriteAllText(Application.StartupPath + "\\" + setting_file, Path.GetFileName(lan_files[comboBox_languages.SelectedIndex]));
			}
			Close();
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			localizationPath = Application.StartupPath + "\\Localization";
			if (!Directory.Exists(localizationPath))
			{
				// Falls back to a Localization folder in the startup folder's parent; if neither
				// exists the list stays empty.
				localizationPath = Application.StartupPath + "\\..\\Localization";
				if (!Directory.Exists(localizationPath))
				{
					localizationPath = "";
				}
			}
			if (!(localizationPath == ""))
			{
				languages = LocalizationEngine.LE.GetLanguages(localizationPath);
				string path = Application.StartupPath + "\\language.cfg";
				string text = "";
				if (File.Exists(path))
				{
					text = File.ReadAllText(path);
				}
				int num = 0;
				foreach (string key in languages.Keys)
				{
					comboBox_languages.Items.Add(languages[key]);
					lan_files.Add(key);
					if (Path.GetFileName(key).ToLower() == text.ToLower())
					{
						try
						{
							comboBox_languages.SelectedIndex = num;
						}
						catch
						{
						}
					}
					num++;
				}
			}
		}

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
			label1 = new Label();
			label2 = new Label();
			label3 = new Label();
			label4 = new Label();
			comboBox_languages = new ComboBox();
			button_Ok = new Button();
			button_Cancel = new Button();
			SuspendLayout();
			label1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			label1.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 204);
			label1.ForeColor = Color.Silver;
			label1.Location = new Point(309, 9);
			label1.Name = "label1";
			label1.Size = new Size(225, 32);
			label1.TabIndex = 0;
			label1.Text = "Language selector";
			label2.BackColor = Color.Silver;
			label2.Location = new Point(12, 35);
			label2.Name = "label2";
			label2.Size = new Size(522, 2);
			label2.TabIndex = 1;
			label3.ForeColor = Color.FromArgb(224, 224, 224);
			label3.Location = new Point(33, 56);
			label3.Name = "label3";
			label3.Size = new Size(468, 18);
			label3.TabIndex = 2;
			label3.Text = "Please, select localization language and press Ok button. ";
			label4.ForeColor = Color.Silver;
			label4.Location = new Point(33, 107);
			label4.Name = "label4";
			label4.Size = new Size(127, 18);
			label4.TabIndex = 2;
			label4.Text = "Selected language:";
			comboBox_languages.BackColor = Color.Silver;
			comboBox_languages.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_languages.FlatStyle = FlatStyle.Popup;
			comboBox_languages.FormattingEnabled = true;
			comboBox_languages.Location = new Point(143, 104);
			comboBox_languages.Name = "comboBox_languages";
			comboBox_languages.Size = new Size(342, 21);
			comboBox_languages.TabIndex = 3;
			button_Ok.BackColor = Color.Gray;
			button_Ok.FlatStyle = FlatStyle.Popup;
			button_Ok.ForeColor = Color.Silver;
			button_Ok.Location = new Point(329, 165);
			button_Ok.Name = "button_Ok";
			button_Ok.Size = new Size(75, 23);
			button_Ok.TabIndex = 4;
			button_Ok.Text = "Ok";
			button_Ok.UseVisualStyleBackColor = false;
			button_Ok.Click += button_Ok_Click;
			button_Cancel.BackColor = Color.Gray;
			button_Cancel.FlatStyle = FlatStyle.Popup;
			button_Cancel.ForeColor = Color.Silver;
			button_Cancel.Location = new Point(410, 164);
			button_Cancel.Name = "button_Cancel";
			button_Cancel.Size = new Size(75, 23);
			button_Cancel.TabIndex = 4;
			button_Cancel.Text = "Cancel";
			button_Cancel.UseVisualStyleBackColor = false;
			button_Cancel.Click += button_Cancel_Click;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.DimGray;
			base.ClientSize = new Size(546, 199);
			base.Controls.Add(button_Cancel);
			base.Controls.Add(button_Ok);
			base.Controls.Add(comboBox_languages);
			base.Controls.Add(label4);
			base.Controls.Add(label3);
			base.Controls.Add(label2);
			base.Controls.Add(label1);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "Form1";
			base.StartPosition = FormStartPosition.CenterScreen;
			Text = "Language selector";
			base.Load += Form1_Load;
			ResumeLayout(false);
		}
	}
}
