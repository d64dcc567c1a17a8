using System.Drawing.Design;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Edits ErrorValue, a value of a primitive type, in the property grid.
	/// </summary>
	public class PrimitiveTypeUITypeEditor : UITypeEditor
	{
	}
}
