namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The settings of a band shown as cards.</summary>
	public class UltraGridCardSettings : Infragistics.Shared.SubObjectBase
	{
		private CardStyle style;

		/// <summary>How the cards show their labels and cells; Default shows StandardLabels.</summary>
		public CardStyle Style
		{
			get { return this.style; }
			set
			{
				if ( value != this.style )
				{
					this.style = value;
					this.NotifyPropChange( PropertyIds.Style );
				}
			}
		}

		internal CardStyle StyleResolved
		{
			get { return CardStyle.Default == this.style ? CardStyle.StandardLabels : this.style; }
		}
	}
}
