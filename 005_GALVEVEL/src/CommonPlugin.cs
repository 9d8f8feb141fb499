/*
 * Holds the program's shared state in static fields and offers helpers that work on it: the open
 * forms and helper objects, the SQLite connections, and the tables loaded from them. SetRepository
 * opens a repository file and reuses the current one when the path has not changed. Load_EBMT
 * fills ebmt_ds from the ebmt table and creates the matching engine. ebmt_ProcessData then adds
 * original/translation fragment pairs taken from two sentence pairs, and
 * ebmt_get_sentences_with_length_less_current reads them back. Load_EBMT must run before
 * ebmt_ProcessData, because the engine is null until then. User search-and-replace templates go
 * from the user_regex table into two parallel lists of compiled regexes and replacements, settings
 * go through the executable's appSettings, and Filters.xml is parsed into FilesFilterItems.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Configuration;
using System.Data.SQLite;
using System.Data;
using System.Text.RegularExpressions;
using System.IO;
using System.Diagnostics;

namespace GALVEVEL
{
    public static class CommonPlugin
    {
        public static bool mainWindowActive = false;
        public static MTMain myMTForm = null;
        public static GALVEVEL galvevel = null;
        public static SentenceHelper SHelper = null;
        public static DictionariesER dictER = null;
        public static UserSegments userSegments = null;
        public static SentenceTags sentenceTags = null;
        public static ExtendedEditor extendedEditor = null;
        public static Suggetions suggetions = null;
        public static RegExForm regex = null;
        public static GoogleTranslate google = null;
        public static EBMT ebmt = null;
        public static ImportFromTranslationFile importFromTranslationFile = null;
        public static bool pasteNew = false;
        public static bool pasteEmptySections = true;
        public static bool bAnalizing = false;

        public static string CurrentSectionOriginalText = "";
        public static string LastTranslatedText = "";
        public static string CurrentWordFileName = "";
        public static MSWordProcessing WP = null;

        public static string DictRR_Path = "";
        public static string DictER_Path = "";
        public static string DictEE_Path = "";
        public static string fileFormat = "";
        public static string projectID = "";
        public static string designType = "ribbon";

        public static string RegExPath = "";
        public static string RegExDB = "";

        public static SQLiteConnection RegExConnection = null;
        public static SQLiteConnection ProjectConnection = null;

        public static Regex regex_remove_extra_spces = new Regex(@"\s+", RegexOptions.Compiled);
        public static Regex regex_correct_carriage_return = new Regex(@"\n", RegexOptions.Compiled);
        public static Regex regex_only_eng_letters = new Regex(@"[^A-Za-z ]", RegexOptions.Compiled);
        /// <summary>
        /// Characters treated as separators by the example-based helpers below: a trailing one is
        /// cut from each fragment, and leading or trailing runs are stripped. Whitespace is not in
        /// the set; the helpers trim it separately.
        /// </summary>
        public static string delims = "`~!@#$%^&*()_-+=|'\";:.>,</?«»";

        public static DataTable regex_ds = null;
        public static SQLiteDataAdapter regex_da = null;
        /// <summary>
        /// Set by LoadUserRegExTemplates from max(id) of user_regex, and left as it was when that
        /// table is empty.
        /// </summary>
        public static int MaxRegexRowID = 0;
        public static bool RegExTemplatesLoaded = false;
        /// <summary>
        /// Parallel to RegEx_templates_Replacement: the regex at index i goes with the replacement
        /// text at the same index. Recreate_RegEx_templates adds to both lists together or to
        /// neither.
        /// </summary>
        public static List<Regex> RegEx_templates = null;
        public static List<string> RegEx_templates_Replacement = null;
        /// <summary>
        /// 0 or 1 as set by LoadSegmentsSubstitutionOrder from the SegmentsChain setting.
        /// </summary>
        public static int SegmentsSubstitutionOrder = 0;

        public static string CurrentRepositoryFile = "";
        public static Repository repository = null;
        public static promt Promt = null;

        public static void SetRepository(string RepositoryFile)
        {
            // The paths are compared trimmed and case-insensitively, so "C:\R\A.rep" and "
            // c:\r\a.rep" count as the same file, and the open repository is kept rather than
            // closed and reopened.
            if (CurrentRepositoryFile.Trim().ToLower() == RepositoryFile.Trim().ToLower())
                return;
            
            CurrentRepositoryFile = RepositoryFile;
            // The old repository is closed before its replacement is created, so only one is open
            // through this field at a time. The new one takes its model path from myMTForm, which
            // must already be set.
            if (repository != null)
                repository.CloseRepository();
            repository = new Repository(CurrentRepositoryFile, myMTForm.mModelPath);   
        }

        public static void LoadSavedOrCreateStandartRepository()
        {
            // The expected file name comes from the current language pair. If SourceToTarget gives
            // "XY", the file is "XY.rep".
            string new_repository_name = LanguagePairs.SourceToTarget + ".rep";

            string path = "";
            // Default folder: a Repositories folder beside the startup directory, used when no
            // usable saved path exists.
            string standart_repository_folder = Application.StartupPath + @"\..\Repositories\";

            // Read from the file itself: under Mono, RefreshSection does not renew AppSettings.
            KeyValueConfigurationElement saved = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["RepositoryFile"];
            string saved_Path = null;
            if (saved != null) saved_Path = saved.Value;
            if (saved_Path != null && saved_Path != "")
            {
                if (System.IO.File.Exists(saved_Path) == true)
                {
                    // A saved file for the same language pair is reused as it is. Nothing is
                    // written back, because the setting already holds this path.
                    if (saved_Path.ToLower().EndsWith(new_repository_name.ToLower()) == true)
                    {                        
                        SetRepository(saved_Path);
                        return;
                    }
                    else
                    {
                        // A saved file exists but belongs to another pair: its folder is kept and
                        // only the file name changes. Saved "C:\Reps\AB.rep" with pair "XY" gives
                        // "C:\Reps\XY.rep".
                        path = System.IO.Path.GetDirectoryName(saved_Path);
                        if (path.EndsWith("\\") == false)
                            path = path + "\\";

                        standart_repository_folder = path;
                    }
                }
            }

            // Reached when there is no saved path, when the saved file no longer exists (the
            // default folder is used), or when the pair differs. The folder is created if needed,
            // so the repository file can be created inside it.
            string newreppath = standart_repository_folder + new_repository_name;
            if (System.IO.Directory.Exists(standart_repository_folder) == false)
                System.IO.Directory.CreateDirectory(standart_repository_folder);

            SetRepository(newreppath);

            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Remove comes before Add so the key ends up holding only the new path.
            configuration.AppSettings.Settings.Remove("RepositoryFile");
            configuration.AppSettings.Settings.Add("RepositoryFile", newreppath);
            configuration.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        public static void SetEditorsText(string text)
        {
            extendedEditor.SetEditorsText(text);
        }

        public static string GetEditorsText()
        {
            string text = extendedEditor.GetEditorsText();
            return text;
        }

        public static void LoadSegmentsSubstitutionOrder()
        {
            // A missing key leaves SegmentsSubstitutionOrder unchanged. "0" or an empty value
            // selects 0, and any other text selects 1.
            string val = ConfigurationManager.AppSettings["SegmentsChain"];
            if (val != null)
            {
                if (val == "0" || val == "")
                    SegmentsSubstitutionOrder = 0;
                else
                    SegmentsSubstitutionOrder = 1;
            }
        }

        public static DataTable ebmt_ds = new DataTable();
        public static SQLiteDataAdapter ebmt_da = null;
        public static List<string> ebmt_exception_words = new List<string>();
        static ExampleBasedMachine exampleBasedMachine = null;
        public static string ebmt_status = "translate"; //values: off, collect, translate
        
        /// <summary>
        /// Reloads ebmt_ds from ProjectConnection ordered by original text, and rebuilds the
        /// exception-word list and the matching engine from it. It also takes ebmt_status from the
        /// settings when one is saved; a blank or missing value keeps the current status.
        /// </summary>
        public static DataTable Load_EBMT()
        {
            // ebmt_ds is cleared and refilled in place rather than replaced, so anything holding
            // the table from GetEbmtDataSource sees the new rows.
            ebmt_ds.Rows.Clear();

            using (SQLiteCommand cmd = new SQLiteCommand(CommonPlugin.ProjectConnection))
            {
                cmd.CommandText = "select * from ebmt order by sentence_part_original ";
                ebmt_da = new SQLiteDataAdapter();
                ebmt_da.SelectCommand = cmd;
                // The command builder attaches itself to ebmt_da, which lets ebmt_da.Update in
                // add_ebmt_data turn added rows into INSERT statements.
                new SQLiteCommandBuilder(ebmt_da);

                ebmt_ds.TableName = "ebmt";
                ebmt_da.Fill(ebmt_ds);
            }

            ebmt_Fill_ExceptionWords();
            // The engine gets the list object itself, which ebmt_Fill_ExceptionWords clears and
            // refills on each load.
            exampleBasedMachine = new ExampleBasedMachine(ebmt_exception_words);

            string value = LoadSetting("ebmt_status");
            if (value != null && value.Trim() != "")
            {
                ebmt_status = value;
            }

            return ebmt_ds;
        }

        /// <summary>
        /// Returns every stored fragment whose original_length is at most the length of text,
        /// including equal lengths. It returns an empty dictionary when ebmt_status is "off" or
        /// "collect", so fragments are only offered in "translate" mode.
        /// </summary>
        public static Dictionary<string, string> ebmt_get_sentences_with_length_less_current(string text)
        {
            int text_length = text.Length;
            Dictionary<string, string> item = new Dictionary<string, string>();
            if (ebmt_status == "off" || ebmt_status == "collect")
                return item;

            for (int i = 0; i < ebmt_ds.Rows.Count; i++)
            {
                int a = (int)ebmt_ds.Rows[i]["original_length"];
                if (a <= text_length)
                {
                    string new_key = ebmt_ds.Rows[i]["sentence_part_original"].ToString();
                    string new_value = ebmt_ds.Rows[i]["sentence_part_translation"].ToString();
                    // Rows come in sentence_part_original order. When the same original occurs
                    // twice with different translations, the first row read is kept and later ones
                    // are ignored.
                    if (item.ContainsKey(new_key) == false)
                        item.Add(new_key, new_value);
                }
            }   

            return item;
        }

        /// <summary>
        /// Cuts at most one delimiter from the end. "car." becomes "car", while "car.." only
        /// becomes "car.".
        /// </summary>
        static string ebmt_truncate_ending_separator(string text)
        {
            if (text.Length > 0)
            {
                if (delims.Contains(text[text.Length - 1].ToString()))
                    text = text.Substring(0, text.Length - 1);
            }
            return text;
        }

        /// <summary>
        /// Strips, in both strings at once, runs of separators and matching digits first from the
        /// start and then from the end, trimming whitespace after each step. Returns true when
        /// anything was removed. It stops as soon as either string becomes empty.
        /// </summary>
        static bool ebmt_truncate_digits_separators(ref string text, ref string text1)
        {
            string nums = "0123456789";
            bool b = false;
            bool changed = false;
            bool result = false;

            while (!b)
            {
                changed = false;
                if (text == "" || text1 == "")
                    return result;

                // A leading separator is removed from whichever string has one, even if only one
                // of them does. For "(3) blue sky" and "(3) cielo azul", the "(" goes from both,
                // then "3" (digits in both), then ")", leaving "blue sky" and "cielo azul".
                if (delims.Contains(text[0].ToString()) || delims.Contains(text1[0].ToString()))
                {
                    if (delims.Contains(text[0].ToString()) == true)
                        text = text.Substring(1).Trim();
                    if (delims.Contains(text1[0].ToString()) == true)
                        text1 = text1.Substring(1).Trim();

                    changed = true;
                    result = true;
                }
                else if (nums.Contains(text[0].ToString()) == true)
                {
                    if (nums.Contains(text1[0].ToString()) == true)
                    {
                        text = text.Substring(1).Trim();
                        text1 = text1.Substring(1).Trim();
                        changed = true;
                        result = true;
                    }
                }

                // The loop repeats while the last pass changed something, so mixed runs such as
                // "12. " are peeled one character at a time.
                b = !changed;
            }

            // Same rule applied to the last characters, once the start is settled.
            b = false;
            changed = false;

            while (!b)
            {
                changed = false;
                if (text == "" || text1 == "")
                    return result;

                if (delims.Contains(text[text.Length - 1].ToString()) || delims.Contains(text1[text1.Length - 1].ToString()))
                {
                    if (delims.Contains(text[text.Length - 1].ToString()) == true)
                        text = text.Substring(0, text.Length - 1).Trim();
                    if (delims.Contains(text1[text1.Length - 1].ToString()) == true)
                        text1 = text1.Substring(0, text1.Length - 1).Trim();

                    changed = true;
                    result = true;
                }
                else if (nums.Contains(text[text.Length - 1].ToString()) == true)
                {
                    if (nums.Contains(text1[text1.Length - 1].ToString()) == true)
                    {
                        text = text.Substring(0, text.Length - 1).Trim();
                        text1 = text1.Substring(0, text1.Length - 1).Trim();
                        changed = true;
                        result = true;
                    }
                }

                b = !changed;
            }

            return result;
        }

        /// <summary>
        /// New ids continue from the largest id held in memory, so an empty table starts at 1. The
        /// id is read through the "id" column and written through "ID"; DataTable column lookup
        /// ignores case when the name is unambiguous.
        /// </summary>
        static void add_ebmt_data(string text_original, string text_translation)
        {
            int max_id = 0;

            for (int i = 0; i < ebmt_ds.Rows.Count; i++)
            {
                int c = int.Parse(ebmt_ds.Rows[i]["id"].ToString());
                if (c > max_id)
                    max_id = c;    
            }

            using (SQLiteCommand cmd = new SQLiteCommand(CommonPlugin.ProjectConnection))
            {
                cmd.CommandText = "select * from ebmt order by sentence_part_original ";
                // The select command and builder are set again on the existing adapter before
                // Update. The new row is added to ebmt_ds and inserted into the database by the
                // same Update call, so memory and table stay in step.
                ebmt_da.SelectCommand = cmd;
                new SQLiteCommandBuilder(ebmt_da);

                DataRow row = ebmt_ds.NewRow();

                row["ID"] = ++max_id;
                row["sentence_part_original"] = text_original;
                row["sentence_part_translation"] = text_translation;
                row["original_length"] = text_original.Length;

                ebmt_ds.Rows.Add(row);
                ebmt_da.Update(ebmt_ds);
            }
        }

        public static DataTable GetEbmtDataSource()
        {
            return ebmt_ds;
        }

        /// <summary>
        /// Fills ebmt_exception_words from ExceptionWords_&lt;source language&gt;.txt in the
        /// startup folder, one entry per line, read as UTF-8. When the file is missing, the list
        /// stays empty after the Clear.
        /// </summary>
        public static void ebmt_Fill_ExceptionWords()
        {
            ebmt_exception_words.Clear();
            string exceptionWordsFile = Application.StartupPath + @"\ExceptionWords_" + LanguagePairs.sourceLanguage + ".txt";
            if (File.Exists(exceptionWordsFile) == false)
            {
                return;
            }
            string[] lines = System.IO.File.ReadAllLines(exceptionWordsFile, Encoding.UTF8);

            for (int i = 0; i < lines.Length; i++)
            {
                ebmt_exception_words.Add(lines[i]);
            }
        }

        /// <summary>
        /// Learns fragment pairs from two original/translation sentence pairs and stores new ones.
        /// Nothing happens when ebmt_status is "off"; "collect" and "translate" both store.
        /// </summary>
        public static void ebmt_ProcessData(string Original_1, string Translation_1, string Original_2, string Translation_2)
        {
            if (ebmt_status == "off")
                return;

            Original_1 = Original_1.Replace("\r", "");
            Original_1 = Original_1.Replace("\n", "");

            Original_2 = Original_2.Replace("\r", "");
            Original_2 = Original_2.Replace("\n", "");

            Translation_1 = Translation_1.Replace("\r", "");
            Translation_1 = Translation_1.Replace("\n", "");

            Translation_2 = Translation_2.Replace("\r", "");
            Translation_2 = Translation_2.Replace("\n", "");

            // Line breaks are removed before the emptiness check, so an input made only of line
            // breaks or spaces ends processing.
            if (Original_1.Trim() == "" || Original_2.Trim() == "" || Translation_1.Trim() == "" || Translation_2.Trim() == "")
                return;

            // Inline tags {0}..{199} and {/0}..{/199} are replaced with spaces, so tag markup
            // never reaches the engine or the stored fragments.
            for (int i = 0; i < 200; i++)
            {
                string tag_start = "{" + i.ToString() + "}";
                string tag_end = "{/" + i.ToString() + "}";

                Original_1 = Original_1.Replace(tag_start, " ").Replace(tag_end, " ").Replace("  ", " ");
                Original_2 = Original_2.Replace(tag_start, " ").Replace(tag_end, " ").Replace("  ", " ");
                Translation_1 = Translation_1.Replace(tag_start, " ").Replace(tag_end, " ").Replace("  ", " ");
                Translation_2 = Translation_2.Replace(tag_start, " ").Replace(tag_end, " ").Replace("  ", " ");
            }

            // Each key in the result is used as the original fragment and its value as the
            // translation.
            Dictionary<string, string> items = exampleBasedMachine.ProcessSentences(Original_1, Translation_1, Original_2, Translation_2);

            if (items.Count > 0)
            {
                foreach (string key in items.Keys)
                {
                    string original_text = key;
                    string translation_text = items[key];

                    original_text = ebmt_truncate_ending_separator(original_text);
                    translation_text = ebmt_truncate_ending_separator(translation_text);

                    bool bDelimsTruncated = false;

                    // Fragments are checked after the trailing separator is cut and again after
                    // digit/separator stripping, since either step can leave nothing. The original
                    // is tested trimmed and the translation only for being exactly empty.
                    if (!(original_text.Trim() == "" || translation_text == ""))
                    {
                        bDelimsTruncated = ebmt_truncate_digits_separators(ref original_text, ref translation_text);

                        if (!(original_text.Trim() == "" || translation_text == ""))
                        {
                            // A fragment is stored only if it is not listed as an exception word
                            // and still holds something besides separators and digits. "12.5" is
                            // rejected; "12 km" is kept.
                            if ((ebmt_exception_words.Contains(original_text) == false) &&
                                (ebmt_has_words(original_text) == true))
                            {
                                // With a single pair and nothing stripped by
                                // ebmt_truncate_digits_separators, the method returns without
                                // storing it.
                                if (items.Count == 1 && bDelimsTruncated == false)
                                    return;

                                // Duplicate check ignores case and surrounding spaces, so "Blue
                                // sky"/"Cielo azul" is not added again when "blue sky"/"cielo
                                // azul" is stored.
                                if (ebmt_already_added(original_text, translation_text) == false)
                                    add_ebmt_data(original_text, translation_text);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every delimiter and digit and reports whether any character remains.
        /// </summary>
        private static bool ebmt_has_words(string key)
        {
            string nums = "1234567890";
            for (int i = 0; i < delims.Length; i++)
            {
                key = key.Replace(delims[i].ToString(), "");
            }
            for (int i = 0; i < nums.Length; i++)
            {
                key = key.Replace(nums[i].ToString(), "");
            }

            return (key.Length > 0);
        }

        /// <summary>
        /// Linear scan of ebmt_ds; both the original and the translation must match, after
        /// lower-casing and trimming, for a row to count.
        /// </summary>
        private static bool ebmt_already_added(string key, string value)
        {
            bool b = false;
            key = key.ToLower().Trim();
            value = value.ToLower().Trim();

            for (int i = 0; i < ebmt_ds.Rows.Count; i++)
            {
                if (ebmt_ds.Rows[i]["sentence_part_original"].ToString().ToLower().Trim() == key &&
                    ebmt_ds.Rows[i]["sentence_part_translation"].ToString().ToLower().Trim() == value)
                {
                    b = true;
                    break;
                }
            }

            return b;
        }

        public static void LoadUserRegExTemplates()
        {
            // The method returns at once when RegExConnection is null; the queries below then run
            // on ProjectConnection.
            if (CommonPlugin.RegExConnection == null)
                return;
            using (SQLiteCommand cmd = new SQLiteCommand(CommonPlugin.ProjectConnection))
            {
                cmd.CommandText = "select max(id) from user_regex"; ;
                object c = cmd.ExecuteScalar();

                // max(id) on an empty table yields DBNull, whose ToString is "", so MaxRegexRowID
                // keeps its previous value.
                if (c != null && c.ToString() != "")
                    MaxRegexRowID = int.Parse(c.ToString());
            }

            regex_ds = new DataTable();

            using (SQLiteCommand cmd = new SQLiteCommand(CommonPlugin.ProjectConnection))
            {
                cmd.CommandText = "select * from user_regex order by id";
                regex_da = new SQLiteDataAdapter();
                regex_da.SelectCommand = cmd;
                // The builder lets regex_da write edits of regex_ds back to user_regex.
                new SQLiteCommandBuilder(regex_da);

                regex_ds.TableName = "regex";
                regex_da.Fill(regex_ds);
            }

            // The compiled lists are rebuilt from the freshly loaded rows before
            // RegExTemplatesLoaded is set.
            Recreate_RegEx_templates();

            RegExTemplatesLoaded = true;
        }

        /// <summary>
        /// Rebuilds both template lists from regex_ds. Only rows whose UseCurrent is "1" are
        /// compiled, in the table's id order. The flag columns are read as integers, so each must
        /// hold a number.
        /// </summary>
        public static void Recreate_RegEx_templates()
        {

            RegEx_templates = new List<Regex>();
            RegEx_templates_Replacement = new List<string>();

            for (int i = 0; i < regex_ds.Rows.Count; i++)
            {
                DataRow row = regex_ds.Rows[i];

                if (row["UseCurrent"].ToString() == "1")
                {
                    Regex regex = GetRegExpression(row["template_search"].ToString(),
                        row["template_replace"].ToString(),
                        int.Parse(row["WholeWords"].ToString()),
                        int.Parse(row["NotIgnoreCase"].ToString()),
                        int.Parse(row["UseWhildCards"].ToString()),
                        int.Parse(row["UseRegEx"].ToString()));
                    // A template that fails to compile yields null and is skipped in both lists,
                    // which keeps each regex at the same index as its replacement.
                    if (regex != null)
                    {
                        RegEx_templates.Add(regex);
                        RegEx_templates_Replacement.Add(row["template_replace"].ToString());
                    }
                }
            }

        }

        /// <summary>
        /// Builds one regex from a template row's flags. With UseRegEx = 1 the search text is used
        /// as a pattern. Otherwise, with wildcards, * becomes \w* and ? becomes \w inside word
        /// boundaries; without wildcards the text is escaped and matched literally.
        /// </summary>
        static Regex GetRegExpression(string template_search, string template_replace, int WholeWords, int NotIgnoreCase, int UseWhildCards, int UseRegEx)
        {
            Regex regex = null;
            try
            {
                string pattern = template_search;

                if (UseRegEx != 1)
                {
                    if (UseWhildCards == 1)
                    {
                        pattern = pattern.Replace("*", @"\w*");
                        pattern = pattern.Replace("?", @"\w");
                        // Wildcard mode already adds \b at both ends. "col*r" becomes
                        // "\bcol\w*r\b", and WholeWords then wraps it again, which matches the
                        // same text.
                        pattern = String.Format("{0}{1}{0}", @"\b", pattern);
                    }
                    else
                    {
                        // Literal mode: "a.b" becomes "a\.b", so the dot only matches a dot.
                        pattern = Regex.Escape(pattern);
                    }
                }

                if (WholeWords == 1)
                    pattern = String.Format("{0}{1}{0}", @"\b", pattern);

                // Case is ignored unless NotIgnoreCase is 1.
                if (NotIgnoreCase == 1)
                    regex = new Regex(pattern, RegexOptions.Compiled);
                else
                    regex = new Regex(pattern, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            }
            catch (Exception ex)
            {
                // A pattern that does not compile is reported in a message box, and null is
                // returned so the caller can leave the template out.
                MessageBox.Show(LocalizationEngine.LE.str("add_regex_err1") + ex.Message, LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            return regex;
        }

        /// <summary>
        /// Copies the file into the folder (a path ending in "\"), over an earlier copy of that
        /// name. A file that already is that copy stays as it is: File.Copy onto itself throws.
        /// </summary>
        public static void CopyIntoFolder(string fileName, string folder)
        {
            string copy = folder + Path.GetFileName(fileName);
            if (!string.Equals(Path.GetFullPath(fileName), Path.GetFullPath(copy), StringComparison.OrdinalIgnoreCase))
                File.Copy(fileName, copy, true);
        }

        /// <summary>
        /// Replaces every occurrence of pattern in original, ignoring case, and keeps the text
        /// between matches as it was. pattern must be non-empty, since its length is used as a
        /// divisor below.
        /// </summary>
        public static string ReplaceEx(string original, string pattern, string replacement)
        {
            var count = 0;
            var position0 = 0;
            var position1 = 0;

            //prepare upper case original and pattern sentences
            var upperCaseOriginal = original.ToUpper();
            var upperCasePattern = pattern.ToUpper();

            //define max new sentence lenth
            //each new occurance pattern increase length on ("changed string" - pattern length) 
            var len = (original.Length / pattern.Length) * (replacement.Length - pattern.Length);
            var upperCaseNewCharsSentence = new char[original.Length + Math.Max(0, len)];

            // Matching uses the upper-cased copies, while characters are copied from original and
            // replacement, so unmatched text keeps its case. For "abcabc", "B" and "XYZ", the
            // buffer is 6 + 6*2 = 18 characters and the result is "aXYZcaXYZc".
            while ((position0 = upperCaseOriginal.IndexOf(upperCasePattern, position1)) != -1)
            {
                for (var i = position1; i < position0; ++i)
                    upperCaseNewCharsSentence[count++] = original[i];
                for (var i = 0; i < replacement.Length; ++i)
                    upperCaseNewCharsSentence[count++] = replacement[i];
                position1 = position0 + pattern.Length;
            }
            // position1 is still 0 only when nothing matched, because every match moves it past
            // the pattern. In that case original itself is returned.
            if (position1 == 0) return original;
            for (var i = position1; i < original.Length; ++i)
                upperCaseNewCharsSentence[count++] = original[i];
            return new string(upperCaseNewCharsSentence, 0, count);
        }

        public static Color ColorByIndex(string ColorIndex)
        {
            Color color = Color.White;

            // Any other index, including null, falls to the default of white.
            switch (ColorIndex)
            {
                case "0":
                    color = Color.WhiteSmoke;
                    break;

                case "1":
                    color = Color.Yellow;
                    break;

                case "2":
                    color = Color.LightGreen;
                    break;

                case "3":
                    color = Color.Tomato;
                    break;

                default:
                    color = Color.White;
                    break;
            }

            return color;
        }

        public static string LoadSetting(string key)
        {
            // Returns null when the key is not in appSettings.
            string value = ConfigurationManager.AppSettings[key];

            return value;
        }

        public static void SaveSetting(string key, string value)
        {
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Remove before Add so the key holds only the new value. RefreshSection then makes
            // ConfigurationManager.AppSettings, and so LoadSetting, read the saved file again.
            configuration.AppSettings.Settings.Remove(key);
            configuration.AppSettings.Settings.Add(key, value);
            configuration.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        public static SLCOMDNA.OutlookNoteWindow.OutlookNote noteToAdd = null;
        static DevExpress.XtraTreeList.Nodes.TreeListNode noteTreeListNode = null;

        public static void ShowCurrentNote()
        {
            // Only one note can be open at a time. While noteToAdd is set, another request only
            // shows a message.
            if (noteToAdd != null)
            {
                MessageBox.Show(LocalizationEngine.LE.str("mess_note"), LocalizationEngine.LE.str("mess"));
                return;
            }

            noteToAdd = new SLCOMDNA.OutlookNoteWindow.OutlookNote();
            noteToAdd.FooterText = LocalizationEngine.LE.str("note_footer");

            noteToAdd.NoteText = myMTForm.SelectedSectionNote;
            noteToAdd.NoteColor = SLCOMDNA.OutlookNoteWindow.NoteColor.Yellow;
            noteToAdd.OnClosed += new EventHandler(noteToAdd_OnClosed);

            // The selected tree node is captured now, so the note text is written back to this
            // node when the window closes, even if the selection changes meanwhile.
            noteTreeListNode = myMTForm.sectionsList.Selection[0];

            noteToAdd.Show();

            // Size and position are set after Show, placing the window 10 pixels right of and
            // below the mouse cursor.
            noteToAdd.Height = 200;
            noteToAdd.Width = 450;
            noteToAdd.Top = Cursor.Position.Y + 10;
            noteToAdd.Left = Cursor.Position.X + 10;
            noteToAdd.TopMost = true;
            noteToAdd.DetectUrls = true;
            noteToAdd.OnLinkClicked += new LinkClickedEventHandler(noteToAdd_OnLinkClicked);
        }

        /// <summary>
        /// Hands the clicked link text to Process.Start as the program or document to open.
        /// </summary>
        static void noteToAdd_OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Process myProcess = new Process();

            ProcessStartInfo myProcessStartInfo = new ProcessStartInfo(e.LinkText);
            myProcess.StartInfo = myProcessStartInfo;

            myProcess.Start();
        }

        /// <summary>
        /// Writes the note text into the captured node's SectionNote column, then clears both
        /// fields so ShowCurrentNote can open a new note.
        /// </summary>
        static void noteToAdd_OnClosed(object sender, EventArgs e)
        {
            if (noteTreeListNode != null)
            {
                noteTreeListNode.SetValue((int)TBindex.SectionNote, noteToAdd.NoteText);
            }
            noteToAdd = null;
            noteTreeListNode = null;
        }

        /// <summary>
        /// Deletes every row of user_segments through a clone of the main form's connection, then
        /// reloads userSegments so its contents match the emptied table.
        /// </summary>
        public static void ClearUserSegments()
        {
            SQLiteConnection CONN = (SQLiteConnection)myMTForm.conn.Clone();

            using (SQLiteCommand cmd = new SQLiteCommand(CONN))
            {
                cmd.CommandText = "delete from user_segments";
                cmd.ExecuteNonQuery();
            }

            userSegments.LoadUserSegments();
        }

        public static List<FilterItem> FilesFilterItems = new List<FilterItem>();

        /// <summary>
        /// Rebuilds FilesFilterItems from Filters.xml in the startup folder and returns the
        /// descriptions joined with "|". Two accepted filters described "A" and "B" give "A|B". A
        /// missing file gives "" and an empty list.
        /// </summary>
        public static string LoadFileExtentions()
        {
            FilesFilterItems.Clear();

            string ext = "";

            if (System.IO.File.Exists(Application.StartupPath + "\\Filters.xml"))
            {
                Chilkat.Xml xml = new Chilkat.Xml();
                xml.LoadXmlFile(Application.StartupPath + "\\Filters.xml");
                // Starts at the first "filter" child and walks its siblings. Siblings with any
                // other tag are passed over.
                Chilkat.Xml tag = xml.FindChild("filter");

                while (tag != null)
                {
                    if (tag.Tag == "filter")
                    {
                        string description = tag.HasAttribute("description") ? tag.GetAttrValue("description") : "";
                        string file_extention = tag.HasAttribute("file_extention") ? tag.GetAttrValue("file_extention") : "";
                        string use_filter = tag.HasAttribute("use_filter") ? tag.GetAttrValue("use_filter") : "";
                        string compression = tag.HasAttribute("compression") ? tag.GetAttrValue("compression") : "";

                        // A filter is kept only when description, file_extention and use_filter
                        // are all non-empty; id and compression may be missing and default to "".
                        if (description != "" && file_extention != "" && use_filter != "")
                        {
                            FilterItem item = new FilterItem();

                            item.Id = tag.HasAttribute("id") ? tag.GetAttrValue("id") : "";
                            item.use_filter = use_filter;
                            item.compression = compression;

                            // file_extention may list several extensions separated by "|", and
                            // each becomes one entry of Files_extensions.
                            string[] parts = file_extention.Split("|".ToCharArray());
                            for (int i = 0; i < parts.Length; i++)
                            {
                                item.Files_extensions.Add(parts[i]);
                            }

                            Chilkat.Xml files = tag.FindChild("files");
                            if (files != null)
                            {
                                Chilkat.Xml file = files.FirstChild();
                                while (file != null)
                                {
                                    if (file.Tag != "file")
                                    {
                                        file = file.NextSibling();
                                        continue;
                                    }
                                    // A file entry is used only when it has both a file_name child
                                    // and an xml_tag child; other entries are skipped.
                                    if (file.HasChildWithTag("file_name") == false)
                                    {
                                        file = file.NextSibling();
                                        continue;
                                    }
                                    if (file.HasChildWithTag("xml_tag") == false)
                                    {
                                        file = file.NextSibling();
                                        continue;
                                    }

                                    FilterFileParams ffparam = new FilterFileParams("");

                                    Chilkat.Xml options = file.FirstChild();

                                    while (options != null)
                                    {
                                        // If several file_name children appear, the last one wins.
                                        // nesting_tags is true only for the exact text "true".
                                        if (options.Tag == "file_name")
                                        {
                                            ffparam.FileName = options.Content;
                                            if (options.HasAttribute("nesting_tags") == true)
                                                ffparam.Nesting_tags = options.GetAttrValue("nesting_tags") == "true" ? true : false;
                                        }

                                        if (options.Tag == "xml_tag")
                                        {
                                            // Every xml_tag child is kept, in document order.
                                            string txt = options.Content;
                                            ffparam.Xml_tags.Add(txt);
                                        }

                                        options = options.NextSibling();
                                    }

                                    item.filterFileParams.Add(ffparam);

                                    file = file.NextSibling();
                                }
                            }

                            // The description joins ext only for accepted filters, so ext and
                            // FilesFilterItems list the same filters in the same order.
                            if (ext == "")
                                ext = description;
                            else
                                ext = ext + "|" + description;

                            FilesFilterItems.Add(item);
                        }
                    }

                    tag = tag.NextSibling();
                }
            }

            return ext;
        }


    }
}
