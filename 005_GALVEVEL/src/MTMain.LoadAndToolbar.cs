/*
 * Opens a translation project kept in SQLite and runs the main sections tree around it. LoadMT
 * first runs CheckDbVersion, which upgrades the sections table column by column and creates
 * missing helper tables. It then refills sectionsList from the sections rows, nesting each child
 * row under the latest top-level row and recording name lookups in sectionsNames, sectionsIDs and
 * sectionsNodes. Editing a translation cell copies it to other top-level rows with the same
 * trimmed source text, and InsertRepetitions does the same for the whole list. Long loops report
 * through the shared status label and progress counters, which pump the message queue with
 * Application.DoEvents; toolbar handlers pass command names to ExecuteCommand, and display choices
 * go to and from appSettings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using OpenNLP.Tools.Parser;
using OpenNLP.Tools.SentenceDetect;
using OpenNLP.Tools.Tokenize;
using Chilkat;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using System.Data.SQLite;

using System.Text.RegularExpressions;
using WeifenLuo.WinFormsUI;
using System.Configuration;



namespace GALVEVEL
{
    public partial class MTMain : DockContent
    {

        /// <summary>
        /// Tree of sections as LoadMT fills it, cells by index: 0 source text, 1 found text, 2
        /// translation, 3 percentage, 4 section name, 5 paragraph, 6 row id, 7 paragraph XML, 8
        /// source length, 9 status, 10 note. Nodes built for an older table layout carry fewer
        /// cells.
        /// </summary>
        public DevExpress.XtraTreeList.TreeList sectionsList;

        /// <summary>
        /// Brings the sections table up to layout 4 in place and sets currentDbVersion, which
        /// LoadMT uses to decide how many cells each node gets. Each missing column or table is
        /// added once, so running this on an upgraded file only performs the checks.
        /// </summary>
        private void CheckDbVersion()
        {
            //Проверка на версию структуры таблица sections
            using (SQLiteCommand command = new SQLiteCommand(conn))
            {
                // Only the column names of the result are checked below, so one row is enough.
                command.CommandText = "select * from sections order by id limit 1";
                SQLiteDataAdapter myda = new SQLiteDataAdapter();
                DataSet ds1 = new DataSet();
                myda.SelectCommand = command;
                myda.Fill(ds1, "sections");
                // Layout 2 adds section_paragraph_XML with no values; LoadMT puts it in cell 7,
                // where CreateXmlSegmentsForTips reads it.
                if (ds1.Tables["sections"].Columns.Contains("section_paragraph_XML"))
                    this.currentDbVersion = 2;
                else
                {
                    //Добавляем поле section_paragraph_XML
                    command.CommandText = "ALTER TABLE sections ADD COLUMN section_paragraph_XML varchar";
                    command.ExecuteNonQuery();
                    this.currentDbVersion = 2;
                }

                // Layout 3 adds section_length, fills it with length(section_original) for every
                // existing row and indexes it. The status label text is saved first and put back
                // once the slow update is done.
                if (ds1.Tables["sections"].Columns.Contains("section_length"))
                    this.currentDbVersion = 3;
                else
                {
                    //Добавляем поле section_length
                    command.CommandText = "ALTER TABLE sections ADD COLUMN section_length int";
                    string backupStatus = toolStripStatusLabel.Text;
                    ShowStatusMessage("Изменение структуры БД до версии 3...");
                    command.ExecuteNonQuery();
                    //Обновляем
                    command.CommandText = "update sections set section_length = length(section_original)";
                    command.ExecuteNonQuery();
                    command.CommandText = "CREATE INDEX len_sections ON sections (section_length)";
                    command.ExecuteNonQuery();
                    ShowStatusMessage(backupStatus);
                    this.currentDbVersion = 3;
                }

                // Layout 4 adds section_status (set to 0) and section_note (set to '') in this one
                // branch, each with its own index. A table that already has section_status is not
                // checked for section_note.
                if (ds1.Tables["sections"].Columns.Contains("section_status"))
                    this.currentDbVersion = 4;
                else
                {
                    //Добавляем поле section_status
                    command.CommandText = "ALTER TABLE sections ADD COLUMN section_status int";
                    string backupStatus = toolStripStatusLabel.Text;
                    ShowStatusMessage("Изменение структуры БД до версии 4...");
                    command.ExecuteNonQuery();
                    //Обновляем
                    command.CommandText = "update sections set section_status = 0";
                    command.ExecuteNonQuery();
                    //Создаем индекс
                    command.CommandText = "CREATE INDEX status_sections ON sections (section_status)";
                    command.ExecuteNonQuery();
                    //Примечания section_note
                    command.CommandText = "ALTER TABLE sections ADD COLUMN section_note varchar";
                    command.ExecuteNonQuery();
                    //Обновляем
                    command.CommandText = "update sections set section_note = ''";
                    command.ExecuteNonQuery();
                    //Создаем индекс
                    command.CommandText = "CREATE INDEX note_sections ON sections (section_note)";
                    command.ExecuteNonQuery();
                    
                    
                    ShowStatusMessage(backupStatus);
                    this.currentDbVersion = 4;
                }

                //Проверяем таблицу user_segments
                command.CommandText = @"Select name from sqlite_master where name = 'user_segments'";
                // Each check fills a differently named table in the shared ds1, because filling an
                // existing name would append rows to the earlier table and spoil the Rows.Count
                // tests.
                myda.SelectCommand = command;
                myda.Fill(ds1, "user_segments_check");
                // No row in sqlite_master means the table is missing, so it is created together
                // with an index on its id.
                if (ds1.Tables["user_segments_check"].Rows.Count == 0)
                {
                    string createTable = "create table user_segments(ID INTEGER PRIMARY KEY"
                        + " ,  SegmentName varchar, SegmentTranslation varchar, UseCurrent int, project_id varchar, IgnoreCase int)";
                    command.CommandText = createTable;
                    command.ExecuteNonQuery();
                    command.CommandText = "CREATE INDEX id_segments ON user_segments (id)";
                    command.ExecuteNonQuery();
                }
                else
                {
                    //Таблица user_segments есть проверявем есть ли поле IgnoreCase
                    command.CommandText = "select * from user_segments order by id limit 1";
                    myda.SelectCommand = command;
                    myda.Fill(ds1, "user_segments_check1");
                    // An existing user_segments table that lacks IgnoreCase gets the column added
                    // and set to 0 on every row.
                    if (ds1.Tables["user_segments_check1"].Columns.Contains("IgnoreCase") == false)
                    {
                        //обновляем старую таблицу
                        command.CommandText = "ALTER TABLE user_segments ADD COLUMN IgnoreCase int";
                        command.ExecuteNonQuery();
                        command.CommandText = "update user_segments set IgnoreCase=0";
                        command.ExecuteNonQuery();
                    }
                }

                //Таблица REGEX
                //Проверяем таблицу user_regex
                command.CommandText = @"Select name from sqlite_master where name = 'user_regex'";
                myda.SelectCommand = command;
                myda.Fill(ds1, "user_regex_check");
                // user_regex here and ebmt below are only created when absent; an existing table
                // of either kind is not checked for columns.
                if (ds1.Tables["user_regex_check"].Rows.Count == 0)
                {
                    string createTable = "create table user_regex(ID INTEGER PRIMARY KEY"
                        + " ,  description varchar, template_search varchar, template_replace varchar, UseCurrent int, project_id varchar, WholeWords int, NotIgnoreCase int, UseWhildCards int, UseRegEx int)";
                    command.CommandText = createTable;
                    command.ExecuteNonQuery();
                    command.CommandText = "CREATE INDEX id_regex_segments ON user_regex (id)";
                    command.ExecuteNonQuery();
                }

                //Таблица ebmt

                //Проверяем таблицу ebmt
                command.CommandText = @"Select name from sqlite_master where name = 'ebmt'";
                myda.SelectCommand = command;
                myda.Fill(ds1, "ebmt_check");
                if (ds1.Tables["ebmt_check"].Rows.Count == 0)
                {
                    string createTable = "create table ebmt(ID INTEGER PRIMARY KEY"
                        + " ,  sentence_part_original varchar, sentence_part_translation varchar, original_length int)";
                    command.CommandText = createTable;
                    command.ExecuteNonQuery();
                    command.CommandText = "CREATE INDEX id_ebmt ON ebmt (id)";
                    command.ExecuteNonQuery();
                }

                //Таблица project_id

                //Проверяем таблицу project_id
                command.CommandText = @"Select name from sqlite_master where name = 'project_id'";
                myda.SelectCommand = command;
                myda.Fill(ds1, "project_id_check");
                // A new project_id table gets one fresh GUID row, which also becomes
                // CommonPlugin.projectID for this session. An existing table supplies its first
                // row instead, and an empty one leaves CommonPlugin.projectID unchanged.
                if (ds1.Tables["project_id_check"].Rows.Count == 0)
                {
                    string createTable = "create table project_id(project_id varchar)";
                    command.CommandText = createTable;
                    command.ExecuteNonQuery();
                    CommonPlugin.projectID = System.Guid.NewGuid().ToString();
                    command.CommandText = "insert into project_id(project_id) values (@project_id)";
                    command.Parameters.AddWithValue("@project_id", CommonPlugin.projectID);
                    command.ExecuteNonQuery();
                }
                else
                {
                    command.CommandText = @"Select * from project_id";
                    myda.SelectCommand = command;
                    myda.Fill(ds1, "project_id");
                    if (ds1.Tables["project_id"].Rows.Count > 0)
                    {
                        CommonPlugin.projectID = ds1.Tables["project_id"].Rows[0]["project_id"].ToString();
                    }
                }

                ds1.Dispose();
                myda.Dispose();

            }
        }


        /// <summary>
        /// Rebuilds tip data for every top-level node from the Word run XML in cell 7. Cell 8 gets
        /// one numbered line per run, cell 9 the run texts wrapped in {n}...{/n} markers, and cell
        /// 10 the empty marker pairs alone; nodes without XML get an empty cell 8. Example: a run
        /// 'Hello' and a tab run 'World' give cell 8 lines '{0} Hello' and '{1}
        /// &lt;&lt;табуляция&gt;&gt; World', cell 9 '{0}Hello{/0}{1}World{/1}' and cell 10 '{0}{/0}
        /// {1}{/1} '.
        /// </summary>
        private void CreateXmlSegmentsForTips()
        {
            // StartProgress already counts one step, so after the last node UpdateProgress passes
            // the maximum and resets the bar to 0.
            StartProgress(sectionsList.Nodes.Count);
            ShowStatusMessage("Обновление данных для версии БД 2...");
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode tln in sectionsList.Nodes)
            {
                // These form fields are reset for each node so that the text and markers of one
                // node do not run into the next.
                this.currentSectionTags = "";
                this.lastTextWithTags = "";
                    currentNode = tln;
                    if (tln.GetValue(7) != null)
                    {
                        // lastParagraph ends up holding cell 5 of the last node that has XML.
                        lastParagraph = tln.GetValue(5).ToString();
                        string tags = tln.GetValue(7).ToString();
                        string newXML = "";
                        Chilkat.Xml xml = new Chilkat.Xml();
                        xml.LoadXml(tags);
                        // Walks the direct children of the root element; tags other than w:r and
                        // w:hyperlink are skipped but still move the sibling walk on.
                        xml = xml.FirstChild();
                        int tableCount = 0;
                        while (xml != null)
                        {
                            if (xml.Tag == "w:r" || xml.Tag == "w:hyperlink")
                            {
                                string hyperlink = "";
                                Chilkat.Xml xml2 = null;
                                // A hyperlink's text is read from its first w:r child, while a
                                // plain run that contains w:tab gets a tab marker in its cell 8
                                // line.
                                if (xml.Tag == "w:hyperlink")
                                {
                                    xml2 = xml.GetChildWithTag("w:r").GetChildWithTag("w:t");
                                    hyperlink = " <<гиперссылка>> ";
                                }
                                else
                                {
                                    xml2 = xml.GetChildWithTag("w:t");
                                    if (xml.HasChildWithTag("w:tab"))
                                        hyperlink = " <<табуляция>> ";
                                }
                                // A run without w:t still gets its number and an empty marker
                                // pair, so marker numbers match run positions among the w:r and
                                // w:hyperlink children.
                                if (xml2 != null)
                                {
                                    newXML = newXML + "{" + tableCount.ToString() + "} " + hyperlink + xml2.Content + "\r\n";
                                    this.lastTextWithTags = this.lastTextWithTags + "{" + tableCount.ToString() + "}" + xml2.Content + "{/" + tableCount.ToString() + "}";
                                }
                                else
                                {
                                    newXML = newXML + "{" + tableCount.ToString() + "}" + hyperlink + "\r\n";
                                    this.lastTextWithTags = this.lastTextWithTags + "{" + tableCount.ToString() + "}{/" + tableCount.ToString() + "}";
                                }
                                this.currentSectionTags = this.currentSectionTags + "{" + tableCount.ToString() + "}{/" + tableCount.ToString() + "} ";

                                tableCount++;
                            }

                            // The cells are rewritten after every sibling, so they hold the full
                            // accumulated text once the walk ends.
                            tln.SetValue(8, newXML);
                            tln.SetValue(9, this.lastTextWithTags);
                            tln.SetValue(10, this.currentSectionTags);
                            xml = xml.NextSibling();
                        }
                    }
                    else
                        tln.SetValue(8, "");

                UpdateProgress();
            }
            ShowStatusMessage(LocalizationEngine.LE.str("ready"));
            GC.Collect();
        }

        /// <summary>
        /// Rebuilds the whole tree from the sections table: shows a progress form, upgrades the
        /// schema, clears the tree and the name lookups, refills this.ds through a new this.da and
        /// appends one node per row. Rows are read in id order and each child row must come after
        /// its parent, because a child is attached to the most recently appended top-level node.
        /// </summary>
        private void LoadMT()
        {
            this.progress = new ProgressForm();
            this.progress.Show();
            this.progress.lblStatus.Text = LocalizationEngine.LE.str("translation_opening");
            // Lets the progress form paint before the schema check and the load block the UI
            // thread.
            Application.DoEvents();

            CheckDbVersion();

            this.sectionsList.BeginUnboundLoad();
            this.sectionsList.Nodes.Clear();
            DevExpress.XtraTreeList.Nodes.TreeListNode treeListParentNode = null;
            this.sectionsCNT = 0;
            this.sectionsNames.Clear();
            this.sectionsIDs.Clear();
            sectionsNodes.Clear();
            this.sectionsCNT = 0;
            this.ds.Dispose();
            this.ds = new DataSet();
            this.progress.progressBar1.Value = 0;
            using (SQLiteCommand command = new SQLiteCommand(conn))
            {
                command.CommandText = "select * from sections order by id";
                this.da = new SQLiteDataAdapter();
                this.da.SelectCommand = command;
                // The builder gives this.da insert, update and delete commands derived from the
                // select, so changes to this.ds can later be written back through the same
                // adapter.
                SQLiteCommandBuilder mybuilder = new SQLiteCommandBuilder(this.da);
                this.da.Fill(this.ds, "sections");
                this.progress.progressBar1.Maximum = ds.Tables["sections"].Rows.Count;
                DevExpress.XtraTreeList.Nodes.TreeListNode prevTreeListNodeParent = null;
                for(int i=0; i<ds.Tables["sections"].Rows.Count; i++)
                {
                    // A ParentID above 0 marks a child row, and its value is not otherwise used:
                    // the row goes under prevTreeListNodeParent, takes its first seven cells from
                    // the row, and gets empty string or 0 in the later cells. Example: ids 1, 2,
                    // 3, 4 with ParentIDs 0, 1, 0, 1 put 2 under 1 and 4 under 3.
                    if (int.Parse(ds.Tables["sections"].Rows[i]["ParentID"].ToString()) > 0)
                    {
                        if (currentDbVersion == 4)
                            treeListParentNode = this.sectionsList.AppendNode(new object[]{ds.Tables["sections"].Rows[i]["section_original"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_found"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_translated"].ToString(),
                                ds.Tables["sections"].Rows[i]["percentage"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_name"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_paragraph"].ToString(),
                                int.Parse(ds.Tables["sections"].Rows[i]["id"].ToString()),
                                "", 0, 0, ""}, prevTreeListNodeParent);
                        else if (currentDbVersion == 3)
                            treeListParentNode = this.sectionsList.AppendNode(new object[]{ds.Tables["sections"].Rows[i]["section_original"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_found"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_translated"].ToString(),
                                ds.Tables["sections"].Rows[i]["percentage"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_name"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_paragraph"].ToString(),
                                int.Parse(ds.Tables["sections"].Rows[i]["id"].ToString()),
                                "", 0}, prevTreeListNodeParent);
                        else if (currentDbVersion == 2)
                            treeListParentNode = this.sectionsList.AppendNode(new object[]{ds.Tables["sections"].Rows[i]["section_original"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_found"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_translated"].ToString(),
                                ds.Tables["sections"].Rows[i]["percentage"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_name"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_paragraph"].ToString(),
                                int.Parse(ds.Tables["sections"].Rows[i]["id"].ToString()), "" }, prevTreeListNodeParent);
                        else if (currentDbVersion == 1)
                            treeListParentNode = this.sectionsList.AppendNode(new object[]{ds.Tables["sections"].Rows[i]["section_original"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_found"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_translated"].ToString(),
                                ds.Tables["sections"].Rows[i]["percentage"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_name"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_paragraph"].ToString(),
                                int.Parse(ds.Tables["sections"].Rows[i]["id"].ToString())}, prevTreeListNodeParent);
                    }
                    else
                    {
                        // A top-level row takes every cell its table layout has, becomes the
                        // parent for the child rows that follow, and is the only kind of row
                        // counted in sectionsCNT.
                        if (currentDbVersion == 4)
                            treeListParentNode = this.sectionsList.AppendNode(new object[]{ds.Tables["sections"].Rows[i]["section_original"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_found"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_translated"].ToString(),
                                ds.Tables["sections"].Rows[i]["percentage"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_name"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_paragraph"].ToString(),
                                int.Parse(ds.Tables["sections"].Rows[i]["id"].ToString()),
                                ds.Tables["sections"].Rows[i]["section_paragraph_XML"].ToString(), 
                                int.Parse(ds.Tables["sections"].Rows[i]["section_length"].ToString()),
                                int.Parse(ds.Tables["sections"].Rows[i]["section_status"].ToString()),
                                ds.Tables["sections"].Rows[i]["section_note"].ToString()}, null);
                        else if(currentDbVersion == 3)
                            treeListParentNode = this.sectionsList.AppendNode(new object[]{ds.Tables["sections"].Rows[i]["section_original"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_found"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_translated"].ToString(),
                                ds.Tables["sections"].Rows[i]["percentage"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_name"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_paragraph"].ToString(),
                                int.Parse(ds.Tables["sections"].Rows[i]["id"].ToString()),
                                ds.Tables["sections"].Rows[i]["section_paragraph_XML"].ToString(), 
                                int.Parse(ds.Tables["sections"].Rows[i]["section_length"].ToString())}, null);
                        else if (currentDbVersion == 2)
                            treeListParentNode = this.sectionsList.AppendNode(new object[]{ds.Tables["sections"].Rows[i]["section_original"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_found"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_translated"].ToString(),
                                ds.Tables["sections"].Rows[i]["percentage"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_name"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_paragraph"].ToString(),
                                int.Parse(ds.Tables["sections"].Rows[i]["id"].ToString()),
                                ds.Tables["sections"].Rows[i]["section_paragraph_XML"].ToString()}, null);
                        else if(currentDbVersion == 1)
                            treeListParentNode = this.sectionsList.AppendNode(new object[]{ds.Tables["sections"].Rows[i]["section_original"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_found"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_translated"].ToString(),
                                ds.Tables["sections"].Rows[i]["percentage"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_name"].ToString(),
                                ds.Tables["sections"].Rows[i]["section_paragraph"].ToString(),
                                int.Parse(ds.Tables["sections"].Rows[i]["id"].ToString())}, null);
                        prevTreeListNodeParent = treeListParentNode;
                        this.sectionsCNT++;
                    }
                    // section_level picks the node icon for child and top-level rows alike.
                    treeListParentNode.ImageIndex = int.Parse(ds.Tables["sections"].Rows[i]["section_level"].ToString());
                    treeListParentNode.SelectImageIndex = treeListParentNode.ImageIndex;
                    // The lookups are keyed by section_name; when names repeat, only the first row
                    // is recorded in the three dictionaries.
                    if (!this.sectionsNames.ContainsKey(ds.Tables["sections"].Rows[i]["section_name"].ToString()))
                    {
                        this.sectionsNames.Add(ds.Tables["sections"].Rows[i]["section_name"].ToString(), ds.Tables["sections"].Rows[i]["section_original"].ToString());
                        this.sectionsIDs.Add(ds.Tables["sections"].Rows[i]["section_name"].ToString(), treeListParentNode.Id);
                        this.sectionsNodes.Add(ds.Tables["sections"].Rows[i]["section_name"].ToString(), treeListParentNode);
                    }
                    // sectionsCNT counts only top-level rows while Maximum is the total row count,
                    // so with child rows present the bar stops short of full; the check keeps
                    // Value below Maximum.
                    if (sectionsCNT < this.progress.progressBar1.Maximum)
                    {
                        this.progress.progressBar1.Value = sectionsCNT;
                        Application.DoEvents();
                    }
                }
            }
            // Narrows the column at index 9 to width 5 after every load.
            sectionsList.Columns[9].Width = 5;


            this.sectionsList.EndUnboundLoad();
            // The status bar shows sectionsCNT, which is the number of top-level rows only.
            this.toolStripStatusLabel_Sections.Text = " " + string.Format(LocalizationEngine.LE.str("sections_count"), sectionsCNT.ToString());
            this.progress.Close();

        }

        private void button1_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Sends the source text of currentNode (cell 0) to CommonPlugin.Promt and shows the source
        /// and the result together in the CommonPlugin.google window. When Promt is unavailable, a
        /// warning is shown and nothing is translated.
        /// </summary>
        private void TranslatePromt()
        {
            if (CommonPlugin.Promt.PromtAvailable == false)
            {
                MessageBox.Show(LocalizationEngine.LE.str("prompt_not_installed"), LocalizationEngine.LE.str("mess"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            CommonPlugin.google.ShowTexts(currentNode.GetValue(0).ToString(), 
                CommonPlugin.Promt.TranslateText(currentNode.GetValue(0).ToString()));
            CommonPlugin.google.Show();
        }
        /// <summary>
        /// Opens the translation options dialog modally and ignores its result.
        /// </summary>
        private void Translate()
        {
            TranslateOptions translateOptions = new TranslateOptions();
            translateOptions.ShowDialog();
        }
        /// <summary>
        /// This and the other toolbar handlers below hand a command name to ExecuteCommand instead
        /// of acting here.
        /// </summary>
        private void toolStripButton_Analize_Click(object sender, EventArgs e)
        {
            ExecuteCommand("translate");
        }


        /// <summary>
        /// Appends a child that copies cells 0 to 3 of node and takes subSectionName as its name.
        /// The parent is the first selected node of sectionsList rather than node, so callers
        /// should pass that same node. The new child uses icon 4, and its parent is expanded.
        /// </summary>
        public void AddSubSection(TreeListNode node, string subSectionName)
        {

            TreeListNode n = this.sectionsList.AppendNode(new object[] {node.GetValue(0).ToString(), 
                node.GetValue(1).ToString(), node.GetValue(2).ToString(), node.GetValue(3).ToString(), 
                subSectionName, null},sectionsList.Selection[0].Id);
            n.ImageIndex = 4;
            n.SelectImageIndex = 4;
            sectionsList.Selection[0].Expanded = true;
        }

        /// <summary>
        /// Closes the shared SQLite connection when the form really closes; a user close only hides
        /// the form, so conn stays open in that case.
        /// </summary>
        private void MTMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            conn.Close();
        }

        /// <summary>
        /// DoEvents lets the label repaint while the caller keeps the UI thread busy.
        /// </summary>
        public void ShowStatusMessage(string message) {
            this.toolStripStatusLabel.Text = message;
            Application.DoEvents();
        }

        /// <summary>
        /// Resets the counter and shows the first step at once, so the bar starts at 1 out of
        /// maxValues.
        /// </summary>
        public void StartProgress(int maxValues)  {
            this.statusMaxValue = maxValues;
            this.toolStripProgressBar.Maximum = this.statusMaxValue;
            this.statusCurrentValue = 0;
            this.UpdateProgress();
        }

        public void StopProgress() {
            this.toolStripProgressBar.Maximum = 0;
            this.statusCurrentValue = 0;
        }

        /// <summary>
        /// Advances by one and wraps to 0 once past statusMaxValue; with a maximum of 3, successive
        /// calls show 1, 2, 3, 0. A value the bar rejects is ignored.
        /// </summary>
        public void UpdateProgress() {
            this.statusCurrentValue++;
            if (this.statusCurrentValue > this.statusMaxValue)
                this.statusCurrentValue = 0;
            try
            {
                this.toolStripProgressBar.Value = this.statusCurrentValue;
            }
            catch
            {
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Opens SplitSections for the first selected node, but only when cell 4 holds a non-empty
        /// name, which is passed on as SubSectionName.
        /// </summary>
        private void toolStripButton_SplitSections_Click(object sender, EventArgs e)
        {
            if (sectionsList.Selection[0].GetValue(4) != null && sectionsList.Selection[0].GetValue(4).ToString() != "")
            {
                SplitSections sp = new SplitSections(sectionsList.Selection[0]);
                sp.SubSectionName = sectionsList.Selection[0].GetValue(4).ToString();
                sp.ShowDialog();
                return;
            }
        }

        /// <summary>
        /// A user close hides the form and cancels the close, so the form, its tree and its data
        /// stay loaded for reuse. Any other close reason lets the form close and drops
        /// sectionsINparagraphs, sectionsNames and sectionsIDs.
        /// </summary>
        private void MTMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();
                e.Cancel = true;
            }
            else
            {
                this.sectionsINparagraphs = null;
                this.sectionsNames.Clear();
                this.sectionsNames = null;
                this.sectionsIDs.Clear();
                this.sectionsIDs = null;
                return;
            }
        }

        private void toolStripButton_GotoDocument_Click(object sender, EventArgs e)
        {
            ExecuteCommand("goto_document");
        }

        private void toolStripButton_RemoveSection_Click(object sender, EventArgs e)
        {
            ExecuteCommand("remove_section");
        }


        /// <summary>
        /// The three paste controls pass false; only the all-sections menu item passes true.
        /// </summary>
        private void toolStripButton_Paste_Click(object sender, EventArgs e)
        {
            PasteSections(false);
        }

        private void PasteSections(bool AllSections)
        {
          
        }

        private void toolStripTextBox_PastedSelection_Click(object sender, EventArgs e)
        {
            PasteSections(false);
        }

        private void toolStripButton_Paste_ButtonClick(object sender, EventArgs e)
        {
            PasteSections(false);
        }

        private void ToolStripMenuItem_PateAllSections_Click(object sender, EventArgs e)
        {
            PasteSections(true);
        }

        private void toolStripButton_FromText_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills the empty translations of repeated sentences: a sentence without a translation
        /// gets the first translation found for the same source (compared trimmed) among the
        /// top-level sentences.
        /// </summary>
        public void InsertRepetitions()
        {
            Dictionary<string, string> translations = new Dictionary<string, string>();
            // First pass: the first non-blank translation seen for each trimmed source text wins,
            // and later translations of the same source are ignored.
            foreach (TreeListNode node in sectionsList.Nodes)
            {
                object rus = node.GetValue(2);
                string eng = node.GetValue(0).ToString().Trim();
                if (rus != null && rus.ToString().Trim() != "" && !translations.ContainsKey(eng))
                    translations.Add(eng, rus.ToString());
            }
            // Second pass fills blank translations only. Example: source 'Hi ' translated 'X' and
            // an untranslated 'Hi' share the key 'Hi', so the second row gets 'X' exactly as
            // stored.
            foreach (TreeListNode node in sectionsList.Nodes)
            {
                object rus = node.GetValue(2);
                string eng = node.GetValue(0).ToString().Trim();
                if ((rus == null || rus.ToString().Trim() == "") && translations.ContainsKey(eng))
                    node.SetValue(2, translations[eng]);
            }
        }

        /// <summary>
        /// Метод получает на вход английскую строку и делит ее на фразы, если в строке несколько предложений.
        /// Использует OpenNLP библиотеку 
        /// </summary>
        /// <param name="paragraph">
        /// Предложения
        /// </param>
        private string[] SplitSentences(string paragraph)
        {
            // The sentence model is loaded from mModelPath on first use and kept in
            // mSentenceDetector for later calls.
            if (null == mSentenceDetector)
            {
                mSentenceDetector = new EnglishMaximumEntropySentenceDetector(
                    mModelPath + "EnglishSD.nbin");
            }
            return mSentenceDetector.SentenceDetect(paragraph);

        }


        /// <summary>
        /// Normalises text for matching: line breaks and tabs become spaces, each space-separated
        /// word is cut to its leading run of ASCII letters and digits, and the result is
        /// lowercased. Example: 'Hello, World!\r\n3rd-party' gives 'hello world 3rd'. A word that
        /// starts with any other character, such as a Cyrillic one, yields nothing.
        /// </summary>
        private string PrepareText(string text)
        {
            text = text.Replace("\r", " ");
            text = text.Replace("\n", " ");
            text = text.Replace("\t", " ");
            text = text.Trim();
            string[] words = text.Split(" ".ToCharArray());
            string newText = "";
            for (int i = 0; i < words.Length; i++)
            {
                newText = newText + " " + Regex.Match(words[i].Trim(), "^[A-Za-z0-9]*").ToString();
                // Trimming after each append removes the extra space an empty match leaves, so
                // empty words never produce double separators.
                newText = newText.Trim();
            }
            return newText.ToLower();
        }
        private void SaveDocumentTreeToFile()
        {
            SaveMT();
        }

        private void toolStripButton_Save_Click(object sender, EventArgs e)
        {
                ExecuteCommand("save");
        }

        /// <summary>
        /// Cell edits are ignored while CommonPlugin.bAnalizing is set. A translation edit is
        /// copied to rows with the same source through ChangeOtherSimilarNodes, and a source edit
        /// refreshes cell 8 with the trimmed source length, the value LoadMT reads from
        /// section_length. Any exception here is swallowed, so a failed copy still leaves the edit
        /// in place.
        /// </summary>
        private void sectionsList_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                if (CommonPlugin.bAnalizing) return;

            if (e.Column.Name == "treeListColumn_Translation")
            {
                this.lastColumnChanged = e.Column.Name;
                ChangeOtherSimilarNodes(e.Node.GetValue(0).ToString(), e.Node.GetValue(2).ToString(), e.Node.GetValue(4).ToString());
            }

            if (e.Column.Name == "treeListColumn_Primary")
            {
                e.Node.SetValue(8, e.Node.GetValue(0).ToString().Trim().Length);
            }
            }
            catch
            { }
          
        }

        public DevExpress.XtraTreeList.Nodes.TreeListNodes GetNodes()
        {
            return sectionsList.Nodes;
        }

        /// <summary>
        /// A translation given to one sentence goes to the other top-level sentences with the same
        /// source (compared trimmed) that have none yet; the sentence named sectionNotInclude
        /// (column 4) is left out. A translation already there is kept, so a draft made on focus
        /// never replaces the work on a repeat.
        /// </summary>
        private void ChangeOtherSimilarNodes(string engText, string rusText, string sectionNotInclude)
        {
            // A blank translation is never copied to other rows.
            if (rusText.Trim() == "") return;
            foreach (TreeListNode node in sectionsList.Nodes)
            {
                // The edited row is recognised by its name in cell 4, so any other row with that
                // same name is skipped as well.
                if (node.GetValue(4).ToString() == sectionNotInclude || node.GetValue(0).ToString().Trim() != engText.Trim())
                    continue;
                object old = node.GetValue(2);
                if (old == null || old.ToString().Trim() == "")
                    node.SetValue(2, rusText);
            }
        }

        /// <summary>
        /// myPoolThread is treated as a count: a negative value is clamped to 0, any positive value
        /// shows a moving marquee and zero shows a still bar. Each tick sets the style from the
        /// count, so it overrides ShowBackgroundWork and HideBackgroundWork.
        /// </summary>
        private void timer_BackGround_Tick(object sender, EventArgs e)
        {
            if (myPoolThread < 0)
                myPoolThread = 0;

            if (myPoolThread > 0)
            {
                toolStripProgressBar_backGround.Value = 0;
                toolStripProgressBar_backGround.Style = ProgressBarStyle.Marquee;
                return;
            }
            else
            {
                toolStripProgressBar_backGround.Value = 0;
                toolStripProgressBar_backGround.Style = ProgressBarStyle.Blocks;
                return;
            }
        }

        /// <summary>
        /// Starts the marquee directly; when the timer is running, its next tick resets the style
        /// from myPoolThread.
        /// </summary>
        public void ShowBackgroundWork()
        {
            toolStripProgressBar_backGround.Value = 0;
            toolStripProgressBar_backGround.Style = ProgressBarStyle.Marquee;
        }

        public void HideBackgroundWork()
        {
            toolStripProgressBar_backGround.Value = 0;
            toolStripProgressBar_backGround.Style = ProgressBarStyle.Blocks;
        }

        private void toolStripComboBox_ShowColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            ExecuteCommand("show_columns");
        }

        /// <summary>
        /// Applies saved display choices from appSettings, where a missing or empty key selects
        /// index 0. A bad StatusColumnVisibleIndex is ignored, while a non-number in any of the
        /// other three keys makes int.Parse throw out of this method.
        /// </summary>
        private void LoadSettings()
        {
            string statusColVisibleIndex = ConfigurationManager.AppSettings["StatusColumnVisibleIndex"];
            if (statusColVisibleIndex != null && statusColVisibleIndex != "")
            {
                try { this.sectionsList.Columns[9].VisibleIndex = int.Parse(statusColVisibleIndex); }
                catch { }
            }
            string showColumns = ConfigurationManager.AppSettings["ShowColumns"];
            if (showColumns == null || showColumns == "") { toolStripComboBox_ShowColumns.SelectedIndex = 0; }
            else
                toolStripComboBox_ShowColumns.SelectedIndex = int.Parse(showColumns);

            //-------FONT            
            string fontSize = ConfigurationManager.AppSettings["FontSize"];
            if (fontSize == null || fontSize == "") { toolStripComboBox_Font.SelectedIndex = 0; }
            else
                toolStripComboBox_Font.SelectedIndex = int.Parse(fontSize);

            string subSections = ConfigurationManager.AppSettings["AutoExpandSubSections"];
            if (subSections == null || subSections == "") { toolStripComboBox_AutoExpandSubSections.SelectedIndex = 0; }
            else toolStripComboBox_AutoExpandSubSections.SelectedIndex = int.Parse(subSections);

        }

        /// <summary>
        /// Writes the current choices to the executable's config file, but does nothing while
        /// bInitializing is true. Each key is removed before it is added, so the file keeps one
        /// entry holding the current value. RefreshSection makes later AppSettings reads return the
        /// saved values.
        /// </summary>
        private void SaveSettings()
        {
            if (bInitializing == true)
                return;
            Configuration appConfigFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            appConfigFile.AppSettings.Settings.Remove("ShowColumns");
            appConfigFile.AppSettings.Settings.Remove("FontSize");
            appConfigFile.AppSettings.Settings.Remove("AutoExpandSubSections");
            appConfigFile.AppSettings.Settings.Remove("StatusColumnVisibleIndex");
            appConfigFile.AppSettings.Settings.Add("ShowColumns", this.toolStripComboBox_ShowColumns.SelectedIndex.ToString());
            appConfigFile.AppSettings.Settings.Add("FontSize", this.toolStripComboBox_Font.SelectedIndex.ToString());
            appConfigFile.AppSettings.Settings.Add("AutoExpandSubSections", this.toolStripComboBox_AutoExpandSubSections.SelectedIndex.ToString());
            appConfigFile.AppSettings.Settings.Add("StatusColumnVisibleIndex", this.sectionsList.Columns[9].VisibleIndex.ToString());
            appConfigFile.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");

        }

        /// <summary>
        /// This and the splitter and visibility handlers below all repaint dockPanel1 after a
        /// layout change.
        /// </summary>
        private void MTMain_Resize(object sender, EventArgs e)
        {
            this.dockPanel1.Refresh();
        }

        private void collapsibleSplitter1_Click(object sender, EventArgs e)
        {
            this.dockPanel1.Refresh();
        }

        private void dockPanel1_VisibleChanged(object sender, EventArgs e)
        {
            this.dockPanel1.Refresh();
        }

        private void collapsibleSplitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            this.dockPanel1.Refresh();
        }

        private void sectionsList_SelectionChanged(object sender, EventArgs e)
        {
        }

 

    }
}
