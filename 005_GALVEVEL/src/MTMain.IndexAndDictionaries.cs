/*
 * Looks up words in a folder of SQLite dictionary files (*.dic) and returns either a yes/no answer
 * or HTML built from every matching entry. DictionariesER opens the first file of each group of
 * eleven as a connection, attaches the next ten to it as db<i>, and keeps one connection per group
 * in connectionsPool. IsInDicts and Translate then walk the file indexes with the same grouping to
 * pick the connection and schema name. Both methods rely on the constructor having run
 * InitDictionaries first. PreProcessTranslation turns the stored entry markup into HTML.
 * IndexParam opens a Lucene searcher over an index directory, and PreTranslateSections is a plain
 * holder of matching values.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using System.Data.SQLite;

using Lucene.Net.Search;
using Lucene.Net.Store;




namespace GALVEVEL
{
	public partial class MTMain:WeifenLuo.WinFormsUI.DockContent
	{

        /// <summary>
        /// Holds an open Lucene searcher for one index directory; indexID and indexPath are only
        /// stored.
        /// </summary>
        private class IndexParam
        {
            private string indexID ="";
            private string indexPath = "";

            public IndexSearcher isearcher;
            public Directory directory;

            public IndexParam(string IndexPath, string IndexID)
            {
                indexID = IndexID;
                indexPath = IndexPath;

                // The false argument is Lucene's create flag, so an existing index is opened as it
                // is rather than wiped.
                directory = FSDirectory.GetDirectory(indexPath, false);
                isearcher = new IndexSearcher(directory);
            }
        }; //end of class IndexParam

	
	}//end class

    
}//end namespace

namespace GALVEVEL
{
    //several sections of a word for matching
    public class PreTranslateSections
    {
        /// <summary>
        /// These are public fields with no logic; the texts start empty, and length, percent and
        /// IgnoreCase start at zero or false.
        /// </summary>
        public int length;
        public float percent;
        public bool IgnoreCase;
        public string engText="";
        public string rusText ="";

        public PreTranslateSections()
        { }
    }; //end class


}//end namespace

namespace GALVEVEL
{
    //DictionariesER class is used to translate ER-dictionaryt
    public class DictionariesER
    {
        /// <summary>
        /// Shared by InitDictionaries, IsInDicts and Translate, each of which reassigns it; it has
        /// no fixed meaning between calls.
        /// </summary>
        private SQLiteConnection connection;
        //pool of connections to read all dictionaries faster
        private List<SQLiteConnection> connectionsPool = new List<SQLiteConnection>();

        private string DictPath = "";
        /// <summary>
        /// This stays 0 when no .dic file is found, and both lookup loops then check no dictionary
        /// beyond the first pool entry.
        /// </summary>
        public int dictsCnt;

        public DictionariesER(string path)
        {
            DictPath = path;

            // A trailing backslash is appended so DictPath always ends in a separator.
            if (!DictPath.EndsWith("\\"))
            {
                DictPath += "\\";
            }

            InitDictionaries();
        }

        //connect databases
        private void InitDictionaries()
        {
            if (DictPath == "")
            {
                return;
            }

            // Only files directly in DictPath that match *.dic are used, in the order GetFiles
            // returns them.
            string[] files = System.IO.Directory.GetFiles(DictPath, "*.dic");
            if (files.Length == 0)
            {
                return;
            }

            dictsCnt = files.Length;

            for (int i = 0; i < files.Length; i++)
            {
                // Eleven files share one connection, the main database plus ten attached, which
                // matches SQLite's default limit of ten attached databases. With 25 files, i = 0,
                // 11 and 22 open connections, and files 1–10, 12–21 and 23–24 are attached to
                // them.
                if (i % 11 == 0)//init connection
                {
                    SQLiteConnection newConnection = new SQLiteConnection("Data Source = \"" + files[i] + "\"");
                    newConnection.Open();

                    connectionsPool.Add(newConnection);
                    connection = newConnection;
                    
                }
                else//connect database
                {
                    // connection always holds the most recently opened group connection here,
                    // because i = 0 opens one before any attach runs.
                    SQLiteCommand attachCommand = new SQLiteCommand(connection);
                    // The alias uses the global file index, e.g. db13, so the lookups can rebuild
                    // it from i alone.
                    attachCommand.CommandText = "ATTACH DATABASE \"" + files[i] + "\" as db" + i.ToString();
                    attachCommand.ExecuteNonQuery();
                }
            }
        }//end method

        public bool IsInDicts(string word)
        {
            if (connectionsPool.Count == 0)
            {
                return false;
            }

            // The key is normalised the same way as in Translate: it is trimmed and lower-cased,
            // single quotes become double quotes and control characters (code 31 or below) are
            // dropped, so "Don't" is searched as don"t.
            word = word.Trim().ToLower();
            word = word.Replace("'", "\"");
            string preprocword = "";
            //eliminate special chars
            for (int i = 0; i < word.Length; i++)
            {
                if (word[i] >31)
                {
                    preprocword += word[i].ToString();
                }
            }
            word = preprocword;

            bool isInDict = false;

            // File 0 is the main database of the first pool connection, so its table needs no
            // schema prefix.
            connection = connectionsPool[0];
            SQLiteCommand selectTranslation = new SQLiteCommand("select * from dictionary where original_word=@word", connection);
            selectTranslation.Parameters.AddWithValue("@word", word);

            SQLiteDataReader reader = selectTranslation.ExecuteReader();
            if (reader.Read())
            {
                reader.Close();
                selectTranslation.Dispose();
                return true;
            }
            reader.Close();

            //iterate dictionaries in the pool
            for (int i = 1; i < dictsCnt; i++)
            {
                if (i % 11 == 0)//first dictionary in the pool
                {
                    int connID = i / 11;
                    connection = connectionsPool[connID];
                    // A new command is bound to each new group connection. The attached branch
                    // reuses it and changes only CommandText, so the @word parameter carries over.
                    selectTranslation = new SQLiteCommand("select * from dictionary where original_word=@word", connection);
                    selectTranslation.Parameters.AddWithValue("@word", word);
                    SQLiteDataReader r = selectTranslation.ExecuteReader();

                    if (r.Read())
                    {
                        r.Close();
                        selectTranslation.Dispose();
                        return true;
                    }
                    else
                    {
                        r.Close();
                    }
                }//if, end of if first dictionary
                else//attached dictionary
                {
                    selectTranslation.CommandText = "select * from db" + i.ToString() + ".dictionary where original_word=@word";
                    reader = selectTranslation.ExecuteReader();

                    if (reader.Read())
                    {
                        reader.Close();
                        isInDict = true;
                        // The first hit ends the search, so later dictionaries are never queried.
                        break;
                    }
                    else
                    {
                        reader.Close();
                    }
                }//end of if attached dictionary
            }

            selectTranslation.Dispose();

            return isInDict;
        }//end method

        /// <summary>
        /// Every dictionary containing the word adds one HTML block, in file order, and an empty
        /// string is returned when none match.
        /// </summary>
        public string Translate(string word)
        {
            if (connectionsPool.Count == 0)
            {
                return "";
            }

            word = word.Trim().ToLower();
            word = word.Replace("'", "\"");
            string preprocword = "";
            string translation = "";
            //eliminate special chars
            for (int i = 0; i < word.Length; i++)
            {
                if (word[i] >31)
                {
                    preprocword += word[i].ToString();
                }
            }

            word = preprocword;

            connection = connectionsPool[0];            
            SQLiteCommand selectTranslation = new SQLiteCommand("select * from dictionary where original_word=@word", connection);
            selectTranslation.Parameters.AddWithValue("@word", word);
            // Column 0 of the first row of dictionary_description is used as the dictionary's
            // label, shown in gray above its entry.
            SQLiteCommand selectShortName = new SQLiteCommand("select * from dictionary_description", connection);


            SQLiteDataReader reader = selectTranslation.ExecuteReader();
            string ts0;
            if (reader.Read())
            {
                // Only the first matching row in each dictionary is used, and its column 1 holds
                // the entry markup.
                ts0 = reader.GetValue(1).ToString();
                ts0 = PreProcessTranslation(ts0);
                reader.Close();
                reader = selectShortName.ExecuteReader();
                reader.Read();
                // Each block contains the label, the normalised word in red, the converted entry
                // and a horizontal rule.
                translation = "<FONT COLOR=GRAY size=1px face=\"Tahoma\">" + reader.GetValue(0).ToString() + "</FONT><br/><strong><FONT COLOR=RED size=2 face=\"Tahoma\">" + word + "</strong></FONT><br/>" + ts0 + "</br><hr/>";
            }
            reader.Close();

            //iterate dictionaries in the pool
            for (int i = 1; i < dictsCnt; i++)
            {
                if (i % 11 == 0)//first dictionary in the pool
                {
                    int connID = i / 11;
                    connection = connectionsPool[connID];
                    selectTranslation = new SQLiteCommand("select * from dictionary where original_word=@word", connection);
                    selectTranslation.Parameters.AddWithValue("@word", word);
                    // Both commands are rebuilt for the group's connection. The attached branch
                    // below then retargets them with the db<i> prefix.
                    selectShortName = new SQLiteCommand("select * from dictionary_description", connection);
                    reader = selectTranslation.ExecuteReader();

                    if (reader.Read())
                    {
                        ts0 = reader.GetValue(1).ToString();
                        ts0 = PreProcessTranslation(ts0);
                        reader.Close();
                        reader = selectShortName.ExecuteReader();
                        reader.Read();
                        translation += "<FONT COLOR=GRAY size=1px face=\"Tahoma\">" + reader.GetValue(0).ToString() + "</FONT><br/><strong><FONT COLOR=RED size=2 face=\"Tahoma\">" + word + "</strong></FONT><br/>" + ts0 + "</br><hr/>";
                    }
                    reader.Close();
                }//if, end of if first dictionary
                else//attached dictionary
                {
                    selectTranslation.CommandText = "select * from db" + i.ToString() + ".dictionary where original_word=@word";
                    // The label query must point at the same attached database as the word query,
                    // or the entry would get another dictionary's label.
                    selectShortName.CommandText = "select * from db" + i.ToString() + ".dictionary_description";
                    reader = selectTranslation.ExecuteReader();

                    if (reader.Read())
                    {
                        ts0 = reader.GetValue(1).ToString();
                        ts0 = PreProcessTranslation(ts0);
                        reader.Close();
                        reader = selectShortName.ExecuteReader();
                        reader.Read();
                        translation += "<FONT COLOR=GRAY size=1px face=\"Tahoma\">" + reader.GetValue(0).ToString() + "</FONT><br/><strong><FONT COLOR=RED size=2 face=\"Tahoma\">" + word + "</strong></FONT><br/>" + ts0 + "</br><hr/>";
                    }
                    reader.Close();
                }//end of if attached dictionary
            }

            selectShortName.Dispose();
            GC.Collect();

            return translation;
        }//end method

        //translation convert
        //from XML to HTML
        private string PreProcessTranslation(string original)
        {
            // These are plain string replacements of the entry tags with HTML font and style
            // markup, applied in the order written.
            string translation = original.Replace("<k>", "<strong><FONT COLOR=BLACK size=1px>");
            translation = translation.Replace("</k>", "<FONT/></strong><br/>");
            translation = translation.Replace("<opt>", "<strong><FONT COLOR=GRAY>");
            translation = translation.Replace("</opt>", "<FONT/></strong><FONT COLOR=BLACK/>");
            translation = translation.Replace("<def>", "<blockquote>");
            translation = translation.Replace("</def>", "</blockquote>");
            translation = translation.Replace("<pos>", "<strong><FONT COLOR=GRAY size=1px>");
            translation = translation.Replace("</pos>", "<FONT/></strong><FONT COLOR=BLACK/>");
            translation = translation.Replace("<tense>", "<strong><FONT COLOR=BLUE size=1px>");
            translation = translation.Replace("</tense>", "<FONT/></strong><FONT COLOR=BLACK/>");
            translation = translation.Replace("<tr>", "<strong><FONT COLOR=GRAY size=1px>");
            translation = translation.Replace("</tr>", "<FONT/></strong><FONT COLOR=BLACK/>");
            translation = translation.Replace("<dtrn>", "");
            translation = translation.Replace("</dtrn>", "<br/>");
            translation = translation.Replace("<kref>", "<FONT COLOR=GRAY size=1px>см. ");
            translation = translation.Replace("</kref>", "</FONT><FONT COLOR=BLACK/>");
            translation = translation.Replace("<rref>", "");
            translation = translation.Replace("</rref>", "");
            // The text inside iref becomes an href value, so <iref>a.wav</iref> becomes <link
            // href="a.wav"/>.
            translation = translation.Replace("<iref>", "<link href=\"");
            translation = translation.Replace("</iref>", "\"/>");
            translation = translation.Replace("<abr>", "<strong><FONT COLOR=BLUE size=2px><i>");
            translation = translation.Replace("</abr>", "<FONT/></strong></i><FONT COLOR=BLACK/>");
            // Only the tag prefix is replaced and the attribute value is kept, so <c c="red">
            // becomes <FONT COLOR="red">.
            translation = translation.Replace("<c c=", "<FONT COLOR=");
            translation = translation.Replace("</c>", "</FONT><FONT COLOR=BLACK/>");
            translation = translation.Replace("<ex>", "<FONT COLOR=TOMATO>");
            translation = translation.Replace("</ex>", "</FONT><br/><FONT COLOR=BLACK/>");
            translation = translation.Replace("<co>", "<FONT COLOR=GRAY size=1px><i>");
            translation = translation.Replace("</co>", "</FONT></i><FONT COLOR=BLACK/>");
            translation = translation.Replace("<su>", "<FONT COLOR=GREEN size=1px><i>");
            translation = translation.Replace("</su>", "</FONT></i><FONT COLOR=BLACK/>");

            // Numbers 0 to 49 followed by ")", "&gt" or "." start a new bold line. Numbers
            // followed by "&gt" are shown with ")".
            for (int i = 0; i < 50; i++)
            {
                // The negative lookbehind stops a digit from matching at the end of a longer
                // number. For "12)", the pass with i = 2 skips it because a 1 comes before the 2,
                // and the pass with i = 12 turns it into <br/><strong>12)</strong>. "3&gt" is
                // rewritten the same way as "3)".
                translation = Regex.Replace(translation, "(?<![0-9])" + i.ToString() + @"\)", "<FONT COLOR=BLACK size=2px><br/><strong>" + i.ToString() + ")</strong>");
                translation = Regex.Replace(translation, "(?<![0-9])" + i.ToString() + "&gt", "<FONT COLOR=BLACK size=2px><br/><strong>" + i.ToString() + ")</strong>");
                // A number followed by a dot starts a gray bold line, and the following text
                // switches back to black.
                translation = Regex.Replace(translation, "(?<![0-9])" + i.ToString() + @"\.", "<FONT COLOR=GRAY size=2px><br/><strong>" + i.ToString() + ".</strong><FONT COLOR=BLACK>");
            }

            // Example markers are replaced with a gray font opener and an empty bold pair.
            translation = translation.Replace("_Ex:", "<FONT COLOR=GRAY size=2px><strong></strong>");
            translation = translation.Replace("- *", "<FONT COLOR=BLACK size=2px><br/><strong>-  *</strong>");
            // These part-of-speech abbreviations are shown in larger blue bold text, and the
            // following text returns to black.
            translation = translation.Replace("сущ.", "<FONT COLOR=BLUE size=3px><strong>сущ.</strong><FONT COLOR=BLACK size=2px>");
            translation = translation.Replace("прил.", "<FONT COLOR=BLUE size=3px><strong>прил.</strong><FONT COLOR=BLACK size=2px>");
            translation = translation.Replace("нареч.", "<FONT COLOR=BLUE size=3px><strong>нареч.</strong><FONT COLOR=BLACK size=2px>");
            translation = translation.Replace("гл.", "<FONT COLOR=BLUE size=3px><strong>гл.</strong><FONT COLOR=BLACK size=2px>");

            // Newlines are converted last, so line breaks in the stored text still show as line
            // breaks in the HTML.
            translation = translation.Replace("\n", "<br/>");

            return translation;
        }//end method

       

    }//end class
}// end namespace
