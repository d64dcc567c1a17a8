/*
 * Holds the look of one line and owns a LineStyle and an IconAppearance, both reparented to this
 * appearance in the constructor and whenever replaced. The scalar setters range-check the value,
 * store it, then call UpdateParentProperty.
 */
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The look of one row's line in a line chart: thickness, dash and anchors, spline tension and point symbols.
	/// </summary>
	public class LineAppearance : ChartAppearance
	{
		private int thickness = 2;
		private float splineTension;
		private LineStyle lineStyle = new LineStyle();
		private IconAppearance iconAppearance = new IconAppearance();

		/// <summary>
		/// Field initializers cannot refer to this, so the two child objects get their parent here.
		/// </summary>
		public LineAppearance()
		{
			this.lineStyle.SetParentAppearance(this);
			this.iconAppearance.SetParentAppearance(this);
		}

		[DefaultValue(2), NotifyParentProperty(true)]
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

		/// <summary>0 draws straight segments; up to 1 bends them into a spline.</summary>
		[DefaultValue(0f), NotifyParentProperty(true)]
		public float SplineTension
		{
			get { return this.splineTension; }
			set
			{
				// The float is passed to the double range check with bounds 0 and 1. For example,
				// 0.5 lies inside that range and 1.2 falls outside it.
				this.ValidatePropertyDouble("SplineTension", value, 0, 1);
				this.splineTension = value;
				this.UpdateParentProperty();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public LineStyle LineStyle
		{
			get { return this.lineStyle; }
			set
			{
				// Null is replaced by a new default LineStyle, so LineStyle is never null. The
				// IconAppearance setter below does the same.
				this.lineStyle = value ?? new LineStyle();
				this.lineStyle.SetParentAppearance(this);
				this.UpdateParentProperty();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public IconAppearance IconAppearance
		{
			get { return this.iconAppearance; }
			set
			{
				this.iconAppearance = value ?? new IconAppearance();
				this.iconAppearance.SetParentAppearance(this);
				this.UpdateParentProperty();
			}
		}
	}
}
