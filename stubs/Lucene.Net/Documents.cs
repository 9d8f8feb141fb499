// Stand-in for Lucene.Net 2.x Lucene.Net.Documents (Document, Field with Field.Store and Field.Index),
// handing on to the served Lucene.Net 4.8 documents through the extern alias lucene48.
extern alias lucene48;

using L48 = lucene48::Lucene.Net.Documents;

namespace Lucene.Net.Documents
{
	public class Document
	{
		internal readonly L48.Document inner;

		public Document()
		{
			inner = new L48.Document();
		}

		internal Document(L48.Document inner)
		{
			this.inner = inner;
		}

		public void Add(Field field)
		{
			inner.Add(field.inner);
		}

		// The stored value of the field, or null when the document has none.
		public string Get(string name)
		{
			return inner.Get(name);
		}
	}

	public class Field
	{
		public enum Store { YES, NO }

		public enum Index { NO, TOKENIZED }

		internal readonly L48.Field inner;

		// A field that is neither stored nor indexed is refused by 4.8, as it was by 2.x.
		public Field(string name, string value, Store store, Index index)
		{
			L48.FieldType type = new L48.FieldType();
			type.IsStored = store == Store.YES;
			type.IsIndexed = index == Index.TOKENIZED;
			type.IsTokenized = index == Index.TOKENIZED;
			inner = new L48.Field(name, value, type);
		}
	}
}
