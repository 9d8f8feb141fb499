/*
 * Sets up the main window of a translation project. The constructor builds five docked panels and
 * restores their layout. It then locates the NLP model and WordNet folders, opens the dictionary
 * folders, the RegEx database and the project's SQLite database, and loads file-format filters.
 * Order matters: LoadSettings runs before the stemmer and dictionary folders are chosen, and the
 * project connection is opened before the project index, user segments and attached external MT
 * projects are loaded. The project is stored in a "sections" table as flat rows linked by
 * ParentID, which SaveMT rebuilds from the tree on every save, and many paths and connections are
 * handed to static members of CommonPlugin so other code shares them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Reflection;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using OpenNLP.Tools.SentenceDetect;
using OpenNLP.Tools.Tokenize;
using WeifenLuo.WinFormsUI;

using GALVEVEL;



using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Search;
using LuceneFilters.KStemmer;

using OpenNLP.Tools.Parser;

using Directory = System.IO.Directory;

namespace GALVEVEL
{
    public partial class MTMain : DockContent
    {
        #region variables
        private Object Missing = Type.Missing;
        private Object oRange;
        private System.Collections.Hashtable sectionsINparagraphs = new System.Collections.Hashtable();
        private System.Collections.Hashtable sectionsNames = new System.Collections.Hashtable();
        private System.Collections.Hashtable sectionsIDs = new System.Collections.Hashtable();
        public System.Collections.Hashtable sectionsNodes = new System.Collections.Hashtable();
        private string currentDocument = "";
        private int statusMaxValue;
        private int statusCurrentValue;
        private int sectionsCNT;
        private int currentParagraphCnt;
        private int savingNodesCnt;
        public SQLiteConnection conn;
        private System.Data.DataSet ds = new DataSet();
        private SQLiteDataAdapter da;

        private string _CurrentWordFileName = "";

        public string mModelPath;
        public string mWordNetPath;
        private MaximumEntropySentenceDetector mSentenceDetector;
        private EnglishMaximumEntropyTokenizer mTokenizer;

        private DevExpress.XtraTreeList.Nodes.TreeListNode previousNode;

        private GoogleTranslate GT;
        private Suggetions SG;
        private UserSegments US;
        private SentenceTags ST;
        private ExtendedEditor ED;

        private bool bInitializing = true;
        private bool bAutoExpandSubSections = false;
        private bool bShowTags = true;

        public string DictER_Path = "";
        public string DictRR_Path = "";

        /// <summary>
        /// currentDbVersion starts at 0; ProcessSavingNode writes the XML column only when it is at
        /// least 2, and the length, status and note columns only when it is at least 3.
        /// </summary>
        public int dbVersion = 3;
        public int currentDbVersion = 0;

        private bool _FormReady = false;
        private List<PreTranslateSections> postTranslateSections;
        private ProgressForm progress = null;

        private WeifenLuo.WinFormsUI.DeserializeDockContent m_deserializeDockContent;

        /// <summary>
        /// filter_tags and filter_tags_description are filled together by LoadFilters, so the same
        /// index gives a tag and its description.
        /// </summary>
        private List<FilterItem> FilterItems = new List<FilterItem>();
        private List<string> filter_tags = new List<string>();
        private List<string> filter_tags_description = new List<string>();
        private FilterItem Current_Filter;
        private string lastColumnChanged = "";

        public int myLock = 0;
        public int myPoolThread = 0;
        

        #endregion

        /// <summary>
        /// Runs the whole startup in a fixed order. CurrentWordFileName is the document path, to
        /// which ".mtprj" and ".mt" are appended to form the settings file and the database file
        /// names.
        /// </summary>
        public MTMain(string CurrentWordFileName)
        {
            bInitializing = true;
            InitializeComponent();

            LocalizationEngine.LE.Localize(this);
            LocalizationEngine.LE.Localize(this, contextMenuStrip_ReestrMenu);
            SetDesignMode();

            VS2005Style.Extender.SetSchema(dockPanel1, VS2005Style.Extender.Schema.VS2005Office);
            dockPanel1.Height = this.Height / 2;

            GT = new GoogleTranslate();
            GT.TabText = LocalizationEngine.LE.str("translation_google_prompt");
            SG = new Suggetions();
            SG.TabText = LocalizationEngine.LE.str("search");
            US = new UserSegments();
            US.TabText = LocalizationEngine.LE.str("user_segments");
            ED = new ExtendedEditor();
            ED.TabText = LocalizationEngine.LE.str("translation_editor");
            ST = new SentenceTags();
            ST.TabText = LocalizationEngine.LE.str("tags");
            
            // Without a saved layout, all five panels (GT, SG, US, ED, ST) are docked as documents
            // here; with one, they are left for LoadWindowsLayout to place.
            if (!File.Exists(Application.StartupPath + "\\layout.xml"))
            {       
                this.GT.Show(this.dockPanel1, WeifenLuo.WinFormsUI.DockState.Document);
                this.SG.Show(this.dockPanel1, WeifenLuo.WinFormsUI.DockState.Document);
                this.US.Show(this.dockPanel1, WeifenLuo.WinFormsUI.DockState.Document);
                this.ED.Show(this.dockPanel1, WeifenLuo.WinFormsUI.DockState.Document);
                this.ST.Show(this.dockPanel1, WeifenLuo.WinFormsUI.DockState.Document);
            }

            // The callback must exist before LoadWindowsLayout, which hands it to LoadFromXml so
            // each saved panel name resolves to one of the instances created above.
            m_deserializeDockContent = new WeifenLuo.WinFormsUI.DeserializeDockContent(GetContentFromPersistString);
            LoadWindowsLayout();

            // SG and ED are shown again after the layout is applied, so those two panels are
            // activated whatever the saved layout held.
            this.SG.Show();
            this.ED.Show();

            LoadSettings();
            // The stemmer language is read from LanguagePairs.sourceLanguage after LoadSettings
            // has run; a source language not in BiltInLanguages falls back to the English Snowball
            // stemmer.
            if (LanguagePairs.BiltInLanguages.Contains(LanguagePairs.sourceLanguage))
            {
                analyzer = new Lucene.Net.Analysis.Snowball.SnowballAnalyzer(LanguagePairs.sourceLanguage);
            }
            else
            {
                analyzer = new Lucene.Net.Analysis.Snowball.SnowballAnalyzer("English");
            }
            dockPanel1.Width = this.Width;

            // The assembly's folder; Uri.LocalPath below keeps it a plain file path.
            mModelPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // RegExPath must be set before CheckRegExBase, which builds the database file path
            // from it.
            CommonPlugin.RegExPath = Application.StartupPath + "\\..\\RegEx\\";
            CheckRegExBase();
            string modelPackagePath = new System.Uri(mModelPath).LocalPath + @"\Models\";

            // Models are looked for beside the assembly, then one folder up; if neither exists, a
            // warning is shown, mModelPath becomes an empty string, and startup carries on.
            if (Directory.Exists(modelPackagePath))
            {
                mModelPath = modelPackagePath;
            }
            else
            {
                modelPackagePath = new System.Uri(mModelPath).LocalPath + @"\..\Models\";
                if (Directory.Exists(modelPackagePath))
                {
                    mModelPath = modelPackagePath;
                }
                else
                {
                    MessageBox.Show(LocalizationEngine.LE.str("no_models"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    mModelPath = "";
                }
            }

            mWordNetPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // WordNet is searched in the same two places, and the result, possibly empty, is
            // passed on to Wnlib.WNCommon.path.
            string wordNetPackagePath = new System.Uri(mWordNetPath).LocalPath + @"\WordNet\";
            if (!Directory.Exists(wordNetPackagePath))
            {
                wordNetPackagePath = new System.Uri(mWordNetPath).LocalPath + @"\..\WordNet\";
                if (!Directory.Exists(wordNetPackagePath))
                {
                    MessageBox.Show(LocalizationEngine.LE.str("no_wordnet"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    mWordNetPath = "";
                }
                else
                {
                    mWordNetPath = wordNetPackagePath;
                }
            }
            else
            {
                mWordNetPath = wordNetPackagePath;
            }
            Wnlib.WNCommon.path = mWordNetPath;
            ProjectSettings.InitializeProjectParams(CurrentWordFileName + ".mtprj");
            OpenDictionaries();
            CheckForDB(CurrentWordFileName);
            CommonPlugin.myMTForm = this;
            US.LoadUserSegments();
            // Index key "0" belongs to the project itself; CheckForAttachedMT keeps that key when
            // it drops the indices of attached projects.
            CheckForIndex(CurrentWordFileName, "0");
            CheckForAttachedMT();
            CommonPlugin.LoadSegmentsSubstitutionOrder();
            CommonPlugin.LoadSavedOrCreateStandartRepository();

            // If Close throws, the error is ignored and progress keeps its reference, because the
            // assignment to null is skipped.
            if (progress != null)
            {
                try
                {
                    progress.Close();
                    progress = null;
                }
                catch
                {
                }
            }
            CommonPlugin.galvevel.Text = "MT 2007 - " + System.IO.Path.GetFileNameWithoutExtension(CurrentWordFileName);
            treeListColumn_Primary.OptionsColumn.AllowEdit = false;
            this.LoadFilters();

            // The Promt engine is created only while CommonPlugin.Promt is null, so later windows
            // reuse it; DoEvents lets pending window messages be handled before the
            // InitializePromt call.
            if (CommonPlugin.Promt == null)
            {
                CommonPlugin.Promt = new promt();
                Application.DoEvents();
                CommonPlugin.Promt.InitializePromt();
                CommonPlugin.galvevel.SetPromtAvailability(CommonPlugin.Promt.PromtAvailable);
            }
            CommonPlugin.Load_EBMT();

            // Cleared only once all loading is done, just before the tip for the first root node
            // is shown.
            bInitializing = false;
            if (sectionsList.Nodes.Count > 0)
            {
                this.ShowTip(sectionsList.Nodes[0]);
            }
            // Any exception from the first similar-sentence search is swallowed so it cannot abort
            // the constructor.
            try
            {
                CommonPlugin.suggetions.FindSimilarSentence();
            }
            catch
            {
            }
            CommonPlugin.galvevel.checkBox_ExpandSections.Checked = true;
        }

        /// <summary>
        /// Resolves three dictionary folders under the parent of the startup folder, creating any
        /// that are missing, and publishes their paths in CommonPlugin. Only the source-to-target
        /// folder is also opened as a DictionariesER.
        /// </summary>
        private void OpenDictionaries()
        {
            string tmpPath = "";
            string tmpER_Folder = "";
            string tmpRR_Folder = "";
            string tmpEE_Folder = "";

            string root_string = Application.StartupPath + "\\..\\";
            // Folders with two-letter codes are renamed to full language names; for example,
            // DictRR becomes DictRussianRussian, the name the pattern below gives when
            // targetLanguage is "Russian". Directory.Move throws IOException if the new name
            // already exists.
            if (Directory.Exists(Application.StartupPath + "\\..\\DictER"))
            {
                Directory.Move(Application.StartupPath + "\\..\\DictER", Application.StartupPath + "\\..\\DictEnglishToRussian");
                if (Directory.Exists(Application.StartupPath + "\\..\\DictER"))
                {
                    Directory.Delete(Application.StartupPath + "\\..\\DictER", true);
                }
            }

            if (Directory.Exists(Application.StartupPath + "\\..\\DictRE"))
            {
                Directory.Move(Application.StartupPath + "\\..\\DictRE", Application.StartupPath + "\\..\\DictRussianToEnglish");
                if (Directory.Exists(Application.StartupPath + "\\..\\DictRE"))
                {
                    Directory.Delete(Application.StartupPath + "\\..\\DictRE", true);
                }
            }

            if (Directory.Exists(Application.StartupPath + "\\..\\DictEE"))
            {
                Directory.Move(Application.StartupPath + "\\..\\DictEE", Application.StartupPath + "\\..\\DictEnglishEnglish");
                if (Directory.Exists(Application.StartupPath + "\\..\\DictEE"))
                {
                    Directory.Delete(Application.StartupPath + "\\..\\DictEE", true);
                }
            }

            if (Directory.Exists(Application.StartupPath + "\\..\\DictRR"))
            {
                Directory.Move(Application.StartupPath + "\\..\\DictRR", Application.StartupPath + "\\..\\DictRussianRussian");
                if (Directory.Exists(Application.StartupPath + "\\..\\DictRR"))
                {
                    Directory.Delete(Application.StartupPath + "\\..\\DictRR", true);
                }
            }

            // The same-language folders repeat the language name, so a source of "English" gives
            // DictEnglishEnglish.
            tmpER_Folder = "Dict" + LanguagePairs.SourceToTarget;
            tmpRR_Folder = "Dict" + LanguagePairs.targetLanguage + LanguagePairs.targetLanguage;
            tmpEE_Folder = "Dict" + LanguagePairs.sourceLanguage + LanguagePairs.sourceLanguage;

            tmpPath = root_string + tmpER_Folder + "\\";
            if (!Directory.Exists(tmpPath))
            {
                Directory.CreateDirectory(tmpPath);
            }
            DictER_Path = tmpPath;
            CommonPlugin.DictER_Path = DictER_Path;
            if (DictER_Path != "")
            {
                CommonPlugin.dictER = new DictionariesER(DictER_Path);
            }

            tmpPath = root_string + tmpRR_Folder + "\\";
            if (!Directory.Exists(tmpPath))
            {
                Directory.CreateDirectory(tmpPath);
            }
            DictRR_Path = tmpPath;
            CommonPlugin.DictRR_Path = DictRR_Path;

            tmpPath = root_string + tmpEE_Folder + "\\";
            if (!Directory.Exists(tmpPath))
            {
                Directory.CreateDirectory(tmpPath);
            }
            CommonPlugin.DictEE_Path = tmpPath;

        }

        /// <summary>
        /// Reads filter definitions from Filters.xml beside the executable, then takes the first
        /// filter whose extension list contains CommonPlugin.fileFormat and collects its XML tags.
        /// With no file or no match, Current_Filter stays null and both tag lists stay empty.
        /// </summary>
        private void LoadFilters()
        {
            if (File.Exists(Application.StartupPath + "\\Filters.xml"))
            {
                Chilkat.Xml x = new Chilkat.Xml();
                x.LoadXmlFile(Application.StartupPath + "\\Filters.xml");

                // Walks the siblings of the first filter element; siblings with any other tag are
                // skipped by the check below.
                for (Chilkat.Xml y = x.FindChild("filter"); y != null; y = y.NextSibling())
                {
                    if (y.Tag == "filter")
                    {
                        string description = y.HasAttribute("description") ? y.GetAttrValue("description") : "";
                        string file_extention = y.HasAttribute("file_extention") ? y.GetAttrValue("file_extention") : "";
                        string use_filter = y.HasAttribute("use_filter") ? y.GetAttrValue("use_filter") : "";
                        string compression = y.HasAttribute("compression") ? y.GetAttrValue("compression") : "";

                        // A filter is kept only with a non-empty description, file_extention and
                        // use_filter; id and compression may be absent and then default to "".
                        if (description != "" && file_extention != "" && use_filter != "")
                        {
                            FilterItem tmp = new FilterItem();
                            tmp.Id = y.HasAttribute("id") ? y.GetAttrValue("id") : "";
                            tmp.use_filter = use_filter;
                            tmp.compression = compression;
                            // Extensions are separated by "|", so "a|b" adds "a" and "b"; the
                            // later lookup is an exact, case-sensitive List.Contains.
                            string[] filters = file_extention.Split("|".ToCharArray());
                            for (int i = 0; i < filters.Length; i++)
                            {
                                tmp.Files_extensions.Add(filters[i]);
                            }



                            Chilkat.Xml xfiles = y.FindChild("files");
                            if (xfiles != null)
                            {
                                Chilkat.Xml xfile = xfiles.FirstChild();
                                while (xfile != null)
                                {
                                    if (xfile.Tag != "file")
                                    {
                                        xfile = xfile.NextSibling();
                                        continue;
                                    }

                                    // An entry is kept only if it is a file element with both a
                                    // file_name child and an xml_tag child; other entries are
                                    // passed over without error.
                                    if (!xfile.HasChildWithTag("file_name"))
                                    {
                                        xfile = xfile.NextSibling();
                                        continue;

                                    }

                                    if (!xfile.HasChildWithTag("xml_tag"))
                                    {
                                        xfile = xfile.NextSibling();
                                        continue;
                                    }

                                    FilterFileParams tmp2 = new FilterFileParams("");
                                    for (Chilkat.Xml xfield = xfile.FirstChild(); xfield != null; xfield = xfield.NextSibling())
                                    {
                                        if (xfield.Tag == "file_name")
                                        {
                                            tmp2.FileName = xfield.Content;
                                            if (xfield.HasAttribute("nesting_tags"))
                                            {
                                                // Only the exact text "true" turns nesting on; any
                                                // other value gives false.
                                                tmp2.Nesting_tags = xfield.GetAttrValue("nesting_tags") == "true" ? true : false;
                                            }
                                        }
                                        if (xfield.Tag == "xml_tag")
                                        {
                                            string t = xfield.Content;
                                            // Each xml_tag adds its content and its description
                                            // attribute at the same position, keeping Xml_tags and
                                            // Xml_tags_descriptions aligned.
                                            tmp2.Xml_tags.Add(t);
                                            tmp2.Xml_tags_descriptions.Add(xfield.GetAttrValue("description"));
                                        }
                                    }

                                    tmp.filterFileParams.Add(tmp2);

                                    xfile = xfile.NextSibling();
                                }
                            }
                            FilterItems.Add(tmp);

                        }
                    }
                }
            }


            string current_file_format = CommonPlugin.fileFormat;

            for (int i = 0; i < FilterItems.Count; i++)
            {
                if (FilterItems[i].Files_extensions.Contains(current_file_format))
                {
                    this.Current_Filter = FilterItems[i];
                    for (int j = 0; j < Current_Filter.filterFileParams.Count; j++)
                    {
                        for (int h = 0; h < Current_Filter.filterFileParams[j].Xml_tags.Count; h++)
                        {
                            // Tags are deduplicated across the filter's files, and a repeated tag
                            // keeps the description from its first occurrence.
                            if (!filter_tags.Contains(Current_Filter.filterFileParams[j].Xml_tags[h]))
                            {
                                filter_tags.Add(Current_Filter.filterFileParams[j].Xml_tags[h]);
                                filter_tags_description.Add(Current_Filter.filterFileParams[j].Xml_tags_descriptions[h]);
                            }
                        }
                    }
                    // Only the first matching filter is used, even if later filters list the same
                    // extension.
                    break;
                }
            }
        }

        private void LoadWindowsLayout()
        {
            string configFile = Application.StartupPath + "\\layout.xml";
            if (File.Exists(configFile))
            {
                dockPanel1.LoadFromXml(configFile, m_deserializeDockContent);
            }
        }

        private void SaveWindowsLayout()
        {
            string configFile = Application.StartupPath + "\\layout.xml";
            dockPanel1.SaveAsXml(configFile);
        }

        /// <summary>
        /// Maps a persisted type name to the panel instance already built in the constructor, so
        /// the restored layout reuses those objects; an unknown name returns null.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            if (persistString == typeof(GoogleTranslate).ToString())
                return GT;
            if (persistString == typeof(Suggetions).ToString())
                return SG;
            if (persistString == typeof(UserSegments).ToString())
                return US;
            if (persistString == typeof(ExtendedEditor).ToString())
                return ED;
            if (persistString == typeof(SentenceTags).ToString())
                return ST;
            return null;
        }

        /// <summary>
        /// Ensures the RegEx folder and database file exist, and leaves an open connection in
        /// CommonPlugin.RegExConnection for shared use.
        /// </summary>
        private void CheckRegExBase()
        {
            bool fileCreateFlag = false;
            CommonPlugin.RegExDB = CommonPlugin.RegExPath + "RegEx.db";

            if (!Directory.Exists(CommonPlugin.RegExPath))
            {
                Directory.CreateDirectory(CommonPlugin.RegExPath);
            }

            if (!File.Exists(CommonPlugin.RegExDB))
            {
                SQLiteConnection.CreateFile(CommonPlugin.RegExDB);
                fileCreateFlag = true;
            }

            CommonPlugin.RegExConnection = new SQLiteConnection("Data Source=" + CommonPlugin.RegExDB);
            CommonPlugin.RegExConnection.Open();

            // The table and its index are created only when the file was created during this call.
            if (fileCreateFlag)
            {
                using (SQLiteCommand command = new SQLiteCommand(CommonPlugin.RegExConnection))
                {
                    command.CommandText = @"
                create table RegExTable(
                    ID INTEGER PRIMARY KEY ,  
                    description varchar, 
                    template_search varchar, 
                    template_replace varchar, 
                    template_group varchar, 
                    WholeWords int, 
                    NotIgnoreCase int, 
                    UseWhildCards int, 
                    UseRegEx int)";

                    command.ExecuteNonQuery();

                    command.CommandText = "CREATE INDEX regex_id ON RegExTable (id)";
                    command.ExecuteNonQuery();
                }
            }
        }

        #region Attached  MT
        /// <summary>
        /// Rebuilds the attached indices: drops every index except key "0", closes the attached
        /// connections, then calls CheckForIndex for each external MT listed in the project
        /// settings.
        /// </summary>
        public void CheckForAttachedMT()
        {
            // One key is removed per pass, and the foreach is left at once, because removing from
            // a Hashtable while enumerating it throws InvalidOperationException. The loop ends
            // because, with more than one key, at least one key differs from "0".
            while (indices.Keys.Count > 1)
            {
                foreach (object k in indices.Keys)
                {
                    if (k.ToString() != "0")
                    {
                        indices.Remove(k);
                        break;
                    }
                }
            }
            CloaseAllAttachedMT();

            List<string> externalMT = ProjectSettings.LoadExternalMT();

            for (int i = 0; i < externalMT.Count; i++)
            {
                // External entries get keys from "1" upward; for example, three entries become
                // "1", "2" and "3".
                int index = i + 1;
                CheckForIndex(externalMT[i], index.ToString());
            }
        }

        /// <summary>
        /// Values are SQLiteConnection objects; CloaseAllAttachedMT closes each one, ignoring
        /// failures so the rest still close, then empties the table.
        /// </summary>
        private Hashtable attached_mt_connections = new Hashtable();
        private void CloaseAllAttachedMT()
        {
            foreach (object o in attached_mt_connections.Values)
            {
                try
                {
                    ((SQLiteConnection)o).Close();
                }
                catch
                {
                }
            }
            attached_mt_connections.Clear();
        }
        #endregion

        public void SetDesignMode()
        {
            // Only the exact value "ribbon" hides both tool strips; any other designType shows
            // them.
            if(CommonPlugin.designType == "ribbon")
            {
                toolStrip1.Visible = false;
                toolStrip2.Visible = false;
            }
            else
            {
                toolStrip1.Visible = true;
                toolStrip2.Visible = true;
            }
        }

        /// <summary>
        /// Opens the project database named as the document path plus ".mt", creating the file and
        /// its sections table if absent, loads it through LoadMT, and shares the connection as
        /// CommonPlugin.ProjectConnection.
        /// </summary>
        public void CheckForDB(string CurrentWordFileName)
        {
            this._CurrentWordFileName = CurrentWordFileName;
            string tmp = CurrentWordFileName + ".mt";

            // On the first call conn is still null, and the resulting exception is swallowed, as
            // is any failure closing an earlier connection.
            try
            {
                this.conn.Close();
            }
            catch
            {
            }

            if (!File.Exists(tmp))
            {
                // создание новой базы
                SQLiteConnection.CreateFile(tmp);
                conn = new SQLiteConnection("Data Source=" + tmp);
                conn.Open();

                using (SQLiteCommand command = new SQLiteCommand("", conn))
                {
                    // A ParentID of 0 marks a root section; SaveMT numbers rows from 1, so 0 never
                    // names a real row.
                    command.CommandText = @"create table
                    sections(
                        ID INTEGER PRIMARY KEY ,  
                        ParentID integer, 
                        section_original varchar, 
                        section_found varchar, 
                        section_translated varchar, 
                        percentage varchar, 
                        section_name varchar, 
                        section_paragraph varchar, 
                        section_level int,
                        section_paragraph_XML varchar, 
                        section_length int 
                    )";

                    command.ExecuteNonQuery();
                }

                LoadMT();
            }
            else
            {
                conn = new SQLiteConnection("Data Source=" + tmp);
                conn.Open();
                LoadMT();

                this.currentDocument = CurrentWordFileName;
            }
            // Assigned after LoadMT, so the shared connection refers to this database before the
            // user RegEx templates are loaded.
            CommonPlugin.ProjectConnection = conn;
            CommonPlugin.LoadUserRegExTemplates();
        }


        /// <summary>
        /// Deletes every row of sections; SaveMT calls it first so the rows rebuilt from the tree
        /// are the only ones left.
        /// </summary>
        private void TruncateMT()
        {
            using (SQLiteCommand command = new SQLiteCommand(conn))
            {
                command.CommandText = "delete from sections";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes every stored section and writes the tree again inside one transaction. If
        /// anything fails, the rollback also undoes the delete, so the table keeps its previous
        /// rows, and the error goes on to the caller. The ds "sections" table and the da adapter
        /// must already exist before this call.
        /// </summary>
        public void SaveMT()
        {
            using (SQLiteTransaction transaction = conn.BeginTransaction())
            {
                try
                {

                    TruncateMT();

                    // The in-memory table is cleared as well, so every row built below is in the
                    // Added state, and da.Update turns each one into an INSERT.
                    ds.Tables["sections"].Clear();

                    StartProgress(sectionsList.Nodes.Count);
                    ShowStatusMessage(LocalizationEngine.LE.str("saving_data"));
                    savingNodesCnt = 0;
                    // IDs are assigned in pre-order. Roots A (with children B and C) and D give
                    // A=1 with parent 0, B=2 with parent 1, C=3 with parent 1, and D=4 with parent
                    // 0.
                    for (int i = 0; i < sectionsList.Nodes.Count; i++)
                    {
                        DevExpress.XtraTreeList.Nodes.TreeListNode rootNode = sectionsList.Nodes[i];
                        int parentNode = 0;
                        ProcessSavingNode(rootNode, ref ds, parentNode);
                    }

                    using (SQLiteCommand command = new SQLiteCommand())
                    {
                        command.Connection = this.conn;
                        command.CommandText = "select * from sections order by id";
                        this.da.SelectCommand = command;
                        // The builder attaches to da and derives the insert command from the
                        // select on sections, whose ID primary key identifies each row.
                        SQLiteCommandBuilder builder = new SQLiteCommandBuilder(da);
                        da.Update(ds.Tables["sections"]);
                    }

                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
            }
            // The status message and progress are reset only after a successful save; on an
            // exception, the rethrow skips them.
            ShowStatusMessage(LocalizationEngine.LE.str("ready"));
            StopProgress();
        }
        
        /// <summary>
        /// Adds one row for the node, then recurses into its children with this row's ID as their
        /// ParentID. Node columns 0 to 4 must be non-null, since they are converted with ToString
        /// without a check.
        /// </summary>
        private void ProcessSavingNode(DevExpress.XtraTreeList.Nodes.TreeListNode node,  ref DataSet ds, int parentNode)
        {
            savingNodesCnt = savingNodesCnt + 1;
            DataRow curRow = ds.Tables["sections"].NewRow();
            curRow["ID"] = savingNodesCnt;
            curRow["ParentID"] = parentNode;
            curRow["section_original"] = node.GetValue(0).ToString();
            curRow["section_found"] = node.GetValue(1).ToString();
            curRow["section_translated"] = node.GetValue(2).ToString();
            curRow["percentage"] = node.GetValue(3).ToString();
            curRow["section_name"] = node.GetValue(4).ToString();
            curRow["section_paragraph"] = node.GetValue(5) == null ? "" : node.GetValue(5).ToString(); // нет оригинала, например для строки "раздел 1"
            // The node's ImageIndex is stored as the section level, and column 6 is not saved.
            curRow["section_level"] = node.ImageIndex;
            if(currentDbVersion >= 2)
                curRow["section_paragraph_XML"] = node.GetValue(7) == null ? "" : node.GetValue(7).ToString(); 

            if(currentDbVersion >= 3)
                curRow["section_length"] = node.GetValue(8) == null ?0 : int.Parse(node.GetValue(8).ToString()); 

            if(currentDbVersion >= 3)
            {
                curRow["section_status"] = node.GetValue(9) == null ? 0 : int.Parse(node.GetValue(9).ToString());
                curRow["section_note"] = node.GetValue(10) == null ? "" : node.GetValue(10).ToString();
            }

            ds.Tables["sections"].Rows.Add(curRow);

            if (node.Nodes.Count > 0)
            {                
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode o in node.Nodes)
                {
                    // The ID is read back from the row, because the children's recursive calls
                    // advance savingNodesCnt past it.
                    ProcessSavingNode(o, ref ds, Convert.ToInt32(curRow["ID"]));
                }
            }
            // Called once per node, after that node's whole subtree has been added.
            UpdateProgress();
        }
    }
}
