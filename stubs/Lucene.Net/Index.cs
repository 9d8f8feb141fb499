// Stand-in for Lucene.Net 2.x Lucene.Net.Index.IndexWriter, handing on to the served Lucene.Net 4.8
// IndexWriter through the extern alias lucene48.
extern alias lucene48;

using lucene48::Lucene.Net.Util;
using L48 = lucene48::Lucene.Net.Index;
using L48A = lucene48::Lucene.Net.Analysis;

namespace Lucene.Net.Index
{
	public class IndexWriter
	{
		private readonly L48.IndexWriter inner;
		// 2.x indexed at most this many terms of a field (DEFAULT_MAX_FIELD_LENGTH).
		private int maxFieldLength = 10000;

		// create = true starts an empty index, false adds to the one in the directory.
		public IndexWriter(Lucene.Net.Store.Directory d, Lucene.Net.Analysis.Analyzer a, bool create)
		{
			L48.IndexWriterConfig config = new L48.IndexWriterConfig(LuceneVersion.LUCENE_48, new LimitedAnalyzer(this, a.inner));
			config.OpenMode = create ? L48.OpenMode.CREATE : L48.OpenMode.APPEND;
			inner = new L48.IndexWriter(d.inner, config);
		}

		public void SetMaxFieldLength(int maxFieldLength)
		{
			this.maxFieldLength = maxFieldLength;
		}

		public void AddDocument(Lucene.Net.Documents.Document doc)
		{
			inner.AddDocument(doc.inner);
		}

		public void Optimize()
		{
			inner.ForceMerge(1);
		}

		// Commits the added documents and releases the index.
		public void Close()
		{
			inner.Dispose();
		}

		// The writer's analyzer, keeping only the first maxFieldLength terms of each field.
		private sealed class LimitedAnalyzer : L48A.AnalyzerWrapper
		{
			private readonly IndexWriter writer;
			private readonly L48A.Analyzer analyzer;

			public LimitedAnalyzer(IndexWriter writer, L48A.Analyzer analyzer) : base(analyzer.Strategy)
			{
				this.writer = writer;
				this.analyzer = analyzer;
			}

			protected override L48A.Analyzer GetWrappedAnalyzer(string fieldName)
			{
				return analyzer;
			}

			protected override L48A.TokenStreamComponents WrapComponents(string fieldName, L48A.TokenStreamComponents components)
			{
				return new L48A.TokenStreamComponents(components.Tokenizer, new LimitFilter(writer, components.TokenStream));
			}
		}

		private sealed class LimitFilter : L48A.TokenFilter
		{
			private readonly IndexWriter writer;
			private int count;

			public LimitFilter(IndexWriter writer, L48A.TokenStream input) : base(input)
			{
				this.writer = writer;
			}

			public override bool IncrementToken()
			{
				return count++ < writer.maxFieldLength && m_input.IncrementToken();
			}

			public override void Reset()
			{
				base.Reset();
				count = 0;
			}
		}
	}
}
