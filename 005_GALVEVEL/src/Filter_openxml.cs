/*
 * Imports an Office Open XML package for translation and later writes the translation back into
 * it. ImportFile copies the package into a project folder and unpacks it twice, once to original\
 * and once to work\. It then writes a project descriptor and walks the XML parts named by each
 * FilterFileParams. For every node that matches a configured slash-separated tag path, it collects
 * the node's text into documentData, with a matching bookmark and XML list. ExportFile walks the
 * original parts again in the same order, fetches each paragraph's translated segments by
 * bookmark, rebuilds the paragraph's runs, saves each part into work\ and zips that folder into a
 * .translated package. Both passes share iNodesCnt, bookmarkPrefix, file_tags, current_xml_tags
 * and isNesting, and the last three must be set per file parameter before a walk.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using java.util.zip;

namespace GALVEVEL
{
    /// <summary>
    /// Import and export number paragraphs with the same running counter, so SearchForTag and
    /// SearchForTag_Export must visit matched nodes in the same order for bookmarks to line up.
    /// </summary>
    class Filter_openxml
    {
        private class NodeData
        {
            public string Data = "";
            public string Path = "";
            public string XML = "";
        }

        /// <summary>
        /// Paragraph texts gathered by import. Index i here lines up with index i in
        /// documentDataBookmarks and paragraphsXML, because SearchForTag appends to all three
        /// together and only when the text is non-empty.
        /// </summary>
        public List<string> documentData = new List<string>();
        /// <summary>
        /// Bookmarks of the form [part file name][counter], e.g. [document.xml][12]. Export
        /// rebuilds the same string to look up each paragraph's translation.
        /// </summary>
        public List<string> documentDataBookmarks = new List<string>();
        public List<string> paragraphsXML = new List<string>();
        /// <summary>
        /// One entry per XML part to process. Each gives a file name or pattern relative to the
        /// unpacked package, its tag paths, and whether a node stops at the first matching path.
        /// </summary>
        private List<FilterFileParams> fileParams;
        /// <summary>
        /// Tag paths of the file parameter being processed, each a slash-separated list such as
        /// w:p/w:r/w:t. They are split into file_tags before a walk.
        /// </summary>
        List<string> current_xml_tags;
        private string _FileName;
        /// <summary>
        /// Package extension including the dot, taken from the file name in the constructors.
        /// </summary>
        private string documentType = "";

        private string _ProjectPath = "";
        public string originalLanguage = "";
        public string translationLanguage = "";
        public string Translator = "";

        private string projectFile = "";
        private string originalPath = "";
        private string workingPath = "";
        /// <summary>
        /// Name of the part file currently walked; it is the first piece of every bookmark.
        /// </summary>
        private string bookmarkPrefix = "";
        private ZipFile m_CurrentFile;
        /// <summary>
        /// Folder that ZipData resolves entry names against; ExportFile points it at workingPath
        /// before packing.
        /// </summary>
        private string _currentPath = "";
        private Label _statusLabel;
        private ProgressBar _progressBar;
        /// <summary>
        /// Running count of matched nodes, used as the numeric part of bookmarks. Nothing in this
        /// class resets it. Import and export each advance it once per matched node, including
        /// nodes whose text comes out empty, so numbering stays aligned only while both walks meet
        /// the same nodes in the same order.
        /// </summary>
        private long iNodesCnt = 0;
        /// <summary>
        /// Export mode. When it equals "draft", segments without a translation fall back to their
        /// original text; otherwise they are left out.
        /// </summary>
        private string formation = "";
        private bool isOldFormat = false;
        /// <summary>
        /// Maps an integer index (0 to tag path count minus one) to that path split on '/', e.g. 0
        /// -&gt; [w:p, w:r, w:t]. The walk methods look entries up by loop index, so they rely on
        /// these consecutive keys.
        /// </summary>
        private Hashtable file_tags;
        /// <summary>
        /// When true, a node takes only the first tag path that matches it instead of being
        /// processed once per matching path.
        /// </summary>
        private bool isNesting = false;
        public string fileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        public string projectPath
        {
            get { return _ProjectPath; }
            // Always stores the path with a trailing backslash and derives the original\ and work\
            // subfolders from it. This setter is the only place those two paths are assigned.
            set
            {
                _ProjectPath = value;
                if (!_ProjectPath.EndsWith("\\"))
                    _ProjectPath += "\\";

                originalPath = _ProjectPath + "original\\";
                workingPath = _ProjectPath + "work\\";
            }
        }
        private ZipFile CurrentFile
        {
            get { return m_CurrentFile; }
            // Assigning a new package closes the previous handle first, so a reassignment does not
            // leave the earlier ZipFile open.
            set
            {
                if (m_CurrentFile != null)
                    m_CurrentFile.close();
                
                m_CurrentFile = value;
            }
        }
        public Filter_openxml(string file_name, string project_path, List<FilterFileParams> _fileParams)
        {
            this.fileParams = _fileParams;
            this.fileName = file_name;
            this.projectPath = project_path;
            this.documentType = Path.GetExtension(fileName);
        }

        /// <summary>
        /// Same setup plus the label and bar that ShowMessage and the progress helpers update.
        /// Either may be null, in which case those helpers do nothing.
        /// </summary>
        public Filter_openxml(string file_name, string project_path, List<FilterFileParams> _fileParams, Label statusLabel, ProgressBar progressBar)
        {
            this.fileName = file_name;
            this.projectPath = project_path;
            this.fileParams = _fileParams;
            this._statusLabel = statusLabel;
            this._progressBar = progressBar;
            this.documentType = Path.GetExtension(fileName);
        }

        /// <summary>
        /// Extraction filter passed to ExtractZipFile. It accepts every entry, so the whole package
        /// is unpacked.
        /// </summary>
        private bool IsEntrySelected(ZipEntry e)
        {
            bool isSelected = false;
            string en = e.getName();
            isSelected = true;
            return isSelected;
        }

        /// <summary>
        /// Must run before ExportFile for the same project, because it creates the folders and
        /// unpacked copies that export reads and writes. originalLanguage, translationLanguage and
        /// Translator must be set beforehand to end up in a new project file. Only documentData is
        /// cleared at the start; the bookmark and XML lists are only appended to.
        /// </summary>
        public List<string> ImportFile()
        {
            StartProgress1();
            
            if (!Directory.Exists(this.projectPath))
                Directory.CreateDirectory(this.projectPath);
            if (!Directory.Exists(this.originalPath))
                Directory.CreateDirectory(this.originalPath);
            if (!Directory.Exists(this.workingPath))
                Directory.CreateDirectory(this.workingPath);

            // From here on fileName points at the copy inside the project folder. The project
            // file, the .mt path and the exported package are all named after it, e.g. report.docx
            // gives <project>\report.docx.mtprj.
            CommonPlugin.CopyIntoFolder(this.fileName, this.projectPath);
            this.fileName = this.projectPath + Path.GetFileName(this.fileName);

            this.projectFile = this.projectPath + Path.GetFileName(this.fileName) + ".mtprj";
            this.CurrentFile = new ZipFile(this.fileName);

            ShowMessage(LocalizationEngine.LE.str("document_openning"));
            
            // The original folder is only read, on import and again on export. The work folder
            // receives the rewritten parts and is what ExportFile zips.
            CsZip.ZipUtils.ExtractZipFile(this.CurrentFile, this.originalPath, IsEntrySelected);
            CsZip.ZipUtils.ExtractZipFile(this.CurrentFile, this.workingPath, IsEntrySelected);

            this.CreateProjectFile();

            int fCount = 0;
            documentData.Clear();
            // Each file parameter installs its own tag paths and nesting flag before its parts are
            // walked, because the walk methods read these fields rather than taking them as
            // arguments.
            for (fCount = 0; fCount < fileParams.Count; fCount++)
            {
                current_xml_tags = fileParams[fCount].Xml_tags;
                isNesting = fileParams[fCount].Nesting_tags;
                this.ProcessDocumentFiles(this.originalPath + fileParams[fCount].FileName);
            }
            StopProgress();
            CurrentFile.close();
            return documentData;
        }
        /// <summary>
        /// Writes the .mtprj descriptor only when none exists yet, so importing again keeps the
        /// first run's metadata. It records the type without the dot (.docx -&gt; docx),
        /// translator, source and destination languages, the memory file path (package path + .mt)
        /// and the package path.
        /// </summary>
        private void CreateProjectFile()
        {
            Chilkat.Xml projectXml = new Chilkat.Xml();
            if (File.Exists(projectFile)) return;

            projectXml.Tag = "project";
            projectXml.AddAttribute("name", "GALVEVEL project file");
            projectXml.AddAttribute("CreationDate", DateTime.Now.ToString());
            projectXml.AddAttribute("type", documentType.Replace(".", ""));
            projectXml.AddAttribute("translator", this.Translator);

            Chilkat.Xml languagesXml = new Chilkat.Xml();
            languagesXml.Tag = "languages";
            languagesXml.AddAttribute("source", this.originalLanguage);
            languagesXml.AddAttribute("destination", this.translationLanguage);
            projectXml.AddChildTree(languagesXml);

            Chilkat.Xml filesXml = new Chilkat.Xml();
            filesXml.Tag = "files";

            Chilkat.Xml TmpXml = new Chilkat.Xml();
            TmpXml.Tag = "memory_translation_file";
            TmpXml.AddAttribute("path", this.fileName + ".mt");
            filesXml.AddChildTree(TmpXml);

            TmpXml = new Chilkat.Xml();
            TmpXml.Tag = "original_file";
            TmpXml.AddAttribute("path", this.fileName);
            filesXml.AddChildTree(TmpXml);

            projectXml.AddChildTree(filesXml);

            projectXml.SaveXml(projectFile);

        }

        /// <summary>
        /// Needs a prior import into the same project, because it reads parts from original\ and
        /// overwrites their twins in work\. Formation controls the fallback to original text. The
        /// result is written to &lt;package&gt;.translated&lt;ext&gt;, e.g.
        /// report.docx.translated.docx.
        /// </summary>
        public void ExportFile(string Formation)
        {
            this.formation = Formation;
            this._currentPath = this.projectPath;
            
            // The setter already guarantees a trailing backslash, so this branch does not run. Any
            // assignment through the property recomputes originalPath and workingPath from the
            // same base.
            if (!this.projectPath.EndsWith("\\"))
                this.projectPath += "\\";

            string mystripped_content_original = "";
            string mystripped_content_new = "";
            int f_param_i;
            for (f_param_i = 0; f_param_i < fileParams.Count; f_param_i++)
            {
                current_xml_tags = fileParams[f_param_i].Xml_tags;
                isNesting = fileParams[f_param_i].Nesting_tags;
              
                string fullPath = this.originalPath + fileParams[f_param_i].FileName;
                // Splits originalPath + FileName at backslashes. Everything before the last piece
                // is the folder, and the last piece becomes a Directory.GetFiles search pattern,
                // so wildcards in FileName can select several parts. A missing folder or no match
                // skips this parameter.
                string[] pathConstain = fullPath.Split("\\".ToCharArray());
                string xmlDoc_String = "";
                string xmlDoc_fileClear = pathConstain[pathConstain.Length - 1]; // file to workk with
                for (int pathIndex = 0; pathIndex < pathConstain.Length - 1; pathIndex++)
                {
                    if (pathIndex == 0)
                    {
                        xmlDoc_String = pathConstain[pathIndex];
                    }
                    else
                    {
                        xmlDoc_String = xmlDoc_String + "\\" + pathConstain[pathIndex];
                    }
                }
                if (Directory.Exists(xmlDoc_String))
                {
                    string[] documentFiles = Directory.GetFiles(xmlDoc_String, xmlDoc_fileClear);

                    if (documentFiles.Length == 0)
                        continue;

                    // Rebuilt for every file parameter because its tag paths replace the previous
                    // ones.
                    file_tags = new Hashtable();
                    //Create local hashtable with tag names
                    for (int index = 0; index < current_xml_tags.Count; index++)
                    {
                        string[] vs = current_xml_tags[index].Split("/".ToCharArray());
                        file_tags.Add(index, vs);
                    }
                    //Analize each file one-by-one
                    for (int i = 0; i < documentFiles.Length; i++)
                    {
                        Chilkat.Xml wdDoc = new Chilkat.Xml();
                        // Uses the bare part file name, which matches what import used as the
                        // prefix for the same part.
                        this.bookmarkPrefix = Path.GetFileName(documentFiles[i]);

                        xmlDoc_String = documentFiles[i];
                        // Maps the original part to its work twin, e.g.
                        // <project>\original\word\document.xml ->
                        // <project>\work\word\document.xml.
                        mystripped_content_new = workingPath + xmlDoc_String.Substring(originalPath.Length);
                     
                        ProcessExport(xmlDoc_String, 
                            mystripped_content_new, 
                            file_tags);
                    }
                }
            }

            StopProgress();

            string fileExpName = "";
            ShowMessage(LocalizationEngine.LE.str("file_packing"));
            fileExpName = fileName + ".translated" + Path.GetExtension(fileName);
            // An existing export is deleted first. If deleting fails, export stops after a
            // message, leaving the rewritten parts in work\ but producing no package.
            if (File.Exists(fileExpName))
                try
                {
                    File.Delete(fileExpName);
                }
                catch
                {
                    MessageBox.Show(String.Format(LocalizationEngine.LE.str("export_file_error_1"), fileExpName), LocalizationEngine.LE.str("err"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

            if (_currentPath.EndsWith(@"\"))
                _currentPath = _currentPath.Substring(0, _currentPath.Length - 1);

            Directory.SetCurrentDirectory(this.workingPath);
            java.io.FileOutputStream fos = new java.io.FileOutputStream(fileExpName);
            ZipOutputStream zipOS = new ZipOutputStream(fos);
            string sName = "";

            // we want to zip files in working path root without
            // path prefixes. So in effect we make sure _currentPath is the working path root.
            _currentPath = this.workingPath;
            // Top-level files of the work folder become entries named by their bare names. Files
            // in subfolders follow, with paths relative to workingPath, which ZipData turns into
            // entry names such as word/document.xml.
            string[] files_in_this_dir = Directory.GetFiles(this.workingPath, "*.*");
            int fileItem;
            for (fileItem = 0; fileItem < files_in_this_dir.Length; fileItem++)
            {
                ZipData(fos, zipOS, Path.GetFileName(files_in_this_dir[fileItem]));
            }

            List<string> allSubFiles = GetAllFiles(this.workingPath);
            for (int fCount = 0; fCount < allSubFiles.Count; fCount++)
            {
                sName = allSubFiles[fCount].Substring(this.workingPath.Length);
                ZipData(fos, zipOS, sName);
            }
            
            // The zip stream is closed before the file stream beneath it, so the zip's closing
            // records are written out first.
            zipOS.close();
            fos.close();

            // Opening relies on the system's association for the package extension; a start
            // failure only shows its message.
            if (MessageBox.Show(LocalizationEngine.LE.str("export_done_open"), LocalizationEngine.LE.str("mess"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                Process wordProcess = new Process();
                ProcessStartInfo wordStartInfo = new ProcessStartInfo(fileExpName);
                wordProcess.StartInfo = wordStartInfo;

                try
                {
                    wordProcess.Start();
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message, "");
                }
            }

        }

        /// <summary>
        /// Reads the part from the original folder each time, so repeated exports start from
        /// untranslated XML rather than stacking changes. SearchForTag_Export rewrites matched
        /// nodes in place in wdDoc before it is serialised.
        /// </summary>
        private void ProcessExport(String xmlDoc_original, String xmlDoc_final, Hashtable file_tags)
        {
            Chilkat.Xml wdDoc = new Chilkat.Xml();
            wdDoc.LoadXmlFile(xmlDoc_original);

            StartProgress(500);
            SearchForTag_Export(wdDoc, file_tags);

            // Chilkat xml strips the mso-application PI definition, adds it back in
            string currentXmlData = wdDoc.GetXml().Replace("<mso-application progid=\"Word.Document\"?>", "<?mso-application progid=\"Word.Document\"?>");
            // Segment spaces were stored as /!spc!/ while inside the tree (see
            // ProcessExportParagraph_ver1); they are turned back into spaces on the final text
            // written to the work path.
            currentXmlData = CommonPlugin.ReplaceEx(wdDoc.GetXml(), "/!spc!/", " ");

            File.WriteAllText(xmlDoc_final, currentXmlData);
        }

        /// <summary>
        /// Export counterpart of SearchForTag, using the same matching and recursion order so each
        /// matched node gets the counter value it had on import. Unlike import, it edits the live
        /// tree. A node matching some tag path is handed to ProcessExportParagraph_ver1 and is not
        /// descended into; any other node is searched recursively.
        /// </summary>
        private void SearchForTag_Export(Chilkat.Xml RootNode, Hashtable FileTags)
        {
            Chilkat.Xml currentNode = RootNode.FirstChild();
            bool isTagStored;
            for (; currentNode != null; currentNode = currentNode.NextSibling())
            {
                isTagStored = false;

                for (int tag_index = 0; tag_index < FileTags.Keys.Count; tag_index++)
                {
                    string[] mytags = ((string[])FileTags[tag_index]);
                    if (currentNode.Tag == mytags[0])
                    {
                        isTagStored = true;
                        // Rest of the path below the matched root, e.g. [w:p, w:r, w:t] gives
                        // w:r/w:t. A one-element path gives an empty string.
                        string in_par_tags = "";
                        if (mytags.Length > 1)
                        {
                            for (int j = 1; j < ((string[])FileTags[tag_index]).Length; j++)
                            {
                                if (j == 1)
                                {
                                    in_par_tags = mytags[j];
                                }
                                else
                                {
                                    in_par_tags = in_par_tags + "/" + mytags[j];
                                }
                            }
                        }
                        string paragraphBookmark = "[" + bookmarkPrefix + "][" + iNodesCnt.ToString() + "]";
                        // A failure in one paragraph is reported with its counter value and the
                        // walk carries on. The counter still advances, so later bookmarks stay
                        // aligned.
                        try
                        {
                            ProcessExportParagraph_ver1(ref currentNode, paragraphBookmark, in_par_tags, FileTags);
                        }
                        catch (Exception er)
                        {
                            MessageBox.Show(String.Format(LocalizationEngine.LE.str("export_segment_error"), iNodesCnt.ToString()), LocalizationEngine.LE.str("err"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        ShowMessage(string.Format(LocalizationEngine.LE.str("exported_pars"), iNodesCnt.ToString()));
                        UpdateProgress();

                        iNodesCnt++;
                        // With nesting, the first matching tag path wins and the remaining paths
                        // are not tried on this node.
                        if (isNesting) break;
                    }
                }
                if (!isTagStored)
                {
                    SearchForTag_Export(currentNode, FileTags);
                }
            }
        }

        /// <summary>
        /// Replaces the children of paragraph node wp with runs carrying the translated text.
        /// Segments are split on {n}...{/n} markers, and n picks the n-th text-bearing child of wp
        /// as the template whose XML is copied for that segment; unmarked text uses the first.
        /// Other children are kept, with nested paragraphs translated. Surplus original runs are
        /// kept but emptied, and leftover segments are appended as extra copies of their template.
        /// </summary>
        private void ProcessExportParagraph_ver1(ref Chilkat.Xml wp, string paragraph, string in_par_tags, Hashtable FileTags)
        {
            string[] tags = in_par_tags.Split("/".ToCharArray());
            tags = in_par_tags.Split("/".ToCharArray());
            string tags_without_root = "";

            if (tags.Length > 1)
            {
                for (int j = 1; j < tags.Length; j++)
                {
                    if (j == 1) tags_without_root = tags[j];
                    else tags_without_root = tags_without_root + "/" + tags[j];
                }
            }
            else
            {
                tags_without_root = in_par_tags;
            }

            //get translation from database
            System.Data.DataTable paragraph_info = CommonPlugin.myMTForm.GetParagraphTranslation(paragraph);
            int paragraph_parts_count = paragraph_info.Rows.Count;
            string paragraph_value = "";

            // Rows are joined in table order, each preceded by a space. A blank translation
            // contributes the original only in draft mode. E.g. rows (original A, translation
            // blank) and (original B, translation b) give "A b" in draft and "b" otherwise, once
            // CR LF is removed and the ends trimmed below.
            for (int j = 0; j < paragraph_info.Rows.Count; j++)
            {
                if (paragraph_info.Rows[j]["section_translated"].ToString().Trim() == "")
                {
                    if (this.formation == "draft")
                        paragraph_value = paragraph_value + " " + paragraph_info.Rows[j]["section_original"].ToString();
                }
                else
                    paragraph_value = paragraph_value + " " + paragraph_info.Rows[j]["section_translated"];
            }

            paragraph_value = paragraph_value.Replace("\r\n", "").Trim();

            int max_tags_paragraph = 0;
            //calculate all tag which are closest parents to segments
            max_tags_paragraph = wp.NumChildrenHavingTag(tags[0]);
            int j1;
            for (j1 = 0; j1 < FileTags.Count; j1++)
                if (((string[])FileTags[j1]).Length > 1)
                    max_tags_paragraph = max_tags_paragraph + wp.NumChildrenHavingTag(((string[])FileTags[j1])[1]);
            //seperate word document paragrah into segments
            int tag_index = 0;
            int my_x = 0;
            List<int> tag_indx = new List<int>();
            List<string> messageSegment = new List<string>();

            // Each kept segment's marker number is stored in tag_indx at the same index, and blank
            // pieces are dropped. Spaces are stored as /!spc!/, which ProcessExport turns back
            // into spaces after the tree is serialised.
            while (my_x < paragraph_value.Length)
            {
                string mym = NextSegment(paragraph_value, ref my_x, ref tag_index, max_tags_paragraph);
                if (tag_index >= 0 && mym.Trim() != "")
                {
                    tag_indx.Add(tag_index);
                    messageSegment.Add(CommonPlugin.ReplaceEx(mym, " ", "/!spc!/"));
                }
            }
            List<Chilkat.Xml> tagsOrder = new List<Chilkat.Xml>();
            List<Chilkat.Xml> tagsOrder1 = new List<Chilkat.Xml>();

            Chilkat.Xml currentNode = wp.FirstChild();
            System.Console.WriteLine(paragraph_value + " - " + wp.GetXml());
            //indexing tags contain text to search segments inside then tags
            int firstTagIndex = 0;
            bool isFirstIndex = false;
            int paragraphTagsCount = 0;
            bool hasText;
            // tagsOrder lists the text-bearing children of wp in document order; this is the pool
            // that marker numbers index into. firstTagIndex is set when the first one is found,
            // when paragraphTagsCount is still 0, so it is 0.
            for (; currentNode != null; currentNode = currentNode.NextSibling())
            {
                hasText = isTagWithText_AllTags(currentNode, FileTags);
                if (hasText)
                {
                    hasText = true;
                    tagsOrder.Add(currentNode);
                    if (!isFirstIndex)
                    {
                        firstTagIndex = paragraphTagsCount;
                        isFirstIndex = true;
                    }
                    paragraphTagsCount++;
                }
                else
                {
                    tagsOrder1.Add(currentNode);
                }
            }

            //reconstruction XML paragraph content to have all tags
            //with segments seperated (which we have received from database)
            Chilkat.Xml paragraphWithAllTags = new Chilkat.Xml();
            // Scratch paragraph. Only its children are used at the end, so wp keeps its own tag
            // and attributes.
            paragraphWithAllTags.Tag = "w:p";
            List<int> usedTags = new List<int>();

            Chilkat.Xml currentNode_ParaWithAllTags = wp.FirstChild();

            int ix = 0;
            // ix walks messageSegment and tag_indx together. needLastSpan turns true once the
            // original children run out. From then on, each remaining segment is placed by loading
            // a fresh copy of its template into the loop variable instead of advancing, until the
            // last segment is used.
            bool needLastSpan = false;
            while (currentNode_ParaWithAllTags != null)
            {
                // A w:smartTag child is replaced by an empty run and uses up one segment index
                // without writing that segment.
                if (currentNode_ParaWithAllTags.Tag == "w:smartTag")
                {
                    Chilkat.Xml addSpan = new Chilkat.Xml();
                    addSpan.LoadXml("<w:r><w:t></w:t></w:r>");
                    paragraphWithAllTags.AddChildTree(addSpan);

                    if (!needLastSpan) currentNode_ParaWithAllTags = currentNode_ParaWithAllTags.NextSibling();
                    if (currentNode_ParaWithAllTags == null) needLastSpan = true;
                    if (needLastSpan && ix < messageSegment.Count - 1)
                    {
                        currentNode_ParaWithAllTags = new Chilkat.Xml();
                        currentNode_ParaWithAllTags.LoadXml(tagsOrder[tag_indx[ix]].GetXml());
                    }

                    ix++;
                    continue;
                }

                // Children without a text path are copied, with tag-path matches inside the copy
                // translated by SearchForTag_Export. No segment is used.
                if (!isTagWithText_AllTags(currentNode_ParaWithAllTags, tags, FileTags))
                {
                    Chilkat.Xml clone = new Chilkat.Xml();
                    clone.LoadXml(currentNode_ParaWithAllTags.GetXml());
                    SearchForTag_Export(clone, FileTags);
                    paragraphWithAllTags.AddChildTree(clone);
                    currentNode_ParaWithAllTags = currentNode_ParaWithAllTags.NextSibling();
                    continue;
                }

                // A tags[0] node with no tags[1] child passes the check above, because
                // isTagWithText_AllTags counts it as text-bearing. It is copied as-is, and a blank
                // pending segment is skipped.
                if (currentNode_ParaWithAllTags.Tag == tags[0] && tags.Length > 1 &&
                    !currentNode_ParaWithAllTags.HasChildWithTag(tags[1]))
                {
                    if (ix < messageSegment.Count && messageSegment[ix].Trim() == "") ix++;
                    Chilkat.Xml clone = new Chilkat.Xml();
                    clone.LoadXml(currentNode_ParaWithAllTags.GetXml());
                    SearchForTag_Export(clone, FileTags);
                    paragraphWithAllTags.AddChildTree(clone);
                    currentNode_ParaWithAllTags = currentNode_ParaWithAllTags.NextSibling();
                    continue;
                }

                // Once segments are used up, further text-bearing runs keep their structure but
                // have their text cleared.
                if (ix >= messageSegment.Count)
                {
                    EmptyTagData(ref currentNode_ParaWithAllTags, tags, FileTags);
                    Chilkat.Xml clone = new Chilkat.Xml();
                    clone.LoadXml(currentNode_ParaWithAllTags.GetXml());
                    paragraphWithAllTags.AddChildTree(clone);
                    currentNode_ParaWithAllTags = currentNode_ParaWithAllTags.NextSibling();
                    continue;
                }

                // Template choice falls back to the first text-bearing child when the marker
                // number is past the pool, or when the chosen template lacks a full text path for
                // a non-blank segment. E.g. with three text children and segments A(0), B(1),
                // C(5), C is written into a copy of child 0.
                int tag_i = tag_indx[ix];
                if (tag_i >= paragraphTagsCount) tag_i = firstTagIndex;
                if (messageSegment[ix].Trim() != "" && !isTagWithText(tagsOrder[tag_i], tags) &&
                    !isTagWithText_AllTags(tagsOrder[tag_i], tags, FileTags))
                {
                    tag_i = firstTagIndex;
                }

                Chilkat.Xml addTag = new Chilkat.Xml();
                addTag.LoadXml(tagsOrder[tag_i].GetXml());
                if ((!isTagWithText_AllTags(tagsOrder[tag_i], tags, FileTags)) && messageSegment[ix].Trim() != "")
                {
                    addTag.LoadXml(tagsOrder[firstTagIndex].GetXml());
                }

                string addValue = messageSegment[ix];
                // The value goes to the end of the configured path: through tags when the
                // template's own tag is tags[0], otherwise through whichever tag path's second
                // element names the template.
                if (addTag.Tag == tags[0])
                {
                    SetFinalTagValue(ref addTag, tags, addValue);
                }
                else if (isTagWithText_AllTags(tagsOrder[tag_i], tags, FileTags))
                {
                    SetFinalTagValue(ref addTag, FileTags, addValue);
                }
                paragraphWithAllTags.AddChildTree(addTag);

                if (!usedTags.Contains(tag_i)) usedTags.Add(tag_i);

                if (!needLastSpan) currentNode_ParaWithAllTags = currentNode_ParaWithAllTags.NextSibling();
                if (currentNode_ParaWithAllTags == null) needLastSpan = true;
                if (needLastSpan && ix < messageSegment.Count - 1)
                {
                    currentNode_ParaWithAllTags = new Chilkat.Xml();
                    currentNode_ParaWithAllTags.LoadXml(tagsOrder[tag_indx[ix]].GetXml());
                }

                ix++;
            }

            // The finished children replace the originals. Each one is re-parsed from its XML into
            // a new node before being added under wp.
            wp.RemoveAllChildren();
            currentNode_ParaWithAllTags = paragraphWithAllTags.FirstChild();
            for (; currentNode_ParaWithAllTags != null; currentNode_ParaWithAllTags = currentNode_ParaWithAllTags.NextSibling())
            {
                Chilkat.Xml newNode = new Chilkat.Xml();
                newNode.LoadXml(currentNode_ParaWithAllTags.GetXml());
                wp.AddChildTree(newNode);
            }
        }

        /// <summary>
        /// Writes val into the element at the end of in_par_tags below tag, following the first
        /// child with each name. Nothing is written if tag is not in_par_tags[0] or a step is
        /// missing. E.g. path [w:r, w:t] on a w:r sets its first w:t child; a one-element path sets
        /// tag itself.
        /// </summary>
        private void SetFinalTagValue(ref Chilkat.Xml tag, String[] in_par_tags, string val)
        {
            if (tag.Tag == in_par_tags[0])
            {
                if (in_par_tags.Length == 1)
                {
                    tag.Content = val;
                    return;
                }

                Chilkat.Xml child = tag.GetChildWithTag(in_par_tags[1]);
                if (child != null)
                {
                    if (in_par_tags.Length <= 2)
                    {
                        child.Content = val;
                        return;
                    }

                    for (int i1 = 2; i1 < in_par_tags.Length; i1++)
                    {
                        if (!child.HasChildWithTag(in_par_tags[i1]))
                            break;

                        child = child.GetChildWithTag(in_par_tags[i1]);
                        if (i1 == in_par_tags.Length - 1)
                        {
                            child.Content = val;
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For every tag path whose second element names tag, walks the third and later elements
        /// down from tag and sets the last one's content. A path of only two elements writes
        /// nothing, and several matching paths each write.
        /// </summary>
        private void SetFinalTagValue(ref Chilkat.Xml tag, Hashtable FileTags, string val)
        {
            for (int i2 = 0; i2 < FileTags.Count; i2++)
            {
                String[] filTags = (String[])FileTags[i2];
                if (filTags.Length > 1 && tag.Tag == filTags[1])
                {
                    Chilkat.Xml cnd = tag;
                    for (int j2 = 2; j2 < filTags.Length; j2++)
                    {
                        if (!cnd.HasChildWithTag(filTags[j2]))
                            break;
                        cnd = cnd.GetChildWithTag(filTags[j2]);
                        if (j2 == filTags.Length - 1)
                        {
                            cnd.Content = val;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears text by writing an empty value through both lookup styles, so the node keeps its
        /// structure but shows no text.
        /// </summary>
        private void EmptyTagData(ref Chilkat.Xml tag, string[] in_par_tags, Hashtable FileTags)
        {
            SetFinalTagValue(ref tag, in_par_tags, "");
            SetFinalTagValue(ref tag, FileTags, "");
        }

        /// <summary>
        /// True when tag is the second element of some tag path and the rest of that path exists
        /// below it, or when that path has just two elements. A tag path with a single element
        /// makes the answer true for every node once the loop reaches it.
        /// </summary>
        private bool isTagWithText_AllTags(Chilkat.Xml tag, Hashtable FileTags)
        {
            bool isExists = false;
            for (int i2 = 0; i2 < FileTags.Count; i2++)
            {
                if (((String[])FileTags[i2]).Length <= 1) return true;
                if (tag.Tag == ((String[])FileTags[i2])[1])
                {
                    if (((String[])FileTags[i2]).Length <= 2) return true;
                    Chilkat.Xml cnd = tag;
                    if (cnd != null)
                    {
                        for (int j2 = 2; j2 < ((String[])FileTags[i2]).Length; j2++)
                        {
                            if (cnd.HasChildWithTag(((String[])FileTags[i2])[j2]))
                            {
                                cnd = cnd.GetChildWithTag(((String[])FileTags[i2])[j2]);
                                isExists = true;
                            }
                            else
                            {
                                isExists = false;
                                break;
                            }
                        }
                        if (isExists) return true;
                    }
                }
            }
            return isExists;
        }
        /// <summary>
        /// First follows in_par_tags from tag itself. A match on in_par_tags[0] counts as
        /// text-bearing even when its in_par_tags[1] child is missing, and fails only when a deeper
        /// step is missing. Otherwise it looks one level down, walking tag's child named each
        /// path's second element; the last such walk performed decides the result.
        /// </summary>
        private bool isTagWithText_AllTags(Chilkat.Xml tag, string[] in_par_tags, Hashtable FileTags)
        {
            bool isExists = false;
            if (tag.Tag == in_par_tags[0])
            {
                if (in_par_tags.Length == 1) return true;
                isExists = true;

                Chilkat.Xml cnd = tag.GetChildWithTag(in_par_tags[1]);
                if (cnd != null)
                {
                    for (int j3 = 2; j3 < in_par_tags.Length; j3++)
                    {
                        if (cnd.HasChildWithTag(in_par_tags[j3]))
                        {
                            cnd = cnd.GetChildWithTag(in_par_tags[j3]);
                            isExists = true;
                        }
                        else
                        {
                            isExists = false;
                            break;
                        }
                    }
                }
            }
            if (isExists) return isExists;

            for (int i4 = 0; i4 < FileTags.Count; i4++)
            {
                if (((String[])FileTags[i4]).Length <= 1) continue;
                Chilkat.Xml cnd = tag.GetChildWithTag(((String[])FileTags[i4])[1]);
                if (cnd != null)
                {
                    for (int j4 = 2; j4 < ((String[])FileTags[i4]).Length; j4++)
                    {
                        if (cnd.HasChildWithTag(((String[])FileTags[i4])[j4]))
                        {
                            cnd = cnd.GetChildWithTag(((String[])FileTags[i4])[j4]);
                            isExists = true;
                        }
                        else
                        {
                            isExists = false;
                            break;
                        }
                    }
                }
            }
            return isExists;
        }
        /// <summary>
        /// Follows only in_par_tags from tag itself. It is false when tag is not in_par_tags[0] or
        /// a step past the second is missing; a missing in_par_tags[1] child still yields true.
        /// </summary>
        private bool isTagWithText(Chilkat.Xml tag, string[] in_par_tags)
        {
            if (tag.Tag == in_par_tags[0])
            {
                if (in_par_tags.Length == 1) return true;

                Chilkat.Xml cnd = tag.GetChildWithTag(in_par_tags[1]);
                if (cnd != null)
                {
                    for (int j = 2; j < in_par_tags.Length; j++)
                    {
                        if (cnd.HasChildWithTag(in_par_tags[j]))
                        {
                            cnd = cnd.GetChildWithTag(in_par_tags[j]);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        private void ProcessExportParagraph(ref Chilkat.Xml wp, string paragraph, string in_par_tags, Hashtable FileTags)
        {
        }

        /// <summary>
        /// Returns the next piece of text from startSegment and moves startSegment past it. Plain
        /// text up to the next {i} marker (i below maxTags) comes back with foundTag 0; text inside
        /// {i}...{/i} comes back with foundTag i, running to the end when the closing marker is
        /// missing. E.g. "Hello {1}world{/1} end" with maxTags 2 yields "Hello " (0), then "world"
        /// (1) as start moves from 6 to 18, then " end" (0).
        /// </summary>
        private string NextSegment(string text, ref int startSegment, ref int foundTag, int maxTags)
        {
            if (startSegment >= text.Length)
            {
                foundTag = -1;
                return "";
            }

            int my_i = 0;
            string str1 = "";
            int indexTagStart = text.Length;
            int indexTagEnd = 0;

            // Finds the earliest opening marker. indexTagStart stays at text.Length when none
            // exists, so the rest of the text is returned as plain.
            for (int i = 0; i < maxTags; i++)
            {
                int mytmp_idx = text.IndexOf("{" + i + "}", startSegment);
                if (mytmp_idx >= 0 && mytmp_idx <= indexTagStart)
                {
                    indexTagStart = mytmp_idx;
                    my_i = i;
                }
            }

            if (indexTagStart > startSegment)
            {
                str1 = text.Substring(startSegment, indexTagStart - startSegment);
                startSegment = indexTagStart;
                foundTag = 0;
            }
            else
            {
                // Skips the opening marker: two braces plus the digits of i, so {12} is 4
                // characters. The closing marker adds a slash, hence 3 plus the digits when
                // stepping past it.
                indexTagStart = indexTagStart + 2 + my_i.ToString().Length;
                indexTagEnd = text.IndexOf("{/" + my_i + "}", indexTagStart);
                foundTag = my_i;

                if (indexTagEnd == -1) indexTagEnd = text.Length;

                str1 = text.Substring(indexTagStart, indexTagEnd - indexTagStart);

                if (indexTagEnd < text.Length) indexTagEnd = indexTagEnd + 3 + my_i.ToString().Length;
                startSegment = indexTagEnd;
            }

            return str1;
        }

        /// <summary>
        /// Lists files inside subfolders of currentPath, recursively, but not the files directly in
        /// currentPath. Each folder's own files come before those of its subfolders.
        /// </summary>
        private List<string> GetAllFiles(string currentPath)
        {
            List<string> retVal = new List<string>();
            string[] Direcotries = Directory.GetDirectories(currentPath);
            for (int j = 0; j < Direcotries.Length; j++)
            {
                string[] SubDirectoryFiles = Directory.GetFiles(Direcotries[j]);
                for (int i1 = 0; i1 < SubDirectoryFiles.Length; i1++)
                {
                    retVal.Add(SubDirectoryFiles[i1]);
                }
                List<String> tmpList = GetAllFiles(Direcotries[j]);
                for (int i2 = 0; i2 < tmpList.Count; i2++)
                {
                    retVal.Add(tmpList[i2]);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Appends one file as a zip entry. sourceFile is relative to _currentPath and becomes the
        /// entry name, with backslashes turned into slashes and leading slashes removed. It copies
        /// in 1024-byte chunks until java's read returns -1. A failure shows a message, and packing
        /// continues with the next file.
        /// </summary>
        private void ZipData(java.io.FileOutputStream fos, ZipOutputStream zos, string sourceFile)
        {
            try
            {
                Directory.SetCurrentDirectory(this._currentPath);
                java.io.FileInputStream fis = new java.io.FileInputStream(this._currentPath + "\\" + sourceFile);
                ZipEntry zipAdd = new ZipEntry(sourceFile.Replace('\\', '/').TrimStart('/'));
                zos.putNextEntry(zipAdd);

                sbyte[] ww = new sbyte[1024];
                int bytesRead;
                while ((bytesRead = fis.read(ww)) >= 0)
                {
                    zos.write(ww, 0, bytesRead);
                }
                zos.closeEntry();
                fis.close();
            }
            catch (Exception er1)
            {
                MessageBox.Show(String.Format(LocalizationEngine.LE.str("cannot_open_file"), sourceFile) + "\n\n" + er1.Message, LocalizationEngine.LE.str("err"));
            }
        }

        private void ShowMessage(string msg)
        {
            if (_statusLabel != null)
            {
                _statusLabel.Text = msg;
                // Processes pending window messages so the new text is painted while the long
                // import and export loops run.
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
        /// <summary>
        /// Marquee style suits the copy and unpack phase, whose length is not known.
        /// </summary>
        private void StartProgress1()
        {
            if (_progressBar != null)
            {
                _progressBar.Style = ProgressBarStyle.Marquee;
            }
        }
        private void UpdateProgress()
        {
            if (_progressBar != null)
            {
                // Wraps to 0 at Maximum, so with StartProgress(500) the bar restarts every 500
                // paragraphs rather than going past Maximum.
                if (_progressBar.Value >= _progressBar.Maximum)
                    _progressBar.Value = 0;
                _progressBar.Value = _progressBar.Value + 1;
            }
        }
        private void StopProgress()
        {
            if (_progressBar != null)
            {
                _progressBar.Style = ProgressBarStyle.Continuous;
                _progressBar.Value = _progressBar.Maximum;
            }
        }

        /// <summary>
        /// Import side of one file parameter. It resolves the folder and search pattern as
        /// ExportFile does, rebuilds file_tags and walks every matching part with SearchForTag. An
        /// exception while loading or walking skips the remaining parts of this parameter and is
        /// shown in a message box; ImportFile then moves on.
        /// </summary>
        private void ProcessDocumentFiles(String xmlDoc)
        {
            if (!projectPath.EndsWith("\\"))
                projectPath += "\\";

            string[] pathConstain = xmlDoc.Split("\\".ToCharArray());
            string xmlDoc_String = "";
            string xmlDoc_fileClear = pathConstain[pathConstain.Length - 1]; // file to workk with
            for (int pathIndex = 0; pathIndex < pathConstain.Length - 1; pathIndex++)
            {
                if (pathIndex == 0)
                {
                    xmlDoc_String = pathConstain[pathIndex];
                }
                else
                {
                    xmlDoc_String = xmlDoc_String + "\\" + pathConstain[pathIndex];
                }
            }

            if (!Directory.Exists(xmlDoc_String)) return;

            string[] documentFiles = Directory.GetFiles(xmlDoc_String, xmlDoc_fileClear);
            if (documentFiles.Length == 0) return;

            try
            {
                StartProgress(500);
                file_tags = new Hashtable();
                //Create local hashtable with tag names
                for (int index = 0; index < current_xml_tags.Count; index++)
                {
                    string[] vs = current_xml_tags[index].Split("/".ToCharArray());
                    file_tags.Add(index, vs);
                }
                //Analize each file one-by-one
                for (int i = 0; i < documentFiles.Length; i++)
                {
                    Chilkat.Xml wdDoc = new Chilkat.Xml();
                    this.bookmarkPrefix = Path.GetFileName(documentFiles[i]);

                    ShowMessage(string.Format(LocalizationEngine.LE.str("file_analizing"), this.bookmarkPrefix));

                    //Open each file and search tags
                    wdDoc.LoadXmlFile(documentFiles[i]);
                    SearchForTag(wdDoc, file_tags);
                }
                StopProgress();
            }
            catch (Exception er)
            {
                MessageBox.Show(LocalizationEngine.LE.str("error_reading_file") + "\n\n" + er.Message, LocalizationEngine.LE.str("err"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Walks a copy of RootNode re-parsed from its XML, so import never changes the loaded
        /// part. For each child, every tag path whose first element names it (only the first path
        /// with isNesting) yields one paragraph. The text is stored trimmed, with the bookmark and
        /// the node's XML, when non-empty, and the counter advances either way. Children matching
        /// no path are searched recursively.
        /// </summary>
        private void SearchForTag(Chilkat.Xml RootNode, Hashtable FileTags)
        {
            Chilkat.Xml currentNodeSafe = new Chilkat.Xml();
            currentNodeSafe.LoadXml(RootNode.GetXml());
            Chilkat.Xml currentNode = currentNodeSafe.FirstChild();
            bool isTagStored;
            for (; currentNode != null; currentNode = currentNode.NextSibling())
            {
                isTagStored = false;

                for (int tag_index = 0; tag_index < FileTags.Keys.Count; tag_index++)
                {
                    string[] mytags = ((string[])FileTags[tag_index]);
                    if (currentNode.Tag == mytags[0])
                    {
                        isTagStored = true;
                        string in_par_tags = "";
                        if (mytags.Length > 1)
                        {
                            for (int j = 1; j < ((string[])FileTags[tag_index]).Length; j++)
                            {
                                if (j == 1)
                                {
                                    in_par_tags = mytags[j];
                                }
                                else
                                {
                                    in_par_tags = in_par_tags + "/" + mytags[j];
                                }
                            }
                        }

                        string paragraphContent = currentNode.GetXml();
                        // Taken before ProcessParagraph, whose nested SearchForTag calls can
                        // advance the counter for inner matches before this node's own increment.
                        string paragraphBookmark = "[" + bookmarkPrefix + "][" + iNodesCnt.ToString() + "]";

                        string resultToAdd = ProcessParagraph(currentNode, in_par_tags, FileTags);
                        if (resultToAdd != "")
                        {
                            documentData.Add(resultToAdd.Trim());
                            documentDataBookmarks.Add(paragraphBookmark);
                            paragraphsXML.Add(paragraphContent);
                        }

                        iNodesCnt++;
                        ShowMessage(string.Format(LocalizationEngine.LE.str("imported_pars"), iNodesCnt.ToString()));
                        UpdateProgress();

                        if (isNesting) break;
                    }
                }
                if (!isTagStored)
                {
                    SearchForTag(currentNode, FileTags);
                }
            }
        }

        /// <summary>
        /// Returns GetParagraphContent's text; GetParagraphContent also calls this for children
        /// matching a tag path's second element.
        /// </summary>
        private string ProcessParagraph(Chilkat.Xml wp, string par_tags, Hashtable FileTags)
        {
            string retVal = "";
            String[] in_par_tags = par_tags.Split("/".ToCharArray());
            retVal = GetParagraphContent(wp, par_tags, FileTags);

            return retVal;
        }

        /// <summary>
        /// Concatenates the text of wp along par_tags. Children named the path's first element are
        /// followed down the rest of the path, and at the last element their content is taken. Tab
        /// and break children add a space, and xml:space="preserve" text gets a space on each side.
        /// E.g. with w:r/w:t, each w:r child of a w:p is followed to its w:t text.
        /// </summary>
        private string GetParagraphContent(Chilkat.Xml wp, string par_tags, Hashtable FileTags)
        {
            String[] tags = par_tags.Split("/".ToCharArray());
            string tags_without_root = "";
            string retVal = "";
            int j;
            // For "w:r/w:t" this gives "w:t". A one-element path keeps itself, so the last level
            // keeps matching its own name.
            if (tags.Length > 1)
            {
                for (j = 1; j < tags.Length; j++)
                {
                    if (j == 1) tags_without_root = tags[j];
                    else tags_without_root = tags_without_root + "/" + tags[j];
                }
            }
            else
            {
                tags_without_root = par_tags;
            }

            Chilkat.Xml currentNode = wp.FirstChild();

            while (currentNode != null)
            {
                if (currentNode.HasChildWithTag("w:tab") ||
                    currentNode.HasChildWithTag("w:br") ||
                    currentNode.Tag == "a:br")
                {
                    retVal += " ";
                }

                if (currentNode.Tag == tags[0])
                {
                    if (tags.Length > 1)
                    {
                        if (currentNode.Tag == "w:tab" ||
                            currentNode.HasChildWithTag("w:br") ||
                            currentNode.Tag == "a:br")
                        {
                            retVal += " ";
                        }

                        retVal += GetParagraphContent(currentNode, tags_without_root, FileTags);
                        currentNode = currentNode.NextSibling();
                        continue;
                    }

                    if (currentNode.Tag == "w:tab" ||
                        currentNode.HasChildWithTag("w:br") ||
                        currentNode.Tag == "a:br")
                    {
                        retVal += " ";
                    }
                    else if (currentNode.HasAttribute("xml:space"))
                    {
                        if (currentNode.GetAttrValue("xml:space") == "preserve")
                            retVal = retVal + " " + currentNode.Content + " ";
                        else
                            retVal += currentNode.Content;
                    }
                    else
                    {
                        retVal += currentNode.Content;
                    }
                }
                else
                {
                    // A child not on the path is read through any tag path whose second element
                    // names it, using that path's later elements; e.g. path [a, b, c, d] reads a
                    // child b along c/d.
                    string tmp_value = "";
                    bool isChild = false;
                    for (j = 0; j < FileTags.Keys.Count; j++)
                    {
                        string[] mytags = ((string[])FileTags[j]);
                        if (mytags.Length > 1 && currentNode.Tag == mytags[1])
                        {
                            isChild = true;
                            string in_par_tags = "";
                            if (mytags.Length > 1)
                            {
                                for (int j1 = 2; j1 < ((string[])FileTags[j]).Length; j1++)
                                {
                                    if (j1 == 2)
                                    {
                                        in_par_tags = mytags[j1];
                                    }
                                    else
                                    {
                                        in_par_tags = in_par_tags + "/" + mytags[j1];
                                    }
                                }
                            }
                            tmp_value += ProcessParagraph(currentNode, in_par_tags, FileTags);
                            if (isNesting) break;
                        }
                    }
                    // A child no tag path claims is searched by SearchForTag, so paragraphs nested
                    // inside it are collected as separate entries rather than folded into this
                    // text.
                    if (!isChild)
                    {
                        SearchForTag(currentNode, FileTags);
                    }
                    if (tmp_value != "")
                    {
                        retVal += tmp_value;
                    }
                }
                currentNode = currentNode.NextSibling();
            }

            return retVal;
        }
    }
    
}
