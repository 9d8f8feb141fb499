/*
 * Binds two grids to two tables that are kept in separate SQLite stores. The constructor fills the
 * library table through its own adapter and sets column defaults. The copy buttons only add rows
 * to the in-memory tables, and Save writes both tables back. The project table and its adapter
 * live in CommonPlugin and are shared with the code that loads and applies templates, and the form
 * registers itself there as CommonPlugin.regex. Save must first end grid edits, then number new
 * project rows from CommonPlugin.MaxRegexRowID, and only then update, so that every added project
 * row carries an ID when it is written.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;

namespace GALVEVEL
{
    /// <summary>
    /// Editor of the substitution templates. The upper grid holds the project's templates
    /// (CommonPlugin.regex_ds, table user_regex), the lower one the template library shared by all
    /// projects (RegExTable in ..\RegEx\RegEx.db through CommonPlugin.RegExConnection). Templates
    /// are copied between the two with the tool buttons; saving writes both and rebuilds the
    /// templates the translation applies. Flags are 0/1: UseCurrent, WholeWords, NotIgnoreCase,
    /// UseWhildCards, UseRegEx.
    /// </summary>
    public class RegExForm : DockContent
    {
        /// <summary>
        /// Library rows, which are filled and written back only through library_da.
        /// </summary>
        private DataTable library = new DataTable();
        private SQLiteDataAdapter library_da;

        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Save;
        private ToolStripButton toolStripButton_ToLibrary;
        private ToolStripButton toolStripButton_FromLibrary;
        private SplitContainer splitContainer1;
        private DataGridView dataGridView_Project;
        private DataGridView dataGridView_Library;

        public RegExForm()
        {
            InitializeComponent();
            LocalizationEngine.LE.Localize(this);

            CommonPlugin.regex = this;

            library_da = new SQLiteDataAdapter("select * from RegExTable order by ID", CommonPlugin.RegExConnection);
            // The builder attaches itself to the adapter and derives insert, update and delete
            // commands from its select, which is what lets library_da.Update write the grid's
            // edits.
            new SQLiteCommandBuilder(library_da);
            library_da.Fill(library);

            // New rows start as switched-on literal templates of this project.
            CommonPlugin.regex_ds.Columns["project_id"].DefaultValue = CommonPlugin.projectID;
            CommonPlugin.regex_ds.Columns["UseCurrent"].DefaultValue = 1;
            foreach (string flag in new string[] { "WholeWords", "NotIgnoreCase", "UseWhildCards", "UseRegEx" })
            {
                CommonPlugin.regex_ds.Columns[flag].DefaultValue = 0;
                // The library table gets defaults only for the four flags that CopyCurrentRow
                // carries between the tables.
                library.Columns[flag].DefaultValue = 0;
            }
            dataGridView_Project.DataSource = CommonPlugin.regex_ds;
            dataGridView_Library.DataSource = library;
        }

        private void toolStripButton_Save_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited, so its value is in the table before Update
            // reads the rows.
            dataGridView_Project.EndEdit();
            dataGridView_Library.EndEdit();

            foreach (DataRow row in CommonPlugin.regex_ds.Rows)
            {
                // Added project rows take pre-incremented IDs from the shared counter: with
                // MaxRegexRowID at 7 and two new rows, they get 8 and 9, and the counter ends at
                // 9.
                if (row.RowState == DataRowState.Added) row["ID"] = ++CommonPlugin.MaxRegexRowID;
            }
            using (SQLiteCommand cmd = new SQLiteCommand(CommonPlugin.ProjectConnection))
            {
                // The select command of LoadUserRegExTemplates is disposed, so the command builder
                // gets a fresh one.
                cmd.CommandText = "select * from user_regex order by id";
                CommonPlugin.regex_da.SelectCommand = cmd;
                new SQLiteCommandBuilder(CommonPlugin.regex_da);
                CommonPlugin.regex_da.Update(CommonPlugin.regex_ds);
            }
            // Called after the project update, so the rebuild sees the saved rows with their new
            // IDs.
            CommonPlugin.Recreate_RegEx_templates();

            // The library is read again so that new rows get the IDs SQLite gave them.
            library_da.Update(library);
            // Cleared first so that Fill does not add the reloaded rows alongside the ones already
            // held.
            library.Clear();
            library_da.Fill(library);
        }

        private void toolStripButton_ToLibrary_Click(object sender, EventArgs e)
        {
            CopyCurrentRow(dataGridView_Project, library);
        }

        private void toolStripButton_FromLibrary_Click(object sender, EventArgs e)
        {
            CopyCurrentRow(dataGridView_Library, CommonPlugin.regex_ds);
        }

        /// <summary>
        /// Adds the template of the grid's current row to the other table; the columns the
        /// source table lacks take their defaults. Nothing is written until saved.
        /// </summary>
        private void CopyCurrentRow(DataGridView grid, DataTable target)
        {
            // Does nothing when there is no current row or its bound item is not a DataRowView.
            if (grid.CurrentRow == null || !(grid.CurrentRow.DataBoundItem is DataRowView)) return;
            DataRow source = ((DataRowView)grid.CurrentRow.DataBoundItem).Row;

            // NewRow applies the constructor's column defaults, so a row copied into the project
            // gets project_id and UseCurrent from there.
            DataRow row = target.NewRow();
            foreach (string column in new string[] { "description", "template_search", "template_replace", "WholeWords", "NotIgnoreCase", "UseWhildCards", "UseRegEx" })
            {
                row[column] = source[column];
            }
            // The row's state is Added, so the next Save inserts it, and in the project table it
            // gets its ID at that point.
            target.Rows.Add(row);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ToLibrary = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_FromLibrary = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridView_Project = new System.Windows.Forms.DataGridView();
            this.dataGridView_Library = new System.Windows.Forms.DataGridView();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Project)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Library)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Save,
            this.toolStripButton_ToLibrary,
            this.toolStripButton_FromLibrary});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(700, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripButton_Save
            // 
            this.toolStripButton_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Save.Name = "toolStripButton_Save";
            this.toolStripButton_Save.Text = "Сохранить";
            this.toolStripButton_Save.Click += new System.EventHandler(this.toolStripButton_Save_Click);
            // 
            // toolStripButton_ToLibrary
            // 
            this.toolStripButton_ToLibrary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_ToLibrary.Name = "toolStripButton_ToLibrary";
            this.toolStripButton_ToLibrary.Text = "В библиотеку";
            this.toolStripButton_ToLibrary.Click += new System.EventHandler(this.toolStripButton_ToLibrary_Click);
            // 
            // toolStripButton_FromLibrary
            // 
            this.toolStripButton_FromLibrary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_FromLibrary.Name = "toolStripButton_FromLibrary";
            this.toolStripButton_FromLibrary.Text = "Из библиотеки в проект";
            this.toolStripButton_FromLibrary.Click += new System.EventHandler(this.toolStripButton_FromLibrary_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView_Project);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView_Library);
            this.splitContainer1.Size = new System.Drawing.Size(700, 425);
            this.splitContainer1.SplitterDistance = 210;
            this.splitContainer1.TabIndex = 1;
            // 
            // dataGridView_Project
            // 
            this.dataGridView_Project.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Project.Name = "dataGridView_Project";
            this.dataGridView_Project.TabIndex = 0;
            // 
            // dataGridView_Library
            // 
            this.dataGridView_Library.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Library.Name = "dataGridView_Library";
            this.dataGridView_Library.TabIndex = 0;
            // 
            // RegExForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "RegExForm";
            this.TabText = "Шаблоны замены";
            this.Text = "Шаблоны замены";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Project)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Library)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
