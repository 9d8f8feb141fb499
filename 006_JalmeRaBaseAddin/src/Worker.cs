/*
 * Holds the shared host-independent logic of a translation add-in: a Worker wraps one control
 * document created by Addin.TheAddin, exposes its active direction and template, and routes ribbon
 * commands to dialogs, topic detection and speech. Translation helpers write text, RTF, HTML or
 * package XML to temporary files named from one base temp path, run them through a Manager either
 * synchronously or under a ProgressForm, and read the result back. Derived classes supply the
 * host's text through the virtual GetRawWord, GetRawSelectedText and GetTextToAnalize. Close must
 * be the last call: it saves the topic if needed, deletes every temp file and drops the document,
 * after which every member that touches CtlDocument fails.
 */
using System;
using System.IO;
using System.Text;
using System.IO.Packaging;
using System.Data;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Windows.Forms;

using Microsoft.Office.Core;

using FenteTia;
using PROMTAOTLib;
using TRANSMANLib;
using SMARTFLDLib;
using PRMRANGELib;
using PROMTTTS;
using PRMAGENTCTLLib;
using ptdobjLib;

using JalmeRa.BaseAddin.Properties;

namespace JalmeRa.BaseAddin
{
	/// <summary>
	/// Common functionality class.
	/// </summary>
	public class Worker
	{
		/// <summary>
		/// Initializes the worker.
		/// </summary>
		/// <param name="Context">Addin context.</param>
		public Worker(object Context)
		{
			// Every temporary path the worker hands out is recorded here so that DeleteTmpFiles
			// can remove it on Close.
			tmpFiles = new StringCollection();
			// GetTempFileName creates an empty file and returns its path; that path is both
			// registered for deletion and used as the stem for all derived names.
			fileName = Path.GetTempFileName();
			tmpFiles.Add(fileName);
			this.context = Context;
			this.doc = Addin.TheAddin.CreateCtlDocument();
		}
		
		/// <summary>
		/// Context where model has been created.
		/// </summary>
		public object Context
		{
			get { return this.context; }
		}

		/// <summary>
		/// Before close hook.
		/// </summary>
		public virtual void OnBeforeClose()
		{
			// A null document means the worker has no topic to save.
			if(doc == null) return;

			// SaveDocTopic selects the behaviour: 0 skips saving, 1 asks the user first, and any
			// other value saves without asking.
			int i = Addin.TheAddin.SaveDocTopic;
			if(i == 0) return;
			try 
			{
				IPromtCtlDirection7 d7 = doc.Direction as IPromtCtlDirection7;
				// Saving is offered only when the direction reports nonzero TemplateChanges; a
				// direction object lacking IPromtCtlDirection7 is treated as having no changes.
				if(d7 == null || d7.TemplateChanges == 0) return;
				if(i == 1)
				{
					if(System.Windows.Forms.DialogResult.Yes ==
						System.Windows.Forms.MessageBox.Show(new MainWnd(),
							Resources.MsgSaveTopic, Resources.Title,
							MessageBoxButtons.YesNo))
					{
						(doc as IPromtCtlDocument5).DlgSaveAsTemplate(
							doc.ActiveDirID, Addin.Missing);
					}
				}
				else 
				{
					(doc as IPromtCtlDocument5).SaveAsTemplate(
						doc.ActiveDirID, Addin.Missing);
				}
			}
			catch {}
		}

		/// <summary>
		/// Closes the worker.
		/// </summary>
		public virtual void Close()
		{
			// Save document topic on close if necessary
			OnBeforeClose();
			// OnBeforeClose runs first because it still needs doc; the fields are cleared only
			// afterwards.
			DeleteTmpFiles();
			context= null;
			this.doc = null;
			this.theTts = null;
		}

		private void DeleteTmpFiles()
		{
			foreach(string file in this.tmpFiles)
			{
				if(File.Exists(file))
				{
					File.Delete(file);
				}
			}
		}

		/// <summary>
		/// Appends ext to the base temp path and registers the result once, so repeated property
		/// reads return the same path without growing tmpFiles; the file itself is not created
		/// here.
		/// </summary>
		protected string GetFileName(string ext)
		{
			string file = this.fileName + ext;
			if(!this.tmpFiles.Contains(file)) this.tmpFiles.Add(file);
			return file;
		}

		/// <summary>
		/// Each property maps to a fixed suffix, so a base of tmpA1.tmp yields tmpA1.tmp.src.docx;
		/// one worker therefore has a single file per kind, and calls that use the same kind
		/// overwrite each other's files.
		/// </summary>
		public string DocxSrc { get { return GetFileName(".src.docx"); } }
		public string DocxTrd { get { return GetFileName(".trd.docx"); } }
		public string XmlSrc  { get { return GetFileName(".src.xml"); } }
		public string XmlTrd  { get { return GetFileName(".trd.xml"); } }
		public string RtfSrc  { get { return GetFileName(".src.rtf"); } }
		public string RtfTrd  { get { return GetFileName(".trd.rtf"); } }
		public string HtmlSrc  { get { return GetFileName(".src.html"); } }
		public string HtmlTrd  { get { return GetFileName(".trd.html"); } }

		/// <summary>
		/// Gets visibility state for the control..
		/// </summary>
		/// <param name="control">Control for which set visibility.</param>
		/// <returns>visible or not.</returns>
		public virtual bool GetVisible(IRibbonControl control)
		{
			return true;
		}

		/// <summary>
		/// Gets control pressed state.
		/// </summary>
		/// <param name="control">Control for which set pressed state.</param>
		/// <returns>Pressed or not.</returns>
		public virtual bool GetPressed(IRibbonControl control)
		{
			return false;
		}

		/// <summary>
		/// Gets control enabled state.
		/// </summary>
		/// <param name="control">Control for which set enabled state.</param>
		/// <returns>Enabled or not.</returns>
		public virtual bool GetEnabled(IRibbonControl control)
		{
			// Only the speech command depends on runtime state; every other control id falls
			// through to enabled.
			switch(control.Id)
			{
				case "Promt.Misc.Speak":
					return Addin.TheAddin.IsSpeechExists;
			}
			return true;
		}

		/// <summary>
		/// Executes when pressed a control.
		/// </summary>
		/// <param name="control">Pressed control.</param>
		/// <param name="param1">Depends on the control type.</param>
		/// <param name="param2">Depends on the control type.</param>
		public virtual void OnCommand(IRibbonControl control, object param1, object param2)
		{
			switch(control.Id)
			{
				// param1 carries the selected item id, which IDs converts into a direction id;
				// nothing happens when the selection is unchanged.
				case "Promt.Dirs":
					int dirId = IDs.DirIdFromId((string)param1);
					if(dirId != CtlDocument.ActiveDirID)
					{
						CtlDocument.ActiveDirID = dirId;
						if(Addin.TheAddin.TheRibbon != null)
						{
							// The template list depends on the direction, so both galleries are
							// refreshed after a direction switch.
							Addin.TheAddin.TheRibbon.InvalidateControl("Promt.Dirs");
							Addin.TheAddin.TheRibbon.InvalidateControl("Promt.Tpls");
						}
					}
					break;
				case "Promt.Tpls":
					string tpl = IDs.TplIdFromId((string)param1);
					if(tpl != CtlDocument.Direction.ActiveTemplate)
					{
						CtlDocument.Direction.ActiveTemplate = tpl;
						if(Addin.TheAddin.TheRibbon != null)
							Addin.TheAddin.TheRibbon.InvalidateControl("Promt.Tpls");
					}
					break;
				case "Promt.DirTpl.DetectTopic":
					// An AotId of 0 disables topic detection, so the command is ignored.
					if(Addin.TheAddin.AotId == 0) break;
					string tmpTpl = this.ActiveTplId;
					this.DetectTopic();
					// The template is compared before and after detection so the ribbon is
					// refreshed only when the dialog actually changed it.
					if(tmpTpl != this.ActiveTplId && Addin.TheAddin.TheRibbon != null)
						Addin.TheAddin.TheRibbon.InvalidateControl("Promt.Tpls");
					break;
				case "Promt.DocTopic.EditDocTopic":
					this.OnDocTopic();
					break;
				case "Promt.Misc.TplsMngr":
					this.OnTplsMngr();
					break;
				case "Promt.DocTopic.AddWwt":
					this.OnAddWwt();
					break;
				case "Promt.DocTopic.UnkWords":
					this.OnUnkWords();
					break;
				case "Promt.DocTopic.Entry":
					this.OnEntry();
					break;
				case "Promt.Misc.Speak":
					this.OnSpeak();
					break;
			}
		}

		/// <summary>
		/// Detects template by specified text.
		/// </summary>
		public virtual bool LoadAot(string text)
		{
			// Returns true only when automatic templates are on, an analyzer exists for the active
			// direction and it yields a non-empty template name; every exception turns into false.
			if(!Addin.TheAddin.AutoTpl) return false;
			try 
			{
				IPromt5TemplateAnalyzer aot =
					Addin.TheAddin.GetAotAnalyzer(this.ActiveDirId);
				if(aot == null) return false;

				aot.Analyze(text, null);
				object objTpl = aot.Template;
				if(objTpl != null && "" != (string)objTpl)
				{
					this.ActiveTplId = (string)objTpl;
					return true;
				}
			}
			catch {}
			return false;
		}

		/// <summary>
		/// Applies the direction and template bound to the smart folder that contains file; the
		/// direction is set first because ActiveTplId writes into whichever direction is then
		/// active.
		/// </summary>
		public virtual bool LoadSF(string file)
		{
			if(!Addin.TheAddin.UseSF) return false;
			if(!Addin.TheAddin.IsSFAvailable) return false;
			try 
			{
				IPromtSmartFolder folder =
					((IPromtSmartFolders)Addin.TheAddin.SmartFolders).FolderFromPath(file);
				if(folder == null) return false;

				this.ActiveDirId = folder.DirID;
				this.ActiveTplId = folder.Template;
				return true;
			}
			catch {}
			return false;
		}

		/// <summary>
		/// The memories collection is fetched through a late-bound "Memories" property; any failure
		/// or missing entry yields an empty title.
		/// </summary>
		public string GetTmTitle(object oTm)
		{
			try 
			{
				IPTDCtlMemories tms =
					Dispatch.GetProp("Memories", this.ActiveDirection) as IPTDCtlMemories;
				if(tms != null)
				{
					IPTDCtlMemory tm = tms[oTm];
					if(tm != null) return tm.Title;
				}
			}
			catch{}
			return "";
		}

		public string GetDictTitle(short index)
		{
			return this.ActiveDirection.Dictionaries.get_Dictionary(index).Title;
		}

		/// <summary>
		/// Only the general and user dictionary types have their own labels; every other
		/// tagDICTTYPE value is reported with the special-dictionary label.
		/// </summary>
		public string GetDictType(short index)
		{
			tagDICTTYPE t = this.ActiveDirection.Dictionaries.get_Dictionary(index).Type;
			switch(t)
			{
				case tagDICTTYPE.DCT_GENERAL:
					return Resources.DictTypeGeneral;
				case tagDICTTYPE.DCT_USER:
					return Resources.DictTypeUser;
				default:
					return Resources.DictTypeSpecial;
			}
		}

		public virtual void OnDocTopic()
		{
			// The dialog's selected part is passed by reference and written back to settings, so
			// the next call reopens the same part.
			int activePart = Settings.Default.DocTopicActivePart;
			(this.CtlDocument as FenteTia.IPromtCtlDocument5).
				DlgEditTopic(ref activePart);
			Settings.Default.DocTopicActivePart = activePart;
			Addin.TheAddin.TheRibbon.InvalidateControl("Promt.Tpls");
		}

		public virtual void OnTplsMngr()
		{
			int result = 0;
			(this.CtlDocument.Direction as FenteTia.IPromtCtlDirection7).
				DlgEditTemplates3(null, ref result);
			Addin.TheAddin.TheRibbon.InvalidateControl("Promt.Tpls");
		}

		public virtual void OnAddWwt()
		{
			CtlDocument.Direction.DlgAddWWT(GetRawWord());
		}

		public virtual void OnUnkWords()
		{
			CtlDocument.Direction.DlgEditUnkWords();
		}

		public virtual void OnEntry()
		{
			try 
			{
				// The user skill level is applied to the direction before the entry dialog opens;
				// any exception from either step is swallowed.
				CtlDocument.Direction.UserSkill = (tagUSERSKILL)Addin.TheAddin.UserSkill;
				CtlDocument.Direction.DlgEditEntry(GetRawWord());
			} 
			catch {}
		}

		/// <summary>
		/// The base versions return empty strings; with these, DetectTopic and OnSpeak show their
		/// no-text messages because the text is shorter than two characters.
		/// </summary>
		public virtual string GetRawWord()
		{
			return "";
		}

		public virtual string GetRawSelectedText()
		{
			return "";
		}

		public virtual string GetTextToAnalize()
		{
			return "";
		}

		public virtual void ClearUnkWords()
		{
			ActiveDirection.UnkWords.RemoveAll();
		}

		public virtual void DetectTopic()
		{
			string sText = GetTextToAnalize();
			// At least two characters are required before analysis; a null or shorter text shows a
			// message instead.
			if(sText == null || sText.Length < 2)
			{
				Addin.MessageBox(Properties.Resources.MsgNoTextAot);
				return;
			}
			IPromt5TemplateAnalyzer aot =
				Addin.TheAddin.GetAotAnalyzer(ActiveDirId);
			if(aot == null) return;
			// The analyzer is run before the form opens because AotForm receives the analyzer that
			// already holds the results.
			aot.Analyze(sText, null);

			AotForm wnd = new AotForm(this, aot);
			if(DialogResult.OK == wnd.ShowDialog(new MainWnd()))
			{
				// On OK the text selected in the form's template list becomes the active template.
				ActiveTplId = wnd.lbTpls.Text;
			}
		}

		public bool TranslateRtfs(List<string> list)
		{
			// An empty list counts as success and opens no progress window.
			if(list.Count <= 0) return true;
			TranslateItemsForm wndItems =
				new TranslateItemsForm(list.Count);
			wndItems.Show((new MainWnd()));
			try 
			{
				Application.DoEvents();
				for(int i = 0; i < list.Count; i++)
				{
					// Write text to file
					File.WriteAllText(this.RtfSrc, list[i]);

					// Translate
					this.Translate(20, this.RtfSrc, this.RtfTrd);

					// Get translated text
					list[i] = File.ReadAllText(this.RtfTrd);

					// Stopped is checked only after the current item has been replaced, so with
					// three items and a stop during the second, items 0 and 1 come back translated
					// and item 2 keeps its source text when false is returned.
					if(wndItems.Stopped) return false;
					
					wndItems.NextItem();
				}
				return true;
			}
			finally
			{
				// The progress window is closed on success, stop and exception alike.
				wndItems.Close();
			}
		}

		public bool TranslateTxts(List<string> list)
		{
			if(list.Count <= 0) return true;
			TranslateItemsForm wndItems =
				new TranslateItemsForm(list.Count);
			wndItems.Show((new MainWnd()));
			try 
			{
				Application.DoEvents();
				for(int i = 0; i < list.Count; i++)
				{
					list[i] = TranslateText(list[i]);
					if(wndItems.Stopped) return false;
					wndItems.NextItem();
				}
				return true;
			}
			finally
			{
				wndItems.Close();
			}
		}

		public void Translate(int format, string fileIn, string fileOut)
		{
			// System.Reflection.Missing.Value stands for an omitted optional COM argument, so
			// these overloads leave the ranges unspecified.
			Translate(format, fileIn, fileOut, System.Reflection.Missing.Value);
		}

		public void Translate(int format, string fileIn, string fileOut, object rangesIn)
		{
			Translate(format, fileIn, fileOut, rangesIn, System.Reflection.Missing.Value);
		}

		public void Translate(int format, string fileIn, string fileOut, 
			object rangesIn, object rangesOut)
		{
			// A new Manager is created per call and given format code for both input and output;
			// this variant passes true where TranslateWithProgress passes false and then waits on
			// the form.
			Manager man = new Manager();
			((IPrmtTransMan)man).set_Property(
				2, true);

			((IPrmtTransMan)man).Translate(
				format, format,
				fileIn, fileOut,
				true, ActiveDirection,
				rangesIn, rangesOut);
		}

		public bool TranslateWithProgress(int format, string fileIn, string fileOut)
		{
			return TranslateWithProgress(
				format, fileIn, fileOut,
				System.Reflection.Missing.Value,
				System.Reflection.Missing.Value);
		}

		public bool TranslateWithProgress(int format, string fileIn, string fileOut,
			object rangesIn)
		{
			return TranslateWithProgress(format, fileIn, fileOut,
				rangesIn, System.Reflection.Missing.Value);
		}

		public bool TranslateWithProgress(int format, string fileIn, string fileOut,
			object rangesIn, object rangesOut)
		{
			ProgressForm wnd = null;
			try 
			{
				MainWnd activeWindow = new MainWnd();
				wnd = new ProgressForm();
				wnd.Show(activeWindow);
				Application.DoEvents();

				((IPrmtTransMan)wnd.manager).set_Property(
					2, true);

				((IPrmtTransMan)wnd.manager).Translate(
					format, format, fileIn, fileOut, false,
					ActiveDirection, rangesIn, rangesOut);

				Application.DoEvents();

				// Messages are pumped until the form leaves IF_WORKING, keeping the UI responsive;
				// the result is true only when the final state is IF_COMPLETED.
				while(tagIFSTATE.IF_WORKING == wnd.State)
				{
					Application.DoEvents();
				}
				return tagIFSTATE.IF_COMPLETED == wnd.State;
			}
			catch(Exception ex)
			{
				// Exceptions are shown to the user and reported as false rather than propagated.
				MessageBox.Show(ex.Message);
				return false;
			}
			finally
			{
				if(wnd != null) wnd.Close();
			}
		}

		public string TranslateHtml(string text)
		{
			// The text is written as UTF-8; File.ReadAllText below detects the encoding from the
			// byte order mark StreamWriter emits and otherwise assumes UTF-8.
			using(StreamWriter writer =
				new StreamWriter(this.HtmlSrc, false, Encoding.UTF8))
			{
				writer.Write(text);
			}
			// Translate
			this.Translate(21, this.HtmlSrc, this.HtmlTrd);

			return File.ReadAllText(this.HtmlTrd);
		}

		public string TranslateText(string srcText)
		{
			// Remove CRLF
			string[] lines =
				Utils.Split2Paras(srcText, out string sep);
			// Split2Paras returns the paragraphs and the separator found between them; no
			// paragraphs gives an empty result.
			if(lines == null || lines.Length == 0) return "";

			StringBuilder ret = new StringBuilder();

			// The two range objects are reused for every paragraph and cleared before each one, so
			// no state leaks between paragraphs.
			FenteTia.IPromtRanges rgSrc =
				new PromtRangesClass() as FenteTia.IPromtRanges;

			FenteTia.IPromtRanges rgTrd =
				new PromtRangesClass() as FenteTia.IPromtRanges;

			IPromtCtlDirection2 dir =
				this.CtlDocument.Direction as IPromtCtlDirection2;

			for(int i = 0; i < lines.Length; i++)
			{
				// The separator is appended before every paragraph except the first, including
				// empty ones, so if the split yields "A", "" and "B" the result is T(A) + sep +
				// sep + T(B) and the paragraph layout is kept.
				if(i != 0) ret.Append(sep);
				if("" == lines[i]) continue;

				rgSrc.Clear();
				rgTrd.Clear();
				rgSrc.Text = lines[i];
				
				dir.Translate2(rgSrc, rgTrd, Addin.Missing);

				ret.Append(rgTrd.Text);
			}
			return ret.ToString();
		}

		public bool TranslatePackagePart(PackagePart partSrc, PackagePart partTrd,
			object rangeSrc, object rangeTrd)
		{
			// The source part is fully copied to disk and its stream closed before the target is
			// opened, which lets source and target be the same part.
			using(Stream src = partSrc.GetStream())
			{
				using(Stream dst = File.Create(this.XmlSrc))
				{
					Utils.CopyWholeStream(src, dst);
				}
			}

			try 
			{
				this.Translate(24, this.XmlSrc, this.XmlTrd, rangeSrc, rangeTrd);
			}
			catch
			{
				// When translation throws, false is returned and the target part is left
				// untouched.
				return false;
			}

			using(Stream dst = partTrd.GetStream())
			{
				string sXml = File.ReadAllText(this.XmlTrd, Encoding.UTF8);
				byte[] b = Encoding.UTF8.GetBytes(sXml);
				// SetLength(0) truncates the part first; otherwise a translation shorter than the
				// old content would leave trailing old bytes.
				dst.SetLength(0);
				dst.Write(b, 0, b.Length);
			}
			return true;
		}

		public bool TranslatePackagePart(PackagePart partSrc, PackagePart partTrd,
			object rangeSrc)
		{
			return TranslatePackagePart(partSrc, partTrd, rangeSrc,
				System.Reflection.Missing.Value);
		}

		public bool TranslatePackagePart(PackagePart partSrc, PackagePart partTrd)
		{
			return TranslatePackagePart(partSrc, partTrd,
				System.Reflection.Missing.Value);
		}

		public bool TranslatePackagePart(PackagePart partSrc)
		{
			// Translating a part onto itself replaces its content in place.
			return TranslatePackagePart(partSrc, partSrc);
		}


		public bool TranslatePackagePartWithProgress(PackagePart partSrc,
			PackagePart partTrd, object rangeSrc, object rangeTrd)
		{
			using(Stream src = partSrc.GetStream())
			{
				using(Stream dst = File.Create(this.XmlSrc))
				{
					Utils.CopyWholeStream(src, dst);
				}
			}

			// A stopped or failed translation returns false before the target part is touched.
			if(!TranslateWithProgress(24, this.XmlSrc, this.XmlTrd, rangeSrc, rangeTrd))
				return false;

			// Unlike TranslatePackagePart, the translated file is copied byte for byte, with no
			// decode and re-encode step.
			using(Stream dst = partTrd.GetStream())
			{
				dst.SetLength(0);
				using(Stream src = File.OpenRead(this.XmlTrd))
				{
					Utils.CopyWholeStream(src, dst);
				}
			}
			return true;
		}

		public bool TranslatePackagePartWithProgress(PackagePart partSrc, PackagePart partTrd,
			object rangeSrc)
		{
			return TranslatePackagePartWithProgress(
				partSrc, partTrd, rangeSrc,
				System.Reflection.Missing.Value);
		}

		public bool TranslatePackagePartWithProgress(PackagePart partSrc, PackagePart partTrd)
		{
			return TranslatePackagePartWithProgress(partSrc, partTrd,
				System.Reflection.Missing.Value);
		}

		public bool TranslatePackagePartWithProgress(PackagePart part)
		{
			return TranslatePackagePartWithProgress(part, part);
		}

		public bool TranslatePackagePartWithProgress(Package package,
			Uri uriSrc, Uri uriTrd, object rangeSrc, object rangeTrd)
		{
			// GetPart throws when no part exists at the given URI, so both parts must already be
			// in the package.
			PackagePart partSrc = package.GetPart(uriSrc);
			PackagePart partTrd = package.GetPart(uriTrd);
			return TranslatePackagePartWithProgress(partSrc, partTrd, rangeSrc, rangeTrd);
		}

		public bool TranslatePackagePartWithProgress(Package package,
			Uri uriSrc, Uri uriTrd, object rangeSrc)
		{
			return TranslatePackagePartWithProgress(package,
				uriSrc, uriTrd, rangeSrc, System.Reflection.Missing.Value);
		}

		public bool TranslatePackagePartWithProgress(Package package, Uri uriSrc, Uri uriTrd)
		{
			return TranslatePackagePartWithProgress(package,
				uriSrc, uriTrd, System.Reflection.Missing.Value);
		}

		public bool TranslatePackagePartWithProgress(Package package, Uri uri)
		{
			return TranslatePackagePartWithProgress(package, uri, uri);
		}

		public bool TranslatePackagePartWithProgress(string PackageName, Uri uri)
		{
			// Package.Open with only a path opens the file for reading and writing, creating it if
			// absent; disposing the package at the end of the using block saves the changed part.
			using(Package pack = Package.Open(PackageName))
			{
				return TranslatePackagePartWithProgress(pack, uri, uri);
			}
		}

		public bool TranslatePackagePartWithProgress(string PackageName,
			Uri uri, object rangesSrc, object rangesTrd)
		{
			using(Package pack = Package.Open(PackageName))
			{
				return TranslatePackagePartWithProgress(
					pack, uri , uri, rangesSrc, rangesTrd);
			}
		}


		/// <summary>
		/// Gets PROMT COM document object.
		/// </summary>
		public IPromtCtlDocument CtlDocument
		{
			get { return this.doc; }
		}

		public PromtDataSet PromtDataSet
		{
			get 
			{
				// A new dataset is built on every read, so callers get a snapshot; each template
				// row is linked to its direction through dirsRow.id and uses the template name as
				// both id and display name.
				PromtDataSet ds = new PromtDataSet();
				IPromtCtlDirections dirs = this.CtlDocument.Directions;
			
				for(short i = 0; i < dirs.Count; i++)
				{
					PromtDataSet.DirectionsRow dirsRow = 
						ds.Directions.AddDirectionsRow(dirs.get_DirID(i), 
						(string) dirs.get_DirName(i));

					IPromtTemplates tpls = dirs.get_Templates(i);

					for(short j = 0; j < tpls.Count; j++)
					{
						string name = tpls.get_Template(j).Name;
						ds.Templates.AddTemplatesRow(name, dirsRow.id, name);
					}
				}
				return ds;
			}
		}

		public PromtDataSet.DirectionsDataTable Directions
		{
			get 
			{
				PromtDataSet ds = new PromtDataSet();
				IPromtCtlDirections dirs = this.CtlDocument.Directions;

				for(short i = 0; i < dirs.Count; i++)
				{
					ds.Directions.AddDirectionsRow(
						dirs.get_DirID(i), (string)dirs.get_DirName(i));
				}
				return ds.Directions;
			}
		}

		public PromtDataSet.TemplatesDataTable Templates
		{
			get 
			{
				// Delegates to GetTemplates with the current active direction id.
				return GetTemplates((int)this.ActiveDirId);
			}
		}

		public PromtDataSet.TemplatesDataTable GetTemplates(int dirId)
		{
			PromtDataSet ds = new PromtDataSet();
			// The dirId argument is passed to get_Templates and also stored as the direction
			// column of every row.
			IPromtTemplates tpls = this.CtlDocument.Directions.get_Templates(dirId);
			for(short i = 0; i < tpls.Count; i++)
			{
				string name = tpls.get_Template(i).Name;
				ds.Templates.AddTemplatesRow(name, dirId, name);
			}
			return ds.Templates;
		}

		/// <summary>
		/// Gets the active direction object.
		/// </summary>
		public IPromtCtlDirection ActiveDirection
		{
			get{ return this.CtlDocument.Direction; }
		}

		/// <summary>
		/// Gets active direction identifier. The default property of the object.
		/// </summary>
		public int ActiveDirId
		{
			get {return this.CtlDocument.ActiveDirID;}
			set {this.CtlDocument.ActiveDirID = value;}
		}

		/// <summary>
		/// Gets the active direction name.
		/// </summary>
		public string ActiveDirName
		{
			get {return this.ActiveDirection.Name;}
		}

		/// <summary>
		/// Gets or sets the active template identifier, which equals to the template name.
		/// </summary>
		public string ActiveTplId
		{
			get {return ActiveTplName;}
			set {this.ActiveDirection.ActiveTemplate = value;}
		}

		/// <summary>
		/// Gets a name of the active template, which equals to the its local identifier.
		/// </summary>
		public string ActiveTplName
		{
			// Reading has a side effect: when no template is active, the first template of the
			// direction is made active, which assumes the direction has at least one template.
			get {
				string active = this.ActiveDirection.ActiveTemplate;
				if(null == active ||
					"" == active)
				{
					ActiveDirection.ActiveTemplate =
						this.ActiveDirection.Templates.get_Template(0).Name;
				}
				return this.ActiveDirection.ActiveTemplate;}
		}

		/// <summary>
		/// Shows the ranges properies in the specified listview.
		/// </summary>
		/// <param name="lvRanges">The ListView widget.</param>
		/// <param name="sSrc">The original source text.</param>
		/// <param name="sTrd">The translated text.</param>
		/// <param name="range">The range.</param>
		public void ShowRangeProps(ListView lvRanges,
			string sSrc, string sTrd, PRMRANGELib.IPromtRange range)
		{
			// BeginUpdate suspends repainting while the list is rebuilt; the matching EndUpdate is
			// in finally so the list is redrawn even on early return or exception.
			lvRanges.BeginUpdate();
			lvRanges.Items.Clear();
			lvRanges.Groups.Clear();

			try 
			{
				// A null range leaves the list empty, with no groups.
				if(range == null) return;

				// Group 0 holds the fragment rows and group 1 the advanced rows; their headers are
				// changed below depending on the range kind.
				lvRanges.Groups.Add("Props", Resources.Fragment);
				lvRanges.Groups.Add("AdvProps", Resources.AdvInfo);

				// The source text is cut with the range's origin offsets and the translation with
				// its own offsets, so both strings must be the full texts the range was produced
				// from.
				sSrc = sSrc.Substring(range.OriginStart, range.OriginLength);
				sTrd = sTrd.Substring(range.Start, range.Length);

				ListViewItem li;

				// Original fragement
				li = new ListViewItem(new string[] {Resources.InSrc, sSrc});
				li.Group = lvRanges.Groups[0];
				lvRanges.Items.Add(li);

				// Translated fragment
				li = new ListViewItem(new string[] {Resources.InTrd, sTrd});
				li.Group = lvRanges.Groups[0];
				lvRanges.Items.Add(li);

				object get;

				// The checks are tried in order and only the first property that is present
				// decides the kind: unknown word, reserved word, dictionary variants, dictionary
				// number, then memory.
				if(GetRangeProp(range, "UNKNOWN_WORD", out get))
				{
					// Unknown word
					li = new ListViewItem(
						new string[] {Resources.Type,Resources.UnkWord});
					li.Group = lvRanges.Groups[0];
					lvRanges.Items.Add(li);
				}
				else if(GetRangeProp(range, "RESERVED_WORD", out get))
				{
					// Wwt word
					li = new ListViewItem(
						new string[] {Resources.Type,Resources.WwtWord});
					li.Group = lvRanges.Groups[0];
					lvRanges.Items.Add(li);

					// Semantic, advanced properity
					string sSem = this.ActiveDirection.Semantics.get_Name((short)get);
					li = new ListViewItem(
						new string[] {Resources.Semantic,sSem});
					li.Group = lvRanges.Groups[1];
					lvRanges.Items.Add(li);

					// Transliteration, advanced property
					if(GetRangeProp(range, "RW_TRANSLIT", out get))
					{
						li = new ListViewItem(
							new string[] {Resources.Translit, get.ToString()});
						li.Group = lvRanges.Groups[1];
						lvRanges.Items.Add(li);
					}
				}
				else if(GetRangeProp(range, "VARIANTS", out get))
				{
					// From dictionary
					li = new ListViewItem(
						new string[] {Resources.Type,Resources.FromDict});
					li.Group = lvRanges.Groups[0];
					lvRanges.Items.Add(li);

					// Variants
					if(GetRangeProp(range, "VAR_COUNT", out get))
					{
						// Variants are numbered from 1 and read as paired properties; with
						// VAR_COUNT 2 the code reads VAR_DICT1 and VAR_TR1, then VAR_DICT2 and
						// VAR_TR2.
						short varCount = (short)get;
						lvRanges.Groups[1].Header = Resources.ActiveTrd;
						for(short i = 1; i <= varCount; i++)
						{
							string emp = "VAR_DICT" + i.ToString();
							string sDict = Resources.Sintez;

							if(GetRangeProp(range, emp, out get))
							{
								short dict = (short)get;
								// Only a dictionary number above -2 names a real dictionary;
								// anything else keeps the synthesized label.
								if(dict > -2) sDict = GetDictTitle(dict);
							}

							emp = "VAR_TR" + i.ToString();
							if(GetRangeProp(range, emp, out get))
							{
								li = new ListViewItem(new string[] {(string)get, sDict});
								li.Group = lvRanges.Groups[1];
								lvRanges.Items.Add(li);
							}
						}
					}
				}
				else if(GetRangeProp(range, "DICT_NUMBER", out get))
				{
					short dict = (short)get;
					// The negative dictionary numbers are special markers with their meanings
					// given in the comments below; any other value is a dictionary index.
					if(-4 == dict)
					{
						// Number
						li = new ListViewItem(
							new string[] {Resources.Type, Resources.Number});
					}
					else if(-3 == dict)
					{
						// Synthetized
						li = new ListViewItem(
							new string[] {Resources.Type, Resources.Sintez});
					}
					else if(-2 == dict)
					{
						// Uknown, without variants
						li = new ListViewItem(
							new string[] {Resources.Type, Resources.UnkWord});
					}
					else
					{
						// Dictionary
						li = new ListViewItem(new string[] {
							Resources.Name, this.GetDictTitle(dict)});
						// For a real dictionary, its name and type go to the advanced group, whose
						// header is switched to the dictionary label.
						li.Group = lvRanges.Groups[1];
						lvRanges.Items.Add(li);
						li.Group.Header = Resources.Dict;

						li = new ListViewItem(new string[] {
							Resources.Type, this.GetDictType(dict)});
						li.Group = lvRanges.Groups[1];
						lvRanges.Items.Add(li);
						li.Group.Header = Resources.Dict;

						li = new ListViewItem(new string[] {
							Resources.Type, Resources.FromDict});
					}
					li.Group = lvRanges.Groups[0];
					lvRanges.Items.Add(li);
				}
				else if(GetRangeProp(range, "RANGEPROP_PTD_MEMORY", out get))
				{
					// From memory
					li = new ListViewItem(
						new string[] {Resources.Type,Resources.FromTm});
					li.Group = lvRanges.Groups[0];
					lvRanges.Items.Add(li);

					// Memory props
					lvRanges.Groups[1].Header = Resources.Tm;
					// The memory property value itself is passed to GetTmTitle as the key into the
					// direction's memory collection.
					li = new ListViewItem(
						new string[] {Resources.BazaTm, GetTmTitle(get)});
					li.Group = lvRanges.Groups[1];
					lvRanges.Items.Add(li);

					// Match percent
					if(GetRangeProp(range, "RANGEPROP_PTD_MATCH", out get))
					{
						li = new ListViewItem(
							new string[] {Resources.Percent, get.ToString()});
						li.Group = lvRanges.Groups[1];
						lvRanges.Items.Add(li);
					}
				}
			}
			finally
			{
				// A width of -2 makes each column autosize to fit both its header and its content.
				lvRanges.Columns[0].Width = -2;
				lvRanges.Columns[1].Width = -2;
				lvRanges.EndUpdate();
			}
		}

		public virtual void OnSpeak()
		{
			// Check text
			string text = this.GetRawSelectedText();
			// Speech needs at least two characters of selected text.
			if(text == null || text.Length < 2)
			{
				Addin.MessageBox(Resources.MsgNoTextSpeak);
				return;
			}

			try 
			{
				if(Addin.TheAddin.UseAgent)
				{
					IPrmAgent agent = Addin.TheAddin.Agent;
					if(agent == null) return;

					// Stop current speech
					try 
					{
						// Any speech already running is stopped first, and a failure to stop is
						// ignored.
						if(agent.IsSpeaking != 0) agent.Stop(Addin.Missing);
					}
					catch {}
					Application.DoEvents();

					// Disable 
					IntPtr hWnd = WinAPI.GetForegroundWindow();
					WinAPI.EnableWindow(hWnd, false);
					try 
					{
						// The speech language is the source language of the active direction.
						agent.LoadSpeechParams(
							(int)Utils.GetSourceLID(this.ActiveDirId));
						agent.Show(0, 0);
						agent.Speak(
							(int)Utils.GetSourceLID(this.ActiveDirId), text, 0, Addin.Missing);
						agent.Hide(0, 1);
					}
					finally
					{
						WinAPI.EnableWindow(hWnd, true);
					}
				}
				else 
				{
					// Stop if it either says.
					TextToSpeech speech = this.PromtTTS;
					if(speech == null) return;
					try 
					{
						speech.Stop();
					}
					catch{}
					Application.DoEvents();

					// Reinit
					theTts = null;

					// Speak text
					speech = this.PromtTTS;
					// The cached engine was discarded above, so a fresh instance is created for
					// each request.
					speech.Speak(
						(short)Utils.GetSourceLID(this.ActiveDirId), text,
						Addin.Missing, Addin.Missing);
				}
			}
			catch {Addin.MessageBox(Resources.MsgNoSpeak);}
		}

		private TextToSpeech PromtTTS
		{
			get
			{
				// The engine is created lazily on first use and kept until OnSpeak or Close clears
				// it.
				if(theTts == null)
				{
					theTts = Addin.TheAddin.NewPromtTTS;
				}
				return theTts;
			}
		}

		/// <summary>
		/// Gets a range property.
		/// </summary>
		static private bool GetRangeProp(PRMRANGELib.IPromtRange range,
			string propName, out object prop)
		{
			try {
				prop = range.get_Property(propName);
				// A property counts as present only when the call returns something other than
				// Missing.Value; a throwing call also counts as absent, and prop is then
				// Missing.Value.
				return System.Reflection.Missing.Value != prop;
			}
			catch {
				prop = System.Reflection.Missing.Value;
				return false;
			}
		}

		private	 object context;
		private IPromtCtlDocument doc;
		private TextToSpeech theTts;
		private string fileName;
		private StringCollection tmpFiles;
    }
}
