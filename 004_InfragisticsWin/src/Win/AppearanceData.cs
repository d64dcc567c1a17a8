using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The resolved look of an element: colours, images, alignments and font; it records which properties have been set.
	/// </summary>
	[System.Serializable]
	public struct AppearanceData
	{
		#region Members

		private Color foreColor;
		private Color backColor;
		private Color backColor2;
		private Color borderColor;
		private object image;
		private Image imageBackground;
		private HAlign imageHAlign;
		private VAlign imageVAlign;
		private HAlign textHAlign;
		private VAlign textVAlign;
		private AppearancePropFlags setFlags;

		/// <summary>The font settings; a field, so that its settings can be assigned in place.</summary>
		public FontData FontData;

		#endregion //Members

		#region Properties

		public Color ForeColor
		{
			get { return this.foreColor; }
			set { this.foreColor = value; this.SetColorFlag(AppearancePropFlags.ForeColor, value); }
		}

		public Color BackColor
		{
			get { return this.backColor; }
			set { this.backColor = value; this.SetColorFlag(AppearancePropFlags.BackColor, value); }
		}

		/// <summary>The colour the back colour fades to, top to bottom; empty for a plain fill.</summary>
		public Color BackColor2
		{
			get { return this.backColor2; }
			set { this.backColor2 = value; this.SetColorFlag(AppearancePropFlags.BackColor2, value); }
		}

		public Color BorderColor
		{
			get { return this.borderColor; }
			set { this.borderColor = value; this.SetColorFlag(AppearancePropFlags.BorderColor, value); }
		}

		/// <summary>An Image, or the index or key of an image in an image list.</summary>
		public object Image
		{
			get { return this.image; }
			set { this.image = value; this.setFlags |= AppearancePropFlags.Image; }
		}

		/// <summary>An image stretched over the element's background.</summary>
		public Image ImageBackground
		{
			get { return this.imageBackground; }
			set { this.imageBackground = value; this.setFlags |= AppearancePropFlags.ImageBackground; }
		}

		public HAlign ImageHAlign
		{
			get { return this.imageHAlign; }
			set { this.imageHAlign = value; this.setFlags |= AppearancePropFlags.ImageHAlign; }
		}

		public VAlign ImageVAlign
		{
			get { return this.imageVAlign; }
			set { this.imageVAlign = value; this.setFlags |= AppearancePropFlags.ImageVAlign; }
		}

		public HAlign TextHAlign
		{
			get { return this.textHAlign; }
			set { this.textHAlign = value; this.setFlags |= AppearancePropFlags.TextHAlign; }
		}

		public VAlign TextVAlign
		{
			get { return this.textVAlign; }
			set { this.textVAlign = value; this.setFlags |= AppearancePropFlags.TextVAlign; }
		}

		public bool HasFontData
		{
			get { return 0 != this.FontData.SetFlags; }
		}

		private AppearancePropFlags SetFlags
		{
			get { return this.setFlags | this.FontData.SetFlags; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>Marks the colour's property set, or unset where the colour is empty, so that an empty colour leaves the next level's to show.</summary>
		private void SetColorFlag(AppearancePropFlags flag, Color value)
		{
			if (value.IsEmpty)
				this.setFlags &= ~flag;
			else
				this.setFlags |= flag;
		}

		/// <summary>
		/// True if any of the properties named has been set.
		/// </summary>
		public bool HasPropertyBeenSet(AppearancePropFlags props)
		{
			return 0 != (this.SetFlags & props);
		}

		/// <summary>
		/// A new font: baseFont with the font settings applied, or null when none is set.
		/// </summary>
		public Font CreateFont(Font baseFont)
		{
			return this.FontData.CreateFont(baseFont);
		}

		/// <summary>
		/// The image: Image itself, or the image that it indexes or keys in imageList (an ImageList).
		/// </summary>
		public Image GetImage(object imageList)
		{
			Image img = this.image as Image;
			ImageList list = imageList as ImageList;

			if (img != null || list == null)
				return img;

			if (this.image is int)
			{
				int index = (int)this.image;
				return index >= 0 && index < list.Images.Count ? list.Images[index] : null;
			}

			string key = this.image as string;
			return key != null && list.Images.ContainsKey(key) ? list.Images[key] : null;
		}

		/// <summary>
		/// Copies into target each property that is still requested in flags, not set in target and set in source, and takes it out of flags.
		/// </summary>
		public static void Merge(ref AppearanceData target, ref AppearanceData source, ref AppearancePropFlags flags)
		{
			target.FontData.Merge(ref source.FontData, ref flags);

			AppearancePropFlags merged = source.setFlags & ~target.setFlags & flags;

			if (0 == merged)
				return;

			if (0 != (merged & AppearancePropFlags.ForeColor))
				target.foreColor = source.foreColor;
			if (0 != (merged & AppearancePropFlags.BackColor))
				target.backColor = source.backColor;
			if (0 != (merged & AppearancePropFlags.BackColor2))
				target.backColor2 = source.backColor2;
			if (0 != (merged & AppearancePropFlags.BorderColor))
				target.borderColor = source.borderColor;
			if (0 != (merged & AppearancePropFlags.Image))
				target.image = source.image;
			if (0 != (merged & AppearancePropFlags.ImageBackground))
				target.imageBackground = source.imageBackground;
			if (0 != (merged & AppearancePropFlags.ImageHAlign))
				target.imageHAlign = source.imageHAlign;
			if (0 != (merged & AppearancePropFlags.ImageVAlign))
				target.imageVAlign = source.imageVAlign;
			if (0 != (merged & AppearancePropFlags.TextHAlign))
				target.textHAlign = source.textHAlign;
			if (0 != (merged & AppearancePropFlags.TextVAlign))
				target.textVAlign = source.textVAlign;

			target.setFlags |= merged;
			flags &= ~merged;
		}

		#endregion //Methods
	}
}
