// Stands for DevExpress.XtraTreeList.Nodes (DevExpress XtraTreeList): a tree list's nodes and node collections.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Nodes
{
	// A node holds one value per column (by column index) and its child nodes.
	public class TreeListNode
	{
		internal TreeListNodes Owner;
		internal object[] Values;
		private readonly TreeListNodes nodes;
		private readonly int id;
		private bool expanded;

		internal TreeListNode(int id, object[] values, TreeList treeList)
		{
			this.id = id;
			Values = values ?? new object[0];
			nodes = new TreeListNodes(treeList, this);
		}

		public int Id
		{
			get { return id; }
		}

		public int ImageIndex { get; set; }

		public int SelectImageIndex { get; set; }

		public TreeListNodes Nodes
		{
			get { return nodes; }
		}

		public TreeListNode ParentNode
		{
			get { return Owner == null ? null : Owner.ParentNode; }
		}

		public TreeListNode PrevNode
		{
			get
			{
				int i = Owner == null ? -1 : Owner.IndexOf(this);
				return i > 0 ? Owner[i - 1] : null;
			}
		}

		public TreeListNode NextNode
		{
			get
			{
				int i = Owner == null ? -1 : Owner.IndexOf(this);
				return i >= 0 && i < Owner.Count - 1 ? Owner[i + 1] : null;
			}
		}

		public bool Expanded
		{
			get { return expanded; }
			set
			{
				expanded = value;
				nodes.TreeList.OnNodesChanged();
			}
		}

		public void ExpandAll()
		{
			expanded = true;
			foreach (TreeListNode child in nodes)
				child.ExpandAll();
			nodes.TreeList.OnNodesChanged();
		}

		// column is a column index or a TreeListColumn; a value never set is null.
		public object GetValue(object column)
		{
			int i = nodes.TreeList.ColumnIndex(column);
			return i >= 0 && i < Values.Length ? Values[i] : null;
		}

		public void SetValue(object column, object value)
		{
			int i = nodes.TreeList.ColumnIndex(column);
			if (i >= Values.Length)
				Array.Resize(ref Values, i + 1);
			object old = Values[i];
			Values[i] = value;
			if (!object.Equals(old, value))
				nodes.TreeList.OnCellValueChanged(this, i);
		}

		/// <summary>
		/// Level is internal in this stub, while DevExpress exposes TreeListNode.Level as a public
		/// property; here a root node gives 0 and each ancestor adds 1.
		/// </summary>
		internal int Level
		{
			get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
		}

		internal bool Contains(TreeListNode node)
		{
			for (; node != null; node = node.ParentNode)
				if (node == this)
					return true;
			return false;
		}
	}

	public class TreeListNodes : IEnumerable
	{
		internal readonly TreeList TreeList;
		internal readonly TreeListNode ParentNode;
		private readonly List<TreeListNode> list = new List<TreeListNode>();

		internal TreeListNodes(TreeList treeList, TreeListNode parentNode)
		{
			TreeList = treeList;
			ParentNode = parentNode;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public TreeListNode this[int index]
		{
			get { return list[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		public void Clear()
		{
			List<TreeListNode> removed = new List<TreeListNode>(list);
			list.Clear();
			foreach (TreeListNode node in removed)
			{
				node.Owner = null;
				TreeList.OnNodeRemoved(node);
			}
			TreeList.OnNodesChanged();
		}

		public void Remove(TreeListNode node)
		{
			if (!list.Remove(node))
				return;
			node.Owner = null;
			TreeList.OnNodeRemoved(node);
			TreeList.OnNodesChanged();
		}

		internal int IndexOf(TreeListNode node)
		{
			return list.IndexOf(node);
		}

		// Adds the node after the last one that does not sort after it (at the end when no column
		// sorts).
		internal void Add(TreeListNode node)
		{
			int i = list.Count;
			while (i > 0 && TreeList.CompareNodes(list[i - 1], node) > 0)
				i--;
			list.Insert(i, node);
			node.Owner = this;
			TreeList.OnNodesChanged();
		}
	}
}
