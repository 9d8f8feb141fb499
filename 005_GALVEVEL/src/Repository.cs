/*
 * Keeps a translation repository as pairs of original and translated sections in an SQLite file,
 * with a Lucene full-text index of the original text in a sibling ".index" folder for fuzzy
 * lookup. The constructor picks an analyzer and opens or creates both stores; the index is built
 * from the sections table when its folder is missing. AddToRepository saves a project's sections
 * and then either appends them to the open index or rebuilds it. FindSegmentsByIndex returns
 * matching section IDs from the index, and GetPairByID reads the text pair for one ID back from
 * the database. The connection, searcher and analyzer are shared fields, so the index must be
 * reopened after every write before searching again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using Lucene.Net.Index;
using Lucene.Net.Analysis.Snowball;
using Lucene.Net.Store;
using Lucene.Net.Documents;
using Lucene.Net.Search;
using Lucene.Net.Analysis;
using Monodoc.Lucene.Net.Analysis.RU;
using OpenNLP.Tools.Tokenize;
using LuceneFilters.KStemmer;

namespace GALVEVEL
{
    public class Repository
    {
        /// <summary>
        /// Holds the "sections" table loaded by da; AddToRepository replaces it with an empty
        /// schema-only copy that collects the new rows.
        /// </summary>
        DataSet ds = new DataSet();
        SQLiteConnection conn;
        SQLiteDataAdapter da;
        //New Index engine
        //Snowball
        Analyzer analyzer;
        //KStemmer
        KStemmer stemmer = new KStemmer();

        /// <summary>
        /// Prefix joined directly to "EnglishTok.nbin", so it needs a trailing path separator, e.g.
        /// "C:\models\" gives "C:\models\EnglishTok.nbin".
        /// </summary>
        string mModelPath = "";

        //Engine index
        Lucene.Net.Store.Directory directory;
        /// <summary>
        /// Only closed here and never assigned in this class; bulk writes use local writers
        /// instead.
        /// </summary>
        IndexWriter iwriter;
        EnglishMaximumEntropyTokenizer mTokenizer;

        /// <summary>
        /// A Lucene searcher sees the index as it was when opened, so OpenIndex is called again
        /// after each write.
        /// </summary>
        IndexSearcher isearcher;

        /// <summary>
        /// Set per call of AddToRepository: Global means the whole index is rebuilt after saving,
        /// Local means the new rows are appended to the existing index.
        /// </summary>
        bool bDoGlobalReindex = false;
        bool bDoLocalReindex = false;

        string indexPath = "";

        /// <summary>
        /// The Snowball analyzer uses the current source language when it is built in, otherwise
        /// English, and the same analyzer is used for indexing and querying.
        /// </summary>
        public Repository(string RepositoryFile, string ModelPath)
        {
            mModelPath = ModelPath;
            if (LanguagePairs.BiltInLanguages.Contains(LanguagePairs.sourceLanguage))
            {
                analyzer = new SnowballAnalyzer(LanguagePairs.sourceLanguage);
            }
            else
            {
                analyzer = new SnowballAnalyzer("English");
            }
            ProcessRepositoryDB(RepositoryFile);
        }

        /// <summary>
        /// Derives the index folder from the database name, e.g. "C:\data\main.db" gives
        /// "C:\data\main.index", then opens both stores and loads all sections.
        /// </summary>
        void ProcessRepositoryDB(string RepositoryFile)
        {
            //Get Index Path
            indexPath = Path.GetDirectoryName(RepositoryFile) + "\\" + Path.GetFileNameWithoutExtension(RepositoryFile) + ".index";

            //Repository
            string mdbFile = RepositoryFile;
            try
            {
                // On the first call conn is still null, so this throws and the empty catch lets
                // opening continue.
                conn.Close();
            }
            catch    
            {
            }

            // A missing file gets the full schema: sections, user_segments and user_regex tables
            // plus their indexes.
            if (!File.Exists(mdbFile))
            {
                SQLiteConnection.CreateFile(mdbFile);
                conn = new SQLiteConnection("Data Source=" + mdbFile);
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand("", conn);
                string sql = "";
                sql = "create table sections(ID INTEGER PRIMARY KEY ,  section_original varchar, section_translated varchar, section_length int, project_id varchar, theme_code varchar )";
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                sql = "create table user_segments(ID INTEGER PRIMARY KEY ,  SegmentName varchar, SegmentTranslation varchar, UseCurrent int, project_id varchar)";
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                sql = "create table user_regex(ID INTEGER PRIMARY KEY ,  description varchar, template_search varchar, template_replace varchar, UseCurrent int, project_id varchar, WholeWords int, NotIgnoreCase int, UseWhildCards int, UseRegEx int)";
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                //Create Index

                cmd.CommandText = "CREATE INDEX id_sections ON sections (id)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE INDEX len_sections ON sections (section_length)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE INDEX projects_sections ON sections (project_id)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE INDEX theme_sections ON sections (theme_code)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "CREATE INDEX id_segments ON user_segments (id)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "CREATE INDEX id_regex_segments ON user_regex (id)";
                cmd.ExecuteNonQuery();

                cmd.Dispose();
            }
            else
            {
                conn = new SQLiteConnection("Data Source=" + mdbFile);
                conn.Open();
            }

            // A missing index folder is built from whatever is already in sections, which is empty
            // for a new database.
            if (!System.IO.Directory.Exists(indexPath))
            {
                PrepareIndex();
            }
            else
            {
                OpenIndex();
            }

            ds.Dispose();
            ds = new DataSet();
            SQLiteCommand cmd1 = new SQLiteCommand(conn);
            cmd1.CommandText = "select * from sections order by id";
            da = new SQLiteDataAdapter();
            da.SelectCommand = cmd1;
            // The builder attaches to da so that da.Update can generate insert, update and delete
            // commands from the select.
            SQLiteCommandBuilder bld = new SQLiteCommandBuilder(da);
            da.Fill(ds, "sections");
            cmd1.Dispose();
        }

        void OpenIndex()
        {
            // The false flag opens an existing index without wiping it.
            directory = FSDirectory.GetDirectory(indexPath, false);
            isearcher = new IndexSearcher(directory);
        }

        /// <summary>
        /// Deletes and recreates the folder, so the rebuild always starts empty; a failed delete is
        /// ignored and indexing goes on over the existing folder.
        /// </summary>
        void PrepareIndex()
        {

            if (!System.IO.Directory.Exists(indexPath))
            {
                System.IO.Directory.CreateDirectory(indexPath);
            }
            else
            {
                try
                {
                    System.IO.Directory.Delete(indexPath, true);
                    System.IO.Directory.CreateDirectory(indexPath);
                }
                catch
                {
                }
            }
            IndexateData();
            OpenIndex();
        }

        /// <summary>
        /// Releases the open writer and directory before PrepareIndex deletes the folder they point
        /// to.
        /// </summary>
        public void ReindexData()
        {
            try
            {
                if (iwriter != null)
                {
                    iwriter.Close();
                }
                directory.Close();
            }
            catch
            {
            }
            PrepareIndex();
        }

        void IndexateData()
        {
            // Local variable shadowing the field; the true flag creates or clears the index.
            FSDirectory directory = FSDirectory.GetDirectory(indexPath, true);

            // The writer's create flag is true, so the index contains only documents added in this
            // pass; SetMaxFieldLength caps each field at 25000 terms.
            IndexWriter _iwriter = new IndexWriter(directory, analyzer, true);
            _iwriter.SetMaxFieldLength(25000);
            ProgressForm prf = new ProgressForm();
            prf.lblStatus.Text = LocalizationEngine.LE.str("rep_indexing");
            SQLiteCommand cmd = new SQLiteCommand("", conn);

            //Count records
            cmd.CommandText = "select count(*) from sections";
            SQLiteDataReader rdr = cmd.ExecuteReader();
            rdr.Read();
            prf.progressBar1.Maximum = int.Parse(rdr.GetValue(0).ToString());
            prf.progressBar1.Value = 0;
            rdr.Close();

            // The progress window is only shown when there is at least one record.
            if (prf.progressBar1.Maximum > 0)
            {
                prf.Show();
            }

            string sql = "select section_original, id, section_length, theme_code from sections order by ID";
            cmd.CommandText = sql;
            rdr = cmd.ExecuteReader();

            int counter = 0;
            while (rdr.Read())
            {
                string document = rdr.GetValue(0).ToString();
                string id = rdr.GetValue(1).ToString();
                string len = rdr.GetValue(2).ToString();
                string theme = rdr.GetValue(3).ToString();

                indexText(document, id, theme, len, _iwriter);
                counter++;
                // Value is kept below Maximum, so with 5 records the bar stops at 4; DoEvents
                // keeps the window repainting during the loop.
                if (counter < prf.progressBar1.Maximum)
                {
                    prf.progressBar1.Value = counter;
                    Application.DoEvents();
                }
            }
            rdr.Close();
            cmd.Dispose();

            prf.Close();

            // Merges segments before closing; OpenIndex must run afterwards for searches to see
            // the result.
            _iwriter.Optimize();
            _iwriter.Close();
            directory.Close();
        }

        public void CloseRepository()
        {
            CloseIndex();
            conn.Close();
        }

        //Indexing with Lucen.Net
        private string TokenizeSentenceAndConcate(string sentence)
        {
            string retval = "";
            switch (LanguagePairs.sourceLanguage)
            {
                case "English":
                    retval = tokenizeEnglish(sentence);
                    break;
                case "Russian":
                    retval = tokenizeRussian(sentence);
                    break;
                default:
                    if (LanguagePairs.BiltInLanguages.Contains(LanguagePairs.sourceLanguage))
                    {
                        retval = tokenizeOther(sentence);
                    }
                    else
                    {
                        retval = sentence;
                    }
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Runs the sentence through the Snowball analyzer and joins the emitted terms with single
        /// spaces.
        /// </summary>
        string tokenizeOther(string sentence)
        {
            string retval = "";
            TokenStream ts = analyzer.TokenStream("original_text", new StringReader(sentence));
            Token tok = ts.Next();
            while (tok != null)
            {
                retval = retval + " " + tok.TermText();
                tok = ts.Next();
            }
            return retval.Trim();
        }

        string tokenizeRussian(string sentence)
        {
            return RussianStemmer.Stem(sentence, RussianCharsets.UnicodeRussian);
        }

        string tokenizeEnglish(string sentence)
        {
            // The tokenizer model is loaded lazily on first English use and kept for later calls.
            if (mTokenizer == null)
            {
                mTokenizer = new EnglishMaximumEntropyTokenizer(mModelPath + @"EnglishTok.nbin");
                mTokenizer.AlphaNumericOptimization = true;
            }

            string retval = "";
            string[] words = mTokenizer.Tokenize(sentence);
            for (int i = 0; i < words.Length; i++)
            {
                // Each word gets a trailing space, so the result ends with one space, unlike the
                // other branches.
                retval = retval + stemmer.stem(words[i]) + " ";
            }
            return retval;
        }

        /// <summary>
        /// Documents with blank text are skipped, so some section IDs never appear in the index.
        /// </summary>
        void indexText(string text, string sectionID, string Theme_Code, string sectionLength, IndexWriter _iwriter)
        {
            if (text.Trim() == "")
            {
                return;
            }

            // Text is lowercased and trimmed before tokenising; FindSegmentsByIndex also tokenises
            // its input, then stems it again.
            string lnk = TokenizeSentenceAndConcate(text.ToLower().Trim());

            Document doc = new Document();
            try
            {
                // Only original_text is searchable and it is not stored; the other three fields
                // are stored but not indexed, so they can be read from hits but not queried.
                doc.Add(new Field("original_text", lnk, Field.Store.NO, Field.Index.TOKENIZED));
                doc.Add(new Field("section_id", sectionID.Trim(), Field.Store.YES, Field.Index.NO));
                doc.Add(new Field("theme_code", Theme_Code.Trim(), Field.Store.YES, Field.Index.NO));
                doc.Add(new Field("section_length", sectionLength.Trim(), Field.Store.YES, Field.Index.NO));
                // Any exception while adding silently drops this record from the index.
                _iwriter.AddDocument(doc);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each resource is closed in its own try so a failure on one still lets the others close;
        /// the fields are nulled so later checks see them as closed.
        /// </summary>
        void CloseIndex()
        {
            try
            {
                if (iwriter != null)
                {
                    iwriter.Optimize();
                    iwriter.Close();
                    iwriter = null;
                }
            }
            catch
            {
            }

            try
            {
                if (isearcher != null)
                {
                    isearcher.Close();
                    isearcher = null;
                }
            }
            catch
            {
            }

            try
            {
                if (directory != null)
                {
                    directory.Close();
                    directory = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Splits on single spaces and stems each word with KStemmer; on error a message is shown
        /// and the words stemmed so far are returned.
        /// </summary>
        string Stem(string sentense)
        {
            string[] words = sentense.Split(" ".ToCharArray());
            string retval = "";
            try
            {
                for (int i = 0; i < words.Length; i++)
                {
                    retval = retval + " " + stemmer.stem(words[i]);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(LocalizationEngine.LE.str("error_stemming") + "\n" + er.Message, LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retval.Trim();
        }

        /// <summary>
        /// Saves the nodes of one project as new sections, asking first whether to replace the
        /// project if it already has rows, and keeps the index in step with the saved rows.
        /// </summary>
        public void AddToRepository(string ProjectID, string ThemeCode, TreeListNodes data)
        {
            ProgressForm prf = new ProgressForm();
            prf.lblStatus.Text = LocalizationEngine.LE.str("save_to_rep");
            prf.progressBar1.Value = 0;
            prf.progressBar1.Maximum = data.Count;
            prf.Show();
            ulong rowID = 0;

            // Both flags are reset so a previous call cannot affect this one.
            bDoLocalReindex = false;
            bDoGlobalReindex = false;

            //Check if need to start ReIndex
            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
                cmd.CommandText = "select count(*) from sections where project_id=@project_id";
                cmd.Parameters.AddWithValue("@project_id", ProjectID);
                object fnd = cmd.ExecuteScalar();
                if (fnd != null)
                {
                    // Existing rows mean a replace: declining closes the progress window and
                    // returns before anything is deleted or written.
                    if (ulong.Parse(fnd.ToString()) > 0) //--------------НАЙДЕНО
                    {
                        bDoLocalReindex = false;
                        //Message box
                        if (MessageBox.Show(LocalizationEngine.LE.str("sure_replace_in_rep"), LocalizationEngine.LE.str("mess"),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            bDoGlobalReindex = true;
                        }
                        else
                        {
                            prf.Close();
                            return;
                        }

                    }
                    else  //--------------НЕ НАЙДЕНО
                    {
                        //Do nothing but reindex local
                        bDoLocalReindex = true;
                    }
                }
                else//--------------НЕ НАЙДЕНО
                {
                    //Do nothing but reindex local
                    bDoLocalReindex = true;
                }

                // The delete runs only for a new project or after the replace was confirmed above;
                // a confirmed replace rebuilds the whole index afterwards.
                cmd.CommandText = "delete from sections where project_id=@project_id";
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();

                cmd.CommandText = "select max(id) from sections";
                object obj = cmd.ExecuteScalar();
                if (obj != null)
                {
                    // On an empty table max(id) is DBNull, whose ToString is empty, so "0" parses
                    // to 0; if max is 57, "057" parses to 57 and the first new ID becomes 58.
                    rowID = ulong.Parse("0" + obj.ToString());
                }
                rowID++;

                ds = new DataSet();
                // Loads only the table schema with no rows, so da.Update later inserts just the
                // rows added in the loop.
                cmd.CommandText = "select * from sections where 1=0";
                da = new SQLiteDataAdapter();
                da.SelectCommand = cmd;
                new SQLiteCommandBuilder(da);
                da.Fill(ds, "sections");

                //Start/stop local reindex

                FSDirectory newdir = null;
                IndexWriter insertwriter = null;
                // For a new project the searcher and directory are released and the existing index
                // is opened with the create flag false, so documents are appended, not replaced.
                if (bDoLocalReindex)
                {
                    CloseIndex();
                    newdir = FSDirectory.GetDirectory(indexPath, false);
                    insertwriter = new IndexWriter(newdir, analyzer, false);
                    insertwriter.SetMaxFieldLength(25000);
                }

                for (int i = 0; i < data.Count; i++)
                {
                    prf.progressBar1.Value = i;
                    // Nodes whose translation in column 2 is blank after removing newlines are not
                    // saved, but rowID still advances, so IDs can skip, e.g. 58 and 60 saved, 59
                    // unused.
                    if (data[i].GetValue(2).ToString().Trim().Replace("\n", "") != "")
                    {
                        ProcessSavingNode(data[i], ref ds, ThemeCode, ProjectID, rowID);

                        if (bDoLocalReindex)
                        {
                            string text = data[i].GetValue(0).ToString();
                            string id = rowID.ToString();
                            string len = data[i].GetValue(8).ToString();
                            // The index document gets the same rowID as the database row, which is
                            // how FindSegmentsByIndex results map back to GetPairByID.
                            indexText(text, id, ThemeCode, len, insertwriter);
                        }

                    }
                    rowID++;
                    Application.DoEvents();
                }

                //Optimizing local index
                if (bDoLocalReindex)
                {
                    //Optimize index
                    prf.lblStatus.Text = LocalizationEngine.LE.str("index_optimizing");
                    Application.DoEvents();
                    insertwriter.Optimize();
                    insertwriter.Close();
                    newdir.Close();
                    // Reopens the searcher so the appended documents become visible to searches.
                    OpenIndex();
                }
                // All collected rows are inserted in one transaction and committed together.
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    da.Update(ds.Tables["sections"]);
                    transaction.Commit();
                }

            }

            prf.Close();
            //Reindex global
            if (bDoGlobalReindex)
            {
                CloseIndex();
                ReindexData();
                OpenIndex();
            }
        }
        /// <summary>
        /// Builds one sections row from a node: column 0 is the original, column 2 the translation
        /// with tags stripped, and column 8 the length, with null giving 0.
        /// </summary>
        private void ProcessSavingNode(TreeListNode node, ref DataSet ds, string ThemeCode, string ProjectID, ulong rowID)
        {
            //Trim segments for saving to repository only
            DataRow row = ds.Tables["sections"].NewRow();
            row["ID"] = rowID;
            row["section_original"] = node.GetValue(0).ToString();
            row["section_translated"] = TrimTags(node.GetValue(2).ToString());
            row["section_length"] = node.GetValue(8) == null ? 0 : int.Parse(node.GetValue(8).ToString());
            row["project_id"] = ProjectID;
            row["theme_code"] = ThemeCode;
            ds.Tables["sections"].Rows.Add(row);
        }

        /// <summary>
        /// Each numbered tag pattern from {0} to {99}, and its closing {/n} form, is passed to
        /// CommonPlugin.ReplaceEx with a single space as replacement; numbers of 100 and above are
        /// not covered, and the final Trim removes spaces left at the ends.
        /// </summary>
        private string TrimTags(string p)
        {
            for (int i = 0; i < 100; i++)
            {
                p = CommonPlugin.ReplaceEx(p, "{" + i.ToString() + "}", " ");
                p = CommonPlugin.ReplaceEx(p, "{/" + i.ToString() + "}", " ");
            }
            return p.Trim();
        }

        /// <summary>
        /// On entry maxFound is the minimum score a hit needs; on exit it holds the best qualifying
        /// score, even when that hit was then filtered out by theme or length.
        /// </summary>
        public List<string> FindSegmentsByIndex(string text, ref float maxFound, List<string> ThemeCodes, int SegmentLength)
        {
            float minFound = maxFound;
            List<string> retval = new List<string>();
            string foundID = "";
            // Reset before the try, so any exception leaves the caller with 0 and whatever IDs
            // were gathered so far.
            maxFound = 0;
            try
            {
                string src = TokenizeSentenceAndConcate(text);

                src = Regex.Replace(src, CommonPlugin.delims, " ");
                src = Stem(src);
                // The query is built from the same analyzer and field used at indexing time.
                Query query = Similarity.Net.SimilarityQueries.FormSimilarQuery(src, analyzer, "original_text", null);

                Hits hits = isearcher.Search(query);

                float maximum_found = 0.0F;

                for (int i = 0; i < hits.Length(); i++)
                {
                    if (hits.Score(i) >= minFound)
                    {

                        if (hits.Score(i) > maximum_found)
                        {
                            maximum_found = hits.Score(i);
                        }

                        Document doc = hits.Doc(i);

                        bool bAddMe = false;
                        if (ThemeCodes == null || ThemeCodes.Count == 0)
                        {
                            bAddMe = true;
                        }
                        else
                        {
                            for (int j = 0; j < ThemeCodes.Count; j++)
                            {
                                string id = doc.Get("theme_code");
                                if (id == ThemeCodes[j])
                                {
                                    bAddMe = true;
                                    break;
                                }
                                else if (id.Length > ThemeCodes[j].Length)
                                {
                                    if (id.IndexOf(ThemeCodes[j]) == 0)
                                    {
                                        bAddMe = true;
                                        break;
                                    }
                                }
                            }
                        }

                        if (bAddMe)
                        {
                            if (SegmentLength > 0)//Has length less than needed one
                            {
                                // Allows sections up to three units longer than requested, e.g.
                                // SegmentLength 10 accepts 13 but not 14; zero or a negative value
                                // turns the check off.
                                if (int.Parse(doc.Get("section_length")) <= SegmentLength + 3)
                                {
                                    foundID = doc.Get("section_id");
                                    retval.Add(foundID);
                                }
                            }
                            else
                            {
                                foundID = doc.Get("section_id");
                                retval.Add(foundID);
                            }
                        }
                    }
                }
                maxFound = maximum_found;
            }
            catch
            {
            }
            return retval;
        }


        /// <summary>
        /// Returns null when no row has this ID; otherwise both texts are trimmed, their CRLF pairs
        /// removed, and one leading and one trailing separator character stripped.
        /// </summary>
        public PreTranslateSections GetPairByID(ulong id)
        {
            string separators = "`~!@#$%^&*()_-+=|'\";:.>,</?";

            PreTranslateSections retval = null;

            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
                cmd.CommandText = "select section_original, section_translated, section_length " +
                    " from sections where id=" + id.ToString();
                SQLiteDataReader rdr = cmd.ExecuteReader();

                if (rdr.Read())
                {
                    retval = new PreTranslateSections();
                    retval.engText = rdr.GetValue(0).ToString().Trim().Replace("\r\n", "");

                    try
                    {
                        // Strips at most one character per end, e.g. "(Hello.)" becomes "Hello."
                        // after the front and "Hello." after the back, leaving the inner dot; an
                        // empty string throws on indexing and the empty catch leaves it as is.
                        if (separators.Contains(retval.engText[0].ToString()))
                        {
                            retval.engText = retval.engText.Substring(1);
                        }
                    }
                    catch
                    {
                    }
                    try
                    {

                        if (separators.Contains(retval.engText[retval.engText.Length - 1].ToString()))
                        {
                            retval.engText = retval.engText.Substring(0, retval.engText.Length - 1);
                        }
                    }
                    catch
                    {
                    }

                    retval.rusText = rdr.GetValue(1).ToString().Trim().Replace("\r\n", "");
                    try
                    {
                        if (separators.Contains(retval.rusText[0].ToString()))
                        {
                            retval.rusText = retval.rusText.Substring(1);
                        }
                    }
                    catch
                    {
                    }
                    try
                    {

                        if (separators.Contains(retval.rusText[retval.rusText.Length - 1].ToString()))
                        {
                            retval.rusText = retval.rusText.Substring(0, retval.rusText.Length - 1);
                        }
                    }
                    catch
                    {
                    }
                    // Parses the stored length, so a non-numeric value makes this call throw.
                    retval.length = int.Parse(rdr.GetValue(2).ToString());
                }
                rdr.Close();
            }

            return retval;
        }

    }
}
