// Stands for DevExpress.Utils (DevExpress Utils): the appearance of a painted element and its text options.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
	/// <summary>
	/// This stub keeps only Default and Center, while the DevExpress enum also has Near and Far;
	/// VertAlignment below likewise lacks Top and Bottom.
	/// </summary>
	public enum HorzAlignment
	{
		Default,
		Center
	}

	public enum VertAlignment
	{
		Default,
		Center
	}

	/// <summary>
	/// Trimming and WordWrap are cut down here as well; in DevExpress, WordWrap also has NoWrap,
	/// and Trimming has further values such as EllipsisCharacter.
	/// </summary>
	public enum Trimming
	{
		Default,
		Word
	}

	public enum WordWrap
	{
		Default,
		Wrap
	}

	/// <summary>
	/// Unlike DevExpress, this stub has no UseFont option, so setting Font marks nothing as in use,
	/// and Assign instead takes over any font that is not null.
	/// </summary>
	public class AppearanceOptions
	{
		public bool UseBackColor { get; set; }

		public bool UseBorderColor { get; set; }

		public bool UseForeColor { get; set; }

		public bool UseTextOptions { get; set; }
	}

	public class TextOptions
	{
		internal Action Changed;
		private HorzAlignment hAlignment;
		private VertAlignment vAlignment;
		private Trimming trimming;
		private WordWrap wordWrap;

		public HorzAlignment HAlignment
		{
			get { return hAlignment; }
			set { hAlignment = value; OnChanged(); }
		}

		public VertAlignment VAlignment
		{
			get { return vAlignment; }
			set { vAlignment = value; OnChanged(); }
		}

		public Trimming Trimming
		{
			get { return trimming; }
			set { trimming = value; OnChanged(); }
		}

		public WordWrap WordWrap
		{
			get { return wordWrap; }
			set { wordWrap = value; OnChanged(); }
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed();
		}

		// The StringFormat that paints a text with these options.
		internal StringFormat GetStringFormat()
		{
			StringFormat sf = new StringFormat();
			sf.Alignment = hAlignment == HorzAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
			sf.LineAlignment = vAlignment == VertAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
			sf.Trimming = trimming == Trimming.Word ? StringTrimming.Word : StringTrimming.EllipsisCharacter;
			if (wordWrap != WordWrap.Wrap)
				sf.FormatFlags |= StringFormatFlags.NoWrap;
			return sf;
		}
	}

	// As in DevExpress, setting a colour or the font also sets the matching Use option, and only
	// the options in use are taken over when appearances are merged for painting.
	public class AppearanceObject
	{
		internal Action Changed;
		private readonly AppearanceOptions options = new AppearanceOptions();
		private readonly TextOptions textOptions = new TextOptions();
		private Color backColor, backColor2, borderColor, foreColor;
		private Font font;
		private LinearGradientMode gradientMode = LinearGradientMode.Horizontal;

		public AppearanceObject()
		{
			textOptions.Changed = OnChanged;
		}

		public AppearanceOptions Options
		{
			get { return options; }
		}

		public TextOptions TextOptions
		{
			get { return textOptions; }
		}

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; options.UseBackColor = true; OnChanged(); }
		}

		public Color BackColor2
		{
			get { return backColor2; }
			set { backColor2 = value; options.UseBackColor = true; OnChanged(); }
		}

		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; options.UseBorderColor = true; OnChanged(); }
		}

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; options.UseForeColor = true; OnChanged(); }
		}

		public Font Font
		{
			get { return font; }
			set { font = value; OnChanged(); }
		}

		public LinearGradientMode GradientMode
		{
			get { return gradientMode; }
			set { gradientMode = value; OnChanged(); }
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed();
		}

		// Takes over the parts of source that are in use (a set font counts as in use).
		internal void Assign(AppearanceObject source)
		{
			if (source.options.UseBackColor)
			{
				backColor = source.backColor;
				backColor2 = source.backColor2;
				gradientMode = source.gradientMode;
			}
			if (source.options.UseBorderColor)
				borderColor = source.borderColor;
			if (source.options.UseForeColor)
				foreColor = source.foreColor;
			if (source.font != null)
				font = source.font;
			if (source.options.UseTextOptions)
			{
				textOptions.HAlignment = source.textOptions.HAlignment;
				textOptions.VAlignment = source.textOptions.VAlignment;
				textOptions.Trimming = source.textOptions.Trimming;
				textOptions.WordWrap = source.textOptions.WordWrap;
			}
		}

		// Fills bounds with BackColor, as a gradient towards BackColor2 when that is set.
		internal void FillBackground(Graphics g, Rectangle bounds)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return;
			using (Brush brush = backColor2.IsEmpty ? (Brush)new SolidBrush(backColor) : new LinearGradientBrush(bounds, backColor, backColor2, gradientMode))
				g.FillRectangle(brush, bounds);
		}

		internal void DrawString(Graphics g, string text, Rectangle bounds)
		{
			using (StringFormat sf = textOptions.GetStringFormat())
			using (Brush brush = new SolidBrush(foreColor))
				g.DrawString(text, font, brush, bounds, sf);
		}
	}
}
