using System.ComponentModel;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Converts ErrorValue, a value of a primitive type, in the property grid.
	/// </summary>
	public class PrimitiveTypeConverter : TypeConverter
	{
	}
}
