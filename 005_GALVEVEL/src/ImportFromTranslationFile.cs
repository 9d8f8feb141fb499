/*
 * Loads the project's original segments, imports a translated document and lines up the translated
 * strings against the originals row by row, so the user can correct the alignment and write it
 * back. The constructor calls InitGrid, which fills `sentences` (one Pair per tree node) and binds
 * it to the grid. The import button runs ImportFileData, the matching Import_* filter, then
 * ShowTranslation, which fills TranslatedSentence in order, and then Analize_1, which sets Err;
 * CellFormatting colours rows from Err. Join, cut and delete (buttons or keys) edit `sentences` in
 * place and rerun Analize_1, and the import-to-project button copies translations back into the
 * tree by position. The fields `idx` and `progress` carry state between the import steps, and
 * `progress` exists only while an import runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using LocalizationEngine;
using WeifenLuo.WinFormsUI;


namespace GALVEVEL
{
	public class ImportFromTranslationFile : DockContent
	{
		#region Definitions

		/// <summary>
		/// One grid row, bound to the columns through their DataPropertyName. ID is the key the
		/// edit operations use to find a row in `sentences`, and Err is 1 for a flagged row and 0
		/// otherwise.
		/// </summary>
		[Serializable]
		public class Pair
		{
			private int id;

			public int ID
			{
				get { return id; }
				set { id = value; }
			}

			private int err;

			public int Err
			{
				get { return err; }
				set { err = value; }
			}

			private string _OriginalSentence = "";

			public string OriginalSentence
			{
				get { return this._OriginalSentence; }
				set { this._OriginalSentence = value; }
			}

			private string _TranslatedSentence = "";

			public string TranslatedSentence
			{
				get { return this._TranslatedSentence; }
				set { this._TranslatedSentence = value; }
			}
		}

		/// <summary>
		/// Result of the split dialog, read back from the dialog's Tag in cutCells.
		/// </summary>
		public class SplittedSentence
		{
			public string FirstPart = "";
			public string SecondPart = "";
		}
		#endregion
		private System.ComponentModel.IContainer components;

		private Label label1;
		private Label label2;
		private ToolStrip toolStrip2;
		private ToolStripButton toolStripButton_Join;
		private ToolStripButton toolStripButton_Cut;
		private ToolStripButton cmdDeleteCells;
		private ToolStripSeparator toolStripSeparator3;
		private DataGridView grid_data;
		private DataGridViewTextBoxColumn OriginalSentence;
		private DataGridViewTextBoxColumn TranslatedSentence;
		private DataGridViewTextBoxColumn Err;
		private DataGridViewTextBoxColumn ID;
		private Label label3;
		private ToolStripButton toolStripButton_ImportTranslation;
		private OpenFileDialog openFileDialog1;
		private ToolStripButton toolStripButton_ImportToProject;

		private bool bEditing = false;
		/// <summary>
		/// The list bound as the grid's DataSource. Every edit changes this list directly, and its
		/// order follows the order of the tree nodes it was loaded from.
		/// </summary>
		private List<Pair> sentences = new List<Pair>();

		/// <summary>
		/// Matches e-mail addresses; Analize_1 flags a row whose original and translation do not
		/// contain the same addresses.
		/// </summary>
		public Regex EMailRegex = new Regex(@"([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" + @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})", RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
		/// <summary>
		/// Matches protocol-prefixed web addresses, used in the same comparison as the e-mail
		/// pattern.
		/// </summary>
		public Regex WebHttpRegex = new Regex(@"(?<Protocol>\w+):\/\/(?<Domain>[\w@][\w.:@]+)\/?[\w\.?=%&=\-@/$,]*", RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        /// <summary>
        /// Matches each run of digits, so "page 12 of 3" yields "12" and "3".
        /// </summary>
        public Regex NumbersRegex = new Regex(@"\d+", RegexOptions.Compiled | RegexOptions.Multiline);

		string[] originals = null;
		/// <summary>
		/// Created per import in ImportFileData and set back to null afterwards. Import_* and
		/// ShowTranslation dereference it without a check, while Analize_1 tests for null because
		/// the edit operations also call it.
		/// </summary>
		ProgressForm progress = null;

		/// <summary>
		/// Working folder handed to the filters; it is emptied before and deleted after each
		/// import.
		/// </summary>
		string tempDirectory = Application.StartupPath + @"\temp\";

		/// <summary>
		/// Read cursor into the cleaned translation list for GetNextTranslation; ShowTranslation
		/// resets it to 0.
		/// </summary>
		int idx = 0;
		int translationsCount = 0;

		bool ctrlPressed = false;
		/// <summary>
		/// Set on a Shift key-down and cleared on key-up, so Shift+Insert splits while Insert alone
		/// joins.
		/// </summary>
		bool shiftPressed = false;

		public ImportFromTranslationFile()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			LE.Localize(this);

			// Publishes this instance through a static field of CommonPlugin.
			CommonPlugin.importFromTranslationFile = this;

			// The dialog filter is built from the plugin's list of supported file types.
			this.openFileDialog1.Filter = CommonPlugin.LoadFileExtentions();
			InitGrid();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportFromTranslationFile));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.label2 = new System.Windows.Forms.Label();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.grid_data = new System.Windows.Forms.DataGridView();
			this.label3 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.OriginalSentence = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TranslatedSentence = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Err = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.toolStripButton_Join = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Cut = new System.Windows.Forms.ToolStripButton();
			this.cmdDeleteCells = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_ImportTranslation = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_ImportToProject = new System.Windows.Forms.ToolStripButton();
			this.label1 = new System.Windows.Forms.Label();
			this.toolStrip2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid_data)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(12, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(909, 70);
			this.label2.TabIndex = 4;
			this.label2.Text = resources.GetString("label2.Text");
			// 
			// toolStrip2
			// 
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButton_Join,
				this.toolStripButton_Cut,
				this.cmdDeleteCells,
				this.toolStripSeparator3,
				this.toolStripButton_ImportTranslation,
				this.toolStripButton_ImportToProject});
			this.toolStrip2.Location = new System.Drawing.Point(0, 115);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(954, 25);
			this.toolStrip2.TabIndex = 5;
			this.toolStrip2.Text = "toolStrip2";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// grid_data
			// 
			this.grid_data.AllowUserToAddRows = false;
			this.grid_data.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.grid_data.BackgroundColor = System.Drawing.Color.Beige;
			this.grid_data.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid_data.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.OriginalSentence,
				this.TranslatedSentence,
				this.Err,
				this.ID});
			this.grid_data.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid_data.Location = new System.Drawing.Point(0, 140);
			this.grid_data.Name = "grid_data";
			this.grid_data.RowHeadersVisible = false;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.grid_data.RowsDefaultCellStyle = dataGridViewCellStyle1;
			this.grid_data.Size = new System.Drawing.Size(954, 484);
			this.grid_data.TabIndex = 6;
			this.grid_data.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_data_CellFormatting);
			this.grid_data.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_data_KeyDown);
			this.grid_data.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grid_data_KeyUp);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.SteelBlue;
			this.label3.Dock = System.Windows.Forms.DockStyle.Top;
			this.label3.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.label3.Location = new System.Drawing.Point(0, 92);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(954, 23);
			this.label3.TabIndex = 7;
			this.label3.Text = "Список оригинальных предложений из проекта и импортированные переводы";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Title = "Импортировать документ";
			// 
			// OriginalSentence
			// 
			this.OriginalSentence.DataPropertyName = "OriginalSentence";
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.OriginalSentence.DefaultCellStyle = dataGridViewCellStyle2;
			this.OriginalSentence.HeaderText = "Оригинал";
			this.OriginalSentence.Name = "OriginalSentence";
			this.OriginalSentence.ReadOnly = true;
			this.OriginalSentence.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.OriginalSentence.Width = 545;
			// 
			// TranslatedSentence
			// 
			this.TranslatedSentence.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.TranslatedSentence.DataPropertyName = "TranslatedSentence";
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.TranslatedSentence.DefaultCellStyle = dataGridViewCellStyle3;
			this.TranslatedSentence.HeaderText = "Перевод";
			this.TranslatedSentence.Name = "TranslatedSentence";
			this.TranslatedSentence.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Err
			// 
			this.Err.DataPropertyName = "Err";
			this.Err.HeaderText = "Err";
			this.Err.Name = "Err";
			this.Err.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Err.Visible = false;
			this.Err.Width = 27;
			// 
			// ID
			// 
			this.ID.DataPropertyName = "ID";
			this.ID.HeaderText = "ID";
			this.ID.Name = "ID";
			this.ID.Visible = false;
			this.ID.Width = 44;
			// 
			// toolStripButton_Join
			// 
			this.toolStripButton_Join.Enabled = false;
			this.toolStripButton_Join.Image = Properties.Resources.arrow_up_16;
			this.toolStripButton_Join.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_Join.Name = "toolStripButton_Join";
			this.toolStripButton_Join.Size = new System.Drawing.Size(70, 22);
			this.toolStripButton_Join.Text = "Склеить";
			this.toolStripButton_Join.ToolTipText = "Склеить ячейки";
			this.toolStripButton_Join.Click += new System.EventHandler(this.toolStripButton_Join_Click);
			// 
			// toolStripButton_Cut
			// 
			this.toolStripButton_Cut.Enabled = false;
			this.toolStripButton_Cut.Image = Properties.Resources.CUT_16;
			this.toolStripButton_Cut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_Cut.Name = "toolStripButton_Cut";
			this.toolStripButton_Cut.Size = new System.Drawing.Size(79, 22);
			this.toolStripButton_Cut.Text = "Разрезать";
			this.toolStripButton_Cut.ToolTipText = "Разрезать ячейку";
			this.toolStripButton_Cut.Click += new System.EventHandler(this.toolStripButton_Cut_Click);
			// 
			// cmdDeleteCells
			// 
			this.cmdDeleteCells.Enabled = false;
			this.cmdDeleteCells.Image = Properties.Resources.delete_16;
			this.cmdDeleteCells.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdDeleteCells.Name = "cmdDeleteCells";
			this.cmdDeleteCells.Size = new System.Drawing.Size(71, 22);
			this.cmdDeleteCells.Text = "Удалить";
			this.cmdDeleteCells.Click += new System.EventHandler(this.cmdDeleteCells_Click);
			// 
			// toolStripButton_ImportTranslation
			// 
			this.toolStripButton_ImportTranslation.Image = Properties.Resources.arrow_down_16;
			this.toolStripButton_ImportTranslation.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_ImportTranslation.Name = "toolStripButton_ImportTranslation";
			this.toolStripButton_ImportTranslation.Size = new System.Drawing.Size(152, 22);
			this.toolStripButton_ImportTranslation.Text = "Импортировать перевод";
			this.toolStripButton_ImportTranslation.Click += new System.EventHandler(this.toolStripButton_ImportTranslation_Click);
			// 
			// toolStripButton_ImportToProject
			// 
			this.toolStripButton_ImportToProject.Enabled = false;
			this.toolStripButton_ImportToProject.Image = Properties.Resources.Paste16;
			this.toolStripButton_ImportToProject.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_ImportToProject.Name = "toolStripButton_ImportToProject";
			this.toolStripButton_ImportToProject.Size = new System.Drawing.Size(156, 22);
			this.toolStripButton_ImportToProject.Text = "Внести перевод в проект";
			this.toolStripButton_ImportToProject.Click += new System.EventHandler(this.toolStripButton_ImportToProject_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label1.Image = Properties.Resources.arrow_down_32;
			this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(954, 92);
			this.label1.TabIndex = 3;
			this.label1.Text = "Импорт из файла перевода";
			// 
			// ImportFromTranslationFile
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(954, 624);
			this.Controls.Add(this.grid_data);
			this.Controls.Add(this.toolStrip2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "ImportFromTranslationFile";
			this.TabText = "ImportFromTranslationFile";
			this.Text = "ImportFromTranslationFile";
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid_data)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void InitGrid()
		{
			// Binding a temporary empty list before assigning `sentences` makes the grid drop its
			// old binding and then reread every Pair from the list.
			this.grid_data.DataSource = new List<Pair>();
			Application.DoEvents();
			LoadOriginalSentences();
			this.grid_data.DataSource = this.sentences;
		}

		private void RebindData()
		{
			this.grid_data.DataSource = new List<Pair>();
			Application.DoEvents();
			this.grid_data.DataSource = this.sentences;
		}
	
		/// <summary>
		/// Takes column 0 of each top-level node of sectionsList as the original text. IDs start at
		/// 0 and follow node order, and translations start empty.
		/// </summary>
		private void LoadOriginalSentences()
		{
			int ID = 0;
			sentences.Clear();
			foreach(TreeListNode node in CommonPlugin.myMTForm.sectionsList.Nodes)
			{
				object sentence = node.GetValue(0);
				Pair pair = new Pair();
				pair.OriginalSentence = sentence.ToString();
				pair.ID = ID++;
				pair.TranslatedSentence = "";
				sentences.Add(pair);
			}
		}

		/// <summary>
		/// Prepares the temp folder, runs the chosen import and removes the folder again. After any
		/// dialog that is not cancelled, it enables the edit and import-to-project buttons, whether
		/// or not rows were filled.
		/// </summary>
		private void toolStripButton_ImportTranslation_Click(object sender, EventArgs e)
		{
			if(Directory.Exists(this.tempDirectory))
			{
				try
				{
					// The folder is emptied by deleting and recreating it; any exception from
					// either call is swallowed.
					Directory.Delete(this.tempDirectory, true);
					Directory.CreateDirectory(this.tempDirectory);
				}
				catch
				{
				}

			}
			else
			{
				Directory.CreateDirectory(this.tempDirectory);
			}

			if(this.openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			this.ImportFileData(this.openFileDialog1.FileName);

			if(Directory.Exists(this.tempDirectory))
			{
				try
				{
					Directory.Delete(this.tempDirectory, true);
				}
				catch
				{

				}
			}

			this.toolStripButton_ImportToProject.Enabled = 
				this.toolStripButton_Cut.Enabled = 
				this.toolStripButton_Join.Enabled =
				this.cmdDeleteCells.Enabled =
				true;

		}

		private void ImportFileData(string txtFileToImport)
		{
			// The extension is taken without its dot and in lower case, so " Report.DOCX" becomes
			// "docx".
			string file_extention = Path.GetExtension(txtFileToImport.Trim()).Replace(".", "").ToLower();

			FilterItem fItem = null;

			// The first filter item whose extension list contains the extension wins. If none
			// matches, the method does nothing and shows no message.
			for(int z = 0; z < CommonPlugin.FilesFilterItems.Count; z++)
			{
				if(CommonPlugin.FilesFilterItems[z].Files_extensions.Contains(file_extention))
				{
					fItem = CommonPlugin.FilesFilterItems[z];
					break;
				}
			}

			if(fItem != null)
			{
				// The progress form is shown before the filter runs because the filter
				// constructors receive its label and progress bar.
				progress = new ProgressForm();
				progress.Show(); Application.DoEvents();
				// A use_filter value other than the two listed skips ShowTranslation but still
				// runs Analize_1.
				switch(fItem.use_filter)
				{
					case "openxml":
						ShowTranslation(this.Import_openxml(fItem.filterFileParams, 
							txtFileToImport));
						break;
					case "opendocument":
						ShowTranslation(this.Import_opendocument(fItem.filterFileParams, txtFileToImport));
						break;
				}
                Analize_1();
				progress.Close();
				progress = null;
			}
		}
		private List<string> Import_openxml(List<FilterFileParams> fileParams, string txtFileToImport)
		{
			// The filter receives the file, the temp folder, its parameters and the progress
			// controls; ImportFile returns the document's text segments.
			Filter_openxml of = new Filter_openxml(txtFileToImport, this.tempDirectory, fileParams, progress.lblStatus, progress.progressBar1);

			of.Translator = "";
			of.originalLanguage = LanguagePairs.OriginalTargetLanguage;
			of.translationLanguage = LanguagePairs.OriginalTargetLanguage;

			List<string> list = of.ImportFile();

			return list;
		}

		private List<string> Import_opendocument(List<FilterFileParams> fileParams, string txtFileToImport)
		{
			Filter_opendocument of = new Filter_opendocument(txtFileToImport, this.tempDirectory, fileParams, progress.lblStatus, progress.progressBar1);

			of.Translator = "";
			of.originalLanguage = LanguagePairs.OriginalTargetLanguage;
			of.translationLanguage = LanguagePairs.OriginalTargetLanguage;

			List<string> list = of.ImportFile();

			return list;
		}

		private void ShowTranslation(List<string> translation)
		{
			// On a null or empty result it shows a message and leaves the earlier translations in
			// place.
			if(translation == null || translation.Count == 0)
			{
				MessageBox.Show
					(LE.str("error_reading_info"), LE.str("mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			FiltersPostEvents fPost = new FiltersPostEvents();
			// The raw segments are passed through FiltersPostEvents before alignment, and all
			// later steps use the cleaned list.
			List<string> cleaned_translation = fPost.AnalizeAndGet(translation, progress.progressBar1, progress.lblStatus);

			int trCount = cleaned_translation.Count;

			this.translationsCount = trCount;

			idx = 0;

			// Alignment is by position: row z gets the next non-blank string. For 4 rows and the
			// cleaned list ["A","","B"], trCount is 3, rows 0 to 2 receive "A", "B" and "", and
			// row 3 keeps "".
			for(int z = 0; z < sentences.Count; z++)
			{
				sentences[z].TranslatedSentence = "";

				if(z < trCount)
				{
					sentences[z].TranslatedSentence = GetNextTranslation(cleaned_translation);
				}
			}

			string nextTranslation = "";
			// if we are at the end
			while((nextTranslation = GetNextTranslation(cleaned_translation)) != "")
			{
				sentences[sentences.Count - 1].TranslatedSentence = sentences[sentences.Count - 1].TranslatedSentence + " " + nextTranslation;
			}

			RebindData();
		}
	
		/// <summary>
		/// Moves idx past entries that are empty or whitespace and returns the first other entry
		/// untrimmed, or "" when the list is used up. idx is left just after the returned entry.
		/// </summary>
		private string GetNextTranslation(List<string> translation)
		{
			string translationSentence = "";
			bool bFound = false;
			while((this.idx < translation.Count) && !bFound)
			{
				if(translation[this.idx++].Trim() != "")
				{
					bFound = true;
				}
			}

			if(bFound)
			{
				translationSentence = translation[this.idx - 1];
			}

			return translationSentence;
		}

		/// <summary>
		/// Sets Err per row. It is 0 when both texts are equal ignoring case and outer whitespace,
		/// and 1 when exactly one side is blank. Otherwise the row is checked for e-mails, then web
		/// addresses, then numbers, stopping at the first mismatch. For example, "Call 555 now"
		/// against "Appelez 556" gives {555} and {556}, so Err is 1.
		/// </summary>
		private void Analize_1()
		{
            if (progress != null)
            {
                progress.lblStatus.Text = LE.str("text_analizing");
            }

			// Pumping messages lets the progress label repaint during the loop.
			Application.DoEvents();
			for(int z = 0; z < sentences.Count; z++)
			{
				if(sentences[z].OriginalSentence.ToLower().Trim() == sentences[z].TranslatedSentence.ToLower().Trim())
				{
					sentences[z].Err = 0;
				}
				else if(sentences[z].OriginalSentence.ToLower().Trim() == "" && 
					sentences[z].TranslatedSentence.ToLower().Trim() != "" ||
					sentences[z].OriginalSentence.ToLower().Trim() != "" && 
					sentences[z].TranslatedSentence.ToLower().Trim() == "")
				{
					sentences[z].Err = 1;
				}
				else
				{
					MatchCollection originalMatches = EMailRegex.Matches(sentences[z].OriginalSentence);
					MatchCollection translationMatches = EMailRegex.Matches(sentences[z].TranslatedSentence);
					if(!CompareMatches(originalMatches, translationMatches))
					{
						sentences[z].Err = 1;
						continue;
					}
					else
					{
						sentences[z].Err = 0;
					}

					originalMatches = WebHttpRegex.Matches(sentences[z].OriginalSentence);
					translationMatches = WebHttpRegex.Matches(sentences[z].TranslatedSentence);
					if(!CompareMatches(originalMatches, translationMatches))
					{
						sentences[z].Err = 1;
						continue;
					}
					else
					{
						sentences[z].Err = 0;
					}

					originalMatches = NumbersRegex.Matches(sentences[z].OriginalSentence);
					translationMatches = NumbersRegex.Matches(sentences[z].TranslatedSentence);
					if(!CompareMatches(originalMatches, translationMatches))
					{
						sentences[z].Err = 1;
						continue;
					}
					else
					{
						sentences[z].Err = 0;
					}
                    // The status text is updated only for rows that reach the regex checks.
                    if (progress != null)
                    {
                        progress.lblStatus.Text = LE.str("text_analizing") + z.ToString()
                            + " " + LE.str("sentences_processed");
                    }
					Application.DoEvents();
				}
			}
            if (progress != null)
            {
                progress.lblStatus.Text = LE.str("ready") + ".";
            }            
		}
		
		/// <summary>
		/// Returns true when both collections are empty and false when their counts differ.
		/// Otherwise every value on each side must occur somewhere on the other side. Occurrences
		/// are not counted, so ["1","1","2"] against ["1","2","2"] passes.
		/// </summary>
		private bool CompareMatches(MatchCollection OriginalMatches, 
			MatchCollection TranslationMatches)
		{
			//если ничего не найдено на начале и на конце 
			//это нормально
			if(OriginalMatches.Count == 0 && 
				TranslationMatches.Count == 0)
			{
				return true;
			}
			else
			{
				if(OriginalMatches.Count != 
					TranslationMatches.Count)
				{
					return false;
				}
				else
				{
					List<string> OriginalList = new List<string>();
					List<string> TranslatedList = new List<string>();

					int z;
					for(z = 0; z < OriginalMatches.Count; z++)
					{
						OriginalList.Add(OriginalMatches[z].Value);
					}
					for(z = 0; z < TranslationMatches.Count; z++)
					{
						TranslatedList.Add(TranslationMatches[z].Value);
					}

					for(z = 0; z < OriginalList.Count; z++)
					{
						if(!TranslatedList.Contains(OriginalList[z]))
						{
							return false;
						}
					}
					for(z = 0; z < TranslatedList.Count; z++)
					{
						if(!OriginalList.Contains(TranslatedList[z]))
						{
							return false;
						}
					}

					return true;
				}
			}
		}

		/// <summary>
		/// Paints the row Wheat when Err is 1 and white otherwise. A null Err cell leaves the style
		/// unchanged, and the cast expects the boxed int from Pair.Err.
		/// </summary>
		private void grid_data_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			int rowIndex = e.RowIndex;
			DataGridViewRow row = this.grid_data.Rows[rowIndex];

			if(row.Cells["Err"].Value == null)
			{
				return;
			}
			int err = (int)row.Cells["Err"].Value;

			if(err == 1)
			{
				row.DefaultCellStyle.BackColor = Color.Wheat;
			}
			else
			{
				row.DefaultCellStyle.BackColor = Color.White;
			}
		}

		/// <summary>
		/// Gathers the distinct IDs of rows with a selected cell and which column was selected,
		/// then shifts out those cells in one column and reanalyses. It then switches
		/// AutoSizeRowsMode between two values so row heights are recomputed for the changed text.
		/// </summary>
		private void deleteCells()
		{
			if(this.grid_data.Rows.Count == 0)
			{
				return;
			}
			this.bEditing = true;

			bool bCol_1 = false;
			bool bCol_2 = false;
			bool Col1_Col2 = false;

			List<int> IDs = new List<int>();

			this.grid_data.SuspendLayout();
			for(int z = 0; z < this.grid_data.SelectedCells.Count; z++)
			{
				if(this.grid_data["ID", 
					this.grid_data.SelectedCells[z].RowIndex].Value != null)
				{
					if(this.grid_data.SelectedCells[z].OwningColumn.Name == "OriginalSentence")
					{
						bCol_1 = true;
					}
					else if(this.grid_data.SelectedCells[z].OwningColumn.Name == "TranslatedSentence")
					{
						bCol_2 = true;
					}

					// The ID is parsed from the hidden ID cell's text.
					int id = int.Parse(this.grid_data["ID", this.grid_data.SelectedCells[z].RowIndex].Value.ToString());
					if(!IDs.Contains(id))
					{
						IDs.Add(id);
					}
				}
			}
			bCol_1 = false;
			Col1_Col2 = bCol_1 && bCol_2;

			if(Col1_Col2)
			{
				// Sorting puts the smallest ID first, which DeleteParts uses as the start of the
				// block.
				IDs.Sort();
				DeleteParts(IDs, true, false);
				DeleteParts(IDs, false, true);
			}
			else
			{
				IDs.Sort();
				DeleteParts(IDs, bCol_1, bCol_2);
			}

			Analize_1();

			if(this.grid_data.AutoSizeRowsMode == DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders)
			{
				this.grid_data.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			}
			else
			{
				this.grid_data.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
			}

			this.grid_data.ResumeLayout();
		}

		/// <summary>
		/// Removes a block of cells from one column by moving later text up; the rows themselves
		/// stay. The block begins at the row holding IDs[0] and is IDs.Count rows long. For
		/// translations [a,b,c,d,e] and IDs {1,2}, the result is [a,d,e,"",""]. When neither flag
		/// is set, nothing changes.
		/// </summary>
		private void DeleteParts(List<int> IDs, bool bCol_1, bool bCol_2)
		{
			// Requires a non-empty IDs list.
			int startID = IDs[0];
			int stopID = IDs[IDs.Count - 1];

			int i;
			int startIndex = -1;
			for(i = 0; i < sentences.Count; i++)
			{
				if(sentences[i].ID == startID)
				{
					startIndex = i;
					break;
				}
			}

			if(startIndex == -1)
			{
				return;
			}
			// количество удаляемых строк
			int deletedCount = IDs.Count;

			int j;
			// Copies each text from deletedCount rows below into the current target row, walking
			// down to the end of the list.
			for(j = startIndex + deletedCount; j < sentences.Count; j++)
			{
				if(bCol_1)
				{
					sentences[startIndex].OriginalSentence = sentences[j].OriginalSentence;
				}
				else if(bCol_2)
				{
					sentences[startIndex].TranslatedSentence = sentences[j].TranslatedSentence;
				}
				startIndex++;
			}
			// The last deletedCount rows are blanked in the chosen column, because their text has
			// already moved up.
			for(j = 0; j < deletedCount; j++)
			{
				if(bCol_1)
				{
					sentences[sentences.Count - j - 1].OriginalSentence = "";
				}
				else if(bCol_2)
				{
					sentences[sentences.Count - j - 1].TranslatedSentence = "";
				}
			}
		}
		
		private void cmdDeleteCells_Click(object sender, EventArgs e)
		{
			deleteCells();
		}

		/// <summary>
		/// Joins the texts of two or more selected rows into the first of them, then deletes the
		/// others through DeleteParts so that later cells move up to fill the gap.
		/// </summary>
		private void concateCells()
		{
			if(this.grid_data.Rows.Count == 0)
			{
				return;
			}
			this.bEditing = true;

			bool bCol_1 = false;
			bool bCol_2 = false;
			bool Col1_Col2 = false;

			List<int> IDs = new List<int>();

			this.grid_data.SuspendLayout();
			for(int z = 0; z < this.grid_data.SelectedCells.Count; z++)
			{
				if(this.grid_data["ID", 
					this.grid_data.SelectedCells[z].RowIndex].Value != null)
				{
					if(this.grid_data.SelectedCells[z].OwningColumn.Name == "OriginalSentence")
					{
						bCol_1 = true;
					}
					else if(this.grid_data.SelectedCells[z].OwningColumn.Name == "TranslatedSentence")
					{
					    bCol_2 = true;
					}

					int id = int.Parse(this.grid_data["ID", this.grid_data.SelectedCells[z].RowIndex].Value.ToString());
					if(!IDs.Contains(id))
					{
						IDs.Add(id);
					}
				}
			
			}
			// A selection in a single row has nothing to join.
			if(IDs.Count <= 1)
			{
				this.grid_data.ResumeLayout();
				return;
			}
			
			//выбрали ячейки в одном из столбцов
			//если выбрали строки и в другом едином столбце

			bCol_1 = false;
			Col1_Col2 = bCol_1 && bCol_2;

			//выбрали строки в обоих столбцах
			
			if(Col1_Col2)
			{
				IDs.Sort();
				ConcateParts(IDs, true, false);
				ConcateParts(IDs, false, true);

				// After the merge, removing the smallest ID leaves exactly the rows whose text now
				// lives in the first row, and these are then deleted.
				IDs.Remove(IDs[0]);
				DeleteParts(IDs, true, false);
				DeleteParts(IDs, false, true);
			}
			else
			{
				IDs.Sort();
				ConcateParts(IDs, bCol_1, bCol_2);
				IDs.Remove(IDs[0]);
				DeleteParts(IDs, bCol_1, bCol_2);
			}

			Analize_1();

			if(this.grid_data.AutoSizeRowsMode == DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders)
			{
				this.grid_data.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			}
			else
			{
				this.grid_data.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
			}

			this.grid_data.ResumeLayout();
		}

		/// <summary>
		/// Appends to the start row, separated by spaces, the texts of the IDs.Count-1 rows
		/// directly below it, taken by position rather than by the listed IDs. For translations
		/// [a,b,c] and IDs {0,1,2}, row 0 becomes "a b c".
		/// </summary>
		private void ConcateParts(List<int> IDs, bool bCol_1, bool bCol_2)
		{
			int startID = IDs[0];
			int stopID = IDs[IDs.Count - 1];

			int i;
			int startIndex = -1;
			for(i = 0; i < sentences.Count; i++)
			{
				if(sentences[i].ID == startID)
				{
					startIndex = i;
					break;
				}
			}

			if(startIndex == -1)
			{
				return;
			}
		
			int j;
			for(j = 1; j < IDs.Count; j++)
			{
				if(bCol_1)
				{
					sentences[startIndex].OriginalSentence = sentences[startIndex].OriginalSentence + " " + sentences[startIndex + j].OriginalSentence;
				}
				else if(bCol_2)
				{
					sentences[startIndex].TranslatedSentence = sentences[startIndex].TranslatedSentence + " " + sentences[startIndex + j].TranslatedSentence;
				}
			}
		}
		
		private void toolStripButton_Join_Click(object sender, EventArgs e)
		{
			this.concateCells();
		}

		/// <summary>
		/// Runs only when the selected cells lie in a single row of one text column. It opens the
		/// split dialog on that cell's text and applies the two parts it returns.
		/// </summary>
		private void cutCells()
		{
			if(this.grid_data.Rows.Count == 0)
			{
				return;
			}
			this.bEditing = true;

			bool bCol_1 = false;
			bool bCol_2 = false;

			List<int> IDs = new List<int>();

			this.grid_data.SuspendLayout();
			for(int z = 0; z < this.grid_data.SelectedCells.Count; z++)
			{
				if(this.grid_data["ID", 
					this.grid_data.SelectedCells[z].RowIndex].Value != null)
				{
					if(this.grid_data.SelectedCells[z].OwningColumn.Name == "OriginalSentence")
					{
						bCol_1 = true;
					}
					else if(this.grid_data.SelectedCells[z].OwningColumn.Name == "TranslatedSentence")
					{
						bCol_2 = true;
					}

					int id = int.Parse(this.grid_data["ID", this.grid_data.SelectedCells[z].RowIndex].Value.ToString());
					if(!IDs.Contains(id))
					{
						IDs.Add(id);
					}
				}
			}
			bCol_1 = false;

			// выбрано более чем в одну строку
			// выделено в обоих столбцах
			// не выделено
			if(IDs.Count > 1 || (bCol_1 && bCol_2 != false) || (!bCol_1 && !bCol_2))
			{
				this.grid_data.ResumeLayout();
				return;
			}

			// Maps the selected ID to its list index and takes that cell's text.
			int index = -1;
			string cellText = "";
			for(int j = 0; j < sentences.Count; j++)
			{
				if(sentences[j].ID == IDs[0])
				{
					index = j;
					cellText = bCol_1 ? sentences[j].OriginalSentence : sentences[j].TranslatedSentence;
					break;
				}
			}

			if(index == -1)
			{
				this.grid_data.ResumeLayout();
				return;
			}

			SplittedSentence ss = null;

			SplitSections_1 form1 = new SplitSections_1(cellText);
			using(form1)
			{
				form1.ShowDialog();
				// ss stays null when the dialog leaves Tag unset or sets it to something other
				// than a SplittedSentence, and the method then returns without changes.
				ss = form1.Tag as SplittedSentence;
			}

			if(ss == null)
			{
				this.grid_data.ResumeLayout();
				return;
			}

			this.SplitSentenceInGrid(index, bCol_1, bCol_2, ss);

			Analize_1();

			if(this.grid_data.AutoSizeRowsMode == 
				DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders)
			{
				this.grid_data.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			}
			else
			{
				this.grid_data.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
			}

			this.grid_data.ResumeLayout();
		}
		
		/// <summary>
		/// Returns the largest ID plus one. IDs {0,1,2} give 3, and an empty list gives 1.
		/// </summary>
		private int GetNewSentenceID()
		{
			int maxID = 0;
			for(int j = 0; j < this.sentences.Count; j++)
			{
				if(this.sentences[j].ID > maxID)
				{
					maxID = this.sentences[j].ID;
				}
			}
			return maxID + 1;
		}

		/// <summary>
		/// Appends a blank Pair to make room, puts FirstPart in the chosen row and then pushes that
		/// column down by one row from the next row onward. For translations [a,b,c] split at row 0
		/// into a1 and a2, the column becomes [a1,a2,b,c], and the new row's other column stays "".
		/// </summary>
		private void SplitSentenceInGrid(int startSentence, 
			bool bCol_1, bool bCol_2, 
			SplittedSentence splittedSentence)
		{
			Pair pair = new Pair();
			pair.OriginalSentence = pair.TranslatedSentence = "";
			pair.ID = GetNewSentenceID();
			this.sentences.Add(pair);

			if(bCol_1)
			{
				sentences[startSentence].OriginalSentence = splittedSentence.FirstPart;
			}
			if(bCol_2)
			{
				sentences[startSentence].TranslatedSentence = splittedSentence.FirstPart;
			}

			string nextSentence = splittedSentence.SecondPart;

			int j;
			// Each step stores the incoming text and carries the displaced text to the next row,
			// so the old last text lands in the appended row.
			for(j = startSentence + 1; j < sentences.Count; j++)
			{
				if(bCol_1)
				{
					string temp = sentences[j].OriginalSentence;
					sentences[j].OriginalSentence = nextSentence;
					nextSentence = temp;
				}
				else if(bCol_2)
				{
					string temp = sentences[j].TranslatedSentence;
					sentences[j].TranslatedSentence = nextSentence;
					nextSentence = temp;
				}
			}
		}

		private void toolStripButton_Cut_Click(object sender, EventArgs e)
		{
			this.cutCells();
		}

		/// <summary>
		/// Delete removes the selected cells, Insert joins them and Shift+Insert splits. Any
		/// exception from these operations is swallowed.
		/// </summary>
		private void grid_data_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if(e.KeyCode == Keys.Delete)
				{
					deleteCells();
				}
				else if(e.KeyCode == Keys.ShiftKey)
				{
					shiftPressed = true;
				}
				else if(e.KeyCode == Keys.Insert)
				{
					//Cut
					if(shiftPressed)
					{
						// Cleared after a split, so the next Insert joins unless another Shift
						// key-down is seen first.
						shiftPressed = false;
						cutCells();
					}
						//Join
					else
					{
						concateCells();
					}
				}
			}
			catch
			{
			}
		}

		private void grid_data_KeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.ShiftKey)
			{
				shiftPressed = false;
			}
		}

		/// <summary>
		/// After confirmation, writes the translations back by position: node k gets
		/// sentences[k].TranslatedSentence in column 2, and nodes beyond the list get "". List rows
		/// beyond the node count are not written.
		/// </summary>
		private void toolStripButton_ImportToProject_Click(object sender, EventArgs e)
		{
			if(MessageBox.Show(LE.str("sure_replace_translation"), LE.str("mess"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			// This local idx is separate from the import cursor field of the same name.
			int idx = 0;
			int Count = this.sentences.Count;
			foreach(TreeListNode node in CommonPlugin.myMTForm.sectionsList.Nodes)
			{
				object transl = idx < Count ? this.sentences[idx++].TranslatedSentence : "";
				node.SetValue(2, transl);
			}
			MessageBox.Show(LE.str("translation_replaced"), LE.str("mess"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}		
	}
}
