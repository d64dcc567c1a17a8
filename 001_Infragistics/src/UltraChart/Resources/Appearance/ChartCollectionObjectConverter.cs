using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Lets the property grid expand an item of a chart collection, such as an annotation or a chart area.
	/// </summary>
	public class ChartCollectionObjectConverter : ExpandableObjectConverter
	{
	}
}
