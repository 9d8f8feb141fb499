// Stand-in for Lucene.Net 2.x Lucene.Net.Search (Query, IndexSearcher, Hits), handing on to the served
// Lucene.Net 4.8 search through the extern alias lucene48. Hits keep the 2.x score scale: when the best
// score is above 1.0 all scores are divided by it, so the best hit scores at most 1.0.
extern alias lucene48;

using L48 = lucene48::Lucene.Net.Search;
using L48I = lucene48::Lucene.Net.Index;

namespace Lucene.Net.Search
{
	public class Query
	{
		internal readonly L48.Query inner;

		internal Query(L48.Query inner)
		{
			this.inner = inner;
		}
	}

	public class IndexSearcher
	{
		private readonly L48I.DirectoryReader reader;
		private readonly L48.IndexSearcher searcher;

		// Reads the index as it was last closed by an IndexWriter.
		public IndexSearcher(Lucene.Net.Store.Directory directory)
		{
			reader = L48I.DirectoryReader.Open(directory.inner);
			searcher = new L48.IndexSearcher(reader);
		}

		public Hits Search(Query query)
		{
			return new Hits(searcher, searcher.Search(query.inner, System.Math.Max(1, reader.MaxDoc)));
		}

		public void Close()
		{
			reader.Dispose();
		}
	}

	// All matching documents, best score first.
	public class Hits
	{
		private readonly L48.IndexSearcher searcher;
		private readonly L48.ScoreDoc[] scoreDocs;
		private readonly float scoreNorm = 1.0f;

		internal Hits(L48.IndexSearcher searcher, L48.TopDocs topDocs)
		{
			this.searcher = searcher;
			scoreDocs = topDocs.ScoreDocs;
			if (scoreDocs.Length > 0 && topDocs.MaxScore > 1.0f)
			{
				scoreNorm = 1.0f / topDocs.MaxScore;
			}
		}

		public int Length()
		{
			return scoreDocs.Length;
		}

		public float Score(int n)
		{
			return scoreDocs[n].Score * scoreNorm;
		}

		public Lucene.Net.Documents.Document Doc(int n)
		{
			return new Lucene.Net.Documents.Document(searcher.Doc(scoreDocs[n].Doc));
		}
	}
}
