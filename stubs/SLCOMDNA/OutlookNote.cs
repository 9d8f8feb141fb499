// Stand-in for the note-window control SLCOMDNA.OutlookNoteWindow (OutlookNote, NoteColor): a small
// sticky-note form that shows and edits its NoteText over a footer line, turns links into
// clickable ones when DetectUrls is set (raising OnLinkClicked) and raises OnClosed when closed,
// while NoteText still holds the edited text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SLCOMDNA.OutlookNoteWindow
{
	public enum NoteColor
	{
		Yellow
	}

	public class OutlookNote : Form
	{
		private readonly RichTextBox note = new RichTextBox();
		private readonly Label footer = new Label();
		private NoteColor noteColor;

		public new event EventHandler OnClosed;
		public event LinkClickedEventHandler OnLinkClicked;

		public OutlookNote()
		{
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			note.BorderStyle = BorderStyle.None;
			note.DetectUrls = false;
			note.Dock = DockStyle.Fill;
			note.LinkClicked += new LinkClickedEventHandler(NoteLinkClicked);
			footer.Dock = DockStyle.Bottom;
			footer.Height = 18;
			footer.ForeColor = SystemColors.GrayText;
			Controls.Add(note);
			Controls.Add(footer);
			NoteColor = NoteColor.Yellow;
		}

		public string NoteText
		{
			get { return note.Text; }
			set { note.Text = value; }
		}

		public string FooterText
		{
			get { return footer.Text; }
			set { footer.Text = value; }
		}

		public NoteColor NoteColor
		{
			get { return noteColor; }
			set
			{
				noteColor = value;
				// Yellow, the one colour there is, paints the note pale yellow.
				BackColor = note.BackColor = footer.BackColor = Color.FromArgb(255, 255, 165);
			}
		}

		public bool DetectUrls
		{
			get { return note.DetectUrls; }
			set { note.DetectUrls = value; }
		}

		private void NoteLinkClicked(object sender, LinkClickedEventArgs e)
		{
			if (OnLinkClicked != null)
			{
				OnLinkClicked(this, e);
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (OnClosed != null)
			{
				OnClosed(this, EventArgs.Empty);
			}
		}
	}
}
