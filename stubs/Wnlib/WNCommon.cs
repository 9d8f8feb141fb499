// Stand-in for WordNet.Net (namespace Wnlib): the folder of the WordNet dictionary files. The
// similarity stand-ins in WordsMatching compare words only, so nothing reads the files there.
namespace Wnlib
{
	public class WNCommon
	{
		public static string path = "";
	}
}
