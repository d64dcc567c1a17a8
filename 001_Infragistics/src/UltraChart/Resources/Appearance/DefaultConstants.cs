/*
 * Static defaults read by the appearance classes. ChartTextAppearance, IconAppearance and
 * LegendAppearance start their fonts from D_TextFont.
 */
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Default fonts, colours and line styles shared by the appearances.
	/// </summary>
	internal static class DefaultConstants
	{
		/// <summary>
		/// A single Font instance shared by every appearance that takes this default.
		/// LegendAppearance.ShouldSerialize compares its font against this field.
		/// </summary>
		internal static readonly Font D_TextFont = new Font("Microsoft Sans Serif", 7.8f);
		internal static readonly LineStyle D_AxisLineStyle = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.NoAnchor, LineDrawStyle.Solid);
		internal static readonly LineStyle D_AxisMajorGridLineStyle = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.NoAnchor, LineDrawStyle.Solid);
		/// <summary>
		/// Minor grid lines differ from major ones only in being dotted.
		/// </summary>
		internal static readonly LineStyle D_AxisMinorGridLineStyle = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.NoAnchor, LineDrawStyle.Dot);
		internal static readonly Color D_AxisMajorGridLineColor = Color.Gainsboro;
		internal static readonly Color D_AxisMinorGridLineColor = Color.WhiteSmoke;
		internal static readonly LabelStyle D_GanttChartOwnersLabelStyle = new LabelStyle();
		internal static readonly Color D_TitleLayerBackgroundColor = Color.White;
	}
}
