/*
 * Shows tag text in a rich text box and colors the markers in it. Numbered pairs {0}…{/0},
 * {1}…{/1} and so on get tomato color and the larger font, then given strings are colored blue.
 * Both ShowTags overloads reset the box, load the text and walk the numbers upward from 0. They
 * stop at the first number whose opening marker is not found after the current selection start.
 * One overload takes its blue strings from the caller's list via ShowTagsExt; the other uses three
 * localized strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GALVEVEL
{
	public partial class SentenceTags : WeifenLuo.WinFormsUI.DockContent
	{
		/// <summary>
		/// Positions found in tags are used directly as selection positions in ed.
		/// </summary>
		public void ShowTags(string tags,List<string> tags_description)
		{
			System.Drawing.Font normalFont = new System.Drawing.Font("Tahoma", 10);
			System.Drawing.Font smallFont = new System.Drawing.Font("Tahoma", 8.25f);
			ed.Text = "";
			ed.SelectionStart = 0;
			ed.SelectionLength = ed.Text.Length;
			ed.SelectionColor = Color.Black;
			ed.ForeColor = Color.Black;
			ed.SelectionFont = smallFont;
			ed.Text = tags;
			int _index = 0;
			int i=0;
			// Each {i} is searched from the previous selection start, and {/i} from the start of
			// {i}. Markers must therefore appear in rising order: in "{1}{0}x{/0}{/1}", {1} lies
			// before {/0} and the loop stops after pair 0.
			string _tag="{" + i+ "}";
			string _tag_end = "{/" + i + "}";
			_index = tags.IndexOf(_tag, ed.SelectionStart);
			while (_index >= 0)
			{
				if (_index >= 0)
				{
					ed.SelectionStart = _index;
					ed.SelectionLength = _tag.Length ;
					ed.SelectionFont = normalFont;
					ed.SelectionColor = Color.Tomato;
				}
				_index = tags.IndexOf(_tag_end, ed.SelectionStart);
				if (_index >= 0)
				{
					ed.SelectionStart = _index ;
					ed.SelectionLength = _tag_end.Length;
					ed.SelectionFont = normalFont;
					ed.SelectionColor = Color.Tomato;
				}

				i += 1;
				_tag = "{" + i + "}";
				_tag_end = "{/" + i + "}";
				_index = tags.IndexOf(_tag, ed.SelectionStart);
			}
			// Resetting the selection makes the first ShowTagsExt search start at the beginning of
			// the text.
			ed.SelectionStart = 0;
			ed.SelectionLength = 0;
			for (int n = 0; n < tags_description.Count; n++)
			{
				ShowTagsExt(tags, tags_description[n]);
			}

		}

		/// <summary>
		/// Colors every occurrence of one string blue; a blank string is ignored. Each search
		/// resumes just past the previous match, so "ab" in "abab" is found at 0 and 2.
		/// </summary>
		private void ShowTagsExt(string tags, string _tag)
		{
			if (_tag.Trim() == "") return;
			int _index;
			_index = tags.IndexOf(_tag, ed.SelectionStart);
			while (_index >= 0)
			{
				ed.SelectionStart = _index;
				ed.SelectionLength = _tag.Length;
				ed.SelectionColor = Color.Blue;
				_index = tags.IndexOf(_tag, ed.SelectionStart + ed.SelectionLength);
			}
			// Selection returns to 0 so the next string's search also starts at the beginning.
			ed.SelectionStart = 0;
			ed.SelectionLength = 0;
		}
		/// <summary>
		/// Same numbered-marker pass, followed by blue coloring of the localized tab, link and
		/// field strings, each searched from the start.
		/// </summary>
		public void ShowTags(string tags)
		{
			System.Drawing.Font normalFont = new System.Drawing.Font("Tahoma", 10);
			System.Drawing.Font smallFont = new System.Drawing.Font("Tahoma", 8.25f);
			ed.Text = "";
			ed.SelectionStart = 0;
			ed.SelectionLength = ed.Text.Length;
			ed.SelectionColor = Color.Black;
			ed.ForeColor = Color.Black;
			ed.SelectionFont = smallFont;
			ed.Text = tags;
			int _index = 0;
            string _tag_tab = LocalizationEngine.LE.str("tags_tab");
            string _tag_link = LocalizationEngine.LE.str("tags_link");
            string _tag_field = LocalizationEngine.LE.str("tags_field");
			int i = 0;
			string _tag = "{" + i + "}";
			string _tag_end = "{/" + i + "}";
			_index = tags.IndexOf(_tag, ed.SelectionStart);
			while (_index >= 0)
			{
				if (_index >= 0)
				{
                    ed.SelectionStart = _index;
                    ed.SelectionLength = _tag.Length;
                    ed.SelectionFont = normalFont;
                    ed.SelectionColor = Color.Tomato;
				}
				_index = tags.IndexOf(_tag_end, ed.SelectionStart);
				if (_index >= 0)
				{
                    ed.SelectionStart = _index;
                    ed.SelectionLength = _tag_end.Length;
                    ed.SelectionFont = normalFont;
                    ed.SelectionColor = Color.Tomato;
				}

				i += 1;
				_tag = "{" + i + "}";
				_tag_end = "{/" + i + "}";
				_index = tags.IndexOf(_tag, ed.SelectionStart);
			}

			ed.SelectionStart = 0;
			ed.SelectionLength = 0;
			// Each of the three scans below starts from 0 because the selection is reset before
			// it.
			_index = tags.IndexOf(_tag_tab, ed.SelectionStart);
			while (_index >= 0)
			{
				ed.SelectionStart = _index;
				ed.SelectionLength = _tag_tab.Length;
				ed.SelectionColor = Color.Blue;
				_index = tags.IndexOf(_tag_tab, ed.SelectionStart + ed.SelectionLength);
			}

			ed.SelectionStart = 0;
			ed.SelectionLength = 0;
			_index = tags.IndexOf(_tag_link, ed.SelectionStart);
			while (_index >= 0)
			{
				ed.SelectionStart = _index;
				ed.SelectionLength = _tag_link.Length;
				ed.SelectionColor = Color.Blue;
				_index = tags.IndexOf(_tag_link, ed.SelectionStart + ed.SelectionLength);
			}

			ed.SelectionStart = 0;
			ed.SelectionLength = 0;
			_index = tags.IndexOf(_tag_field, ed.SelectionStart);
			while (_index >= 0)
			{
				ed.SelectionStart = _index;
				ed.SelectionLength = _tag_field.Length;
				ed.SelectionColor = Color.Blue;
				_index = tags.IndexOf(_tag_field, ed.SelectionStart + ed.SelectionLength);
			}

			ed.SelectionStart = 0;
			ed.SelectionLength = 0;

		}

        public SentenceTags()
		{
			InitializeComponent();
			LocalizationEngine.LE.Localize(this);
			// Registers this instance as the shared CommonPlugin.sentenceTags, so a new window
			// replaces any earlier one there.
			CommonPlugin.sentenceTags = this;
		}

		private void SentenceTags_Load(object sender, EventArgs e)
		{

		}
	}
}
