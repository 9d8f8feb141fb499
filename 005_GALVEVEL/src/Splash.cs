/*
 * Keeps a single splash in static fields. ShowSplash records the start and display times and shows
 * a new window, and CloseSplash waits out any remaining time, then closes the window and clears
 * the field. The window is built in code as a borderless dark grey box with two labels.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GALVEVEL
{
    /// <summary>
    /// The start-up window. ShowSplash shows it without blocking; the main window closes it
    /// when it has loaded, once the splash has been up for the time given.
    /// </summary>
    public class Splash : Form
    {
        private static Splash splash = null;
        private static DateTime shownAt;
        private static int displayTime;

        private Label label_Title;
        private Label label_Loading;

        public Splash()
        {
            label_Title = new Label();
            label_Loading = new Label();
            label_Title.Font = new Font("Microsoft Sans Serif", 24f, FontStyle.Bold | FontStyle.Italic);
            label_Title.ForeColor = Color.Silver;
            label_Title.Location = new Point(20, 30);
            label_Title.Size = new Size(360, 50);
            label_Title.Text = "MT 2007";
            label_Loading.ForeColor = Color.Silver;
            label_Loading.Location = new Point(24, 110);
            label_Loading.Size = new Size(360, 20);
            label_Loading.Text = "Загрузка...";
            BackColor = Color.DimGray;
            ClientSize = new Size(400, 160);
            Controls.Add(label_Title);
            Controls.Add(label_Loading);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "MT 2007";
        }

        public static void ShowSplash(int time)
        {
            displayTime = time;
            shownAt = DateTime.Now;
            splash = new Splash();
            splash.Show();
            // Processes pending messages so that the window paints before the caller goes on with
            // its loading.
            Application.DoEvents();
        }

        public static void CloseSplash()
        {
            // A second call, or a call made without ShowSplash, does nothing.
            if (splash == null)
            {
                return;
            }
            // Gives the remaining milliseconds. With time 3000 and loading that took 1200 ms, left
            // is 1800 and the thread sleeps that long; if loading took longer, left is zero or
            // less and the window closes at once.
            int left = displayTime - (int)(DateTime.Now - shownAt).TotalMilliseconds;
            if (left > 0)
            {
                Thread.Sleep(left);
            }
            splash.Close();
            splash = null;
        }
    }
}
