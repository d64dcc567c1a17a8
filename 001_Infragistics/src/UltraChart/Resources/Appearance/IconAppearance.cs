/*
 * Holds the point-symbol settings of a line. Every setter stores its value and calls
 * UpdateParentProperty, and PE starts bound to this appearance with element type None.
 */
using System.ComponentModel;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The symbols drawn at a line's points: a shape, or a character while Icon is None, filled with PE unless its type is None.
	/// </summary>
	public class IconAppearance : ChartAppearance
	{
		private SymbolIcon icon = SymbolIcon.None;
		private SymbolIconSize iconSize = SymbolIconSize.Auto;
		private char character = ' ';
		/// <summary>
		/// Shares the single default font instance with the other appearances.
		/// </summary>
		private Font characterFont = DefaultConstants.D_TextFont;
		private PaintElement pe;

		public IconAppearance()
		{
			this.pe = new PaintElement(this, "PE");
			// Set after construction, which overrides whatever element type the PaintElement
			// constructor chose.
			this.pe.ElementType = PaintElementType.None;
		}

		[DefaultValue(SymbolIcon.None), NotifyParentProperty(true)]
		public SymbolIcon Icon
		{
			get { return this.icon; }
			set
			{
				this.icon = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(SymbolIconSize.Auto), NotifyParentProperty(true)]
		public SymbolIconSize IconSize
		{
			get { return this.iconSize; }
			set
			{
				this.iconSize = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(' '), NotifyParentProperty(true)]
		public char Character
		{
			get { return this.character; }
			set
			{
				this.character = value;
				this.UpdateParentProperty();
			}
		}

		[NotifyParentProperty(true)]
		public Font CharacterFont
		{
			get { return this.characterFont; }
			set
			{
				this.characterFont = value;
				this.UpdateParentProperty();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public PaintElement PE
		{
			get { return this.pe; }
			set
			{
				// Unlike EmptyAppearance.PE, a null value is stored as is. After a null assignment
				// PE returns null, so code that reads it must allow for that.
				this.pe = value;
				if (value != null)
					value.SetParentAppearance(this);
				this.UpdateParentProperty();
			}
		}
	}
}
