/*
 * Turns a zip-packaged document into a list of translatable paragraphs, and later writes
 * translations back into it and repacks it. ImportFile copies the package into the project folder,
 * unpacks it into original\ and work\, writes a project file if none exists, and then walks each
 * XML file named by a FilterFileParams entry. During that walk it collects the text of nodes that
 * match the entry's slash-separated tag paths, along with a "[file][n]" bookmark and the node's
 * raw XML. ExportFile walks the same files from original\ in the same way and fetches each
 * bookmark's translation through CommonPlugin.myMTForm. It writes each translation into its node,
 * splitting it across child elements by {n}...{/n} markers, saves the result under work\, and zips
 * work\ into a ".translated" copy. The walks share the node counter iNodesCnt, the current tag
 * table, bookmarkPrefix and the folders derived from projectPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using LocalizationEngine;
using CsZip;
using java.util.zip;
using Chilkat;
using System.Data;

namespace GALVEVEL
{
    /// <summary>
    /// One instance serves one package; its fields are set by the constructor and by the calls
    /// themselves, and the node counter is not reset between ImportFile and ExportFile on the same
    /// instance.
    /// </summary>
    class Filter_opendocument
    {
        private string _FileName;
        /// <summary>
        /// Path of the package; ImportFile re-points it at the copy inside projectPath, and
        /// ExportFile builds the output name from it.
        /// </summary>
        public string fileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        /// <summary>
        /// Extension including the dot, e.g. ".odt"; the project file stores it without the dot.
        /// </summary>
        private string documentType = "";

        /// <summary>
        /// Written, with translationLanguage and Translator, into the project file only when
        /// CreateProjectFile actually creates it, so set them before ImportFile.
        /// </summary>
        public string originalLanguage = "";
        public string translationLanguage = "";

        /// <summary>
        /// Set by ImportFile to the package copy's path plus ".mtprj".
        /// </summary>
        private string projectFile = "";

        public string Translator = "";

        /// <summary>
        /// Both folders are derived in the projectPath setter: original\ is the read-only source
        /// for import and export, and work\ receives the rewritten XML and is what gets zipped.
        /// </summary>
        private string originalPath = "";
        private string workingPath = "";
        private string _ProjectPath;
        public string projectPath
        {
            get { return _ProjectPath; }
            // The value must not be null. A missing trailing backslash is added before the two
            // sub-folder paths are built, e.g. "C:\p" gives "C:\p\original\" and "C:\p\work\".
            set
            {
                _ProjectPath = value;
                if (!_ProjectPath.EndsWith("\\")) _ProjectPath += "\\";
                originalPath = _ProjectPath + "original\\";
                workingPath = _ProjectPath + "work\\";
            }
        }

        private ZipFile m_CurrentFile = null;
        /// <summary>
        /// Assigning a new zip closes the one held before, so only one package stays open through
        /// this property.
        /// </summary>
        private ZipFile CurrentFile
        {
            get { return m_CurrentFile; }
            set
            {
                if (m_CurrentFile != null) m_CurrentFile.close();
                m_CurrentFile = value;
            }
        }

        /// <summary>
        /// File name of the XML file being walked, e.g. "content.xml"; it forms the first half of
        /// every bookmark such as "[content.xml][12]".
        /// </summary>
        private string bookmarkPrefix = "";
        /// <summary>
        /// Folder ZipData reads from; ExportFile points it at workingPath before packing.
        /// </summary>
        private string _currentPath = "";

        /// <summary>
        /// documentData, documentDataBookmarks and paragraphsXML are appended together in
        /// SearchForTag, so one index refers to the same node's text, bookmark and XML.
        /// </summary>
        public List<string> documentData = new List<string>();
        public List<string> documentDataBookmarks = new List<string>();
        public List<string> paragraphsXML = new List<string>();

        /// <summary>
        /// Both may be null (first constructor), in which case the status and progress helpers do
        /// nothing.
        /// </summary>
        Label _statusLabel = null;
        ProgressBar _progressBar = null;

        /// <summary>
        /// "draft" makes export fall back to the original text for sections with no translation;
        /// any other value leaves such sections out.
        /// </summary>
        private string formation = "";
        /// <summary>
        /// Running count of matched nodes, incremented by both walks even for nodes that are
        /// skipped. Export rebuilds the same bookmarks as import only if it starts from the same
        /// count and meets nodes in the same order.
        /// </summary>
        private long iNodesCnt = 0;

        private bool isOldFormat = false;

        /// <summary>
        /// Maps index 0..n-1 to one tag path split at '/', e.g. "text:p/text:span" becomes
        /// ["text:p","text:span"]. Loops read it as FileTags[i] for i below Count, which relies on
        /// these contiguous keys.
        /// </summary>
        private System.Collections.Hashtable file_tags;

        /// <summary>
        /// Matches one or more spaces between a '&gt;' and the next '&lt;'; used by PostCorrectFile
        /// together with PostCorrectRegexReplace.
        /// </summary>
        public System.Text.RegularExpressions.Regex PostCorrectRegex = new System.Text.RegularExpressions.Regex(@"[>][ ]+[<]", (System.Text.RegularExpressions.RegexOptions)((((System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled)
                        | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace)
                        | System.Text.RegularExpressions.RegexOptions.CultureInvariant)));

        public string PostCorrectRegexReplace = "><";

        /// <summary>
        /// Each entry names a file pattern inside the package plus the tag paths to look for in it.
        /// </summary>
        private List<FilterFileParams> fileParams;
        /// <summary>
        /// Tag paths of the entry currently processed; ImportFile and ExportFile set them before
        /// each file walk.
        /// </summary>
        private List<string> current_xml_tags;
        /// <summary>
        /// When true, a node stops being checked against further tag paths after its first match.
        /// </summary>
        private bool isNesting = false;

        /// <summary>
        /// Builds a filter with no status label or progress bar. Setting projectPath here also
        /// fixes the original\ and work\ folders.
        /// </summary>
        public Filter_opendocument(string file_name, string project_path, List<FilterFileParams> _fileParams)
        {
            fileParams = _fileParams;
            fileName = file_name;
            projectPath = project_path;
            documentType = Path.GetExtension(fileName);
        }

        /// <summary>
        /// Same as the other constructor, but with UI controls that receive status text and
        /// progress while files are processed.
        /// </summary>
        public Filter_opendocument(string file_name, string project_path, List<FilterFileParams> _fileParams, Label statusLabel, ProgressBar progressBar)
        {
            fileName = file_name;
            projectPath = project_path;
            fileParams = _fileParams;
            _statusLabel = statusLabel;
            _progressBar = progressBar;
            documentType = Path.GetExtension(fileName);
        }

        /// <summary>
        /// Accepts every entry, so both extractions copy the whole package.
        /// </summary>
        private bool IsEntrySelected(java.util.zip.ZipEntry e)
        {
            bool result = false;

            string fname = e.getName();

            result = true;

            return result;
        }

        /// <summary>
        /// Returns the extracted paragraph texts, in document order, for all files named by
        /// fileParams. The matching bookmarks and XML are left in documentDataBookmarks and
        /// paragraphsXML.
        /// </summary>
        public List<string> ImportFile()
        {
            // Marquee style is used because the amount of work is unknown until the files are
            // parsed.
            StartProgress1();

            if (!System.IO.Directory.Exists(projectPath)) System.IO.Directory.CreateDirectory(projectPath);

            if (!Directory.Exists(originalPath)) Directory.CreateDirectory(originalPath);
            if (!Directory.Exists(workingPath)) Directory.CreateDirectory(workingPath);

            CommonPlugin.CopyIntoFolder(fileName, projectPath);

            // From here on fileName refers to the copy inside the project folder, e.g.
            // "D:\docs\a.odt" becomes projectPath + "a.odt".
            fileName = projectPath + Path.GetFileName(fileName);
            projectFile = projectPath + Path.GetFileName(fileName) + ".mtprj";

            CurrentFile = new ZipFile(fileName);

            ShowMessage(LocalizationEngine.LE.str("document_openning"));
            // The package is unpacked twice: original\ stays as the source read on import and
            // export, and work\ is overwritten by export and then zipped.
            ZipUtils.ExtractZipFile((java.util.zip.ZipFile)CurrentFile, originalPath, IsEntrySelected);
            ZipUtils.ExtractZipFile((java.util.zip.ZipFile)CurrentFile, workingPath, IsEntrySelected);
            // Runs after fileName is re-pointed, so the project file records paths inside the
            // project folder.
            CreateProjectFile();

            documentData.Clear();

            //******************************************* EXTRACT DOCUMENT DATA *************************************************
            for (int fp_cnt = 0; fp_cnt < fileParams.Count; fp_cnt++)
            {
                // Each entry's tag paths and nesting flag must be set before its files are walked,
                // because the walk reads them from fields.
                current_xml_tags = fileParams[fp_cnt].Xml_tags;
                isNesting = fileParams[fp_cnt].Nesting_tags;
                ProcessDocumentFiles(originalPath + fileParams[fp_cnt].FileName);
            }

            StopProgress();

            CurrentFile.close();

            // The "@!@!@!@" markers placed by ProcessDocumentFiles for spaces next to tags are
            // turned back into spaces in the collected text and XML.
            for (int dd_cnt = 0; dd_cnt < documentData.Count; dd_cnt++)
            {
                documentData[dd_cnt] = documentData[dd_cnt].Replace("@!@!@!@", " ");
            }

            for (int p_cnt = 0; p_cnt < paragraphsXML.Count; p_cnt++)
            {
                paragraphsXML[p_cnt] = paragraphsXML[p_cnt].Replace("@!@!@!@", " ");
            }

            return documentData;
        }

        /// <summary>
        /// Writes a "project" XML file with type, translator, languages and the .mt and original
        /// file paths. If the file already exists, it is kept unchanged.
        /// </summary>
        private void CreateProjectFile()
        {
            Chilkat.Xml xmlData = new Chilkat.Xml();

            if (File.Exists(projectFile)) return;

            xmlData.Tag = "project";
            xmlData.AddAttribute("name", "GALVEVEL project file");
            xmlData.AddAttribute("CreationDate", DateTime.Now.ToString());
            // ".odt" is stored as "odt".
            xmlData.AddAttribute("type", documentType.Replace(".", ""));
            xmlData.AddAttribute("translator", Translator);

            Chilkat.Xml langauges = new Chilkat.Xml();
            langauges.Tag = "languages";
            langauges.AddAttribute("source", originalLanguage);
            langauges.AddAttribute("destination", translationLanguage);
            xmlData.AddChildTree(langauges);

            Chilkat.Xml files = new Chilkat.Xml();
            files.Tag = "files";

            Chilkat.Xml tranFile = new Chilkat.Xml();
            tranFile.Tag = "memory_translation_file";
            // The translation memory file is the package path plus ".mt", e.g. "a.odt.mt".
            tranFile.AddAttribute("path", fileName + ".mt");
            files.AddChildTree(tranFile);

            tranFile = new Chilkat.Xml();
            tranFile.Tag = "original_file";
            tranFile.AddAttribute("path", fileName);
            files.AddChildTree(tranFile);

            xmlData.AddChildTree(files);

            xmlData.SaveXml(projectFile);
        }

        /// <summary>
        /// Rebuilds each configured XML file from original\ with translations filled in, writes it
        /// under work\, and zips all of work\ into fileName + ".translated" + extension. Formation
        /// is kept in the formation field for ProcessExportParagraph_ver1.
        /// </summary>
        public void ExportFile(string Formation)
        {
            formation = Formation;
            _currentPath = projectPath;

            if (!projectPath.EndsWith("\\")) projectPath = projectPath + "\\";

            string xmlSource = "";
            string xmlDestination = "";

            int fp_cnt;
            int fs_cnt;

            string path;
            for (fp_cnt = 0; fp_cnt < fileParams.Count; fp_cnt++)
            {
                current_xml_tags = fileParams[fp_cnt].Xml_tags;
                isNesting = fileParams[fp_cnt].Nesting_tags;

                path = originalPath + fileParams[fp_cnt].FileName;

                // The path is split at backslashes to get its folder and a last part that is used
                // as a search pattern, so an entry like "*.xml" can match several files.
                string[] tmp = path.Split(new char[] { '\\' });

                string sDir = "";
                string sFile = tmp[tmp.Length - 1];
                int i;
                for (i = 0; i < tmp.Length - 1; i++)
                {
                    if (i == 0)
                        sDir = tmp[i];
                    else
                        sDir = sDir + "\\" + tmp[i];
                }

                if (Directory.Exists(sDir))
                {
                    String[] fs = Directory.GetFiles(sDir, sFile);
                    if (fs.Length == 0)
                        continue;
                    else
                    {
                        // The tag table is rebuilt for every entry, because each entry has its own
                        // tag paths.
                        file_tags = new System.Collections.Hashtable();

                        for (i = 0; i < current_xml_tags.Count; i++)
                        {
                            string[] tags = current_xml_tags[i].Split(new char[] { '/' });
                            file_tags.Add(i, tags);
                        }

                        for (fs_cnt = 0; fs_cnt < fs.Length; fs_cnt++)
                        {
                            // Sets the file part of the bookmarks, which must match the one used
                            // on import for lookups to find translations.
                            bookmarkPrefix = Path.GetFileName(fs[fs_cnt]);

                            //******** PROCESS FILE ***** SOURCE DESTINATION FILE *********************

                            xmlSource = fs[fs_cnt];
                            // The destination mirrors the source's relative path, e.g.
                            // original\content.xml goes to work\content.xml.
                            xmlDestination = workingPath + xmlSource.Substring(originalPath.Length);

                            ProcessExport(xmlSource, xmlDestination, file_tags);
                            // Runs after ProcessExport has written the file, so the line-break and
                            // space cleanup acts on the final text.
                            PostCorrectFile(xmlDestination);
                        }
                    }
                }
            }

            StopProgress();

            string doc = "";

            ShowMessage(LocalizationEngine.LE.str("file_packing"));

            // For "a.odt" this gives "a.odt.translated.odt".
            doc = fileName + ".translated" + Path.GetExtension(fileName);

            // An older result is removed first; if it is locked, the error is reported and nothing
            // is packed.
            if (File.Exists(doc))
            {
                try
                {
                    File.Delete(doc);
                }
                catch
                {
                    MessageBox.Show(string.Format(LocalizationEngine.LE.str("export_file_error_1"), doc),
                        LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            if (_currentPath.EndsWith("\\")) _currentPath = _currentPath.Substring(0, _currentPath.Length - 1);

            System.IO.Directory.SetCurrentDirectory(workingPath);

            java.io.FileOutputStream fos = new java.io.FileOutputStream(doc);
            ZipOutputStream zos = new ZipOutputStream(fos);

            string filePath = "";
            _currentPath = workingPath;

            // Top-level files are added first, under their bare names.
            string[] s = Directory.GetFiles(workingPath, "*.*");
            int fcnt;
            for (fcnt = 0; fcnt < s.Length; fcnt++)
            {
                ZipData(fos, zos, Path.GetFileName(s[fcnt]));
            }


            // GetAllFiles lists only files inside sub-folders, so this pass adds those under names
            // relative to work\, with no file listed twice.
            List<string> files = GetAllFiles(workingPath);
            for (int f_cnt = 0; f_cnt < files.Count; f_cnt++)
            {
                filePath = files[f_cnt].Substring(workingPath.Length);
                ZipData(fos, zos, filePath);
            }

            // The zip stream is closed before the file stream so the archive is finished before
            // the file is released.
            zos.close();
            fos.close();

            // On Yes, the result is handed to the shell to open with its associated program; a
            // failure is shown as a message.
            if (MessageBox.Show(LocalizationEngine.LE.str("export_done_open"), LocalizationEngine.LE.str("mess"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                Process explorer = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo(doc);
                explorer.StartInfo = startInfo;
                try
                {
                    explorer.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "");
                    return;
                }
            }


        }

        /// <summary>
        /// Loads one source XML file, fills in translations in place through SearchForTag_Export,
        /// and writes the serialized result to the destination path.
        /// </summary>
        private void ProcessExport(string xmlDoc_original, string xmlDoc_final, System.Collections.Hashtable file_tags)
        {
            Chilkat.Xml xmlData;

            xmlData = new Chilkat.Xml();
            xmlData.LoadXmlFile(xmlDoc_original);

            // The bar range is 500 steps; UpdateProgress wraps back to zero, so it cycles rather
            // than reflecting the total.
            StartProgress(500);
            SearchForTag_Export(ref xmlData, file_tags);

            string docxml = xmlData.GetXml().Replace("<mso-application progid=\"Word.Document\"?>", "<?mso-application progid=\"Word.Document\"?>");
            // Turns the "/!spc!/" markers that ProcessExportParagraph_ver1 put in place of spaces
            // back into spaces on the whole serialized document before writing.
            docxml = CommonPlugin.ReplaceEx(xmlData.GetXml(), "/!spc!/", " ");
            File.WriteAllText(xmlDoc_final, docxml);
        }

        /// <summary>
        /// Depth-first walk over the children of RootNode that mirrors SearchForTag on import, so
        /// nodes are numbered in the same order. Nodes are changed in place.
        /// </summary>
        private void SearchForTag_Export(ref Chilkat.Xml RootNode, System.Collections.Hashtable FileTags)
        {
            Chilkat.Xml xmlNode;
            xmlNode = RootNode.FirstChild();

            bool t = false;
            while (xmlNode != null)
            {
                t = false;
                for (int i = 0; i < FileTags.Keys.Count; i++)
                {
                    string[] tags = (string[])FileTags[i];

                    // Only the first element of a tag path selects the paragraph node; the
                    // remaining elements, joined back with '/', describe where its text lives
                    // inside it.
                    if (xmlNode.Tag == tags[0])
                    {
                        // Counted before the skip test below, exactly as on import, to keep
                        // bookmark numbers aligned.
                        iNodesCnt++;
                        t = true;
                        string subPath = "";
                        if (tags.Length > 1)
                            for (int ii = 1; ii < ((string[])FileTags[i]).Length; ii++)
                            {
                                if (ii == 1)
                                    subPath = tags[ii];
                                else
                                    subPath = subPath + "/" + tags[ii];
                            }
                        // A single-element path on a node with children is not treated as a
                        // paragraph; the walk descends into it instead.
                        if (tags.Length == 1 && xmlNode.NumChildren > 0)
                            t = false;
                        else
                        {
                            ProcessExportParagraph_ver1(ref xmlNode, "[" + bookmarkPrefix + "][" + iNodesCnt.ToString() + "]", subPath, FileTags);
                            ShowMessage(String.Format(LocalizationEngine.LE.str("exported_pars"), iNodesCnt.ToString()));
                            UpdateProgress();

                            // With nesting on, the other tag paths are not tried for this node.
                            if (isNesting) break;
                        }
                    }
                }
                // Unmatched nodes are searched recursively, so paragraphs at any depth are found.
                if (!t)
                    SearchForTag_Export(ref xmlNode, FileTags);

                xmlNode = xmlNode.NextSibling();
            }
        }




        /// <summary>
        /// Writes the translation stored under the bookmark "paragraph" into node wp. in_par_tags
        /// is the rest of the tag path below the paragraph tag, e.g. "text:span". The translation
        /// may carry {n}...{/n} markers; the text inside marker n goes into a copy of the n-th
        /// child element that can hold text, and plain text outside markers goes into the first
        /// such child.
        /// </summary>
        private void ProcessExportParagraph_ver1(ref Chilkat.Xml wp, string paragraph, string in_par_tags, System.Collections.Hashtable FileTags)
        {
            string[] in_par_tags_arr = in_par_tags.Split(new char[] { '/' });
            string subPath = "";


            if (in_par_tags_arr.Length > 1)
            {
                for (int i = 1; i < in_par_tags_arr.Length; i++)
                {
                    if (i == 1)
                        subPath = in_par_tags_arr[i];
                    else
                        subPath = subPath + "/" + in_par_tags_arr[i];
                }
            }
            else
            {
                subPath = in_par_tags;
            }
            //***** GET PARAGRAPH TRANSLATION *********************************************
            DataTable dt = CommonPlugin.myMTForm.GetParagraphTranslation(paragraph);
            int dtCnt = dt.Rows.Count;

            string translated = "";

            // Sections are joined with a leading space each and then trimmed. For rows
            // ("Hello","Hola") and ("World",""), draft gives "Hola World" and any other formation
            // gives "Hola".
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["section_translated"].ToString().Trim() == "")
                {
                    if (formation == "draft")
                        translated = translated + " " + dt.Rows[i]["section_original"].ToString();
                }
                else
                {
                    translated = translated + " " + dt.Rows[i]["section_translated"].ToString();
                }
            }

            translated = translated.Replace("\r\n", "").Trim();

            //*****************************************************************************

            //*** IF NO SUB NODE ********
            int j;
            // Leaf case: no sub-path and no children, so the text is written directly as the
            // node's content.
            if (in_par_tags.Length == 0 && wp.NumChildren == 0)
            {
                #region remove tags
                // Markers {0} to {99} and their closing forms are removed, since a leaf has no
                // child elements to map them to.
                for (j = 0; j < 100; j++)
                {
                    translated = CommonPlugin.ReplaceEx(translated, "{" + j.ToString() + "}", "");
                    translated = CommonPlugin.ReplaceEx(translated, "{/" + j.ToString() + "}", "");
                }
                #endregion


                // Spaces travel as "/!spc!/" until ProcessExport turns them back on the serialized
                // text.
                translated = CommonPlugin.ReplaceEx(translated, " ", "/!spc!/");

                System.Console.WriteLine(wp.GetXml());
                wp.Content = translated;
                System.Console.WriteLine(wp.GetXml());

                return;
            }

            //*** SUB NODE **************

            #region count number of tags
            int NumTags = 0;

            // Counts the children that can hold a marked piece. This is the number of marker
            // indexes NextSegment searches for, {0} to {NumTags-1}.
            NumTags = wp.NumChildrenHavingTag(in_par_tags_arr[0]);

            for (int ii = 0; ii < FileTags.Count; ii++)
            {
                if (((string[])FileTags[ii]).Length > 1)
                {
                    NumTags = NumTags + wp.NumChildrenHavingTag(((string[])FileTags[ii])[1]);
                }
            }
            #endregion

            #region make translation segments
            int num = 0;
            int startSegment = 0;
            List<int> tagsFound = new List<int>();
            List<string> dataSegments = new List<string>();


            string seg = "";
            // Splits the translation into pieces with their marker number. Blank pieces are
            // dropped, so dataSegments and tagsFound stay index-aligned and hold only text.
            while (startSegment < translated.Length)
            {
                seg = NextSegment(translated, ref startSegment, ref num, NumTags);
                if (num >= 0 && seg.Trim() != "")
                {
                    tagsFound.Add(num);
                    dataSegments.Add(CommonPlugin.ReplaceEx(seg, " ", "/!spc!/"));
                }
            }
            #endregion

            #region store source xml node info in list
            List<Chilkat.Xml> xmlNodes = new List<Chilkat.Xml>();
            List<Chilkat.Xml> sourceXmlNodes = new List<Chilkat.Xml>();

            Chilkat.Xml node = wp.FirstChild();
            System.Console.WriteLine(translated + " - " + wp.GetXml());
            int index0 = 0;
            bool firstFound = false;
            int xmlCnt = 0;

            bool isTWT_AT;
            while (node != null)
            {
                // Children able to hold text are collected in xmlNodes in document order; their
                // position is what a marker number refers to.
                isTWT_AT = isTagWithText_AllTags(node, FileTags);

                if (isTWT_AT)
                {
                    isTWT_AT = true;
                    xmlNodes.Add(node);
                    if (!firstFound)
                    {
                        // xmlCnt counts only qualifying children, so index0 is 0 whenever any
                        // child qualifies.
                        index0 = xmlCnt;
                        firstFound = true;
                    }
                    xmlCnt++;
                }
                else
                    sourceXmlNodes.Add(node);

                node = node.NextSibling();
            }
            #endregion

            #region replace data in source xmlnode
            // The new child list is built in tmpXml and swapped into wp at the end, so wp's
            // children are not changed while they are being iterated.
            Chilkat.Xml tmpXml = new Chilkat.Xml();
            tmpXml.Tag = wp.Tag;
            List<int> isUsed = new List<int>();
            Chilkat.Xml node0 = wp.FirstChild();

            int seg0 = 0;
            bool ended = false;
            while (node0 != null)
            {
                // Children that cannot hold text are copied and searched for nested paragraphs,
                // which get their own translations.
                if (!isTagWithText_AllTags(node0, in_par_tags_arr, FileTags))
                {
                    Chilkat.Xml tmp = new Chilkat.Xml();
                    tmp.LoadXml(node0.GetXml());
                    SearchForTag_Export(ref tmp, FileTags);
                    tmpXml.AddChildTree(tmp);

                    node0 = node0.NextSibling();
                    continue;
                }
                else if (node0.Tag == in_par_tags_arr[0] && in_par_tags_arr.Length > 1 && !node0.HasChildWithTag(in_par_tags_arr[1]))
                {
                    // A child with the paragraph's first sub-tag but without the next one is kept
                    // as it is, after recursion into it.
                    if (seg0 < dataSegments.Count && dataSegments[seg0].Trim() == "")
                        seg0++;
                    Chilkat.Xml tmp = new Chilkat.Xml();
                    tmp.LoadXml(node0.GetXml());
                    SearchForTag_Export(ref tmp, FileTags);
                    tmpXml.AddChildTree(tmp);
                    node0 = node0.NextSibling();
                    continue;
                }
                else if (seg0 >= dataSegments.Count)
                {
                    // Children left over after all pieces are placed keep their tags but lose
                    // their text.
                    EmptyTagData(ref node0, in_par_tags_arr, FileTags);

                    Chilkat.Xml tmp = new Chilkat.Xml();
                    tmp.LoadXml(node0.GetXml());
                    tmpXml.AddChildTree(tmp);
                    node0 = node0.NextSibling();
                    continue;
                }
                else
                {
                    // A marker number past the last text-holding child falls back to the first
                    // one. For example, with two spans and "Hola {1}mundo{/1}", "Hola " goes into
                    // a copy of span 0 and "mundo" into a copy of span 1.
                    int index = tagsFound[seg0];
                    if (index >= xmlCnt)
                        index = index0;
                    if (dataSegments[seg0].Trim() != "" && !isTagWithText(xmlNodes[index], in_par_tags_arr) && !isTagWithText_AllTags(xmlNodes[index], in_par_tags_arr, FileTags))
                        index = index0;

                    // A copy of the chosen template child gets the text, so its formatting follows
                    // the marker rather than the child's position.
                    Chilkat.Xml nd = new Chilkat.Xml();
                    nd.LoadXml(xmlNodes[index].GetXml());

                    if (!isTagWithText_AllTags(xmlNodes[index], in_par_tags_arr, FileTags) && dataSegments[seg0].Trim() != "")
                        nd.LoadXml(xmlNodes[index0].GetXml());

                    string segData = dataSegments[seg0];
                    if (nd.Tag == in_par_tags_arr[0])
                        SetFinalTagValue(ref nd, in_par_tags_arr, segData);
                    else if (isTagWithText_AllTags(xmlNodes[index], in_par_tags_arr, FileTags))
                        SetFinalTagValue(ref nd, FileTags, segData);

                    tmpXml.AddChildTree(nd);

                    if (!isUsed.Contains(index))
                        isUsed.Add(index);

                    if (!ended)
                        node0 = node0.NextSibling();
                    if (node0 == null)
                        ended = true;
                    // Once the original children are used up, the remaining pieces are written
                    // into further copies of template children appended after them.
                    if (ended && seg0 < dataSegments.Count - 1)
                    {
                        int nextIndex = tagsFound[seg0];
                        if (nextIndex >= xmlCnt)
                            nextIndex = index0;
                        node0 = new Chilkat.Xml();
                        node0.LoadXml(xmlNodes[nextIndex].GetXml());
                    }
                    seg0++;
                }
            }

            
            // Copies of the rebuilt children replace the old ones, each re-parsed from its XML and
            // attached to wp.
            wp.RemoveAllChildren();

            node0 = tmpXml.FirstChild();
            for (; node0 != null; node0 = node0.NextSibling())
            {
 
                Chilkat.Xml tmp2 = new Chilkat.Xml();
                tmp2.LoadXml(node0.GetXml());
                wp.AddChildTree(tmp2);
            }
            #endregion
        }

        /// <summary>
        /// Sets val as the content at the end of path in_par_tags, starting at tag, which must
        /// carry the first element. With ["text:p","text:span"], the first text:span child receives
        /// val. If any level is missing, nothing is written.
        /// </summary>
        private void SetFinalTagValue(ref Chilkat.Xml tag, string[] in_par_tags, string val)
        {
            if (tag.Tag == in_par_tags[0])
            {
                if (in_par_tags.Length == 1)
                {
                    tag.Content = val;
                    return;
                }
                Chilkat.Xml ct = tag.GetChildWithTag(in_par_tags[1]);
                if (ct != null)
                {
                   if (in_par_tags.Length > 2)
                   {
                       for (int i = 2; i < in_par_tags.Length; i++)
                       {
                           if (ct.HasChildWithTag(in_par_tags[i]))
                           {
                               ct = ct.GetChildWithTag(in_par_tags[i]);
                               if (i == in_par_tags.Length - 1)
                               {
                                   ct.Content = val;
                                   return;
                               }
                           }
                           else
                               break;
                       }
                   }
                   else
                   {
                       ct.Content = val;
                       return;
                   }
                }
            }
        }

        /// <summary>
        /// Sets val on tag by the first tag path whose second element names tag itself, descending
        /// through the path's deeper elements. A single-element path applies only to a childless
        /// tag with that exact name.
        /// </summary>
        private void SetFinalTagValue(ref Chilkat.Xml tag, System.Collections.Hashtable FileTags, string val)
        {
            for (int ftc = 0; ftc < FileTags.Count; ftc++)
            {
                string[] in_par_tags = (string[])FileTags[ftc];

                // Single-element paths never reach the index-1 check below, because the continue
                // skips them.
                if (in_par_tags.Length == 1 && tag.NumChildren == 0 && tag.Tag == in_par_tags[0])
                {
                    tag.Content = val;
                    return;
                }
                else if (in_par_tags.Length == 1 && tag.NumChildren >= 0)
                    continue;

                if (tag.Tag == in_par_tags[1])
                {
                    Chilkat.Xml ct = tag;
                    if (in_par_tags.Length == 2)
                    {
                        ct.Content = val;
                        return;
                    }

                    for (int i = 2; i < in_par_tags.Length; i++)
                    {
                        if (ct.HasChildWithTag(in_par_tags[i]))
                        {
                            ct = ct.GetChildWithTag(in_par_tags[i]);
                            if (i == in_par_tags.Length - 1)
                            {
                                ct.Content = val;
                                return;
                            }
                        }
                        else
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Clears text by both kinds of path, so whichever path fits the node is emptied.
        /// </summary>
        private void EmptyTagData(ref Chilkat.Xml tag, string[] in_par_tags, System.Collections.Hashtable FileTags)
        {
            SetFinalTagValue(ref tag, in_par_tags, "");
            SetFinalTagValue(ref tag, FileTags, "");
        }

        /// <summary>
        /// True when tag can hold text directly: any single-element path in the table makes every
        /// node qualify, and otherwise tag must carry some path's second element and contain its
        /// deeper elements as a nested chain.
        /// </summary>
        private bool isTagWithText_AllTags(Chilkat.Xml tag, System.Collections.Hashtable FileTags)
        {
            bool tagOK = false;
            for (int ii = 0; ii < FileTags.Count; ii++)
            {
                if (((string[])FileTags[ii]).Length <= 1) return true;

                if (tag.Tag == ((string[])FileTags[ii])[1])
                {
                    if (((string[])FileTags[ii]).Length <= 2) return true;

                    Chilkat.Xml n0 = tag;
                    if (n0 != null)
                    {
                        for (int j = 2; j < ((string[])FileTags[ii]).Length; j++)
                        {
                            if (n0.HasChildWithTag(((string[])FileTags[ii])[j]))
                            {
                                n0 = n0.GetChildWithTag(((string[])FileTags[ii])[j]);
                                tagOK = true;
                            }
                            else
                            {
                                tagOK = false;
                                break;
                            }
                        }
                        if (tagOK) return true;
                    }
                }
            }

            return tagOK;
        }

        /// <summary>
        /// Checks whether tag holds text by the paragraph's own sub-path first. A node with the
        /// sub-path's first tag counts even when its next child is absent. Only after that are the
        /// table's paths tried, against tag's children or tag itself.
        /// </summary>
        private bool isTagWithText_AllTags(Chilkat.Xml tag, string[] in_par_tags, System.Collections.Hashtable FileTags)
        {
            bool tagOK = false;

            if (tag.Tag == in_par_tags[0])
            {
                if (in_par_tags.Length <= 1)
                    return true;

                tagOK = true;
                Chilkat.Xml n = tag.GetChildWithTag(in_par_tags[1]);
                if (n != null)
                {
                    for (int j = 2; j < in_par_tags.Length; j++)
                    {
                        if (n.HasChildWithTag(in_par_tags[j]))
                        {
                            n = n.GetChildWithTag(in_par_tags[j]);
                            tagOK = true;
                        }
                        else
                        {
                            tagOK = false;
                            break;
                        }
                    }
                }
            }

            if (tagOK) return tagOK;

            for (int i = 0; i < FileTags.Count; i++)
            {
                if (((string[])FileTags[i]).Length != 1)
                {
                    Chilkat.Xml n0 = tag.GetChildWithTag(((string[])FileTags[i])[1]);
                    if (n0 != null)
                    {
                        for (int j = 2; j < ((string[])FileTags[i]).Length; j++)
                        {
                            if (n0.HasChildWithTag(((string[])FileTags[i])[j]))
                            {
                                n0 = n0.GetChildWithTag(((string[])FileTags[i])[j]);
                                tagOK = true;
                            }
                            else
                            {
                                tagOK = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        n0 = tag;
                        if (((string[])FileTags[i]).Length == 2 && n0.Tag == ((string[])FileTags[i])[1].ToString())
                        {
                            tagOK = true;
                            break;
                        }
                        for (int j = 1; j < ((string[])FileTags[i]).Length; j++)
                        {
                            if (n0.HasChildWithTag(((string[])FileTags[i])[j]))
                            {
                                n0 = n0.GetChildWithTag(((string[])FileTags[i])[j]);
                                tagOK = true;
                            }
                            else
                            {
                                tagOK = false;
                                break;
                            }
                        }
                    }
                }
            }

            return tagOK;
        }

        /// <summary>
        /// True when tag carries in_par_tags[0] and every deeper element is found as a nested
        /// chain. A missing second-level child still yields true, and any other tag name yields
        /// false.
        /// </summary>
        private bool isTagWithText(Chilkat.Xml tag, string[] in_par_tags)
        {
            if (tag.Tag == in_par_tags[0])
            {
                if (in_par_tags.Length == 1) return true;

                Chilkat.Xml n = tag.GetChildWithTag(in_par_tags[1]);
                if (n != null)
                {
                    for (int j = 2; j < in_par_tags.Length; j++)
                    {
                        if (n.HasChildWithTag(in_par_tags[j]))
                        {
                            n = n.GetChildWithTag(in_par_tags[j]);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
                return false;

            return true;
        }

        private void ProcessExportParagraph(ref Chilkat.Xml wp, string paragraph, string in_par_tags, System.Collections.Hashtable FileTags)
        {
        }

        /// <summary>
        /// Returns the next piece of text from startSegment and moves startSegment past it.
        /// foundTag is set to the marker number, to 0 for unmarked text, or to -1 at the end. For
        /// "Hi {0}there{/0} you", successive calls return "Hi " (0), "there" (0) and " you" (0).
        /// </summary>
        private string NextSegment(string text, ref int startSegment, ref int foundTag, int maxTags)
        {
            if (startSegment >= text.Length)
            {
                foundTag = -1;
                return "";
            }

            int index = 0;
            string segment = "";
            int firstFoundIndex = text.Length;
            int c = 0;

            // Finds the earliest opening marker {i}, for i below maxTags, at or after
            // startSegment; with maxTags 0 the rest of the text is one unmarked piece.
            for (int i = 0; i < maxTags; i++)
            {
                int I = text.IndexOf("{" + i.ToString() + "}", startSegment);
                if (I >= 0 && I <= firstFoundIndex)
                {
                    firstFoundIndex = I;
                    index = i;
                }
            }

            // Text before the nearest marker, or all of the remaining text if there is none, is
            // returned as an unmarked piece.
            if (firstFoundIndex > startSegment)
            {
                segment = text.Substring(startSegment, firstFoundIndex - startSegment);
                startSegment = firstFoundIndex;
                foundTag = 0;
            }
            else
            {
                // Skips "{i}" (2 characters plus the digits), takes the text up to the matching
                // "{/i}", and resumes after it; an unclosed marker runs to the end of the text.
                firstFoundIndex = firstFoundIndex + 2 + index.ToString().Length;
                c = text.IndexOf("{/" + index.ToString() + "}", firstFoundIndex);
                foundTag = index;
                if (c == -1) c = text.Length;
                segment = text.Substring(firstFoundIndex, c - firstFoundIndex);
                if (c < text.Length) c = c + 3 + index.ToString().Length;
                startSegment = c;
            }
            return segment;
        }

        /// <summary>
        /// Recursively lists the files in every sub-folder of currentPath; files directly in
        /// currentPath are not included.
        /// </summary>
        private List<string> GetAllFiles(string currentPath)
        {
            List<string> allFiles = new List<string>();
       
            string[] dirs = System.IO.Directory.GetDirectories(currentPath);

            for (int i = 0; i < dirs.Length; i++)
            {
                string[] fs = System.IO.Directory.GetFiles(dirs[i]);
                for (int j = 0; j < fs.Length; j++)
                {
                    allFiles.Add(fs[j]);
                }

                List<string> l1 = GetAllFiles(dirs[i]);
                for (int k = 0; k < l1.Count; k++)
                {
                    allFiles.Add(l1[k]);
                }
            }

            return allFiles;
        }

        /// <summary>
        /// Adds one file, named relative to _currentPath, as a zip entry. A file that cannot be
        /// opened is reported and packing goes on with the next one.
        /// </summary>
        private void ZipData(java.io.FileOutputStream fos, ZipOutputStream zos, string sourceFile)
        {
            try
            {
                System.IO.Directory.SetCurrentDirectory(_currentPath);
                java.io.FileInputStream fis = new java.io.FileInputStream(_currentPath + "\\" + sourceFile);
                // Zip entry names use forward slashes and no leading one: Mono lists the
                // sub-folders of "work\" as "work\/sub".
                java.util.zip.ZipEntry ze = new java.util.zip.ZipEntry(sourceFile.Replace('\\', '/').TrimStart('/'));

                zos.putNextEntry(ze);

                // Copies in 1024-byte chunks until read returns a negative count at the end of the
                // stream.
                sbyte[] bytesIn = new sbyte[1024];
                int read = 0;
                while ((read = fis.read(bytesIn)) >= 0)
                {
                    zos.write(bytesIn, 0, read);
                }
                zos.closeEntry();
                fis.close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(LocalizationEngine.LE.str("cannot_open_file"), sourceFile) + "\n\n" + ex.Message, LocalizationEngine.LE.str("err"));
            }
        }

        /// <summary>
        /// DoEvents lets the label repaint while the long loops run on the UI thread.
        /// </summary>
        private void ShowMessage(string msg)
        {
            if (_statusLabel != null)
            {
                _statusLabel.Text = msg;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Resets the bar to a continuous range of maximum steps, starting at zero.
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

        private void StartProgress1()
        {
            if (_progressBar != null)
            {
                _progressBar.Style = ProgressBarStyle.Marquee;
            }
        }

        /// <summary>
        /// Wraps to zero at the maximum instead of overflowing, e.g. step 501 with maximum 500
        /// shows 1.
        /// </summary>
        private void UpdateProgress()
        {
            if (_progressBar != null)
            {
                if (_progressBar.Value >= _progressBar.Maximum)
                    _progressBar.Value = 0;
                _progressBar.Value = _progressBar.Value + 1;
            }
        }

        /// <summary>
        /// Fills the bar to show completion.
        /// </summary>
        private void StopProgress()
        {
            if (_progressBar != null)
            {
                _progressBar.Style = ProgressBarStyle.Continuous;
                _progressBar.Value = _progressBar.Maximum;
            }
        }
        //********************************* PROCESS FILE ****************************************

        private void ProcessDocumentFiles(string xmlDoc)
        {
            // Extracts paragraphs from every file matching the pattern path xmlDoc, with the
            // current entry's tag paths. If the folder or the matching files are missing, it
            // returns without doing anything.
            if (!projectPath.EndsWith("\\")) projectPath += "\\";

            string[] tmp = xmlDoc.Split(new char[] { '\\' });

            string sDir = "";
            string sFile = tmp[tmp.Length - 1];
            int i;
            for (i = 0; i < tmp.Length - 1; i++)
            {
                if (i == 0)
                    sDir = tmp[i];
                else
                    sDir = sDir + "\\" + tmp[i];
            }

            if (!Directory.Exists(sDir)) return;

            String[] fs = Directory.GetFiles(sDir, sFile);
            if (fs.Length == 0) return;

            try
            {
                StartProgress(500);


                // The tag table is built once per entry and shared by all its matched files.
                file_tags = new System.Collections.Hashtable();

                for (i = 0; i < current_xml_tags.Count; i++)
                {
                    string[] tags = current_xml_tags[i].Split(new char[] { '/' });
                    file_tags.Add(i, tags);
                }


                for (int fcnt = 0; fcnt < fs.Length; fcnt++)
                {
                    Chilkat.Xml xmlData;

                    xmlData = new Chilkat.Xml();
                    bookmarkPrefix = Path.GetFileName(fs[fcnt]);
                    ShowMessage(string.Format(LocalizationEngine.LE.str("file_analizing"), bookmarkPrefix));
                    // Rewrites the file on disk in original\ first, so export later reads the same
                    // converted structure.
                    ConvertFile(fs[fcnt]);

                    string txt = System.IO.File.ReadAllText(fs[fcnt]);
                    // Spaces bordering tags become "@!@!@!@" markers, so they stay part of the
                    // node text read here; ImportFile turns them back into spaces.
                    txt = txt.Replace("> ", ">@!@!@!@").Replace(" <", "@!@!@!@<");
                    xmlData.LoadXml(txt);

                    SearchForTag(xmlData, file_tags);
                }


                StopProgress();

            }
            catch (Exception ex)
            {
                // Any failure stops this entry's remaining files and is shown in a message box;
                // the other entries still run.
                MessageBox.Show(LocalizationEngine.LE.str("error_reading_file") + "\n\n" + ex.Message, LocalizationEngine.LE.str("err"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Walks a copy of RootNode's children depth-first. Each node matching the first element of
        /// a tag path counts as one paragraph with bookmark "[file][n]"; unmatched nodes are
        /// searched recursively.
        /// </summary>
        private void SearchForTag(Chilkat.Xml RootNode, System.Collections.Hashtable FileTags)
        {
            Chilkat.Xml xmlNode;
            xmlNode = new Chilkat.Xml();
            xmlNode.LoadXml(RootNode.GetXml());
            xmlNode = xmlNode.FirstChild();
            bool tagFound = false;
            while (xmlNode != null)
            {
                tagFound = false;
                for (int i = 0; i < FileTags.Keys.Count; i++)
                {
                    string[] tags = (string[])FileTags[i];

                    if (xmlNode.Tag == tags[0])
                    {
                        iNodesCnt++;
                        tagFound = true;
                        string subPath = "";
                        if (tags.Length > 1)
                            for (int ii = 1; ii < ((string[])FileTags[i]).Length; ii++)
                            {
                                if (ii == 1)
                                    subPath = tags[ii];
                                else
                                    subPath = subPath + "/" + tags[ii];
                            }
                        string nodeXml = xmlNode.GetXml();
                        string bookmark = "[" + bookmarkPrefix + "][" + iNodesCnt + "]";
                        string x = "";
                        // A single-element path takes the whole content of a childless node; one
                        // on a node with children is skipped and searched inside instead.
                        if (tags.Length == 1 && xmlNode.NumChildren == 0)
                        {
                            x = xmlNode.Content;
                        }
                        else if (tags.Length == 1 && xmlNode.NumChildren > 0)
                        {
                            tagFound = false;
                            continue;
                        }
                        else
                        {
                            // Longer paths gather text from the node's descendants that follow the
                            // rest of the path.
                            x = ProcessParagraph(xmlNode, subPath, FileTags);
                        }

                        // Empty paragraphs are not added, but they still use up a bookmark number,
                        // so numbers can have gaps.
                        if (x != "")
                        {
                            // One pass replaces each double space with a single space; longer runs
                            // can leave a double space.
                            x = CommonPlugin.ReplaceEx(x, "  ", " "); 
                            documentData.Add(x.Trim());
                            documentDataBookmarks.Add(bookmark);
                            paragraphsXML.Add(nodeXml);
                        }

                        ShowMessage(String.Format(LocalizationEngine.LE.str("imported_pars"), iNodesCnt.ToString()));
                        UpdateProgress();
                        
                        // With nesting on, the other tag paths are not tried for this node.
                        if (isNesting) break;
                    }
                }
                // Only unmatched nodes are descended into, so text inside a matched paragraph is
                // not listed twice by this loop.
                if (!tagFound)
                    SearchForTag(xmlNode, FileTags);

                xmlNode = xmlNode.NextSibling();
            }
        }

        /// <summary>
        /// An empty sub-path means the paragraph's own content is its text; otherwise it is
        /// gathered from descendants.
        /// </summary>
        private string ProcessParagraph(Chilkat.Xml wp, string par_tags, System.Collections.Hashtable FileTags)
        {
            string pd = "";
            string[] par_arr = par_tags.Split(new char[] { '/' });
            if (par_arr.Length == 0 || par_tags == "")
            {
                pd = wp.Content;        
            }
            else
            {
                pd = GetParagraphContent(wp, par_tags, FileTags);
            }
            return pd;
        }

        /// <summary>
        /// Concatenates the text of wp's descendants along par_tags, e.g. "text:span" takes every
        /// text:span child's content. Deeper paths recurse with their first element removed.
        /// </summary>
        private string GetParagraphContent(Chilkat.Xml wp, string par_tags, System.Collections.Hashtable FileTags)
        {
            string[] par_arr = par_tags.Split(new char[] { '/' });
            
            string subPath = "";
            string pd = "";
            if (par_arr.Length > 1)
            {
                for (int i = 1; i < par_arr.Length; i++)
                {
                    if (i == 1)
                        subPath = par_arr[i];
                    else
                        subPath = subPath + "/" + par_arr[i];
                }
            }
            else
            {
                subPath = par_tags;
            }

            Chilkat.Xml n = wp.FirstChild();
            while (n != null)
            {
                if (n.Tag == par_arr[0])
                {
                    // The child is descended into using the rest of the path.
                    if (par_arr.Length > 1)
                    {
                        pd = pd + GetParagraphContent(n, subPath, FileTags);
                        n = n.NextSibling();
                        continue;
                    }
                    else if (n.Tag == "w:tab" || n.HasChildWithTag("w:br") || n.Tag == "a:br")
                        pd = pd;
                    else
                    {
                        // Line-break and tab elements contribute nothing; other matching children
                        // add their content, whatever their xml:space value.
                        if (n.HasAttribute("xml:space"))
                        {
                            if (n.GetAttrValue("xml:space") == "preserve")
                            {
                                pd = pd + n.Content;
                            }
                            else
                            {
                                pd = pd + n.Content;
                            }
                        }
                        else
                            pd = pd + n.Content;

                        
                    }
                }
                else
                {
                    // A child that carries another tag path's second element is read by that
                    // path's deeper elements, which lets paths from several table entries combine
                    // inside one paragraph.
                    string dt = "";
                    bool es = false;
                    for (int i = 0; i < FileTags.Keys.Count; i++)
                    {
                        string[] fts = (string[])FileTags[i];
                                              
                        if (fts.Length > 1)
                        {
                            if (n.Tag == fts[1])
                            {
                                es = true;
                                string fff = "";
                                if (fts.Length > 1)
                                    for (int ii = 2; ii < ((string[])FileTags[i]).Length; ii++)
                                    {
                                        if (ii == 2)
                                            fff = fts[ii];
                                        else
                                            fff = fff + "/" + fts[ii];
                                    }

                                dt = dt + ProcessParagraph(n, fff, FileTags);

                                if (isNesting) break;
                            }
                        }
                    }

                    // A child that no path covers is searched as a separate region, so paragraphs
                    // nested in it become their own entries.
                    if (!es)
                        SearchForTag(n, FileTags);
                    if (dt != "")
                        pd = pd + dt;
                }
                n = n.NextSibling();
            }
            return pd;
        }
        /// <summary>
        /// Removes every line break and drops any run of spaces between a '&gt;' and the next
        /// '&lt;', whether it is layout or an element's whole text.
        /// </summary>
        private void PostCorrectFile(string FileName)
        {
            string fs = System.IO.File.ReadAllText(FileName);
            fs = fs.Replace(Environment.NewLine, @"");
            fs = PostCorrectRegex.Replace(fs, PostCorrectRegexReplace);

            System.IO.File.WriteAllText(FileName, fs);

        }

        /// <summary>
        /// Rewrites the file so that loose text directly inside a text:p element is wrapped in a
        /// text:span carrying the paragraph's attributes. After this, a tag path ending in
        /// text:span reaches all of a paragraph's text. A temporary copy with a "~" suffix is
        /// parsed and then deleted.
        /// </summary>
        private void ConvertFile(string FileName)
        {
            // This namespace declaration is removed from keys and replacements so they can be
            // matched against the file's own text.
            string t = " xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\"";

            string pf1 = FileName;
            string pf2 = FileName + "~";
            string fst = System.IO.File.ReadAllText(pf1);
           
            // A single space between tags becomes the marker "@!@!@", which XmlDocument keeps as a
            // text node instead of dropping it as whitespace under its default settings.
            fst = fst.Replace("> <", ">@!@!@<");
            System.IO.File.WriteAllText(pf2, fst);


            System.IO.FileStream fs = new System.IO.FileStream(pf2, System.IO.FileMode.Open,
                System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

            System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
            xdoc.Load(fs);

            string el = "text:p";
            System.Xml.XmlNodeList ndsl = xdoc.GetElementsByTagName(el);

            Dictionary<string, string> rpl = new Dictionary<string, string>();
            for (int ii = 0; ii < ndsl.Count; ii++)
            {
                if (ndsl[ii].ChildNodes.Count > 0)
                {
                    string attr = "";
                    // The paragraph's attributes are rebuilt as name="value" pairs and copied onto
                    // each new span.
                    foreach (System.Xml.XmlAttribute xa in ndsl[ii].Attributes)
                    {
                        attr = attr + " "+ xa.Name+"=\""+xa.Value+"\"";
                    }

                    attr = attr.Trim();
                    if (attr.Trim() != "") attr = " " + attr;

                    string s1 = "";
                    bool t1 = false;
                    string s2 = "";

                    for (int jj = 0; jj < ndsl[ii].ChildNodes.Count; jj++)
                    {
                        s1 = "";

                        string s11 = ndsl[ii].ChildNodes[jj].OuterXml;
                        string s12 = ndsl[ii].ChildNodes[jj].InnerXml;
                        string s13 = ndsl[ii].ChildNodes[jj].InnerText;
                        string s14 = ndsl[ii].ChildNodes[jj].Name;

                        // Only pure text children (name "#text", with no inner markup) are
                        // wrapped; element children are kept as their outer XML.
                        if (s14 == "#text" && s11 == s13 && s12 == "")
                        {
                            s1 = "<text:span" + attr+">" + s13 + "</text:span>";
                            t1 = true;
                        }
                        else
                            s1 = s11;

                        s2 = s2 + s1;
                    }

                    if (t1)
                    {
                        // The key is the paragraph's serialized XML; a duplicate paragraph maps to
                        // the first replacement.
                        string key = ndsl[ii].OuterXml.Replace(t, "");
                        if (!rpl.ContainsKey(key))
                        {
                            s2 = "<" + el + attr + ">" + s2 + "</" + el + ">";
                            rpl.Add(key, s2.Replace(t, ""));
                        }
                    }
                }
            }

            fs.Close();

            // The original text, with the markers turned back into spaces, is edited by plain
            // string replacement. A paragraph is rewritten only when its key appears verbatim in
            // the file.
            fst = System.IO.File.ReadAllText(pf2);
            fst = fst.Replace(">@!@!@<", @"> <");
            foreach (string key in rpl.Keys)
            {
                fst = fst.Replace(key.Replace(">@!@!@<", @"> <"), rpl[key].Replace(">@!@!@<", @"> <"));
            }
            System.IO.File.WriteAllText(pf1, fst);

            // The temporary copy is removed after the result is written back over the original
            // file.
            System.IO.File.Delete(pf2);
        }

        class NodeData
        {
            public string XML = "";
            public string Path = "";
            public string Data = "";
            public NodeData()
            {
            }
        }
    }
}
