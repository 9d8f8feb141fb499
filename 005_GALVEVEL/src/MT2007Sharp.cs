/*
 * Imports TMX translation memories into a project folder and keeps the process-wide language pair
 * settings. The `promt` class wraps a `JalmeRa.BaseAddin` worker; every call checks the flag set
 * by `InitializePromt`, so that method must run first. `Filter_TMX.ImportFile` copies the file
 * into the project folder, writes a `.mtprj` project file if none exists, asks the user which
 * languages to use, and then walks each translation unit. It fills four parallel lists with source
 * text, translation, bookmark and raw unit XML. `LanguagePairs` is static shared state:
 * `Initialize` builds the name, prefix, dictionary and lookup tables, and the two-argument
 * overload also picks the translator mode and loads spell-check dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Chilkat;
using System.Xml;
using System.IO;
using MTSpellChecker;

namespace GALVEVEL
{
    #region Promt
    /// <summary>
    /// Thin gate around the add-in worker: each public operation first checks promtAvailable, which
    /// stays false until InitializePromt succeeds.
    /// </summary>
    public class promt
    {
        JalmeRa.BaseAddin.Addin addin;
        JalmeRa.BaseAddin.Worker worker;

        /// <summary>
        /// False by default, so every method is a no-op or returns the unavailable message when
        /// called before InitializePromt.
        /// </summary>
        private bool promtAvailable;

        public bool PromtAvailable
        {
            get { return promtAvailable; }
        }

        public promt()
        {

        }

        /// <summary>
        /// Starts the add-in and builds the worker. Any exception from either step sets
        /// promtAvailable to false instead of propagating, so callers test PromtAvailable rather
        /// than catching.
        /// </summary>
        public void InitializePromt()
        {
            try
            {
                addin = new JalmeRa.BaseAddin.Addin(null);
                addin.StartAddin(null);
                // The worker receives this instance, so it is created only after the add-in has
                // started.
                worker = new JalmeRa.BaseAddin.Worker(this);
                promtAvailable = true;
            }
            catch
            {
                promtAvailable = false;
            }
        }

        /// <summary>
        /// Never throws. It returns the translation, the localized "unavailable" text, or the
        /// localized error prefix followed by the exception message. Callers therefore get a string
        /// in every case and cannot tell an error from a translation by type.
        /// </summary>
        public string TranslateText(string text)
        {
            if (!promtAvailable)
            {
                return LocalizationEngine.LE.str("propmpt_unavailable");
            }
            try
            {
                return worker.TranslateText(text);
            }
            catch (Exception e)
            {
                return LocalizationEngine.LE.str("err") + " : " + e.Message;
            }

        }

        /// <summary>
        /// This and the three methods below share one pattern: silently return when the add-in is
        /// unavailable, otherwise forward to one worker command.
        /// </summary>
        public void ShowThemeTemplates()
        {
            if (!promtAvailable) { return; }
            worker.OnTplsMngr();
        }
        
        public void ShowCurrentSettings()
        {
            if (!promtAvailable) { return; }
            worker.OnDocTopic();
        }
        
        public void ShowReserveWord()
        {
            if (!promtAvailable) { return; }
            worker.OnAddWwt();
        }
        
        public void ShowDictionaryEntry()
        {
            if (!promtAvailable) { return; }
            worker.OnEntry();
        }
    }
    #endregion Promt
    
    #region Filter_TMX
    /// <summary>
    /// Imports one TMX file. Construct it with the file and project folder, then call ImportFile
    /// and read documentData and its sibling lists. Label and progress bar are optional; every UI
    /// helper checks them for null.
    /// </summary>
    class Filter_TMX
    {
        /// <summary>
        /// The Document file Name - from user selected Document
        /// </summary>
        private string _FileName;
        public string fileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                _FileName = value;
            }
        }

        /// <summary>
        /// The exporting process?
        /// </summary>
        private bool _Exporting;

        /// <summary>
        /// Clear &tE; and &t=21;
        /// </summary>
        private bool bClearTags;

        /// <summary>
        /// Document file type
        /// </summary>
        private string documentType = "";
        /// <summary>
        /// Document content Data
        /// </summary>
        public List<string> documentData = new List<string>();
        /// <summary>
        /// documentTranslation, documentDataBookmarks and paragraphsXML are filled in step with
        /// documentData, one entry per kept unit, so index i refers to the same unit in all four
        /// lists.
        /// </summary>
        public List<string> documentTranslation = new List<string>();
        public List<string> documentDataBookmarks = new List<string>();
        public List<string> paragraphsXML = new List<string>();

        private string originalLanguage = "";
        private string translationLanguage = "";
        private string _ProjectPath;
        /// <summary>
        /// Always ends in a backslash after assignment, because ImportFile joins it directly with a
        /// file name.
        /// </summary>
        public string projectPath
        {
            get { return _ProjectPath; }
            // Calls EndsWith on the value, so the value must not be null. Example: "D:\proj" is
            // stored as "D:\proj\".
            set { _ProjectPath = value;if (!_ProjectPath.EndsWith("\\")) { _ProjectPath += "\\"; }; }
        }
        private Label _statusLabel;
        private ProgressBar _progressBar;

        /// <summary>
        /// Set by ImportFile to the copied file's path plus ".mtprj"; ProcessDocumentFiles only
        /// creates that file when it does not already exist.
        /// </summary>
        private string projectFile = "";
        /// <summary>
        /// Written into the project file's translator attribute, and only when the project file is
        /// created.
        /// </summary>
        public string Translator = "";


        /// <summary>
        /// documentType is the lower-cased extension including the dot, e.g. ".tmx" for "Memo.TMX".
        /// </summary>
        public Filter_TMX(string file_name, string project_path)
        {
            fileName = file_name;
            projectPath = project_path;
            documentType = System.IO.Path.GetExtension(fileName).ToLower();
        }

        /// <summary>
        /// Same as the two-argument constructor, but status text and progress are also shown on the
        /// given controls.
        /// </summary>
        public Filter_TMX(string file_name, string project_path, Label statusLabel, ProgressBar progressBar)
        {
            fileName = file_name;
            projectPath = project_path;
            _statusLabel = statusLabel;
            _progressBar = progressBar;
            documentType = System.IO.Path.GetExtension(fileName).ToLower();
        }

        /// <summary>
        /// Import a file.. 
        /// As a TMX filter - that's easy.
        /// </summary>
        /// <returns></returns>
        public List<string> ImportFile()
        {
            // Order matters: the folder must exist before the copy, and fileName and projectFile
            // must point at the copy before ProcessDocumentFiles reads them. The returned list is
            // the documentData field itself, not a copy.
            _Exporting = false;
            // Marquee style because the number of units is not known until the file has been read.
            StartProgress1();

            if (!System.IO.Directory.Exists(projectPath))
            {
                System.IO.Directory.CreateDirectory(projectPath);
            }

            // Importing the same file name into one project folder a second time overwrites the
            // earlier copy.
            CommonPlugin.CopyIntoFolder(fileName, projectPath);
            // Example: "C:\docs\a.tmx" imported into "D:\proj\" becomes "D:\proj\a.tmx"; later
            // steps read only this copy.
            fileName = projectPath + System.IO.Path.GetFileName(fileName);
            // Continuing the example, the project file is "D:\proj\a.tmx.mtprj" and the memory
            // file recorded in it is "D:\proj\a.tmx.mt".
            projectFile = projectPath + System.IO.Path.GetFileName(fileName) + ".mtprj";

            // Errors inside are reported by message box and end processing early, so documentData
            // may be empty when ImportFile returns.
            ProcessDocumentFiles();
            StopProgress();
            return documentData;
        }


        /// <summary>
        /// Counts source-language elements across calls and is never reset, so a second import on
        /// the same instance continues the numbering used in bookmarks.
        /// </summary>
        private long iNodesCnt = 0;
        

        /// <summary>
        /// Читает файл TMX, создает файл проекта и загружает сегменты.
        /// </summary>
        private void ProcessDocumentFiles()
        {
            // Only documentData is cleared here.
            documentData.Clear();
            string strFilePath = "";
            // Repeats the backslash rule in case the field was set in some way other than through
            // the property setter.
            if (!projectPath.EndsWith("\\")) { projectPath += "\\"; }

            strFilePath = fileName;
            if (!System.IO.File.Exists(strFilePath))
            {
                MessageBox.Show(LocalizationEngine.LE.str("document_error_reading"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Chilkat.Xml docXliff = new Chilkat.Xml();
            // Loads the file with Chilkat's own parser; the Encoding property is checked next to
            // decide whether a reload is needed.
            docXliff.LoadXmlFile(strFilePath);

            // When no encoding is reported, the file is read again as text in the system default
            // ANSI code page and parsed from that string.
            if (docXliff.Encoding.Trim() == "")
            {
                docXliff = null;
                StreamReader reader = new StreamReader(strFilePath, System.Text.Encoding.Default);
                docXliff = new Chilkat.Xml(); docXliff.LoadXml(reader.ReadToEnd());
                reader.Close();
            }

            // 1. Найдем языки в файле. 
            if (!FindLanguages(docXliff))
            {
                // Both a missing body and a cancelled language dialog end here, with documentData
                // left empty.
                return;
            }
            Chilkat.Xml projectXML = new Chilkat.Xml();

            // An existing project file is left untouched, so languages and translator chosen in
            // later imports are not written back to it.
            if (!System.IO.File.Exists(projectFile))
            {
                projectXML.Tag = "project";
                projectXML.AddAttribute("name", "GALVEVEL project file");
                projectXML.AddAttribute("CreationDate", DateTime.Now.ToString());
                projectXML.AddAttribute("type", "tmx");
                projectXML.AddAttribute("translator", Translator);

                Chilkat.Xml languages = new Chilkat.Xml();
                languages.Tag = "languages";
                languages.AddAttribute("source", originalLanguage);
                languages.AddAttribute("destination", translationLanguage);
                projectXML.AddChildTree(languages);


                Chilkat.Xml files = new Chilkat.Xml();
                files.Tag = "files";

                Chilkat.Xml memory_translation_file = new Chilkat.Xml();
                memory_translation_file.Tag = "memory_translation_file";
                // The memory path is derived from the copied file name plus ".mt".
                memory_translation_file.AddAttribute("path", fileName + ".mt");
                files.AddChildTree(memory_translation_file);

                Chilkat.Xml original_file = new Chilkat.Xml();
                original_file.Tag = "original_file";
                original_file.AddAttribute("path", fileName);
                files.AddChildTree(original_file);

                projectXML.AddChildTree(files);
                
                projectXML.SaveXml(projectFile);
            }

            // The same parsed document is passed on, so the encoding fallback above also applies
            // to the unit text.
            ProcessBody(docXliff);
        }
        

        /// <summary>
        /// 2. Проход по блокам trans-unit и получение исходного текста и перевода в языке.
        /// </summary>
        /// <param name="doc"></param>
        private void ProcessBody(Chilkat.Xml doc)
        {
            // Treats every child of body as a unit. Inside it, every child is a language variant
            // whose seg content is kept when its language matches the chosen source or target.
            // Both language comparisons are exact and case-sensitive.
            Chilkat.Xml body;
            body = doc.GetChildWithTag("body");
            if (body == null)
            {
                MessageBox.Show(LocalizationEngine.LE.str("error_not_tmx_file"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            Chilkat.Xml units;
            units = body.FirstChild();
            while (units != null)
            {
                // Reset for each unit, so a unit missing a target variant gets an empty
                // translation instead of the previous unit's text.
                string docData = ""; string translation = ""; string bookmark = ""; string translationXML = "";
                for (Chilkat.Xml lang = units.FirstChild(); lang != null; lang = lang.NextSibling())
                {
                    // Captured inside the inner loop, so a unit with no children keeps an empty
                    // XML string; such a unit also has no source text and is skipped.
                    translationXML = units.GetXml();
                    string l = lang.GetAttrValue("xml:lang");
                    // Falls back to a plain lang attribute when xml:lang is absent or empty.
                    if (l == null || l == "") { l = lang.GetAttrValue("lang"); }
                    if (l != null && l == originalLanguage)
                    {
                        // Counted per matching element, not per unit. A unit with two
                        // source-language variants raises the counter twice, and the later seg
                        // wins.
                        iNodesCnt++;
                        Chilkat.Xml seg;
                        seg = lang.GetChildWithTag("seg");
                        if (seg == null)
                        {
                            docData = "";
                        }
                        else
                        {
                            docData = seg.Content;
                        }
                    }
                    if (l != null && l == translationLanguage)
                    {
                        Chilkat.Xml seg;
                        seg = lang.GetChildWithTag("seg");
                        if (seg == null)
                        {
                            translation = "";
                        }
                        else
                        {
                            translation = seg.Content;
                        }
                    }
                }

                // Example: after the third source element the bookmark is "[3]". A unit without a
                // source variant reuses the previous number, but it is dropped below.
                bookmark = "[" + iNodesCnt.ToString() + "]";
                // Units whose source seg is missing or empty are dropped entirely, including any
                // translation they carry.
                if (docData != "")
                {
                    // Controlled by the third field returned from the language dialog in
                    // FindLanguages.
                    if (bClearTags)
                    {
                        translation = ClearTags(translation);
                        docData = ClearTags(docData);
                    }
                    documentData.Add(docData);
                    documentTranslation.Add(translation);
                    documentDataBookmarks.Add(bookmark);
                    paragraphsXML.Add(translationXML);
                }

                units = units.NextSibling();
                // Runs once per unit and calls DoEvents through ShowMessage, which keeps the
                // window responsive but slows large imports.
                ShowMessage(string.Format(LocalizationEngine.LE.str("imported_pars"), iNodesCnt.ToString()));
            }
        }

        /// <summary>
        /// Strips &lt;ut&gt; tags, every "&amp;t=...;" code, a fixed set of "&amp;tX;" codes and
        /// "&amp;line;". Example: "a&amp;t=21;b&amp;tE;c" splits into "a" and "21;b&amp;tE;c",
        /// which gives "ab&amp;tE;c" and then "abc".
        /// </summary>
        private string ClearTags(string _documentData)
        {
            _documentData = _documentData.Replace("<ut>", "");
            _documentData = _documentData.Replace("</ut>", "");

            if (_documentData.Contains("&t="))
            {
                // Part 0 is the text before the first code and is always kept whole. Each later
                // part begins with the code's value.
                string[] parts = _documentData.Split(new string[] { "&t=" }, StringSplitOptions.None);
                _documentData = "";
                for (int i = 0; i < parts.Length; i++)
                {
                    int pos = parts[i].IndexOf(";");
                    // A semicolon after the value: drop everything up to and including it, e.g.
                    // "21;b" keeps "b".
                    if (i > 0 && pos > 0)
                    {
                        _documentData += parts[i].Substring(pos + 1, parts[i].Length - pos - 1);
                    }
                    else if (i > 0 && pos == 0)
                    {
                        _documentData += parts[i].Substring(1, parts[i].Length - 1);
                    }
                    else
                    {
                        // No semicolon in a later part: only the "&t=" marker is removed, and the
                        // rest of the text, value included, is kept.
                        _documentData += parts[i];
                    }
                }
            }
            // Each of these letter codes is removed on its own; a code not named here stays in the
            // text.
            _documentData = _documentData.Replace("&tE;", "");
            _documentData = _documentData.Replace("&tF;", "");
            _documentData = _documentData.Replace("&tA;", "");
            _documentData = _documentData.Replace("&tB;", "");
            _documentData = _documentData.Replace("&tC;", "");
            _documentData = _documentData.Replace("&tD;", "");
            _documentData = _documentData.Replace("&tG;", "");
            _documentData = _documentData.Replace("&tH;", "");
            _documentData = _documentData.Replace("&tQ;", "");
            _documentData = _documentData.Replace("&tW;", "");
            _documentData = _documentData.Replace("&tR;", "");
            _documentData = _documentData.Replace("&tY;", "");
            _documentData = _documentData.Replace("&tT;", "");
            _documentData = _documentData.Replace("&tU;", "");
            _documentData = _documentData.Replace("&tI;", "");
            _documentData = _documentData.Replace("&tO;", "");
            _documentData = _documentData.Replace("&tP;", "");
            _documentData = _documentData.Replace("&tS;", "");
            _documentData = _documentData.Replace("&tJ;", "");
            _documentData = _documentData.Replace("&tK;", "");
            _documentData = _documentData.Replace("&tL;", "");
            _documentData = _documentData.Replace("&tZ;", "");
            _documentData = _documentData.Replace("&tX;", "");
            _documentData = _documentData.Replace("&tV;", "");
            _documentData = _documentData.Replace("&tN;", "");
            _documentData = _documentData.Replace("&tM;", "");
            _documentData = _documentData.Replace("&line;", "");
            return _documentData;
        }


        /// <summary>
        /// Encodes the string in the system default ANSI code page and decodes it back through
        /// UTF-16. Characters that the code page cannot represent come back as replacement
        /// characters.
        /// </summary>
        private string ConvertEncoding(string original)
        {

            string res = "";
            string s1 = original;
            Encoding a = Encoding.Default;
            Encoding b = Encoding.Unicode;
            byte[] ab = a.GetBytes(s1);
            byte[] ba = Encoding.Convert(a, b, ab);
            char[] b1 = new char[b.GetCharCount(ba, 0, ba.Length)];
            b.GetChars(ba, 0, ba.Length, b1, 0);
            res = new string(b1);
            return res;
        }

        /// <summary>
        /// Does nothing without a status label, so the two-argument constructor gives a silent
        /// import.
        /// </summary>
        private void ShowMessage(string msg)
        {
            if (_statusLabel != null)
            {
                _statusLabel.Text = msg;
                // Lets the label repaint while the import runs on the UI thread.
                Application.DoEvents();
            }
        }


        /// <summary>
        /// 1. Метод найдет языки в файле. Потом проверит, правильные ли теги языков и при неудаче запросит пользователя исправить их вручную.
        /// </summary>
        /// <param name="doc"></param>
        private bool FindLanguages(Chilkat.Xml doc)
        {
            // Collects distinct language codes from the units, lets the user choose source and
            // target in a dialog, and stores the choice. Returns false when there is no body, no
            // languages, or the dialog is cancelled.
            List<string> langs = new List<string>();

            Chilkat.Xml body;
            body = doc.GetChildWithTag("body");
            if (body == null)
            {
                MessageBox.Show(LocalizationEngine.LE.str("error_not_tmx_file"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Chilkat.Xml units;
            units = body.FirstChild();
            // Counted across all units, not per unit, so only the first ten language elements in
            // the file are examined; the outer loop still walks the remaining units without
            // reading them.
            int numTry = 0;
            while (units != null)
            {
                for (Chilkat.Xml lang = units.FirstChild(); lang != null && numTry < 10; lang = lang.NextSibling(), numTry++)
                {
                    string l = lang.GetAttrValue("xml:lang");
                    if (l == null || l == "") { l = lang.GetAttrValue("lang"); }
                    // Codes are kept as written; "EN-US" and "en-us" become two separate choices.
                    if (l != null && l != "" && !langs.Contains(l))
                    {
                        langs.Add(l);
                    }
                }
                units = units.NextSibling();
            }
            if (langs.Count == 0)
            {
                MessageBox.Show(LocalizationEngine.LE.str("error_tmx_no_languages"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // ShowDialog is modal, so the result and Tag are ready when it returns.
            ChooseLanguages f = new ChooseLanguages(langs);
            f.ShowDialog();
            if (f.DialogResult == DialogResult.Cancel) return false;
            else
            {
                // The dialog's Tag must be "source|target|flag" with at least three fields.
                // Example: "EN-US|RU-RU|True" sets both languages and turns tag clearing on.
                string[] res = f.Tag.ToString().Split("|".ToCharArray());
                originalLanguage = res[0];
                translationLanguage = res[1];
                // Case-insensitive, so "True" and "true" both enable ClearTags; any other text
                // disables it.
                bClearTags = res[2].ToLower() == "true" ? true : false;
                return true;
            }
        }



        /// <summary>
        /// Используется, когда известно количество записей.
        /// </summary>
        /// <param name="maximum"></param>
        private void StartProgress(int maximum)
        {
            // Switches to a determinate bar from 0 to maximum; UpdateProgress then steps it.
            if (_progressBar != null)
            {
                _progressBar.Maximum = maximum;
                _progressBar.Style = ProgressBarStyle.Continuous;
                _progressBar.Value = 0;
            }
        }

        /// <summary>
        /// Indeterminate animation for when the total is unknown.
        /// </summary>
        private void StartProgress1()
        {
            if (_progressBar != null)
            {
                _progressBar.Style = ProgressBarStyle.Marquee;
            }
        }

        /// <summary>
        /// Wraps around instead of overflowing. Example: with Maximum 100 and Value 100, the value
        /// goes to 0 and then 1.
        /// </summary>
        private void UpdateProgress()
        {
            if (_progressBar != null)
            {
                if (_progressBar.Value >= _progressBar.Maximum) { _progressBar.Value = 0; }
                _progressBar.Value = _progressBar.Value + 1;
            }
        }

        /// <summary>
        /// Leaves the bar full and determinate whatever its previous value was.
        /// </summary>
        private void StopProgress()
        {
            if (_progressBar != null)
            {
                _progressBar.Style = ProgressBarStyle.Continuous;
                _progressBar.Value = _progressBar.Maximum;
            }
        }

	}
    #endregion Filter_TMX
    
    #region Languages

    /// <summary>
    /// Process-wide language settings. Call Initialize, or its two-argument form, before reading
    /// the properties; the prefix tables stay empty until then, so the getters can only fall back
    /// to the stored value or "English".
    /// </summary>
    static public class LanguagePairs
    {
        /// <summary>
        /// The twelve built-in names plus any names added from the definitions file; sourceLanguage
        /// and targetLanguage accept a value only if it matches an entry here.
        /// </summary>
        public static List<string> Languages = new List<string>();
        /// <summary>
        /// Same twelve names as Languages but never extended by the definitions file.
        /// </summary>
        public static List<string> BiltInLanguages = new List<string>();

        /// <summary>
        /// Keys are "&lt;Source&gt;To&lt;Target&gt;" full names, e.g. "EnglishToRussian", mapped to
        /// translator modes; MultitranLanguages uses the same key form for look-up URLs.
        /// </summary>
        private static Hashtable GoogleLanguages = new Hashtable();
        private static Hashtable MultitranLanguages = new Hashtable();

        /// <summary>
        /// Full name to dictionary file name, prefix to full name, and full name to prefix. Prefix
        /// keys are upper-case and matched case-sensitively.
        /// </summary>
        private static Dictionary<string, string> DictionaryLanguages = new Dictionary<string, string>();
        private static Dictionary<string, string> PrefixDictionaryLanguages = new Dictionary<string, string>();
        private static Dictionary<string, string> PrefixDictionaryLanguages_Reverse = new Dictionary<string, string>();

        /// <summary>
        /// Holds whatever was assigned, full name or code; the public getter resolves it and
        /// OriginalSourceLanguage returns it raw.
        /// </summary>
        private static string _sourceLanguage = "English";
        public static string sourceLanguage
        {
            get
            {
                // Resolution order: a case-insensitive match in Languages, then an exact prefix,
                // then the part before the first hyphen, and finally "English". Example: "DE-AT"
                // resolves to "German", while "de-at" resolves to "English" because the prefix
                // keys are upper-case.
                bool bFound = false;
                for (int i = 0; i < Languages.Count; i++)
                {
                    if (Languages[i].ToLower() == _sourceLanguage.ToLower())
                    {
                        bFound = true; break;
                    }
                }
                // Returns the stored spelling, not the list entry, so "english" comes back
                // lower-case.
                if (bFound) { return _sourceLanguage; }

                if (PrefixDictionaryLanguages.ContainsKey(_sourceLanguage)) { return PrefixDictionaryLanguages[_sourceLanguage]; }
                else if (_sourceLanguage.Contains("-"))
                {
                    string s = _sourceLanguage.Split("-".ToCharArray())[0];
                    if (PrefixDictionaryLanguages.ContainsKey(s)) { return PrefixDictionaryLanguages[s]; }
                }
                return "English";
            }
            set
            {
                _sourceLanguage = value;
            }
        }
        public static string OriginalSourceLanguage
        {
            get
            {
                return _sourceLanguage;
            }
            set
            {
                _sourceLanguage = value;
            }
        }
        /// <summary>
        /// Resolved like sourceLanguage; note its final fallback is also "English", not the
        /// "Russian" default held here.
        /// </summary>
        private static string _targetLanguage = "Russian";
        public static string targetLanguage
        {
            get
            {
                bool bFound = false;
                for (int i = 0; i < Languages.Count; i++)
                {
                    if (Languages[i].ToLower() == _targetLanguage.ToLower())
                    {
                        bFound = true; break;
                    }
                }
                if (bFound) { return _targetLanguage; }

                if (PrefixDictionaryLanguages.ContainsKey(_targetLanguage)) { return PrefixDictionaryLanguages[_targetLanguage]; }
                else if (_targetLanguage.Contains("-"))
                {
                    string s = _targetLanguage.Split("-".ToCharArray())[0];
                    if (PrefixDictionaryLanguages.ContainsKey(s)) { return PrefixDictionaryLanguages[s]; }
                }
                return "English";
            }
            set
            {
                _targetLanguage = value;
            }
        }
        /// <summary>
        /// Raw stored value without resolution; the setter writes the same field as targetLanguage.
        /// </summary>
        public static string OriginalTargetLanguage
        {
            get
            {
                return _targetLanguage;
            }
            set
            {
                _targetLanguage = value;
            }
        }
        /// <summary>
        /// Turns the target back into a prefix. The raw value is tried first, then the resolved
        /// name, then the raw value is returned. Example: "German" gives "DE", and "de-AT" resolves
        /// to "English" and so gives "EN".
        /// </summary>
        public static string TMXtargetLanguage
        {
            get
            {
                if (PrefixDictionaryLanguages_Reverse.ContainsKey(OriginalTargetLanguage))
                { return PrefixDictionaryLanguages_Reverse[OriginalTargetLanguage]; }

                if (PrefixDictionaryLanguages_Reverse.ContainsKey(targetLanguage))
                { return PrefixDictionaryLanguages_Reverse[targetLanguage]; }

                return _targetLanguage;
            }
        }

        /// <summary>
        /// Unlike TMXtargetLanguage, only the raw value is looked up, so "EN-US" comes back
        /// unchanged.
        /// </summary>
        public static string TMXsourceLanguage
        {
            get
            {
                if (PrefixDictionaryLanguages_Reverse.ContainsKey(OriginalSourceLanguage))
                { return PrefixDictionaryLanguages_Reverse[OriginalSourceLanguage]; }

                return _sourceLanguage;
            }
        }


        /// <summary>
        /// Set by the two-argument Initialize from resolved names, e.g. "EnglishToGerman";
        /// getMultitranURL looks it up.
        /// </summary>
        public static string SourceToTarget = "";
        /// <summary>
        /// Null after the two-argument Initialize when the pair has no translator mode, e.g.
        /// "GermanToRussian".
        /// </summary>
        public static RavSoft.GoogleTranslator.Mode? googleMode = RavSoft.GoogleTranslator.Mode.EnglishToRussian;

        /// <summary>
        /// Set only when the two-argument Initialize finds a dictionary for the side; otherwise the
        /// earlier checker, or null, stays in place.
        /// </summary>
        public static MTSpellChecker.SpellChecker mtCheckerSource = null;
        public static MTSpellChecker.SpellChecker mtCheckerTarget = null;

        /// <summary>
        /// Set by Initialize from the startup folder; InitGoogleLanguages reads extra languages
        /// from it when it exists.
        /// </summary>
        public static string LanguageDefinitionsFile = "";

        /// <summary>
        /// Clears and refills both name lists before rebuilding the tables, so calling it again
        /// does not create duplicates.
        /// </summary>
        public static void Initialize()
        {
            Languages.Clear();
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

            // Filled separately and never given the names read from the definitions file.
            BiltInLanguages.Clear();
            BiltInLanguages.Add("English");
            BiltInLanguages.Add("Russian");

            BiltInLanguages.Add("Danish");
            BiltInLanguages.Add("Dutch");
            BiltInLanguages.Add("Finnish");
            BiltInLanguages.Add("French");
            BiltInLanguages.Add("German");
            BiltInLanguages.Add("Italian");
            BiltInLanguages.Add("Norwegian");
            BiltInLanguages.Add("Portuguese");
            BiltInLanguages.Add("Spanish");
            BiltInLanguages.Add("Swedish");

            LanguageDefinitionsFile = Application.StartupPath + "\\LanguageDefinitions.xml";
            // Must follow the path assignment above, because it reads LanguageDefinitionsFile.
            InitGoogleLanguages();
        }


        /// <summary>
        /// Params contain language prefixes
        /// </summary>
        /// <param name="SourceLanguage"></param>
        /// <param name="TargetLanguage"></param>
        public static void Initialize(string SourceLanguage, string TargetLanguage)
        {
            // Resets all tables first, so any languages loaded earlier are rebuilt from the
            // built-ins and the definitions file.
            Initialize();

            // Only exact two-letter "en" and "ru" in any case are expanded; other codes go through
            // the prefix logic in the getters.
            if (SourceLanguage.ToLower() == "en") { SourceLanguage = "English"; }
            if (TargetLanguage.ToLower() == "ru") { TargetLanguage = "Russian"; }
            if (SourceLanguage.ToLower() == "ru") { SourceLanguage = "Russian"; }
            if (TargetLanguage.ToLower() == "en") { TargetLanguage = "English"; }

            // Stores the raw values; every read below goes through the resolving getters.
            sourceLanguage = SourceLanguage;
            targetLanguage = TargetLanguage;

            // Example: ("EN-GB", "DE") resolves to English and German, giving "EnglishToGerman".
            string st = sourceLanguage + "To" + targetLanguage;
            SourceToTarget = st;

            // The mode is taken only from pairs listed in InitGoogleLanguages.
            if (GoogleLanguages.ContainsKey(st))
            {
                googleMode = (RavSoft.GoogleTranslator.Mode)GoogleLanguages[st];
            }
            else { googleMode = null; }

            string dict1 = "";
            string dict2 = "";
            // Dictionary keys must match the resolved name exactly in case, so a stored "english"
            // finds no dictionary.
            if (DictionaryLanguages.ContainsKey(sourceLanguage))
            {
                // Dictionaries live in a SpellCheck folder beside the startup folder, e.g.
                // "...\SpellCheck\en_us".
                dict1 = Application.StartupPath + "\\..\\SpellCheck\\" + DictionaryLanguages[sourceLanguage];
                mtCheckerSource = new MTSpellChecker.SpellChecker();
                mtCheckerSource.LoadDictionary(dict1);
            }
            if (DictionaryLanguages.ContainsKey(targetLanguage))
            {
                dict2 = Application.StartupPath + "\\..\\SpellCheck\\" + DictionaryLanguages[targetLanguage];
                mtCheckerTarget = new MTSpellChecker.SpellChecker();
                mtCheckerTarget.LoadDictionary(dict2);
            }
        }

        /// <summary>
        /// Rebuilds every lookup table from the built-in entries, then appends the languages from
        /// the definitions file. Each table is cleared first, so the built-in entries can be
        /// reloaded.
        /// </summary>
        private static void InitGoogleLanguages()
        {
            GoogleLanguages.Clear();
            GoogleLanguages.Add("EnglishToFrench", RavSoft.GoogleTranslator.Mode.EnglishToFrench);
            GoogleLanguages.Add("FrenchToEnglish", RavSoft.GoogleTranslator.Mode.FrenchToEnglish);
            GoogleLanguages.Add("EnglishToGerman", RavSoft.GoogleTranslator.Mode.EnglishToGerman);
            GoogleLanguages.Add("GermanToEnglish", RavSoft.GoogleTranslator.Mode.GermanToEnglish);
            GoogleLanguages.Add("EnglishToSpanish", RavSoft.GoogleTranslator.Mode.EnglishToSpanish);
            GoogleLanguages.Add("SpanishToEnglish", RavSoft.GoogleTranslator.Mode.SpanishToEnglish);
            GoogleLanguages.Add("EnglishToItalian", RavSoft.GoogleTranslator.Mode.EnglishToItalian);
            GoogleLanguages.Add("ItalianToEnglish", RavSoft.GoogleTranslator.Mode.ItalianToEnglish);
            GoogleLanguages.Add("EnglishToPortuguese", RavSoft.GoogleTranslator.Mode.EnglishToPortugese);
            GoogleLanguages.Add("PortugueseToEnglish", RavSoft.GoogleTranslator.Mode.PortugeseToEnglish);
            GoogleLanguages.Add("EnglishToRussian", RavSoft.GoogleTranslator.Mode.EnglishToRussian);
            GoogleLanguages.Add("RussianToEnglish", RavSoft.GoogleTranslator.Mode.RussianToEnglish);

            // The URLs end in "s=", so the caller appends the search term.
            MultitranLanguages.Clear();
            MultitranLanguages.Add("EnglishToFrench", "http://www.multitran.ru/c/m.exe?l1=1&l2=4&HL=2&shortf=1&fshort=1&s=");
            MultitranLanguages.Add("FrenchToEnglish", "http://www.multitran.ru/c/m.exe?l1=4&l2=1&HL=2&shortf=1&fshort=1&s=");
            MultitranLanguages.Add("EnglishToGerman", "http://www.multitran.ru/c/m.exe?l1=1&l2=3&HL=2&shortf=1&fshort=1&s=");
            MultitranLanguages.Add("GermanToEnglish", "http://www.multitran.ru/c/m.exe?l1=3&l2=1&HL=2&shortf=1&fshort=1&s=");
            MultitranLanguages.Add("EnglishToSpanish", "http://www.multitran.ru/c/m.exe?l1=1&l2=5&HL=2&shortf=1&fshort=1&s=");
            MultitranLanguages.Add("SpanishToEnglish", "http://www.multitran.ru/c/m.exe?l1=5&l2=1&HL=2&shortf=1&fshort=1&s=");
            MultitranLanguages.Add("EnglishToItalian", "http://www.multitran.ru/c/m.exe?l1=1&l2=23&HL=2&shortf=1&fshort=1&s=");
            MultitranLanguages.Add("ItalianToEnglish", "http://www.multitran.ru/c/m.exe?l1=23&l2=1&HL=2&shortf=1&fshort=1&s=");
            MultitranLanguages.Add("EnglishToRussian", "http://www.multitran.ru/c/m.exe?l1=1&l2=2&HL=2&shortf=1&fshort=1&s=");
            MultitranLanguages.Add("RussianToEnglish", "http://www.multitran.ru/c/m.exe?l1=2&l2=1&HL=2&shortf=1&fshort=1&s=");
            MultitranLanguages.Add("GermanToRussian", "http://www.multitran.ru/c/m.exe?l1=3&l2=2&HL=2&shortf=1&fshort=1&s=");
            MultitranLanguages.Add("RussianToGerman", "http://www.multitran.ru/c/m.exe?l1=2&l2=3&HL=2&shortf=1&fshort=1&s=");

            // Values are dictionary file names under the SpellCheck folder.
            DictionaryLanguages.Clear();
            DictionaryLanguages.Add("English", "en_us");
            DictionaryLanguages.Add("Russian", "ru_ru");
            DictionaryLanguages.Add("Danish", "da_dk");
            DictionaryLanguages.Add("Dutch", "nl_nl");
            DictionaryLanguages.Add("Finnish", "fi_fi");
            DictionaryLanguages.Add("French", "fr_fr");
            DictionaryLanguages.Add("German", "de_de");
            DictionaryLanguages.Add("Italian", "ia_ia");
            DictionaryLanguages.Add("Norwegian", "nn_no");
            DictionaryLanguages.Add("Portuguese", "pt_pt");
            DictionaryLanguages.Add("Spanish", "es_es");
            DictionaryLanguages.Add("Swedish", "sv_se");

            // The prefix table and the reverse table are kept as mirror images, so a name found
            // through one maps back through the other.
            PrefixDictionaryLanguages.Clear();
            PrefixDictionaryLanguages.Add("EN", "English");
            PrefixDictionaryLanguages.Add("RU", "Russian");
            PrefixDictionaryLanguages.Add("DA", "Danish");
            PrefixDictionaryLanguages.Add("NL", "Dutch");
            PrefixDictionaryLanguages.Add("FI", "Finnish");
            PrefixDictionaryLanguages.Add("FR", "French");
            PrefixDictionaryLanguages.Add("DE", "German");
            PrefixDictionaryLanguages.Add("IT", "Italian");
            PrefixDictionaryLanguages.Add("NN", "Norwegian");
            PrefixDictionaryLanguages.Add("PT", "Portuguese");
            PrefixDictionaryLanguages.Add("ES", "Spanish");
            PrefixDictionaryLanguages.Add("SV", "Swedish");

            PrefixDictionaryLanguages_Reverse.Clear();
            PrefixDictionaryLanguages_Reverse.Add("English", "EN");
            PrefixDictionaryLanguages_Reverse.Add("Russian", "RU");
            PrefixDictionaryLanguages_Reverse.Add("Danish", "DA");
            PrefixDictionaryLanguages_Reverse.Add("Dutch", "NL");
            PrefixDictionaryLanguages_Reverse.Add("Finnish", "FI");
            PrefixDictionaryLanguages_Reverse.Add("French", "FR");
            PrefixDictionaryLanguages_Reverse.Add("German", "DE");
            PrefixDictionaryLanguages_Reverse.Add("Italian", "IT");
            PrefixDictionaryLanguages_Reverse.Add("Norwegian", "NN");
            PrefixDictionaryLanguages_Reverse.Add("Portuguese", "PT");
            PrefixDictionaryLanguages_Reverse.Add("Spanish", "ES");
            PrefixDictionaryLanguages_Reverse.Add("Swedish", "SV");

            // A missing definitions file is not an error; only the built-ins are then available.
            if (!File.Exists(LanguageDefinitionsFile)) { return; }
            Chilkat.Xml doc = new Chilkat.Xml();
            doc.LoadXmlFile(LanguageDefinitionsFile);
            if (doc.HasChildWithTag("language"))
            {
                // Starts at the first language child and visits every following sibling whatever
                // its tag.
                for (Chilkat.Xml child = doc.FindChild("language"); child != null; child = child.NextSibling())
                {
                    string name = child.GetChildContent("name");
                    string dict = child.GetChildContent("openoffice_dictionary");
                    string prefix = child.GetChildContent("prefix");
                    // An entry is taken only when name, dictionary and prefix are all non-blank.
                    if (name.Trim() != "" && prefix.Trim() != "" && dict.Trim() != "")
                    {
                        // Dictionary.Add throws on a key already present, e.g. a file entry named
                        // "English" or using prefix "EN". A duplicate prefix fails after the
                        // dictionary entry is added, and the exception ends the rest of the load.
                        DictionaryLanguages.Add(name, dict);
                        PrefixDictionaryLanguages.Add(prefix, name);

                        PrefixDictionaryLanguages_Reverse.Add(name, prefix);
                        Languages.Add(name);
                    }
                }
            }
        }
        /// <summary>
        /// Returns a look-up URL prefix for the current SourceToTarget pair, or an empty string
        /// when the pair is not listed.
        /// </summary>
        public static string getMultitranURL()
        {
            if (MultitranLanguages.Contains(SourceToTarget))
            {
                // The setting MultitranSite, where set, points the look-up at another site (a stand-in on this machine).
                string site = CommonPlugin.LoadSetting("MultitranSite");
                string url = MultitranLanguages[SourceToTarget].ToString();
                // The setting replaces only the scheme and host at the start of the URL; the query
                // string, including the trailing "s=", is kept.
                return string.IsNullOrEmpty(site) ? url : url.Replace("http://www.multitran.ru", site);
            }
            return "";
        }
    }

    #endregion Languages

}
