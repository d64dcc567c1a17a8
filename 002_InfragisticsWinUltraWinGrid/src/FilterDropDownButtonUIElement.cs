using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The filter button of a column header: a press drops down the column's values, and picking one filters the band's rows by it.</summary>
	public class FilterDropDownButtonUIElement : UIElement
	{
		/// <summary>The data value of the drop-down's custom item, which opens the custom filter dialog.</summary>
		private static readonly object CustomItemValue = new object( );

		public FilterDropDownButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		private UltraGridColumn Column
		{
			get { return ( (HeaderBase)this.Parent.PrimaryContext ).Column; }
		}

		/// <summary>A down arrow, dark while the column holds filter conditions.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			drawParams.AdjustForDrawing( ref rect );

			int x = rect.X + rect.Width / 2;
			int y = rect.Y + rect.Height / 2;
			bool filtered = this.Column.Band.ColumnFilters[this.Column].FilterConditions.Count > 0;

			using ( Brush brush = new SolidBrush( filtered ? SystemColors.ControlText : SystemColors.ControlDark ) )
				drawParams.Graphics.FillPolygon( brush, new Point[] { new Point( x - 4, y - 2 ), new Point( x + 4, y - 2 ), new Point( x, y + 2 ) } );
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( MouseButtons.Left != e.Button || null != this.Parent.GetAdjustableCursor( e.Location ) )
				return false;

			this.DropDown( );
			return true;
		}

		/// <summary>Fills the grid's filter drop-down (all rows, custom, the values; unless a BeforeRowFilterDropDownPopulate handler did) and drops it down under the header unless BeforeRowFilterDropDown cancels.</summary>
		private void DropDown( )
		{
			UltraGridColumn column = this.Column;
			UltraGridBase grid = column.Layout.Grid;
			ValueList valueList = grid.FilterDropDown;
			IEnumerable bandRows = column.Band.GetRowEnumerator( GridRowType.DataRow );
			RowsCollection rows = null;

			valueList.ValueListItems.Clear( );
			foreach ( UltraGridRow row in bandRows )
			{
				rows = row.ParentCollection;
				break;
			}

			BeforeRowFilterDropDownPopulateEventArgs populate = new BeforeRowFilterDropDownPopulateEventArgs( column, rows, valueList );
			grid.FireEvent( GridEventIds.BeforeRowFilterDropDownPopulate, populate );

			if ( ! populate.Handled )
			{
				// The distinct values in the order the rows sort by the column.
				SortedList values = new SortedList( column.SortComparer ?? Comparer<object>.Create( ( x, y ) => RowsCollection.RowsSortComparer.DefaultCompare( x, y, false, false ) ) );

				foreach ( UltraGridRow row in bandRows )
				{
					UltraGridCell cell = row.Cells[column];

					if ( null != cell.Value && DBNull.Value != cell.Value && ! values.ContainsKey( cell.Value ) )
						values.Add( cell.Value, cell.Text );
				}

				valueList.ValueListItems.Add( null, Infragistics.Shared.SR.GetString( "RowFilterDropDownAllItem" ) );
				valueList.ValueListItems.Add( CustomItemValue, Infragistics.Shared.SR.GetString( "RowFilterDropDownCustomItem" ) );
				foreach ( DictionaryEntry entry in values )
					valueList.ValueListItems.Add( entry.Key, (string)entry.Value );
			}

			grid.FireEvent( GridEventIds.AfterRowFilterDropDownPopulate, new AfterRowFilterDropDownPopulateEventArgs( column, rows, valueList ) );

			BeforeRowFilterDropDownEventArgs e = new BeforeRowFilterDropDownEventArgs( column, rows, valueList );
			grid.FireEvent( GridEventIds.BeforeRowFilterDropDown, e );

			if ( ! e.Cancel )
				DropDownList( this.Parent, valueList, item => Pick( item, column, rows ) );
		}

		/// <summary>Drops the value list's items down under the header, handing the one picked (by a click or Enter) to pick once the list has closed.</summary>
		internal static void DropDownList( UIElement header, ValueList valueList, Action<ValueListItem> pick )
		{
			Control grid = header.Control;
			ListBox list = new ListBox( );
			list.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			list.IntegralHeight = false;
			list.Font = grid.Font;
			foreach ( ValueListItem item in valueList.ValueListItems )
				list.Items.Add( item );

			list.Size = new Size( Math.Max( header.Rect.Width, 100 ), list.ItemHeight * Math.Min( 8, list.Items.Count ) + 6 );
			Action picked = delegate
			{
				ValueListItem item = list.SelectedItem as ValueListItem;
				DropDownManager.CloseDropDown( list );

				if ( null != item )
					pick( item );
			};
			list.MouseClick += delegate { picked( ); };
			list.KeyDown += delegate( object sender, KeyEventArgs args )
			{
				if ( Keys.Enter == args.KeyCode )
					picked( );
			};

			DropDownManager.DropDown( grid, list, grid.RectangleToScreen( header.Rect ) );
		}

		/// <summary>Filters the band's rows by the picked value: equal to it, or all rows for the first item; the custom item opens the custom filter dialog.</summary>
		private static void Pick( ValueListItem item, UltraGridColumn column, RowsCollection rows )
		{
			ColumnFilter filter = column.Band.ColumnFilters[column];

			if ( CustomItemValue == item.DataValue )
			{
				CustomRowFiltersDialog dialog = new CustomRowFiltersDialog( filter );
				GridUtils.ShowDialog( column.Layout.Grid, dialog, GridEventIds.BeforeCustomRowFilterDialog, new BeforeCustomRowFilterDialogEventArgs( column, rows, dialog ) );
			}
			else
				filter.SetCondition( FilterComparisionOperator.Equals, item.DataValue );
		}
	}
}
