using System.Collections;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// A layer that draws empty values in several styles, telling which it used.
	/// </summary>
	public interface IMultiEmptyStyles
	{
		ArrayList EmptyStylesUsed { get; }
	}
}
