using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How a line is drawn: its end anchors, dash pattern and mid-point anchors.
	/// </summary>
	public class LineStyle : AppearanceHelper
	{
		private LineCapStyle startStyle;
		private LineCapStyle endStyle;
		private LineDrawStyle drawStyle;
		private bool midPointAnchors;

		public LineStyle()
		{
		}

		public LineStyle(LineCapStyle startStyle, LineCapStyle endStyle, LineDrawStyle drawStyle)
		{
			this.startStyle = startStyle;
			this.endStyle = endStyle;
			this.drawStyle = drawStyle;
		}

		public LineCapStyle StartStyle
		{
			get { return this.startStyle; }
			set
			{
				this.startStyle = value;
				this.UpdateParentProperty();
			}
		}

		public LineCapStyle EndStyle
		{
			get { return this.endStyle; }
			set
			{
				this.endStyle = value;
				this.UpdateParentProperty();
			}
		}

		public LineDrawStyle DrawStyle
		{
			get { return this.drawStyle; }
			set
			{
				this.drawStyle = value;
				this.UpdateParentProperty();
			}
		}

		public bool MidPointAnchors
		{
			get { return this.midPointAnchors; }
			set
			{
				this.midPointAnchors = value;
				this.UpdateParentProperty();
			}
		}

		public LineStyle Clone()
		{
			return (LineStyle)this.MemberwiseClone();
		}

		/// <summary>True when a setting differs from a new LineStyle's.</summary>
		public bool ShouldSerialize()
		{
			return this.startStyle != LineCapStyle.NoAnchor || this.endStyle != LineCapStyle.NoAnchor
				|| this.drawStyle != LineDrawStyle.Solid || this.midPointAnchors;
		}

		public void Reset()
		{
			this.startStyle = this.endStyle = LineCapStyle.NoAnchor;
			this.drawStyle = LineDrawStyle.Solid;
			this.midPointAnchors = false;
			this.UpdateParentProperty();
		}
	}
}
