using System.Drawing.Design;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Picks the type of TreatAsType in the property grid.
	/// </summary>
	public class ConvertibleTypeEditor : UITypeEditor
	{
	}
}
