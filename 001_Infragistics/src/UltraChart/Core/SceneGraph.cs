using System.Collections;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// The primitives of a chart in drawing order.
	/// </summary>
	public class SceneGraph : ArrayList
	{
	}
}
