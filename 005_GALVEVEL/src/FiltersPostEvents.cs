/*
 * Imports a document's paragraphs into a project. Each paragraph becomes rows of a "sections"
 * table in a SQLite file named after the project, and documents in a Lucene index folder beside
 * it. AnalizeAndSave fixes the order of steps. PrepareDB opens or creates the database and loads
 * its rows into a DataSet. PrepareIndex recreates the index. The loop adds rows and index
 * documents. SaveData writes the new rows, CloseIndex finishes the index, and the connection
 * closes. The connection, adapter, DataSet and ID counters are shared across these methods. The
 * source language picks the analyzer and the tokenizer used for indexing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SQLite;

using OpenNLP.Tools.Tokenize;
using OpenNLP.Tools.SentenceDetect;
using Monodoc.Lucene.Net.Analysis.RU;
using Lucene.Net.Analysis.Snowball;
using System.Reflection;
using Lucene.Net.Analysis;


namespace GALVEVEL
{
    /// <summary>
    /// One instance holds a single connection, DataSet and index writer at a time, so an import
    /// must finish before another starts on the same instance.
    /// </summary>
    class FiltersPostEvents
    {
       /// <summary>
       /// Set to the Models folder with a trailing backslash, because model file names are appended
       /// to it directly. It becomes empty when no folder is found.
       /// </summary>
       public String mModelPath = "";
       /// <summary>
       /// Resolved like mModelPath and also copied into Wnlib.WNCommon.path.
       /// </summary>
       public String mWordNetPath = "";
       /// <summary>
       /// Stems each English token in tokenizeEnglish and each word in Stem.
       /// </summary>
       LuceneFilters.KStemmer.KStemmer stemmer = new LuceneFilters.KStemmer.KStemmer();

        public  FiltersPostEvents()
        {
            // Languages is both the set of names handed to SnowballAnalyzer and the set for which
            // TokenizeSentenceAndConcate falls back to that analyzer. English and Russian are
            // listed but have their own tokenizers.
            Languages = new List<string>();
            Languages.Add("English");

            Languages.Add("Russian");

            Languages.Add("Danish");
            Languages.Add("Dutch");
            Languages.Add("Finnish");
            Languages.Add("French");
            Languages.Add("German");
            Languages.Add("Italian");
            Languages.Add("Norwegian");
            Languages.Add("Portuguese");
            Languages.Add("Spanish");
            Languages.Add("Swedish");

            // May show warning dialogs during construction if the Models or WordNet folders are
            // missing.
            SetWordsModelPaths();

            // An unlisted source language, for example "Polish", gets the English analyzer. The
            // analyzer must exist before PrepareIndex, because the IndexWriter is built with it.
            if (Languages.Contains(LanguagePairs.sourceLanguage))
            {
                analyzer = new SnowballAnalyzer(LanguagePairs.sourceLanguage);
            }
            else
            {
                analyzer = new SnowballAnalyzer("English");
            }          
        }

        //Folder where exists models
        private void SetWordsModelPaths()
        {
            // The assembly's folder; Uri.LocalPath keeps it a file system path. The
            // Models folder is looked for next to the assembly first, then one level up.
            mModelPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string modelPath = new System.Uri(mModelPath).LocalPath + "\\Models\\";
            if (!Directory.Exists(modelPath))
            {
                modelPath = new System.Uri(mModelPath).LocalPath + "\\..\\Models\\";
                if (!Directory.Exists(modelPath))
                {
                    MessageBox.Show(LocalizationEngine.LE.str("no_models"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // On failure the path is cleared after the warning, so later model loads use
                    // only the bare file name.
                    mModelPath = "";
                }
                else
                {
                    mModelPath = modelPath;
                }
            }
            else
            {
                mModelPath = modelPath;
            }

            // Same two-place lookup as for Models: next to the assembly first, then one folder up.
            mWordNetPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string wordnetpath = new System.Uri(mWordNetPath).LocalPath + "\\WordNet\\";
            if (!Directory.Exists(wordnetpath))
            {
                wordnetpath = new System.Uri(mWordNetPath).LocalPath + "\\..\\WordNet\\";

                if (!Directory.Exists(wordnetpath))
                {
                    MessageBox.Show(LocalizationEngine.LE.str("no_wordnet"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    mWordNetPath = "";
                }
                else
                {
                    mWordNetPath = wordnetpath;
                }
            }
            else
            {
                mWordNetPath = wordnetpath;
            }

            // Published even when empty, so the WordNet library sees the outcome of this lookup.
            Wnlib.WNCommon.path = mWordNetPath;
        }

        //Split paragraphs into sentences and return them
        public List<string> AnalizeAndGet(List<string> documentData, ProgressBar progressBar, Label lblStatus)
        {
            // Only splits paragraphs into sentences; nothing is written to the database or the
            // index.
            List<string> res = new List<string>();

            for (int i = 0; i < documentData.Count; i++)
            {
                string paragraph = documentData[i];
                string[] sentences = SplitSentences(paragraph);
                for (int t = 0; t < sentences.Length; t++)
                {
                    res.Add(sentences[t]);
                } 
                // currentParagraphCnt is not reset in this method, so the status count continues
                // from any earlier call on this instance.
                currentParagraphCnt++;
                UpdateProgress(progressBar);
                ShowStatus(lblStatus, "Обработано: " + currentParagraphCnt.ToString() + " секций");
            }

            return res;
        }

        //Common function to open and save incoming data
        public void AnalizeAndSave(List<string> documentData, 
                                    List<string> documentDataBookmarks,
                                    List<string> paragraphsXML,
                                    string projectPathName,
                                    ProgressBar progressBar, 
                                    Label lblStatus)
        {

            // Returns silently when the project file is missing. The database itself is the
            // separate file projectPathName + ".mt".
            if (!File.Exists(projectPathName)) return;

            // The database must be prepared before the loop, because rows are added to the DataSet
            // that PrepareDB loads and IDs continue from the savedMaxID it computes.
            PrepareDB(projectPathName);
            PrepareIndex(projectPathName);
            // sectionsCNT is not reset here, so section names keep numbering across imports on the
            // same instance.
            savingNodesCnt = 0;
            currentParagraphCnt = 0;

            // One step per paragraph, so the bar ends full when every paragraph is processed.
            progressBar.Maximum = documentData.Count;
            progressBar.Style = ProgressBarStyle.Continuous;
            progressBar.Value = 0;
            for (int i = 0; i < documentData.Count; i++)
            {
                string paragraph = documentData[i];
                // Bookmarks and XML are read at the same index as the text, so both lists must be
                // at least as long as documentData.
                string bookmark = documentDataBookmarks[i];
                string paragraphXML = paragraphsXML[i];

                FindSections(paragraph, bookmark, paragraphXML);

                currentParagraphCnt++;
                UpdateProgress(progressBar);
                ShowStatus(lblStatus, "Индексировано и сохранено: " + currentParagraphCnt.ToString() + " секций");
            }

            // Rows exist only in the DataSet until this point; nothing reaches the file before
            // SaveData.
            SaveData();
            string projectName = Path.GetFileName(projectPathName);
            CloseIndex();

            ShowStatus(lblStatus, "Импорт завершен.");
            progressBar.Value = progressBar.Maximum;
            conn.Close();
        }


        //Common function to open and save incoming data
        public void AnalizeAndSave(List<string> documentData,
                                    List<string> documentTranslation,
                                    List<string> documentDataBookmarks,
                                    List<string> paragraphsXML,
                                    string projectPathName,
                                    ProgressBar progressBar,
                                    Label lblStatus)
        {

            // This overload stores each paragraph whole, together with its translation, with no
            // sentence splitting.
            if (!File.Exists(projectPathName)) return;

            PrepareDB(projectPathName);
            PrepareIndex(projectPathName);
            savingNodesCnt = 0;
            currentParagraphCnt = 0;

            progressBar.Maximum = documentData.Count;
            progressBar.Style = ProgressBarStyle.Continuous;
            progressBar.Value = 0;
            for (int i = 0; i < documentData.Count; i++)
            {
                string paragraph = documentData[i];
                string bookmark = documentDataBookmarks[i];
                string paragraphXML = paragraphsXML[i];
                string translation = documentTranslation[i];

                // The section name is the bookmark plus "-[0]", for example "bm3" gives "bm3-[0]",
                // and the paragraph name is the bare bookmark.
                ProcessSavingSectionWithTranslation(paragraph + "\r\n",
                                                    translation,
                                                    bookmark + "-[0]",
                                                    bookmark,
                                                    paragraphXML,
                                                    ref ds);
                // The index document uses the same name as the row's section_name, so a search
                // hit's section_id leads back to the row.
                indexText(paragraph + "\r\n", bookmark + "-[0]");


                UpdateProgress(progressBar);
                ShowStatus(lblStatus, "Индексировано и сохранено: " + i.ToString() + " секций");
            }

            SaveData();
            string projectName = Path.GetFileName(projectPathName);
            CloseIndex();

            ShowStatus(lblStatus, "Импорт завершен.");
            progressBar.Value = progressBar.Maximum;
            conn.Close();
        }


        //Progress update
        private void UpdateProgress(ProgressBar progressBar)
        {
            if (progressBar == null) return;
            // Setting Value above Maximum would throw, so the bar wraps to 0 instead. With Maximum
            // 10 and Value 10, the next call sets 0.
            if (progressBar.Value + 1 > progressBar.Maximum) progressBar.Value = 0;
            else progressBar.Value = progressBar.Value + 1;

            // Lets the form repaint and respond while the long loop runs on the UI thread.
            Application.DoEvents();
        }

        //Sent status messages
        private void ShowStatus(Label lblStatus, string msg) 
        {
            // A null label simply skips the status update; AnalizeAndGet and the import loops rely
            // on this only when callers pass no label.
            if (lblStatus == null) return;
            lblStatus.Text = msg;
            Application.DoEvents();
        }

        #region Update database

        /// <summary>
        /// Rows added since the last PrepareDB. Added to savedMaxID, it gives each new row's ID.
        /// </summary>
        int savingNodesCnt = 0;
        /// <summary>
        /// The highest ID already in the file when PrepareDB loaded it, or 0 for an empty table.
        /// </summary>
        long savedMaxID = 0;
        int currentParagraphCnt = 0;

        SQLiteConnection conn;
        /// <summary>
        /// Kept between PrepareDB and SaveData; SaveData writes through this adapter.
        /// </summary>
        SQLiteDataAdapter da;
        DataSet ds = new DataSet();

        /// <summary>
        /// Built on first use, then reused.
        /// </summary>
        private MaximumEntropySentenceDetector mSentenceDetector;
        private EnglishMaximumEntropyTokenizer mTokenizer;
        /// <summary>
        /// Running counter appended to sentence section names in FindSections.
        /// </summary>
        int sectionsCNT;

        List<string> Languages;

        public void PrepareDB(string projectPathName)
        {
            savingNodesCnt = 0;
            // The database file sits beside the project file with ".mt" appended, for example
            // "a.prj" gives "a.prj.mt".
            string fileName = projectPathName + ".mt";

            //if file is already opened - close it
            try{conn.Close();}
            catch { }

            //For update db
            if (!File.Exists(fileName))
            {
                // A new file gets the full schema, a project identifier and indexes before any
                // rows are loaded.
                SQLiteConnection.CreateFile(fileName);
                conn = new SQLiteConnection("Data Source=" + fileName);
                conn.Open();


                //System tables
                using (SQLiteCommand command = new SQLiteCommand("", conn))
                {
                    string strCommand = "";

                    //Common Data Table
                    strCommand = "";
                    // One row per stored segment: original text, translation, found text, status,
                    // note and the paragraph and XML it came from.
                    strCommand = 
                        "create table sections(ID INTEGER PRIMARY KEY , " + 
                                 " ParentID integer, " + 
                                "section_original varchar, section_found varchar, section_translated varchar, percentage varchar, " + 
                                "section_name varchar, section_paragraph varchar, " + 
                                "section_level int, section_paragraph_XML varchar, " + 
                                "section_length int, section_status int, section_note varchar " + 
                                ")";
                    command.CommandText = strCommand;
                    command.ExecuteNonQuery();

                    //User created names
                    strCommand = "";
                    strCommand = "create table user_segments(ID INTEGER PRIMARY KEY , " +
                                " SegmentName varchar, SegmentTranslation varchar, UseCurrent int, project_id varchar, IgnoreCase int)";
                    command.CommandText = strCommand;
                    command.ExecuteNonQuery();

                    //User regex
                    strCommand = "";
                    strCommand = "create table user_regex(ID INTEGER PRIMARY KEY , " +
                                " description varchar, template_search varchar, template_replace varchar, UseCurrent int, project_id varchar, " +
                                "WholeWords int, NotIgnoreCase int, UseWhildCards int, UseRegEx int)";
                    command.CommandText = strCommand;
                    command.ExecuteNonQuery();

                    //Project identifier
                    strCommand = "";
                    strCommand = "create table project_id(project_id varchar)";
                    command.CommandText = strCommand;
                    command.ExecuteNonQuery();
                    // A new GUID is made only when the file is created, and is both stored in the
                    // file and kept in CommonPlugin.projectID.
                    CommonPlugin.projectID = Guid.NewGuid().ToString();
                    command.CommandText = "insert into project_id(project_id) values ('"
                        + CommonPlugin.projectID + "')";
                    command.ExecuteNonQuery();

                    //Indexes on data
                    command.CommandText = "CREATE INDEX id_sections ON sections (id)";
                    command.ExecuteNonQuery();
                    command.CommandText = "CREATE INDEX id_segments ON user_segments (id)";
                    command.ExecuteNonQuery();
                    command.CommandText = "CREATE INDEX id_regex_segments ON user_regex (id)";
                    command.ExecuteNonQuery();
                    command.CommandText = "CREATE INDEX section_name_sections ON sections (section_name)";
                    command.ExecuteNonQuery();
                    command.CommandText = "CREATE INDEX len_sections ON sections (section_length)";
                    command.ExecuteNonQuery();
                    command.CommandText = "CREATE INDEX status_sections ON sections (section_status)";
                    command.ExecuteNonQuery();
                    command.CommandText = "CREATE INDEX note_sections ON sections (section_note)";
                    command.ExecuteNonQuery();

                }

            }
            else//just open it
            {
                // An existing file is opened as is; its stored project_id is not read here.
                conn = new SQLiteConnection("Data Source=" + fileName);
                conn.Open();

            }


            //Clear old data
            ds.Dispose();
            ds = new DataSet();

            using (SQLiteCommand command = new SQLiteCommand(conn))
            {
                command.CommandText = "select * from sections order by id";
                da = new SQLiteDataAdapter();
                da.SelectCommand = command;
                // The builder gives the adapter insert, update and delete commands derived from
                // the select, which da.Update needs in SaveData.
                SQLiteCommandBuilder builder = new SQLiteCommandBuilder(da);

                da.Fill(ds, "sections");

                object maxID = ds.Tables["sections"].Compute("MAX(ID)", "");
                // MAX over an empty table yields DBNull, giving 0. With stored IDs 1 to 40,
                // savedMaxID is 40, so the first new row gets 41.
                savedMaxID = (maxID == null || maxID == DBNull.Value) ? 0 : Convert.ToInt64(maxID);
            }
        }

        //Save collected data to DB
        public void SaveData()
        {
            // All rows are written in one transaction and committed together; an exception before
            // Commit leaves the file unchanged.
            using (SQLiteTransaction tr = conn.BeginTransaction())
            {
                using (SQLiteCommand command = new SQLiteCommand())
                {
                    command.Connection = conn;
                    // The select command from PrepareDB was disposed by its using block, so a
                    // fresh one and a fresh builder are attached before Update.
                    command.CommandText = "select * from sections order by id";
                    da.SelectCommand = command;
                    SQLiteCommandBuilder builder = new SQLiteCommandBuilder(da);                    

                    // Update inserts the rows added since Fill, because their RowState is Added.
                    da.Update(ds.Tables["sections"]);                    
                }
                tr.Commit();
            }
        }
        #endregion

        #region GetNodes and Save
        private void FindSections(string data, string bookmark, string paragraphXML)
        {

            //clean data from unknown symbols
            string clean_data = "";
            // Drops every character with a code below 32, such as tab, CR and LF; "A\tB\r\n"
            // becomes "AB".
            for (int i = 0; i < data.Length; i++)
            {
                if ((int)(data[i]) > 31)
                {
                    clean_data += data[i].ToString();
                }
            }            


            // Blank paragraphs produce no rows, no index documents and no counter change.
            if (clean_data.Trim() == "") return;
            string[] sentences = SplitSentences(clean_data);

            string currentSection = "";

            try
            {
                string cN = "";                

                cN = bookmark;
                for (int t = 0; t < sentences.Length; t++)
                {
                    currentSection = sentences[t];

                    // For example, bookmark "bm1" with sectionsCNT 7 gives the name "bm1секция7".
                    string sectionName = cN + "секция" + sectionsCNT.ToString();
                    // Empty sentences are skipped and do not advance sectionsCNT.
                    if (currentSection.Length > 0)
                    {
                        //Save section to DB
                        ProcessSavingSection(currentSection + "\r\n", sectionName, cN, paragraphXML, ref ds);

                        // The index document carries the same section name as the row, linking
                        // search hits to rows.
                        indexText(currentSection + "\r\n", sectionName);
                        sectionsCNT++;
                    }
                }
            }
            catch (Exception exx)
            {
                // An exception ends this paragraph's loop. The dialog shows the sentence being
                // processed, and the rest of the paragraph is skipped.
                MessageBox.Show(exx.ToString() + "\n\n" + currentSection);
            }
        }

        //Save section to database:
        //originalText      - text which should                save to DB                    "paragraph 1. paragraph 2. paragraph 3."
        //sectionName       - number of printed section        "bookmarkName1-[0]"           "bookmarkName2-[1:1:25]"
        //paragraphName     - number of source section                                       "bookmarkName2"
        //ProcessSavingSection(text, "bookmarkName1-[0]", bookmarkName1, ...)
        //ProcessSavingSection(text, "bookmarkName2-[1:1:25]", bookmarkName2, ...)
        //ProcessSavingSection(text, "bookmarkName2-[1:26:78]", bookmarkName2, ...)
        private void ProcessSavingSection(string originalText, string sectionName, string paragraphName, 
                                            string paragraphXML, ref DataSet ds)
        {
            savingNodesCnt++;

            // Each match of CommonPlugin.regex_remove_extra_spces becomes one space, then a line
            // break is appended. section_length below is measured on this result.
            string section_guid = CommonPlugin.regex_remove_extra_spces.Replace(originalText, " ") + "\r\n"; 

            DataRow dr = ds.Tables["sections"].NewRow();
            // savingNodesCnt is incremented first, so IDs continue after the highest ID already stored.
            dr["ID"] = savedMaxID + savingNodesCnt;
            // New rows start at level 0 with status 0 and empty found text, translation,
            // percentage and note.
            dr["ParentID"] = 0;
            dr["section_original"] = section_guid;
            dr["section_found"] = "";
            dr["section_translated"] = "";
            dr["percentage"] = "";
            dr["section_name"] = sectionName;
            dr["section_paragraph"] = paragraphName;
            dr["section_level"] = 0;
            dr["section_paragraph_XML"] = paragraphXML;
            dr["section_length"] = section_guid.Length;
            dr["section_status"] = 0;
            dr["section_note"] = "";
            ds.Tables["sections"].Rows.Add(dr);
        }

        //Save section to database:
        //originalText      - text which should                save to DB                    "paragraph 1. paragraph 2. paragraph 3."
        //sectionName       - number of printed section        "bookmarkName1-[0]"           "bookmarkName2-[1:1:25]"
        //paragraphName     - number of source section                                       "bookmarkName2"
        //ProcessSavingSection(text, "bookmarkName1-[0]", bookmarkName1, ...)
        //ProcessSavingSection(text, "bookmarkName2-[1:1:25]", bookmarkName2, ...)
        //ProcessSavingSection(text, "bookmarkName2-[1:26:78]", bookmarkName2, ...)
        private void ProcessSavingSectionWithTranslation(string originalText, string translation, 
                                                        string sectionName, string paragraphName,
                                            string paragraphXML, ref DataSet ds)
        {
            // Unlike ProcessSavingSection, the text is stored unchanged, the translation is filled
            // in and the length comes from the raw text.
            savingNodesCnt++;

            DataRow dr = ds.Tables["sections"].NewRow();
            dr["ID"] = savedMaxID + savingNodesCnt;
            dr["ParentID"] = 0;
            dr["section_original"] = originalText;
            dr["section_found"] = "";
            dr["section_translated"] = translation;
            dr["percentage"] = "";
            dr["section_name"] = sectionName;
            dr["section_paragraph"] = paragraphName;
            dr["section_level"] = 0;
            dr["section_paragraph_XML"] = paragraphXML;
            dr["section_length"] = originalText.Length;
            dr["section_status"] = 0;
            dr["section_note"] = "";
            ds.Tables["sections"].Rows.Add(dr);
        }

        private string[] SplitSentences(string paragraph)
        {
            if (mSentenceDetector == null)
            {
                // The English sentence model is the only one loaded, whatever the source language.
                mSentenceDetector = new EnglishMaximumEntropySentenceDetector(mModelPath + "EnglishSD.nbin");
            }

            return mSentenceDetector.SentenceDetect(paragraph);
        }

        private string TokenizeSentenceAndConcate(string sentence)
        {
            string retVal = "";

            // For example, "German" goes through the Snowball analyzer, while a language not in
            // Languages is returned unchanged.
            switch (LanguagePairs.sourceLanguage)
            {
                case "English":
                    retVal = tokenizeEnglish(sentence);
                    break;

                case "Russian":
                    retVal = tokenizeRussian(sentence);
                    break;
                default:
                    if (Languages.Contains(LanguagePairs.sourceLanguage))
                    {
                        retVal = tokenizeOther(sentence);
                    }
                    else
                    {
                        retVal = sentence;
                    }
                    break;
            }

            return retVal;
        }

        private string tokenizeOther(string sentence)
        {
            string retVal = "";

            // Runs the constructor's Snowball analyzer and joins the term texts with single
            // spaces. The result is trimmed so no leading space remains.
            TokenStream stream = analyzer.TokenStream("original_text", new StringReader(sentence));
            Lucene.Net.Analysis.Token token = stream.Next();


            while(token!=null)
            {
                retVal = retVal + " " + token.TermText();
                token = stream.Next();
            }

            return retVal.Trim();
        }

        private string tokenizeRussian(string sentence)
        {
            // Stems the whole sentence as one string with the Unicode Russian charset rather than
            // token by token.
            return RussianStemmer.Stem(sentence, RussianCharsets.UnicodeRussian);
        }

        private string tokenizeEnglish(string sentence)
        {
            if (mTokenizer == null)
            {
                // Loaded once from the models folder and reused for later sentences.
                mTokenizer = new EnglishMaximumEntropyTokenizer(mModelPath + "EnglishTok.nbin");
                mTokenizer.AlphaNumericOptimization = true;
            }

            string result = "";
            string[] buffer = mTokenizer.Tokenize(sentence);

            for (int i = 0; i < buffer.Length; i++)
            {
                // Each token is KStemmer-stemmed and followed by a space. The trailing space is
                // left, which the tokenized index field ignores.
                result = result + stemmer.stem(buffer[i]) + " ";
            }

            return result;
        }

        #endregion

        #region Lucene Index
        string indexPath = "";

        Lucene.Net.Store.Directory directory;
        Analyzer analyzer;
        Lucene.Net.Index.IndexWriter iwriter;

        //Create and open a new index
        private void PrepareIndex(string projectName)
        {
            
            // The index folder is named "index" and sits beside the project file, so every project
            // file in that folder uses the same index folder.
            indexPath = Path.GetDirectoryName(projectName) + "\\index";
            if (!Directory.Exists(indexPath)) Directory.CreateDirectory(indexPath);
            else{
            try{
                    // Any existing index is wiped. Failures are swallowed, and the create flag
                    // below still starts an empty index.
                    Directory.Delete(indexPath, true);
                    Directory.CreateDirectory(indexPath);
                }catch{}
            }                

            directory = Lucene.Net.Store.FSDirectory.GetDirectory(indexPath, true);
            // Uses the language analyzer chosen in the constructor, so indexing and later
            // searching with that analyzer tokenize alike.
            iwriter = new Lucene.Net.Index.IndexWriter(directory, analyzer, true);

            // At most 25000 terms of a single field are indexed.
            iwriter.SetMaxFieldLength(25000);
        }

        //Index tokenized words
        //Add each part to the search index:
        //paragraph 1 order 1
        //paragraph 1 order 2
        private void indexText(string text, string sectionNumber)
        {
            // Blank text adds no document.
            if (text.Trim() == "") return;

            // Text is lowercased and trimmed before the language-specific tokenizing and stemming.
            string sentence = TokenizeSentenceAndConcate(text.ToLower().Trim());

            Lucene.Net.Documents.Document doc = new Lucene.Net.Documents.Document();
            try
            {
                // The processed text is only indexed, not stored. section_id is only stored, not
                // indexed, so a hit returns the section name but cannot be searched by it.
                doc.Add(new Lucene.Net.Documents.Field("original_text", sentence, Lucene.Net.Documents.Field.Store.NO,
                                                        Lucene.Net.Documents.Field.Index.TOKENIZED));
                doc.Add(new Lucene.Net.Documents.Field("section_id", sectionNumber.Trim(),
                                                            Lucene.Net.Documents.Field.Store.YES,
                                                            Lucene.Net.Documents.Field.Index.NO));
                iwriter.AddDocument(doc);
            }
            catch { }
        }

        //Close index and save changes
        private void CloseIndex()
        {
            // Merges the index segments before closing. It must run after the last indexText,
            // since the writer is unusable once closed.
            iwriter.Optimize();
            iwriter.Close();
        }

        /// <summary>
        /// Stem each word of a sentence
        /// </summary>
        /// <param name="sentense">Text to stem</param>
        /// <returns></returns>
        private string Stem(string sentense)
        {
            // Splits on single spaces, so consecutive spaces give empty entries that are also
            // passed to the stemmer.
            string[] sentenseTMP = sentense.Split(" ".ToCharArray());
            string res = "";
            try
            {
                for (int i = 0; i < sentenseTMP.Length; i++)
                {
                    res = res + " " + stemmer.stem(sentenseTMP[i]);
                }
            }
            catch (Exception ex) { MessageBox.Show(LocalizationEngine.LE.str("error_stemming") + "\n" + ex.Message, LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error); }

            return res.Trim();
        }
        #endregion 

    }
}
