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
			ColScrollRegion csr = (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ), true );

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );

			foreach ( System.Collections.Generic.KeyValuePair<HeaderBase, int> placed in band.GetHeadersInDrawOrder( csr, band.OrderedColumnHeaders ) )
				AddSummaryValueElements( this, oldElems, footer, SummaryPosition.UseSummaryPositionColumn, placed.Key.Column, footer.Rect.Left + band.RowSelectorExtent + placed.Value, this.Rect.Top, placed.Key.Extent );

			oldElems.DisposeElements( );
		}

		/// <summary>Places the values again once one's text has changed, so the footer follows its cells.</summary>
		protected override void VerifyChildElements( ControlUIElementBase controlElement, bool recursive )
		{
			if ( SummaryTextsChanged( this ) )
				this.DirtyChildElements( );

			base.VerifyChildElements( controlElement, recursive );
		}

		/// <summary>True when a value element of the area shows another text than its value's, or a value of rows the footer no longer shows.</summary>
		internal static bool SummaryTextsChanged( UIElement area )
		{
			RowsCollection rows = ( (SummaryFooterUIElement)area.Parent ).Rows;

			foreach ( UIElement child in area.ChildElements )
			{
				SummaryValueUIElement value = child as SummaryValueUIElement;
				TextUIElement text = null == value ? null : (TextUIElement)value.GetDescendant( typeof( TextUIElement ) );

				if ( null != text && ( value.SummaryValue.ParentRows != rows || text.Text != value.SummaryValue.SummaryText ) )
					return true;
			}

			return false;
		}

		/// <summary>Stacks the footer's values at the position (and column) given from the top down, reusing the elements that showed them before.</summary>
		internal static void AddSummaryValueElements( UIElement area, UIElementsCollection oldElems, SummaryFooterUIElement footer, SummaryPosition position, UltraGridColumn column, int left, int top, int width )
		{
			SummaryValue value;

			for ( int i = 0; null != ( value = footer.SummaryValues.GetSummaryValueFromPosition( position, column, i, footer.SummaryDisplayAreaContext ) ); i++ )
			{
				SummaryValueUIElement element = (SummaryValueUIElement)UIElement.ExtractExistingElement( oldElems, typeof( SummaryValueUIElement ), true, value ) ?? new SummaryValueUIElement( area, value );
				int height = value.SummarySettings.LineHeight;

				element.Initialize( value );
				element.Rect = new Rectangle( left, top, width, height );
				element.DirtyChildElements( );
				area.ChildElements.Add( element );
				top += height;
			}
		}
	}
}
