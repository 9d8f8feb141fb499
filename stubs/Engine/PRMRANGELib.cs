// Stands for the translation engine's type library PRMRANGELib: text ranges. A range ties a
// fragment of the source text (OriginStart, OriginLength) to its place in the translation
// (Start, Length) and carries named properties saying where the translation came from; a
// property the range does not have reads as Missing.Value.
using System.Collections.Generic;
using System.Reflection;

namespace PRMRANGELib
{
	public interface IPromtRange
	{
		int OriginStart { get; }
		int OriginLength { get; }
		int Start { get; }
		int Length { get; }
		object get_Property(string Name);
	}

	/// <summary>
	/// A text with its ranges. A new text has no ranges: a translation adds them.
	/// </summary>
	public class PromtRangesClass : FenteTia.IPromtRanges
	{
		private string text = "";
		private readonly List<IPromtRange> ranges = new List<IPromtRange>();

		public void Clear()
		{
			text = "";
			ranges.Clear();
		}

		public string Text
		{
			get { return text; }
			set
			{
				text = value ?? "";
				ranges.Clear();
			}
		}

		public short Count
		{
			get { return (short)ranges.Count; }
		}

		public IPromtRange get_Range(short Index)
		{
			return ranges[Index];
		}

		internal void Add(IPromtRange range)
		{
			ranges.Add(range);
		}
	}

	internal sealed class PromtRange : IPromtRange
	{
		private readonly int originStart, originLength, start, length;
		private readonly Dictionary<string, object> props = new Dictionary<string, object>();

		internal PromtRange(int originStart, int originLength, int start, int length)
		{
			this.originStart = originStart;
			this.originLength = originLength;
			this.start = start;
			this.length = length;
		}

		public int OriginStart
		{
			get { return originStart; }
		}

		public int OriginLength
		{
			get { return originLength; }
		}

		public int Start
		{
			get { return start; }
		}

		public int Length
		{
			get { return length; }
		}

		public object get_Property(string Name)
		{
			object v;
			return props.TryGetValue(Name, out v) ? v : Missing.Value;
		}

		internal void Set(string name, object value)
		{
			props[name] = value;
		}
	}
}
