// Stand-in for WordsMatching (the word-matching part of WordNet.Net): the texts are compared by
// the words they share, without WordNet. Words are runs of letters and digits, compared without
// regard to case.
using System.Collections.Generic;
using System.Text;

namespace WordsMatching
{
	internal static class WordOverlap
	{
		internal static List<string> Words(string text)
		{
			List<string> words = new List<string>();
			StringBuilder word = new StringBuilder();
			foreach (char c in text + " ")
			{
				if (char.IsLetterOrDigit(c))
				{
					word.Append(char.ToLowerInvariant(c));
				}
				else if (word.Length > 0)
				{
					words.Add(word.ToString());
					word.Length = 0;
				}
			}
			return words;
		}

		/// <summary>
		/// Twice the number of words the two lists share (each occurrence matched once) over the
		/// number of words in both: 1 for the same words, 0 for none in common or no words.
		/// </summary>
		internal static float Score(List<string> first, List<string> second)
		{
			if (first.Count + second.Count == 0) return 0;
			List<string> rest = new List<string>(second);
			int shared = 0;
			foreach (string word in first)
			{
				if (rest.Remove(word)) shared++;
			}
			return 2f * shared / (first.Count + second.Count);
		}
	}
}
