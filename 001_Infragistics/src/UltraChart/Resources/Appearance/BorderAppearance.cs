/*
 * Stores a border's colour, thickness, corner radius, line style and raised flag. Each setter
 * stores its value and then reports through UpdateParentProperty; Thickness and CornerRadius first
 * reject values outside 0..100. ShouldSerialize and Clone support saving and copying.
 */
using System.ComponentModel;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The frame drawn around the chart, a chart area or an annotation.
	/// </summary>
	public class BorderAppearance : ChartAppearance
	{
		private Color color = Color.Black;
		private int thickness = 1;
		private int cornerRadius;
		private LineDrawStyle drawStyle = LineDrawStyle.Solid;
		private bool raised;

		public BorderAppearance()
		{
		}

		public BorderAppearance(IChartComponent component) : base(component)
		{
		}

		[DefaultValue(typeof(Color), "Black"), NotifyParentProperty(true)]
		public Color Color
		{
			get { return this.color; }
			set
			{
				this.color = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(1), NotifyParentProperty(true)]
		public int Thickness
		{
			get { return this.thickness; }
			set
			{
				this.ValidatePropertyInt("Thickness", value, 0, 100);
				this.thickness = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(0), NotifyParentProperty(true)]
		public int CornerRadius
		{
			get { return this.cornerRadius; }
			set
			{
				this.ValidatePropertyInt("CornerRadius", value, 0, 100);
				this.cornerRadius = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(LineDrawStyle.Solid), NotifyParentProperty(true)]
		public LineDrawStyle DrawStyle
		{
			get { return this.drawStyle; }
			set
			{
				this.drawStyle = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Raised
		{
			get { return this.raised; }
			set
			{
				this.raised = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>
		/// Returns true when any field differs from its default, so an unchanged border (Black, 1,
		/// 0, Solid, not raised) gives false.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.color != Color.Black || this.thickness != 1 || this.cornerRadius != 0 || this.drawStyle != LineDrawStyle.Solid || this.raised;
		}

		public BorderAppearance Clone()
		{
			// MemberwiseClone copies every field, the component included. Clearing the parent
			// keeps the copy's changes from reaching the original's parent; with no parent, the
			// copy only invalidates its component.
			BorderAppearance clone = (BorderAppearance)this.MemberwiseClone();
			clone.parentAppearance = null;
			return clone;
		}
	}
}
