// Stand-in for SharpNLP (OpenNLP.Tools.SentenceDetect): a rule-based English sentence detector in
// place of the maximum-entropy model. The model path is accepted and not read; no model file is
// needed. A sentence ends at '.', '!' or '?' (with any closing quotes or brackets after it) when
// white space and then an upper-case letter, a digit or an opening quote or bracket follow, and
// the word before a '.' is no common abbreviation or single-letter initial.
using System.Collections.Generic;

namespace OpenNLP.Tools.SentenceDetect
{
	public class MaximumEntropySentenceDetector
	{
		private static readonly string[] abbreviations = {
			"mr", "mrs", "ms", "dr", "prof", "st", "jr", "sr", "vs", "etc", "e.g", "i.e", "no", "fig", "inc", "ltd", "co", "corp",
			"jan", "feb", "mar", "apr", "jun", "jul", "aug", "sep", "sept", "oct", "nov", "dec", "approx", "dept", "vol", "p", "pp" };

		/// <summary>
		/// Returns the sentences of the text, each trimmed; blank text gives none.
		/// </summary>
		public string[] SentenceDetect(string input)
		{
			List<string> sentences = new List<string>();
			int start = 0;
			for (int i = 0; i < input.Length; i++)
			{
				char c = input[i];
				if (c != '.' && c != '!' && c != '?') continue;
				int end = i + 1;
				while (end < input.Length && ".!?\"')]}\u201D\u2019\u00BB".IndexOf(input[end]) >= 0) end++;
				int next = end;
				while (next < input.Length && char.IsWhiteSpace(input[next])) next++;
				if (next == end || next == input.Length) continue;
				char n = input[next];
				if (!char.IsUpper(n) && !char.IsDigit(n) && "\"'([{\u201C\u2018\u00AB".IndexOf(n) < 0) continue;
				if (c == '.' && IsAbbreviation(input, i)) continue;
				Add(sentences, input.Substring(start, end - start));
				start = next;
				i = next - 1;
			}
			Add(sentences, input.Substring(start));
			return sentences.ToArray();
		}

		private static void Add(List<string> sentences, string sentence)
		{
			sentence = sentence.Trim();
			if (sentence.Length > 0) sentences.Add(sentence);
		}

		/// <summary>
		/// The word ending at the period at dot, as in "Mr." or "e.g.", or a single letter.
		/// </summary>
		private static bool IsAbbreviation(string input, int dot)
		{
			int begin = dot;
			while (begin > 0 && !char.IsWhiteSpace(input[begin - 1])) begin--;
			string word = input.Substring(begin, dot - begin).TrimStart('"', '\'', '(', '[', '{').ToLower();
			if (word.Length == 1 && char.IsLetter(word[0])) return true;
			return System.Array.IndexOf(abbreviations, word) >= 0;
		}
	}

	public class EnglishMaximumEntropySentenceDetector : MaximumEntropySentenceDetector
	{
		public EnglishMaximumEntropySentenceDetector(string name)
		{
		}
	}
}
