// Stand-in for WordsMatching.MatchsMaker: the match score of two texts from the words they
// share (see WordOverlap), from 0 to 1.
namespace WordsMatching
{
	public class MatchsMaker
	{
		private readonly float score;

		public MatchsMaker(string source, string target)
		{
			score = WordOverlap.Score(WordOverlap.Words(source), WordOverlap.Words(target));
		}

		public float Score
		{
			get { return score; }
		}
	}
}
