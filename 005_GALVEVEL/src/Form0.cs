/*
 * Moves text between Word documents and a translation project. Import copies the document into the
 * project folder and unpacks a .docx or .docm package there; a Word XML file is read where it
 * lies. It writes an .mtprj project file if none exists and collects the plain text of each w:p
 * paragraph with a "[n]" bookmark numbering paragraphs in document order. Export walks the
 * paragraphs of the copy kept in word_original in the same order, fetches each bookmark's
 * translation from CommonPlugin.myMTForm, rebuilds the paragraph's runs and, for packages, zips
 * the folder into a ".translated" file. The paragraph counter iNodesCnt and the "/!spc!/" space
 * marker tie import and export together. FilterItem and FilterFileParams are plain holders for
 * filter settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using java.util.zip;
using Chilkat;
using CsZip;

using LocalizationEngine;

namespace GALVEVEL
{
	#region Context Filter Model
	/// <summary>
	/// Settings for one filter: text-valued Id, use_filter and compression, plus the file
	/// extensions it applies to and per-file tag parameters.
	/// </summary>
	public class FilterItem
	{
		private string _id = "";
 
		public string Id
		{
			get { return _id;}
			set { _id = value;}
		}

		private string _use_filter;
		public string use_filter
		{
			get { return _use_filter;}
			set { _use_filter = value;}
		}

		private string _compression = "";
		public string compression
		{
			get { return _compression;}
			set { _compression = value;}
		}

		public List<string> Files_extensions = new List<string>();
		public List<FilterFileParams> filterFileParams = new List<FilterFileParams>();
	}
	
	/// <summary>
	/// Per-file settings keyed by the name given to the constructor; Xml_tags and
	/// Xml_tags_descriptions are separate lists and nothing here keeps them the same length.
	/// </summary>
	public class FilterFileParams
	{
		private string file_name = "";
		public List<string> Xml_tags = new List<string>();
		public List<string> Xml_tags_descriptions = new List<string>();

		public FilterFileParams(string File_Name)
		{
			FileName = File_Name;
		}

		public string FileName
		{
			get { return file_name; }
			set { file_name = value; }
		}

		private bool nesting_tags;
		public bool Nesting_tags
		{
			get { return nesting_tags; }
			set { nesting_tags = value; }
		}
	}
	#endregion

	class Filter_docx_ext
	{
		private string _FileName ;
		/// <summary>
		/// Set to true by IsEntrySelected when the package holds a word/header or word/footer XML
		/// part.
		/// </summary>
		private bool hasColontituls = false;
		public string fileName
		{
			get { return _FileName ;}
			set { _FileName  = value ;}
		}

		public List<string> documentData = new List<string>();
		public List<string> documentDataBookmarks = new List<string>();

		public List<string> paragraphsXML = new List<string>();
		
		/// <summary>
		/// Always stored with a trailing backslash, so callers append relative names such as
		/// "word\\document.xml" directly; a null value throws at EndsWith.
		/// </summary>
		public string projectPath
		{
			get { return _ProjectPath;}
			set 
			{ 
				_ProjectPath = value; 
				if(!_ProjectPath.EndsWith("\\"))
				{
					_ProjectPath += "\\";
				}
			}
		}

		private bool _Exporting = false ;
		private string _ProjectPath ;
		/// <summary>
		/// The open package; replace it only through CurrentFile so the previous one gets closed.
		/// </summary>
		private java.util.zip.ZipFile m_CurrentFile;
		private string documentType="";
		private string originalLanguage="";
		private string translationLanguage="";
		private string projectFile="";
		public string Translator="";
		public string sourceLanguage="";
		public string targetLanguage="";

		private string _currentPath = "";
		private Label _statusLabel; 
		private ProgressBar _progressBar;

		/// <summary>
		/// Running paragraph number used to build "[n]" bookmarks. It counts every w:p, including
		/// empty ones, and is never reset, so import and export numbers match only when each walk
		/// starts from the same value over the same paragraph sequence.
		/// </summary>
		private long iNodesCnt = 0;
		/// <summary>
		/// Export mode set by ExportFile; "draft" fills untranslated sections with their original
		/// text.
		/// </summary>
		private string formation = "";
		#region private class NodeData
		private class NodeData
		{
			public string XML = "";
			public string Path = "";
			public string Data = "";
		}
		#endregion private class NodeData

		#region Public Methods

		/// <summary>
		/// initialize filter for exporting documents
		/// </summary>
		/// <param name="file_name">original document</param>
		/// <param name="project_path">project directory path</param>
		public Filter_docx_ext(string file_name, string project_path)
		{
			fileName = file_name;
			projectPath = project_path;
			documentType = Path.GetExtension(fileName);
		}

		/// <summary>
		/// initialize filter for importing documents
		/// </summary>
		/// <param name="file_name">original document</param>
		/// <param name="project_path">project directory path</param>
		/// <param name="statusLabel">used to display processing status</param>
		/// <param name="progressBar">progress bar - used to disaplay process progress</param>
		public Filter_docx_ext(string file_name, string project_path, Label statusLabel, ProgressBar progressBar) 
		{
			fileName = file_name;
			projectPath = project_path;
			_statusLabel = statusLabel;
			_progressBar = progressBar;
			documentType = Path.GetExtension(fileName);
		}

		/// <summary>
		/// Entry filter passed to ZipUtils.ExtractZipFile. An entry is rejected when its name
		/// resolves outside the project folder; every other entry is accepted, and header or footer
		/// parts also set hasColontituls.
		/// </summary>
		private bool IsEntrySelected(java.util.zip.ZipEntry e)
		{
			bool res = false;

			string myPath = e.getName();
			res = IsInsideProjectPath(myPath);
			if (!res)
			{
				return false;
			}
			if (( myPath.Contains("word/header") && myPath.Contains(".xml")) || (myPath.Contains("word/footer") && myPath.Contains(".xml")))
			{
				hasColontituls = true;
				res = true;
			}
			return res;
		}

		/// <summary>
		/// Turns the zip name's forward slashes into backslashes, resolves it against projectPath
		/// and checks that the full path still begins with the full project path; any path
		/// exception counts as outside. Example: "word/../../a.xml" under C:\p\ resolves to
		/// C:\a.xml and is rejected.
		/// </summary>
		private bool IsInsideProjectPath(string entryName)
		{
			try
			{
				string basePath = Path.GetFullPath(projectPath);
				string target = Path.GetFullPath(Path.Combine(projectPath, entryName.Replace('/', '\\')));
				return target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// method execute import of the document
		/// </summary>
		/// <returns>return list of strings from the source document</returns>
		public List<string> ImportFile()
		{
			_Exporting = false;
			StartProgress1();
			
			if(!Directory.Exists(projectPath))
			{
				Directory.CreateDirectory(projectPath);
			}

			// Copies the document into the project directory, overwriting an earlier copy of that
			// name. From here on fileName points to the copy.
			CommonPlugin.CopyIntoFolder(fileName, projectPath);
			fileName = projectPath + Path.GetFileName(fileName);

			// The project file is named after the copy, e.g. C:\p\a.docx gives C:\p\a.docx.mtprj.
			projectFile = projectPath + Path.GetFileName(fileName) + ".mtprj";

			// Only packages are unpacked; a .xml document is read in place by
			// ProcessDocumentFiles.
			if (documentType == ".docx" || documentType == ".docm")
			{
				CurrentFile = new java.util.zip.ZipFile(fileName);
				ShowMessage(LE.str("document_openning"));
				ZipUtils.ExtractZipFile(CurrentFile, projectPath, new FilterEntryMethod(IsEntrySelected));
			
			}
			
			ProcessDocumentFiles();
			
			StopProgress();
			return documentData;
		}

		/// <summary>
		/// If some of main files not available it will not be exported
		/// </summary>
		/// <param name="Formation">export mode; "draft" keeps the original text of untranslated sections</param>
		public void ExportFile(string Formation)
		{
			formation = Formation;
			_Exporting = true;
			// _currentPath keeps the project root, used later as the zip base and working
			// directory.
			_currentPath = projectPath;


			if (!projectPath.EndsWith("\\")) projectPath = projectPath + "\\";
			


			string exported_file = "";
			string original_path = "";

			if (documentType == ".docx" || documentType == ".docm")
			{
				exported_file = projectPath + "word\\document.xml";
				original_path = projectPath + "word_original\\document.xml";
				
			}
			else
			{
				// For a Word XML document the source is the document itself and the output goes
				// beside it as name.translated.xml.
				exported_file = fileName + ".translated.xml";
				original_path = fileName;
			}

			if (File.Exists(exported_file))
			{
				File.Delete(exported_file);
			}

			if(!System.IO.File.Exists(original_path))
			{
				MessageBox.Show(LE.str("file_missing")+" "+original_path);
				return;
			}

			// Reads the untouched copy kept by import and writes the translated paragraphs over
			// word\document.xml, so the package folder now holds the translated part.
			ProcessExport(original_path, exported_file);

			StopProgress();

			string exporting_result = "";

			if (documentType == ".docx" || documentType == ".docm")
			{
				ShowMessage(LE.str("file_packing"));
				// Output sits beside the document, e.g. a.docx becomes a.docx.translated.docx.
				exporting_result = fileName + ".translated" + Path.GetExtension(fileName);
				if (File.Exists(exporting_result))
				{
					try
					{
						File.Delete(exporting_result);
					}
					catch
					{
						MessageBox.Show(string.Format(LE.str("export_file_error_1"),exporting_result), LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}

				// The trailing backslash is cut so the Substring below removes exactly the root
				// plus one separator. Example: root C:\p and file C:\p\word\document.xml give
				// word\document.xml.
				if (_currentPath.EndsWith("\\")) _currentPath = _currentPath.Substring(0, _currentPath.Length - 1);
				Directory.SetCurrentDirectory(_currentPath);

				java.io.FileOutputStream fos = new java.io.FileOutputStream(exporting_result);
				java.util.zip.ZipOutputStream zip = new java.util.zip.ZipOutputStream(fos);
  
				// [Content_Types].xml lies in the root folder, which GetAllFiles does not list, so
				// it is added explicitly and as the first entry.
				string fileToZip = "[Content_Types].xml";
				ZipData(fos, zip, fileToZip);

				// Zip other files
				List<string> fileNamesToRepack = GetAllFiles(_currentPath);
				for (int i = 0; i < fileNamesToRepack.Count; i++)
				{
					fileToZip = fileNamesToRepack[i].Substring(_currentPath.Length + 1);
					// The word_original backup and anything whose relative name starts with
					// "index" stay out of the package; files directly in the root, such as the
					// copied document and the project file, are never listed.
					if (!(fileToZip.StartsWith("word_original") || fileToZip.StartsWith("index"))) 
						ZipData(fos, zip, fileToZip);
				}
  
				// The zip stream is closed before the file stream it writes into.
				zip.close();
				fos.close();
  
			} else
			{ 
				exporting_result = exported_file;
			}

			// On Yes the result path is handed to Process.Start.
			if (MessageBox.Show(LE.str("export_done_open"), LE.str("mess"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
			{
				Process viewer = new Process();
				ProcessStartInfo psiViewer = new ProcessStartInfo(exporting_result);
				viewer.StartInfo = psiViewer;
				viewer.Start();
				
			}
		}
		#endregion Public Methods

		#region Private Methods
		/// <summary>
		/// move the translation to original file
		/// </summary>
		/// <param name="xmlDoc_original">original document</param>
		/// <param name="xmlDoc_final">final result document</param>
		private void ProcessExport(string xmlDoc_original, string xmlDoc_final)
		{
			// Loads the source XML, rewrites every w:p through ProcessExportParagraph, then
			// serializes and writes the whole document once.
			Chilkat.Xml xDoc = new Chilkat.Xml();
			
			xDoc.LoadXmlFile(xmlDoc_original);

			StartProgress(500);
			// SearchForTag from the root finds the first w:p, and from the current paragraph the
			// next one, mirroring the import walk so bookmark numbers line up.
			Chilkat.Xml wp = xDoc.SearchForTag(xDoc, "w:p");

			while (wp != null)
			{
				ProcessExportParagraph(ref wp, "[" + iNodesCnt.ToString() + "]");
				// Each rewritten paragraph's XML is also echoed to the console.
				System.Console.WriteLine(wp.GetXml());
				wp = xDoc.SearchForTag(wp, "w:p");
				ShowMessage(string.Format(LE.str("exported_pars"), iNodesCnt.ToString()));
				UpdateProgress();
				iNodesCnt++;
			}

			// For Word XML output the serialized mso-application line gets its leading "?" back as
			// a processing instruction; both branches then turn the "/!spc!/" markers back into
			// spaces.
			if(documentType.ToLower() == ".xml")
			{
				string s = xDoc.GetXml().Replace("<mso-application progid=\"Word.Document\"?>", "<?mso-application progid=\"Word.Document\"?>");
				s = CommonPlugin.ReplaceEx(s, "/!spc!/", " ");
				File.WriteAllText(xmlDoc_final, s);
			} else
			{
				string s = CommonPlugin.ReplaceEx(xDoc.GetXml(), "/!spc!/", " ");
				File.WriteAllText(xmlDoc_final, s);
			}
		}

		/// <summary>
		/// replaces the text runs of a paragraph with its translation
		/// </summary>
		/// <param name="wp">paragraph node</param>
		/// <param name="paragraph">paragraph bookmark</param>
		private void ProcessExportParagraph(ref Chilkat.Xml wp, string paragraph)
		{
			// Sections stored for this bookmark; with none, the paragraph is left unchanged.
			DataTable dtTranslation = CommonPlugin.myMTForm.GetParagraphTranslation(paragraph);
			if(dtTranslation.Rows.Count == 0) return;
			string pTranslation = "";
			// Sections are joined with single spaces in row order; an untranslated section is
			// dropped unless formation is "draft". Example: rows (translated "Hallo") and
			// (translated "", original "World") give "Hallo", or "Hallo World" in draft.
			for (int i=0; i<dtTranslation.Rows.Count; i++)
			{
				if(dtTranslation.Rows[i]["section_translated"].ToString().Trim() != "")
				{
					pTranslation = pTranslation + " " +dtTranslation.Rows[i]["section_translated"].ToString();
				}
				else
				{
					if(formation == "draft")
					{
						pTranslation = pTranslation + " " +dtTranslation.Rows[i]["section_original"].ToString();
					}
				}
			}
			pTranslation = pTranslation.Replace("\r\n", "").Trim();
			int maxTags = 0;

			// maxTags counts direct run, hyperlink, hlink and fldSimple children, not smartTags;
			// it bounds the "{i}" markers NextSegment looks for, so a marker numbered maxTags or
			// higher stays in the text.
			maxTags = wp.NumChildrenHavingTag("w:r");
			maxTags = maxTags + wp.NumChildrenHavingTag("w:hyperlink") 
				+ wp.NumChildrenHavingTag("w:hlink") 
				+ wp.NumChildrenHavingTag("w:fldSimple");

			int j = 0 , st = 0;
			List<int> segmentTags = new List<int>();
			List<string> segmentTexts = new List<string>();
			
			// Разбивка перевода по сегментам - каждый сегмент содежит информацию о целевом тэге ({0}, {1} и тд)
			while(j < pTranslation.Length)
			{
				string segment = NextSegment(pTranslation, ref j, ref st, maxTags);
				// Empty segments such as "{0}{/0}" are dropped; st is not negative here because
				// the loop stops before NextSegment reaches the end.
				if(st >= 0 && segment != "")
				{
					segmentTags.Add(st);
					// Spaces are written as "/!spc!/" when the text is set below and turn back into
					// spaces only after GetXml in ProcessExport. Both places must use the same marker.
					segmentTexts.Add(segment);
				}
			}

			// runNodes holds the run-like children in order, so a segment's tag number indexes the
			// run whose formatting it takes; defRunNum is the first of them carrying a w:t and
			// serves as fallback, staying 0 if none does.
			List<Chilkat.Xml> runNodes = new List<Chilkat.Xml>();
			List<Chilkat.Xml> notRunNodes = new List<Chilkat.Xml>();
			Chilkat.Xml runNode = wp.FirstChild();

			int order = 0;
			bool runSearch = false;
			int defRunNum = 0;

			for( ; runNode != null; runNode = runNode.NextSibling())
			{
				if ( runNode.Tag == "w:r" || runNode.Tag == "w:hyperlink" || runNode.Tag == "w:hlink" || runNode.Tag == "w:fldSimple" || 
					runNode.Tag == "w:smartTag")
				{
					runNodes.Add(runNode);
					if(!runSearch)
					{
						if((runNode.Tag=="w:r" && runNode.HasChildWithTag("w:t"))
							|| ((runNode.Tag == "w:hyperlink" || runNode.Tag == "w:hlink" || runNode.Tag == "w:fldSimple" || runNode.Tag == "w:smartTag") 
								&& runNode.FindChild("w:r") != null && runNode.FindChild("w:r").HasChildWithTag("w:t")))
						{
							defRunNum = order;
							runSearch = true;
						}
					}
					order++;
				}
				else
				{
					notRunNodes.Add(runNode);
				}
			}

			// Scratch w:p that receives the rebuilt children in original order before they replace
			// wp's children.
			Chilkat.Xml newRunNode = new Chilkat.Xml();
			newRunNode.Tag = "w:p";
			
			List<int> usedRuns = new List<int>();

			Chilkat.Xml newRun = wp.FirstChild();

			int segmentTagsCount = 0;

			// Walks the original children once; each text-bearing run-like child takes the next
			// segment, so the output keeps the input's number of runs and segments still left when
			// the children run out are not written.
			while(newRun != null)
			{
				if (newRun.Tag != "w:r" && newRun.Tag != "w:hyperlink" && newRun.Tag != "w:hlink" && newRun.Tag != "w:fldSimple" 
					&& newRun.Tag != "w:smartTag")
				{
					// Non-run children such as paragraph properties are copied unchanged as fresh
					// nodes parsed from their XML, so the walk over wp's own children, which
					// follows NextSibling, never hands those nodes to another tree.
					Chilkat.Xml tmpNewRun = new Chilkat.Xml();
					tmpNewRun.LoadXml(newRun.GetXml());
					newRunNode.AddChildTree(tmpNewRun);
					newRun = newRun.NextSibling();
				}
				else if(newRun.Tag == "w:r" && !newRun.HasChildWithTag("w:t"))
				{
					// A run without text, such as a tab or break, keeps its place; a
					// whitespace-only segment waiting at this point is skipped along with it.
					if(segmentTagsCount < segmentTexts.Count)
					{
						if(segmentTexts[segmentTagsCount].Trim() == "")
						{
							segmentTagsCount++;
						}
					}
					Chilkat.Xml tmpNewRun = new Chilkat.Xml();
					tmpNewRun.LoadXml(newRun.GetXml());
					newRunNode.AddChildTree(tmpNewRun);
					newRun = newRun.NextSibling();
				}
				else if(segmentTagsCount >= segmentTexts.Count)
				{
					// Once segments are used up, remaining text runs are kept with their text
					// emptied, so original wording does not survive among the translation.
					if(newRun.Tag=="w:r" && newRun.HasChildWithTag("w:t"))
					{
						newRun.FindChild("w:t").Content = "";
					}
					else if(newRun.Tag == "w:hyperlink" || newRun.Tag == "w:hlink" || newRun.Tag == "w:fldSimple")
					{
						if(newRun.FindChild("w:r") != null && newRun.FindChild("w:r").HasChildWithTag("w:t"))
						{
							newRun.FindChild("w:r").FindChild("w:t").Content = "";
						}
					}
					else if(newRun.Tag == "w:smartTag")
					{
						if(newRun.HasChildWithTag("w:r"))
						{
							newRun.FindChild("w:r").FindChild("w:t").Content = "";
						}
						else if(newRun.HasChildWithTag("w:smartTag"))
						{
							newRun.FindChild("w:smartTag").FindChild("w:r").FindChild("w:t").Content = "";
						}
					}
					Chilkat.Xml tmpNewRun = new Chilkat.Xml();
					tmpNewRun.LoadXml(newRun.GetXml());
					newRunNode.AddChildTree(tmpNewRun);
					newRun = newRun.NextSibling();
				}
				else
				{
					// Tag numbers above order fall back to defRunNum; a non-blank segment aimed at
					// a run with no w:t also goes to defRunNum, since that run has nowhere to hold
					// text.
					int foundTagIndex = segmentTags[segmentTagsCount];

					if(foundTagIndex > order) foundTagIndex = defRunNum;

					if(segmentTexts[segmentTagsCount].Trim() != "")
					{
						if((runNodes[foundTagIndex].Tag=="w:r" && !runNodes[foundTagIndex].HasChildWithTag("w:t"))
							|| ((runNodes[foundTagIndex].Tag == "w:hyperlink" || runNodes[foundTagIndex].Tag == "w:hlink" || runNodes[foundTagIndex].Tag == "w:fldSimple" || runNodes[foundTagIndex].Tag == "w:smartTag") 
							&& !runNodes[foundTagIndex].FindChild("w:r").HasChildWithTag("w:t")))
						{
							foundTagIndex = defRunNum;
						}
					}

					// The segment goes into a copy of the run its tag names, not of the child at
					// this position. Example: "{1}b{/1}{0}a{/0}" writes "b" styled like run 1
					// first, then "a" styled like run 0.
					Chilkat.Xml tmpNewRun = new Chilkat.Xml();
					tmpNewRun.LoadXml(runNodes[foundTagIndex].GetXml());
					
					if(((tmpNewRun.Tag != "w:r" || tmpNewRun.HasChildWithTag("w:t"))
						&& ((tmpNewRun.Tag != "w:hyperlink" && tmpNewRun.Tag != "w:hlink" && tmpNewRun.Tag != "w:fldSimple") 
						|| tmpNewRun.FindChild("w:r").HasChildWithTag("w:t"))) 
						|| segmentTexts[segmentTagsCount].Trim() != "")
					{
						// If the chosen copy still has no text but the segment does, the default
						// run's XML is loaded instead and no segment text is set on it.
						if(((tmpNewRun.Tag=="w:r" && !tmpNewRun.HasChildWithTag("w:t")) 
							|| ((tmpNewRun.Tag == "w:hyperlink" || tmpNewRun.Tag == "w:hlink" || tmpNewRun.Tag == "w:fldSimple") 
							&& !tmpNewRun.FindChild("w:r").HasChildWithTag("w:t")))
							&& segmentTexts[segmentTagsCount].Trim() != "")
						{
							tmpNewRun.LoadXml(runNodes[defRunNum].GetXml());
						}
						else
						{
							string translation = CommonPlugin.ReplaceEx(segmentTexts[segmentTagsCount]," ","/!spc!/");
							if(tmpNewRun.Tag=="w:r")
							{
								// xml:space="preserve" makes Word keep the segment's leading and
								// trailing spaces; smartTag copies do not get it.
								if(!tmpNewRun.FindChild("w:t").HasAttribute("xml:space"))
								{
									tmpNewRun.FindChild("w:t").AddAttribute("xml:space", "preserve");
								}
								tmpNewRun.FindChild("w:t").Content = translation;
							}
							else if(tmpNewRun.Tag == "w:hyperlink" || tmpNewRun.Tag == "w:hlink" || tmpNewRun.Tag == "w:fldSimple")
							{
								if(!tmpNewRun.FindChild("w:r").FindChild("w:t").HasAttribute("xml:space"))
								{
									tmpNewRun.FindChild("w:r").FindChild("w:t").AddAttribute("xml:space", "preserve");
								}
								tmpNewRun.FindChild("w:r").FindChild("w:t").Content = translation;
							}
							else if(tmpNewRun.Tag == "w:smartTag")
							{
								if(tmpNewRun.HasChildWithTag("w:r"))
								{
									tmpNewRun.FindChild("w:r").FindChild("w:t").Content = translation;
								}
								else if(tmpNewRun.HasChildWithTag("w:smartTag"))
								{
									tmpNewRun.FindChild("w:smartTag").FindChild("w:r").FindChild("w:t").Content = translation;
								}
							}
						}
					}

					
					newRunNode.AddChildTree(tmpNewRun);

					if(!usedRuns.Contains(foundTagIndex))
					{
						usedRuns.Add(foundTagIndex);
					}
				
					newRun = newRun.NextSibling();

					segmentTagsCount++;
				}
			}

			
			// The rebuilt children replace wp's children in place, which is what ProcessExport
			// later serializes.
			wp.RemoveAllChildren();

			newRun = newRunNode.FirstChild();
			for( ; newRun != null; newRun = newRun.NextSibling())
			{
				Chilkat.Xml tmpNewRun = new Chilkat.Xml();
				tmpNewRun.LoadXml(newRun.GetXml());
				wp.AddChildTree(tmpNewRun);
			}
		}

		/// <summary>
		/// Returns the next piece of text and its tag number, moving startSegment past it. Text
		/// before the nearest "{i}" marker with i below maxTags, or the rest when none follows,
		/// comes back with tag 0; text at a marker comes back without "{i}" and its "{/i}", running
		/// to the end if the closing marker is missing. Example: "Hi {1}there{/1}" yields "Hi "
		/// with tag 0 and start 3, then "there" with tag 1 and start 15.
		/// </summary>
		private string NextSegment(string text, ref int startSegment, ref int foundTag, int maxTags)
		{
			if(startSegment >= text.Length)
			{
				foundTag = -1;
				return "";
			}
			
			int startTag = 0;
			string result;
			int t = text.Length;
			int endSegment;

			for(int i = 0; i < maxTags; i++)
			{
				int f = text.IndexOf("{" + i.ToString() + "}", startSegment);
				if(f >= 0 && f <= t)
				{
					t = f;
					startTag = i;
				}
			}

			if(t > startSegment)
			{
				result = text.Substring(startSegment, t - startSegment);
				startSegment = t;
				foundTag = 0;
			}
			else
			{
				// Skips "{", the digits and "}", which is 2 plus the digit count.
				t = t + 2 + startTag.ToString().Length;
				endSegment = text.IndexOf("{/" + startTag.ToString() + "}", t);
				foundTag = startTag;
				if(endSegment == -1)
				{
					endSegment = text.Length;
				}

				result = text.Substring(t, endSegment - t);

				if(endSegment < text.Length)
				{
					// Skips "{/", the digits and "}", which is 3 plus the digit count.
					endSegment = endSegment + 3 + startTag.ToString().Length;
				}

				startSegment = endSegment;
			}
			return result;
		}

		/// <summary>
		/// Recursively lists the files of every subfolder at any depth, each folder's own files
		/// before those of its subfolders; files directly in currentPath are not included.
		/// </summary>
		private List<string> GetAllFiles(string currentPath)
		{
			List<string> result = new List<string>();

			string[] SubDirs = Directory.GetDirectories(currentPath);
			for (int i = 0; i < SubDirs.Length; i++)
			{
				string[] Files = Directory.GetFiles(SubDirs[i]);
				for (int j = 0; j < Files.Length; j++)
				{
					result.Add(Files[j]);
				}

				List<string> otherDirFiles = GetAllFiles(SubDirs[i]);
				for (int k = 0; k < otherDirFiles.Count; k++)
				{
					result.Add(otherDirFiles[k]);
				}
			}
			return result;
		}

		/// <summary>
		/// Adds one file as an entry named by its root-relative path with forward slashes, copying
		/// it in 1024-byte blocks until read returns -1 at end of stream. A failure is shown in a
		/// message box and packing goes on with the next file.
		/// </summary>
		private void ZipData(java.io.FileOutputStream fos, java.util.zip.ZipOutputStream zos, string sourceFile)
		{
			try
			{
				Directory.SetCurrentDirectory(_currentPath);
				java.io.FileInputStream fis = new java.io.FileInputStream(_currentPath + "\\" + sourceFile);

				// begin writing a new ZIP entry, positions the stream to the start of the entry data
				java.util.zip.ZipEntry ze = new java.util.zip.ZipEntry(sourceFile.Replace('\\', '/'));
				zos.putNextEntry(ze);
  
				// transfer bytes from the file to the ZIP file
				sbyte[] buffer = new sbyte[1024];
				int len;
				while((len = fis.read(buffer)) >= 0)
				{
					zos.write(buffer, 0, len);
				}
  
				// complete the entry
				zos.closeEntry();
				fis.close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format(LE.str("cannot_open_file"), sourceFile) + "\n\n" + ex.Message, LE.str("err"));
			}
		}

		/// <summary>
		/// Shows the status of progress
		/// </summary>
		/// <param name="msg">status message</param>
		private void ShowMessage(string msg)
		{
			// DoEvents lets the form process pending messages so the new text shows during the
			// long loops.
			if(_statusLabel != null)
			{
				_statusLabel.Text = msg;
				Application.DoEvents();
			}
		}

		private void StartProgress(int maximum)
		{
			if(_progressBar != null)
			{
				_progressBar.Maximum = maximum;
				_progressBar.Style = ProgressBarStyle.Continuous;
				_progressBar.Value = 0;
			}
		}

		/// <summary>
		/// Marquee style gives an indeterminate bar while copying and extraction run, with no
		/// maximum to track.
		/// </summary>
		private void StartProgress1()
		{
			if(_progressBar != null)
			{
				_progressBar.Style = ProgressBarStyle.Marquee;
			}
		}
		
		private int iSectionsForExport = 0;
		/// <summary>
		/// The bar wraps back to 1 after reaching Maximum, so it cycles instead of measuring the
		/// total; with a maximum of 500, 1200 paragraphs leave it at 200.
		/// </summary>
		private void UpdateProgress()
		{
			if(_progressBar != null)
			{
				if (_progressBar.Value >= _progressBar.Maximum) _progressBar.Value = 0;
				_progressBar.Value = _progressBar.Value + 1;
			}
		}

		private void StopProgress()
		{
			if(_progressBar != null)
			{
				_progressBar.Style = ProgressBarStyle.Continuous;
				_progressBar.Value = _progressBar.Maximum;
			}
		}

		/// <summary>
		/// gets all nodes of type <p>
		/// </summary>
		private void ProcessDocumentFiles()
		{
			documentData.Clear();
			
			if(!projectPath.EndsWith("\\")) 
			{
				projectPath = projectPath + "\\";
			}

			string documentFile = "";
			// The extension is compared case-sensitively; any other extension leaves documentFile
			// empty, and the document is then reported as unreadable.
			switch(documentType)
			{
				case ".docx":
				case ".docm":
					documentFile = projectPath + "word\\document.xml";
					break;
				case ".xml":
					documentFile = fileName;
					break;
			}

			if(!System.IO.File.Exists(documentFile))
			{
				MessageBox.Show(LE.str("document_error_reading"), LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			Chilkat.Xml prjXml = new Chilkat.Xml();

			originalLanguage = sourceLanguage;
			translationLanguage = targetLanguage;
			// create project file
			if(!System.IO.File.Exists(projectFile))
			{
				prjXml.Tag = "project";
				prjXml.AddAttribute("name","GALVEVEL project file");
				prjXml.AddAttribute("CreationDate",System.DateTime.Now.ToString());
				prjXml.AddAttribute("type","docxml");
				prjXml.AddAttribute("translator",Translator);

				Chilkat.Xml langs = new Chilkat.Xml();
				langs.Tag = "languages";
				langs.AddAttribute("source", originalLanguage);
				langs.AddAttribute("destination", translationLanguage);
				prjXml.AddChildTree(langs);
				
				Chilkat.Xml project_files = new Chilkat.Xml();
				project_files.Tag= "files";

				Chilkat.Xml project_mt_file = new Chilkat.Xml();
				project_mt_file.Tag= "memory_translation_file";
				project_mt_file.AddAttribute("path", fileName + ".mt");
				project_files.AddChildTree(project_mt_file);

				Chilkat.Xml project_original_file = new Chilkat.Xml();
				project_original_file.Tag= "original_file";
				project_original_file.AddAttribute("path", fileName);
				project_files.AddChildTree(project_original_file);

				prjXml.AddChildTree(project_files);

				prjXml.SaveXml(projectFile);
			}

			//open xml
			try
			{
				Chilkat.Xml xDoc = new Chilkat.Xml();
				
				xDoc.LoadXmlFile(documentFile);

				// Progress runs against a fixed maximum of 500, not the paragraph count.
				StartProgress(500);
				Chilkat.Xml wp = xDoc.SearchForTag(xDoc, "w:p");
				while (wp != null) 
				{
					ProcessParagraph(wp);
					wp = xDoc.SearchForTag(wp, "w:p");
					ShowMessage(string.Format(LE.str("imported_pars"), iNodesCnt.ToString()));
					UpdateProgress();
				}
				
				// After the walk, word_original is rebuilt from the *.xml files lying directly in
				// word; ExportFile later reads it as the untranslated source.
				if(documentType == ".docx" || documentType == ".docm")
				{
					if(Directory.Exists(projectPath + "word_original"))
					{
						Directory.Delete(projectPath + "word_original", true);
					}
					Directory.CreateDirectory(projectPath + "word_original");
					string[] OriginalWordFiles = Directory.GetFiles(projectPath + "word", "*.xml");
					for(int i = 0; i < OriginalWordFiles.Length; i++)
					{
						File.Copy(OriginalWordFiles[i], projectPath + "word_original" + "\\" + Path.GetFileName(OriginalWordFiles[i]));
					}
				}

				StopProgress();
			}
			catch(Exception ex)
			{
				MessageBox.Show(LE.str("document_error_reading")+"\n\n"+ex.Message, LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#region Parce node XML
		/// <summary>
		///  procedures add text data of all node's p tags
		/// </summary>
		/// <param name="wp">xml-node with tag p</param>
		private void ProcessParagraph(Chilkat.Xml wp)
		{
			// The paragraph's untouched XML, stored alongside its text.
			string result = wp.GetXml();

			string paragraph = "[" + iNodesCnt.ToString() +"]";
	
			string pText = "";

			// Only direct run, hyperlink, hlink and fldSimple children contribute text; smartTags
			// are not read, and of a hyperlink-type child only its first w:r is read.
			for(Chilkat.Xml child = wp.FirstChild(); child != null; child = child.NextSibling())
			{
				if(child.Tag=="w:r" || child.Tag=="w:hyperlink" || child.Tag=="w:hlink" || child.Tag=="w:fldSimple")
				{
					Chilkat.Xml subchild = null;
					if(child.Tag=="w:hyperlink" || child.Tag=="w:hlink" || child.Tag=="w:fldSimple")
					{
						 subchild = child.FindChild("w:r") != null ? child.FindChild("w:r").FirstChild() : null;
					}
					else
					{
						 subchild = child.FirstChild();
					}
					// iterating the w:r children
					for(; subchild != null; subchild = subchild.NextSibling())
					{
						if(subchild.Tag=="w:tab")
						{
							pText = pText + " ";
						}
						else if(subchild.Tag=="w:t")
						{
							// Text in hyperlink-type children and in xml:space="preserve" runs is
							// padded with a space on each side, other text is joined directly.
							// Example: plain "Hel" then preserved "lo" gives "Hel lo ", trimmed to
							// "Hel lo".
							if(child.Tag=="w:hyperlink" || child.Tag=="w:hlink" || child.Tag=="w:fldSimple")
							{
								pText = pText + " " + subchild.Content + " ";
							}
							else if(subchild.HasAttribute("xml:space")) 
							{
								
								if(subchild.GetAttrValue("xml:space")=="preserve")
								{
									pText = pText + " " + subchild.Content + " ";
								}
								else
								{
									pText = pText + subchild.Content;
								}
							}
							else 
							{
								pText = pText + subchild.Content;
							}
						}
					}

				}

			}
			// Paragraphs without text are not stored, yet the counter still advances, so bookmark
			// numbers skip them; the three lists grow together and share indexes.
			if(pText != "") 
			{
				documentData.Add(pText.Trim());
				documentDataBookmarks.Add(paragraph);
				paragraphsXML.Add(result);
			}
	
			iNodesCnt++;
		}
		#endregion Parce node XML
		#endregion Private Methods

		/// <summary>
		/// Setting a new package closes the one held before.
		/// </summary>
		private java.util.zip.ZipFile CurrentFile
		{
			get { return m_CurrentFile; }
			set 
			{
				if (m_CurrentFile != null)
				{
					m_CurrentFile.close();
				}
				m_CurrentFile = value;
			}
		}
	}
}
