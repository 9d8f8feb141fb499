/*
 * Converts between ribbon control ids and the values they carry, and finds each control's label,
 * tooltip and supertip text in the assembly resources. An id is a group prefix such as SZ_DIRS or
 * SZ_TPLS, then a dot, then a direction number or template name. The builder methods append that
 * suffix. The reader methods recover it through IdFromId, which keeps only the text after the last
 * dot. Resource keys are "lb", "tt" or "st" followed by that same last segment. When a key is
 * missing or its text is empty, the lookups return the control id itself.
 */
using System;
using System.Text;

namespace JalmeRa.BaseAddin
{
	/// <summary>
	/// Обеспечивает перевод между концепциями "ИД" - имя закладки в кодах документа для направления или модели, и собственно - Ид элемента ленты
	/// </summary>
	public static class IDs
	{
		//-------------------------------------------------------------------------------------------
		// Элементы ленты из базового расширения, не поименованные в проектах расширений и адд-ина
		//
		public const string SZ_DIRS = "Promt.Dirs";
		public const string SZ_TPLS = "Promt.Tpls";
		public const string SZ_DETECTTOPIC = "Promt.DirTpl.DetectTopic";
		public const string SZ_DOCTOPIC = "Promt.DocTopic.EditDocTopic";
		public const string SZ_ENTRY = "Promt.DocTopic.Entry";
		public const string SZ_ADDWWT = "Promt.DocTopic.AddWwt";
		public const string SZ_UNKWORDS = "Promt.DocTopic.UnkWords";
		public const string SZ_PANE = "Promt.Translate.Pane";
		public const string SZ_DOC = "Promt.Translate.Doc";
		public const string SZ_PARA = "Promt.Translate.Para";
		public const string SZ_SEL = "Promt.Translate.Sel";
		public const string SZ_FOLDER = "Promt.Translate.Folder";
		public const string SZ_PROMT = "Promt.Translate.Promt";
		public const string SZ_MAILS = "Promt.Translate.Mails";
		public const string SZ_PPT = "Promt.Translate.Ppt";
		public const string SZ_TPLSMNGR = "Promt.Misc.TplsMngr";
		public const string SZ_OPTIONS = "Promt.Misc.Options";
		public const string SZ_SPEAK = "Promt.Misc.Speak";
		public const string SZ_HELP = "Promt.Misc.Help";
		//-------------------------------------------------------------------------------------------
		// Элементы из пакета расширений для перевода
		// Тут все спорно, но делается для гарантии
		public const string SZ_MASTER = "Promt.Translate.Master";
		public const string SZ_MAIL_RULES = "Promt.Translate.MailRules";
		public const string SZ_MAIL_READ = "Promt.Translate.MailRead";
		public const string SZ_MAIL_WRITE = "Promt.Translate.MailWrite";
		public const string SZ_CELLS = "Promt.Translate.Cells";
		public const string SZ_SHEET = "Promt.Translate.Sheet";
		public const string SZ_BOOK = "Promt.Translate.Book";
		public const string SZ_ELEMENT = "Promt.Translate.Element";
		public const string SZ_PAGE = "Promt.Translate.Page";

		//-------------------------------------------------------------------------------------------
		public static string IdFromDirId(int nDir)
		{
			// For example, direction 5 gives "Promt.Dirs.5", and DirIdFromId turns it back into 5.
			return SZ_DIRS + "." + nDir.ToString();
		}

		//-------------------------------------------------------------------------------------------
		public static string IdFromTplId(string sTpl)
		{
			// Reading an id back keeps only the part after the last dot. A template name
			// containing dots, such as "a.b", therefore comes back from TplIdFromId as "b".
			return SZ_TPLS + "." + sTpl;
		}

		//-------------------------------------------------------------------------------------------
		public static int DirIdFromId(string sId)
		{
			// "Promt.Dirs.12" and a bare "12" both give 12. A last segment that is not an integer
			// makes int.Parse throw FormatException to the caller.
			return int.Parse(IdFromId(sId));
		}

		//-------------------------------------------------------------------------------------------
		/// <summary>
		/// На данный момент - просто id без префиксов
		/// </summary>
		public static string TplIdFromId(string sId)
		{
			return IdFromId(sId);
		}

		//-------------------------------------------------------------------------------------------
		public static string LabelFromId(string sId)
		{
			try
			{
				// For SZ_DETECTTOPIC the key is "lbDetectTopic". Any exception in the lookup,
				// including the one thrown below, returns the raw id, so the ribbon always gets
				// some text.
				string label = Properties.Resources.ResourceManager.GetString(LabelIdFromId(sId));
				// An empty resource counts as missing. The throw only routes control to the catch
				// fallback.
				if (null == label || "" == label)
					throw new Exception("Resource not found");

				return label;
			}
			catch
			{
				return sId;
			}
		}

		//-------------------------------------------------------------------------------------------
		public static string TooltipFromId(string sId)
		{
			try
			{
				// Works like LabelFromId with the "tt" key, so "Promt.Misc.Help" looks up
				// "ttHelp".
				string tooltip = Properties.Resources.ResourceManager.GetString(TooltipIdFromId(sId));
				if (null == tooltip || "" == tooltip)
					throw new Exception("Resource not found");

				return tooltip;
			}
			catch
			{
				return sId;
			}
		}

		//-------------------------------------------------------------------------------------------
		public static string SupertipFromId(string sId)
		{
			try
			{
				// Works like LabelFromId with the "st" key, so "Promt.Misc.Help" looks up
				// "stHelp".
				string supertip = Properties.Resources.ResourceManager.GetString(SupertipIdFromId(sId));
				if (null == supertip || "" == supertip)
					throw new Exception("Resource not found");

				return supertip;
			}
			catch
			{
				return sId;
			}
		}

		//-------------------------------------------------------------------------------------------
		#region Private methods

		internal static string LabelIdFromId(string sId)
		{
			// The three prefixes let one suffix name three resources. Ids in different groups that
			// end in the same segment share all three texts.
			return "lb" + IdFromId(sId);
		}
		
		internal static string TooltipIdFromId(string sId)
		{
			return "tt" + IdFromId(sId);
		}
		internal static string SupertipIdFromId(string sId)
		{
			return "st" + IdFromId(sId);
		}

		internal static string IdFromId(string sTag)
		{
			// An id without a dot is returned unchanged, so bare values and bare resource names
			// also pass through.
			if (sTag.IndexOf('.') < 0) // Совместимость
				return sTag;

			string[] sarId = sTag.Split(new char[] { '.' });
			// "Promt.DocTopic.AddWwt" gives "AddWwt". An id ending in a dot gives an empty string,
			// and a null tag throws NullReferenceException.
			return sarId[sarId.Length-1];
		}

		#endregion
	}
}
