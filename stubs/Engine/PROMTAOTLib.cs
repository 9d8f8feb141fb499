// Stands for the translation engine's type library PROMTAOTLib: the template analyzer. It
// counts in a text the words that point to each template of a direction; the templates with
// hits, most hits first, are its result, and the dictionaries advised for those templates are
// its advice.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using FenteTia;

namespace PROMTAOTLib
{
	public interface IPromt5TemplateAnalyzer
	{
		void Analyze(string Text, object Reserved);
		// The best template of the last analysis, or "" when no template fits.
		string Template { get; }
		string get_BestAdvice(out int Pos);
		string get_NextAdvice(int Pos, string Prev, out int NextPos);
		string get_NextTemplate(string Prev);
	}

	public class PromtTemplateAnalyzerClass : IPromt5TemplateAnalyzer
	{
		private readonly DirData data;
		private readonly List<string> templates = new List<string>();
		private readonly List<string> advice = new List<string>();

		/// <summary>
		/// An analyzer for the templates of the direction DirID.
		/// </summary>
		public PromtTemplateAnalyzerClass(int DirID)
		{
			data = EngineData.Find(DirID);
			if (data == null) throw new ArgumentException("Unknown direction " + DirID);
		}

		public void Analyze(string Text, object Reserved)
		{
			templates.Clear();
			advice.Clear();
			List<KeyValuePair<int, TplData>> hits = new List<KeyValuePair<int, TplData>>();
			foreach (TplData t in data.Templates)
			{
				int n = 0;
				foreach (Match m in Regex.Matches(Text ?? "", @"\w+"))
					if (Array.IndexOf(t.Keywords, m.Value.ToLowerInvariant()) >= 0) n++;
				if (n > 0) hits.Add(new KeyValuePair<int, TplData>(n, t));
			}
			// Most hits first; equal counts keep the order of the templates.
			while (hits.Count > 0)
			{
				int i = 0;
				for (int j = 1; j < hits.Count; j++)
					if (hits[j].Key > hits[i].Key) i = j;
				TplData t = hits[i].Value;
				hits.RemoveAt(i);
				templates.Add(t.Name);
				foreach (string a in t.Advice)
					if (!advice.Contains(a)) advice.Add(a);
			}
		}

		public string Template
		{
			get { return templates.Count > 0 ? templates[0] : ""; }
		}

		public string get_BestAdvice(out int Pos)
		{
			Pos = 0;
			return advice.Count > 0 ? advice[0] : "";
		}

		// Pos is the cursor get_BestAdvice or the last call gave; Prev is not needed.
		public string get_NextAdvice(int Pos, string Prev, out int NextPos)
		{
			NextPos = Pos + 1;
			return NextPos < advice.Count ? advice[NextPos] : "";
		}

		public string get_NextTemplate(string Prev)
		{
			int i = templates.IndexOf(Prev) + 1;
			return i > 0 && i < templates.Count ? templates[i] : "";
		}
	}
}
