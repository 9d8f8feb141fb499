/*
 * Turns an XML document into numbered text segments for translation, and later writes a translated
 * copy with the same element structure. ImportFile copies the source into the project folder and
 * creates a project descriptor beside it if none exists. It then walks the element tree depth
 * first, gives each element with non-blank text a "[n]" bookmark, and stores its text and markup
 * in three parallel lists. ExportFile walks the file in the same order, rebuilds every element and
 * fills each text element with the rows the main form returns for its bookmark. The status label
 * and progress bar are optional, and every UI helper does nothing when they are null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data;
using Chilkat;
using System.Xml;
using LocalizationEngine;

namespace GALVEVEL
{
    class Filter_SimpleXML
    {
        /// <summary>
        /// Lowercased extension of the file name given to a constructor, e.g. "Doc.XML" gives
        /// ".xml".
        /// </summary>
        private string documentType = "";
        /// <summary>
        /// Text of each element with non-blank content, in traversal order; index k here, in
        /// documentDataBookmarks and in paragraphsXML describes the same element.
        /// </summary>
        public List<string> documentData = new List<string>();
        public List<string> documentTranslation = new List<string>();
        /// <summary>
        /// Bookmark "[n]" for each entry of documentData; export looks translations up by these
        /// same strings.
        /// </summary>
        public List<string> documentDataBookmarks = new List<string>();
        /// <summary>
        /// Full markup of each text element as returned by GetXml, parallel to documentData.
        /// </summary>
        public List<string> paragraphsXML = new List<string>();

        public string originalLanguage = "";
        public string translationLanguage = "";
        private bool _Exporting;
        private string _FileName;
        private bool bClearTags;
        private string projectFile = "";
        public string Translator = "";
        private string _ProjectPath;
        /// <summary>
        /// Export mode passed to ExportFile; the value "draft" makes untranslated segments fall
        /// back to their original text.
        /// </summary>
        private string formation = "";
        private Label _statusLabel;
        private ProgressBar _progressBar;
        /// <summary>
        /// Source of the "[n]" bookmarks, shared by import and export. It is reset at the start
        /// of each import and export pass, so every pass numbers from the same point.
        /// </summary>
        private long iNodesCnt;

        public string fileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        public string projectPath
        {
            get { return _ProjectPath; }
            set
            {
                // A trailing backslash is appended so paths can be built by plain concatenation,
                // e.g. "D:\p" becomes "D:\p\".
                _ProjectPath = value;
                if (!_ProjectPath.EndsWith("\\"))
                {
                    _ProjectPath += "\\";
                }
            }
        }

        /// <summary>
        /// Without a status label and progress bar, ShowMessage and the progress helpers do
        /// nothing.
        /// </summary>
        public Filter_SimpleXML(string file_name, string project_path)
        {
            this.fileName = file_name;
            this.projectPath = project_path;
            documentType = Path.GetExtension(fileName).ToLower();
        }

        public Filter_SimpleXML(string file_name, string project_path, Label statusLabel, ProgressBar progressBar)
        {
            this.fileName = file_name;
            this.projectPath = project_path;
            _statusLabel = statusLabel;
            _progressBar = progressBar;

            documentType = Path.GetExtension(fileName).ToLower();
        }

        /// <summary>
        /// Returns the documentData list itself, refilled by this pass; if the copied file cannot
        /// be found, a message is shown and the list comes back empty.
        /// </summary>
        public List<string> ImportFile()
        {
            _Exporting = false;
            // The number of elements is not known before the walk, so import shows a marquee
            // instead of a measured bar.
            StartProgress1();

            if (!Directory.Exists(projectPath))
            {
                Directory.CreateDirectory(projectPath);

            }
            CommonPlugin.CopyIntoFolder(fileName, projectPath);
            // From here on the filter works on the copy: with fileName "C:\in\a.xml" and
            // projectPath "D:\p\", fileName becomes "D:\p\a.xml" and projectFile
            // "D:\p\a.xml.mtprj".
            fileName = projectPath + Path.GetFileName(fileName);
            projectFile = projectPath + Path.GetFileName(fileName) + ".mtprj";

            ProcessDocumentFiles();
            StopProgress();

            return documentData;
        }

        private void ProcessDocumentFiles()
        {

            // Clearing the lists and the counter makes a repeated import start again from "[1]"
            // instead of appending.
            documentData.Clear();
            documentDataBookmarks.Clear();
            paragraphsXML.Clear();
            iNodesCnt = 0;
            if (!projectPath.EndsWith("\\"))
            {
                projectPath += "\\";
            }
            Chilkat.Xml doc;
            string origFileName = "";
            origFileName = fileName;

            if (!File.Exists(origFileName))
            {
                MessageBox.Show(LE.str("document_error_reading"),
                    LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            doc = new Chilkat.Xml();
            doc.LoadXmlFile(origFileName);
            // An empty Encoding after loading from disk triggers a second load: the file is read
            // as text with the system default ANSI code page and parsed from that string.
            if (doc.Encoding.Trim() == "")
            {
                doc = null;
                StreamReader re = new StreamReader(origFileName, Encoding.Default);
                doc = new Chilkat.Xml();
                doc.LoadXml(re.ReadToEnd());
                re.Close();
            }
            Chilkat.Xml tree, xmlFiles, node;

            // The descriptor is written only when missing, so an existing one, with its languages
            // and translator, is kept across re-imports.
            if (!File.Exists(projectFile))
            {
                tree = new Chilkat.Xml();
                tree.Tag = "project";
                tree.AddAttribute("name", "GALVEVEL project file");
                tree.AddAttribute("CreationDate", DateTime.Now.ToString());
                tree.AddAttribute("type", "simplexml");
                tree.AddAttribute("translator", Translator);

                node = new Chilkat.Xml();
                node.Tag = "languages";
                node.AddAttribute("source", originalLanguage);
                node.AddAttribute("destination", translationLanguage);

                tree.AddChildTree(node);

                xmlFiles = new Chilkat.Xml();
                xmlFiles.Tag = "files";
                node = new Chilkat.Xml();
                node.Tag = "simple_xml_file";
                // The translation base is recorded as the copied file's path plus ".mt".
                node.AddAttribute("path", fileName + ".mt");
                xmlFiles.AddChildTree(node);

                node = new Chilkat.Xml();
                node.Tag = "original_file";
                node.AddAttribute("path", fileName);
                xmlFiles.AddChildTree(node);

                tree.AddChildTree(xmlFiles);
                tree.SaveXml(projectFile);
            }
            Chilkat.Xml item;
            // Only the root's children are visited, so the root's own text is never numbered;
            // ProcessExport also starts from FirstChild.
            for (item = doc.FirstChild(); item != null; item = item.NextSibling())
            {
                ProcessBody(item);
            }

        }

        /// <summary>
        /// Recursive, depth first: an element whose Content trims to empty is a container and its
        /// children are visited in order; any other element becomes one segment and its children
        /// are not visited. For &lt;a&gt;&lt;b&gt;Hi&lt;/b&gt;&lt;c/&gt;&lt;/a&gt; under the root,
        /// a is a container, b becomes "[1]", and c, blank with no children, gets no number.
        /// </summary>
        private void ProcessBody(Chilkat.Xml doc)
        {
            if (doc != null)
            {
                if (doc.Content.Trim() == "")
                {
                    Chilkat.Xml node2;
                    for (node2 = doc.FirstChild(); node2 != null; node2 = node2.NextSibling())
                    {
                        ProcessBody(node2);
                    }
                    return;
                }
                string origText = "";
                string bookmark = "";
                string myText = "";
                myText = doc.GetXml();
                // The counter advances only for elements that become segments, which keeps import
                // and export numbering identical.
                iNodesCnt++;
                bookmark = "[" + (iNodesCnt).ToString() + "]";
                origText = doc.Content;
                if (origText != "")
                {
                    documentData.Add(origText);
                    documentDataBookmarks.Add(bookmark);
                    paragraphsXML.Add(myText);
                    ShowMessage(string.Format(LE.str("imported_pars"), iNodesCnt.ToString()));
                }

            }
        }

        /// <summary>
        /// Writes fileName + ".translated.xml", deleting any earlier output first; if the source is
        /// missing it only shows a message and writes nothing.
        /// </summary>
        public void ExportFile(string Formation)
        {
            formation = Formation;
            if (!projectPath.EndsWith("\\"))
            {
                projectPath += "\\";
            }
            string newFileName = "";
            string origFileName = "";
            newFileName = fileName + ".translated.xml";
            origFileName = fileName;
            if (File.Exists(newFileName))
            {
                File.Delete(newFileName);
            }

            if (!File.Exists(origFileName))
            {
                MessageBox.Show(LE.str("file_missing") + " " + origFileName);
                return;
            }

            ProcessExport(origFileName, newFileName);

            StopProgress();
            // Process.Start is given only the file name, so the program associated with that file
            // type opens it; a failure to start is shown in a message box.
            if (MessageBox.Show(LE.str("export_done_open"), LE.str("mess"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
                System.Diagnostics.ProcessStartInfo myProcessStartInfo = new System.Diagnostics.ProcessStartInfo(newFileName);
                myProcess.StartInfo = myProcessStartInfo;

                try
                {
                    myProcess.Start();
                }
                catch (Exception x)
                {
                    MessageBox.Show(x.Message, "");
                }
            }
        }

        /// <summary>
        /// Builds a new document instead of editing the loaded one: each child of the root is
        /// rebuilt by ProcessExportParagraph and appended in the original order, then the result is
        /// saved.
        /// </summary>
        private void ProcessExport(string xmlDoc_original, string xmlDoc_final)
        {
            Chilkat.Xml doc;
            doc = new Chilkat.Xml();
            doc.LoadXmlFile(xmlDoc_original);
            if (doc.Encoding.Trim() == "")
            {
                doc = null;
                StreamReader re = new StreamReader(xmlDoc_original, Encoding.Default);
                doc = new Chilkat.Xml();
                doc.LoadXml(re.ReadToEnd());
                re.Close();
            }
            // The bar's maximum is fixed at 500; UpdateProgress wraps back to zero past it, so
            // larger files cycle the bar.
            StartProgress(500);
            Chilkat.Xml item = doc.FirstChild();

            Chilkat.Xml res = new Chilkat.Xml();
            // The root's tag, encoding and attributes are carried over.
            res.Encoding = doc.Encoding;
            res.Tag = doc.Tag;
            for (int i = 0; !string.IsNullOrEmpty(doc.GetAttributeName(i)); i++)
            {
                res.AddAttribute(doc.GetAttributeName(i), doc.GetAttributeValue(i));
            }
            iNodesCnt = 0;

            for (; item != null; item = item.NextSibling())
            {
                res.AddChildTree(ProcessExportParagraph(item));
            }
            res.SaveXml(xmlDoc_final);
        }

        /// <summary>
        /// Copies the element's tag and attributes, then either recurses into its children when its
        /// Content is blank or, for a text element, replaces the content with the translation rows
        /// for the next bookmark; children of a text element are not copied. The rule matches
        /// ProcessBody, so the n-th text element here is the one imported as "[n]".
        /// </summary>
        private Chilkat.Xml ProcessExportParagraph(Chilkat.Xml doc)
        {
            Chilkat.Xml node = new Chilkat.Xml();

            if (doc != null)
            {
                int i = 0;
                // Attribute names are read by index until the first null or empty name.
                string attName = doc.GetAttributeName(i);
                string attValue = doc.GetAttributeValue(i++);
                while (!string.IsNullOrEmpty(attName))
                {
                    node.AddAttribute(attName, attValue);
                    attName = doc.GetAttributeName(i);
                    attValue = doc.GetAttributeValue(i++);
                }
                node.Tag = doc.Tag;
                if (doc.Content.Trim() == "")
                {
                    Chilkat.Xml node2;
                    for (node2 = doc.FirstChild(); node2 != null; node2 = node2.NextSibling())
                    {
                        node.AddChildTree(ProcessExportParagraph(node2));
                    }
                }
                else
                {
                    iNodesCnt++;
                    DataTable dTable = CommonPlugin.myMTForm.GetParagraphTranslation("[" + iNodesCnt.ToString() + "]");
                    // With no rows for the bookmark, the rebuilt element keeps empty content.
                    if (dTable.Rows.Count > 0)
                    {
                        string paraTranslated = "";
                        // Rows are joined with single spaces: given rows with original "One." and
                        // translated "Uno.", and original "Two." with translated "", draft mode
                        // yields "Uno. Two." and any other mode yields "Uno.".
                        for (int i1 = 0; i1 < dTable.Rows.Count; i1++)
                        {
                            if (dTable.Rows[i1]["section_translated"].ToString().Trim() == "")
                            {
                                if (formation == "draft")
                                {
                                    paraTranslated = paraTranslated + " " + dTable.Rows[i1]["section_original"].ToString();
                                }
                            }
                            else
                            {
                                paraTranslated = paraTranslated + " " + dTable.Rows[i1]["section_translated"].ToString();
                            }

                        }
                        // CRLF pairs are deleted without a replacement space, then the leading
                        // space from the first join is trimmed.
                        paraTranslated = paraTranslated.Replace("\r\n", "");
                        paraTranslated = paraTranslated.Trim();
                        node.Content = paraTranslated;
                    }
                }
            }
            // Runs for every element visited, containers included, so the bar advances per element
            // while the label shows the text-element count.
            ShowMessage(string.Format(LE.str("exported_pars"), iNodesCnt.ToString()));
            UpdateProgress();
            return node;

        }

        /// <summary>
        /// Round-trips the string through the system default code page into UTF-16, so characters
        /// that code page cannot represent come back as its substitute character.
        /// </summary>
        private string ConvertEncoding(string original)
        {
            string output = "";
            string source = original;
            Encoding srcEncoding = Encoding.Default;
            Encoding dstEncoding = Encoding.Unicode;

            byte[] srcBytes = srcEncoding.GetBytes(source);
            byte[] dstBytes = Encoding.Convert(srcEncoding, dstEncoding, srcBytes);
            char[] dstChars = new char[dstEncoding.GetCharCount(dstBytes, 0, dstBytes.Length)];
            dstEncoding.GetChars(dstBytes, 0, dstBytes.Length, dstChars, 0);
            output = new string(dstChars);

            return output;
        }
        /// <summary>
        /// DoEvents lets the label repaint during the long synchronous import and export loops.
        /// </summary>
        private void ShowMessage(string msg)
        {
            if (_statusLabel != null)
            {
                _statusLabel.Text = msg;
                Application.DoEvents();
            }
        }
        private void StartProgress(int maximum)
        {
            if (_progressBar != null)
            {
                _progressBar.Maximum = maximum;
                _progressBar.Style = ProgressBarStyle.Continuous;
                _progressBar.Value = 0;

            }
        }

        private void StartProgress1()
        {
            if (_progressBar != null)
            {
                _progressBar.Style = ProgressBarStyle.Marquee;
            }
        }
        /// <summary>
        /// Wraps at Maximum: with Maximum 500 and Value 500, the bar resets to 0 and then shows 1.
        /// </summary>
        private void UpdateProgress()
        {
            if (_progressBar != null)
            {
                if (_progressBar.Value >= _progressBar.Maximum)
                {
                    _progressBar.Value = 0;
                }
                _progressBar.Value = _progressBar.Value + 1;
            }
        }
        /// <summary>
        /// Leaves the bar full and continuous, which also ends the marquee started by
        /// StartProgress1.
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
