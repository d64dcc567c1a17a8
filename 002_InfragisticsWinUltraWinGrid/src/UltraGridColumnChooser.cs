using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A control listing a source grid's columns, each with a check box that shows or hides it.</summary>
	public class UltraGridColumnChooser : Control
	{
		#region Private Members

		private ColumnChooserGrid grid;
		private UltraGridBase sourceGrid;
		private UltraGridBand currentBand;
		private bool multiSelectEnabled;
		private bool initialized;
		internal bool drawAsActive;

		#endregion // Private Members

		#region Constructor

		/// <summary>Creates the chooser with its hosted grid.</summary>
		public UltraGridColumnChooser( )
		{
			this.grid = new ColumnChooserGrid( );
			this.grid.Dock = DockStyle.Fill;
			this.grid.ControlUIElement.CreationFilter = new ColumnChooserGridCreationFilter( this );
			this.grid.ControlUIElement.DrawFilter = new ColumnChooserGridDrawFilter( this );
			this.Controls.Add( this.grid );
		}

		#endregion // Constructor

		#region Properties

		/// <summary>The grid whose columns are listed.</summary>
		public UltraGridBase SourceGrid
		{
			get { return this.sourceGrid; }
			set
			{
				this.sourceGrid = value;
				this.initialized = false;
				this.VerifyInitialized( );
			}
		}

		/// <summary>The band whose columns are listed; the source grid's first band when null.</summary>
		public UltraGridBand CurrentBand
		{
			get { return this.currentBand; }
			set
			{
				this.currentBand = value;
				this.initialized = false;
				this.VerifyInitialized( );
			}
		}

		/// <summary>Whether several chooser rows can be selected, checked and dragged at once.</summary>
		public bool MultiSelectEnabled
		{
			get { return this.multiSelectEnabled; }
			set
			{
				this.multiSelectEnabled = value;
				this.initialized = false;
				this.VerifyInitialized( );
			}
		}

		#endregion // Properties

		#region VerifyInitialized

		/// <summary>Fills the hosted grid with one row per column of the current band.</summary>
		internal void VerifyInitialized( )
		{
			if ( this.initialized )
				return;

			this.initialized = true;
			UltraGridBand band = this.currentBand;
			if ( null == band && null != this.sourceGrid && this.sourceGrid.DisplayLayout.Bands.Count > 0 )
				band = this.sourceGrid.DisplayLayout.Bands[0];

			List<ChooserRow> rows = new List<ChooserRow>( );
			if ( null != band )
			{
				foreach ( UltraGridColumn column in band.Columns )
				{
					if ( ExcludeFromColumnChooser.True != column.ExcludeFromColumnChooser )
						rows.Add( new ChooserRow( new ColumnBandHolder( column ) ) );
				}
			}

			this.grid.DataSource = rows;

			// With multi-select the chooser grid's click toggles the selected rows' boxes, so a box does not toggle itself, and a click selects a row.
			this.grid.DisplayLayout.Bands[ 0 ].Columns[ "Visible" ].CellActivation = this.multiSelectEnabled ? Activation.NoEdit : Activation.AllowEdit;
			this.grid.DisplayLayout.Override.CellClickAction = this.multiSelectEnabled ? CellClickAction.RowSelect : CellClickAction.Default;
		}

		#endregion // VerifyInitialized

		#region ToggleVisibleCellCheckState

		/// <summary>Flips a chooser row's Visible check box, which shows or hides its column.</summary>
		internal static void ToggleVisibleCellCheckState( UltraGridCell cell )
		{
			if ( null != cell && cell.Value is bool )
				cell.Value = ! (bool)cell.Value;
		}

		#endregion // ToggleVisibleCellCheckState

		#region ColumnBandHolder

		/// <summary>Wraps the column or band that a chooser row stands for.</summary>
		public class ColumnBandHolder
		{
			private object value;

			internal ColumnBandHolder( object value )
			{
				this.value = value;
			}

			/// <summary>The wrapped column or band.</summary>
			public object Value
			{
				get { return this.value; }
			}

			/// <summary>Returns the column or band a cell's holder wraps, else the cell's value.</summary>
			internal static object GetWrappedValue( UltraGridCell cell )
			{
				object value = null != cell ? cell.Value : null;
				ColumnBandHolder holder = value as ColumnBandHolder;
				return null != holder ? holder.value : value;
			}

			/// <summary>The column's chooser caption, shown in the chooser's Value cell.</summary>
			public override string ToString( )
			{
				UltraGridColumn column = this.value as UltraGridColumn;
				return null != column ? column.ColumnChooserCaptionResolved : ( (UltraGridBand)this.value ).Key;
			}
		}

		#endregion // ColumnBandHolder

		#region ChooserRow

		/// <summary>A row of the chooser grid: its check box shows and sets whether the wrapped column or band shows.</summary>
		internal class ChooserRow
		{
			private ColumnBandHolder holder;

			internal ChooserRow( ColumnBandHolder holder )
			{
				this.holder = holder;
			}

			public bool Visible
			{
				get
				{
					UltraGridColumn column = this.holder.Value as UltraGridColumn;
					return ! ( null != column ? column.Hidden : ( (UltraGridBand)this.holder.Value ).Hidden );
				}
				set
				{
					UltraGridColumn column = this.holder.Value as UltraGridColumn;
					UltraGridLayout layout = null != column ? column.Band.Layout : ( (UltraGridBand)this.holder.Value ).Layout;
					layout.Grid.ColumnChooser_SetHidden( this.holder.Value, ! value );
				}
			}

			public ColumnBandHolder Value
			{
				get { return this.holder; }
			}
		}

		#endregion // ChooserRow
	}
}
