// Stand-in for the Lucene.Net 2.x contrib SnowballAnalyzer, handing on to the served
// Lucene.Net.Analysis.Common 4.8 SnowballAnalyzer through the extern alias lucene48: standard tokens,
// lower-cased, stemmed by the Snowball stemmer of the language named ("English", "Russian", "German"...).
extern alias lucene48;

using lucene48::Lucene.Net.Util;

// The 4.8 SnowballAnalyzer is marked obsolete there; it is the one that builds the 2.x chain.
#pragma warning disable CS0618

namespace Lucene.Net.Analysis.Snowball
{
	public class SnowballAnalyzer : Analyzer
	{
		public SnowballAnalyzer(string name) : base(new lucene48::Lucene.Net.Analysis.Snowball.SnowballAnalyzer(LuceneVersion.LUCENE_48, name))
		{
		}
	}
}
