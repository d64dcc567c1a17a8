using System;
using System.Collections;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Infragistics.Win.CalcEngine;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinCalcManager
{
	#region GridReference

	/// <summary>
	/// One per grid, rooted at "//" plus the escaped grid name; it owns the column references
	/// created for that grid's columns and forwards grid events to the calc manager until the grid
	/// is disposed.
	/// </summary>
	internal class GridReference : DataGridViewRefBase, IDisposable
	{
		#region Member Variables

		string      gridName;
		UltraCalcManager calcManager;
        Hashtable columnReferencesHashtable;

		// since we are not guaranteed in what order the CellValueChanged event and ColumnCalcSettings.CalcValueChanged event
		// will be fired when we call Row.Cells[column].Value = somevalue, we will use this flag to ignore the CellValueChanged
		// event.
		internal bool inCellValueSet;

		#endregion //Member Variables
    
		#region Constructor

		internal GridReference(UltraCalcManager calcManager, DataGridView grid)
            : base(grid)
		{
			if (calcManager == null)
				throw new ArgumentNullException("calcManager");

			this.calcManager      = calcManager;
            System.ComponentModel.ISite site = grid.Site;
			// The designer site name is preferred over Control.Name, so formulas refer to the grid
			// by the name shown at design time when the grid is sited.
			this.gridName = site != null ? site.Name : grid.Name;

			// Escaped so that characters with meaning in reference syntax can appear in the grid
			// name without breaking parsing of the absolute name.
			this.gridName = RefParser.EscapeString (this.gridName, false);

			// Hooking happens in the constructor, so each instance must be disposed (directly or
			// through the grid's Disposed event) to release its handlers.
			this.HookGridEvents();
		}
        #endregion // Constructor

        #region Base Class Overrides

        public override string AbsoluteName
        { 
            get 
            { return "//" + this.ElementName; } 
        }

        public override RefBase BaseParent
        { 
            get 
            { return null; } 
        }

		/// <summary>
		/// The out flag is not needed here; only CreateReference uses it.
		/// </summary>
		protected override IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef)
		{
			bool returnedRefFromThisGrid;
			return this.BuildReferenceHelper (buildRP, forceDataRef, out returnedRefFromThisGrid);
		}

		public override IUltraCalcReference CreateReference(string inReference)
		{
			try
			{
				RefParser newRef = new RefParser(inReference);
                // An input with no tuples is reported as an invalid reference, not passed on to
                // the parser loop.
                if (newRef.TupleCount == 0)
                    return new UltraCalcReferenceError(inReference, SR.GetString("LER_Calc_InvalidReference", inReference));

				bool returnedRefFromThisGrid;
				IUltraCalcReference refReturned = this.BuildReferenceHelper(newRef, false, out returnedRefFromThisGrid);

				// Address and Relative References
				// Anchored and not anchored references need to return the relative key
				// information too.
				if ( returnedRefFromThisGrid && 
					!(refReturned is UltraCalcReferenceError) && 
					 (refReturned is RefBase) )
				{
					// An anchored result is wrapped, not modified, so the shared anchored instance
					// does not get this parse's RelativeReference attached to it.
					RefBase refBaseReturned = (RefBase)refReturned;
					if ( refBaseReturned.IsAnchored )
						refBaseReturned = new RefUnAnchored(refBaseReturned);

                    refBaseReturned.RelativeReference = newRef;

					return refBaseReturned;
				}
				return refReturned;
			}
			catch (Exception e)
			{
				// Any exception while parsing or resolving becomes an error reference carrying the
				// exception message, so callers always get a reference back.
				return new UltraCalcReferenceError(inReference, e.Message);
			}
		}

		public override string ElementName
		{
			get { return this.gridName; }
		}

		public override IUltraCalcReference FindItem(string name)
		{
			// Only this overload checks Contains first; the other FindItem overloads get null for
			// an unknown name and report the generic invalid-reference error.
			if (Grid.Columns.Contains(name) == false)
				return new UltraCalcReferenceError(name, SR.GetString("LER_Calc_ColumnNotFound", this.gridName, name));

            DataGridViewColumn column = Grid.Columns[name];
			return this.GetColumnReference(column);
		}

		public override IUltraCalcReference FindItem(string name, string index)
		{
            DataGridViewColumn column = Grid.Columns[name];
			ColumnReference columnReference = this.GetColumnReference(column);
			if (columnReference == null)
				return new UltraCalcReferenceError(name, SR.GetString("LER_Calc_InvalidReference", name));

			CellReference cellReference = columnReference.GetCellReference(index);
			if (cellReference == null)
				return new UltraCalcReferenceError(name, SR.GetString("LER_Calc_InvalidReference", name));

			return cellReference;
		}

		public override IUltraCalcReference FindItem(string name, int index, bool isRelative)
		{
			// A relative index resolves to the whole column; the engine picks the row later
			// through the relative reference.
			if (isRelative)
				return this.FindItem(name);

            DataGridViewColumn column = Grid.Columns[name];
			ColumnReference columnReference = this.GetColumnReference(column);
			if (columnReference == null)
				return new UltraCalcReferenceError(name, SR.GetString("LER_Calc_InvalidReference", name));

			// An index at or past the row count gives null and so an error reference.
			CellReference cellReference     = columnReference.GetCellReference(index);
			if (cellReference == null)
				return new UltraCalcReferenceError(name, SR.GetString("LER_Calc_InvalidReference", name));

			return cellReference;
		}

        protected override RefBase FindRoot()
		{	return this;   }

		#endregion // Base Class Overrides

        #region Properties

        public DataGridView Grid { get { return this.Context as DataGridView; } }

        internal Hashtable ColumnReferencesHashtable
		{
			get
			{
				if ( this.columnReferencesHashtable == null )
					this.columnReferencesHashtable = new Hashtable();

				return this.columnReferencesHashtable;
			}}

		internal UltraCalcManager CalcManager
		{
			get { return this.calcManager; }
		}

		internal IUltraCalcManager iUltraCalcManager
		{
			get { return this.calcManager; }
		}

        #endregion //Properties

        #region Methods

        #region Public and Internal Methods

        /// <summary>
        /// Returns through RefLoop only when the reference starts at this grid or is not fully
        /// qualified, and sets the out flag only then; fully qualified references to another grid
        /// go to the calc manager and the flag stays false.
        /// </summary>
        private IUltraCalcReference BuildReferenceHelper(RefParser newRef, bool forceDataRef, out bool returnedRefFromThisGrid)
        {
            returnedRefFromThisGrid = false;

            IEnumerator refenumerator = newRef.GetEnumerator();

            //absolute reference
            if (newRef.IsFullyQualified)
            {
                if (!refenumerator.MoveNext())
                {
                    return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));
                }

                RefTuple rt = (RefTuple)refenumerator.Current;

                //must be an element reference
                if (rt.Type != RefTuple.RefType.Element)
                {
                    return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));
                }

                //either no scope or element scope is valid
                if (rt.Scope != RefTuple.RefScope.None)
                {
                    RefTuple scopedRT;
                    int scopeIndex;

                    // rt.Type was already checked to be Element above, so only the Element case
                    // can run here.
                    switch (rt.Type)
                    {
                        case RefTuple.RefType.Element:
                            {
                                scopedRT = null;
                                switch (rt.Scope)
                                {
                                    // Form //grid(n)/column: the index scopes the grid tuple, and
                                    // the next tuple names the column, giving that column's cell
                                    // in row n.
                                    case RefTuple.RefScope.Index:
                                        scopeIndex = rt.ScopeIndex;
                                        if (!refenumerator.MoveNext())
                                        {
                                            return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));
                                        }
                                        scopedRT = (RefTuple)refenumerator.Current;
                                        return this.FindItem(scopedRT.ToString(), scopeIndex, false);

                                    // Form //grid(id)/column: the scope text is matched against
                                    // row cell values as name=value pairs.
                                    case RefTuple.RefScope.ElementID:
                                        if (!refenumerator.MoveNext())
                                        {
                                            return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));
                                        }
                                        scopedRT = (RefTuple)refenumerator.Current;
                                        return this.FindItem(scopedRT.ToString(), rt.ScopeID);

                                    default:
                                        return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));
                                }
                            }
                        default:
                            return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));
                    }
                }
                //check to see if grid name is the same as first tuple
                else if (string.Compare(this.ElementName, rt.Name, true) != 0)
                {
                    // The cast assumes the manager returns a RefBase for the reference; anything
                    // else throws InvalidCastException, which CreateReference turns into an error
                    // reference.
                    return (RefBase)iUltraCalcManager.GetReference(newRef.ToString());
                }
            }

            returnedRefFromThisGrid = true;
            return this.RefLoop(this, refenumerator, forceDataRef);
        }

        internal ColumnReference GetColumnReference(DataGridViewColumn column)
        {
            return this.GetColumnReference(column, true);
        }

        /// <summary>
        /// With createIfNeeded false this is only a lookup, so removal handlers do not create a
        /// reference just to dispose it.
        /// </summary>
        internal ColumnReference GetColumnReference(DataGridViewColumn column, bool createIfNeeded)
        {
            if (column == null)
                return null;

            ColumnReference rcolumnReference = this.ColumnReferencesHashtable[column] as ColumnReference;

            if (rcolumnReference == null)
            {
                if (createIfNeeded)
                {
                    // Create references only for columns that are part of the grid
                    if ( Grid.Columns.Contains(column) == false )
                    {
                        return null;
                    }

                    rcolumnReference = new ColumnReference(this.calcManager, column);
                    // Stored before the formula is compiled, so a lookup of this column while
                    // compiling finds this instance and does not create a second one.
                    this.ColumnReferencesHashtable[column] = rcolumnReference;
                    this.iUltraCalcManager.AddReference(rcolumnReference);
                    // Passing false means no settings object is created just to check whether
                    // there is a formula.
                    DataGridViewColumnCalcSettings columnCalcSettings = this.calcManager.GetColumnCalcSettingsHelper(column, false);
                    if (columnCalcSettings != null && columnCalcSettings.HasFormula)
                        rcolumnReference.SetAndCompileFormula(columnCalcSettings.Formula);
                }
            }

            return rcolumnReference;
        }

        /// <summary>
        /// Disposing the reference calls back into RemoveColumnReference(ColumnReference), which
        /// does the removal from the table.
        /// </summary>
        internal void RemoveColumnReference(DataGridViewColumn column)
        {
            if (column == null)
                return;

            if (this.columnReferencesHashtable != null)
            {
                ColumnReference rcolumnReference = this.ColumnReferencesHashtable[column] as ColumnReference;
                if (rcolumnReference != null)
                {
                    rcolumnReference.Dispose();
                }
            }
        }

        internal void RemoveColumnReference( ColumnReference columnReference )
        {
            if ( columnReference == null )
                return;

            if ( this.columnReferencesHashtable != null 
                // We need to check if the hashtable contains the value we are about to
                // remove before attempting to remove in case another calc manager removed
                // this column reference before us.
                // 
                && this.columnReferencesHashtable.ContainsValue( columnReference ) )
            {
                // The formula is removed before the reference is unregistered, so the engine never
                // keeps a formula whose owner it no longer knows.
                columnReference.SetAndCompileFormula( null );
                this.iUltraCalcManager.RemoveReference( columnReference );
                this.ColumnReferencesHashtable.Remove( columnReference.Column );
            }
        }

        private void RemoveAllColumnReferences()
        {
			if ( this.columnReferencesHashtable == null )
				return;

			if ( this.columnReferencesHashtable.Count == 0 )
				return;

            // Copied into an array first because each Dispose removes its entry from the
            // hashtable, which would invalidate an enumerator over Values.
            ColumnReference [] references = new ColumnReference [ this.columnReferencesHashtable.Count ];
            this.columnReferencesHashtable.Values.CopyTo( references, 0 );

            for ( int i = 0; i < references.Length; i++ )
            {
                ColumnReference columnRef = references[i];
                if ( columnRef != null )
                    columnRef.Dispose();
            }
        }

		private void RowsCollectionVisibilityChanged( )
		{
			// Visits only columns currently Displayed and skips hidden ones.
			for ( DataGridViewColumn column = this.Grid.Columns.GetFirstColumn( DataGridViewElementStates.Displayed );
				null != column;
				column = this.Grid.Columns.GetNextColumn( column, DataGridViewElementStates.Displayed, DataGridViewElementStates.None ) )
			{
                // This creates references for displayed columns that had none; they are new, so
                // RecalcDeferred decides whether the engine is told.
                ColumnReference columnReference = this.GetColumnReference( column );
				if ( columnReference.RecalcDeferred )
					this.iUltraCalcManager.RowsCollectionVisibilityChanged( columnReference );
			}
		}

        internal void HookGridEvents()
        {
            // Every handler added here must have a matching removal in UnHookGridEvents, or a
            // disposed GridReference would still get grid events.
            this.Grid.Disposed += new EventHandler(grid_Disposed);

            this.Grid.ColumnAdded += new DataGridViewColumnEventHandler(grid_ColumnAdded);

            // Subscribe to column and row collection changed event to be notified when user
			// adds or deletes columns and rows.
			//
			this.Grid.ColumnRemoved += new DataGridViewColumnEventHandler(this.Grid_ColumnRemoved);
			this.Grid.Rows.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(this.grid_rows_CollectionChanged);
            
			// Sort event
            this.Grid.Sorted += new EventHandler(grid_Sorted);

			// Subscribe to value changed event to know when user changes value of a
			// cell to update the formulas of the same column in rows below that.
            this.Grid.CellValueChanged += new DataGridViewCellEventHandler( this.Grid_CellValueChanged );

			// Subscribe to the row and column visibility changed events.
			//
			this.Grid.RowStateChanged += new DataGridViewRowStateChangedEventHandler( this.Grid_RowStateChanged );
			this.Grid.ColumnStateChanged += new DataGridViewColumnStateChangedEventHandler( this.Grid_ColumnStateChanged );
        }

		internal void UnHookGridEvents()
		{
            this.Grid.Disposed -= new EventHandler( this.grid_Disposed );
			this.Grid.ColumnAdded -= new DataGridViewColumnEventHandler(this.grid_ColumnAdded);
			this.Grid.ColumnRemoved -= new DataGridViewColumnEventHandler(this.Grid_ColumnRemoved);
			this.Grid.Rows.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler(this.grid_rows_CollectionChanged);
			this.Grid.Sorted -= new EventHandler(this.grid_Sorted);
			this.Grid.CellValueChanged -= new DataGridViewCellEventHandler( this.Grid_CellValueChanged );

			// Unsubscribe from the row and column visibility changed events.
			//
			this.Grid.RowStateChanged -= new DataGridViewRowStateChangedEventHandler( this.Grid_RowStateChanged );
			this.Grid.ColumnStateChanged -= new DataGridViewColumnStateChangedEventHandler( this.Grid_ColumnStateChanged );
		}

		#endregion //Public and Internal Methods

		#region Private Methods

		private void grid_ColumnAdded( object sender, DataGridViewColumnEventArgs e )
		{
			// GetColumnReference already registers a newly created reference with the manager, so
			// AddReference runs a second time here for new columns.
			ColumnReference columnReference = this.GetColumnReference( e.Column );

            if (columnReference == null)
                return;
            this.iUltraCalcManager.AddReference( columnReference );
		}

		private void Grid_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
		{
			// Lookup only: a removed column that never had a reference needs no cleanup.
			ColumnReference columnReference = this.GetColumnReference( e.Column, false );

            if (columnReference == null)
                return;

            columnReference.Dispose();
		}

		private void grid_Disposed(object sender, EventArgs e)
		{ this.Dispose(); }

        private void grid_Sorted(object sender, EventArgs e)
        {
            foreach (DataGridViewColumn column in this.Grid.Columns)
            {
                // Creates a reference for every column so that each one is notified of the new row
                // order.
                ColumnReference columnReference = this.GetColumnReference(column);
                // Notifying the parent of the grid that the rows collection
                // has been resynced. For example if there is a relative reference 
                // in this columns formula. The Relative reference "A2" should
                // reference different cells after sorting without having to 
                // recompile the formula or change it in any way.
                //
                this.iUltraCalcManager.RowsCollectionReferenceSorted( columnReference );
            }
        }

        private void grid_rows_CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            switch (e.Action)
            {
                case System.ComponentModel.CollectionChangeAction.Add:
                    // Notify all the columns that the row has been added.
                    // 
                    DataGridViewRow row = e.Element as DataGridViewRow;

                    foreach (DataGridViewColumn column in this.Grid.Columns)
                    {

                        ColumnReference columnReference = this.GetColumnReference(column);
                        // Creates the cell reference for the new row in every column so that the
                        // engine can include it in column-level formulas.
                        CellReference cellReference = columnReference.GetCellReference(row.Index);

                        this.iUltraCalcManager.AddRowReference(cellReference);
                    }

                    break;
                case System.ComponentModel.CollectionChangeAction.Remove:
                    // Notify all the columns that the row has been removed.
                    // So that they can dispose off their cell reference for
                    // this row.
                    // 
                    DataGridViewRow removedRow = e.Element as DataGridViewRow;
                    // Cells are walked through the removed row, since its index is no longer valid
                    // in the grid.
                    // A removed row's cells may no longer know their column (so under Mono), so the column is taken by position.
                    for (int i = 0; i < removedRow.Cells.Count; i++)
                    {
                        DataGridViewCell cell = removedRow.Cells[i];
                        DataGridViewColumn column = this.Grid.Columns[i];

                        ColumnReference columnReference = this.GetColumnReference(column);
                        CellReference cellReference = columnReference.GetCellReference(cell, false);

                        // The columnReference.GetCellReference(cell, false) doesn't create
                        // a cell reference. It returns a null if no cell reference exists so
                        // we need to check for that.
                        //
                        if (cellReference != null)
                            cellReference.Dispose();
                    }

                    break;
                case System.ComponentModel.CollectionChangeAction.Refresh:
                    //invalidate all
                    this.iUltraCalcManager.RowsCollectionReferenceResynched(this);
                    return;
                default:
                    return;
            }
        }

		private void Grid_CellValueChanged( object sender, DataGridViewCellEventArgs e )
		{
			// Index -1 marks header cells, which have no cell reference.
			if ( this.inCellValueSet || e.RowIndex == -1 || e.ColumnIndex == -1 )
				return;

			DataGridViewColumn column = this.Grid.Columns[ e.ColumnIndex ];

			ColumnReference columnReference = this.GetColumnReference( column );
			// The reference is created on demand if the cell had none.
			CellReference cellReference     = columnReference.GetCellReference( e.RowIndex );

			this.iUltraCalcManager.NotifyValueChanged( cellReference );
		}

		#endregion // Private Methods
		#endregion // Methods

		#region ColumnState_Changed

		private void Grid_ColumnStateChanged( object sender, DataGridViewColumnStateChangedEventArgs e )
		{
			DataGridViewElementStates stateChanged = e.StateChanged;

			switch ( stateChanged )
			{
				// Handle Displayed state of the column being changed and what kind of effect that
				// has on the calculation engine since certain functions (MIN/MAX/SUBTOTAL/COUNT)
				// need to take hidden rows and columns into account when calculating.
				//
				case DataGridViewElementStates.Displayed:
					this.RowsCollectionVisibilityChanged( );
					break;
			}
		}

		private void Grid_RowStateChanged( object sender, DataGridViewRowStateChangedEventArgs e )
		{
			DataGridViewElementStates stateChanged = e.StateChanged;

			switch ( stateChanged )
			{
				// Handle Displayed state of the row being changed and what kind of effect that
				// has on the calculation engine since certain functions (MIN/MAX/SUBTOTAL/COUNT)
				// need to take hidden rows and columns into account when calculating.
				//
				case DataGridViewElementStates.Displayed:
					this.RowsCollectionVisibilityChanged( );
					break;
			}
		}
		#endregion // ColumnState_Changed

		#region Dispose

		public void Dispose( )
		{
			// calcManager is never null after construction, so this check does not stop a second
			// Dispose from unhooking and removing again.
			if ( this.calcManager == null )
				return;

			this.UnHookGridEvents( );
			// Events are unhooked first, so grid events raised while column references are removed
			// do not create new ones.
			this.RemoveAllColumnReferences( );

			DataGridViewReferenceManager refManager = this.CalcManager.DataGridViewReferenceManager;
			refManager.RemoveGridReference( this );
		}

		#endregion // Dispose
    }
	#endregion // GridReference
}
