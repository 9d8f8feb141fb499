/*
 * Turns a WordprocessingML document into a list of paragraph texts for translation, and later
 * rebuilds the document with those paragraphs translated. ImportFile copies the source into the
 * project folder and extracts a .docx/.docm package, or uses a flat .xml file as it is. It creates
 * a .mtprj project file if none exists, then walks document.xml so that each paragraph it reaches
 * gets a sequential number from iNodesCnt; non-blank paragraphs are returned with their "[n]"
 * bookmark. ExportFile needs the word_original copies that an import leaves behind. It walks them
 * in the same order after resetting the counter so the numbers match, fetches each paragraph's
 * translation from CommonPlugin.myMTForm, writes word\document.xml and zips the folder into a
 * .translated file. The status label and progress bar are optional and are used only when
 * supplied.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Xml;
using Chilkat;
using java.util.zip;
using System.Security.Cryptography;
using System.IO;

namespace GALVEVEL
{
    /// <summary>
    /// Import and export share the paths, the result lists and the paragraph counters held in this
    /// class.
    /// </summary>
    class Filter_docx
    {
        /// <summary>
        /// Extension of the source file including the dot. It is compared case-sensitively against
        /// ".docx", ".docm" and ".xml", so any other spelling reaches none of the format branches.
        /// </summary>
        string documentType = "";
        /// <summary>
        /// The language fields are set to EN and RU in ProcessDocumentFiles, and they are stored
        /// only in a newly created project file.
        /// </summary>
        string originalLanguage = "";
        string translationLanguage = "";
        /// <summary>
        /// Set by ImportFile to the copied document's path plus ".mtprj". ProcessDocumentFiles
        /// writes this file only when it does not exist yet.
        /// </summary>
        string projectFile = "";
        private string _ProjectPath;
        /// <summary>
        /// Written as the translator attribute of a newly created project file.
        /// </summary>
        public string Translator = "";
        /// <summary>
        /// Archive opened during import. Replace it only through CurrentFile, so that the previous
        /// archive is closed first.
        /// </summary>
        private java.util.zip.ZipFile m_CurrentFile = null;
        /// <summary>
        /// Non-blank paragraph texts in document order. ProcessBody appends in the same step to
        /// this list, to documentDataBookmarks (the "[n]" key that export uses to look up the
        /// translation) and to paragraphsXML (the paragraph's OuterXml), so entries at equal
        /// indexes describe the same paragraph.
        /// </summary>
        public List<string> documentData = new List<string>();
        public List<string> documentDataBookmarks = new List<string>();
        public List<string> paragraphsXML = new List<string>();

        /// <summary>
        /// Builds a filter without UI feedback. ShowMessage and the progress methods do nothing
        /// when the label and bar are null.
        /// </summary>
        public Filter_docx(string file_name, string project_path)
        {
            fileName = file_name;
            projectPath = project_path;
            documentType = Path.GetExtension(fileName);
        }

        /// <summary>
        /// Same as the two-argument form, but status text and progress are shown in the given
        /// controls.
        /// </summary>
        public Filter_docx(string file_name, string project_path, Label statusLabel, ProgressBar progressBar)
        {
            fileName = file_name;
            projectPath = project_path;
            _statusLabel = statusLabel;
            _progressBar = progressBar;
            documentType = Path.GetExtension(fileName);
        }

        public string fileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        /// <summary>
        /// The setter appends a trailing backslash, so later code can concatenate
        /// "word\\document.xml" and similar names directly; for example, proj becomes proj\.
        /// </summary>
        public string projectPath
        {
            get { return _ProjectPath; }
            set 
            {
                _ProjectPath = value; 
                if(!_ProjectPath.EndsWith("\\"))
                {
                    _ProjectPath += "\\";
                }
            }
        }

        /// <summary>
        /// Setting a value closes the previously held archive before storing the new one; setting
        /// null only closes it.
        /// </summary>
        private ZipFile CurrentFile
        {
            get { return this.m_CurrentFile; }
            set
            {
                if (m_CurrentFile != null)
                {
                    m_CurrentFile.close();
                }
                this.m_CurrentFile = value;
            }
        }
        /// <summary>
        /// Set by IsEntrySelected once a header or footer part inside the project folder is seen
        /// during extraction.
        /// </summary>
        bool hasColontituls = false;
        /// <summary>
        /// Extraction filter for CsZip.ZipUtils.ExtractZipFile. Any entry whose target stays inside
        /// the project folder is selected, not only headers and footers; the header/footer test
        /// only raises hasColontituls.
        /// </summary>
        private bool IsEntrySelected(ZipEntry e)
        {
            bool result = false;
            string eName = e.getName();
            result = IsInsideProjectPath(eName);
            if (result && ((eName.Contains("word/header") && eName.Contains(".xml"))||(eName.Contains("word/footer") && eName.Contains(".xml"))))
            {
                hasColontituls = true;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Resolves the entry name against the project folder and accepts it only if the full path
        /// still begins with that folder, ignoring case. For the entry "word/../../x.xml" the
        /// resolved path leaves the folder, so false is returned. Entry names that make GetFullPath
        /// throw are rejected as well.
        /// </summary>
        private bool IsInsideProjectPath(string entryName)
        {
            try
            {
                string basePath = Path.GetFullPath(projectPath);
                // The trailing backslash keeps a sibling folder whose name merely starts with the
                // same text, such as proj2 next to proj, from passing the prefix test.
                if (!basePath.EndsWith("\\"))
                {
                    basePath += "\\";
                }
                string target = Path.GetFullPath(Path.Combine(basePath, entryName));
                return target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        
        /// <summary>
        /// Runs the whole import and returns the documentData list object itself. The progress bar
        /// shows a marquee until StopProgress makes it full.
        /// </summary>
        public List<string> ImportFile()
        {
            _Exporting = false;
            StartProgress1();
            if (!System.IO.Directory.Exists(projectPath))
            {
                System.IO.Directory.CreateDirectory(projectPath);
            }
            // The copy overwrites any earlier copy in the project folder. From here on, fileName
            // refers to the copy.
            CommonPlugin.CopyIntoFolder(fileName, projectPath);
            fileName = projectPath + System.IO.Path.GetFileName(fileName);
            // The project file is named after the copied document; for example, proj\a.docx gives
            // proj\a.docx.mtprj.
            projectFile = projectPath + Path.GetFileName(fileName) + ".mtprj";
            if (documentType == ".docx" || documentType == ".docm")
            {
                // Assigned through CurrentFile, so an archive left open by an earlier import on
                // this instance is closed first.
                CurrentFile = new ZipFile(fileName);
                ShowMessage(LocalizationEngine.LE.str("document_openning"));
                // Unpacks the package next to the copy, so that word\document.xml exists for
                // ProcessDocumentFiles. Flat .xml imports skip this step and the copy is parsed
                // directly.
                CsZip.ZipUtils.ExtractZipFile(CurrentFile, projectPath, new CsZip.FilterEntryMethod(this.IsEntrySelected));
            }
            ProcessDocumentFiles();
            StopProgress();
            return documentData;
        }

        public void ExportFile1()
        {

            
        }

        /// <summary>
        /// Rebuilds document.xml from the untouched copy in word_original (or from the copied flat
        /// .xml), replaces paragraph text with translations, then packages the project folder. If
        /// the input file is missing, a message is shown and nothing is written.
        /// </summary>
        public void ExportFile()
        {
            _Exporting = true;
            // Remembers the folder as passed in. It later loses its trailing backslash and serves
            // as the root for the zip entry names.
            _currentPath = projectPath;
            if (!projectPath.EndsWith("\\"))
            {
                projectPath += "\\";
            }
           
            string exportFileName = "";
            string originalFilePath = "";
            if (documentType == ".docx" || documentType == ".docm")
            {
                // The output overwrites the extracted word\document.xml, while the input is the
                // copy made at import, so a repeated export starts again from the untranslated
                // text.
                exportFileName = projectPath + "word\\document.xml";
                originalFilePath = projectPath + "word_original\\document.xml";
            }
            else
            {
                // For a flat .xml document, the copy in the project folder is the input and the
                // result is written next to it; for example, a.xml gives a.xml.translated.xml.
                exportFileName = fileName + ".translated.xml";
                originalFilePath = fileName;
            }
            if (File.Exists(exportFileName))
            {
                File.Delete(exportFileName);
            }
            if (!File.Exists(originalFilePath))
            {
                System.Windows.Forms.MessageBox.Show(LocalizationEngine.LE.str("file_missing")+" " + originalFilePath);
                return;
            }

            XmlTextReader docxReader = new XmlTextReader(originalFilePath);
            // With no resolver, external entities and DTDs referenced by the document are not
            // fetched while loading.
            docxReader.XmlResolver = null;
            XmlDocument doc = new XmlDocument();
            doc.Load(docxReader);
            docxReader.Close();
            // The writer is created before the tree is rebuilt. If the loop below fails, the
            // writer is closed and the method returns before saving or packaging.
            XmlTextWriter xmlWriter = new XmlTextWriter(exportFileName, System.Text.Encoding.UTF8);
            XmlDocument newXmlDoc = new XmlDocument();
            // Resetting the counter makes GetParagraphText hand out the same IDs as during import,
            // provided the paragraphs are visited in the same order; the translations are keyed by
            // these IDs.
            iNodesCnt = 0;
            // Progress advances one step per translated paragraph against the count from
            // GetSectionsInMT. UpdateProgress restarts at 0 when the bar is full.
            iSectionsForExport = CommonPlugin.myMTForm.GetSectionsInMT();
            StartProgress(iSectionsForExport);
            string baseElement = "";

            if (documentType == ".docx" || documentType == ".docm")
            {
                baseElement = "w:document";
            }
            else
            {
                baseElement = "w:wordDocument";
            }
            try
            {
                // Top-level nodes such as the XML declaration are copied whole. Only the root
                // element named baseElement is copied shallowly and then rebuilt child by child.
                foreach (System.Xml.XmlNode n in doc)
                {
                    if (n.Name != baseElement)
                    {
                        XmlNode self = newXmlDoc.ImportNode(n, true);
                        newXmlDoc.AppendChild(self);
                    }
                    else
                    {
                        XmlNode destinationNode = newXmlDoc.ImportNode(n, false);
                        ProcessExportContent(newXmlDoc.AppendChild(destinationNode), n, newXmlDoc);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(LocalizationEngine.LE.str("export_error")+ex.Message, LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                xmlWriter.Close();
                return;
            }
            newXmlDoc.WriteTo(xmlWriter);
            xmlWriter.Close();
            StopProgress();
            String outputFilePath = "";
            if (documentType == ".docx" || documentType == ".docm")
            {
                ShowMessage(LocalizationEngine.LE.str("file_packing"));
                
                // For example, proj\a.docx gives proj\a.docx.translated.docx. An existing file
                // with that name is deleted first, and if the delete fails, for instance because
                // the file is open, the export stops with a message.
                outputFilePath = fileName + ".translated" + System.IO.Path.GetExtension(fileName);
                if (System.IO.File.Exists(outputFilePath))
                {
                    try
                    {
                        System.IO.File.Delete(outputFilePath);

                    }
                    catch
                    {
                        MessageBox.Show(String.Format(LocalizationEngine.LE.str("export_file_error_1"),outputFilePath), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // The backslash is removed because entry names are later cut with
                // Substring(_currentPath.Length + 1), which skips exactly one separator.
                if (_currentPath.EndsWith("\\"))
                {
                    _currentPath = _currentPath.Substring(0, _currentPath.Length - 1);
                }
                // This changes the working directory for the whole process; ZipData sets it again
                // for every entry.
                System.IO.Directory.SetCurrentDirectory(_currentPath);

                java.io.FileOutputStream fos = new java.io.FileOutputStream(outputFilePath);
                java.util.zip.ZipOutputStream zos = new java.util.zip.ZipOutputStream(fos);
                // [Content_Types].xml sits at the folder root, which GetAllFiles does not list, so
                // it is added explicitly and as the first entry.
                string sourceFile = "[Content_Types].xml";
                ZipData(fos, zos, sourceFile);
                // GetAllFiles returns only files inside subfolders, so root-level files such as
                // the copied document and the .mtprj file stay out of the package. Paths starting
                // with word_original or index are skipped too. For example, proj\word\document.xml
                // becomes the entry word\document.xml, which is stored as word/document.xml.
                List<string> allFiles = GetAllFiles(_currentPath);
                for (int i = 0; i < allFiles.Count; i++)
                {
                    sourceFile=allFiles[i].Substring(_currentPath.Length+1);
                    if (!sourceFile.StartsWith("word_original")&&!sourceFile.StartsWith("index"))
                    {
                        ZipData(fos, zos, sourceFile);
                    }
                }
                zos.close();
                fos.close();
            }
            else
            {
                outputFilePath = exportFileName;
            }
            // On Yes, the output file is started through the shell, which opens it in the
            // application associated with its extension.
            if (System.Windows.Forms.MessageBox.Show(LocalizationEngine.LE.str("export_done_open"), LocalizationEngine.LE.str("mess"), System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                Process p;
                p = new Process();
                ProcessStartInfo info = new ProcessStartInfo(outputFilePath);
                p.StartInfo = info;  
                p.Start();  
            }
        }
        /// <summary>
        /// Builds a depth-first list of full file paths below currentPath: the files of each
        /// subfolder come before those of its own subfolders, and files directly in currentPath are
        /// not included. For word\document.xml and word\_rels\x.rels, the list holds
        /// word\document.xml first, then word\_rels\x.rels.
        /// </summary>
        private List<string> GetAllFiles(string currentPath)
        {
            List<string> panthList = new List<string>();
            string[] fileList;
            string[] curPath;
            int i;
            int j;
            curPath = System.IO.Directory.GetDirectories(currentPath);
            for (j = 0; j < curPath.Length; j++)
            {

                fileList = System.IO.Directory.GetFiles(curPath[j]);
                for (i = 0; i < fileList.Length; i++)
                {
                    panthList.Add(fileList[i]);
                }
                List<string> t = GetAllFiles(curPath[j]);
                for (int ti = 0; ti < t.Count; ti++)
                {
                    panthList.Add(t[ti]);
                }

            }
            return panthList;
        }
        /// <summary>
        /// Copies one file, named relative to _currentPath, into the zip in 1024-byte chunks, as an
        /// entry whose name uses forward slashes. A read result below 0 means end of stream in
        /// java.io and ends the loop. On failure, a message naming the file is shown and the export
        /// moves on to the next entry.
        /// </summary>
        private void ZipData(java.io.FileOutputStream fos, java.util.zip.ZipOutputStream zos, string sourceFile)
        {
            try
            {
                System.IO.Directory.SetCurrentDirectory(_currentPath);
                java.io.FileInputStream fis = new java.io.FileInputStream(_currentPath + "\\" + sourceFile);
                java.util.zip.ZipEntry ze = new java.util.zip.ZipEntry(sourceFile.Replace('\\', '/'));
                zos.putNextEntry(ze);
                sbyte[] buf = new sbyte[1024];
                int len;
                while ((len = fis.read(buf)) >= 0)
                {
                    zos.write(buf, 0, len);
                }
                zos.closeEntry();
                fis.close();


            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(LocalizationEngine.LE.str("cannot_open_file"), sourceFile) + "\n\n" + ex.Message, LocalizationEngine.LE.str("err"));
            }
        }
        /// <summary>
        /// Project folder without its trailing backslash during export. It is the root for ZipData
        /// and for the zip entry names.
        /// </summary>
        private string _currentPath = "";
        #region unified_export
        /// <summary>
        /// Rebuilds sourceNode's children under destNode. Sections, sub-sections and w:body are
        /// copied shallowly and walked recursively; w:p goes through
        /// ProcessParagraphTranslationWithTags and w:tbl through ProcessExportTable; everything
        /// else is deep-copied unchanged. Because each w:p advances iNodesCnt, the visiting order
        /// must match ProcessBody's order at import.
        /// </summary>
        private void ProcessExportContent(XmlNode destNode, XmlNode sourceNode, XmlDocument writerDoc)
        {
            _writerDoc = writerDoc;
            
            for (XmlNode n = sourceNode.FirstChild; n != null; n = n.NextSibling)
            {
                
                switch (n.Name)
                {
                    case "wx:sect":
                    case "wx:sub-section":
                        XmlNode nodeSect = writerDoc.ImportNode(n, false);
                        _destNode = destNode.AppendChild(nodeSect);
                        _sourceNode = n;
                        ProcessExportContent(_destNode, n, writerDoc);
                        continue;
                    case "w:body":

                        _destNode = destNode.AppendChild(writerDoc.ImportNode(n, false));
                        _sourceNode = n;
                        ProcessExportContent(_destNode, n, writerDoc);
                        continue;
                    case "w:p":
                        long parID;
                        string nodeText = GetParagraphText(n, out parID);

                        XmlNode newNode = writerDoc.ImportNode(n, false);
                        // iPicParCnt starts at this paragraph's own ID, and ProcessExportPics
                        // counts text-box paragraphs up from it. GetParagraphText has already
                        // moved iNodesCnt past those text-box paragraphs, so the next body
                        // paragraph receives the ID it had at import.
                        iPicParCnt = parID;
                        // The lookup key has the bookmark form used at import, for example "[12]".
                        ProcessParagraphTranslationWithTags("[" + parID.ToString() + "]", n, destNode.AppendChild(newNode), writerDoc, nodeText);
                        continue;
                    case "w:tbl":
                        XmlNode nTable = writerDoc.ImportNode(n, false);
                        _destNode = destNode.AppendChild(nTable);
                        _sourceNode = n;
                        ProcessExportTable(_destNode, n, writerDoc);
                        continue;
                    default:
                        XmlNode innr = writerDoc.ImportNode(n, true);
                        destNode.AppendChild(innr);
                        break;
                }
            }
        }
        /// <summary>
        /// Rebuilds a table. Each w:p found at any depth is translated; every other node is copied
        /// shallowly and walked again, so rows, cells, properties and nested tables are
        /// reconstructed node by node. At import, GetTableText reaches these paragraphs through
        /// w:tr, w:tc and nested w:tbl in the same order.
        /// </summary>
        private void ProcessExportTable(XmlNode destNode, XmlNode sourceNode, XmlDocument writerDoc)
        {

            for (XmlNode n = sourceNode.FirstChild; n != null; n = n.NextSibling)
            {
                switch (n.Name)
                {
                    case "w:p":
                        long parID;
                        string nodeText = GetParagraphText(n, out parID);

                        XmlNode newNode = writerDoc.ImportNode(n, false);
                        iPicParCnt = parID;
                        ProcessParagraphTranslationWithTags("[" + parID.ToString() + "]", n, destNode.AppendChild(newNode), writerDoc, nodeText);
                        break;
                    default:
                        XmlNode innrnode = writerDoc.ImportNode(n, false);
                        ProcessExportTable(destNode.AppendChild(innrnode), n, writerDoc);
                        break;
                }
            }
        }
        /// <summary>
        /// Rebuilds a run that holds a w:pict, descending shallowly through the shape and text-box
        /// elements until it reaches paragraphs and tables. Paragraphs found here are numbered
        /// iPicParCnt + 1, + 2 and so on, matching the numbers ProcessNode gave text-box paragraphs
        /// at import. Any exception shows its message and ends the walk of this run, keeping what
        /// was already appended.
        /// </summary>
        private void ProcessExportPics(XmlNode destNode, XmlNode sourceNode, XmlDocument writerDoc)
        {
            try
            {
                for (XmlNode n = sourceNode.FirstChild; n != null; n = n.NextSibling)
                {
                    switch (n.Name)
                    {
                       
                        case "w:p":
                            long parID;
                            long savedCnt = iNodesCnt;
                            string nodeText = GetParagraphText(n, out parID);
                            XmlNode newNode = writerDoc.ImportNode(n, false);
                            // GetParagraphText on the enclosing paragraph has already numbered
                            // this text-box paragraph, because ProcessNode reaches w:txbxContent
                            // and calls ProcessBody. The counter is therefore restored, and the ID
                            // is taken in order after the enclosing paragraph's ID.
                            iNodesCnt = savedCnt;
                            parID = ++iPicParCnt;
                            ProcessParagraphTranslationWithTags("[" + parID.ToString() + "]", n, destNode.AppendChild(newNode), writerDoc, nodeText);
                            break;
                        case "w:tbl":
                            XmlNode newNodeT = writerDoc.ImportNode(n, false);
                            ProcessExportTable(destNode.AppendChild(newNodeT), n, writerDoc);
                            break;
                        default:
                            ProcessExportPics(destNode.AppendChild(writerDoc.ImportNode(n, false)), n, writerDoc);
                            break;
                    }
                }
            }
            catch(System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Writes one translated paragraph. parNode is the source w:p, dest_parNode is an empty
        /// shallow copy already attached to the output, and paragraph is the "[n]" key. The
        /// translation rows are joined and split into segments by {k}...{/k} markers, and each
        /// segment is written into a copy of source run k, so the run keeps its formatting.
        /// </summary>
        private void ProcessParagraphTranslationWithTags(string paragraph, XmlNode parNode, XmlNode dest_parNode, XmlDocument writerDoc, string originalParagraphText)
        {
            bool isPic = false;
            bool containsText = false;
            // The paragraph is parsed a second time only to test which direct runs hold a picture
            // and which hold w:t text.
            Chilkat.Xml x = new Chilkat.Xml();
            x.LoadXml(parNode.OuterXml);
            if (x.HasChildWithTag("w:r"))
            {
                for (Chilkat.Xml cur = x.FirstChild(); cur != null; cur = cur.NextSibling())
                {
                    if(cur.HasChildWithTag("w:pict"))
                    {
                        isPic = true;
                    }
                    if(cur.HasChildWithTag("w:t"))
                    {
                        containsText = true;
                    }
                }
                // A paragraph whose runs have a picture but no w:t is not looked up. Its runs are
                // rebuilt by ProcessExportPics so that text boxes inside them are still
                // translated, and the progress bar does not advance.
                if(isPic && !containsText)
                {
                    for (XmlNode n = parNode.FirstChild; n != null; n = n.NextSibling)
                    {
                        if (n.Name != "w:r")
                        {
                            dest_parNode.AppendChild(writerDoc.ImportNode(n, true));
                        }
                        else
                        {
                            ProcessExportPics(dest_parNode.AppendChild(writerDoc.ImportNode(n, false)), n, writerDoc);

                        }
                    }
                    return;
                }
            }
            DataTable dtTrans = CommonPlugin.myMTForm.GetParagraphTranslation(paragraph);
            // When the key has no stored translation, the paragraph is copied unchanged and
            // progress does not advance.
            if (dtTrans.Rows.Count == 0)
            {
                foreach (XmlNode n in parNode.ChildNodes)
                {
                    dest_parNode.AppendChild(writerDoc.ImportNode(n, true));
                }
                return;
            }
            string sectionText = "";
            // The column's XML is parsed below only to count its w:r and w:hyperlink children. If
            // reading the column throws, isOldFormat is set and the column is not read again on
            // this instance.
            if (!isOldFormat)
            {
                try
                {
                    sectionText = dtTrans.Rows[0]["section_paragraph_XML"].ToString();
                }
                catch
                {
                    isOldFormat = true;
                }
            }

            string translatedText = "";

            // Each row is prefixed with a space, so the joined text begins with one; the rows "Hi"
            // and "there" give " Hi there".
            for (int i = 0; i < dtTrans.Rows.Count; i++)
            {
                translatedText += " " + dtTrans.Rows[i]["section_translated"].ToString();
            }
            Xml secsXml = new Xml();
            int maxTags = 0;
            if (sectionText.Trim() != "")
            {
                secsXml.LoadXml(sectionText);
                // maxTags limits the marker numbers that NextSegment searches for. With 0, as for
                // old-format rows or empty XML, no marker is recognised and the whole translation
                // becomes a single segment for run 0.
                maxTags = secsXml.NumChildrenHavingTag("w:r") + secsXml.NumChildrenHavingTag("w:hyperlink");
            }
            int start = 0;
            int foundTag = 0;
            List<int> tags = new List<int>();
            List<string> text = new List<string>();
            // Example with maxTags 2 and the text " A{1}B{/1}C": the segments are " A" (tag 0),
            // "B" (tag 1) and "C" (tag 0), so copies of run 0, run 1 and again run 0 are appended
            // in that order.
            while (start < translatedText.Length)
            {
                string t = NextSegment(translatedText, ref start, ref foundTag, maxTags);
                if (foundTag >= 0)
                {
                    tags.Add(foundTag);
                    text.Add(t);
                }
            }
            bool containsObj = false;
            List<XmlNode> nodes = new List<XmlNode>();
            // Runs and hyperlinks with a direct w:pict child are rebuilt at once by
            // ProcessExportPics, so they come before the translated text runs in the output. The
            // remaining runs are collected in nodes, indexed by marker number.
            foreach (XmlNode n in parNode.ChildNodes)
            {
                if (n.Name == "w:r" || n.Name=="w:hyperlink")
                {
                    for(XmlNode nn=n.FirstChild;nn!=null;nn=nn.NextSibling)
                    {
                        if (nn.Name == "w:pict")
                        {
                            containsObj = true;
                            break;
                        }
                    }
                    if(containsObj)
                    {
                        ProcessExportPics(dest_parNode.AppendChild(writerDoc.ImportNode(n, false)), n, writerDoc);
                        containsObj = false;
                    }
                    else
                    {
                        nodes.Add(n);
                    }
                }
            }
            
            // Non-run children are copied whole; w:pPr is prepended so the paragraph properties
            // stay first even after the picture runs appended above.
            for (XmlNode n = parNode.FirstChild; n != null; n = n.NextSibling)
            {
                if (n.Name != "w:r" && n.Name != "w:hyperlink")
                {
                    if (n.Name == "w:pPr")
                        dest_parNode.PrependChild(writerDoc.ImportNode(n, true));
                    else
                        dest_parNode.AppendChild(writerDoc.ImportNode(n, true));
                }
            }
            // When the translation is blank, the source text runs are copied, and the progress bar
            // is still advanced.
            if (translatedText.Trim() == "")
            {
                foreach (XmlNode n in nodes)
                {
                    dest_parNode.AppendChild(writerDoc.ImportNode(n, true));
                }
                ShowMessage(String.Format(LocalizationEngine.LE.str("exported_pars"), iNodesCnt.ToString()));
                UpdateProgress();
                return;

            }
            int idTag = 0;
            XmlNode curNode;
            int j;
            // For each segment, the run named by its marker is deep-copied, its first w:t gets the
            // segment text, and the copy is appended. For a hyperlink, the text goes into the
            // first w:t of its first w:r. Runs that no marker names are left out, and a copied run
            // without w:t keeps its own content.
            for (int i = 0; i < tags.Count && nodes.Count > 0; i++)
            {
                idTag = tags[i];
                j = i;
                // A marker beyond the available runs falls back to the marker of an earlier
                // segment. With 2 runs and tags [0, 5], segment 1 checks tags[1] = 5, then tags[0]
                // = 0, and uses run 0.
                while(idTag>nodes.Count-1)
                {
                    idTag = tags[j];
                    j--;
                }
                curNode = nodes[idTag];
                XmlNode n1 = writerDoc.ImportNode(curNode, true);
                if (n1.Name == "w:hyperlink")
                {
                    for (XmlNode nn = n1.FirstChild; nn != null; nn = nn.NextSibling)
                    {
                        if (nn.Name == "w:r")
                        {
                            for (int k = 0; k < nn.ChildNodes.Count; k++)
                            {
                                if (nn.ChildNodes[k].Name == "w:t")
                                {
                                    nn.ChildNodes[k].InnerText = text[i];
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                else
                {
                    for (int k = 0; k < n1.ChildNodes.Count; k++)
                    {
                        if (n1.ChildNodes[k].Name == "w:t")
                        {
                            n1.ChildNodes[k].InnerText = text[i];
                            break;
                        }
                    }
                }
                dest_parNode.AppendChild(n1);
            }
            // The status shows the current paragraph counter, not a count of exported paragraphs.
            ShowMessage(String.Format(LocalizationEngine.LE.str("exported_pars"), iNodesCnt.ToString()));
            UpdateProgress();
        }
        /// <summary>
        /// Only ever set to true here, after a translation row lacks the section_paragraph_XML
        /// column.
        /// </summary>
        bool isOldFormat = false;
        /// <summary>
        /// DEPRECATED!
        /// </summary>
        private void ProcessParagraphTranslation(string paragraph, XmlNode parNode, XmlNode dest_parNode, XmlDocument writerDoc, string originalParagraphText)
        {
            // Older export path. It copies each child shallowly; for the first w:t met under a
            // w:r, it inserts one copy per translation row carrying that row's text, and drops
            // later w:t elements in the same call. Other elements with children are walked
            // recursively, and each recursive call has its own ok flag and makes its own progress
            // step.
            DataTable dtTrans = CommonPlugin.myMTForm.GetParagraphTranslation(paragraph);
            bool ok = false;
            XmlNode curNode = parNode.FirstChild;
            int count = parNode.ChildNodes.Count;
            while (curNode != null)
            {

                XmlNode n = writerDoc.ImportNode(curNode, false);
                switch (curNode.Name)
                {
                    case "w:r":
                        for (XmlNode n1 = curNode.FirstChild; n1 != null; n1 = n1.NextSibling)
                        {
                            if (n1.Name != "w:t")
                            {
                                n.AppendChild(writerDoc.ImportNode(n1, true));
                            }
                            else if (!ok)
                            {
                                if (dtTrans.Rows.Count > 0)
                                {
                                    for (int j = 0; j < dtTrans.Rows.Count; j++)
                                    {
                                        XmlNode t = n.AppendChild(writerDoc.ImportNode(n1, true));
                                        string txt = dtTrans.Rows[j]["section_translated"].ToString();
                                        string alltxt = "";
                                        // Characters with codes up to 31, which include tabs and
                                        // line breaks, are removed and a space is appended, so
                                        // "a\tb" becomes "ab ". If only whitespace remains, the
                                        // copy keeps the source text.
                                        for (int i = 0; i < txt.Length; i++)
                                        {
                                            if (txt[i] > 31)
                                            {
                                                alltxt += txt[i];
                                            }
                                        }
                                        if (alltxt.Trim() != "")
                                        {
                                            t.InnerText = alltxt + " ";
                                        }
                                    }
                                    ok = true;
                                }
                                else
                                {

                                    n.AppendChild(writerDoc.ImportNode(n1, true));
                                }
                            }
                        }
                        break;
                    default:
                        if (curNode.ChildNodes.Count > 0)
                        {
                            ProcessParagraphTranslation(paragraph, curNode, n, writerDoc, originalParagraphText);
                        }
                        break;

                }
                curNode = curNode.NextSibling;
                dest_parNode.AppendChild(n);
            }
            ShowMessage(String.Format(LocalizationEngine.LE.str("exported_pars"), iNodesCnt.ToString()));
            UpdateProgress();
        }
        #endregion
        #region progress&messages
        /// <summary>
        /// Maximum of the progress bar during export.
        /// </summary>
        private int iSectionsForExport = 0;
        /// <summary>
        /// DoEvents lets the form repaint and handle pending input while the long loops run. It is
        /// called only when a label was supplied.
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
        }/// <summary>
         /// Start as marquee
         /// </summary>
        private void StartProgress1()
        {
            if (_progressBar != null)
            {
                _progressBar.Style = ProgressBarStyle.Marquee;
            }
        }
        /// <summary>
        /// Wraps to 0 when the bar is full, so extra steps do not exceed the maximum; with a
        /// maximum of 3, the values go 1, 2, 3, 1.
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
        /// Leaves the bar full and continuous after both import and export.
        /// </summary>
        private void StopProgress()
        {
            if (_progressBar != null)
            {
                _progressBar.Style = ProgressBarStyle.Continuous;
                _progressBar.Value = _progressBar.Maximum;
            }
        }

        #endregion

        /// <summary>
        /// Paragraph counter. GetParagraphText increments it before using it, so IDs start at 1;
        /// ExportFile resets it to 0 before walking the document.
        /// </summary>
        private long iNodesCnt = 0;
        /// <summary>
        /// Numbering for text-box paragraphs during export: it is set to the enclosing paragraph's
        /// ID and pre-incremented for each paragraph ProcessExportPics meets.
        /// </summary>
        private long iPicParCnt = 0;
        private bool inPar = false;
        private bool deleting = false;
        private XmlNode _destNode = null;
        private XmlNode _sourceNode = null;
        private XmlDocument _writerDoc = null;
        private bool _Exporting = false;
        private System.Windows.Forms.Label _statusLabel;
        private System.Windows.Forms.ProgressBar _progressBar;
        private string _FileName;

        /// <summary>
        /// Parses the main part and fills documentData. For .docx/.docm it reads word\document.xml
        /// and falls back to a footer or header root when no w:document element exists; a flat .xml
        /// file must have w:wordDocument\w:body. Afterwards, the extracted word\*.xml parts are
        /// copied into a fresh word_original folder, which ExportFile reads as its source.
        /// </summary>
        private void ProcessDocumentFiles()
        {
            documentData.Clear();
            if(!projectPath.EndsWith("\\"))
            {
                projectPath += "\\";
            }
            string fileNameForProcess = "";
            // Any other extension leaves the path empty, so the File.Exists check below reports a
            // read error and the import stops.
            switch (documentType)
            {
                case ".docx":case ".docm":
                    fileNameForProcess = projectPath + "word\\document.xml";
                    break;
                case ".xml":
                    fileNameForProcess = fileName;
                    break;
            }
            if (!File.Exists(fileNameForProcess))
            {
                MessageBox.Show(LocalizationEngine.LE.str("document_error_reading"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            //Создать файл проекта, если его нет
            Chilkat.Xml project = new Chilkat.Xml();
            // The language pair is fixed here and is written only into a newly created project
            // file.
            originalLanguage = "EN";
            translationLanguage = "RU";

            // An existing project file is kept as it is. A new one records the type (the extension
            // without its dot), the translator, the languages, and the paths of the .mt file
            // (document path plus ".mt") and of the copied document.
            if (!File.Exists(projectFile))
            {
                project.Tag = "project";
                project.AddAttribute("name", "GALVEVEL project file");
                project.AddAttribute("CreationDate", DateTime.Now.ToString());
                project.AddAttribute("type", documentType.Replace(".", ""));
                project.AddAttribute("translator", Translator);
                Chilkat.Xml langs = new Chilkat.Xml();
                langs.Tag = "languages";
                langs.AddAttribute("source", originalLanguage);

                langs.AddAttribute("destination", translationLanguage);

                project.AddChildTree(langs);
                Chilkat.Xml nFiles = new Chilkat.Xml();
                nFiles.Tag = "files";
                Chilkat.Xml memoryTranslationFile = new Chilkat.Xml();
                memoryTranslationFile.Tag = "memory_translation_file";
                memoryTranslationFile.AddAttribute("path", fileName + ".mt");
                nFiles.AddChildTree(memoryTranslationFile);
                Chilkat.Xml origFile = new Chilkat.Xml();
                origFile.Tag = "original_file";
                origFile.AddAttribute("path", fileName);
                nFiles.AddChildTree(origFile);
                project.AddChildTree(nFiles);
                project.SaveXml(projectFile);
            }

            try
            {

                XmlTextReader reader = new XmlTextReader(fileNameForProcess);
                // As in ExportFile, external references are not resolved.
                reader.XmlResolver = null;
                XmlDocument document = new XmlDocument();
                document.Load(reader);
                bool res = true;
                switch (documentType)
                {
                    case ".docx":case ".docm":
                        // The fallbacks run only when the document has no w:document element at
                        // all; a w:document without w:body still counts as success.
                        res =ProcessDocument(document, "w:document\\w:body");
                        if(!res)
                        {
                            res = ProcessDocument(document, "w:ftr");
                            if(!res)
                            {
                                res = ProcessDocument(document, "w:hdr");
                                if (!res)
                                {
                                    MessageBox.Show(LocalizationEngine.LE.str("wrong_format"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                        break;
                    case ".xml":
                        res = ProcessDocument(document, "w:wordDocument\\w:body");
                        if(!res)
                        {
                            MessageBox.Show(LocalizationEngine.LE.str("wrong_format"), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                }
                reader.Close();
                // The copies are made after parsing. word_original is deleted and recreated so
                // that it mirrors the current extraction, and only the top-level *.xml files of
                // word are copied.
                if(documentType==".docx" || documentType==".docm")
                {
                    if (Directory.Exists(projectPath + "word_original"))
                        Directory.Delete(projectPath + "word_original", true);
                    Directory.CreateDirectory(projectPath + "word_original");
                    string[] files = Directory.GetFiles(projectPath + "word", "*.xml");
                    for (int i = 0; i < files.Length; i++)
                    {
                        File.Copy(files[i], projectPath + "word_original\\" + Path.GetFileName(files[i]));
                    }
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(LocalizationEngine.LE.str("error_reading_file") + ex.Message, LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region DOCX FORMAT
        /// <summary>
        /// Takes the first element anywhere in the document whose qualified name equals the first
        /// backslash-separated segment. Returns false only when no such element exists. For
        /// "w:document\\w:body" it passes "w:body" on to ProcessRootPath; for a single segment such
        /// as "w:ftr", the element itself is walked as the body.
        /// </summary>
        private bool ProcessDocument(XmlDocument document, string root)
        {
            string[] roots = root.Split("\\".ToCharArray());
            XmlNodeList nodes = document.GetElementsByTagName(roots[0]);
            if (nodes.Count == 0)
                return false;
            XmlNode firstNode = nodes[0];
            if (roots.Length > 1)
            {
                string path = "";
                for (int i = 1; i < roots.Length; i++)
                {
                    if (path.Length == 0)
                    {
                        path += roots[i];
                    }
                    else
                    {
                        path += "\\" + roots[i];
                    }
                }
                ProcessRootPath(firstNode, path);
            }
            else
            {
                ProcessBody(firstNode);
            }
            return true;
        }
        /// <summary>
        /// With a single-segment path, which is what ProcessDocument passes for the roots used
        /// here, each direct child of node with that name is walked as a body.
        /// </summary>
        private void ProcessRootPath(XmlNode node, string path)
        {
            string[] pathArr = path.Split("\\".ToCharArray());
            XmlNode curNode = node.FirstChild;
            if (pathArr.Length > 1)
            {
                for (int i = 1; i < pathArr.Length; i++)
                {
                    if (path.Length == 0)
                    {
                        path += pathArr[i];
                    }
                    else
                    {
                        path += "\\" + pathArr[i];
                    }
                }
                while (curNode != null)
                {
                    if (curNode.Name == pathArr[0])
                    {
                        ProcessRootPath(curNode, path);
                    }
                    curNode = curNode.NextSibling;
                }
                return;
            }
            while (curNode != null)
            {
                if (curNode.Name == path)
                {
                    ProcessBody(curNode);
                }
                curNode = curNode.NextSibling;
            }
        }
        /// <summary>
        /// Collects paragraphs from one container in document order. Each w:p gets an ID through
        /// GetParagraphText, but only non-blank text is stored, so the stored IDs skip the numbers
        /// of blank paragraphs. Text-box paragraphs are stored from inside GetParagraphText, so
        /// they appear in documentData before their enclosing paragraph even though their IDs are
        /// higher.
        /// </summary>
        private void ProcessBody(XmlNode body)
        {
            XmlNode bodyPart = body.FirstChild;
            // Local count for the status message only; a nested call for a section or a text box
            // starts again at 0.
            int docParagraphs = 0;
            while (bodyPart != null)
            {
                if (bodyPart.Name == "w:p")
                {
                    long parID;
                    string nodeText = GetParagraphText(bodyPart, out parID);
                    if (nodeText.Trim() != "")
                    {
                        documentData.Add(nodeText);
                        documentDataBookmarks.Add("[" + parID.ToString() + "]");
                        paragraphsXML.Add(bodyPart.OuterXml);
                        docParagraphs++;
                        ShowMessage(String.Format(LocalizationEngine.LE.str("imported_pars"), docParagraphs.ToString()));
                    }

                }
                else if (bodyPart.Name == "w:tbl")
                {
                    // Table paragraphs are numbered inside GetTableText, and only the non-blank
                    // ones are stored.
                    List<NodeData> data = GetTableText(bodyPart);

                    for (int i = 0; i < data.Count; i++)
                    {
                        if (data[i].Data.Trim() != "")
                        {
                            documentData.Add(data[i].Data);
                            documentDataBookmarks.Add(data[i].Path);
                            paragraphsXML.Add(data[i].XML);
                            docParagraphs++;
                            ShowMessage(String.Format(LocalizationEngine.LE.str("imported_pars"), docParagraphs.ToString()));
                        }
                    }
                }
                else
                {
                    switch (bodyPart.Name)
                    {
                        case "wx:sect":
                            ProcessBody(bodyPart);
                            break;
                        case "wx:sub-section":
                            ProcessBody(bodyPart);
                            break;
                    }
                }
                // Keeps the window responsive; this runs for every child node, text paragraph or
                // not.
                System.Windows.Forms.Application.DoEvents();
                bodyPart = bodyPart.NextSibling;
            }
        }

        /// <summary>
        /// Returns each paragraph of the table's cells, blank ones included, as text, "[n]"
        /// bookmark and OuterXml, descending into tables nested in cells. Only w:p and w:tbl
        /// directly inside w:tc are looked at.
        /// </summary>
        private List<NodeData> GetTableText(XmlNode bodyPart)
        {
            List<NodeData> result = new List<NodeData>();

            XmlNode tr_node = bodyPart.FirstChild;
            while (tr_node != null)
            {


                if (tr_node.Name == "w:tr")
                {
                    for (XmlNode tc_node = tr_node.FirstChild; tc_node != null; tc_node = tc_node.NextSibling)
                    {
                        if (tc_node.Name == "w:tc")
                        {
                            for (XmlNode p_node = tc_node.FirstChild; p_node != null; p_node = p_node.NextSibling)
                            {
                                if (p_node.Name == "w:p")
                                {
                                    long parID;
                                    NodeData nd = new NodeData();
                                    nd.Data = GetParagraphText(p_node, out parID);
                                    nd.Path = "[" + parID.ToString() + "]";
                                    nd.XML = p_node.OuterXml;
                                    result.Add(nd);

                                }
                                else if (p_node.Name == "w:tbl")
                                {
                                    List<NodeData> nd = GetTableText(p_node);
                                    for (int i = 0; i < nd.Count; i++)
                                    {
                                        result.Add(nd[i]);
                                    }
                                }
                            }
                        }
                    }
                }
                tr_node = tr_node.NextSibling;
            }
            return result;
        }
        
        /// <summary>
        /// Numbers the paragraph and returns its plain text. The ID is taken before anything else,
        /// so even an empty w:p uses up a number. Text comes from each direct w:r and from the
        /// first w:r inside each w:hyperlink; other runs in a hyperlink are not read. Text boxes
        /// met on the way are numbered after this paragraph by ProcessNode's call into ProcessBody.
        /// </summary>
        private string GetParagraphText(XmlNode bodyPart, out long parID)
        {
            string result = "";
            iNodesCnt++;
            parID = iNodesCnt;
            XmlNode r_node = bodyPart.FirstChild;
            if (r_node == null)
            {
                return result;
            }
            int runsInPar = 0;
            while (r_node != null)
            {
                if (r_node.Name == "w:r")
                {
                    List<string> segments = ProcessNode(r_node);
                    string nodeText = "";
                    for (int i = 0; i < segments.Count; i++)
                    {
                        nodeText += segments[i];
                    }
                    result += nodeText;
                    runsInPar++;
                }
                else if(r_node.Name == "w:hyperlink")
                {
                    for (int i = 0; i < r_node.ChildNodes.Count; i++)
                    {
                        if (r_node.ChildNodes[i].Name == "w:r")
                        {
                            List<string> segments = ProcessNode(r_node.ChildNodes[i]);
                            string nodeText = "";
                            for (int j = 0; j < segments.Count; j++)
                            {
                                nodeText += segments[j];
                            }
                            result += nodeText;
                            runsInPar++;
                            // Only the first run of the hyperlink is read; export likewise writes
                            // only into the first run of a hyperlink.
                            break;
                        }
                    }
                }
                r_node = r_node.NextSibling;
            }
            return result;
        }
        #endregion
        #region xml_paragraph
        
        /// <summary>
        /// Flattens one run into text: w:tab becomes eight spaces and w:t adds its text. Picture,
        /// shape and text-box wrappers are descended only for a side effect: on reaching
        /// w:txbxContent, ProcessBody stores those paragraphs as separate entries, and their text
        /// is not part of this run's result. Returns a list with exactly one string.
        /// </summary>
        private List<string> ProcessNode(XmlNode node)
        {

            List<string> result = new List<string>();
            XmlNode curNode = node.FirstChild;
            string text = "";
            string tabStops = "        ";
            
            while (curNode != null)
            {
                switch (curNode.Name)
                {
                    case "w:tab":
                        text += tabStops;
                        break;
                    case "w:t":
                            text += curNode.InnerText;
                        break;
                    case "w:pict": case "v:shape": case "v:textbox":
                            ProcessNode(curNode);
                        break;
                    case "w:txbxContent":
                        ProcessBody(curNode);
                        break;
                }
                curNode = curNode.NextSibling;
            }
            result.Add(text);
            return result;
        }
        #endregion
        /// <summary>
        /// Reads the next piece of a translation from startSegment and moves startSegment past it.
        /// Text before the nearest opening marker {k}, with k below maxTags, comes back with
        /// foundTag 0. Otherwise the text between {k} and {/k}, or up to the end if {/k} is
        /// missing, comes back with foundTag k. A foundTag of -1 means nothing was left.
        /// </summary>
        private string NextSegment(string text, ref int startSegment, ref int foundTag, int maxTags)
        {
            if (startSegment >= text.Length)
            {
               foundTag = -1;
               return "";
            }
            int curTag=0;
            string curText = "";
            // minIndex starts at the text length, so when no marker is found, the rest of the text
            // becomes one plain segment.
            int minIndex = text.Length;
            int left=0;
            // Every marker number is searched from startSegment, and the one at the lowest
            // position wins.
            for (int tagID = 0; tagID < maxTags;tagID++)
            {
                int curIndex = text.IndexOf("{"+tagID.ToString()+"}",startSegment);
                if(curIndex>=0)
                {
                    if (curIndex <= minIndex)
                    {
                        minIndex = curIndex;
                        curTag = tagID;
                    }
                }
            }
            if (minIndex > startSegment)
            {
                curText = text.Substring(startSegment, minIndex - startSegment);
                startSegment = minIndex;
                foundTag = 0;
                    return curText;
            }
            else
            {
                // Skips "{", the digits and "}": for {12} at position 5, the content starts at 5 +
                // 2 + 2 = 9.
                minIndex = minIndex + 2 + curTag.ToString().Length;
                left = text.IndexOf("{/"+curTag.ToString()+"}", minIndex);
                foundTag = curTag;
                if (left == -1)
                {
                    left = text.Length;
                }
                curText = text.Substring(minIndex, left-minIndex);
                if(left<text.Length)
                {
                    // Skips "{/", the digits and "}": for {/1} at position 6, startSegment moves
                    // to 6 + 3 + 1 = 10.
                    left = left + 3 + curTag.ToString().Length;
                }
                startSegment = left;
            }
            return curText;
        }
        /// <summary>
        /// One table paragraph as collected by GetTableText: its text, its "[n]" bookmark and its
        /// source XML.
        /// </summary>
        private class NodeData
        {
            public string Data = "";
            public string Path = "";
            public string XML = "";
            
        }
    }
}
