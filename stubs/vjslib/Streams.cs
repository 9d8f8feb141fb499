// Stand-in for the J# class library (vjslib): java.io.InputStream, OutputStream,
// FileInputStream and FileOutputStream over System.IO streams. Buffers are sbyte[], as Java bytes
// are signed; read returns -1 at the end of the stream.
using System;
using System.IO;

namespace java.io
{
	public class InputStream
	{
		internal Stream stream;

		internal InputStream(Stream stream)
		{
			this.stream = stream;
		}

		/// <summary>
		/// Reads up to b.Length bytes into b and returns how many were read, or -1 when the
		/// stream has no more.
		/// </summary>
		public int read(sbyte[] b)
		{
			byte[] buffer = new byte[b.Length];
			int count = stream.Read(buffer, 0, buffer.Length);
			if (count == 0 && b.Length > 0) return -1;
			Buffer.BlockCopy(buffer, 0, b, 0, count);
			return count;
		}

		public void close()
		{
			stream.Dispose();
		}
	}

	public class FileInputStream : InputStream
	{
		public FileInputStream(string name)
			: base(new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.Read))
		{
		}
	}

	public class OutputStream
	{
		internal Stream stream;

		internal OutputStream(Stream stream)
		{
			this.stream = stream;
		}

		public void write(sbyte[] b, int off, int len)
		{
			byte[] buffer = new byte[len];
			Buffer.BlockCopy(b, off, buffer, 0, len);
			stream.Write(buffer, 0, len);
		}

		public virtual void close()
		{
			stream.Dispose();
		}
	}

	/// <summary>
	/// Creates the file, or empties it if it exists.
	/// </summary>
	public class FileOutputStream : OutputStream
	{
		public FileOutputStream(string name)
			: base(new FileStream(name, FileMode.Create, FileAccess.Write))
		{
		}
	}
}
