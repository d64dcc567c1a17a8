using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The part of a summary footer that shows each column's summaries under the column's cells, one below the other.</summary>
	public class FixedSummaryAreaUIElement : UIElement
	{
		public FixedSummaryAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		protected override void PositionChildElements( )
		{
			SummaryFooterUIElement footer = (SummaryFooterUIElement)this.Parent;
			UltraGridBand band = footer.Rows.Band;
			UIElementsCollection oldElems = new UIElementsCollection( this.ChildElements.Count );
			int left = footer.Rect.Left + band.PreRowAreaExtent + band.RowSelectorExtent;

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );

			foreach ( ColumnHeader header in band.OrderedColumnHeaders )
			{
				int top = this.Rect.Top;

				for ( int i = 0; ; i++ )
				{
					SummaryValue value = footer.SummaryValues.GetSummaryValueFromPosition( SummaryPosition.UseSummaryPositionColumn, header.Column, i, footer.SummaryDisplayAreaContext );

					if ( null == value )
						break;

					int height = value.SummarySettings.LineHeight;
					AddSummaryValueElement( this, oldElems, value, new Rectangle( left, top, header.Column.Width, height ) );
					top += height;
				}

				left += header.Column.Width;
			}

			oldElems.DisposeElements( );
		}

		/// <summary>Adds the value's element to the area, reusing the one that showed it before.</summary>
		internal static void AddSummaryValueElement( UIElement area, UIElementsCollection oldElems, SummaryValue value, Rectangle rect )
		{
			SummaryValueUIElement element = (SummaryValueUIElement)UIElement.ExtractExistingElement( oldElems, typeof( SummaryValueUIElement ), true, value );

			if ( null == element )
				element = new SummaryValueUIElement( area, value );

			element.Initialize( value );
			element.Rect = rect;
			element.DirtyChildElements( );
			area.ChildElements.Add( element );
		}
	}
}
