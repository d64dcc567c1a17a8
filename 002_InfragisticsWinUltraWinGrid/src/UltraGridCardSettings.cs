namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The settings of a band shown as cards (declaration; card view is not written yet).</summary>
	public class UltraGridCardSettings : Infragistics.Shared.SubObjectBase
	{
		internal CardStyle StyleResolved
		{
			get { return CardStyle.MergedLabels; }
		}
	}
}
