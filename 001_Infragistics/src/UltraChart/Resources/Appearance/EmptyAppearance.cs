/*
 * Groups the styles for lines next to empty points, each behind its own Enable flag. The line
 * style starts dashed and enabled, while PE and the point symbols start off. PE and LineStyle are
 * reparented to this appearance when built or replaced, and GetPointSet hands PE to the symbols it
 * makes.
 */
using System.ComponentModel;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// How the line next to an empty point is drawn: its own paint, line style and point symbols, each when enabled.
	/// </summary>
	public class EmptyAppearance : ChartAppearance
	{
		private bool enablePE;
		private bool enableLineStyle = true;
		private bool enablePoint;
		private PaintElement pe;
		private LineStyle lineStyle = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.NoAnchor, LineDrawStyle.Dash);

		public EmptyAppearance()
		{
			this.pe = new PaintElement(this, "PE");
			// A field initializer cannot refer to this, so the parent link for the line style is
			// made here in the constructor.
			this.lineStyle.SetParentAppearance(this);
		}

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool EnablePE
		{
			get { return this.enablePE; }
			set
			{
				this.enablePE = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(true), NotifyParentProperty(true)]
		public bool EnableLineStyle
		{
			get { return this.enableLineStyle; }
			set
			{
				this.enableLineStyle = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool EnablePoint
		{
			get { return this.enablePoint; }
			set
			{
				this.enablePoint = value;
				this.UpdateParentProperty();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public PaintElement PE
		{
			get { return this.pe; }
			set
			{
				// A null value falls back to a fresh PE bound to this appearance, so the getter
				// never returns null.
				this.pe = value ?? new PaintElement(this, "PE");
				this.pe.SetParentAppearance(this);
				this.UpdateParentProperty();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public LineStyle LineStyle
		{
			get { return this.lineStyle; }
			set
			{
				this.lineStyle = value ?? new LineStyle();
				this.lineStyle.SetParentAppearance(this);
				this.UpdateParentProperty();
			}
		}

		/// <summary>Circles at the given points, painted with PE.</summary>
		public PointSet GetPointSet(DataPoint[] points)
		{
			// Every point gets a medium circle. The set holds the same PE object as this
			// appearance, so changes made to that object show in the symbols.
			PointSet set = new PointSet(points, SymbolIcon.Circle, SymbolIconSize.Medium);
			set.PE = this.pe;
			return set;
		}
	}
}
