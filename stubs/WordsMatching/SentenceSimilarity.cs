// Stand-in for WordsMatching.SentenceSimilarity: the similarity of two sentences from the
// content words they share (see WordOverlap), from 0 to 1. Common English function words are left
// out first, so "the cat" and "a cat" are alike.
using System.Collections.Generic;

namespace WordsMatching
{
	public class SentenceSimilarity
	{
		private static readonly string[] stopWords = {
			"a", "an", "the", "and", "or", "but", "of", "to", "in", "on", "at", "by", "for", "with", "from", "as",
			"is", "are", "was", "were", "be", "been", "it", "its", "this", "that", "these", "those" };

		public float GetScore(string sentence1, string sentence2)
		{
			return WordOverlap.Score(ContentWords(sentence1), ContentWords(sentence2));
		}

		private static List<string> ContentWords(string sentence)
		{
			List<string> words = WordOverlap.Words(sentence);
			words.RemoveAll(delegate(string word) { return System.Array.IndexOf(stopWords, word) >= 0; });
			return words;
		}
	}
}
