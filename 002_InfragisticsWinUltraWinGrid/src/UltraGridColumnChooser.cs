using System;
using System.Data;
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
			set { this.multiSelectEnabled = value; }
		}

		/// <summary>The hosted grid listing the columns.</summary>
		public ColumnChooserGrid Grid
		{
			get { return this.grid; }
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

			DataTable table = new DataTable( "Columns" );
			table.Columns.Add( "Visible", typeof( bool ) );
			table.Columns.Add( "Value", typeof( object ) );
			if ( null != band )
			{
				foreach ( UltraGridColumn column in band.Columns )
				{
					if ( ExcludeFromColumnChooser.True != column.ExcludeFromColumnChooser )
						table.Rows.Add( ! column.Hidden, new ColumnBandHolder( column ) );
				}
			}

			table.ColumnChanged += new DataColumnChangeEventHandler( this.OnVisibleChanged );
			this.grid.DataSource = table;
		}

		private void OnVisibleChanged( object sender, DataColumnChangeEventArgs e )
		{
			ColumnBandHolder holder = e.Row[ "Value" ] as ColumnBandHolder;
			if ( "Visible" == e.Column.ColumnName && null != holder && e.ProposedValue is bool )
				holder.Layout.Grid.ColumnChooser_SetHidden( holder.Value, ! (bool)e.ProposedValue );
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

			internal UltraGridLayout Layout
			{
				get
				{
					UltraGridColumn column = this.value as UltraGridColumn;
					return null != column ? column.Band.Layout : ( (UltraGridBand)this.value ).Layout;
				}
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
	}
}
