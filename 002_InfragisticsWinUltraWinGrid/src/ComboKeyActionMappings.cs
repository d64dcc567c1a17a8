#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using System.Windows.Forms;


using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Defines the key activation mapping for actions and their interaction with modifier
    /// keys and combo box state.
	/// </summary>
	/// <seealso cref="UltraGridActions"/>
	/// <seealso cref="Infragistics.Win.KeyActionMappingBase"/>
    /// <seealso cref="UltraWinGrid.ComboKeyActionMappings"/>
    public class ComboKeyActionMapping : KeyActionMappingBase
    {
        /// <summary>
        /// Initializes an instance of a ComboKeyActionMapping
		/// </summary>
		/// <param name="keyCode">The key to be mapped to an action</param>
		/// <param name="actionCode">Action to be triggered when keyCode is pressed</param>
		/// <param name="stateDisallowed">Combination of state flags not allowed</param>
		/// <param name="stateRequired">Required state</param>
        /// <param name="specialKeysDisallowed">Modifier keys that do not trigger the action</param>
        /// <param name="specialKeysRequired">Modifier keys required to be pressed to trigger the action</param>
        public ComboKeyActionMapping( 
            System.Windows.Forms.Keys		 keyCode, 
            UltraComboAction		 actionCode,
            UltraComboState			 stateDisallowed, 
            UltraComboState			 stateRequired, 
            SpecialKeys				 specialKeysDisallowed,
            SpecialKeys				 specialKeysRequired   ) 
				: base ( keyCode, 
						 actionCode, 
						 (long)stateDisallowed, 
						 (long)stateRequired, 
						 specialKeysDisallowed, 
						 specialKeysRequired )
		{
		}

		/// <summary>
		/// The action to be triggered by the key press
		/// </summary>
		/// <remarks>
		/// <p class="body">Sets the action to perform when the combination of keys specified by the mapping is pressed.</p>
		/// <p class="body">An UltraComboAction is used to specify the action to perform. 
		/// This provides conceptual action such as moving the selection up or down, making a selection, etc. 
		/// These actions are exposed by the grid object model as methods called for the Grid and 
		/// properties called on the selected objects in the grid.</p> 
		/// </remarks>
		/// <seealso cref="UltraWinGrid.UltraComboAction"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraCombo.PerformAction(UltraComboAction)"/>
		public new UltraComboAction ActionCode
		{
			get
			{
				// The stored code is held by the base as a general value, so it is cast back to
				// the combo's action type here.
				return (UltraComboAction)base.ActionCode;
			}

			set
			{				
				// Rejects any value outside the UltraComboAction enum, so a mapping can never hold
				// an action the combo cannot perform; flag combinations are not valid actions
				// either.
				if ( ! Enum.IsDefined( typeof( UltraComboAction ), value ) )
					throw new ArgumentException( SR.GetString( "LE_ArgumentException_120" ) );

				base.ActionCode = value;
			}
		}
        
		/// <summary>
		/// Gets or sets the state that does not allow the action to be performed.
		/// </summary>
		/// 
		/// <remarks>Sets the state that will prevent the action from being performed.</remarks>
		public UltraComboState StateDisallowed
		{
			get
			{
                // The base keeps state as a long; narrowing through int first matches how the
                // setter widened it, so only the low 32 bits are read back as UltraComboState.
                return (UltraComboState)(int)base.StateDisallowed;
			}

			set
			{
                // Widening through int keeps the stored long equal to the enum's int value, which
                // the getter relies on when it narrows it again.
                base.StateDisallowed = (long)(int)value;
			}
		}
        

		/// <summary>
		/// Gets or sets the state or states that must exist for the action to be performed.
		/// </summary>
		/// 
		/// <remarks>Sets the state that will allow the action to be performed.  Multiple states can be specified by a bit-wise Or.</remarks>
		public UltraComboState StateRequired
		{
			get
			{
                return (UltraComboState)(int)base.StateRequired;
			}

			set
			{
				// Several states may be combined with a bit-wise Or; the combined value is stored
				// whole, so every flag in it must be present for the action to fire.
				base.StateRequired =(long)(int)value;
			}
		}

       

    }

    /// <summary>
    /// Contains a collection of ComboKeyActionMapping that comprise a key mapping table
	/// </summary>
	/// <seealso cref="UltraGridActions"/>
	/// <seealso cref="Infragistics.Win.KeyActionMappingsBase"/>	
    public class ComboKeyActionMappings : KeyActionMappingsBase
    {
        /// <summary>
        /// Creates a new empty collection of key mapping 
        /// </summary>
        public ComboKeyActionMappings()
            : base ( 75 )
        {
        }

        /// <summary>
        /// Replaces the whole collection with a smaller table than the defaults: no modifier keys
        /// are excluded here, so Alt or Ctrl with these keys still matches, and there are no Enter
        /// or Alt+Up/Alt+Down entries.
        /// </summary>
        internal void InternalLoadAllActions()
        {
            // Entries are kept in this order; where the same key appears twice, such as Up, the
            // state flags decide which one applies, e.g. Up gives PrevRow when a row is current
            // and FirstRow when none is.
            ComboKeyActionMapping[] mappings = new ComboKeyActionMapping[]           
            {
                // Some text is selected in the edit
                //
                new ComboKeyActionMapping( Keys.Up,
                    UltraComboAction.PrevRow,
                    UltraComboState.None,
                    UltraComboState.Row,
                    SpecialKeys.None,
                    SpecialKeys.None  ),

                new ComboKeyActionMapping( Keys.Down,
                    UltraComboAction.NextRow,
                    UltraComboState.None,
                    UltraComboState.Row,
                    SpecialKeys.None,
                    SpecialKeys.None  ),

                // Auto-hiliting off or no current row. With auto-highlight off, the control
                // will still track the last selected row and arrowing up and down will 
                // move the selection based on the last selected item.
                //
                new ComboKeyActionMapping( Keys.Up,
                    UltraComboAction.FirstRow,
                    UltraComboState.Row,
                    UltraComboState.None,
                    SpecialKeys.None,
                    SpecialKeys.None  ),

                new ComboKeyActionMapping( Keys.Right,
					UltraComboAction.FirstRow,
                    UltraComboState.Row | UltraComboState.HasEdit,
                    UltraComboState.None,
                    SpecialKeys.None,
                    SpecialKeys.None  ),

                new ComboKeyActionMapping( Keys.Home,
					UltraComboAction.FirstRow,
                    UltraComboState.None,
                    UltraComboState.IsDroppedDown,
                    SpecialKeys.None,
                    SpecialKeys.None  ),

                new ComboKeyActionMapping( Keys.End,
					UltraComboAction.LastRow,
                    UltraComboState.None,
                    UltraComboState.IsDroppedDown,
                    SpecialKeys.None,
                    SpecialKeys.None  ),

                // Edit mode is on and there is no selected text. Arrowing right and
                // left will move the selection from row to row and the text in
                // the edit will be updated.
                //
                new ComboKeyActionMapping( Keys.Right,
					UltraComboAction.NextRow,
                    UltraComboState.HasEdit,
                    UltraComboState.Row,
                    SpecialKeys.None,
                    SpecialKeys.None  ),

                new ComboKeyActionMapping( Keys.Left,
					UltraComboAction.PrevRow,
                    UltraComboState.HasEdit,
                    UltraComboState.Row,
                    SpecialKeys.None,
                    SpecialKeys.None  ),

                new ComboKeyActionMapping( Keys.Prior,
					UltraComboAction.PageUp,
                    UltraComboState.None,
                    UltraComboState.Row,
                    SpecialKeys.None,
                    SpecialKeys.None  ),

                new ComboKeyActionMapping( Keys.Next,
					UltraComboAction.PageDown,
                    UltraComboState.None,
                    UltraComboState.Row,
                    SpecialKeys.None,
                    SpecialKeys.None  ),

                // Cancel the drop-down selection if it is currently dropped down
                //
                new ComboKeyActionMapping( Keys.Escape,
					UltraComboAction.CloseDropdown,
                    UltraComboState.None,
                    UltraComboState.IsDroppedDown,
                    SpecialKeys.None,
                    SpecialKeys.None  ),

                new ComboKeyActionMapping( Keys.F4,
					UltraComboAction.ToggleDropdown,
					UltraComboState.None,
					UltraComboState.None,
                    SpecialKeys.None,
                    SpecialKeys.None
                    )
            };
			
			// Clearing first keeps a second call from adding every mapping twice.
			this.Clear();            
            
            // Add the mappings to our collection
            //
            for (int i = 0; i < mappings.Length; i++)
                this.Add(mappings[i]);

        }

        /// <summary>
		/// Loads the Default key to action mappings
		/// </summary>
		public override void LoadDefaultMappings()
		{
            // Most entries exclude Alt so that Alt+Up and Alt+Down at the end reach ToggleDropdown
            // instead of moving rows. Row moves and paging also exclude the checked-item-list
            // state, so those keys do not move rows while the value comes from the checked list.
            ComboKeyActionMapping[] mappings =
                {

                // Some text is selected in the edit
                //
                new ComboKeyActionMapping( Keys.Up,
					UltraComboAction.PrevRow,
					UltraComboState.ValueProvidedByCheckedItemList,
					UltraComboState.Row,
					SpecialKeys.Alt,
					SpecialKeys.None),

                new ComboKeyActionMapping( Keys.Down,
					UltraComboAction.NextRow,
					UltraComboState.ValueProvidedByCheckedItemList,					
					UltraComboState.Row,					
					SpecialKeys.Alt,
					SpecialKeys.None),

                // Auto-hiliting off or no current row. With auto-highlight off, the control
                // will still track the last selected row and arrowing up and down will 
                // move the selection based on the last selected item.
                //
                new ComboKeyActionMapping( Keys.Up,
					UltraComboAction.FirstRow,
                    UltraComboState.Row,
                    UltraComboState.None,
					SpecialKeys.Alt,
					SpecialKeys.None),

                new ComboKeyActionMapping( Keys.Down,
					UltraComboAction.FirstRow,
					UltraComboState.Row,					
                    UltraComboState.None,
					SpecialKeys.Alt,
					SpecialKeys.None),

                new ComboKeyActionMapping( Keys.Right,
					UltraComboAction.FirstRow,
                    UltraComboState.Row | UltraComboState.HasEdit,
                    UltraComboState.None,
					SpecialKeys.Alt,
					SpecialKeys.None),

				new ComboKeyActionMapping( Keys.Left,
					UltraComboAction.FirstRow,
					UltraComboState.Row | UltraComboState.HasEdit,
					UltraComboState.None,
					SpecialKeys.Alt,
					SpecialKeys.None),

                new ComboKeyActionMapping( Keys.Home,
					UltraComboAction.FirstRow,
                    UltraComboState.None,
                    UltraComboState.IsDroppedDown,
					SpecialKeys.Alt | SpecialKeys.Ctrl,
					SpecialKeys.None),

                new ComboKeyActionMapping( Keys.End,
					UltraComboAction.LastRow,
                    UltraComboState.None,
                    UltraComboState.IsDroppedDown,
					SpecialKeys.Alt | SpecialKeys.Ctrl,
					SpecialKeys.None),

				// Edit mode is on and there is no selected text. Arrowing right and
				// left will move the selection from row to row and the text in
				// the edit will be updated.
				//
                new ComboKeyActionMapping( Keys.Right,
					UltraComboAction.NextRow,
                    UltraComboState.HasEdit,
                    UltraComboState.Row,
					SpecialKeys.Alt,
					SpecialKeys.None),

                new ComboKeyActionMapping( Keys.Left,
					UltraComboAction.PrevRow,
                    UltraComboState.HasEdit,
                    UltraComboState.Row,
					SpecialKeys.Alt,
					SpecialKeys.None),

                new ComboKeyActionMapping( Keys.Prior,
					UltraComboAction.PageUp,
					UltraComboState.ValueProvidedByCheckedItemList,
                    UltraComboState.Row,
					SpecialKeys.Alt,
					SpecialKeys.None),

                new ComboKeyActionMapping( Keys.Next,
					UltraComboAction.PageDown,
					UltraComboState.ValueProvidedByCheckedItemList,
                    UltraComboState.Row,
					SpecialKeys.Alt,
					SpecialKeys.None),

                // Cancel the drop-down selection if it is currently dropped down
                //
                new ComboKeyActionMapping( Keys.Escape,
					UltraComboAction.CloseDropdown,
					UltraComboState.None,
					UltraComboState.IsDroppedDown,
                    SpecialKeys.Alt,
                    SpecialKeys.None ),

				new ComboKeyActionMapping( Keys.Enter,
					UltraComboAction.CommitSelectionForSuggestMode,
					UltraComboState.None,
					UltraComboState.IsDroppedDownInSuggestMode,
					SpecialKeys.Alt,
					SpecialKeys.None ),

				new ComboKeyActionMapping( Keys.Enter,
					UltraComboAction.CloseDropdown,
					UltraComboState.None,
					UltraComboState.IsDroppedDown,
					SpecialKeys.Alt,
					SpecialKeys.None ),

                new ComboKeyActionMapping( Keys.F4,
					UltraComboAction.ToggleDropdown,
					UltraComboState.None,
					UltraComboState.None,
                    SpecialKeys.Alt,
					SpecialKeys.None  ),

				// ToggleDropdown with Alt+Up and Alt+Down, as is done with the combo box.
				// 
				new ComboKeyActionMapping( Keys.Up,
					UltraComboAction.ToggleDropdown,
					UltraComboState.None,
					UltraComboState.None,
					SpecialKeys.None,
					SpecialKeys.Alt),

				new ComboKeyActionMapping( Keys.Down,
					UltraComboAction.ToggleDropdown,
					UltraComboState.None,
					UltraComboState.None,
					SpecialKeys.None,
					SpecialKeys.Alt),
            };

            // Clearing first marks the table loaded, so the adds below don't load the defaults a second time.
            this.Clear();

            // Add the mappings to our collection
            //
            for (int i = 0; i < mappings.Length; i++)
                this.Add(mappings[i]);            
		}



		/// <summary>
		/// Returns a ComboKeyActionMapping at the specified index
		/// </summary>
		/// 
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public new ComboKeyActionMapping this[int index]
		{
			get
			{
				// Reading by index first makes sure the mappings are loaded, so an index into a
				// collection not yet filled still finds entries.
				this.VerifyMappingsAreLoaded();
				
				return (ComboKeyActionMapping)this.GetItem(index);
			}
			set
			{
				this.VerifyMappingsAreLoaded();

                // Writes go straight to the underlying list without any check that the value is
                // non-null.
                this.List[index] = value;
			}
		}
        
        /// <summary>
		/// Creates and returns an enumerator that iterates through the collection
		/// </summary>
        public new ComboKeyActionMappingEnumerator GetEnumerator()
        {
			// Loading is forced before the enumerator is built so enumeration sees the same items
			// as the indexer.
			this.VerifyMappingsAreLoaded();

			return new ComboKeyActionMappingEnumerator( this );
		}

        /// <summary>
		/// Copies the elements of the collection to the specified 1D Array.
		/// </summary>
        [CLSCompliant(false)]
        public void CopyTo(ComboKeyActionMapping[] array, int index)
        {
			this.VerifyMappingsAreLoaded();

			base.CopyTo( array, index );
        }

		#region CreateActionStateMappingsCollection
		
		/// <summary>
		/// Returns a collection that contains the allowable action/state combinations.
		/// </summary>
		/// <returns></returns>
		protected override  Infragistics.Win.KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection() 
		{
			// Each entry pairs an action with two state values given as raw numbers rather than
			// UltraComboState names; an action not listed here has no allowed combination in this
			// table.
			KeyActionMappingsBase.ActionStateMapping[] allowableActionStateCombinations =
				{
					new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.PrevRow, 
                                             0L, 
                                             2L ),
				  
					new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.NextRow, 
                                             0L, 
                                             2L ),
				  
					new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.FirstRow, 
                                             0L, 
                                             0L ),
				  
					new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.LastRow, 
                                             0L, 
                                             0L ),
				  
					new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.PageUp, 
                                             0L, 
                                             2L ),

					new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.PageDown, 
                                             0L, 
                                             2L ),
				  
					new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.CloseDropdown, 
                                             0L, 
                                             1L ),

					new KeyActionMappingsBase.ActionStateMapping( UltraComboAction.ToggleDropdown, 
                                             0L, 
                                             0L )				  
				};

			return new ActionStateMappingsCollection( allowableActionStateCombinations );
		}

		#endregion // CreateActionStateMappingsCollection

		#region ComboKeyActionMappingEnumerator
		
		/// <summary>
        /// Strongly typed enumerator of <see cref="ComboKeyActionMapping"/> objects.
		/// </summary>
		/// <seealso cref="ComboKeyActionMappings"/>
		[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification="Strongly typed enumerator for type-safety and code completion")]        
		public class ComboKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new enumerator over the specified mappings.
			/// </summary>
			public ComboKeyActionMappingEnumerator( ComboKeyActionMappings mappings ) : base( mappings ) {}

			/// <summary>
			/// Returns the current item in the collection.
			/// </summary>
			public new ComboKeyActionMapping Current
			{
				get
				{
					return (ComboKeyActionMapping)((IEnumerator)this).Current;
				}
			}
		}
		#endregion ComboKeyActionMappingEnumerator
	}
}
