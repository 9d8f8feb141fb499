// Stand-in for the J# class library (vjslib): java.util.zip.ZipEntry, ZipFile and
// ZipOutputStream over System.IO.Compression. Entry names use '/' separators; a name ending in
// '/' is a folder.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace java.util.zip
{
	public class ZipEntry
	{
		private readonly string name;

		public ZipEntry(string name)
		{
			this.name = name;
		}

		public string getName()
		{
			return name;
		}

		public bool isDirectory()
		{
			return name.EndsWith("/");
		}
	}

	/// <summary>
	/// A zip file opened for reading; it stays open until close.
	/// </summary>
	public class ZipFile
	{
		private readonly ZipArchive archive;

		public ZipFile(string name)
		{
			archive = new ZipArchive(new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.Read), ZipArchiveMode.Read);
		}

		/// <summary>
		/// The entries in the order the archive lists them.
		/// </summary>
		public Enumeration entries()
		{
			List<object> list = new List<object>();
			foreach (ZipArchiveEntry entry in archive.Entries)
			{
				list.Add(new ZipEntry(entry.FullName));
			}
			return new ListEnumeration(list);
		}

		/// <summary>
		/// The entry's uncompressed content.
		/// </summary>
		public java.io.InputStream getInputStream(ZipEntry entry)
		{
			return new java.io.InputStream(archive.GetEntry(entry.getName()).Open());
		}

		public void close()
		{
			archive.Dispose();
		}

		private class ListEnumeration : Enumeration
		{
			private readonly List<object> list;
			private int next;

			public ListEnumeration(List<object> list)
			{
				this.list = list;
			}

			public bool hasMoreElements()
			{
				return next < list.Count;
			}

			public object nextElement()
			{
				return list[next++];
			}
		}
	}

	/// <summary>
	/// Writes a zip archive to the given stream: putNextEntry starts an entry, write adds to it,
	/// closeEntry ends it, and close finishes the archive and closes the stream.
	/// </summary>
	public class ZipOutputStream : java.io.OutputStream
	{
		private readonly ZipArchive archive;

		public ZipOutputStream(java.io.OutputStream output)
			: base(null)
		{
			archive = new ZipArchive(output.stream, ZipArchiveMode.Create);
		}

		public void putNextEntry(ZipEntry entry)
		{
			closeEntry();
			stream = archive.CreateEntry(entry.getName()).Open();
		}

		public void closeEntry()
		{
			if (stream != null)
			{
				stream.Dispose();
				stream = null;
			}
		}

		public override void close()
		{
			closeEntry();
			archive.Dispose();
		}
	}
}
