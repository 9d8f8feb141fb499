// Stand-in for the MTSpellChecker library (class MTSpellChecker.SpellChecker), handing on to the
// served WeCantSpell.Hunspell package. LoadDictionary takes the path of an OpenOffice (Hunspell)
// dictionary without extension, such as "...\SpellCheck\en_us", and reads "en_us.dic" with
// "en_us.aff" beside it. Until a dictionary is loaded, DictionaryNotLoaded is true, no word
// exists and nothing is suggested.
using System.Collections.Generic;
using System.IO;
using WeCantSpell.Hunspell;

namespace MTSpellChecker
{
	public class SpellChecker
	{
		private WordList words;

		public bool DictionaryNotLoaded
		{
			get { return words == null; }
		}

		/// <summary>
		/// A missing .dic or .aff file leaves the checker without a dictionary.
		/// </summary>
		public void LoadDictionary(string path)
		{
			if (File.Exists(path + ".dic") && File.Exists(path + ".aff"))
			{
				words = WordList.CreateFromFiles(path + ".dic", path + ".aff");
			}
		}

		public bool Exist(string word)
		{
			return words != null && words.Check(word);
		}

		public List<string> SuggestSimilar(string word)
		{
			List<string> result = new List<string>();
			if (words != null)
			{
				result.AddRange(words.Suggest(word));
			}
			return result;
		}

		/// <summary>
		/// The word is known from then on, for as long as this checker lives.
		/// </summary>
		public void AddUserWord(string word)
		{
			if (words != null)
			{
				words.Add(word);
			}
		}
	}
}
