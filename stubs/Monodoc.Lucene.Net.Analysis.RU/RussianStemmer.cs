// Stand-in for the Lucene.Net 1.4-era contrib RussianStemmer and RussianCharsets
// (Monodoc.Lucene.Net.Analysis.RU), handing on to the Snowball Russian stemmer of the served
// Lucene.Net.Analysis.Common 4.8 through the extern alias lucene48.
extern alias lucene48;

using System;
using System.Text;

namespace Monodoc.Lucene.Net.Analysis.RU
{
	public class RussianCharsets
	{
		// The Russian lower-case letters а..я, in the order the other charsets follow.
		public static char[] UnicodeRussian = {
			'\u0430', '\u0431', '\u0432', '\u0433', '\u0434', '\u0435', '\u0436', '\u0437',
			'\u0438', '\u0439', '\u043A', '\u043B', '\u043C', '\u043D', '\u043E', '\u043F',
			'\u0440', '\u0441', '\u0442', '\u0443', '\u0444', '\u0445', '\u0446', '\u0447',
			'\u0448', '\u0449', '\u044A', '\u044B', '\u044C', '\u044D', '\u044E', '\u044F'
		};
	}

	public class RussianStemmer
	{
		// Stems theWord as one word: the ending is taken off the end of the whole text, as the
		// original did. The letters of charset are read as the Unicode letters at the same place.
		public static string Stem(string theWord, char[] charset)
		{
			StringBuilder unicode = new StringBuilder(theWord.Length);
			foreach (char c in theWord)
			{
				int i = Array.IndexOf(charset, c);
				unicode.Append(i >= 0 && i < RussianCharsets.UnicodeRussian.Length ? RussianCharsets.UnicodeRussian[i] : c);
			}
			lucene48::Lucene.Net.Tartarus.Snowball.Ext.RussianStemmer stemmer = new lucene48::Lucene.Net.Tartarus.Snowball.Ext.RussianStemmer();
			stemmer.SetCurrent(unicode.ToString());
			stemmer.Stem();
			// Snowball only takes letters off the end, so the stem is that much of theWord.
			return theWord.Substring(0, stemmer.Current.Length);
		}
	}
}
