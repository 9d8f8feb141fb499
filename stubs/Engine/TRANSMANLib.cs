// Stands for the translation engine's type library TRANSMANLib: the file translation manager.
// It reads the input file, puts the marker of the direction and template (see FenteTia.cs)
// before each piece of text - in RTF (format 20) each paragraph, in HTML (21) and XML (24)
// each text between tags, in other formats each line - and writes the result, UTF-8, to the
// output file. It raises TextChange (the input file's name), StateChange (working, then
// completed, stopped or failed) and ProgressChange (pieces done, of all pieces). A synchronous
// call returns once the output is written. Otherwise the work goes on in a thread, Stop ends
// it, and the events reach a Windows Forms caller through its message loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FenteTia;

namespace TRANSMANLib
{
	public enum tagIFSTATE
	{
		IF_IDLE = 0,
		IF_WORKING = 1,
		IF_COMPLETED = 2,
		IF_STOPPED = 3,
		IF_FAILED = 4
	}

	public delegate void _IPrmtTransManEvents_TextChangeEventHandler(string Caption);
	public delegate void _IPrmtTransManEvents_StateChangeEventHandler(int TheState);
	public delegate void _IPrmtTransManEvents_ProgressChangeEventHandler(int Progress, int MaxProgress);

	public interface IPrmtTransMan
	{
		void set_Property(int Id, object Value);
		void Translate(int FormatIn, int FormatOut, string FileIn, string FileOut, bool Synchronous,
			IPromtCtlDirection Direction, object RangesIn, object RangesOut);
		void Stop();
	}

	public class Manager : IPrmtTransMan
	{
		private const int Rtf = 20, Html = 21, Xml = 24;

		private readonly Dictionary<int, object> props = new Dictionary<int, object>();
		private volatile bool stop;

		public event _IPrmtTransManEvents_TextChangeEventHandler TextChange;
		public event _IPrmtTransManEvents_StateChangeEventHandler StateChange;
		public event _IPrmtTransManEvents_ProgressChangeEventHandler ProgressChange;

		// The properties are kept; none of them changes the work of this stand-in.
		public void set_Property(int Id, object Value)
		{
			props[Id] = Value;
		}

		/// <summary>
		/// RangesIn and RangesOut, when they are ranges objects, get the input and the output
		/// text. A missing input file throws at once, in either mode.
		/// </summary>
		public void Translate(int FormatIn, int FormatOut, string FileIn, string FileOut, bool Synchronous,
			IPromtCtlDirection Direction, object RangesIn, object RangesOut)
		{
			if (FormatIn != FormatOut)
				throw new NotSupportedException("The manager does not convert between formats.");
			string src = File.ReadAllText(FileIn);
			string mark = EngineData.Marker(Direction);
			List<int> at;
			if (FormatIn == Rtf)
			{
				at = RtfText(src);
				mark = RtfEscape(mark);
			}
			else if (FormatIn == Html || FormatIn == Xml)
			{
				at = MarkupText(src);
				mark = mark.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
			}
			else
			{
				at = Lines(src);
			}

			stop = false;
			OnText(Path.GetFileName(FileIn));
			OnState(tagIFSTATE.IF_WORKING);
			if (Synchronous)
			{
				Run(src, at, mark, FileOut, RangesIn, RangesOut, null);
				return;
			}
			SynchronizationContext context = SynchronizationContext.Current as WindowsFormsSynchronizationContext;
			Thread thread = new Thread(delegate()
			{
				try
				{
					Run(src, at, mark, FileOut, RangesIn, RangesOut, context);
				}
				catch
				{
					Raise(context, delegate { OnState(tagIFSTATE.IF_FAILED); });
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			stop = true;
		}

		private void Run(string src, List<int> at, string mark, string fileOut,
			object rangesIn, object rangesOut, SynchronizationContext context)
		{
			StringBuilder sb = new StringBuilder();
			int last = 0;
			for (int i = 0; i < at.Count; i++)
			{
				if (stop)
				{
					Raise(context, delegate { OnState(tagIFSTATE.IF_STOPPED); });
					return;
				}
				sb.Append(src, last, at[i] - last).Append(mark);
				last = at[i];
				int done = i + 1;
				Raise(context, delegate { OnProgress(done, at.Count); });
			}
			sb.Append(src, last, src.Length - last);
			File.WriteAllText(fileOut, sb.ToString(), new UTF8Encoding(false));

			IPromtRanges ranges = rangesIn as IPromtRanges;
			if (ranges != null) ranges.Text = src;
			ranges = rangesOut as IPromtRanges;
			if (ranges != null) ranges.Text = sb.ToString();
			Raise(context, delegate { OnState(tagIFSTATE.IF_COMPLETED); });
		}

		// Events go through the context, in order, when there is one; else they are raised here.
		private static void Raise(SynchronizationContext context, Action action)
		{
			if (context == null) action();
			else context.Post(delegate { action(); }, null);
		}

		private void OnText(string caption)
		{
			_IPrmtTransManEvents_TextChangeEventHandler h = TextChange;
			if (h != null) h(caption);
		}

		private void OnState(tagIFSTATE state)
		{
			_IPrmtTransManEvents_StateChangeEventHandler h = StateChange;
			if (h != null) h((int)state);
		}

		private void OnProgress(int progress, int max)
		{
			_IPrmtTransManEvents_ProgressChangeEventHandler h = ProgressChange;
			if (h != null) h(progress, max);
		}

		// The first character that is not white space on each line.
		private static List<int> Lines(string src)
		{
			List<int> at = new List<int>();
			bool lineStart = true;
			for (int i = 0; i < src.Length; i++)
			{
				if (src[i] == '\n') lineStart = true;
				else if (lineStart && !char.IsWhiteSpace(src[i]))
				{
					at.Add(i);
					lineStart = false;
				}
			}
			return at;
		}

		// The first character that is not white space in each text between tags; comments,
		// CDATA sections and the contents of script and style elements are no text.
		private static List<int> MarkupText(string src)
		{
			List<int> at = new List<int>();
			int i = 0;
			while (i < src.Length)
			{
				if (src[i] == '<')
				{
					int end;
					if (string.CompareOrdinal(src, i, "<!--", 0, 4) == 0)
						end = After(src, "-->", i);
					else if (string.CompareOrdinal(src, i, "<![CDATA[", 0, 9) == 0)
						end = After(src, "]]>", i);
					else
					{
						end = After(src, ">", i);
						int n = i + 1;
						while (n < src.Length && char.IsLetterOrDigit(src[n])) n++;
						string name = src.Substring(i + 1, n - i - 1).ToLowerInvariant();
						if (name == "script" || name == "style")
						{
							int close = src.IndexOf("</" + name, end, StringComparison.OrdinalIgnoreCase);
							end = close < 0 ? src.Length : close;
						}
					}
					i = end;
				}
				else
				{
					int next = src.IndexOf('<', i);
					if (next < 0) next = src.Length;
					for (int j = i; j < next; j++)
					{
						if (!char.IsWhiteSpace(src[j]))
						{
							at.Add(j);
							break;
						}
					}
					i = next;
				}
			}
			return at;
		}

		private static int After(string src, string end, int from)
		{
			int i = src.IndexOf(end, from + 1, StringComparison.Ordinal);
			return i < 0 ? src.Length : i + end.Length;
		}

		// Groups that hold no text of the document.
		private static readonly string[] RtfDestinations =
			{ "fonttbl", "colortbl", "stylesheet", "info", "pict", "listtable", "listoverridetable" };

		// The first text character of each paragraph (\par, \cell) outside the groups that hold
		// no text: a plain character or an escaped one (\'hh, \uN, \\, \{, \}).
		private static List<int> RtfText(string src)
		{
			List<int> at = new List<int>();
			int depth = 0;
			int skip = int.MaxValue;	// groups at this depth and deeper hold no text
			bool para = true;			// the paragraph waits for its first text
			int i = 0;
			while (i < src.Length)
			{
				char c = src[i];
				int text = -1;
				if (c == '{')
				{
					depth++;
					if (depth < skip && IsDestination(src, i + 1)) skip = depth;
					i++;
				}
				else if (c == '}')
				{
					if (depth == skip) skip = int.MaxValue;
					depth--;
					i++;
				}
				else if (c == '\\')
				{
					int start = i++;
					if (i < src.Length && char.IsLetter(src[i]))
					{
						int w = i;
						while (i < src.Length && char.IsLetter(src[i])) i++;
						string word = src.Substring(w, i - w);
						if (i < src.Length && (src[i] == '-' || char.IsDigit(src[i])))
						{
							i++;
							while (i < src.Length && char.IsDigit(src[i])) i++;
						}
						if (i < src.Length && src[i] == ' ') i++;
						if (word == "par" || word == "cell") para = true;
						else if (word == "u") text = start;
					}
					else if (i < src.Length)
					{
						char s = src[i];
						i += s == '\'' ? 3 : 1;
						if (s == '\'' || s == '\\' || s == '{' || s == '}') text = start;
					}
				}
				else
				{
					if (!char.IsWhiteSpace(c)) text = i;
					i++;
				}
				if (text >= 0 && para && depth > 0 && depth < skip)
				{
					at.Add(text);
					para = false;
				}
			}
			return at;
		}

		private static bool IsDestination(string src, int i)
		{
			if (string.CompareOrdinal(src, i, "\\*", 0, 2) == 0) return true;
			foreach (string d in RtfDestinations)
			{
				int end = i + 1 + d.Length;
				if (string.CompareOrdinal(src, i, "\\" + d, 0, d.Length + 1) == 0
					&& (end >= src.Length || !char.IsLetter(src[end])))
					return true;
			}
			return false;
		}

		private static string RtfEscape(string s)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in s)
			{
				if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
				else if (c > 127) sb.Append("\\u").Append((short)c).Append('?');
				else sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
