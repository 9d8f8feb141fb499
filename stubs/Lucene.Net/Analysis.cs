// Stand-in for Lucene.Net 2.x Lucene.Net.Analysis (Analyzer, TokenStream, Token), handing on to the
// served Lucene.Net 4.8 analysis through the extern alias lucene48.
extern alias lucene48;

using System.Collections.Generic;
using System.IO;
using L48 = lucene48::Lucene.Net.Analysis;
using ICharTermAttribute = lucene48::Lucene.Net.Analysis.TokenAttributes.ICharTermAttribute;

namespace Lucene.Net.Analysis
{
	public class Analyzer
	{
		// The 4.8 analyzer that does the work; the IndexWriter indexes with it too.
		internal readonly L48.Analyzer inner;

		internal Analyzer(L48.Analyzer inner)
		{
			this.inner = inner;
		}

		// The terms are read at once and the 4.8 stream is closed, so the analyzer can be used
		// again (by the IndexWriter too) however far the caller reads.
		public TokenStream TokenStream(string fieldName, TextReader reader)
		{
			List<Token> tokens = new List<Token>();
			using (L48.TokenStream ts = inner.GetTokenStream(fieldName, reader))
			{
				ICharTermAttribute term = ts.AddAttribute<ICharTermAttribute>();
				ts.Reset();
				while (ts.IncrementToken())
				{
					tokens.Add(new Token(term.ToString()));
				}
				ts.End();
			}
			return new TokenStream(tokens);
		}
	}

	public sealed class TokenStream
	{
		private readonly List<Token> tokens;
		private int next;

		internal TokenStream(List<Token> tokens)
		{
			this.tokens = tokens;
		}

		// Returns null at the end of the stream.
		public Token Next()
		{
			return next < tokens.Count ? tokens[next++] : null;
		}
	}

	public class Token
	{
		private readonly string text;

		internal Token(string text)
		{
			this.text = text;
		}

		public string TermText()
		{
			return text;
		}
	}
}
