using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the <see cref="UltraGrid.AfterColPosChanged"/> events.
	/// </summary>
	public class AfterColPosChangedEventArgs : System.EventArgs
	{
		/// <summary>
		/// Set only by the obsolete constructors; the current constructor leaves it at its default.
		/// </summary>
		private PosChanged posChanged;
		/// <summary>
		/// Stored as passed and returned by the property, not copied.
		/// </summary>
		private ColumnHeader[] columnHeaders;
		private PosChangedType columnPosChangedType;

		/// <summary>
		/// Initializes a new <see cref="AfterColPosChangedEventArgs"/> object.
		/// </summary>
		/// <param name="posChangedType">Positional change parameter.</param>
		/// <param name="columnHeaders">Column headers affected.</param>
		public AfterColPosChangedEventArgs( PosChangedType posChangedType, ColumnHeader[] columnHeaders ) 
		{    
			// The current constructor fills only the new-style type, leaving posChanged at its
			// default.
			columnPosChangedType = posChangedType;
			this.columnHeaders = columnHeaders;
		}

		/// <summary>
		/// Initializes a new <see cref="AfterColPosChangedEventArgs"/> object.
		/// </summary>
		/// <param name="posChanged">Positional change parameter.  Will be deprecated soon.</param>
		/// <param name="columnHeaders">Column headers affected.</param>
		[ System.Obsolete( "This constructor is obsolete. Use AfterColPosChangedEventArgs(PosChangedType, ColumnHeader[]) overload instead" ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
		[ System.ComponentModel.Browsable( false ) ]
		public AfterColPosChangedEventArgs( PosChanged posChanged, ColumnHeader[] columnHeaders ) 
		{    
			// Only the old-style field is set, so ColumnPosChangedType reads as the enum default
			// for this overload.
			this.posChanged = posChanged;
			this.columnHeaders = columnHeaders;
		}

		/// <summary>
		/// Initializes a new <see cref="AfterColPosChangedEventArgs"/> object.
		/// </summary>
		/// <param name="posChanged">Positional change parameter.  Will be deprecated soon.</param>
		/// <param name="columnHeaders">Column headers affected.</param>
		/// <param name="posChangedType">Positional change parameter.</param>
		[ System.Obsolete( "This constructor is obsolete. Use AfterColPosChangedEventArgs(PosChangedType, ColumnHeader[]) overload instead" ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
		[ System.ComponentModel.Browsable( false ) ]
		public AfterColPosChangedEventArgs( PosChanged posChanged, ColumnHeader[] columnHeaders, PosChangedType posChangedType ) 
			: this( posChanged, columnHeaders )
		{    
			// Runs after the chained constructor has set posChanged and the headers, so all three
			// fields are filled.
			columnPosChangedType = posChangedType;
			
		}

		/// <summary>
		/// Gets the positional change.
		/// </summary>
		[ System.Obsolete( "This property is obsolete. Use ColumnPosChangedType, instead" ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
		[ System.ComponentModel.Browsable( false ) ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public PosChanged PosChanged
		{
			// Returns the default value unless an obsolete constructor was used.
			get{ return this.posChanged; }
		}

		/// <summary>
		/// Gets a value indicating the type of column positional change.
		/// </summary>
		public PosChangedType ColumnPosChangedType
		{
			get{ return this.columnPosChangedType; }
		}

		/// <summary>
		/// Gets the column header object that is affected by the change of position.
		/// </summary>
		public ColumnHeader[] ColumnHeaders
		{
			// Returns the stored array itself; elements a handler changes are visible to the grid.
			get{ return this.columnHeaders; }
		}		

		
	}
}
