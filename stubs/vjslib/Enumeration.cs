// Stand-in for the J# class library (vjslib): java.util.Enumeration, the interface the zip
// file's entries() hands out.
namespace java.util
{
	public interface Enumeration
	{
		bool hasMoreElements();

		object nextElement();
	}
}
