using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The event args for the BeforeGroupPosChanged event
	/// </summary>
	public class BeforeGroupPosChangedEventArgs : CancelEventArgs
	{
		#region Member Variables
		/// <summary>
		/// Set only by the obsolete constructors; stays at its default when the current one is
		/// used.
		/// </summary>
		private PosChanged posChanged;
		/// <summary>
		/// Stored as given and returned unchanged by GroupHeaders.
		/// </summary>
		private GroupHeader[] groupHeaders;
		private PosChangedType groupPosChangedType;

		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="BeforeGroupPosChangedEventArgs"/> instance
		/// </summary>
		public BeforeGroupPosChangedEventArgs( PosChangedType posChangedType, GroupHeader[] groupHeaders ) 
		{    
			// Only the header array and the new-style type are filled; posChanged keeps its
			// default.
			this.groupHeaders = groupHeaders;
			this.groupPosChangedType = posChangedType;
		}

		/// <summary>
		/// Initializes a new <see cref="BeforeGroupPosChangedEventArgs"/> instance
		/// </summary>
		/// <remarks>
		/// This constructor is called when moving and sizing is started
		/// </remarks>
		[ System.Obsolete( "This constructor is obsolete. Use BeforeGroupPosChangedEventArgs(PosChangedType, ColumnHeader[]) overload instead" ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
		[ System.ComponentModel.Browsable( false ) ]
		public BeforeGroupPosChangedEventArgs( PosChanged posChanged, GroupHeader[] groupHeaders ) 
		{    
			// Only the old-style field and the headers are set; GroupPosChangedType stays at its
			// default for this overload.
			this.posChanged = posChanged;
			this.groupHeaders = groupHeaders;
		}

		/// <summary>
		/// Initializes a new <see cref="BeforeGroupPosChangedEventArgs"/> instance
		/// </summary>
		/// <remarks>
		/// This constructor is called when moving and sizing is started
		/// </remarks>
		[ System.Obsolete( "This constructor is obsolete. Use BeforeGroupPosChangedEventArgs(PosChangedType, ColumnHeader[]) overload instead" ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
		[ System.ComponentModel.Browsable( false ) ]
		public BeforeGroupPosChangedEventArgs( PosChanged posChanged, GroupHeader[] groupHeaders, PosChangedType posChangedType ) 
			: this( posChanged, groupHeaders )       
		{    
			// Runs after the chained constructor, so every field is filled here.
			this.groupPosChangedType = posChangedType;
		}
		#endregion // Constructor

		#region Properties
		
		
		#region PosChanged
		/// <summary>
		/// PosChanged.
		/// </summary>
		[ System.ComponentModel.Browsable( false ) ]
		[ System.Obsolete( "This property is obsolete. Use GroupPosChangedType, instead" ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public PosChanged PosChanged
		{
			// Returns the default value unless an obsolete constructor was used.
			get{ return this.posChanged; }
		}
		#endregion //PosChanged

		#region GroupPosChangedType
		/// <summary>
		/// Gets a value that indicates the type of positional change.
		/// </summary>
		public PosChangedType GroupPosChangedType
		{
			get{ return this.groupPosChangedType; }
		}
		#endregion // GroupPosChangedType

		#region GroupHeaders
		/// <summary>
		/// Array of GroupHeaders.
		/// </summary>
		public GroupHeader[] GroupHeaders
		{
			// Returns the caller's array, not a copy.
			get{ return this.groupHeaders; }
		}
		#endregion //GroupHeaders
		
		#endregion // Properties
	}
}
