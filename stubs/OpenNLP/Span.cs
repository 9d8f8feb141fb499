// Stand-in for SharpNLP (OpenNLP.Tools.Util.Span): a part of a text from Start up to, not
// including, End.
namespace OpenNLP.Tools.Util
{
	public class Span
	{
		private readonly int start;
		private readonly int end;

		internal Span(int start, int end)
		{
			this.start = start;
			this.end = end;
		}

		public int Start
		{
			get { return start; }
		}

		public int End
		{
			get { return end; }
		}
	}
}
