namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The settings of a band shown as cards.</summary>
	public class UltraGridCardSettings : Infragistics.Shared.SubObjectBase
	{
		/// <summary>Each card shows its own labels beside its cells, as the card area draws them.</summary>
		internal CardStyle StyleResolved
		{
			get { return CardStyle.StandardLabels; }
		}
	}
}
