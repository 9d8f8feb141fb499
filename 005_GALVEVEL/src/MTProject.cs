using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Configuration;


namespace GALVEVEL
{
	/// <summary>
	/// Summary description for MTProject.
	/// </summary>
	public class MTProject : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtProjectName;
		private System.Windows.Forms.TextBox txtProjectsFolder;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtProjectDescription;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtFileToImport;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBox_CurrentProjectTheme;
		private System.Windows.Forms.TextBox textBox_Translator;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button cmdSetFolderProjects;
		private System.Windows.Forms.Button cmdSetImportFile;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Button cmdStartImport;
		private System.Windows.Forms.Button cmdExit;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox comboBox_CurrentProjectThemeCode;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox comboBox_LanguageTarget;
		private System.Windows.Forms.ComboBox comboBox_LanguageSource;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		/// <summary>
		/// Theme data loaded from Themes.xml; FillCurrentLevel reads the ID, MID, Code and
		/// Description columns of its ThemeTable.
		/// </summary>
		private ThemeDataSet ds;
		/// <summary>
		/// GoLastStage calls OpenMT on this after a finished import, so the caller must assign it
		/// before the dialog runs an import.
		/// </summary>
		public GALVEVEL _ParentForm;

		/// <summary>
		/// When true, GoLastStage closes the dialog without opening the project or saving the theme
		/// code.
		/// </summary>
		bool bFailedImport;
		/// <summary>
		/// Set once validation passes in cmdStartImport_Click and cleared again if no filter
		/// matches the extension; while false, GoLastStage only closes the dialog.
		/// </summary>
		bool bImportStarted;

		/// <summary>
		/// One entry per valid &lt;filter&gt; element of Filters.xml, in file order;
		/// cmdStartImport_Click searches it by file extension, and the first match wins.
		/// </summary>
		List<FilterItem> FilterItems = new List<FilterItem>();

		/// <summary>
		/// The 1-based FilterIndex chosen in the last file pick; it is compared with
		/// filter_index_simpleXML because Word 2003 XML and Simple XML both use *.xml.
		/// </summary>
		int filter_index;
		/// <summary>
		/// The 1-based dialog index of the Simple XML entry, computed once the filter string is
		/// complete.
		/// </summary>
		int filter_index_simpleXML;

		public MTProject()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			LocalizationEngine.LE.Localize(this);

			//load filters
			FilterItems.Clear();
			
            ds = new ThemeDataSet();
			// Themes are optional; without the file both theme combo boxes stay empty.
			if (File.Exists(Application.StartupPath + "\\Themes.xml"))
			{
				ds.ReadXml(Application.StartupPath + "\\Themes.xml");
				Refill_comboBox_CurrentProjectTheme();
			}

			if (File.Exists(Application.StartupPath + "\\Filters.xml"))
			{
				Chilkat.Xml filtersXml = new Chilkat.Xml();
                filtersXml.LoadXmlFile(Application.StartupPath + "\\Filters.xml");
                // Walks the siblings that follow the first <filter> child; the Tag check skips
                // siblings with any other tag.
                for(Chilkat.Xml n = filtersXml.FindChild("filter"); n != null; n = n.NextSibling())
				{
					if (n.Tag == "filter")
					{
						string description = (n.HasAttribute("description") ? n.GetAttrValue("description") : "");
						string extensions = (n.HasAttribute("file_extention") ? n.GetAttrValue("file_extention") : "");
						string filter = (n.HasAttribute("use_filter") ? n.GetAttrValue("use_filter") : "");
						string compression = (n.HasAttribute("compression") ? n.GetAttrValue("compression") : "");
						// A filter is kept only if description, file_extention and use_filter are
						// non-empty; id and compression may be missing and default to "".
						if (description != "" && extensions != "" && filter != "")
						{
							FilterItem item = new FilterItem();
							item.Id = (n.HasAttribute("id") ? n.GetAttrValue("id") : "");
							item.use_filter = filter;
							item.compression = compression;
							// Extensions are "|"-separated, e.g. "docx|docm" yields two entries;
							// they are matched against the lowercase extension without its dot, so
							// they must be written that way.
							string[] exts = extensions.Split("|".ToCharArray());
							for(int i = 0; i < exts.Length; i++)
								item.Files_extensions.Add(exts[i]);
                            Chilkat.Xml fileList = n.FindChild("files");
							if (fileList != null)
							{
                                Chilkat.Xml f = fileList.FirstChild();
								while(f != null)
								{
									if (f.Tag != "file")
									{
										f = f.NextSibling();
										continue;
									}
									else if (!f.HasChildWithTag("file_name"))
									{
										f = f.NextSibling();
										continue;
									}
									else if (!f.HasChildWithTag("xml_tag"))
									{
										f = f.NextSibling();
										continue;
									}

									FilterFileParams ffp = new FilterFileParams("");
                                    // Every xml_tag child is collected, while a repeated file_name
                                    // overwrites the earlier one; nesting_tags is true only when
                                    // the attribute is exactly "true".
                                    for (Chilkat.Xml k = f.FirstChild(); k != null; k = k.NextSibling())
									{
										if (k.Tag == "file_name")
										{
											ffp.FileName = k.Content;
											if (k.HasAttribute("nesting_tags"))
												ffp.Nesting_tags = (k.GetAttrValue("nesting_tags") == "true"); //as true/false
										}
										if (k.Tag == "xml_tag")
										{
											string tag = k.Content;
											ffp.Xml_tags.Add(tag);
										}
									}
									item.filterFileParams.Add(ffp);
									f = f.NextSibling();
								}
							}

							// The description is used verbatim as one "Label|pattern" pair of the
							// dialog filter, joined to earlier pairs with "|".
							if (openFileDialog1.Filter == "")
								openFileDialog1.Filter = description;
							else openFileDialog1.Filter += "|" + description;
							FilterItems.Add(item);
						}
					}
				}
			}

			// add docs
			openFileDialog1.Filter += (openFileDialog1.Filter == "" ? "" : "|") + "Word 2003 XML (*.xml)|*.xml|TMX(*.tmx)|*.tmx|XLIFF(*.xlf)|*.xlf";
			//add simple xml doc
			openFileDialog1.Filter += "|Simple XML (*.xml)|*.xml";
			// Each dialog entry is a label/pattern pair, and Simple XML is appended last, so half
			// the number of "|"-separated parts is its 1-based index. With no Filters.xml the
			// string has 8 parts, giving 4. This holds only if every filter description
			// contributes exactly one pair.
			filter_index_simpleXML = openFileDialog1.Filter.Split("|".ToCharArray()).Length / 2;

			//all langs
			comboBox_LanguageSource.Items.Clear();
			comboBox_LanguageTarget.Items.Clear();
			// Fills LanguagePairs.Languages; both combo boxes receive the same list in the same
			// order.
			LanguagePairs.Initialize();
			foreach(string language in LanguagePairs.Languages)
			{
				comboBox_LanguageSource.Items.Add(language);
				comboBox_LanguageTarget.Items.Add(language);
			}
			// Defaults the source to the first language and the target to the second; the list
			// needs at least two entries, or setting SelectedIndex throws
			// ArgumentOutOfRangeException.
			comboBox_LanguageSource.SelectedIndex = 0;
			comboBox_LanguageTarget.SelectedIndex = 1;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing; the base Form handles the rest.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout: creates and places the controls and wires the Click, Load and theme
		/// SelectedIndexChanged handlers used below.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cmdSetFolderProjects = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.txtProjectDescription = new System.Windows.Forms.TextBox();
			this.txtProjectName = new System.Windows.Forms.TextBox();
			this.txtProjectsFolder = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.comboBox_LanguageTarget = new System.Windows.Forms.ComboBox();
			this.comboBox_LanguageSource = new System.Windows.Forms.ComboBox();
			this.comboBox_CurrentProjectThemeCode = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.cmdSetImportFile = new System.Windows.Forms.Button();
			this.comboBox_CurrentProjectTheme = new System.Windows.Forms.ComboBox();
			this.textBox_Translator = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtFileToImport = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.lblStatus = new System.Windows.Forms.Label();
			this.cmdStartImport = new System.Windows.Forms.Button();
			this.cmdExit = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(669, 66);
			this.label1.TabIndex = 0;
			this.label1.Text = "Новый проект";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(58, 29);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(566, 37);
			this.label2.TabIndex = 1;
			this.label2.Text = "Создание нового проекта перевода. Производится анализ исходного документа и форм" +
				"ирование рабочего файла перевода";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.cmdSetFolderProjects);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.txtProjectDescription);
			this.groupBox1.Controls.Add(this.txtProjectName);
			this.groupBox1.Controls.Add(this.txtProjectsFolder);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new System.Drawing.Point(15, 82);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(642, 110);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Проект";
			// 
			// cmdSetFolderProjects
			// 
			this.cmdSetFolderProjects.Location = new System.Drawing.Point(565, 21);
			this.cmdSetFolderProjects.Name = "cmdSetFolderProjects";
			this.cmdSetFolderProjects.Size = new System.Drawing.Size(43, 23);
			this.cmdSetFolderProjects.TabIndex = 4;
			this.cmdSetFolderProjects.TabStop = false;
			this.cmdSetFolderProjects.Text = "...";
			this.cmdSetFolderProjects.UseVisualStyleBackColor = true;
			this.cmdSetFolderProjects.Click += new System.EventHandler(this.cmdSetFolderProjects_Click);
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label5.Location = new System.Drawing.Point(308, 55);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(328, 18);
			this.label5.TabIndex = 2;
			this.label5.Text = "Папка с этим именем будет создана в общей папке проектов";
			// 
			// txtProjectDescription
			// 
			this.txtProjectDescription.Enabled = false;
			this.txtProjectDescription.Location = new System.Drawing.Point(115, 78);
			this.txtProjectDescription.Name = "txtProjectDescription";
			this.txtProjectDescription.Size = new System.Drawing.Size(444, 20);
			this.txtProjectDescription.TabIndex = 2;
			// 
			// txtProjectName
			// 
			this.txtProjectName.Location = new System.Drawing.Point(115, 52);
			this.txtProjectName.Name = "txtProjectName";
			this.txtProjectName.Size = new System.Drawing.Size(193, 20);
			this.txtProjectName.TabIndex = 1;
			// 
			// txtProjectsFolder
			// 
			this.txtProjectsFolder.Location = new System.Drawing.Point(115, 23);
			this.txtProjectsFolder.Name = "txtProjectsFolder";
			this.txtProjectsFolder.Size = new System.Drawing.Size(444, 20);
			this.txtProjectsFolder.TabIndex = 0;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 81);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(104, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Описание проекта:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 55);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(76, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "Имя проекта:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(92, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Папка проектов:";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.comboBox_LanguageTarget);
			this.groupBox2.Controls.Add(this.comboBox_LanguageSource);
			this.groupBox2.Controls.Add(this.comboBox_CurrentProjectThemeCode);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.cmdSetImportFile);
			this.groupBox2.Controls.Add(this.comboBox_CurrentProjectTheme);
			this.groupBox2.Controls.Add(this.textBox_Translator);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.txtFileToImport);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Location = new System.Drawing.Point(15, 198);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(642, 167);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Настройки";
			// 
			// comboBox_LanguageTarget
			// 
			this.comboBox_LanguageTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_LanguageTarget.FormattingEnabled = true;
			this.comboBox_LanguageTarget.Location = new System.Drawing.Point(438, 135);
			this.comboBox_LanguageTarget.Name = "comboBox_LanguageTarget";
			this.comboBox_LanguageTarget.Size = new System.Drawing.Size(121, 21);
			this.comboBox_LanguageTarget.TabIndex = 7;
			// 
			// comboBox_LanguageSource
			// 
			this.comboBox_LanguageSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_LanguageSource.FormattingEnabled = true;
			this.comboBox_LanguageSource.Location = new System.Drawing.Point(192, 135);
			this.comboBox_LanguageSource.Name = "comboBox_LanguageSource";
			this.comboBox_LanguageSource.Size = new System.Drawing.Size(121, 21);
			this.comboBox_LanguageSource.TabIndex = 6;
			// 
			// comboBox_CurrentProjectThemeCode
			// 
			this.comboBox_CurrentProjectThemeCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CurrentProjectThemeCode.FormattingEnabled = true;
			this.comboBox_CurrentProjectThemeCode.Location = new System.Drawing.Point(565, 102);
			this.comboBox_CurrentProjectThemeCode.Name = "comboBox_CurrentProjectThemeCode";
			this.comboBox_CurrentProjectThemeCode.Size = new System.Drawing.Size(47, 21);
			this.comboBox_CurrentProjectThemeCode.TabIndex = 19;
			this.comboBox_CurrentProjectThemeCode.Visible = false;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label10.Location = new System.Drawing.Point(168, 78);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(289, 13);
			this.label10.TabIndex = 6;
			this.label10.Text = "Необходимо для сопоставления перевода переводчику";
			// 
			// cmdSetImportFile
			// 
			this.cmdSetImportFile.Location = new System.Drawing.Point(565, 20);
			this.cmdSetImportFile.Name = "cmdSetImportFile";
			this.cmdSetImportFile.Size = new System.Drawing.Size(43, 23);
			this.cmdSetImportFile.TabIndex = 3;
			this.cmdSetImportFile.TabStop = false;
			this.cmdSetImportFile.Text = "...";
			this.cmdSetImportFile.UseVisualStyleBackColor = true;
			this.cmdSetImportFile.Click += new System.EventHandler(this.cmdSetImportFile_Click);
			// 
			// comboBox_CurrentProjectTheme
			// 
			this.comboBox_CurrentProjectTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CurrentProjectTheme.FormattingEnabled = true;
			this.comboBox_CurrentProjectTheme.Location = new System.Drawing.Point(192, 102);
			this.comboBox_CurrentProjectTheme.Name = "comboBox_CurrentProjectTheme";
			this.comboBox_CurrentProjectTheme.Size = new System.Drawing.Size(367, 21);
			this.comboBox_CurrentProjectTheme.TabIndex = 5;
			this.comboBox_CurrentProjectTheme.SelectedIndexChanged += new System.EventHandler(this.comboBox_CurrentProjectTheme_SelectedIndexChanged);
			// 
			// textBox_Translator
			// 
			this.textBox_Translator.Location = new System.Drawing.Point(171, 55);
			this.textBox_Translator.Name = "textBox_Translator";
			this.textBox_Translator.Size = new System.Drawing.Size(388, 20);
			this.textBox_Translator.TabIndex = 4;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(344, 138);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(89, 13);
			this.label12.TabIndex = 0;
			this.label12.Text = "Язык перевода:";
			// 
			// txtFileToImport
			// 
			this.txtFileToImport.Location = new System.Drawing.Point(153, 22);
			this.txtFileToImport.Name = "txtFileToImport";
			this.txtFileToImport.Size = new System.Drawing.Size(406, 20);
			this.txtFileToImport.TabIndex = 3;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(98, 138);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(94, 13);
			this.label11.TabIndex = 0;
			this.label11.Text = "Язык оригинала:";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(6, 105);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(180, 13);
			this.label9.TabIndex = 0;
			this.label9.Text = "К какой области относится текст:";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(6, 58);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(156, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "Имя основного переводчика:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 25);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(141, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "Импортировать документ:";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Title = "Импортировать документ";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.progressBar1);
			this.groupBox3.Controls.Add(this.lblStatus);
			this.groupBox3.Location = new System.Drawing.Point(15, 371);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(636, 87);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Процесс импорта";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(10, 58);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(612, 23);
			this.progressBar1.TabIndex = 1;
			// 
			// lblStatus
			// 
			this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblStatus.Location = new System.Drawing.Point(9, 26);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(613, 29);
			this.lblStatus.TabIndex = 0;
			this.lblStatus.Text = "Ожидание начала импорта...";
			// 
			// cmdStartImport
			// 
			this.cmdStartImport.Location = new System.Drawing.Point(12, 474);
			this.cmdStartImport.Name = "cmdStartImport";
			this.cmdStartImport.Size = new System.Drawing.Size(124, 23);
			this.cmdStartImport.TabIndex = 8;
			this.cmdStartImport.Text = "Начать импорт";
			this.cmdStartImport.UseVisualStyleBackColor = true;
			this.cmdStartImport.Click += new System.EventHandler(this.cmdStartImport_Click);
			// 
			// cmdExit
			// 
			this.cmdExit.Location = new System.Drawing.Point(527, 474);
			this.cmdExit.Name = "cmdExit";
			this.cmdExit.Size = new System.Drawing.Size(124, 23);
			this.cmdExit.TabIndex = 9;
			this.cmdExit.Text = "Выход";
			this.cmdExit.UseVisualStyleBackColor = true;
			this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
			// 
			// MTProject
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(669, 509);
			this.ControlBox = false;
			this.Controls.Add(this.cmdExit);
			this.Controls.Add(this.cmdStartImport);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "MTProject";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Новый проект";
			this.Load += new System.EventHandler(this.MTProject_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

        }

		private void cmdSetFolderProjects_Click(object sender, System.EventArgs e)
		{
			// Cancelling leaves the current folder text unchanged.
			if (folderBrowserDialog1.ShowDialog() == DialogResult.Cancel)
				return;
			txtProjectsFolder.Text = folderBrowserDialog1.SelectedPath;
		}

		private void cmdSetImportFile_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
				return;
			txtFileToImport.Text = openFileDialog1.FileName;
			// Remembered so cmdStartImport_Click can tell Simple XML from Word 2003 XML.
			filter_index = openFileDialog1.FilterIndex;
			// Proposes a project name only when none was typed, e.g. "My Doc.docx" gives "My_Doc";
			// any exception from the path call leaves the name empty.
			if (txtProjectName.Text.Trim() == "")
			{
				try
				{
					txtProjectName.Text = Path.GetFileNameWithoutExtension(txtFileToImport.Text).Replace(" ", "_");
				}
				catch {}
			}
		}

		/// <summary>
		/// The final step after a finished import and the handler behind Exit.
		/// </summary>
		private void GoLastStage()
		{
			// Exit pressed before any import: nothing to open.
			if (!bImportStarted)
			{
				Close();
				return;
			}

			if (!bFailedImport)
			{
				// Every import branch in cmdStartImport_Click sets fileFormat to a non-empty value
				// first, so after an import from this form the else branch runs.
				if (!cmdStartImport.Enabled && CommonPlugin.fileFormat == "")
					_ParentForm.OpenMT(CommonPlugin.WP.WordFile);
				else
				{
					string PlacePath = txtProjectsFolder.Text;
					if (!PlacePath.EndsWith("\\"))
						PlacePath += "\\";
					PlacePath += txtProjectName.Text;
					if (!PlacePath.EndsWith("\\"))
						PlacePath += "\\";
					// Rebuilds the same path the Import_* methods passed to AnalizeAndSave, e.g.
					// folder "C:\P", name "Doc1", file "D:\in\a.docx" gives "C:\P\Doc1\a.docx".
					CommonPlugin.CurrentWordFileName = PlacePath + Path.GetFileName(txtFileToImport.Text);

					_ParentForm.OpenMT(CommonPlugin.CurrentWordFileName);
				}

				// The hidden code combo is kept at the same index as the visible theme combo, so
				// its Text is the bare code of the chosen theme, or "" if none was chosen.
				ProjectSettings.SetProjectParamValue("ProjectTheme", comboBox_CurrentProjectThemeCode.Text);
                ProjectSettings.LoadThemeCodes();
			}
			Close();
		}

		private void cmdExit_Click(object sender, System.EventArgs e)
		{
			// Before an import has started this simply closes the dialog.
			GoLastStage();	
		}

		private void cmdStartImport_Click(object sender, System.EventArgs e)
		{
			// Checks run in order and stop at the first problem, each with a localized message.
			if (txtProjectsFolder.Text.Trim() == "")
			{
				MessageBox.Show(LocalizationEngine.LE.str("set_project_path"), LocalizationEngine.LE.str("lack_of_data"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// A missing projects folder is created; if creation throws, the error is shown and the
			// import does not start.
			if (!Directory.Exists(txtProjectsFolder.Text))
			{
				try
				{
					Directory.CreateDirectory(txtProjectsFolder.Text);
				}
				catch(Exception exc)
				{
					MessageBox.Show(string.Format(LocalizationEngine.LE.str("cannot_create_folder"), txtProjectsFolder.Text, exc.Message), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			// Checked again on the trimmed text, which is also how the import file is checked
			// below.
			if (!Directory.Exists(txtProjectsFolder.Text.Trim()))
			{
				MessageBox.Show(LocalizationEngine.LE.str("project_folder_not_exists"), LocalizationEngine.LE.str("lack_of_data"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (txtProjectName.Text.Trim() == "")
			{
				MessageBox.Show(LocalizationEngine.LE.str("enter_project_name"), LocalizationEngine.LE.str("lack_of_data"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (txtFileToImport.Text.Trim() == "")
			{
				MessageBox.Show(LocalizationEngine.LE.str("enter_import_file_name"), LocalizationEngine.LE.str("lack_of_data"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (!File.Exists(txtFileToImport.Text.Trim()))
			{
				MessageBox.Show(LocalizationEngine.LE.str("import_file_not_exists"), LocalizationEngine.LE.str("lack_of_data"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// Fixes the chosen language pair before any filter runs.
			LanguagePairs.Initialize(comboBox_LanguageSource.Text, comboBox_LanguageTarget.Text);

			// Inputs are locked and DoEvents lets the status text repaint, because the import
			// below runs synchronously on the UI thread.
			groupBox1.Enabled = false;
			groupBox2.Enabled = false;
			lblStatus.Text = LocalizationEngine.LE.str("document_openning");
			System.Windows.Forms.Application.DoEvents();
			// GoLastStage relies on this button being disabled once an import has run.
			cmdStartImport.Enabled = false;
			cmdExit.Enabled = false;
			bImportStarted = true;
			// The extension test is case-insensitive; .xml goes to Simple XML only when that
			// dialog entry was chosen, and otherwise to the Word 2003 XML importer.
			if (txtFileToImport.Text.ToLower().EndsWith(".xml") && filter_index == filter_index_simpleXML)
			{
				ImportSimpleXml();
				cmdExit.Enabled = true;
				lblStatus.Text = LocalizationEngine.LE.str("ready");
				CommonPlugin.fileFormat = "docxml";
				GoLastStage();
			}
			else if (txtFileToImport.Text.ToLower().EndsWith(".xml"))
			{
				ImportXml();
				cmdExit.Enabled = true;
				lblStatus.Text = LocalizationEngine.LE.str("ready");
				CommonPlugin.fileFormat = "docxml";
				GoLastStage();
			}
			else if (txtFileToImport.Text.ToLower().EndsWith(".tmx"))
			{
				Import_tmx();
				cmdExit.Enabled = true;
				lblStatus.Text = LocalizationEngine.LE.str("ready");
				CommonPlugin.fileFormat = "tmx";
				GoLastStage();
			}
			else if (txtFileToImport.Text.ToLower().EndsWith(".xlf"))
			{
				Import_xlf();
				cmdExit.Enabled = true;
				lblStatus.Text = LocalizationEngine.LE.str("ready");
				// XLIFF projects are recorded with the same "tmx" format as TMX.
				CommonPlugin.fileFormat = "tmx";
				GoLastStage();
			}
			else
			{
				// E.g. "Report.DOCX" gives "docx".
				string ext = Path.GetExtension(txtFileToImport.Text.Trim()).Replace(".", "").ToLower();
				FilterItem _filterItem = null;
				for(int i = 0; i < FilterItems.Count; i++)
				{
					if (FilterItems[i].Files_extensions.Contains(ext))
					{
						_filterItem = FilterItems[i];
						break;
					}
				}
				if (_filterItem != null)
				{
					
					// A use_filter value other than openxml or opendocument runs no import, but
					// still reports ready and continues to GoLastStage with fileFormat set to the
					// extension.
					switch(_filterItem.use_filter)
					{
						case "openxml":
							Import_openxml(_filterItem.filterFileParams);
							break;
						case "opendocument":
							Import_opendocument(_filterItem.filterFileParams);
							break;

					}
					cmdExit.Enabled = true;
					lblStatus.Text = LocalizationEngine.LE.str("ready");
					CommonPlugin.fileFormat = ext;
					GoLastStage();
				}
				else
				{
					// With no filter for the extension, the form is unlocked and the flag cleared
					// so another file can be chosen; no message is shown.
					bImportStarted = false;
					groupBox1.Enabled = true;
					groupBox2.Enabled = true;
					cmdStartImport.Enabled = true;
					cmdExit.Enabled = true;
				}
			}
		}

		/// <summary>
		/// projPath is first the project folder handed to the filter, then extended to the document
		/// path given to AnalizeAndSave. TMX and XLIFF also pass documentTranslation through the
		/// longer AnalizeAndSave overload. The results are read from the filter after ImportFile
		/// returns.
		/// </summary>
		private void Import_tmx()
		{
			string projPath = txtProjectsFolder.Text;
			if (!projPath.EndsWith("\\"))
				projPath += "\\";
			projPath += txtProjectName.Text;
			
			var dv = new Filter_TMX(txtFileToImport.Text, projPath, lblStatus, progressBar1);
			dv.Translator = textBox_Translator.Text;
			var paras = dv.ImportFile();
			var bookmarks = dv.documentDataBookmarks;
			var parasxml = dv.paragraphsXML;
			var translation = dv.documentTranslation;

			FiltersPostEvents fpe = new FiltersPostEvents();
			if (!projPath.EndsWith("\\"))
				projPath += "\\";
			projPath += Path.GetFileName(txtFileToImport.Text);
			fpe.AnalizeAndSave(paras, translation, bookmarks, parasxml, projPath, progressBar1, lblStatus);
		}

		/// <summary>
		/// Same flow as Import_tmx, using the XLIFF filter.
		/// </summary>
		private void Import_xlf()
		{
			string projPath = txtProjectsFolder.Text;
			if (!projPath.EndsWith("\\"))
				projPath += "\\";
			projPath += txtProjectName.Text;
			
			var dv = new Filter_XLF(txtFileToImport.Text, projPath, lblStatus, progressBar1);
			dv.Translator = textBox_Translator.Text;
			var paras = dv.ImportFile();
			var bookmarks = dv.documentDataBookmarks;
			var parasxml = dv.paragraphsXML;
			var translation = dv.documentTranslation;

			FiltersPostEvents fpe = new FiltersPostEvents();
			if (!projPath.EndsWith("\\"))
				projPath += "\\";
			projPath += Path.GetFileName(txtFileToImport.Text);
			fpe.AnalizeAndSave(paras, translation, bookmarks, parasxml, projPath, progressBar1, lblStatus);
		}

		/// <summary>
		/// Simple XML import; the filter receives the chosen source and target languages along with
		/// the translator.
		/// </summary>
		private void ImportSimpleXml()
		{
			string projPath = txtProjectsFolder.Text;
			if (!projPath.EndsWith("\\"))
				projPath += "\\";
			projPath += txtProjectName.Text;
			var dv = new Filter_SimpleXML(txtFileToImport.Text, projPath, lblStatus, progressBar1);
			dv.originalLanguage = comboBox_LanguageSource.Text;
			dv.translationLanguage = comboBox_LanguageTarget.Text;
			dv.Translator = textBox_Translator.Text;
			var paras = dv.ImportFile();
			var bookmarks = dv.documentDataBookmarks;
			var parasxml = dv.paragraphsXML;

			FiltersPostEvents fpe = new FiltersPostEvents();
			if (!projPath.EndsWith("\\"))
				projPath += "\\";
			projPath += Path.GetFileName(txtFileToImport.Text);
			fpe.AnalizeAndSave(paras, bookmarks, parasxml, projPath, progressBar1, lblStatus);
		}


		/// <summary>
		/// Word 2003 XML import through Filter_docx_ext, whose languages are set through
		/// sourceLanguage and targetLanguage.
		/// </summary>
		private void ImportXml()
		{
			string projPath = txtProjectsFolder.Text;
			if (!projPath.EndsWith("\\"))
				projPath += "\\";
			projPath += txtProjectName.Text;
			var dv = new Filter_docx_ext(txtFileToImport.Text, projPath, lblStatus, progressBar1);
			dv.sourceLanguage = comboBox_LanguageSource.Text;
			dv.targetLanguage = comboBox_LanguageTarget.Text;
			dv.Translator = textBox_Translator.Text;
			var paras = dv.ImportFile();
			var bookmarks = dv.documentDataBookmarks;
			var parasxml = dv.paragraphsXML;

			FiltersPostEvents fpe = new FiltersPostEvents();
			if (!projPath.EndsWith("\\"))
				projPath += "\\";
			projPath += Path.GetFileName(txtFileToImport.Text);
			fpe.AnalizeAndSave(paras, bookmarks, parasxml, projPath, progressBar1, lblStatus);
		}

		/// <summary>
		/// Imports through Filter_openxml, using the FilterFileParams of the filter matched by
		/// extension.
		/// </summary>
		private void Import_openxml(List<FilterFileParams> fileParams)
		{
			string projPath = txtProjectsFolder.Text;
			if (!projPath.EndsWith("\\"))
				projPath += "\\";
			projPath += txtProjectName.Text;
			var dv = new Filter_openxml(txtFileToImport.Text, projPath, fileParams, lblStatus, progressBar1);
			dv.Translator = textBox_Translator.Text;
			dv.originalLanguage = comboBox_LanguageSource.Text;
			dv.translationLanguage = comboBox_LanguageTarget.Text;
			var paras = dv.ImportFile();
			var bookmarks = dv.documentDataBookmarks;
			var parasxml = dv.paragraphsXML;

			FiltersPostEvents fpe = new FiltersPostEvents();
			if (!projPath.EndsWith("\\"))
				projPath += "\\";
			projPath += Path.GetFileName(txtFileToImport.Text);
			fpe.AnalizeAndSave(paras, bookmarks, parasxml, projPath, progressBar1, lblStatus);
		}

		/// <summary>
		/// Imports through Filter_opendocument, using the FilterFileParams of the filter matched by
		/// extension.
		/// </summary>
		private void Import_opendocument(List<FilterFileParams> fileParams)
		{
			string projPath = txtProjectsFolder.Text;
			if (!projPath.EndsWith("\\"))
				projPath += "\\";
			projPath += txtProjectName.Text;
			var dv = new Filter_opendocument(txtFileToImport.Text, projPath, fileParams, lblStatus, progressBar1);
			dv.Translator = textBox_Translator.Text;
			dv.originalLanguage = comboBox_LanguageSource.Text;
			dv.translationLanguage = comboBox_LanguageTarget.Text;
			var paras = dv.ImportFile();
			var bookmarks = dv.documentDataBookmarks;
			var parasxml = dv.paragraphsXML;

			FiltersPostEvents fpe = new FiltersPostEvents();
			if (!projPath.EndsWith("\\"))
				projPath += "\\";
			projPath += Path.GetFileName(txtFileToImport.Text);
			fpe.AnalizeAndSave(paras, bookmarks, parasxml, projPath, progressBar1, lblStatus);
		}

		private void MTProject_Load(object sender, System.EventArgs e)
		{
			// The default is ..\Projects relative to the executable; a ProjectsPath app setting
			// replaces it.
			string folder = Application.StartupPath + "\\..\\Projects";
			string projectsPath = ConfigurationManager.AppSettings["ProjectsPath"];
			if (projectsPath != null)
				folder = projectsPath;

            try
            {
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
            }
            catch
            {
                // If the folder cannot be created, the default path is used without trying to
                // create it.
                folder = Application.StartupPath + "\\..\\Projects";
            }

			txtProjectsFolder.Text = folder;

			// The Translator_ID app setting, if present, prefills the translator name.
			string defTranslator = ConfigurationManager.AppSettings["Translator_ID"];
			if (defTranslator != null)
				textBox_Translator.Text = defTranslator;
		}

		/// <summary>
		/// Both combo boxes are cleared together so their indexes stay aligned, then filled from
		/// the root level of the theme tree.
		/// </summary>
		private void Refill_comboBox_CurrentProjectTheme()
		{
			comboBox_CurrentProjectTheme.Items.Clear();
			comboBox_CurrentProjectThemeCode.Items.Clear();
			FillCurrentLevel("0");
		}
		/// <summary>
		/// Depth-first fill: each matching row is added and then its children recursively, so every
		/// child follows its parent. Root rows have an MID that is null, "" or "0"; child rows have
		/// MID equal to the parent ID. For example, ID 1 (MID 0, Code A) and ID 2 (MID 1, Code A1)
		/// give "A …" then "     A1 …". Rows whose MID names no existing row are never listed.
		/// </summary>
		private void FillCurrentLevel(string ID)
		{
			if (ID == "0")
			{
				for (int i = 0; i < ds.ThemeTable.Rows.Count; i++)
				{
					if (ds.ThemeTable.Rows[i]["MID"] == DBNull.Value || ds.ThemeTable.Rows[i]["MID"].ToString() == "" || ds.ThemeTable.Rows[i]["MID"].ToString() == "0")
					{
						comboBox_CurrentProjectTheme.Items.Add(ds.ThemeTable.Rows[i]["Code"].ToString() + " " + ds.ThemeTable.Rows[i]["Description"].ToString());
						comboBox_CurrentProjectThemeCode.Items.Add(ds.ThemeTable.Rows[i]["Code"].ToString());
						FillCurrentLevel(ds.ThemeTable.Rows[i]["ID"].ToString());
					}
				}
			}
			else
			{
				for (int i = 0; i < ds.ThemeTable.Rows.Count; i++)
				{
					if (ds.ThemeTable.Rows[i]["MID"] != DBNull.Value && ds.ThemeTable.Rows[i]["MID"].ToString() != "" && ds.ThemeTable.Rows[i]["MID"].ToString() == ID)
					{
						// All non-root rows get the same five-space indent, whatever their depth.
						comboBox_CurrentProjectTheme.Items.Add("     " + ds.ThemeTable.Rows[i]["Code"].ToString() + " " + ds.ThemeTable.Rows[i]["Description"].ToString());
						comboBox_CurrentProjectThemeCode.Items.Add(ds.ThemeTable.Rows[i]["Code"].ToString());
						FillCurrentLevel(ds.ThemeTable.Rows[i]["ID"].ToString());
					}
				}
			}
		}

		private void comboBox_CurrentProjectTheme_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Keeps the hidden code combo on the same row, so GoLastStage can read the chosen code
			// from its Text.
			comboBox_CurrentProjectThemeCode.SelectedIndex = comboBox_CurrentProjectTheme.SelectedIndex;
		}
	}
}
