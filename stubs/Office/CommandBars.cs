// Stand-in for the command bar objects of the Office core type library (Microsoft.Office.Core, office.dll),
// used by pre-2007 hosts: bars keep the controls added to them, FindControl searches them, a popup has
// its own bar, and a button's Click can be raised with Execute as a click in the host would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Office.Core
{
	public enum MsoBarPosition { msoBarLeft = 0, msoBarTop = 1, msoBarRight = 2, msoBarBottom = 3, msoBarFloating = 4, msoBarPopup = 5, msoBarMenuBar = 6 }

	public enum MsoBarProtection { msoBarNoProtection = 0, msoBarNoCustomize = 1 }

	public enum MsoControlType { msoControlCustom = 0, msoControlButton = 1, msoControlPopup = 10 }

	public enum MsoButtonState { msoButtonUp = 0, msoButtonDown = -1 }

	public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

	public class CommandBars : IEnumerable
	{
		private readonly List<CommandBar> bars = new List<CommandBar>();

		public CommandBar this[object Index]
		{
			get
			{
				if (Index is string)
				{
					CommandBar bar = bars.Find(b => b.Name == (string)Index);
					if (bar == null)
						throw new ArgumentException("No command bar named " + Index);
					return bar;
				}
				return bars[Convert.ToInt32(Index) - 1];
			}
		}

		public int Count { get { return bars.Count; } }

		public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
		{
			CommandBar bar = new CommandBar(Name as string ?? "", this);
			if (Position is MsoBarPosition)
				bar.Position = (MsoBarPosition)Position;
			bars.Add(bar);
			return bar;
		}

		internal void Remove(CommandBar bar)
		{
			bars.Remove(bar);
		}

		public IEnumerator GetEnumerator()
		{
			return bars.GetEnumerator();
		}
	}

	public class CommandBar
	{
		private readonly CommandBars owner;

		internal CommandBar(string name, CommandBars owner)
		{
			Name = name;
			this.owner = owner;
			Controls = new CommandBarControls(this);
		}

		public string Name { get; set; }
		public MsoBarPosition Position { get; set; }
		public MsoBarProtection Protection { get; set; }
		public bool Visible { get; set; }
		public CommandBarControls Controls { get; private set; }

		public void Delete()
		{
			if (owner != null)
				owner.Remove(this);
		}

		// Any argument left Missing (or null) matches every control; Recursive searches the bars of popups too.
		public CommandBarControl FindControl(object Type, object Id, object Tag, object Visible, object Recursive)
		{
			foreach (CommandBarControl ctrl in Controls)
			{
				if (Matches(ctrl, Type, Id, Tag, Visible))
					return ctrl;
				CommandBarPopup popup = ctrl as CommandBarPopup;
				if (popup != null && Recursive is bool && (bool)Recursive)
				{
					CommandBarControl found = popup.CommandBar.FindControl(Type, Id, Tag, Visible, Recursive);
					if (found != null)
						return found;
				}
			}
			return null;
		}

		private static bool Given(object arg)
		{
			return arg != null && arg != Missing.Value;
		}

		private static bool Matches(CommandBarControl ctrl, object Type, object Id, object Tag, object Visible)
		{
			if (Given(Type) && Convert.ToInt32(Type) != (int)ctrl.Type) return false;
			if (Given(Id) && Convert.ToInt32(Id) != ctrl.Id) return false;
			if (Given(Tag) && (string)Tag != ctrl.Tag) return false;
			if (Given(Visible) && (bool)Visible != ctrl.Visible) return false;
			return true;
		}
	}

	public class CommandBarControls : IEnumerable
	{
		private readonly List<CommandBarControl> controls = new List<CommandBarControl>();
		private readonly CommandBar parent;

		internal CommandBarControls(CommandBar parent)
		{
			this.parent = parent;
		}

		public int Count { get { return controls.Count; } }

		public CommandBarControl this[object Index]
		{
			get { return controls[Convert.ToInt32(Index) - 1]; }
		}

		// Before is the 1-based position to insert at; left Missing the control goes to the end.
		public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
		{
			MsoControlType type = (Type is MsoControlType) ? (MsoControlType)Type : MsoControlType.msoControlButton;
			CommandBarControl ctrl;
			if (type == MsoControlType.msoControlPopup)
				ctrl = new CommandBarPopup();
			else
				ctrl = new CommandBarButton();
			ctrl.Type = type;
			ctrl.Parent = parent;
			if (Id is int)
				ctrl.Id = (int)Id;
			if (Before is int)
				controls.Insert((int)Before - 1, ctrl);
			else
				controls.Add(ctrl);
			return ctrl;
		}

		internal void Remove(CommandBarControl ctrl)
		{
			controls.Remove(ctrl);
		}

		// Enumerates a copy, so controls can be deleted while enumerating.
		public IEnumerator GetEnumerator()
		{
			return controls.ToArray().GetEnumerator();
		}
	}

	public class CommandBarControl
	{
		public MsoControlType Type { get; internal set; }
		public int Id { get; internal set; }
		public CommandBar Parent { get; internal set; }
		public string Tag { get; set; }
		public string Caption { get; set; }
		public string TooltipText { get; set; }
		public bool BeginGroup { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;

		// The object behind the control; here the control itself.
		public object Control { get { return this; } }

		public void Delete(object Temporary)
		{
			if (Parent != null)
				Parent.Controls.Remove(this);
		}
	}

	public class CommandBarPopup : CommandBarControl
	{
		public CommandBarPopup()
		{
			CommandBar = new CommandBar("", null);
		}

		public CommandBar CommandBar { get; private set; }
		public CommandBarControls Controls { get { return CommandBar.Controls; } }
	}

	public class CommandBarButton : CommandBarControl
	{
		public MsoButtonState State { get; set; }
		// The image on the button, set by PasteFace.
		public System.Drawing.Image Face { get; private set; }

		// Takes the image on the clipboard as the button's face, as the host does.
		public void PasteFace()
		{
			Face = System.Windows.Forms.Clipboard.GetImage();
		}

		public event _CommandBarButtonEvents_ClickEventHandler Click;

		// Clicks the button: raises Click unless the button is disabled.
		public void Execute()
		{
			bool cancel = false;
			if (Enabled && Click != null)
				Click(this, ref cancel);
		}
	}
}
