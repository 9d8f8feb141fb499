/*
 * Paints the sections tree's cells, handles a few toolbar clicks, finishes form startup, and reads
 * section rows through the shared SQLite connection conn. The cell painter shades child nodes by
 * their image index and hand-paints the status cell of root nodes with a color chosen from the
 * cell text. A one-shot startup timer marks the form ready and then fills the extended editor's
 * word list from the root nodes' column 2 text. The two query methods both read the sections
 * table, limited to level-0 rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Paint;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using WeifenLuo.WinFormsUI;
using LocalizationEngine;

namespace GALVEVEL
{
    public partial class MTMain : DockContent
    {
        private void sectionsList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Any exception thrown while painting is swallowed, so the cell stays as far as it
            // got.
            try
            {
                // Child nodes with image index 5 get a light gray gradient and those with index 1
                // a light blue one; the status column is left out so its own painting below is not
                // overridden.
                if (e.Node.ParentNode != null && e.Node.ImageIndex == 5 && e.Column.Name != "treeListColumn_Status")
                {

                    e.Appearance.BackColor = Color.LightGray;
                    e.Appearance.BackColor2 = Color.WhiteSmoke;
                    // GradientMode is set on the column's AppearanceCell, which is shared by every
                    // cell in that column, not only this event's appearance.
                    e.Column.AppearanceCell.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                    e.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;

                    if (e.Column.VisibleIndex == 0)
                    { e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center; }


                }
                else if (e.Node.ParentNode != null && e.Node.ImageIndex == 1 && e.Column.Name != "treeListColumn_Status")
                {

                    e.Appearance.BackColor = Color.LightBlue;
                    e.Appearance.BackColor2 = Color.WhiteSmoke;
                    e.Column.AppearanceCell.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                    e.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;

                    if (e.Column.VisibleIndex == 0)
                    { e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center; }


                }

                Brush brush = null;
                Rectangle r = e.Bounds;
                // Only root nodes with a value in the status column are painted by hand; all other
                // cells keep the default drawing.
                if (e.Column.Name == "treeListColumn_Status" && e.Node.ParentNode == null && e.CellValue != null)
                {
                    bool hasFocus = object.ReferenceEquals(e.Column, sectionsList.FocusedColumn) && object.ReferenceEquals(e.Node, sectionsList.FocusedNode);
                    Color mycolor = Color.White;
                    mycolor = CommonPlugin.ColorByIndex(e.CellText);                    

                    // Both gradient colors are the same, so the brush fills one solid color; the
                    // using disposes it when the block ends.
                    using (brush = new System.Drawing.Drawing2D.LinearGradientBrush(e.Bounds, mycolor, mycolor, 180f))
                    if (brush != null)
                    {
                        e.Graphics.FillRectangle(brush, r);
                        r.Inflate(-2, 0);
                        // A non-blank value in column 10 draws image 1 at the cell's left edge,
                        // centered vertically: bounds Y=100, height 20 and image height 16 give y
                        // = 100 + 10 - 8 = 102.
                        object obj = e.Node.GetValue(10);
                        string s = "";
                        if (obj != null)
                        {
                            s = obj.ToString().Trim();
                            if (s != "")
                            {
                                e.Graphics.DrawImageUnscaled(imageList1.Images[1], e.Bounds.X, e.Bounds.Y + e.Bounds.Height / 2 - imageList1.Images[1].Height / 2);
                            }
                        }
                        if (hasFocus)
                        {
                            // The focus frame is drawn only when this cell is both the focused
                            // column and the focused node.
                            XPaint.Graphics.DrawFocusRectangle(e.Graphics, e.Bounds, e.Appearance.BackColor, e.Appearance.BackColor);
                        }

                        // Marking the event handled stops the tree list from drawing its default
                        // content, including the text, over the fill.
                        e.Handled = true;

                    }

                }
            }
            catch
            {
            }
        }

        private void toolStripComboBox_AutoExpandSubSections_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 turns auto-expand on; any other index, including -1 for no selection, turns
            // it off, and the choice is saved at once.
            bAutoExpandSubSections = toolStripComboBox_AutoExpandSubSections.SelectedIndex == 0 ? true : false;
            SaveSettings();
        }

        private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e)
        {

        }

        private void toolStripButton_Maket_Click(object sender, EventArgs e)
        {
            ExecuteCommand("open_maket");
        }

        private void toolStripButton_OpenOriginal_Click(object sender, EventArgs e)
        {
            ExecuteCommand("open_original");
        }

        private void timer_StartUp_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so this tick runs only once.
            timer_StartUp.Stop();
            dockPanel1.Hide();
            _FormReady = true;            

            LoadWordsToExtendedEditor();
        }

        #region fill extended editor dictionary

        /// <summary>
        /// Does nothing when no extended editor exists; only top-level nodes are scanned, not their
        /// children.
        /// </summary>
        private void LoadWordsToExtendedEditor()
        {
            if (CommonPlugin.extendedEditor != null)
            {
                List<string> words = new List<string>();

                StartProgress(sectionsList.Nodes.Count);
                ShowStatusMessage(LE.str("loading_words"));

                int i = 0;
                foreach (TreeListNode n in sectionsList.Nodes)
                {
                    object obj = n.GetValue(2);
                    if (obj != null)
                    {
                        // Text is lowercased, split on spaces and stripped of punctuation, so
                        // "Hello, World!" yields "hello" and "world".
                        foreach (string s in obj.ToString().ToLower().Split(" ".ToCharArray()))
                        {
                            string w = s;

                            w = w.Replace(",", "");
                            w = w.Replace(".", "");
                            w = w.Replace("!", "");
                            w = w.Replace("?", "");
                            w = w.Replace("-", "");
                            w = w.Replace(";", "");
                            w = w.Replace(":", "");
                            w = w.Replace("%", "");
                            w = w.Replace("@", "");
                            w = w.Replace("(", "");
                            w = w.Replace(")", "");
                            w = w.Replace("&", "");
                            w = w.Replace("*", "");

                            // Duplicates are skipped by a linear search of the list.
                            if (!words.Contains(w))
                            {
                                words.Add(w);
                            }
                            // The counter spans all nodes, so once it passes 1000 each later node
                            // still adds its first word before the break.
                            i++;

                            // so as not to hang the editor
                            if (i > 1000)
                            {
                                break;
                            }
                        }
                    }

                    // Progress advances once per root node, matching the count passed to
                    // StartProgress.
                    UpdateProgress();
                }

                CommonPlugin.extendedEditor.LoadWords(words);

                StopProgress();
                ShowStatusMessage(LE.str("ready"));
            }
        }

        #endregion

        /// <summary>
        /// return table with paragraph translation
        /// </summary>
        public DataTable GetParagraphTranslation(String paragraph)
        {
            DataTable dt = new DataTable();

            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
                // Returns every level-0 section whose section_paragraph equals the argument,
                // ordered by id; no match gives an empty table.
                cmd.CommandText = "select * from sections where section_paragraph = @paragraph and section_level=0 order by id";
                cmd.Parameters.AddWithValue("@paragraph", paragraph);
                cmd.Connection = conn;
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                da.Fill(dt);
            }
            return dt;
        }

        public int GetSectionsInMT()
        {
            int recCount = 0;

            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
                // The ORDER BY has no effect on a count.
                cmd.CommandText = "select count(*) from sections where section_level=0 order by id";
                cmd.Connection = conn;

                // The scalar is converted through its string form before parsing to int.
                recCount = int.Parse(cmd.ExecuteScalar().ToString());
            }

            return recCount;
        }

    }
}
