// Stand-in for SharpNLP (OpenNLP.Tools.Tokenize): a rule-based English tokenizer in place of the
// maximum-entropy model. The model path is accepted and not read; no model file is needed.
// Text is split at white space; from each piece, leading quotes and brackets and trailing
// punctuation become tokens of their own, and a trailing "n't", "'s", "'re", "'ve", "'ll", "'d" or
// "'m" is split off ("don't" gives "do", "n't"). A trailing period after a letter stays on a word
// that has another period in it ("U.S.", "e.g."). Letters, digits and inner marks ("e-mail", "3.5") stay
// together.
using System.Collections.Generic;
using OpenNLP.Tools.Util;

namespace OpenNLP.Tools.Tokenize
{
	public class EnglishMaximumEntropyTokenizer
	{
		private const string leading = "\"'([{<`\u201C\u2018\u00AB";
		private const string trailing = ".,;:!?\"')]}>\u201D\u2019\u00BB";
		private static readonly string[] clitics = { "n't", "'s", "'re", "'ve", "'ll", "'d", "'m" };
		private bool alphaNumericOptimization;

		public EnglishMaximumEntropyTokenizer(string name)
		{
		}

		/// <summary>
		/// A piece made only of letters and digits is one token. The rules never split such a
		/// piece, so this setting is kept but changes no result.
		/// </summary>
		public bool AlphaNumericOptimization
		{
			get { return alphaNumericOptimization; }
			set { alphaNumericOptimization = value; }
		}

		public string[] Tokenize(string input)
		{
			List<string> tokens = new List<string>();
			foreach (Span span in TokenizePositions(input))
			{
				tokens.Add(input.Substring(span.Start, span.End - span.Start));
			}
			return tokens.ToArray();
		}

		internal static List<Span> TokenizePositions(string input)
		{
			List<Span> spans = new List<Span>();
			int i = 0;
			while (i < input.Length)
			{
				while (i < input.Length && char.IsWhiteSpace(input[i])) i++;
				int start = i;
				while (i < input.Length && !char.IsWhiteSpace(input[i])) i++;
				if (i > start) SplitPiece(input, start, i, spans);
			}
			return spans;
		}

		private static void SplitPiece(string input, int start, int end, List<Span> spans)
		{
			while (start < end && leading.IndexOf(input[start]) >= 0)
			{
				spans.Add(new Span(start, start + 1));
				start++;
			}
			List<Span> tail = new List<Span>();
			while (end > start && trailing.IndexOf(input[end - 1]) >= 0)
			{
				if (input[end - 1] == '.' && end - 2 > start && char.IsLetter(input[end - 2]) && input.IndexOf('.', start, end - 1 - start) >= 0) break;
				tail.Insert(0, new Span(end - 1, end));
				end--;
			}
			if (end > start)
			{
				string word = input.Substring(start, end - start).ToLower();
				foreach (string clitic in clitics)
				{
					if (word.Length > clitic.Length && word.EndsWith(clitic))
					{
						spans.Add(new Span(start, end - clitic.Length));
						start = end - clitic.Length;
						break;
					}
				}
				spans.Add(new Span(start, end));
			}
			spans.AddRange(tail);
		}
	}
}
