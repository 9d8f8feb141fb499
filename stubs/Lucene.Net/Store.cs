// Stand-in for Lucene.Net 2.x Lucene.Net.Store (Directory, FSDirectory), handing on to the served
// Lucene.Net 4.8 FSDirectory through the extern alias lucene48. The index lives in the folder named.
extern alias lucene48;

using System.IO;
using L48 = lucene48::Lucene.Net.Store;

namespace Lucene.Net.Store
{
	public abstract class Directory
	{
		internal L48.Directory inner;

		public void Close()
		{
			inner.Dispose();
		}
	}

	public class FSDirectory : Directory
	{
		private FSDirectory(string path)
		{
			inner = L48.FSDirectory.Open(new DirectoryInfo(path));
		}

		// create = true makes the folder when it is missing and erases the files in it, as 2.x erased
		// the index there.
		public static FSDirectory GetDirectory(string path, bool create)
		{
			if (create)
			{
				System.IO.Directory.CreateDirectory(path);
			}
			FSDirectory dir = new FSDirectory(path);
			if (create)
			{
				foreach (string file in dir.inner.ListAll())
				{
					dir.inner.DeleteFile(file);
				}
			}
			return dir;
		}
	}
}
