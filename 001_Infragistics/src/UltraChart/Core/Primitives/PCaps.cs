namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// Short names of the PrimitiveCaps flags.
	/// </summary>
	public static class PCaps
	{
		public const PrimitiveCaps HitTest = PrimitiveCaps.HitTest;
		public const PrimitiveCaps Skin = PrimitiveCaps.Skin;
		public const PrimitiveCaps Tooltip = PrimitiveCaps.Tooltip;
	}
}
