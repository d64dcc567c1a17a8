using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Converter of a series' data source; at run time it converts as a plain TypeConverter.
	/// </summary>
	public class SeriesDataSourceConverter : TypeConverter
	{
	}
}
