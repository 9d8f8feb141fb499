// Stands for the translation engine's type library SMARTFLDLib: smart folders. A smart folder
// gives the files below it a direction and a template; a file gets those of the innermost
// smart folder that holds it.
using System;
using System.Collections.Generic;

namespace SMARTFLDLib
{
	public interface IPromtSmartFolder
	{
		string Path { get; }
		int DirID { get; }
		string Template { get; }
	}

	public interface IPromtSmartFolders
	{
		void Add(string Path, int DirID, string Template);
		// The innermost smart folder holding the file, or null.
		IPromtSmartFolder FolderFromPath(string Path);
		void DlgEdit();
	}

	public class PromtSmartFoldersClass : IPromtSmartFolders
	{
		private readonly List<IPromtSmartFolder> folders = new List<IPromtSmartFolder>();

		public void Add(string Path, int DirID, string Template)
		{
			folders.Add(new PromtSmartFolder(Path, DirID, Template));
		}

		public IPromtSmartFolder FolderFromPath(string Path)
		{
			string file = Normalize(Path);
			IPromtSmartFolder found = null;
			foreach (IPromtSmartFolder f in folders)
			{
				string dir = Normalize(f.Path) + "/";
				if (file.StartsWith(dir, StringComparison.OrdinalIgnoreCase)
					&& (found == null || f.Path.Length > found.Path.Length))
					found = f;
			}
			return found;
		}

		// The engine's editor of smart folders; it returns at once.
		public void DlgEdit()
		{
		}

		// Both separators count; a trailing one is dropped.
		private static string Normalize(string path)
		{
			return (path ?? "").Replace('\\', '/').TrimEnd('/');
		}
	}

	internal sealed class PromtSmartFolder : IPromtSmartFolder
	{
		private readonly string path;
		private readonly int dirId;
		private readonly string template;

		internal PromtSmartFolder(string path, int dirId, string template)
		{
			this.path = path;
			this.dirId = dirId;
			this.template = template;
		}

		public string Path
		{
			get { return path; }
		}

		public int DirID
		{
			get { return dirId; }
		}

		public string Template
		{
			get { return template; }
		}
	}
}
