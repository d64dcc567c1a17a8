using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A grid whose rows serve as a value list: each row's ValueMember cell is a value, shown as its DisplayMember cell's text.</summary>
	public abstract class UltraDropDownBase : UltraGridBase, IValueList
	{
		private string valueMember;
		private string displayMember;

		/// <summary>The column whose values cells hold; the first column where none is set.</summary>
		public string ValueMember
		{
			get { return this.valueMember; }
			set { this.valueMember = value; }
		}

		/// <summary>The column whose text is shown; the value member where none is set.</summary>
		public string DisplayMember
		{
			get { return this.displayMember; }
			set { this.displayMember = value; }
		}

		private UltraGridRow selectedRow;

		/// <summary>The row last chosen in the list; choosing another raises RowSelected.</summary>
		public UltraGridRow SelectedRow
		{
			get { return this.selectedRow; }
			set
			{
				if (this.selectedRow == value)
					return;

				this.selectedRow = value;
				this.Invalidate();
				this.FireEvent(GridEventIds.RowSelected, new RowSelectedEventArgs(this, value));
			}
		}

		public event EventHandler<RowSelectedEventArgs> RowSelected
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.RowSelected], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.RowSelected], value); }
		}

		private UltraGridColumn GetColumn( string key )
		{
			ColumnsCollection columns = this.DisplayLayout.Bands.Count > 0 ? this.DisplayLayout.Bands[0].Columns : null;

			if ( null == columns || 0 == columns.Count )
				return null;

			return GridUtils.IsEmpty( key ) || ! columns.Exists( key ) ? columns[0] : columns[key];
		}

		internal UltraGridColumn ValueColumn
		{
			get { return this.GetColumn( this.valueMember ); }
		}

		internal UltraGridColumn DisplayColumn
		{
			get { return GridUtils.IsEmpty( this.displayMember ) ? this.ValueColumn : this.GetColumn( this.displayMember ); }
		}

		string IValueList.GetText( object dataValue, out int index )
		{
			UltraGridColumn valueColumn = this.ValueColumn;
			UltraGridColumn displayColumn = this.DisplayColumn;

			index = -1;

			if ( null == valueColumn )
				return null;

			for ( int i = 0; i < this.Rows.Count; i++ )
			{
				UltraGridRow row = this.Rows[i];

				if ( object.Equals( row.GetCellValue( valueColumn ), dataValue ) )
				{
					index = i;
					return displayColumn.GetCellText( row );
				}
			}

			return null;
		}

		object IValueList.GetValue( string text, out int index )
		{
			UltraGridColumn valueColumn = this.ValueColumn;
			UltraGridColumn displayColumn = this.DisplayColumn;

			index = -1;

			if ( null == valueColumn )
				return null;

			for ( int i = 0; i < this.Rows.Count; i++ )
			{
				UltraGridRow row = this.Rows[i];

				if ( string.Equals( displayColumn.GetCellText( row ), text, StringComparison.CurrentCultureIgnoreCase ) )
				{
					index = i;
					return row.GetCellValue( valueColumn );
				}
			}

			return null;
		}
	}
}
