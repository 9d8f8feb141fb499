using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace JalmeRa.BaseAddin
{
    public partial class MsoCommandBar
    {
        /// <summary>
        /// Adds one button per info: its tag is the command id, caption and tooltip come from the
        /// resources, and its face is the named bitmap, pasted through the clipboard (the caller
        /// saves and restores the clipboard around this). The lists keep the buttons alive, so their
        /// Click handlers stay attached.
        /// </summary>
        private void AddButtons(ButtonInfo[] buttons)
        {
            foreach (ButtonInfo info in buttons)
            {
                CommandBarButton btn = (CommandBarButton)_bar.Controls.Add(
                    MsoControlType.msoControlButton, Missing.Value, Missing.Value, Missing.Value, true);
                btn.Tag = info.Id;
                btn.Caption = IDs.LabelFromId(info.Id);
                btn.TooltipText = IDs.TooltipFromId(info.Id);
                btn.BeginGroup = info.Group;
                Bitmap bmp = Utils.GetResourceBitmap(info.Image);
                if (bmp != null)
                {
                    Clipboard.SetImage(bmp);
                    btn.PasteFace();
                }
                btn.Click += btn_Click;
                _buttons.Add(btn);
            }
        }

        /// <summary>
        /// Fills the directions menu with the engine's directions; a button's tag is the direction's
        /// item id (IDs.SZ_DIRS + "." + id), the worker's active direction is pressed and names the menu.
        /// </summary>
        private void CreateDirsMenu()
        {
            FenteTia.IPromtCtlDirections dirs = Addin.TheAddin.Directions;
            for (short i = 0; i < dirs.Count; i++)
            {
                CommandBarButton btn = (CommandBarButton)PopupDirs.Controls.Add(
                    MsoControlType.msoControlButton, Missing.Value, Missing.Value, Missing.Value, true);
                btn.Tag = IDs.IdFromDirId(dirs.get_DirID(i));
                btn.Caption = dirs.get_DirName(i);
                btn.State = (_worker.ActiveDirId == dirs.get_DirID(i)) ? MsoButtonState.msoButtonDown : MsoButtonState.msoButtonUp;
                btn.Click += btnDir_Click;
                _buttons.Add(btn);
            }
            FindControl(SZ_DIRS).Caption = _worker.ActiveDirName;
        }

        /// <summary>
        /// Rebuilds the templates menu from the templates of the worker's active direction; a
        /// button's tag is the template's item id, the active template is pressed and names the menu.
        /// </summary>
        private void UpdateTpls()
        {
            foreach (CommandBarControl ctrl in PopupTpls.Controls)
                ctrl.Delete(true);
            _buttonsTpls.Clear();

            string active = _worker.ActiveTplId;
            FenteTia.IPromtTemplates tpls = _worker.ActiveDirection.Templates;
            for (short i = 0; i < tpls.Count; i++)
            {
                string name = tpls.get_Template(i).Name;
                CommandBarButton btn = (CommandBarButton)PopupTpls.Controls.Add(
                    MsoControlType.msoControlButton, Missing.Value, Missing.Value, Missing.Value, true);
                btn.Tag = IDs.IdFromTplId(name);
                btn.Caption = name;
                btn.State = (name == active) ? MsoButtonState.msoButtonDown : MsoButtonState.msoButtonUp;
                btn.Click += btnTpl_Click;
                _buttonsTpls.Add(btn);
            }
            FindControl(SZ_TPLS).Caption = active;
        }
    }
}
