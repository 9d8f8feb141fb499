/*
 * Keeps the user's segment pairs (original and translation with two flags) from the user_segments
 * SQLite table in the DataSet table "segments". It shows them in the left grid and shows in the
 * right grid those whose original occurs as a whole word in the current text. LoadUserSegments
 * must run before AddSegment, WriteSegments or an import, because it sets conn, da, MaxRow and the
 * "segments" table that they reuse. Grid edits, deletes and single additions change the DataSet
 * and reach the database through da.Update. Imports are queued in importingSegments and inserted
 * in one transaction. ShowUserSegments stores its text in lastString so that each change to the
 * list or the paste mode can redo the match.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using GALVEVEL;
using System.IO;
using WeifenLuo.WinFormsUI;

namespace GALVEVEL
{
	public partial class UserSegments : DockContent
	{
		/// <summary>
		/// Holds the one "segments" table that the left grid, the matcher and every write use; its
		/// primary key on id is what lets the found grid reach a row with Rows.Find.
		/// </summary>
		DataSet ds = new DataSet();
		/// <summary>
		/// Rebuilt by each ShowUserSegments call as an empty clone with matching rows imported, so
		/// its rows are copies; changing them does not change ds, except through the column-0
		/// handler of the found grid.
		/// </summary>
		DataTable foundSegments = new DataTable();

        /// <summary>
        /// Set by LoadUserSegments and used by every later query, insert and update in this class.
        /// </summary>
        private SQLiteConnection conn;
		/// <summary>
		/// Created in LoadUserSegments; AddSegment and WriteSegments give it a fresh select command
		/// and command builder before each Update, so the builder can derive the INSERT, UPDATE and
		/// DELETE statements.
		/// </summary>
		private SQLiteDataAdapter da;
		public SQLiteCommand cmd;

        /// <summary>
        /// The last text passed to ShowUserSegments, used to redo the match after edits, imports or
        /// a paste-mode change.
        /// </summary>
        string lastString = "";

		/// <summary>
		/// Highest id in use; each new row takes ++MaxRow, so if max(id) is 41 the next segment
		/// gets 42. Only LoadUserSegments re-reads it from the table.
		/// </summary>
		int MaxRow;
		/// <summary>
		/// False before the first load and while WriteSegments runs, so a write that raises
		/// CellValueChanged does not start a nested write.
		/// </summary>
		bool initialized;
		/// <summary>
		/// Mirrors comboPasting's index: 0 off, 1 tips only, 2 substitution, 3 substitution with
		/// tags.
		/// </summary>
		public int pasteMode=0;

        /// <summary>
        /// Segments queued by AddSegmentSilent, waiting for UpdateImportedSegmentsToDataBase.
        /// </summary>
        public List<UserSegmentStructure> importingSegments = new List<UserSegmentStructure>();

        public UserSegments()
        {
            InitializeComponent();
            
            LocalizationEngine.LE.Localize(this);

            // UserSegments_Resize sets this split again until one assignment succeeds.
            splitContainer1.SplitterDistance = this.Width / 2;

            // The localized items keep the designer's order, so indices 0 to 3 keep the meanings
            // that ShowUserSegments and pasteMode rely on.
            comboPasting.Items.Clear();
            comboPasting.Items.Add(LocalizationEngine.LE.str("user_segments_off"));
            comboPasting.Items.Add(LocalizationEngine.LE.str("user_segments_tips"));
            comboPasting.Items.Add(LocalizationEngine.LE.str("user_segments_substitute"));
            comboPasting.Items.Add(LocalizationEngine.LE.str("user_segments_substitutewtags"));

            // The check boxes show the columns' "1"/"0" under Mono too (see TickCell).
            foreach (DataGridViewCheckBoxColumn column in new[] { UseCurrent, IgnoreCase, dataGridViewCheckBoxColumn1, IgnoreCase1 })
                column.CellTemplate = new TickCell { TrueValue = column.TrueValue, FalseValue = column.FalseValue };

            // Publishes this instance so other code can reach it through
            // CommonPlugin.userSegments.
            CommonPlugin.userSegments = this;
        }

        /// <summary>
        /// Separate from initialized; it is set only after SplitterDistance is accepted, so each
        /// resize retries the halving until an assignment does not throw.
        /// </summary>
        private bool _initialized = false;
        private void UserSegments_Resize(object sender, EventArgs e)
        {
            if (!_initialized)
            {
                try
                {
                    splitContainer1.SplitterDistance = this.Width / 2;
                    _initialized = true;
                }
                catch { }
            }
        }

        private void UserSegments_Load(object sender, EventArgs e)
        {
            // Substitution is the default; setting the index raises SelectedIndexChanged, which
            // sets pasteMode and reruns ShowUserSegments, and that returns null while no
            // "segments" table is loaded.
            comboPasting.SelectedIndex = 2;
        }


        public void LoadUserSegments()
        {
            // Each later command runs on this clone of the main form's connection, not on the main
            // form's own object.
            conn = (SQLiteConnection)CommonPlugin.myMTForm.conn.Clone();
            
            using (SQLiteCommand max_id = new SQLiteCommand(conn))
            {
                max_id.CommandText = "select max(id) from user_segments";
                object max_id_result = max_id.ExecuteScalar();
                // On an empty table max(id) is NULL, which reads back as DBNull with ToString() of
                // "", so MaxRow keeps its current value (0 in a fresh window).
                if (max_id_result != null && max_id_result.ToString() != "")
                {
                    MaxRow = Int32.Parse(max_id_result.ToString());
                }
            }

            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
                // On a reload the old rows are cleared, so the Fill below repopulates the table
                // instead of appending a second copy of every row.
                if (dataGridView_UserSegments.DataSource != null)
                {
                    DataTable dt = (DataTable)dataGridView_UserSegments.DataSource;
                    // Mono's DataGridView shows no reloaded rows while the same table stays bound,
                    // so the grid lets go of it first and binds it again below.
                    dataGridView_UserSegments.DataSource = null;
                    dt.Rows.Clear();
                    dataGridView_UserSegments.Invalidate();
                }
                
                cmd.CommandText = "select * from user_segments order by SegmentName, id";
                da = new SQLiteDataAdapter();
                da.SelectCommand = cmd;
                SQLiteCommandBuilder commands = new SQLiteCommandBuilder(da);
                
                da.Fill(ds, "segments");
                // The key is set after the fill; later Fill calls and the Rows.Find in the
                // found-grid handler rely on id being unique.
                ds.Tables["segments"].PrimaryKey = new DataColumn[] { ds.Tables["segments"].Columns["id"] };

                dataGridView_UserSegments.DataSource = ds.Tables["segments"];

                if (CommonPlugin.extendedEditor != null)
                {
                    List<string> words = new List<string>();

                    for (int r = 0; r < ds.Tables["segments"].Rows.Count; r++)
                    {
                        // Translations are lowercased before they go to the extended editor's word
                        // list.
                        words.Add(ds.Tables["segments"].Rows[r]["SegmentTranslation"].ToString().ToLower());
                    }

                    CommonPlugin.extendedEditor.LoadWords(words);
                }
            }

            initialized = true;      
        }

        /// <summary>
        /// Only queues the pair; nothing touches the database or ds until
        /// UpdateImportedSegmentsToDataBase runs.
        /// </summary>
        public void AddSegmentSilent(string original, string translation, bool userCurrent, bool IgnoreCase)
        {
            UserSegmentStructure uss = new UserSegmentStructure();
            uss.original = original;
            uss.translation = translation;
            uss.userCurrent = userCurrent;
            uss.IgnoreCase = IgnoreCase;
            importingSegments.Add(uss);
        }
        
        public void UpdateImportedSegmentsToDataBase(bool ClearExisting)
        {
            // When clearing, ids restart at 1. The clear has already happened even if the queue
            // turns out to be empty and the method returns just below.
            if (ClearExisting)
            {
                CommonPlugin.ClearUserSegments();
                MaxRow = 0;
            }

            int newSegments = importingSegments.Count;
            if (newSegments==0) return;

            // All inserts commit together at the end; an exception before Commit leaves the
            // transaction uncommitted when it is disposed.
            using (SQLiteTransaction transaction = conn.BeginTransaction())
            {
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    // The parameters are bound once, in the order of the ? placeholders; each loop
                    // pass changes only their values.
                    SQLiteParameter pId = new SQLiteParameter();

                    SQLiteParameter pSegmentName = new SQLiteParameter();
                    SQLiteParameter pSegmentTranslation = new SQLiteParameter();
                    SQLiteParameter pUseCurrent = new SQLiteParameter();
                    SQLiteParameter pProjectID = new SQLiteParameter();
                    SQLiteParameter pIgnoreCase = new SQLiteParameter();
                    
                    cmd.CommandText = "insert into [user_segments] ([ID],[SegmentName],[SegmentTranslation],[UseCurrent],[project_id],[IgnoreCase])  values (?,?,?,?,?,?)";
                    cmd.Parameters.Add(pId);
                    cmd.Parameters.Add(pSegmentName);
                    cmd.Parameters.Add(pSegmentTranslation);
                    cmd.Parameters.Add(pUseCurrent);
                    cmd.Parameters.Add(pProjectID);
                    cmd.Parameters.Add(pIgnoreCase);
                    
                    for (int i = 0; i < importingSegments.Count; i++)
                    {
                        // Checked against ds as it was loaded before this import; rows inserted in
                        // this loop appear in ds only after the LoadUserSegments call below.
                        if (!SegmentExist(importingSegments[i].original.ToLower(), importingSegments[i].translation.ToLower()))
                        {
                            pId.Value = ++MaxRow;
                            pSegmentName.Value = importingSegments[i].original;
                            pSegmentTranslation.Value = importingSegments[i].translation;
                            // UseCurrent is written as the bool itself, while IgnoreCase is
                            // written as 1 or 0.
                            pUseCurrent.Value = importingSegments[i].userCurrent;
                            pProjectID.Value = CommonPlugin.projectID;
                            pIgnoreCase.Value = importingSegments[i].IgnoreCase ? 1 : 0;
                            cmd.ExecuteNonQuery();

                            CommonPlugin.extendedEditor.AddSegment(importingSegments[i].translation.Trim());
                        }
                    }
                }
                transaction.Commit();
            }

            ShowUserSegments(lastString);
            // The reload brings the inserted rows into ds and takes MaxRow from max(id) again.
            LoadUserSegments();
            // newSegments is the queue length, so the count shown includes entries that
            // SegmentExist skipped.
            MessageBox.Show("Импорт сегментов завершен.\n\nИмпортировано " + newSegments.ToString() + " сегментов.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
        
        /// <summary>
        /// Linear scan that lowercases only the stored side, so callers must pass lowercased text:
        /// "Cat"/"Кот" matches only when passed as "cat"/"кот".
        /// </summary>
        public bool SegmentExist(string original, string translation)
        {
            bool exist = false;

            for (int i = 0; i < ds.Tables["segments"].Rows.Count; i++)
            {
                if (ds.Tables["segments"].Rows[i]["SegmentName"].ToString().ToLower() == original &&
                    ds.Tables["segments"].Rows[i]["SegmentTranslation"].ToString().ToLower() == translation)
                {
                    exist = true;
                    break;
                }
            }

            return exist;
        }

        /// <summary>
        /// Appends the row to ds and writes it at once with da.Update. Update also sends any other
        /// pending grid edits, then the found list and the extended editor are refreshed.
        /// </summary>
        public void AddSegment(string original, string translation, bool userCurrent, bool IgnoreCase)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
                cmd.CommandText = "select * from user_segments order by SegmentName, id";

                da.SelectCommand = cmd;
                SQLiteCommandBuilder commands = new SQLiteCommandBuilder(da);

                DataRow dr = ds.Tables["segments"].NewRow();
                // The id comes from MaxRow, so the row has its primary key before the insert is
                // sent.
                dr["ID"] = ++MaxRow;
                dr["SegmentName"] = original;
                dr["SegmentTranslation"] = translation;
                dr["UseCurrent"] = userCurrent;
                dr["project_id"] = CommonPlugin.projectID;
                dr["IgnoreCase"] = IgnoreCase ? 1 : 0;
                ds.Tables["segments"].Rows.Add(dr);
                da.Update(ds, "segments");

                ShowUserSegments(lastString);
                CommonPlugin.extendedEditor.AddSegment(translation.Trim());
            }
        }
       
        private void toolStripButton_AddSegment_Click(object sender, EventArgs e)
        {
            // Opens the segment dialog with an empty original.
            UserSegment us = new UserSegment("");
            us.ShowDialog();
        }

        public void AddNewSegment(string segment)
        {
            // Opens the same dialog with the given original filled in.
            UserSegment us = new UserSegment(segment);
            us.ShowDialog();
        }

        private void dataGridView_UserSegments_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // editedRowIndex is stored, and every committed cell change is written immediately,
            // then the found list is re-matched.
            editedRowIndex = e.RowIndex;
            
            WriteSegments();
            
            ShowUserSegments(lastString);
        }

        private int editedRowIndex;

        private void WriteSegments()
        {

            // Skips the write before the first load and during a write already in progress.
            if (!initialized) return;
            initialized = false;

            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
                cmd.CommandText = "select * from user_segments order by SegmentName, id";

                da.SelectCommand = cmd;
                SQLiteCommandBuilder commands = new SQLiteCommandBuilder(da);
                
                try
                {
                    // An Update error is only reported; initialized is restored below either way,
                    // so later edits still try to save.
                    da.Update(ds, "segments");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            initialized = true;
        }

        private void UserSegments_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void dataGridView_UserSegments_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Needs a selected row; the dialog opens with that row's original so that another
            // translation can be added for it.
            if (dataGridView_UserSegments.SelectedRows.Count == 0)
            {
                return;
            }

            UserSegment us = new UserSegment(dataGridView_UserSegments.SelectedRows[0].Cells["SegmentName"].Value.ToString());
            us.ShowDialog();
        }

        private void toolStripButton_Save_Click(object sender, EventArgs e)
        {
            WriteSegments();
        }
                
        public DataTable ShowUserSegments(string txt)
        {
            // Mode 0 only records the text and matches nothing; the value null is also returned
            // with no table loaded or with empty text.
            if (comboPasting.SelectedIndex == 0) // none
            {
                lastString = txt;
                return null;
            }
                        
            if (ds.Tables["segments"] == null) return null;

            lastString = txt; // remember last string to refresh on change
            
            // Characters counted as word boundaries, including digits and space: "cat" matches in
            // "my cat." because a space precedes it and a period follows it.
            string splitters = "~`!@#$%^&*()_+=-0987654321;:'\"/?.>,<|/{}«» ";

            // Clone copies only the schema; binding it before the empty-text check clears the
            // found grid when the text is empty.
            foundSegments = ds.Tables["segments"].Clone();
            dataGridView_FoundUserSegments.DataSource = foundSegments;

            if (txt == "") return null;
            
            // Both the text and each name are lowercased, so this matching ignores case whatever a
            // row's IgnoreCase flag says.
            txt = txt.ToLower().Trim();

            bool foundFlag = false;

            for (int i = 0; i < ds.Tables["segments"].Rows.Count; i++)
            {
                if ((int)ds.Tables["segments"].Rows[i]["UseCurrent"] == 1)
                {
                    foundFlag = false;

                    // search singular form
                    string segmentName = ds.Tables["segments"].Rows[i]["SegmentName"].ToString().ToLower().Trim();

                    // Pass 0 looks for the name, pass 1 for the name plus "s"; the break on a miss
                    // in pass 0 also skips pass 1, since the plural contains the name.
                    for (int j = 0; j < 2; j++)
                    {
                        if (j == 1) // search plural form
                            segmentName += "s";

                        int pos = txt.IndexOf(segmentName, 0);
                        int afterseg = pos + segmentName.Length;

                        if (pos == -1) break; // not found at all

                        // An empty name is looked at only at 0: IndexOf("") finds every position.
                        for (; pos != -1 && !foundFlag; pos = segmentName == "" ? -1 : txt.IndexOf(segmentName, pos + 1), afterseg = pos + segmentName.Length)
                        {
                            if (pos == 0) // string starts with the segment
                            {
                                if (afterseg >= txt.Length) // the segment is a txt
                                {
                                    foundFlag = true;
                                }
                                else if (splitters.Contains(txt[afterseg].ToString()))
                                {
                                    foundFlag = true;
                                }
                            }
                            else // string contains segment inside
                            {
                                if (splitters.Contains(txt[pos - 1].ToString())) // splitter paresent before the segment
                                {
                                    if (afterseg >= txt.Length) // the segment is a string
                                    {
                                        foundFlag = true;
                                    }
                                    else if (splitters.Contains(txt[afterseg].ToString())) // splitter present after the segment
                                    {
                                        foundFlag = true;
                                    }
                                }
                            }
                        }

                        // import only found segments
                        if (foundFlag)
                        {
                            // The row is copied once; the break stops the plural pass from adding
                            // it a second time.
                            foundSegments.ImportRow(ds.Tables["segments"].Rows[i]);
                            break;
                        }
                    }
                }
            }



            return foundSegments;
        }
                
        private void comboPasting_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mode 0 empties the found grid without matching; every other mode re-matches the
            // stored text.
            pasteMode = comboPasting.SelectedIndex;

            // refresh pasting
            if (comboPasting.SelectedIndex == 0)
            {
                if (ds.Tables["segments"] != null) foundSegments = ds.Tables["segments"].Clone();
                dataGridView_FoundUserSegments.DataSource = foundSegments;
                return;
            }

            ShowUserSegments(lastString);
            
        }

        private void toolStripButton_Delete_Click(object sender, EventArgs e)
        {
            // Needs a selected row; the deletion is written to the database right away.
            if (dataGridView_UserSegments.SelectedRows.Count == 0)
            {
                return;
            }

            // The bound DataRow is marked deleted (Mono's Rows.Remove drops only the grid row), and
            // WriteSegments then sends the DELETE.
            ((DataRowView)dataGridView_UserSegments.SelectedRows[0].DataBoundItem).Row.Delete();

            WriteSegments();
        }

        private void toolStripButton_ImportSegments_Click(object sender, EventArgs e)
        {
            // importingSegments is emptied only after a file is chosen, and an unreadable path
            // then returns with the queue empty.
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;
            string path = openFileDialog1.FileName;
            importingSegments.Clear();
            
            if (!System.IO.File.Exists(path)) return;

            // A .mt file is opened as a SQLite database, and its user_segments rows are queued in
            // id order.
            if (System.IO.Path.GetExtension(path) == ".mt")
            {
                SQLiteConnection conn_ = new SQLiteConnection(@"Data Source=" + path);
                conn_.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(conn_))
                {
                    cmd.CommandText = "select * from user_segments order by id";
                    SQLiteDataAdapter da = new SQLiteDataAdapter();
                    da.SelectCommand = cmd;

                    DataTable loadedSegments = new DataTable();

                    SQLiteCommandBuilder commands = new SQLiteCommandBuilder(da);
                    da.Fill(loadedSegments);

                    CommonPlugin.myMTForm.StartProgress(loadedSegments.Rows.Count);
                    CommonPlugin.myMTForm.ShowStatusMessage(LocalizationEngine.LE.str("import_segments"));

                    for (int i = 0; i < loadedSegments.Rows.Count; i++)
                    {
                        // Flags are compared as text "1"; a file without an IgnoreCase column
                        // queues every segment with IgnoreCase false.
                        AddSegmentSilent(    
                            loadedSegments.Rows[i]["SegmentName"].ToString(), 
                            loadedSegments.Rows[i]["SegmentTranslation"].ToString(), 
                            loadedSegments.Rows[i]["UseCurrent"].ToString() == "1" ? true : false,
                            loadedSegments.Columns.Contains("IgnoreCase") ? (loadedSegments.Rows[i]["IgnoreCase"].ToString() == "1" ? true : false) : false
                            );

                        CommonPlugin.myMTForm.UpdateProgress();
                    }
                    
                    // False keeps existing segments; pairs already present, ignoring case, are
                    // skipped.
                    UpdateImportedSegmentsToDataBase(false);
                    CommonPlugin.myMTForm.ShowStatusMessage("Ок");
                    CommonPlugin.myMTForm.StopProgress();
                }
            }
            else // import from text file
            {
                // Text files go through the UserSegmentsFromTxt dialog, which is given the chosen
                // path.
                UserSegmentsFromTxt uf = new UserSegmentsFromTxt(path);
                uf.ShowDialog();
            }
        }

        private void dataGridView_FoundUserSegments_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Found-grid rows are copies, so a change to the use check box in column 0 is carried
            // to the matching ds row, found by the hidden id column. Whatever the new value, that
            // ds row gets UseCurrent 0. The change reaches the database with the next
            // WriteSegments.
            if (e.RowIndex == -1) return;

            if (e.ColumnIndex == 0)
            {
                DataRow foundSeg = ds.Tables["segments"].Rows.Find(dataGridView_FoundUserSegments["dataGridViewTextBoxColumn3", e.RowIndex].Value); // id
                if (foundSeg != null) foundSeg["UseCurrent"] = 0;
            }
        }

        private void toolStripButton_ExportSegments_Click(object sender, EventArgs e)
        {
            // Exports only after a load has bound the left grid.
            if (dataGridView_UserSegments.DataSource == null) return;

            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;
            string exportPath = saveFileDialog1.FileName;

            if (File.Exists(exportPath)) File.Delete(exportPath);

            DataTable dt = (DataTable)dataGridView_UserSegments.DataSource;
            List<string> lines = new List<string>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each line has the form "original , translation" and is written as UTF-8, one
                // line per row of the bound table.
                string line = dt.Rows[i]["SegmentName"].ToString() + " , " + dt.Rows[i]["SegmentTranslation"].ToString();
                lines.Add(line);
            }

            File.WriteAllLines(exportPath, lines.ToArray(), Encoding.UTF8);
            MessageBox.Show(string.Format(LocalizationEngine.LE.str("exported_to_file"), exportPath), LocalizationEngine.LE.str("export"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

    }

    /// <summary>
    /// A check box over a number column whose TrueValue is "1". .NET Framework's cell converts the
    /// number; Mono's ticks only bool values, so a stored 1 showed unticked and was written back as
    /// 0 when the grid passed through the cell. This cell gives the stored value as a bool.
    /// </summary>
    class TickCell : DataGridViewCheckBoxCell
    {
        protected override object GetValue(int rowIndex)
        {
            object value = base.GetValue(rowIndex);
            if (value == null || value is bool)
                return value;
            // The stored value and TrueValue are compared as text: a stored 1 gives "1" == "1",
            // which is true, while 0 or DBNull gives false.
            return value.ToString() == TrueValue.ToString();
        }
    }
}
