using System.Collections;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A list of primitives.
	/// </summary>
	public class PrimitiveCollection : ArrayList
	{
	}
}
