// Stands for the translation engine's type library FenteTia: the document, its directions,
// templates, dictionaries and text ranges (only the types the add-in base calls; the five
// interfaces of 001_FenteTia stay there). Plain stand-in: the engine's directions, each with
// its templates, dictionaries and translation memory, are held in EngineData below. A
// translation returns the source text marked with the direction and template used, and the
// engine's own dialogs return at once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using ptdobjLib;

namespace FenteTia
{
	public enum tagDICTTYPE
	{
		DCT_GENERAL = 0,
		DCT_USER = 1,
		DICTTYPE_SMART_COMMERCIAL = 2
	}

	public enum tagUSERSKILL
	{
		USERSKILL_BEGINNER = 0,
		USERSKILL_EXPERT = 1
	}

	public interface IPromtTemplate
	{
		string Name { get; }
	}

	public interface IPromtTemplates
	{
		short Count { get; }
		IPromtTemplate get_Template(short Index);
	}

	public interface IPromtCtlDictionary
	{
		tagDICTTYPE Type { get; }
		string Title { get; }
	}

	public interface IPromtCtlDictionaries
	{
		short Count { get; }
		IPromtCtlDictionary get_Dictionary(short Index);
	}

	public interface IPromtUnkWords
	{
		short Count { get; }
		string get_Word(short Index);
		void RemoveAll();
	}

	public interface IPromtSemantics
	{
		string get_Name(short Index);
	}

	public interface IPromtRanges
	{
		void Clear();
		string Text { get; set; }
		short Count { get; }
		PRMRANGELib.IPromtRange get_Range(short Index);
	}

	public interface IPromtCtlDirection
	{
		string Name { get; }
		IPromtTemplates Templates { get; }
		string ActiveTemplate { get; set; }
		IPromtCtlDictionaries Dictionaries { get; }
		IPromtUnkWords UnkWords { get; }
		IPromtSemantics Semantics { get; }
		tagUSERSKILL UserSkill { get; set; }
		void DlgAddWWT(string Word);
		void DlgEditUnkWords();
		void DlgEditEntry(string Word);
	}

	public interface IPromtCtlDirection2 : IPromtCtlDirection
	{
		void Translate2(IPromtRanges Src, IPromtRanges Trd, object Reserved);
	}

	public interface IPromtCtlDirection7 : IPromtCtlDirection2
	{
		int TemplateChanges { get; }
		void DlgEditTemplates3(object hWnd, ref int Result);
	}

	public interface IPromtCtlDirections
	{
		short Count { get; }
		int get_DirID(short Index);
		string get_DirName(short Index);
		// A VARIANT: a direction id, or else an index into the directions.
		IPromtTemplates get_Templates(object Index);
	}

	public interface IPromtCtlDocument
	{
		IPromtCtlDirection Direction { get; }
		int ActiveDirID { get; set; }
		IPromtCtlDirections Directions { get; }
	}

	public interface IPromtCtlDocument5 : IPromtCtlDocument
	{
		void DlgSaveAsTemplate(int DirID, object Name);
		void SaveAsTemplate(int DirID, object Name);
		void DlgEditTopic(ref int ActivePart);
	}

	/// <summary>
	/// A document of the engine: one direction object per direction, so the active template
	/// and the topic changes are kept per document. The first direction is active at the start.
	/// </summary>
	public class PromtCtlDocumentClass : IPromtCtlDocument5
	{
		private readonly Dictionary<int, PromtCtlDirection> dirs = new Dictionary<int, PromtCtlDirection>();
		private int activeDirID = EngineData.Directions[0].Id;

		public IPromtCtlDirection Direction
		{
			get { return GetDirection(activeDirID); }
		}

		public int ActiveDirID
		{
			get { return activeDirID; }
			set
			{
				if (EngineData.Find(value) == null)
					throw new ArgumentException("Unknown direction " + value);
				activeDirID = value;
			}
		}

		public IPromtCtlDirections Directions
		{
			get { return new PromtCtlDirectionsClass(); }
		}

		// The dialog returns at once, as if the user confirmed it.
		public void DlgSaveAsTemplate(int DirID, object Name)
		{
			SaveAsTemplate(DirID, Name);
		}

		// The topic is saved into the direction's template, which leaves no unsaved changes.
		public void SaveAsTemplate(int DirID, object Name)
		{
			GetDirection(DirID).changes = 0;
		}

		public void DlgEditTopic(ref int ActivePart)
		{
		}

		private PromtCtlDirection GetDirection(int id)
		{
			PromtCtlDirection d;
			if (!dirs.TryGetValue(id, out d))
			{
				DirData data = EngineData.Find(id);
				if (data == null) throw new ArgumentException("Unknown direction " + id);
				d = new PromtCtlDirection(data);
				dirs.Add(id, d);
			}
			return d;
		}
	}

	/// <summary>
	/// All directions of the engine.
	/// </summary>
	public class PromtCtlDirectionsClass : IPromtCtlDirections
	{
		public short Count
		{
			get { return (short)EngineData.Directions.Length; }
		}

		public int get_DirID(short Index)
		{
			return EngineData.Directions[Index].Id;
		}

		public string get_DirName(short Index)
		{
			return EngineData.Directions[Index].Name;
		}

		public IPromtTemplates get_Templates(object Index)
		{
			int i = Convert.ToInt32(Index);
			DirData d = EngineData.Find(i) ?? EngineData.Directions[i];
			return new TemplateList(d.Templates);
		}
	}

	/// <summary>
	/// A direction as a document sees it. Words added as do-not-translate count as changes of
	/// the document topic until it is saved; words a translation did not find are collected as
	/// unknown words.
	/// </summary>
	internal sealed class PromtCtlDirection : IPromtCtlDirection7
	{
		private static readonly Regex Word = new Regex(@"\w+");

		private readonly DirData data;
		private string activeTemplate = "";
		private tagUSERSKILL userSkill;
		// Do-not-translate words with their semantics index.
		private readonly Dictionary<string, short> reserved = new Dictionary<string, short>();
		private readonly UnknownWords unknown = new UnknownWords();
		internal int changes;

		internal PromtCtlDirection(DirData data)
		{
			this.data = data;
		}

		public string Name
		{
			get { return data.Name; }
		}

		public IPromtTemplates Templates
		{
			get { return new TemplateList(data.Templates); }
		}

		public string ActiveTemplate
		{
			get { return activeTemplate; }
			set { activeTemplate = value ?? ""; }
		}

		public IPromtCtlDictionaries Dictionaries
		{
			get { return new DictionaryList(data.Dictionaries); }
		}

		public IPromtUnkWords UnkWords
		{
			get { return unknown; }
		}

		public IPromtSemantics Semantics
		{
			get { return EngineData.Semantics; }
		}

		public tagUSERSKILL UserSkill
		{
			get { return userSkill; }
			set { userSkill = value; }
		}

		// Read late-bound (by name) by the add-in: the direction's translation memories.
		public IPTDCtlMemories Memories
		{
			get { return new PromtCtlMemories(data); }
		}

		public int TemplateChanges
		{
			get { return changes; }
		}

		// The dialog returns at once, as if the user confirmed the word with the first semantics.
		public void DlgAddWWT(string Word)
		{
			if (Word == null || Word.Trim() == "") return;
			reserved[Word.Trim().ToLowerInvariant()] = 0;
			changes++;
		}

		public void DlgEditUnkWords()
		{
		}

		public void DlgEditEntry(string Word)
		{
		}

		public void DlgEditTemplates3(object hWnd, ref int Result)
		{
		}

		/// <summary>
		/// Trd gets the source text after the marker of the direction and template; when Trd is
		/// the engine's own ranges object, it also gets one range per word of the source, with the
		/// properties that say where the word's translation came from.
		/// </summary>
		public void Translate2(IPromtRanges Src, IPromtRanges Trd, object Reserved)
		{
			string src = Src.Text ?? "";
			string mark = EngineData.Marker(this);
			Trd.Text = mark + src;
			PRMRANGELib.PromtRangesClass ranges = Trd as PRMRANGELib.PromtRangesClass;
			if (ranges == null) return;
			foreach (Match m in Word.Matches(src))
			{
				PRMRANGELib.PromtRange r = new PRMRANGELib.PromtRange(
					m.Index, m.Length, mark.Length + m.Index, m.Length);
				Describe(m.Value, r);
				ranges.Add(r);
			}
		}

		private void Describe(string word, PRMRANGELib.PromtRange r)
		{
			string w = word.ToLowerInvariant();
			short sem;
			int match;
			if (Regex.IsMatch(w, @"^\d+$"))
			{
				r.Set("DICT_NUMBER", (short)-4);
			}
			else if (reserved.TryGetValue(w, out sem))
			{
				r.Set("RESERVED_WORD", sem);
				r.Set("RW_TRANSLIT", EngineData.Translit(word, EngineData.TargetLID(data.Id) == 0x0419));
			}
			else if (data.Memory.TryGetValue(w, out match))
			{
				r.Set("RANGEPROP_PTD_MEMORY", (short)0);
				r.Set("RANGEPROP_PTD_MATCH", match);
			}
			else
			{
				// Every translation of the word in every dictionary, with the dictionary's index.
				List<KeyValuePair<short, string>> vars = new List<KeyValuePair<short, string>>();
				for (short d = 0; d < data.Dictionaries.Length; d++)
				{
					string[] trs;
					if (data.Dictionaries[d].Entries.TryGetValue(w, out trs))
						foreach (string tr in trs)
							vars.Add(new KeyValuePair<short, string>(d, tr));
				}
				if (vars.Count == 1)
				{
					r.Set("DICT_NUMBER", vars[0].Key);
				}
				else if (vars.Count > 1)
				{
					r.Set("VARIANTS", true);
					r.Set("VAR_COUNT", (short)vars.Count);
					for (int i = 0; i < vars.Count; i++)
					{
						r.Set("VAR_DICT" + (i + 1), vars[i].Key);
						r.Set("VAR_TR" + (i + 1), vars[i].Value);
					}
				}
				else
				{
					r.Set("UNKNOWN_WORD", true);
					unknown.Add(word);
				}
			}
		}
	}

	internal sealed class TemplateList : IPromtTemplates
	{
		private readonly TplData[] tpls;

		internal TemplateList(TplData[] tpls)
		{
			this.tpls = tpls;
		}

		public short Count
		{
			get { return (short)tpls.Length; }
		}

		public IPromtTemplate get_Template(short Index)
		{
			return tpls[Index];
		}
	}

	internal sealed class DictionaryList : IPromtCtlDictionaries
	{
		private readonly DictData[] dicts;

		internal DictionaryList(DictData[] dicts)
		{
			this.dicts = dicts;
		}

		public short Count
		{
			get { return (short)dicts.Length; }
		}

		public IPromtCtlDictionary get_Dictionary(short Index)
		{
			return dicts[Index];
		}
	}

	internal sealed class UnknownWords : IPromtUnkWords
	{
		private readonly List<string> words = new List<string>();

		internal void Add(string word)
		{
			if (!words.Contains(word)) words.Add(word);
		}

		public short Count
		{
			get { return (short)words.Count; }
		}

		public string get_Word(short Index)
		{
			return words[Index];
		}

		public void RemoveAll()
		{
			words.Clear();
		}
	}

	internal sealed class SemanticsList : IPromtSemantics
	{
		private readonly string[] names;

		internal SemanticsList(params string[] names)
		{
			this.names = names;
		}

		public string get_Name(short Index)
		{
			return names[Index];
		}
	}

	/// <summary>
	/// The translation memories of a direction: it has one, at index 0; an index may also be
	/// the memory's title.
	/// </summary>
	internal sealed class PromtCtlMemories : IPTDCtlMemories
	{
		private readonly DirData data;

		internal PromtCtlMemories(DirData data)
		{
			this.data = data;
		}

		public IPTDCtlMemory this[object Index]
		{
			get
			{
				string title = Index as string;
				if (title != null ? title == data.MemoryTitle : Convert.ToInt32(Index) == 0)
					return new PromtCtlMemory(data);
				throw new ArgumentException("No memory " + Index);
			}
		}

		public void Logon(int Mode, string Client, object Reserved) { throw new NotSupportedException(); }
		public IPTDCtlMemory New(object pProps) { throw new NotSupportedException(); }
		public short GUID2Index(string GUID) { throw new NotSupportedException(); }
		public IPTDCtlMemory DlgNewMemory(object hWnd, object Filter) { throw new NotSupportedException(); }
		public IPTDCtlMemory DlgMemories(object hWnd, int lMode, object Params) { throw new NotSupportedException(); }
		public short Name2Index(string Name) { throw new NotSupportedException(); }
		public void Delete(object Index) { throw new NotSupportedException(); }
		public PTDCtlRecordset AlignTexts(object ToMemIndex, object Source, PTDSegmentationRules pSourceRules,
			object Target, PTDSegmentationRules pTargetRules, object pProgress) { throw new NotSupportedException(); }
		public IPTDCtlMemory Import(object var) { throw new NotSupportedException(); }
	}

	internal sealed class PromtCtlMemory : IPTDCtlMemory
	{
		private readonly DirData data;

		internal PromtCtlMemory(DirData data)
		{
			this.data = data;
		}

		public string Title
		{
			get { return data.MemoryTitle; }
		}

		public int SourceLCID
		{
			get { return data.Id & 0xFFFF; }
		}

		public int TargetLCID
		{
			get { return EngineData.TargetLID(data.Id); }
		}

		public object Properties
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public void DlgProperties(object hWnd) { throw new NotSupportedException(); }
		public object QueryPropSchema { get { throw new NotSupportedException(); } }
		public object SvrMemory { get { throw new NotSupportedException(); } }
		public string GUID { get { throw new NotSupportedException(); } }
	}

	internal sealed class TplData : IPromtTemplate
	{
		private readonly string name;
		internal readonly string[] Keywords;
		// Titles of the dictionaries advised for texts of this template.
		internal readonly string[] Advice;

		internal TplData(string name, string keywords, string advice)
		{
			this.name = name;
			Keywords = keywords.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			Advice = advice.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
		}

		public string Name
		{
			get { return name; }
		}
	}

	internal sealed class DictData : IPromtCtlDictionary
	{
		private readonly string title;
		private readonly tagDICTTYPE type;
		// Word (lower case) and its translations.
		internal readonly Dictionary<string, string[]> Entries = new Dictionary<string, string[]>();

		// entries: "word=translation|translation; word=translation"
		internal DictData(string title, tagDICTTYPE type, string entries)
		{
			this.title = title;
			this.type = type;
			foreach (string e in entries.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] kv = e.Split('=');
				Entries[kv[0].Trim()] = kv[1].Trim().Split('|');
			}
		}

		public tagDICTTYPE Type
		{
			get { return type; }
		}

		public string Title
		{
			get { return title; }
		}
	}

	/// <summary>
	/// A direction of the engine. The id has the source language in the low word and the
	/// target language in the high word.
	/// </summary>
	internal sealed class DirData
	{
		internal readonly int Id;
		internal readonly string Name;
		internal readonly TplData[] Templates;
		internal readonly DictData[] Dictionaries;
		internal readonly string MemoryTitle;
		// Word (lower case) of the memory and its match percent.
		internal readonly Dictionary<string, int> Memory = new Dictionary<string, int>();

		// memory: "word=percent; word=percent"
		internal DirData(int id, string name, TplData[] templates, DictData[] dictionaries, string memoryTitle, string memory)
		{
			Id = id;
			Name = name;
			Templates = templates;
			Dictionaries = dictionaries;
			MemoryTitle = memoryTitle;
			foreach (string e in memory.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] kv = e.Split('=');
				Memory[kv[0].Trim()] = int.Parse(kv[1].Trim(), CultureInfo.InvariantCulture);
			}
		}
	}

	internal static class EngineData
	{
		internal static readonly DirData[] Directions =
		{
			new DirData(0x04190409, "English-Russian",
				new[]
				{
					new TplData("General", "", ""),
					new TplData("Computers", "computer computers software network file files program data", "Computers|Internet"),
					new TplData("Business", "company market contract price bank money business", "Business|Banking")
				},
				new[]
				{
					new DictData("General", tagDICTTYPE.DCT_GENERAL,
						"hello=привет|здравствуйте; world=мир; file=файл; text=текст; good=хороший|добрый; day=день"),
					new DictData("User dictionary", tagDICTTYPE.DCT_USER, "addin=надстройка"),
					new DictData("Computers", tagDICTTYPE.DICTTYPE_SMART_COMMERCIAL,
						"computer=компьютер|ЭВМ; network=сеть; software=программное обеспечение; program=программа")
				},
				"English-Russian memory", "thanks=100; please=100; welcome=90"),
			new DirData(0x04090419, "Russian-English",
				new[]
				{
					new TplData("General", "", ""),
					new TplData("Computers", "компьютер сеть программа файл данные", "Computers"),
					new TplData("Business", "компания рынок договор цена банк", "Business|Finance")
				},
				new[]
				{
					new DictData("General", tagDICTTYPE.DCT_GENERAL,
						"привет=hello|hi; мир=world|peace; файл=file; текст=text; день=day"),
					new DictData("User dictionary", tagDICTTYPE.DCT_USER, "надстройка=add-in"),
					new DictData("Business", tagDICTTYPE.DICTTYPE_SMART_COMMERCIAL,
						"компания=company|firm; рынок=market; банк=bank")
				},
				"Russian-English memory", "спасибо=100; пожалуйста=95"),
			new DirData(0x04070409, "English-German",
				new[]
				{
					new TplData("General", "", ""),
					new TplData("Automotive", "car cars engine wheel brake motor", "Automotive")
				},
				new[]
				{
					new DictData("General", tagDICTTYPE.DCT_GENERAL, "hello=hallo; world=Welt; file=Datei|Akte; day=Tag"),
					new DictData("User dictionary", tagDICTTYPE.DCT_USER, ""),
					new DictData("Automotive", tagDICTTYPE.DICTTYPE_SMART_COMMERCIAL, "car=Auto|Wagen; engine=Motor; wheel=Rad")
				},
				"English-German memory", "thanks=100")
		};

		internal static readonly IPromtSemantics Semantics =
			new SemanticsList("Proper name", "Organization", "Place", "Product name");

		private const string Latin = "abvgdezijklmnoprstufhcy";
		private const string Cyrillic = "абвгдезийклмнопрстуфхцы";

		internal static int TargetLID(int dirId)
		{
			return (dirId >> 16) & 0xFFFF;
		}

		internal static DirData Find(int id)
		{
			foreach (DirData d in Directions)
				if (d.Id == id) return d;
			return null;
		}

		/// <summary>
		/// The marker a translation puts before the text: the direction's name and the active
		/// template, or the first template when none is active.
		/// </summary>
		internal static string Marker(IPromtCtlDirection dir)
		{
			string tpl = dir.ActiveTemplate;
			if (tpl == null || tpl == "") tpl = dir.Templates.get_Template(0).Name;
			return "[" + dir.Name + ": " + tpl + "] ";
		}

		/// <summary>
		/// Writes the word letter by letter in Cyrillic (toCyrillic) or in Latin script; letters
		/// without a counterpart stay as they are.
		/// </summary>
		internal static string Translit(string word, bool toCyrillic)
		{
			string from = toCyrillic ? Latin : Cyrillic;
			string to = toCyrillic ? Cyrillic : Latin;
			StringBuilder sb = new StringBuilder(word.Length);
			foreach (char c in word)
			{
				int i = from.IndexOf(char.ToLowerInvariant(c));
				sb.Append(i < 0 ? c : char.IsUpper(c) ? char.ToUpperInvariant(to[i]) : to[i]);
			}
			return sb.ToString();
		}
	}
}
