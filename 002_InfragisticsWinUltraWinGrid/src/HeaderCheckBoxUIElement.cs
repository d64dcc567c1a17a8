using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A column header's check box: checked while all the column's cells in its rows are, mixed while some are; a click checks or unchecks them all.</summary>
	public class HeaderCheckBoxUIElement : CheckBoxUIElement
	{
		public HeaderCheckBoxUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The column's cells in the shown rows under the header, or with Band synchronization in all the band's.</summary>
		private IEnumerable<UltraGridCell> Cells
		{
			get
			{
				UltraGridColumn column = ( (HeaderBase)this.Parent.PrimaryContext ).Column;
				IEnumerable rows = (RowsCollection)this.GetContext( typeof( RowsCollection ), true );

				if ( null == rows || HeaderCheckBoxSynchronization.Band == column.HeaderCheckBoxSynchronizationResolved )
					rows = column.Band.GetRowEnumerator( GridRowType.DataRow );

				foreach ( UltraGridRow row in rows )
				{
					if ( row.Band == column.Band && row.IsDataRow && ! row.HiddenResolved )
						yield return row.Cells[column];
				}
			}
		}

		public override CheckState CheckState
		{
			get
			{
				int count = 0, checkedCount = 0;

				foreach ( UltraGridCell cell in this.Cells )
				{
					count++;

					if ( true.Equals( cell.Value ) )
						checkedCount++;
				}

				return 0 == checkedCount ? CheckState.Unchecked : count == checkedCount ? CheckState.Checked : CheckState.Indeterminate;
			}
			set
			{
				foreach ( UltraGridCell cell in new List<UltraGridCell>( this.Cells ) )
					cell.Value = CheckState.Checked == value;

				this.Control.Invalidate( );
			}
		}
	}
}
