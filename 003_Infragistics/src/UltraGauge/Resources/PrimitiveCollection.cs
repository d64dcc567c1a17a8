using System.Collections.ObjectModel;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The scene: primitives in drawing order.
	/// </summary>
	public class PrimitiveCollection : Collection<Primitive>
	{
	}
}
