using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The element that shows a cell: its border and, in a text element, the cell's text.</summary>
	public class CellUIElementBase : UIElement
	{
		public CellUIElementBase( UIElement parent ) : base( parent )
		{
		}

		public UltraGridColumn Column { get; internal set; }

		public UltraGridRow Row { get; internal set; }

		internal void InitializeCell( UltraGridColumn column, UltraGridRow row )
		{
			this.Column = column;
			this.Row = row;
			this.PrimaryContext = column;
		}

		/// <summary>The cell's border, as its band's override says.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.Column.Band.BorderStyleCellResolved; }
		}

		/// <summary>The cell's look as its row resolves it for the cell's state, over the window colours.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridRow row = this.Row;

			if ( null != row )
			{
				UltraGridCell activeCell = null == row.Layout.Grid ? null : row.Layout.Grid.ActiveCell;
				CellUIElementBase hot = GridUtils.GetHotTrackedElement( this, typeof( CellUIElementBase ) ) as CellUIElementBase;
				bool cellActive = null != activeCell && activeCell.Row == row && activeCell.Column == this.Column;
				bool hotTracked = null != hot && hot.Row == row && hot.Column == this.Column;

				row.ResolveCellAppearance( this.Column, ref appearance, ref requestedProps, cellActive, row.IsActiveRow, ForceActive.None, row.Selected, hotTracked, false, false, GridUtils.IsRowHotTracking( this ) );
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				appearance.BackColor = SystemColors.Window;

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				appearance.ForeColor = SystemColors.WindowText;

			requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void OnMouseEnter( )
		{
			RowCellAreaUIElementBase.OnMouseEnterLeaveHelper( this, true );
		}

		protected override void OnMouseLeave( )
		{
			RowCellAreaUIElementBase.OnMouseEnterLeaveHelper( this, false );
		}

		/// <summary>The cell's resolved look, for drawing over it.</summary>
		internal void InternalInitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The editor's element in the cell, else null.</summary>
		internal UIElement FindEmbeddableUIElement( )
		{
			return this.GetDescendant( typeof( EmbeddableCheckUIElement ) );
		}

		protected override void PositionChildElements( )
		{
			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( TextUIElement ), true );

			if ( null == text )
				text = new TextUIElement( this, null );

			this.ChildElements.Clear( );

			if ( null == this.Row || null == this.Column )
				return;

			// A boolean cell shows a check box that sets the cell's value when clicked.
			if ( typeof( bool ) == this.Column.DataType )
			{
				UIElement check = UIElement.ExtractExistingElement( this.childElementsCollection, typeof( EmbeddableCheckUIElement ), true )
					?? new EmbeddableCheckUIElement( this, this.Column.EditorOwnerInfo, this.Row );
				check.Rect = this.RectInsideBorders;
				this.ChildElements.Add( check );
				return;
			}

			text.Text = this.Column.GetCellText( this.Row );
			text.Rect = Rectangle.Inflate( this.RectInsideBorders, -1, 0 );
			text.Padding = new Size( this.Column.Band.CellPaddingResolved, this.Column.Band.CellPaddingResolved );
			this.ChildElements.Add( text );
			AppearanceData appData = new AppearanceData( );
			this.Row.ResolveCellAppearance( this.Column, ref appData );
			AddImage( this, this.childElementsCollection, text, appData, this.Row.Layout.Grid.ImageList );
		}

		/// <summary>The appearance's image in the element (a cell or a header), square as its text is tall, at the side its ImageHAlign says (left by default), the text beside it; centered, over the text.</summary>
		internal static void AddImage( UIElement parent, UIElementsCollection oldElems, TextUIElement text, AppearanceData appData, System.Windows.Forms.ImageList imageList )
		{
			Image image = null == appData.Image ? null : appData.GetImage( imageList );

			if ( null == image )
				return;

			Rectangle rect = text.Rect;
			int side = rect.Height;
			ImageUIElement element = (ImageUIElement)UIElement.ExtractExistingElement( oldElems, typeof( ImageUIElement ), true ) ?? new ImageUIElement( parent, image );
			element.Image = image;
			element.Scaled = true;
			element.Rect = new Rectangle( HAlign.Right == appData.ImageHAlign ? rect.Right - side : HAlign.Center == appData.ImageHAlign ? rect.X + ( rect.Width - side ) / 2 : rect.X, rect.Y, side, side );
			parent.ChildElements.Add( element );

			if ( HAlign.Center != appData.ImageHAlign )
				text.Rect = new Rectangle( HAlign.Right == appData.ImageHAlign ? rect.X : rect.X + side, rect.Y, rect.Width - side, rect.Height );
		}
	}
}
