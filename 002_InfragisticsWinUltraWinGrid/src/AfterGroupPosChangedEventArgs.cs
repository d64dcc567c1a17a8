using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Provides data for the AfterGroupPosChanged event.
	/// </summary>
	public class AfterGroupPosChangedEventArgs : System.EventArgs
	{
		/// <summary>
		/// Set only by the obsolete constructors; the current constructor leaves it at its default.
		/// </summary>
		private PosChanged posChanged;
		/// <summary>
		/// The header array is stored as given, not copied, so changes to it are seen here too;
		/// groupPosChangedType stays at its default when the two-argument obsolete constructor is
		/// used.
		/// </summary>
		private GroupHeader[] groupHeaders;		private PosChangedType groupPosChangedType;

		/// <summary>
		/// Initializes a new <see cref="AfterGroupPosChangedEventArgs"/> object.
		/// </summary>
		/// <param name="posChangedType">The type of positional change affecting the groups</param>
		/// <param name="groupHeaders">An array of the groups affected</param>
		public AfterGroupPosChangedEventArgs( PosChangedType posChangedType, GroupHeader[] groupHeaders) 
		{    
			// The current constructor fills only the new-style change type, leaving the obsolete
			// posChanged at its default value.
			this.groupPosChangedType = posChangedType;
			this.groupHeaders = groupHeaders;
			
		}


		/// <summary>
		/// Initializes a new <see cref="AfterGroupPosChangedEventArgs"/> object.
		/// </summary>
		/// <param name="posChanged">The type of positional change affecting the groups</param>
		/// <param name="groupHeaders">An array of the groups affected</param>
		[ System.Obsolete( "This constructor is obsolete. Use AfterGroupPosChangedEventArgs(PosChangedType, ColumnHeader[]) overload instead" ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
		[ System.ComponentModel.Browsable( false ) ]
		public AfterGroupPosChangedEventArgs( PosChanged posChanged, GroupHeader[] groupHeaders) 
		{    
			// Only posChanged is set here, so GroupPosChangedType reads as the enum default when
			// this overload is used.
			this.posChanged = posChanged;
			this.groupHeaders = groupHeaders;
			
		}

		/// <summary>
		/// Initializes a new <see cref="AfterGroupPosChangedEventArgs"/> object.
		/// </summary>
		/// <param name="posChanged">Positional change parameter.  Will be deprecated soon.</param>
		/// <param name="groupHeaders">An array of the affected groups.</param>
		/// <param name="posChangedType">Specifies the type of positional change.</param>
		[ System.Obsolete( "This constructor is obsolete. Use AfterGroupPosChangedEventArgs(PosChangedType, ColumnHeader[]) overload instead" ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
		[ System.ComponentModel.Browsable( false ) ]
		public AfterGroupPosChangedEventArgs( PosChanged posChanged, GroupHeader[] groupHeaders, PosChangedType posChangedType ) 
			: this( posChanged, groupHeaders )       
		{    
			// Runs after the chained constructor, so both the old and the new change fields are
			// filled for this overload.
			this.groupPosChangedType = posChangedType;
			
		}

		/// <summary>
		/// Gets the positional change.
		/// </summary>
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
		[ System.ComponentModel.Browsable( false ) ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		[ System.Obsolete( "This property is obsolete. Use GroupPosChangedType, instead" ) ]
		public PosChanged PosChanged
		{
			// Returns the default value unless one of the obsolete constructors set it.
			get{ return this.posChanged; }
		}

		/// <summary>
		/// Gets a value indicating the type of group positional change.
		/// </summary>
		public PosChangedType GroupPosChangedType
		{
			get{ return this.groupPosChangedType; }
		}

		/// <summary>
		/// Gets an array of header objects for the groups that are affected by the change of position.
		/// </summary>
		public GroupHeader[] GroupHeaders
		{
			// Returns the caller's array itself, so a handler that changes an element changes what
			// the caller sees.
			get{ return this.groupHeaders; }
		}
	}
}
