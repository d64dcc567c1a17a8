using System.ComponentModel;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Shows CalcSettings as an expandable property.
	/// </summary>
	public class CalcSettingsConverter : ExpandableObjectConverter
	{
	}
}
