// Stand-in for the C# port of the KStem English stemmer (LuceneFilters.KStemmer.KStemmer), handing on to
// KStemFilter of the served Lucene.Net.Analysis.Common 4.8 through the extern alias lucene48.
extern alias lucene48;

using System.IO;
using lucene48::Lucene.Net.Analysis;
using lucene48::Lucene.Net.Analysis.Core;
using lucene48::Lucene.Net.Analysis.En;
using lucene48::Lucene.Net.Analysis.TokenAttributes;

namespace LuceneFilters.KStemmer
{
	public class KStemmer
	{
		// The stem of one lower-case word; text that is not a lower-case word comes back as it is.
		public string stem(string term)
		{
			using (TokenStream ts = new KStemFilter(new KeywordTokenizer(new StringReader(term))))
			{
				ICharTermAttribute text = ts.AddAttribute<ICharTermAttribute>();
				ts.Reset();
				string result = ts.IncrementToken() ? text.ToString() : term;
				ts.End();
				return result;
			}
		}
	}
}
