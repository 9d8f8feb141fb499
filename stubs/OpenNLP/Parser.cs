// Stand-in for SharpNLP (OpenNLP.Tools.Parser) in place of the treebank parser and its models:
// a flat parse. The model folder and tag-dictionary options are accepted and not read; no model
// file is needed. The sentence is tokenized by the rule-based tokenizer and its text is the
// tokens joined by single spaces; the parse is a "TOP" node over one "S" node over one word node
// per token (type "X", the treebank's label for an unknown constituent, in place of the tagger's
// part of speech) over its "TK" node, each node spanning its part of that text.
using System.Collections.Generic;
using OpenNLP.Tools.Tokenize;
using OpenNLP.Tools.Util;

namespace OpenNLP.Tools.Parser
{
	public class EnglishTreebankParser
	{
		public EnglishTreebankParser(string dataDirectory, bool useTagDictionary, bool useCaseSensitiveTagDictionary)
		{
		}

		public Parse DoParse(string line)
		{
			List<string> tokens = new List<string>();
			foreach (Span span in EnglishMaximumEntropyTokenizer.TokenizePositions(line))
			{
				tokens.Add(line.Substring(span.Start, span.End - span.Start));
			}
			string text = string.Join(" ", tokens.ToArray());
			List<Parse> tokenParses = new List<Parse>();
			int start = 0;
			foreach (string token in tokens)
			{
				Span span = new Span(start, start + token.Length);
				tokenParses.Add(new Parse(text, span, "X", new Parse[] { new Parse(text, span, "TK", new Parse[0]) }));
				start += token.Length + 1;
			}
			Span whole = new Span(0, text.Length);
			Parse sentence = new Parse(text, whole, "S", tokenParses.ToArray());
			return new Parse(text, whole, "TOP", new Parse[] { sentence });
		}
	}

	public class Parse
	{
		private readonly string text;
		private readonly Span span;
		private readonly string type;
		private readonly Parse[] children;

		internal Parse(string text, Span span, string type, Parse[] children)
		{
			this.text = text;
			this.span = span;
			this.type = type;
			this.children = children;
		}

		/// <summary>
		/// The whole parsed text, the same for every node; Span gives this node's part of it.
		/// </summary>
		public string Text
		{
			get { return text; }
		}

		public Span Span
		{
			get { return span; }
		}

		public string Type
		{
			get { return type; }
		}

		public Parse[] GetChildren()
		{
			return children;
		}
	}
}
