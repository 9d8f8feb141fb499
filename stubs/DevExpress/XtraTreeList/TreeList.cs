// Stands for DevExpress.XtraTreeList (DevExpress XtraTreeList): TreeList, a tree of nodes shown as rows with one cell per visible column.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Paint;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	// Rows are the root nodes and the children of expanded nodes, indented by level under their
	// parent in the first visible column, where a box expands or collapses a node with children.
	// A click or an arrow key focuses a cell and its node; a click on the focused cell, F2 or Enter
	// edits it in place when its column allows (on several lines with a memo editor). Enter (Ctrl+Enter
	// in a memo) or leaving the editor stores the text, Esc drops it.
	public class TreeList : Control, ISupportInitialize
	{
		private const int LevelIndent = 16, IndicatorWidth = 14;
		private readonly TreeListColumnCollection columns = new TreeListColumnCollection();
		private readonly TreeListNodes nodes;
		private readonly TreeListAppearanceCollection appearance;
		private readonly TreeListOptionsView optionsView = new TreeListOptionsView();
		private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
		private readonly TreeListMultiSelection selection = new TreeListMultiSelection();
		private readonly VScrollBar scrollBar = new VScrollBar();
		private readonly BaseEdit editor;
		private List<TreeListNode> rows;
		private bool hasChildren, initializing, painting, editing;
		private int topRow, nextId, loading;
		private TreeListNode focusedNode, editNode;
		private TreeListColumn focusedColumn, editColumn;

		public event FocusedNodeChangedEventHandler FocusedNodeChanged;
		public event CellValueChangedEventHandler CellValueChanged;
		public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
		public event ColumnChangedEventHandler ColumnChanged;
		public event EventHandler SelectionChanged;
		public event KeyEventHandler EditorKeyDown;
		public event KeyEventHandler EditorKeyUp;
		public event KeyPressEventHandler EditorKeyPress;

		public TreeList()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			columns.TreeList = this;
			nodes = new TreeListNodes(this, null);
			appearance = new TreeListAppearanceCollection(OnAppearanceChanged);
			optionsView.Changed = OnAppearanceChanged;
			scrollBar.Dock = DockStyle.Right;
			scrollBar.Visible = false;
			scrollBar.ValueChanged += delegate
			{
				if (scrollBar.Value != topRow)
					ScrollTo(scrollBar.Value);
			};
			editor = new BaseEdit(this);
			editor.KeyDown += Editor_KeyDown;
			editor.KeyUp += delegate(object sender, KeyEventArgs e)
			{
				if (EditorKeyUp != null)
					EditorKeyUp(this, e);
			};
			editor.KeyPress += delegate(object sender, KeyPressEventArgs e)
			{
				if (EditorKeyPress != null)
					EditorKeyPress(this, e);
				if (e.KeyChar == '\0')
					e.Handled = true;
			};
			editor.Leave += delegate { CloseEditor(true); };
			Controls.Add(scrollBar);
			Controls.Add(editor);
		}

		public TreeListColumnCollection Columns
		{
			get { return columns; }
		}

		public TreeListNodes Nodes
		{
			get { return nodes; }
		}

		public TreeListAppearanceCollection Appearance
		{
			get { return appearance; }
		}

		public TreeListOptionsView OptionsView
		{
			get { return optionsView; }
		}

		public RepositoryItemCollection RepositoryItems
		{
			get { return repositoryItems; }
		}

		public TreeListMultiSelection Selection
		{
			get { return selection; }
		}

		public TreeListNode FocusedNode
		{
			get { return focusedNode; }
			set { SetFocusedNode(value); }
		}

		/// <summary>
		/// FocusedColumn has no setter in this stub, whereas in DevExpress it can also be set to
		/// move the focus to another column.
		/// </summary>
		public TreeListColumn FocusedColumn
		{
			get { return focusedColumn; }
		}

		// The in-place editor while a cell is edited, otherwise null.
		public BaseEdit ActiveEditor
		{
			get { return editing ? editor : null; }
		}

		// The text in the in-place editor; null (and not settable) while no cell is edited.
		public object EditingValue
		{
			get { return editing ? editor.Text : null; }
			set
			{
				if (editing)
					editor.Text = value == null ? "" : value.ToString();
			}
		}

		// Kept for the designer: this tree list has no best-fit command and no customization form.
		public bool BestFitVisibleOnly { get; set; }

		public Rectangle CustomizationFormBounds { get; set; }

		// nodeData is the node's values, one per column index.
		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
		{
			// Any nodeData that is not an object[] reaches the node as null in this stub, while
			// DevExpress also accepts a DataRow as nodeData.
			TreeListNode node = new TreeListNode(nextId++, nodeData as object[], this);
			(parentNode == null ? nodes : parentNode.Nodes).Add(node);
			return node;
		}

		// parentNodeId is the Id of the parent node, or -1 for a root node.
		public TreeListNode AppendNode(object nodeData, int parentNodeId)
		{
			return AppendNode(nodeData, FindNode(nodes, parentNodeId));
		}

		// Between BeginUnboundLoad and EndUnboundLoad added nodes are not shown one by one.
		public void BeginUnboundLoad()
		{
			loading++;
		}

		public void EndUnboundLoad()
		{
			loading--;
			OnNodesChanged();
		}

		// The node's position among its parent's child nodes (or among the root nodes).
		public int GetNodeIndex(TreeListNode node)
		{
			TreeListNodes owner = node.ParentNode == null ? nodes : node.ParentNode.Nodes;
			return owner.IndexOf(node);
		}

		public void SetFocusedNode(TreeListNode node)
		{
			List<TreeListColumn> shown = VisibleColumns();
			SetFocus(node, focusedColumn != null || shown.Count == 0 ? focusedColumn : shown[0]);
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			OnNodesChanged();
		}

		internal int ColumnIndex(object column)
		{
			TreeListColumn c = column as TreeListColumn;
			return c != null ? columns.IndexOf(c) : Convert.ToInt32(column);
		}

		internal void OnNodesChanged()
		{
			rows = null;
			if (loading == 0 && !initializing)
			{
				UpdateScrollBar();
				// As the control it stands for, the list focuses its first node once it has one.
				if (focusedNode == null && nodes.Count > 0)
					SetFocusedNode(nodes[0]);
				Invalidate();
			}
		}

		internal void OnNodeRemoved(TreeListNode node)
		{
			if (editing && node.Contains(editNode))
				CloseEditor(false);
			if (node.Contains(focusedNode))
				SetFocus(null, focusedColumn);
		}

		internal void OnCellValueChanged(TreeListNode node, int column)
		{
			if (column < columns.Count && CellValueChanged != null)
				CellValueChanged(this, new CellValueChangedEventArgs(node, columns[column]));
			Invalidate();
		}

		internal void OnColumnChanged(TreeListColumn column)
		{
			if (!initializing && ColumnChanged != null)
				ColumnChanged(this, new ColumnChangedEventArgs());
			Invalidate();
		}

		// A change made while painting (by a CustomDrawNodeCell handler) needs no new painting.
		internal void OnAppearanceChanged()
		{
			if (painting)
				return;
			UpdateScrollBar();
			Invalidate();
		}

		// The order of two nodes by the first column with a SortOrder; 0 when no column sorts.
		internal int CompareNodes(TreeListNode a, TreeListNode b)
		{
			// Only the first column in collection order with a SortOrder decides here, and a tie
			// on it gives 0 at once; DevExpress sorts by every sorted column in SortIndex order.
			foreach (TreeListColumn column in columns)
			{
				if (column.SortOrder == SortOrder.None)
					continue;
				object x = a.GetValue(column), y = b.GetValue(column);
				int r = column.UnboundType != UnboundColumnType.Bound ? ToNumber(x).CompareTo(ToNumber(y)) : string.Compare(Convert.ToString(x), Convert.ToString(y), StringComparison.CurrentCulture);
				return column.SortOrder == SortOrder.Descending ? -r : r;
			}
			return 0;
		}

		// Ends in-place editing; post stores the edited text in the cell when it differs.
		internal void CloseEditor(bool post)
		{
			if (!editing)
				return;
			editing = false;
			bool hadFocus = editor.ContainsFocus;
			string text = editor.Text;
			editor.Visible = false;
			if (hadFocus)
				Focus();
			if (post)
			{
				object old = editNode.GetValue(editColumn);
				if ((old == null ? "" : old.ToString()) != text)
					editNode.SetValue(editColumn, text);
			}
			Invalidate();
		}

		private static decimal ToNumber(object value)
		{
			decimal d;
			if (value is string)
				return decimal.TryParse((string)value, NumberStyles.Float, CultureInfo.CurrentCulture, out d) ? d : decimal.MinValue;
			return value == null ? decimal.MinValue : Convert.ToDecimal(value);
		}

		private static TreeListNode FindNode(TreeListNodes list, int id)
		{
			foreach (TreeListNode node in list)
			{
				TreeListNode found = node.Id == id ? node : FindNode(node.Nodes, id);
				if (found != null)
					return found;
			}
			return null;
		}

		private List<TreeListNode> GetRows()
		{
			if (rows == null)
			{
				rows = new List<TreeListNode>();
				hasChildren = false;
				AddRows(nodes);
			}
			return rows;
		}

		private void AddRows(TreeListNodes list)
		{
			foreach (TreeListNode node in list)
			{
				rows.Add(node);
				if (node.Nodes.Count > 0)
				{
					hasChildren = true;
					if (node.Expanded)
						AddRows(node.Nodes);
				}
			}
		}

		private List<TreeListColumn> VisibleColumns()
		{
			List<TreeListColumn> shown = new List<TreeListColumn>();
			foreach (TreeListColumn column in columns)
				if (column.VisibleIndex >= 0)
					shown.Add(column);
			shown.Sort(delegate(TreeListColumn a, TreeListColumn b)
			{
				return a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : columns.IndexOf(a).CompareTo(columns.IndexOf(b));
			});
			return shown;
		}

		private Font RowFont
		{
			get { return appearance.Row.Font ?? Font; }
		}

		private int RowHeight
		{
			get { return RowFont.Height + 6; }
		}

		private int HeaderHeight
		{
			get { return (appearance.HeaderPanel.Font ?? Font).Height + 8; }
		}

		private int DataLeft
		{
			get { return optionsView.ShowIndicator ? IndicatorWidth : 0; }
		}

		private int PageRows
		{
			get { return Math.Max(1, (ClientSize.Height - HeaderHeight) / RowHeight); }
		}

		// The width of the tree area left of a node's first cell (call GetRows first).
		private int TreeIndent(TreeListNode node)
		{
			return node.Level * LevelIndent + (hasChildren ? LevelIndent : 0);
		}

		private Rectangle GetCellBounds(int row, TreeListColumn column, List<TreeListColumn> shown)
		{
			int x = DataLeft;
			for (int i = 0; shown[i] != column; i++)
				x += shown[i].Width;
			Rectangle r = new Rectangle(x, HeaderHeight + (row - topRow) * RowHeight, column.Width, RowHeight);
			if (column == shown[0])
			{
				int indent = TreeIndent(rows[row]);
				r.X += indent;
				r.Width -= indent;
			}
			return r;
		}

		private void UpdateScrollBar()
		{
			int count = GetRows().Count, page = PageRows;
			topRow = Math.Max(0, Math.Min(topRow, count - page));
			scrollBar.Visible = count > page;
			scrollBar.Maximum = Math.Max(0, count - 1);
			scrollBar.LargeChange = page;
			scrollBar.Value = topRow;
		}

		private void ScrollTo(int row)
		{
			CloseEditor(true);
			topRow = row;
			UpdateScrollBar();
			Invalidate();
		}

		private void MakeVisible(TreeListNode node)
		{
			int row = GetRows().IndexOf(node);
			if (row >= 0 && row < topRow)
				ScrollTo(row);
			else if (row >= topRow + PageRows)
				ScrollTo(row - PageRows + 1);
		}

		private void SetFocus(TreeListNode node, TreeListColumn column)
		{
			CloseEditor(true);
			focusedColumn = column;
			if (node != focusedNode)
			{
				for (TreeListNode parent = node == null ? null : node.ParentNode; parent != null; parent = parent.ParentNode)
					if (!parent.Expanded)
						parent.Expanded = true;
				focusedNode = node;
				// The selection here never holds more than the focused node, whereas DevExpress
				// can keep several nodes selected when OptionsSelection.MultiSelect is on.
				selection.Nodes.Clear();
				if (node != null)
				{
					selection.Nodes.Add(node);
					MakeVisible(node);
				}
				if (FocusedNodeChanged != null)
					FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(node));
				if (SelectionChanged != null)
					SelectionChanged(this, EventArgs.Empty);
			}
			Invalidate();
		}

		private void ShowEditor()
		{
			if (focusedNode == null || focusedColumn == null || !focusedColumn.OptionsColumn.AllowEdit || focusedColumn.OptionsColumn.ReadOnly)
				return;
			MakeVisible(focusedNode);
			int row = GetRows().IndexOf(focusedNode);
			List<TreeListColumn> shown = VisibleColumns();
			if (row < 0 || !shown.Contains(focusedColumn))
				return;
			Rectangle r = GetCellBounds(row, focusedColumn, shown);
			// Every cell is edited in the one TextBox here, which is made multi-line for a memo;
			// DevExpress builds the editor from ColumnEdit or the column's data type, such as a
			// check box for bool values.
			RepositoryItem item = focusedColumn.ColumnEdit;
			AppearanceObject a = Merge(SystemColors.Window, SystemColors.WindowText, appearance.Row, focusedColumn.AppearanceCell);
			if (item != null)
			{
				a.Assign(item.Appearance);
				a.Assign(item.AppearanceFocused);
			}
			bool memo = item is RepositoryItemMemoEdit;
			editor.Multiline = memo;
			editor.AcceptsReturn = memo;
			editor.ScrollBars = memo ? ScrollBars.Vertical : ScrollBars.None;
			if (memo)
				r.Height = Math.Max(r.Height, a.Font.Height * 4 + 6);
			if (r.Bottom > ClientSize.Height)
				r.Y = Math.Max(HeaderHeight, ClientSize.Height - r.Height);
			editor.Font = a.Font;
			editor.BackColor = a.BackColor;
			editor.ForeColor = a.ForeColor;
			object value = focusedNode.GetValue(focusedColumn);
			editor.Text = value == null ? "" : value.ToString();
			editNode = focusedNode;
			editColumn = focusedColumn;
			editing = true;
			editor.Bounds = r;
			editor.Visible = true;
			editor.BringToFront();
			editor.Focus();
			editor.SelectionStart = editor.Text.Length;
		}

		private void Editor_KeyDown(object sender, KeyEventArgs e)
		{
			if (EditorKeyDown != null)
				EditorKeyDown(this, e);
			if (e.Handled || !editing)
				return;
			if (e.KeyCode == Keys.Escape || (e.KeyCode == Keys.Enter && (!editor.Multiline || e.Control)))
			{
				CloseEditor(e.KeyCode == Keys.Enter);
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		private AppearanceObject Merge(Color backColor, Color foreColor, params AppearanceObject[] list)
		{
			AppearanceObject a = new AppearanceObject();
			a.BackColor = backColor;
			a.ForeColor = foreColor;
			a.Font = Font;
			foreach (AppearanceObject item in list)
				a.Assign(item);
			return a;
		}

		private AppearanceObject CellAppearance(int row, TreeListColumn column, bool focused, bool active)
		{
			AppearanceObject a = Merge(SystemColors.Window, SystemColors.WindowText, appearance.Row);
			bool even = row % 2 == 1;
			if (even ? optionsView.EnableAppearanceEvenRow : optionsView.EnableAppearanceOddRow)
				a.Assign(even ? appearance.EvenRow : appearance.OddRow);
			a.Assign(column.AppearanceCell);
			if (focused)
			{
				AppearanceObject focusedRow = active ? appearance.FocusedRow : appearance.HideSelectionRow;
				if (!focusedRow.Options.UseBackColor)
				{
					a.BackColor = active ? SystemColors.Highlight : SystemColors.Control;
					a.BackColor2 = Color.Empty;
				}
				if (!focusedRow.Options.UseForeColor)
					a.ForeColor = active ? SystemColors.HighlightText : SystemColors.ControlText;
				a.Assign(focusedRow);
				if (active && column == focusedColumn)
					a.Assign(appearance.FocusedCell);
			}
			return a;
		}

		private static Color LineColor(AppearanceObject a, Color defaultColor)
		{
			return a.Options.UseBackColor ? a.BackColor : defaultColor;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			painting = true;
			try
			{
				Graphics g = e.Graphics;
				List<TreeListNode> shownRows = GetRows();
				List<TreeListColumn> shown = VisibleColumns();
				Merge(SystemColors.Window, SystemColors.WindowText, appearance.Empty).FillBackground(g, ClientRectangle);
				AppearanceObject header = Merge(SystemColors.Control, SystemColors.ControlText, appearance.HeaderPanel);
				header.TextOptions.VAlignment = VertAlignment.Center;
				int headerHeight = HeaderHeight, rowHeight = RowHeight, x = DataLeft;
				header.FillBackground(g, new Rectangle(0, 0, x, headerHeight));
				using (Pen border = new Pen(header.Options.UseBorderColor ? header.BorderColor : SystemColors.ControlDark))
				{
					foreach (TreeListColumn column in shown)
					{
						Rectangle r = new Rectangle(x, 0, column.Width, headerHeight);
						header.FillBackground(g, r);
						g.DrawRectangle(border, r.X, r.Y, r.Width - 1, r.Height - 1);
						r.Inflate(-3, 0);
						header.DrawString(g, column.Caption ?? "", r);
						x += column.Width;
					}
				}
				for (int i = topRow; i < shownRows.Count && headerHeight + (i - topRow) * rowHeight < ClientSize.Height; i++)
					PaintRow(g, i, headerHeight + (i - topRow) * rowHeight, rowHeight, shown, header);
			}
			finally
			{
				painting = false;
			}
			base.OnPaint(e);
		}

		private void PaintRow(Graphics g, int row, int y, int rowHeight, List<TreeListColumn> shown, AppearanceObject header)
		{
			TreeListNode node = rows[row];
			bool focused = node == focusedNode, active = ContainsFocus;
			int x = DataLeft;
			if (x > 0)
			{
				Rectangle indicator = new Rectangle(0, y, x, rowHeight);
				header.FillBackground(g, indicator);
				if (focused)
					using (Brush brush = new SolidBrush(header.ForeColor))
						g.FillPolygon(brush, new Point[] { new Point(4, y + rowHeight / 2 - 4), new Point(9, y + rowHeight / 2), new Point(4, y + rowHeight / 2 + 4) });
			}
			using (Pen horzLine = new Pen(LineColor(appearance.HorzLine, SystemColors.ControlLight)))
			using (Pen vertLine = new Pen(LineColor(appearance.VertLine, SystemColors.ControlLight)))
			{
				foreach (TreeListColumn column in shown)
				{
					Rectangle cell = new Rectangle(x, y, column.Width, rowHeight);
					AppearanceObject a = CellAppearance(row, column, focused, active);
					if (column == shown[0])
					{
						int indent = TreeIndent(node);
						Merge(SystemColors.Window, SystemColors.WindowText, appearance.Row).FillBackground(g, new Rectangle(x, y, indent, rowHeight));
						if (node.Nodes.Count > 0)
							PaintButton(g, new Rectangle(x + node.Level * LevelIndent + 3, y + (rowHeight - 9) / 2, 9, 9), node.Expanded);
						cell.X += indent;
						cell.Width -= indent;
					}
					CustomDrawNodeCellEventArgs args = new CustomDrawNodeCellEventArgs(node, column, a, g, cell, node.GetValue(column));
					if (CustomDrawNodeCell != null)
						CustomDrawNodeCell(this, args);
					if (!args.Handled)
					{
						a.FillBackground(g, cell);
						Rectangle text = cell;
						text.Inflate(-2, -2);
						a.DrawString(g, args.CellText, text);
						if (focused && active && column == focusedColumn)
							XPaint.Graphics.DrawFocusRectangle(g, cell, a.ForeColor, a.BackColor);
					}
					x += column.Width;
					g.DrawLine(vertLine, x - 1, y, x - 1, y + rowHeight - 1);
				}
				g.DrawLine(horzLine, DataLeft, y + rowHeight - 1, x - 1, y + rowHeight - 1);
			}
		}

		private void PaintButton(Graphics g, Rectangle box, bool expanded)
		{
			Merge(SystemColors.Window, SystemColors.WindowText, appearance.GroupButton).FillBackground(g, box);
			using (Pen pen = new Pen(LineColor(appearance.TreeLine, SystemColors.GrayText)))
			{
				g.DrawRectangle(pen, box);
				g.DrawLine(pen, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
				if (!expanded)
					g.DrawLine(pen, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			List<TreeListNode> shownRows = GetRows();
			// A click in the header row only takes the focus here, while DevExpress sorts by a
			// clicked column header when sorting is allowed, which it is by default.
			int row = e.Y < HeaderHeight ? -1 : topRow + (e.Y - HeaderHeight) / RowHeight;
			if (row < 0 || row >= shownRows.Count)
				return;
			TreeListNode node = shownRows[row];
			List<TreeListColumn> shown = VisibleColumns();
			int x = DataLeft;
			foreach (TreeListColumn column in shown)
			{
				if (e.X >= x && e.X < x + column.Width)
				{
					if (column == shown[0] && e.X < x + TreeIndent(node))
					{
						if (e.Button == MouseButtons.Left && node.Nodes.Count > 0 && e.X >= x + node.Level * LevelIndent)
							node.Expanded = !node.Expanded;
						return;
					}
					bool again = node == focusedNode && column == focusedColumn;
					SetFocus(node, column);
					if (again && e.Button == MouseButtons.Left)
						ShowEditor();
					return;
				}
				x += column.Width;
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (scrollBar.Visible)
				ScrollTo(topRow - e.Delta / 120 * 3);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Home:
				case Keys.End:
				case Keys.Enter:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
				return;
			List<TreeListNode> shownRows = GetRows();
			List<TreeListColumn> shown = VisibleColumns();
			int row = shownRows.IndexOf(focusedNode), col = shown.IndexOf(focusedColumn);
			switch (e.KeyCode)
			{
				case Keys.Up: row--; break;
				case Keys.Down: row++; break;
				case Keys.PageUp: row -= PageRows; break;
				case Keys.PageDown: row += PageRows; break;
				case Keys.Home: row = 0; break;
				case Keys.End: row = shownRows.Count - 1; break;
				case Keys.Left: col--; break;
				case Keys.Right: col++; break;
				case Keys.Add:
				case Keys.Subtract:
					if (focusedNode != null)
						focusedNode.Expanded = e.KeyCode == Keys.Add;
					return;
				case Keys.F2:
				case Keys.Enter:
					ShowEditor();
					return;
				default:
					return;
			}
			if (shownRows.Count == 0 || shown.Count == 0)
				return;
			SetFocus(shownRows[Math.Max(0, Math.Min(row, shownRows.Count - 1))], shown[Math.Max(0, Math.Min(col, shown.Count - 1))]);
			e.Handled = true;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			CloseEditor(true);
			UpdateScrollBar();
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			Invalidate();
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			Invalidate();
		}
	}
}
