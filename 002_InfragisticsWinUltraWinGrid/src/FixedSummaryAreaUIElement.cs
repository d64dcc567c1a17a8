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
			int left = footer.Rect.Left + band.RowSelectorExtent;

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

		/// <summary>Places the values again once one's text has changed, so the footer follows its cells.</summary>
		protected override void VerifyChildElements( ControlUIElementBase controlElement, bool recursive )
		{
			if ( SummaryTextsChanged( this ) )
				this.DirtyChildElements( );

			base.VerifyChildElements( controlElement, recursive );
		}

		/// <summary>True when a value element of the area shows another text than its value's.</summary>
		internal static bool SummaryTextsChanged( UIElement area )
		{
			foreach ( UIElement child in area.ChildElements )
			{
				SummaryValueUIElement value = child as SummaryValueUIElement;
				TextUIElement text = null == value ? null : (TextUIElement)value.GetDescendant( typeof( TextUIElement ) );

				if ( null != text && text.Text != value.SummaryValue.SummaryText )
					return true;
			}

			return false;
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
