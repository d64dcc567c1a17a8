/*
 * Holds the format string for an axis's series labels; setting it reports through
 * UpdateParentProperty, which does nothing while updates are held.
 */
using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The series labels along an axis.
	/// </summary>
	public class AxisSeriesLabelAppearance : ChartAppearance
	{
		private const string DEFAULT_FORMAT = "<SERIES_LABEL>";
		private string formatString = DEFAULT_FORMAT;

		[DefaultValue(DEFAULT_FORMAT), NotifyParentProperty(true)]
		public string FormatString
		{
			get { return this.formatString; }
			set
			{
				this.formatString = value;
				this.UpdateParentProperty();
			}
		}
	}
}
