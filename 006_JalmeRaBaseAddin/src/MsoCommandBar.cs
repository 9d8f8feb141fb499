/*
 * Builds a top-docked Office command bar that users cannot customize, and routes its button clicks
 * to a Worker as ribbon-style commands. CreateBar creates the bar wrapper, then a directions
 * popup, a templates popup and the buttons, fills both menus and only then shows the bar. Each
 * click handler builds an IRibbonControlImpl from a control tag and calls Worker.OnCommand. When
 * the worker's active direction or template changes, the handler marks the matching popup item as
 * pressed and updates that popup's caption. The popups are found again by tag through FindControl,
 * so the prefixed tags must stay unique.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using stdole;
using System.Reflection;

namespace JalmeRa.BaseAddin
{
    public partial class MsoCommandBar : IDisposable
    {
        private CommandBar _bar;
        private Worker _worker;

        #region CreateBar
        public static MsoCommandBar CreateBar(CommandBars bars, Worker worker, ButtonInfo[] buttons)
        {
            // Uses the resource toolbar name and an empty prefix; the empty prefix is what adds
            // the DetectTopic button and the fixed trailing buttons below.
            return CreateBar(Properties.Resources.ToolbarName, "", bars, worker, buttons);
        }
            
        // преф нужен для отличия ид кнопок при сосуществовании с RibbonAutomation
        public static MsoCommandBar CreateBar(string toolbarName, string pref, CommandBars bars, Worker worker, ButtonInfo[] buttons)
        {
            // Remove toobar with the same name.
			try {	// На Иностранных версиях, на под XP бывает проблемы, если нет панели с таким именем. Для начала удаляем,
					// потом создаем - они были на английской ХРюше все вместе.
				bars[toolbarName].Delete();
			} catch {}

            // The arguments give a bar docked at the top that is not a menu bar and is temporary.
            CommandBar bar = bars.Add(toolbarName, MsoBarPosition.msoBarTop, false, true);
            bar.Protection = MsoBarProtection.msoBarNoCustomize;
            // The wrapper is created before the controls because the popups take their tags from
            // its prefixed SZ_DIRS and SZ_TPLS.
            MsoCommandBar msoBar = new MsoCommandBar(bar, worker, pref);

            CommandBarControls barControls = bar.Controls;

            // add popup dirs menu
            CommandBarPopup popup = (CommandBarPopup)barControls.Add(
                MsoControlType.msoControlPopup, Missing.Value, Missing.Value, Missing.Value, true);
            // This tag is how FindControl and PopupDirs find the popup later, so it must equal
            // SZ_DIRS.
            popup.Tag = msoBar.SZ_DIRS;
            popup.BeginGroup = true;
            popup.Caption = IDs.TooltipFromId(msoBar.SZ_DIRS);
            popup.TooltipText = IDs.TooltipFromId(msoBar.SZ_DIRS);
            // The popup's own submenu is protected separately from the toolbar.
            popup.CommandBar.Protection = MsoBarProtection.msoBarNoCustomize;
            popup.Visible = true;

            // add popup tpls menu
            popup = (CommandBarPopup)barControls.Add(
                MsoControlType.msoControlPopup, Missing.Value, Missing.Value, Missing.Value, true);
            popup.Tag = msoBar.SZ_TPLS;
            // No group separator between the two popups; only the first one starts a group.
            popup.BeginGroup = false;
            popup.Caption = IDs.TooltipFromId(msoBar.SZ_TPLS);
            popup.TooltipText = IDs.TooltipFromId(msoBar.SZ_TPLS);
            popup.CommandBar.Protection = MsoBarProtection.msoBarNoCustomize;
            popup.Visible = true;

            using (new SaveClipboard())
            {
                // Only the unprefixed bar gets DetectTopic before the caller's buttons and the
                // fixed set after them; a prefixed bar shows just the caller's buttons.
                if (String.Empty == msoBar._pref)
                    msoBar.AddButtons(new ButtonInfo[] { new ButtonInfo(IDs.SZ_DETECTTOPIC, "DetectTopic16.bmp", false) });

                msoBar.AddButtons(buttons);

                if (String.Empty == msoBar._pref)
                    msoBar.AddButtons(new ButtonInfo[]
					{
						new ButtonInfo(IDs.SZ_DOCTOPIC, "DocTopic16.bmp", true),
						new ButtonInfo(IDs.SZ_ENTRY, "Entry16.bmp", false),
						new ButtonInfo(IDs.SZ_ADDWWT, "AddWwt16.bmp", false),
						new ButtonInfo(IDs.SZ_UNKWORDS, "UnkWords16.bmp", false),
						new ButtonInfo(IDs.SZ_SPEAK, "Speak16.bmp", true),
						new ButtonInfo(IDs.SZ_TPLSMNGR, "TplsMngr16.bmp", true),
						new ButtonInfo(IDs.SZ_OPTIONS, "Options16.bmp", false),
						new ButtonInfo(IDs.SZ_HELP, "Help16.bmp", false),
					});
            }
            // The menus are filled only after every button exists, and the bar is made visible
            // last.
            msoBar.CreateDirsMenu();
            msoBar.UpdateTpls();

            bar.Visible = true;
            return msoBar;
        }

        /// <summary>
        /// Shared click handler for plain toolbar buttons; does nothing once _worker is null.
        /// </summary>
        void btn_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            if (_worker == null)
                return;

            if (IDs.SZ_DETECTTOPIC == Ctrl.Tag)
            {
                // The template is saved before the command so that a change made by topic
                // detection can be shown in the templates popup.
                string id = _worker.ActiveTplId;

                _worker.OnCommand(new IRibbonControlImpl(_worker.Context, Ctrl.Tag), null, null);

                if (id != _worker.ActiveTplId)
                {
                    id = _worker.ActiveTplId;
                    foreach (CommandBarControl ctrl in PopupTpls.Controls)
                    {
                        CommandBarButton btn = ctrl.Control as CommandBarButton;
                        // Only the item whose tag equals IDs.IdFromTplId of the new template id is
                        // pressed; every other item is released.
                        btn.State = (IDs.IdFromTplId(id) == btn.Tag) ? MsoButtonState.msoButtonDown : MsoButtonState.msoButtonUp;
                    }
                    // Here the popup caption is the template id itself, while btnTpl_Click uses
                    // the clicked item's caption.
                    FindControl (SZ_TPLS).Caption = id;
                }
            }
            else if (IDs.SZ_TPLSMNGR == Ctrl.Tag || IDs.SZ_DOCTOPIC == Ctrl.Tag)
            {
                // These commands can change the template list, so the popup is rebuilt and the
                // ribbon invalidated to keep both interfaces in step.
                _worker.OnCommand(new IRibbonControlImpl(_worker.Context, Ctrl.Tag), null, null);

                UpdateTpls();
                Addin.TheAddin.TheRibbon.Invalidate();
            }
            else
                _worker.OnCommand(new IRibbonControlImpl(_worker.Context, Ctrl.Tag), null, null);
        }
        void btnDir_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            if (_worker == null)
                return;

            int id = _worker.ActiveDirId;

            // The direction menu is routed through the shared directions command (IDs.SZ_DIRS), with the
            // clicked button's tag as the value.
            _worker.OnCommand(new IRibbonControlImpl(_worker.Context, IDs.SZ_DIRS), Ctrl.Tag, null);

            // If the worker leaves the direction unchanged, the menu and captions stay as they
            // are.
            if (id != _worker.ActiveDirId)
            {
                foreach (CommandBarControl ctrl in PopupDirs.Controls)
                {
                    CommandBarButton btn = ctrl.Control as CommandBarButton;
                    // Items are matched by tag, so tags in the directions menu must be distinct.
                    btn.State = (Ctrl.Tag == btn.Tag) ? MsoButtonState.msoButtonDown : MsoButtonState.msoButtonUp;
                }
                FindControl(SZ_DIRS).Caption = Ctrl.Caption;
                // A new direction can change which templates apply, so the templates popup is
                // refreshed.
                UpdateTpls();
            }
        }
        void btnTpl_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            if (_worker == null)
                return;

            string id = _worker.ActiveTplId;

            // The clicked item's tag is passed as the value of the shared templates command.
            _worker.OnCommand(new IRibbonControlImpl(_worker.Context, IDs.SZ_TPLS), Ctrl.Tag, null);

            if (id != _worker.ActiveTplId)
            {
                foreach (CommandBarControl ctrl in PopupTpls.Controls)
                {
                    CommandBarButton btn = ctrl.Control as CommandBarButton;
                    btn.State = (Ctrl.Tag == btn.Tag) ? MsoButtonState.msoButtonDown : MsoButtonState.msoButtonUp;
                }
                FindControl(SZ_TPLS).Caption = Ctrl.Caption;
            }
        }

        private List<CommandBarButton> _buttons = new List<CommandBarButton>();
        private List<CommandBarButton> _buttonsTpls = new List<CommandBarButton>();
        /// <summary>
        /// Empty for the main bar; the prefix feeds SZ_DIRS and SZ_TPLS and decides whether
        /// CreateBar adds the built-in buttons.
        /// </summary>
        private string _pref = "";
        private MsoCommandBar(CommandBar bar, Worker worker, string pref)
        {
            _bar = bar;
            _worker = worker;
            _pref = pref;
        }

        public struct ButtonInfo
        {
            public string Id;
            public string Image;
            public bool Group;
            public ButtonInfo(string id, string image, bool group)
            {
                Id = id; Image = image; Group = group;
            }
        }

        #endregion CreateBar

        /// <summary>
        /// Returns null when the bar has been disposed or Office throws during the search.
        /// </summary>
        public CommandBarControl FindControl(string szTag)
        {
            try
            {
                if (_bar != null)
                    return _bar.FindControl(Missing.Value, Missing.Value, szTag, Missing.Value, Missing.Value);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// The directions submenu is looked up by tag on each access instead of being cached.
        /// </summary>
        private CommandBar PopupDirs
        {
            get
            {
                CommandBarControl ctrl = FindControl(SZ_DIRS);
                return (ctrl as CommandBarPopup).CommandBar;
            }
        }

        private CommandBar PopupTpls
        {
            get
            {
                CommandBarControl ctrl = FindControl(SZ_TPLS);
                return (ctrl as CommandBarPopup).CommandBar;
            }
        }

		// Включает кнопки.
		// Параметры:
		// enable			true - включить, false - выключить.
        public void EnableButtons(bool enable)
        {
            // Controls are walked in toolbar order, and the walk stops at the Options button, so
            // Options and every control after it keep their state.
            foreach (CommandBarControl ctrl in _bar.Controls)
            {
                if (IDs.SZ_OPTIONS == ctrl.Tag)
                    break;

                ctrl.Enabled = enable;
            }
        }

        /// <summary>
        /// The prefix keeps tags distinct when two bars coexist, e.g. pref "X" gives
        /// "X" + IDs.SZ_DIRS.
        /// </summary>
        public string SZ_DIRS { get { return _pref+IDs.SZ_DIRS; } }
        public string SZ_TPLS { get { return _pref + IDs.SZ_TPLS; } }

        #region IDisposable Members

        /// <summary>
        /// Clears both lists and deletes the bar, ignoring Office errors. _bar is set to null
        /// afterwards, so a second call skips the delete and FindControl returns null.
        /// </summary>
        public void Dispose()
        {
            if (_buttons != null)
                _buttons.Clear();
            if (_buttonsTpls != null)
                _buttonsTpls.Clear();

            if (_bar != null)
            {
                try
                {
                    _bar.Delete();
                }
                catch { }
                _bar = null;
            }

            System.GC.Collect();
        }

        #endregion
    }

}
