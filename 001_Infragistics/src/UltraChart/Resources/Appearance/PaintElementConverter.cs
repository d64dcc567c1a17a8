using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Lets the property grid expand a paint element; its text is the element's ToString.
	/// </summary>
	public class PaintElementConverter : ExpandableObjectConverter
	{
	}
}
