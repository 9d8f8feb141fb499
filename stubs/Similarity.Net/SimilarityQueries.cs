// Stand-in for the Lucene.Net 2.x contrib Similarity.Net (SimilarityQueries), building the query with
// the served Lucene.Net 4.8 through the extern alias lucene48.
extern alias lucene48;

using System.Collections;
using System.Collections.Generic;
using System.IO;
using Lucene.Net.Analysis;
using L48 = lucene48::Lucene.Net.Search;
using L48I = lucene48::Lucene.Net.Index;

namespace Similarity.Net
{
	public static class SimilarityQueries
	{
		// An OR query of the distinct terms the analyzer makes of body, leaving out the words in
		// stop (null for none); terms past the boolean clause limit are dropped.
		public static Lucene.Net.Search.Query FormSimilarQuery(string body, Analyzer a, string field, Hashtable stop)
		{
			TokenStream ts = a.TokenStream(field, new StringReader(body));
			L48.BooleanQuery tmp = new L48.BooleanQuery();
			HashSet<string> already = new HashSet<string>();
			Token t;
			while ((t = ts.Next()) != null)
			{
				string word = t.TermText();
				if (stop != null && stop.Contains(word))
				{
					continue;
				}
				if (!already.Add(word))
				{
					continue;
				}
				try
				{
					tmp.Add(new L48.TermQuery(new L48I.Term(field, word)), L48.Occur.SHOULD);
				}
				catch (L48.BooleanQuery.TooManyClausesException)
				{
					break;
				}
			}
			return new Lucene.Net.Search.Query(tmp);
		}
	}
}
