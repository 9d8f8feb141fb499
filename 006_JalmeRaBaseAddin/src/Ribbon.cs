/*
 * Serves as the COM callback target for the Office ribbon. OnLoad stores the IRibbonUI that the
 * two Invalidate methods use. GetCustomUI asks subscribers of getCustomUIEvent for the ribbon XML.
 * The get and on callbacks branch on the control id. For the directions and templates dropdowns,
 * data comes from Addin.TheAddin.Directions when the control has no Context, and otherwise from
 * the Worker that GetOrCreateWorker returns for that control. Enabled, pressed and action queries
 * go to that Worker, and the other texts come from IDs resource lookups.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using stdole;

namespace JalmeRa.BaseAddin
{
	/// <summary>
	/// Обеспечивает "разводку" событий лент в зависимости от активного приложения
	/// Вспомогательные функции, например - работа с картинками
	/// </summary>
	[ComVisible(true)]
	public class Ribbon : IRibbonExtensibility
	{
		//-------------------------------------------------------------------------------
		public Ribbon()
		{
		}

		//-------------------------------------------------------------------------------
		#region IRibbonExtensibility Members

		public void OnLoad(IRibbonUI ribbonUI)
		{
			// Until Office calls OnLoad, the invalidate methods do nothing.
			ribbon = ribbonUI;
		}

		//-------------------------------------------------------------------------------
		public void InvalidateControl(string ControlId)
		{
			if (ribbon != null)
				ribbon.InvalidateControl(ControlId);
		}

		//-------------------------------------------------------------------------------
		public void Invalidate()
		{
			if (ribbon != null)
				ribbon.Invalidate();
		}

		//-------------------------------------------------------------------------------
		public event GetCustomUIEventHandler getCustomUIEvent;


		//-------------------------------------------------------------------------------
		public string GetCustomUI(string ribbonID)
		{
			// With no subscriber, Office receives an empty string.
			string res = string.Empty;
			if (getCustomUIEvent != null)
				res = getCustomUIEvent(ribbonID);
			return res;
		}
		#endregion


		//--------------------------------------------------------------------------------
		public IPictureDisp loadImage(string image_id)
		{
			IPictureDisp res = Utils.GetPictureDisp(@image_id);
			return res;
		}

		//-------------------------------------------------------------------------------
		public IPictureDisp getImage(IRibbonControl control)
		{
			string sControlId = control.Id;
			// The PowerPoint command reuses the document image, so "Promt.Translate.Ppt" loads
			// "Doc.bmp".
			if (IDs.SZ_PPT == sControlId)
				sControlId = IDs.SZ_DOC;
			// The image resource is the last id segment plus ".bmp", so "Promt.Misc.Options" loads
			// "Options.bmp".
			string sResName = IDs.IdFromId(sControlId) + ".bmp";
			IPictureDisp res = Utils.GetPictureDisp(@sResName);
			return res;
		}

		//-------------------------------------------------------------------------------
		public string getLabel(IRibbonControl control)
		{
			switch (control.Id)
			{
				case IDs.SZ_DIRS:
					// Without a Context, the dropdown shows the name of direction 0.
					if (null == control.Context)
						return Addin.TheAddin.Directions.get_DirName(0);
					else
						return Addin.TheAddin.GetOrCreateWorker(control).ActiveDirName;
				case IDs.SZ_TPLS:
					// Without a Context, the label is template 0 of direction 0.
					if (null == control.Context)
						return Addin.TheAddin.Directions.get_Templates(0).get_Template(0).Name;
					else
						return Addin.TheAddin.GetOrCreateWorker(control).ActiveTplName;
				default:
					return IDs.LabelFromId(control.Id);
			}
		}

		//-------------------------------------------------------------------------------
		public string getTooltip(IRibbonControl control)
		{
			return IDs.TooltipFromId(control.Id);
		}

		//-------------------------------------------------------------------------------
		public string getSupertip(IRibbonControl control)
		{
			return IDs.SupertipFromId(control.Id);
		}

		//-------------------------------------------------------------------------------
		public int getItemCount(IRibbonControl control)
		{
			switch (control.Id)
			{
				case IDs.SZ_DIRS:
					// The directions count does not depend on Context.
					return Addin.TheAddin.Directions.Count;
				case IDs.SZ_TPLS:
					// With a Context, templates come from the direction of the worker's document.
					// Without one, they come from direction 0.
					if (null == control.Context)
						return Addin.TheAddin.Directions.get_Templates(0).Count;
					else
						return Addin.TheAddin.GetOrCreateWorker(control).CtlDocument.Direction.Templates.Count;
				default:
					return 0;
			}
		}

		//-------------------------------------------------------------------------------
		public string getItemId(IRibbonControl control, int Index)
		{
			switch (control.Id)
			{
				case IDs.SZ_DIRS:
					// The item id carries the direction id from Directions, not the list index.
					// Index is cast to short for the COM call.
					return IDs.IdFromDirId(Addin.TheAddin.Directions.get_DirID((short)Index));
				case IDs.SZ_TPLS:
					if (null == control.Context)
						return IDs.IdFromTplId(Addin.TheAddin.Directions.get_Templates(0).get_Template((short)Index).Name);
					else
						return IDs.IdFromTplId(Addin.TheAddin.
							GetOrCreateWorker(control).CtlDocument.Direction.Templates.get_Template((short)Index).Name);
				default:
					// Other controls get the control id with the index appended, so "X" at index 2
					// gives "X2".
					return control.Id + Index;
			}
		}

		//-------------------------------------------------------------------------------
		public string getItemLabel(IRibbonControl control, int Index)
		{
			switch (control.Id)
			{
				case IDs.SZ_DIRS:
					return Addin.TheAddin.Directions.get_DirName((short)Index);
				case IDs.SZ_TPLS:
					if (null == control.Context)
						return Addin.TheAddin.Directions.get_Templates(0).get_Template((short)Index).Name;
					else
						return Addin.TheAddin.GetOrCreateWorker(control).
							CtlDocument.Direction.Templates.get_Template((short)Index).Name;
				default:
					return control.Id + Index;
			}
		}

		//-------------------------------------------------------------------------------
		public string getSelectedItemId(IRibbonControl control)
		{
			switch (control.Id)
			{
				case IDs.SZ_DIRS:
					if (null != control.Context)
						return IDs.IdFromDirId(Addin.TheAddin.GetOrCreateWorker(control).ActiveDirId);
					// "-1" matches no item id built by IdFromDirId.
					return "-1";
				case IDs.SZ_TPLS:
					if (null != control.Context)
						return IDs.IdFromTplId(Addin.TheAddin.GetOrCreateWorker(control).ActiveTplId);
					break;
				default:
					break;
			}
			// Templates without a Context, and every other control, report an empty selection.
			return "";
		}

		//-------------------------------------------------------------------------------
		public virtual bool getEnabled(IRibbonControl control)
		{
			// Данный метод никогда не должен выскочить. См.на первой же проверке ниже. 
			// Поскольку в данном методе (и в некоторых других методах интерфейса), 
			// мы ходим в наш объект через boxed object (который предоставляет Office),
			// то никаких try/catch здесь нельзя, т.к. мы ловим не наши исключения и не наш boxed object, 
			// и при обращении к нему заново -conversion casting и прочие фейлы приводят к еще большему
			// smash'y. Таким образом, исключения из данного метода пусть убивают хост-процесс.
			// И это правильно, поскольку при такого плана фейлах (независимо, наши он исключения, 
			// .Net'овские или иные) ничему уже верить нельзя, а значит - разбираться. 

			if (null == Addin.TheAddin || !Addin.TheAddin.IsStarted)
				return false;

			// An add-in that has started but is disabled shows its controls greyed out, since
			// getVisible still returns true.
			if (Addin.TheAddin.IsDisabled)
				return false;

			// Controls without a document context stay disabled.
			if (null == control.Context)
				return false;
			Worker worker = Addin.TheAddin.GetOrCreateWorker(control);
			return worker.GetEnabled(control);
		}

		//-------------------------------------------------------------------------------
		public virtual bool getVisible(IRibbonControl control)
		{
			// Visibility depends only on start-up, not on Context or IsDisabled.
			if (null == Addin.TheAddin || !Addin.TheAddin.IsStarted)
				return false;

			return true;
		}

		//-------------------------------------------------------------------------------
		public virtual bool getPressed(IRibbonControl control)
		{
			if (null == control.Context)
				return false;
			Worker worker = Addin.TheAddin.GetOrCreateWorker(control);
			return worker.GetPressed(control);
		}

		//-------------------------------------------------------------------------------
		public virtual void onAction(IRibbonControl control)
		{
			// All three action overloads end in onAction3. Parameters that Office does not supply
			// are passed as null.
			onAction3(control, null, null);
		}

		//-------------------------------------------------------------------------------
		public virtual void onAction2(IRibbonControl control, object param1)
		{
			onAction3(control, param1, null);
		}

		//-------------------------------------------------------------------------------
		public virtual void onAction3(IRibbonControl control, object param1, object param2)
		{
			try
			{
				// Обработка из контекста организации перевода и без контекста
				if (IDs.SZ_HELP == control.Id)
				{
					// Help is handled before the Context check, so it works with no document open.
					Addin.TheAddin.OnHelp();
					return;
				}

				if (null == control.Context)
					return;

				Worker worker = Addin.TheAddin.GetOrCreateWorker(control);
				worker.OnCommand(control, param1, param2);
			}
			catch (Exception Ex)
			{
				// В бою (и дебуге) данный метод никогда не должен выскочить, см.коммент в getEnabled
				Addin.MessageBox(Ex.Message);
				// The message and the stack trace are shown in two separate boxes.
				Addin.MessageBox(Ex.StackTrace);
			}
		}

		private IRibbonUI ribbon;

	};
}
