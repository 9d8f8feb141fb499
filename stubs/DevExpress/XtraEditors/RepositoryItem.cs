// Stands for DevExpress.XtraEditors.Repository (DevExpress XtraEditors): the editor settings a tree list column edits with.
using System.Collections;
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItem : Component
	{
		private readonly AppearanceObject appearance = new AppearanceObject();
		private readonly AppearanceObject appearanceFocused = new AppearanceObject();

		public string Name { get; set; }

		public AppearanceObject Appearance
		{
			get { return appearance; }
		}

		public AppearanceObject AppearanceFocused
		{
			get { return appearanceFocused; }
		}
	}

	// A column with this editor edits its cells in a multi-line editor.
	public class RepositoryItemMemoEdit : RepositoryItem, ISupportInitialize
	{
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class RepositoryItemCollection : CollectionBase
	{
		public void AddRange(RepositoryItem[] items)
		{
			foreach (RepositoryItem item in items)
				List.Add(item);
		}
	}
}
