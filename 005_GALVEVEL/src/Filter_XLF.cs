/*
 * Imports an XLIFF file into a project folder and turns its translation units into parallel lists
 * of source text, target text, bookmarks and unit XML. ImportFile copies the file into
 * projectPath, points fileName at the copy and derives the project file name before the loading
 * step runs. The document is loaded with Chilkat, and the user picks the source and target
 * languages in a dialog. A project file is then written if none exists, and each child of
 * file/body is walked. The optional status label and progress bar are null-checked before every
 * use, so the class also runs without a UI.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Chilkat;

namespace GALVEVEL
{
    class Filter_XLF
    {

        private string _FileName = "";
        public string fileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        private bool _Exporting = false;
        private bool bClearTags = false;

        /// <summary>
        /// The setter appends a trailing backslash so that plain concatenation with a file name
        /// forms a path, for example "proj" becomes "proj\".
        /// </summary>
        private string _ProjectPath;
        public string projectPath
        {
            get { return _ProjectPath; }
            set
            {
                _ProjectPath = value;
                if (!_ProjectPath.EndsWith("\\")) _ProjectPath += "\\";
            }
        }

        private string documentType = "";
        /// <summary>
        /// These four lists are filled together, one entry each per accepted unit, so the same
        /// index in all of them refers to the same unit.
        /// </summary>
        public List<string> documentData = new List<string>();
        public List<string> documentTranslation = new List<string>();
        public List<string> documentDataBookmarks = new List<string>();
        public List<string> paragraphsXML = new List<string>();

        private string originalLanguage = "";
        private string translationLanguage = "";

        private string projectFile="";

        public string Translator = "";

        private Label _statusLabel = null;
        private ProgressBar _progressBar = null;
        public Filter_XLF(string file_name, string project_path)
        {
            fileName = file_name;
            projectPath = project_path;
            // The extension is lower-cased, so "doc.XLF" gives ".xlf".
            documentType = Path.GetExtension(fileName).ToLower();
        }

        public Filter_XLF(string file_name, string project_path, Label statusLabel, ProgressBar progressBar)
        {
            fileName = file_name;
            projectPath = project_path;
            _statusLabel = statusLabel;
            _progressBar = progressBar;
            documentType = Path.GetExtension(fileName).ToLower();
        }

        /// <summary>
        /// Incremented once for each child element whose language matches the source language, and
        /// never reset in this class. Its running value becomes each unit's bookmark and the count
        /// shown in the status label.
        /// </summary>
        private long iNodesCnt;
        /// <summary>
        /// Returns documentData after processing. Every failure inside processing shows a message
        /// box and returns early after the list has been cleared, so in those cases the caller gets
        /// an empty list.
        /// </summary>
        public List<string> ImportFile()
        {
            _Exporting = false;
            StartProgress1();


            if (!Directory.Exists(projectPath))
            {
                Directory.CreateDirectory(projectPath);
            }

            CommonPlugin.CopyIntoFolder(fileName, projectPath);

            // From here on fileName refers to the file inside the project folder, and all later
            // steps read that path.
            fileName = projectPath + Path.GetFileName(fileName);

            // With project path "proj\" and input "doc.xlf", the project file is
            // "proj\doc.xlf.mtprj".
            projectFile = projectPath + Path.GetFileName(fileName) + ".mtprj";


            ProcessDocumentFiles();

            StopProgress();

            return documentData;
        }

        private void ProcessDocumentFiles()
        {
            documentData.Clear();
            if (!projectPath.EndsWith("\\")) projectPath += "\\";
            String fileXLF = "";
            
                fileXLF = fileName;
                if (!File.Exists(fileXLF))
                {
                    MessageBox.Show(LocalizationEngine.LE.str("document_error_reading"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                Chilkat.Xml docXliff = new Chilkat.Xml();
                docXliff.LoadXmlFile(fileXLF);
                // An empty Encoding is treated as an undeclared encoding. The file text is then
                // decoded with the system default code page and parsed from the resulting string.
                if (docXliff.Encoding.Trim() == "")
                {
                    docXliff = null;

                    /* from ANSI to UTF8 */
                    StreamReader sr = new StreamReader(fileXLF, System.Text.Encoding.Default);
                    docXliff = new Chilkat.Xml();
                    docXliff.LoadXml(sr.ReadToEnd());
                    sr.Close();
                }
                // FindLanguages must run before the project file and body steps, because it sets
                // originalLanguage, translationLanguage and bClearTags, which both steps use.
                if (!FindLanguages(docXliff))
                {
                    return;
                }



                /*Create project file*/

                Chilkat.Xml docProject = new Chilkat.Xml();

                // An existing project file is left untouched, so languages chosen on a later
                // import are not written into it.
                if (!File.Exists(projectFile))
                {
                    docProject.Tag = "project";
                    docProject.AddAttribute("name", "GALVEVEL project file");
                    // The creation date is formatted with the current culture's default date and
                    // time pattern.
                    docProject.AddAttribute("CreationDate", System.DateTime.Now.ToString());
                    docProject.AddAttribute("type", "xliff");
                    docProject.AddAttribute("translator", Translator);
                    Chilkat.Xml docLanguages = new Chilkat.Xml();
                    docLanguages.Tag = "languages";
                    docLanguages.AddAttribute("source", originalLanguage);
                    docLanguages.AddAttribute("destination", translationLanguage);
                    docProject.AddChildTree(docLanguages);

                    Chilkat.Xml docFiles = new Chilkat.Xml();
                    Chilkat.Xml docFile = new Chilkat.Xml();

                    docFiles.Tag = "files";

                    docFile = new Chilkat.Xml();

                    docFile.Tag = "memory_translation_file";
                    // The memory file path is the copied file's path plus ".mt", and the
                    // original_file entry records the copied path itself.
                    docFile.AddAttribute("path", fileName + ".mt");

                    docFiles.AddChildTree(docFile);

                    docFile = new Chilkat.Xml();
                    docFile.Tag = "original_file";
                    docFile.AddAttribute("path", fileName);

                    docFiles.AddChildTree(docFile);

                    docProject.AddChildTree(docFiles);

                    docProject.SaveXml(projectFile);
                }

                /*Process body*/
                ProcessBody(docXliff);

        }

        /// <summary>
        /// Only the first child tagged file and its body are read. Every direct child of body is
        /// treated as a unit, whatever its tag.
        /// </summary>
        private void ProcessBody(Chilkat.Xml doc)
        {
            Chilkat.Xml docBody = doc.GetChildWithTag("file");
            if (docBody == null)
            {
                MessageBox.Show(LocalizationEngine.LE.str("error_not_xliff_file"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            docBody = docBody.GetChildWithTag("body");
            if (docBody == null)
            {
                MessageBox.Show(LocalizationEngine.LE.str("error_not_xliff_file"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Chilkat.Xml docNode = docBody.FirstChild();
            while (docNode != null)
            {
                string original = "";
                string translation = "";
                string bookmark = "";
                string parentProps = "";
                for (Chilkat.Xml docNodeTag = docNode.FirstChild(); docNodeTag != null; docNodeTag = docNodeTag.NextSibling())
                {
                    // The whole unit's XML is stored for each unit. A unit with no child elements
                    // never enters this loop, so its stored XML would stay empty.
                    parentProps = docNode.GetXml();
                    string strLang = docNodeTag.GetAttrValue("xml:lang");
                    // The xml:lang attribute is preferred, and lang is only consulted when
                    // xml:lang is missing or empty.
                    if (strLang == null || strLang == "")
                    {
                        strLang = docNodeTag.GetAttrValue("lang");
                    }
                    if (strLang != null)
                    {
                        if (strLang == originalLanguage)
                        {
                            iNodesCnt += 1;
                            // If several children carry the source language, the last one's
                            // content wins. The counter still advances once for each of them.
                            original = docNodeTag.Content;
                        }

                        if (strLang == translationLanguage)
                        {
                            // When the source and target codes are equal, the same child fills
                            // both original and translation.
                            translation = docNodeTag.Content;
                        }
                    }
                }
                // A counter value of 3 gives the bookmark "[3]".
                bookmark = "[" + iNodesCnt.ToString() + "]";
                // Units without source text are skipped entirely, so no list gains an entry and
                // the lists stay aligned.
                if (original != "")
                {
                    if (bClearTags)
                    {
                        translation = ClearTags(translation);
                        original = ClearTags(original);
                    }
                    documentData.Add(original);
                    documentTranslation.Add(translation);
                    documentDataBookmarks.Add(bookmark);
                    paragraphsXML.Add(parentProps);
                }
                docNode = docNode.NextSibling();
                // The status label is refreshed once per unit, including units that were skipped.
                ShowMessage(string.Format(LocalizationEngine.LE.str("imported_pars"), iNodesCnt.ToString()));

                
            }

        }

        /// <summary>
        /// The literal ut tags are removed first. Each "&amp;t=" sequence is then cut out together
        /// with the text after it up to and including the first semicolon. Finally a fixed set of
        /// markers and "&amp;line;" are deleted.
        /// </summary>
        private string ClearTags(string _documentData)
        {
            _documentData = _documentData.Replace("<ut>", "");
            _documentData = _documentData.Replace("</ut>", "");

            if (_documentData.Contains("&t="))
            {
                // For "a&t=x;b&t=;c" the parts are "a", "x;b" and ";c". The first part is kept
                // whole, "x;b" loses "x;" and ";c" loses ";", so the result is "abc".
                string[] parts = _documentData.Split(new string[] { "&t=" }, StringSplitOptions.None);
                _documentData = "";
                for (int i = 0; i < parts.Length; i++)
                {
                    // The first part precedes any "&t=", so it is forced to -1 and kept whole. A
                    // later part with no semicolon is also kept whole, but its "&t=" prefix is
                    // already gone from the split.
                    int indexOfSemi = i > 0 ? parts[i].IndexOf(";") : -1;
                    if (indexOfSemi > 0)
                    {
                        _documentData += parts[i].Substring(indexOfSemi + 1, parts[i].Length - indexOfSemi - 1);
                    }
                    else if (indexOfSemi == 0)
                    {
                        _documentData += parts[i].Substring(1, parts[i].Length - 1);
                    }
                    else
                    {
                        _documentData += parts[i];
                    }

                }
            }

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
        /// Round-trips the text through the system default code page and back to UTF-16. Characters
        /// the code page cannot represent come back as that encoding's replacement output.
        /// </summary>
        private string ConvertEncoding(string original)
        {
            string result = "";
            string original_str = original;
            System.Text.Encoding iso = System.Text.Encoding.Default;
            System.Text.Encoding unicode = System.Text.Encoding.Unicode;

            byte[] iso_bytes = iso.GetBytes(original_str);
            byte[] unicode_bytes = System.Text.Encoding.Convert(iso, unicode, iso_bytes);

            char[] iso_chars = new char[unicode.GetCharCount(unicode_bytes, 0, unicode_bytes.Length)];

            unicode.GetChars(unicode_bytes, 0, unicode_bytes.Length, iso_chars, 0);

            result = new string(iso_chars);

            return result;
        }

        private void ShowMessage(string msg)
        {
            {
                if (_statusLabel != null)
                {
                    _statusLabel.Text = msg;
                    // DoEvents lets the label repaint while the import loop is still running on
                    // the UI thread.
                    Application.DoEvents();
                }
            }
        }


        /// <summary>
        /// Collects distinct language codes in order of first appearance and lets the user choose
        /// from them. It returns false if the structure is missing, if no language is found or if
        /// the dialog is cancelled.
        /// </summary>
        private bool FindLanguages(Chilkat.Xml doc)
        {
            List<string> languages = new List<string>();
            Chilkat.Xml docFile = doc.GetChildWithTag("file");
            if (docFile == null)
            {
                MessageBox.Show(LocalizationEngine.LE.str("error_not_xliff_file"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            docFile = docFile.GetChildWithTag("body");
            if (docFile == null)
            {
                MessageBox.Show(LocalizationEngine.LE.str("error_not_xliff_file"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Chilkat.Xml docNodes = docFile.FirstChild();
            int CNT = 0;
            for (; docNodes != null; docNodes = docNodes.NextSibling())
            {
                Chilkat.Xml docNodesTags;
                // CNT counts child elements across all units, not per unit, so only the first ten
                // children in the whole body are sampled. With two children per unit, only the
                // first five units contribute languages. After that, the outer loop keeps walking
                // but adds nothing.
                for (docNodesTags = docNodes.FirstChild(); (docNodesTags != null && CNT < 10); docNodesTags = docNodesTags.NextSibling(), CNT++)
                {
                    string strLang = docNodesTags.GetAttrValue("xml:lang");
                    if (strLang == null || strLang == "")
                    {
                        strLang = docNodesTags.GetAttrValue("lang");
                    }
                    if (strLang != null && strLang != "")
                    {
                        if (!languages.Contains(strLang))
                        {
                            languages.Add(strLang);
                        }
                    }
                }
            }
            if (languages.Count == 0)
            {
                MessageBox.Show(LocalizationEngine.LE.str("error_tmx_no_languages"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            ChooseLanguages idlg = new ChooseLanguages(languages);
            idlg.ShowDialog();
            // Only Cancel aborts the import, and any other dialog result proceeds.
            if (idlg.DialogResult == DialogResult.Cancel) return false;

            // The dialog's Tag is split on "|" into source, target and a flag. For example,
            // "en|de|True" gives source "en", target "de" and tag clearing on, since the flag is
            // compared case-insensitively with "true".
            string[] tmpLang = idlg.Tag.ToString().Split("|".ToCharArray());
            originalLanguage = tmpLang[0];
            translationLanguage = tmpLang[1];

            bClearTags = (tmpLang[2].ToLower() == "true" ? true : false);

            return true;
        }

        /// <summary>
        /// Switches the bar to determinate mode with the given maximum and empties it.
        /// </summary>
        private void StartProgress(int maximum)
        {
            if (_progressBar != null)
            {
                _progressBar.Maximum = maximum;
                _progressBar.Style = ProgressBarStyle.Continuous;
                _progressBar.Value = 0;
            }
        }

        /// <summary>
        /// Marquee style shows indeterminate activity while the number of units is still unknown.
        /// </summary>
        private void StartProgress1()
        {
            if (_progressBar != null)
            {
                _progressBar.Style = ProgressBarStyle.Marquee;
            }
        }

        /// <summary>
        /// Wraps around at the maximum. With Maximum 3 the values go 1, 2, 3, then 1 again.
        /// </summary>
        private void UpdateProgress()
        {
            if (_progressBar != null)
            {
                if (_progressBar.Value >= _progressBar.Maximum)
                {
                    _progressBar.Value = 0;
                }
                _progressBar.Value++;
            }
        }

        /// <summary>
        /// Returns the bar to continuous style and fills it completely to signal completion.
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


}
