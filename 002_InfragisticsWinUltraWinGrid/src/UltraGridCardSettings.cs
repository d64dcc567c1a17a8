namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The settings of a band shown as cards.</summary>
	public class UltraGridCardSettings : Infragistics.Shared.SubObjectBase
	{
		private CardStyle style;
		private int width;
		private int labelWidth;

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

		/// <summary>A card's width, its labels included; 0 fits the card to its labels and widest cell.</summary>
		public int Width
		{
			get { return this.width; }
			set
			{
				if ( value != this.width )
				{
					this.width = value;
					this.NotifyPropChange( PropertyIds.CardWidth );
				}
			}
		}

		/// <summary>The width of a card's labels; 0 fits them to the widest caption.</summary>
		public int LabelWidth
		{
			get { return this.labelWidth; }
			set
			{
				if ( value != this.labelWidth )
				{
					this.labelWidth = value;
					this.NotifyPropChange( PropertyIds.LabelWidth );
				}
			}
		}
	}
}
