// Stand-in for WordNet.Net (namespace Wnlib): the folder of the WordNet dictionary files. The
// similarity stand-ins in WordsMatching compare words only and read no files there; 005's synonym
// dialog reads its index and data files.
namespace Wnlib
{
	public class WNCommon
	{
		public static string path = "";
	}
}
