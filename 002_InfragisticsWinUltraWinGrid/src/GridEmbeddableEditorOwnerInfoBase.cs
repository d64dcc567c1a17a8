using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The grid's editor owner for a column: the owner context is the row; answers come from its cell and the column's settings.</summary>
	public class GridEmbeddableEditorOwnerInfoBase : EmbeddableEditorOwnerBase
	{
		private UltraGridColumn column;

		internal GridEmbeddableEditorOwnerInfoBase( UltraGridColumn column )
		{
			this.column = column;
		}

		public override object GetValue( object ownerContext )
		{
			UltraGridRow row = ownerContext as UltraGridRow;
			return null == row ? null : row.GetCellValue( this.column );
		}

		public override Type GetDataType( object ownerContext )
		{
			return this.column.DataType;
		}

		public override bool SetValue( object ownerContext, object value )
		{
			UltraGridRow row = ownerContext as UltraGridRow;

			if ( null == row )
				return false;

			// The grid's BeforeCellUpdate sees the new value first; canceling keeps the old one.
			BeforeCellUpdateEventArgs e = new BeforeCellUpdateEventArgs( row, this.column, value );
			UltraGridBase grid = row.Layout.Grid;

			if ( null != grid )
				grid.FireEvent( GridEventIds.BeforeCellUpdate, e );

			if ( e.Cancel || ! row.SetCellValue( this.column, value, false, false ) )
				return false;

			// The cell's element shows the committed value.
			row.Layout.DirtyGridElement( true );
			return true;
		}

		/// <summary>Text that doesn't convert is a data error of the cell.</summary>
		public override void OnInvalidValue( object ownerContext, object invalidValue, string error )
		{
			UltraGridRow row = ownerContext as UltraGridRow;

			if ( null != row && null != row.Layout.Grid )
				row.Layout.Grid.InternalHandleDataError( error, null, false, invalidValue, row, row.Cells[ this.column ], DataErrorSource.CellUpdate );
		}

		public override Control GetControl( object ownerContext )
		{
			return this.column.GetGrid( );
		}

		public override CharacterCasing GetCharacterCasing( object ownerContext )
		{
			return this.column.CharacterCasing;
		}

		public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider formatProvider )
		{
			format = this.column.Format;
			formatProvider = this.column.FormatInfo;
		}

		public override IValueList GetValueList( object ownerContext )
		{
			return this.column.GetValueList( ownerContext as UltraGridRow );
		}

		public override string GetNullText( object ownerContext )
		{
			return this.column.NullTextResolved;
		}

		/// <summary>The edited cell's look: the override's EditCellAppearance over the look of the active cell.</summary>
		public override void ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags flags )
		{
			UltraGridRow row = ownerContext as UltraGridRow;

			if ( null == row )
				return;

			UltraGridOverride.ResolveAppearance( row.Band, PropertyIds.EditCellAppearance, ref appearance, ref flags );
			row.ResolveCellAppearance( this.column, ref appearance, ref flags, true, true, ForceActive.Cell, false, false, false, false );
		}

		public override bool IsReadOnly( object ownerContext )
		{
			UltraGridRow row = ownerContext as UltraGridRow;
			return null == row || ! this.column.CanBeModified( row );
		}
	}
}
