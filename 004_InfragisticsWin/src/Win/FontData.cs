using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// The font settings of an appearance; each left at its default takes the base font's.
	/// </summary>
	[System.Serializable]
	public struct FontData
	{
		public DefaultableBoolean Bold;
		public DefaultableBoolean Italic;
		public DefaultableBoolean Underline;
		public DefaultableBoolean Strikeout;

		/// <summary>The font family's name; null keeps the base font's.</summary>
		public string Name;

		/// <summary>The size in points; 0 keeps the base font's.</summary>
		public float SizeInPoints;

		/// <summary>
		/// The flags of the settings that are not left at their default.
		/// </summary>
		internal AppearancePropFlags SetFlags
		{
			get
			{
				AppearancePropFlags flags = 0;

				if (this.Bold != DefaultableBoolean.Default)
					flags |= AppearancePropFlags.FontBold;
				if (this.Italic != DefaultableBoolean.Default)
					flags |= AppearancePropFlags.FontItalic;
				if (this.Underline != DefaultableBoolean.Default)
					flags |= AppearancePropFlags.FontUnderline;
				if (this.Strikeout != DefaultableBoolean.Default)
					flags |= AppearancePropFlags.FontStrikeout;
				if (!string.IsNullOrEmpty(this.Name))
					flags |= AppearancePropFlags.FontName;
				if (this.SizeInPoints > 0)
					flags |= AppearancePropFlags.FontSize;

				return flags;
			}
		}

		/// <summary>
		/// Copies the settings named in flags that source has and this lacks, and takes them out of flags.
		/// </summary>
		internal void Merge(ref FontData source, ref AppearancePropFlags flags)
		{
			AppearancePropFlags merged = source.SetFlags & ~this.SetFlags & flags;

			if (0 != (merged & AppearancePropFlags.FontBold))
				this.Bold = source.Bold;
			if (0 != (merged & AppearancePropFlags.FontItalic))
				this.Italic = source.Italic;
			if (0 != (merged & AppearancePropFlags.FontUnderline))
				this.Underline = source.Underline;
			if (0 != (merged & AppearancePropFlags.FontStrikeout))
				this.Strikeout = source.Strikeout;
			if (0 != (merged & AppearancePropFlags.FontName))
				this.Name = source.Name;
			if (0 != (merged & AppearancePropFlags.FontSize))
				this.SizeInPoints = source.SizeInPoints;

			flags &= ~merged;
		}

		/// <summary>
		/// A new font: baseFont with these settings applied, or null when none is set.
		/// </summary>
		public Font CreateFont(Font baseFont)
		{
			if (0 == this.SetFlags)
				return null;

			FontStyle style = baseFont.Style;
			style = Apply(style, FontStyle.Bold, this.Bold);
			style = Apply(style, FontStyle.Italic, this.Italic);
			style = Apply(style, FontStyle.Underline, this.Underline);
			style = Apply(style, FontStyle.Strikeout, this.Strikeout);

			string name = string.IsNullOrEmpty(this.Name) ? baseFont.FontFamily.Name : this.Name;
			float size = this.SizeInPoints > 0 ? this.SizeInPoints : baseFont.SizeInPoints;

			return new Font(name, size, style, GraphicsUnit.Point);
		}

		private static FontStyle Apply(FontStyle style, FontStyle flag, DefaultableBoolean value)
		{
			if (value == DefaultableBoolean.True)
				return style | flag;

			if (value == DefaultableBoolean.False)
				return style & ~flag;

			return style;
		}
	}
}
