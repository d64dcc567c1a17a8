/*
 * Stores one title's settings: its side and text orientation come from the constructor, and the
 * rest are editable. Each setter calls UpdateParentProperty so the parent appearance is notified.
 * ShouldSerialize reports whether any editable setting has left its default.
 */
using System.ComponentModel;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// One of the chart's four titles: the side it sits on, its text direction and the room it takes.
	/// </summary>
	public class TitleAppearance : ChartAppearance
	{
		private const int DEFAULT_EXTENT = 26;
		/// <summary>
		/// Set by the constructor and by SetTitleLocation; within this class, orientation is set
		/// only by the constructor.
		/// </summary>
		internal TitleLocation location;
		internal TextOrientation orientation;
		private int extent = DEFAULT_EXTENT;
		private string text = "";
		private bool visible = true;
		private Font font = DefaultConstants.D_TextFont;
		private Color fontColor = Color.Black;
		private StringAlignment horizontalAlign = StringAlignment.Near;

		public TitleAppearance(IChartComponent component, TitleLocation location, TextOrientation orientation) : base(component)
		{
			this.location = location;
			this.orientation = orientation;
		}

		/// <summary>Pixels the title takes from the chart's edge.</summary>
		[DefaultValue(DEFAULT_EXTENT), NotifyParentProperty(true)]
		public int Extent
		{
			get { return this.extent; }
			set
			{
				// The value is checked against 0 to 10000 before it is stored.
				this.ValidatePropertyInt("Extent", value, 0, 10000);
				this.extent = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>The title's text; an empty title takes no room.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Text
		{
			get { return this.text; }
			set
			{
				// Null becomes an empty string, which keeps Text non-null and lets ShouldSerialize
				// read Text.Length without a null check.
				this.text = value ?? "";
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				this.UpdateParentProperty();
			}
		}

		[NotifyParentProperty(true)]
		public Font Font
		{
			get { return this.font; }
			set
			{
				this.font = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(typeof(Color), "Black"), NotifyParentProperty(true)]
		public Color FontColor
		{
			get { return this.fontColor; }
			set
			{
				this.fontColor = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>Where along its side the title sits.</summary>
		[DefaultValue(StringAlignment.Near), NotifyParentProperty(true)]
		public StringAlignment HorizontalAlign
		{
			get { return this.horizontalAlign; }
			set
			{
				this.horizontalAlign = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>
		/// Changes only the side; unlike the property setters, it does not call
		/// UpdateParentProperty.
		/// </summary>
		public void SetTitleLocation(TitleLocation location)
		{
			this.location = location;
		}

		public bool ShouldSerialize()
		{
			// Location and orientation are not part of this check; for example, a title with Text
			// "Sales" and everything else at its default returns true.
			return this.extent != DEFAULT_EXTENT || this.text.Length > 0 || !this.visible || this.font != DefaultConstants.D_TextFont || this.fontColor != Color.Black
				|| this.horizontalAlign != StringAlignment.Near;
		}
	}
}
