/*
 * Carries the data for a cancelable notice sent before one or more column headers change position,
 * so a handler can set Cancel to stop the change. The current constructor records a PosChangedType
 * and the affected headers. The older constructors record a PosChanged value instead, and the
 * three-argument one chains to the two-argument one and then adds the type. The properties only
 * return what a constructor stored.
 */
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The event args class for the GridBeforeColPosChanged event
	/// </summary>
	public class BeforeColPosChangedEventArgs : CancelEventArgs
	{
		#region Member Variables
		/// <summary>
		/// Only the older constructors assign this, so with the current constructor it keeps the
		/// enum's default value.
		/// </summary>
		private PosChanged				posChanged;
		/// <summary>
		/// Stored as passed, not copied, so later changes to the caller's array show through
		/// ColumnHeaders.
		/// </summary>
		private ColumnHeader[]			columnHeaders;
		/// <summary>
		/// The two-argument older constructor leaves this at its default, because only the current
		/// and the three-argument constructors assign it.
		/// </summary>
		private PosChangedType columnPosChangedType;
		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="BeforeColPosChangedEventArgs"/> instance
		/// </summary>
		public BeforeColPosChangedEventArgs( PosChangedType posChangedType, ColumnHeader[] columnHeaders ) 
		{    
			this.columnHeaders = columnHeaders;
			this.columnPosChangedType = posChangedType;		
		}

		/// <summary>
		/// Initializes a new <see cref="BeforeColPosChangedEventArgs"/> instance
		/// </summary>
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
		[ System.ComponentModel.Browsable( false ) ]
		[ System.Obsolete( "This constructor is obsolete. Use BeforeColPosChangedEventArgs(PosChangedType, ColumnHeader[]) overload instead" ) ]
		public BeforeColPosChangedEventArgs( PosChanged posChanged, ColumnHeader[] columnHeaders ) 
		{    
			this.posChanged = posChanged;
			this.columnHeaders = columnHeaders;
		}

		/// <summary>
		/// Initializes a new <see cref="BeforeColPosChangedEventArgs"/> instance
		/// </summary>
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
		[ System.ComponentModel.Browsable( false ) ]
		[ System.Obsolete( "This constructor is obsolete. Use BeforeColPosChangedEventArgs(PosChangedType, ColumnHeader[]) overload instead" ) ]
		public BeforeColPosChangedEventArgs( PosChanged posChanged, ColumnHeader[] columnHeaders, PosChangedType posChangedType ) 
			: this( posChanged, columnHeaders )       
		{    
			// Runs after the chained constructor has stored posChanged and columnHeaders, so all
			// three fields end up set.
			this.columnPosChangedType = posChangedType;
		}
		#endregion // Constructor

		#region Properties
		#region PosChanged
		/// <summary>
		/// PosChanged.
		/// </summary>
		[ System.ComponentModel.Browsable( false ) ]
		[ System.Obsolete( "This property is obsolete. Use ColumnPosChangedType, instead" ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public PosChanged PosChanged
		{
			get{ return this.posChanged; }
		}
		#endregion // PosChanged
		
		#region ColumnPosChangedType
		/// <summary>
		/// Gets a value indicating the type of column positional change.
		/// </summary>
		public PosChangedType ColumnPosChangedType
		{
			get{ return this.columnPosChangedType; }
		}
		#endregion // ColumnPosChangedType
		
		#region ColumnHeaders
		/// <summary>
		/// Column headers affected.
		/// </summary>
		public ColumnHeader[] ColumnHeaders
		{
			// Returns the same array instance the constructor received, which is null if null was
			// passed.
			get{ return this.columnHeaders; }
		}
		#endregion //ColumnHeaders
		
		#endregion // Properties
	}
}
