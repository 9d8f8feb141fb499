/*
 * Handles keys typed while a cell of the sections tree list is being edited, plus a few toolbar
 * and section actions of the main form. Function keys run copy commands, show the helper or toggle
 * tag display. Holding a Windows key starts tag entry: KeyDown clears tagNumber and sets
 * isAltDown, KeyPress gathers digits into tagNumber, and KeyUp inserts a matching tag pair. The
 * three editor handlers share isAltDown and tagNumber, so they depend on that down, press, up
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using System.Diagnostics;

namespace GALVEVEL
{
    public partial class MTMain : WeifenLuo.WinFormsUI.DockContent
    {

        /// <summary>
        /// Dispatches function keys while a cell is being edited; the empty catch swallows any
        /// exception from a command, so a failing key just does nothing.
        /// </summary>
        void sectionsList_EditorKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {

                    case Keys.F1:
                        // F1 shows the helper first, then passes it the current section's original
                        // text to analyze.
                        CommonPlugin.SHelper.Show();
                        CommonPlugin.SHelper.AnalizeThis(CommonPlugin.CurrentSectionOriginalText);
                        break;

                    case Keys.F11:

                        // Esc ends in-place editing before the command runs; F12, F5, F6
                        // and F7 do the same.
                        if(sectionsList.ActiveEditor != null)
                            sectionsList.ActiveEditor.SendKey(new KeyPressEventArgs((char)Keys.Escape));

                        ExecuteCommand("copy_segments");
                        break;

                    case Keys.F12:

                        if (sectionsList.ActiveEditor != null)
                            sectionsList.ActiveEditor.SendKey(new KeyPressEventArgs((char)Keys.Escape));

                        ExecuteCommand("copy_segments_tags");
                        break;

                    case Keys.F5:

                        if (sectionsList.ActiveEditor != null)
                            sectionsList.ActiveEditor.SendKey(new KeyPressEventArgs((char)Keys.Escape));
                        
                        CopySectionEN2Rus();
                        break;

                    case Keys.F6:

                        if (sectionsList.ActiveEditor != null)
                            sectionsList.ActiveEditor.SendKey(new KeyPressEventArgs((char)Keys.Escape));

                        CopyTagsEN2Rus();
                        break;


                    case Keys.F7:


                        if (sectionsList.ActiveEditor != null)
                            sectionsList.ActiveEditor.SendKey(new KeyPressEventArgs((char)Keys.Escape));
                        
                        CopyTextWithTagsEN2Rus();
                        break;


                    case Keys.F8:
                        // F8 flips bShowTags, and SwitchVisualTips then updates the display to
                        // match the new value.
                        bShowTags = !bShowTags;
                        SwitchVisualTips();
                        break;



                    case Keys.LWin:
                    case Keys.RWin:
                        // Either Windows key starts a fresh tag number; clearing tagNumber keeps
                        // digits from an earlier capture out of the new one.
                        isAltDown = true;
                        tagNumber = "";
                        break;
                }
            }
            catch { }
        }

        private void sectionsList_EditorKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.LWin:
                    case Keys.RWin:

                        isAltDown = false;

                        // Releasing the key without having typed any digits inserts nothing and
                        // shows no warning.
                        if (tagNumber.Trim() != "")
                        {

                            // Only tags present in the current source segment can be inserted; any
                            // other number shows a warning. The pair is typed into the cell editor
                            // (SendKeys under Mono takes no brace escapes and reaches no window
                            // without a window manager).
                            if (currentSectionTags.Contains("{" + tagNumber + "}"))
                            {
                                // Write opening and closing tags
                                foreach (char c in "{" + tagNumber + "}{/" + tagNumber + "}")
                                    sectionsList.ActiveEditor.SendKey(new KeyPressEventArgs(c));
                                // After the pair is typed the caret sits at its end; stepping back
                                // over the closing tag leaves it between the tags. Example:
                                // tagNumber "12" types "{12}{/12}", and 3 + 2 = 5 moves the caret
                                // to just after "{12}".
                                sectionsList.ActiveEditor.SelectionStart -= 3 + tagNumber.Length;
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format(LocalizationEngine.LE.str("missing_tag"), tagNumber), LocalizationEngine.LE.str("error_enter"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }

                        break;
                }
            }
            catch { }
        }

        private void sectionsList_EditorKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (isAltDown)
                {
                    // Only digits are captured; any other character reaches the editor as usual.
                    if (e.KeyChar >= '0' && e.KeyChar <= '9')
                    {
                        tagNumber += e.KeyChar.ToString();
                        // Setting KeyChar to '\0' stops the captured digit from being typed into
                        // the cell.
                        e.KeyChar = '\0';
                    }
                }
            }
            catch { }

        }

		/// <summary>
		/// Toolbar buttons go through ExecuteCommand, the same path the F11 and F12 keys use.
		/// </summary>
		private void toolStripButton_CopyERtags_Click(object sender, EventArgs e)
		{
			ExecuteCommand("copy_er_tags");
		}
		
		private void toolStripButton_CopyERtextAndtags_Click(object sender, EventArgs e)
		{
			ExecuteCommand("copy_er_text_tags");
		}

        private void MTMain_Load(object sender, EventArgs e)
        {
        }

        private void GoTo_Document()
        {

        }

        private void RemoveSection()
        {

            // With nothing selected there is nothing to remove; otherwise only the first selected
            // node is affected.
            if (sectionsList.Selection.Count == 0)
                return;

            // The node's first column value is appended to the confirmation text so the user sees
            // which section will go.
            string sss = sectionsList.Selection[0].GetValue(0).ToString();
            if (MessageBox.Show(LocalizationEngine.LE.str("sure_remove_section") + sss, LocalizationEngine.LE.str("removing"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            sectionsList.Nodes.Remove(sectionsList.Selection[0]);

        }

        private void OpenOriginal()
        {
            try
            {
                Process originalFile = new Process();
                // currentDocument is given as the file to start; if starting fails for any reason,
                // the catch shows an error naming CommonPlugin.fileFormat.
                ProcessStartInfo Info = new ProcessStartInfo(currentDocument);
                originalFile.StartInfo = Info;
                originalFile.Start();
            }
            catch (Exception)
            {
                MessageBox.Show(string.Format(LocalizationEngine.LE.str("error_running"), CommonPlugin.fileFormat), LocalizationEngine.LE.str("err"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }


    }

}
