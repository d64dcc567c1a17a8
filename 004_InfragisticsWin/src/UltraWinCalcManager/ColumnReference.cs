/*
 * Represents one grid column to the calc engine: it resolves reference strings against that
 * column, keeps a lazily built table of per-cell references keyed by the DataGridViewCell, and
 * holds the column's compiled formula. The grid reference is looked up once at construction and
 * acts as the parent, so name lookups are forwarded to it. Text that names another element is
 * handed to the manager. Otherwise the remaining tuples are walked from this column. Replacing a
 * formula always unregisters the old one before compiling the new one, and Dispose asks the grid
 * reference to take this column out of its table.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win.CalcEngine;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinCalcManager
{
    #region ColumnReference

    internal class ColumnReference : DataGridViewRefBase, IDisposable
    {
        #region Member Variables

        UltraCalcManager calcManager;
        IUltraCalcFormula formula;
        /// <summary>
        /// Maps each DataGridViewCell to its CellReference. It stays null until the property is
        /// first read, so the removal methods test this field directly instead of forcing an empty
        /// table into existence.
        /// </summary>
        Hashtable cellReferencesHashtable;
        /// <summary>
        /// Always stored trimmed by the FormulaString setter. It keeps its text even when compiling
        /// it failed.
        /// </summary>
        string formulaString;
        GridReference gridReference;

        internal int valueDirtyCounter;

        #endregion //Member Variables

        #region Constructor

        internal ColumnReference(UltraCalcManager calcManager, DataGridViewColumn column)
            : base(column)
        {
			if (calcManager == null)
				throw new ArgumentNullException("calcManager");

			this.calcManager = calcManager;
            // Get the grid reference. It is used
            // in several methods of this class.
            //
            this.gridReference = this.calcManager.DataGridViewReferenceManager.GetGridReference( this.Grid );
        }
        #endregion // Constructor

        #region Base Class Overrides

        /// <summary>
        /// Returning the grid reference makes the grid the parent for every FindItem and FindAll
        /// call below.
        /// </summary>
        public override RefBase BaseParent
        { get { return this.GridReference; } }

        protected override IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef)
        {
            bool returnedRefFromThisColumn;
            return this.BuildReferenceHelper(buildRP, forceDataRef, out returnedRefFromThisColumn);
        }

        /// <summary>
        /// Failures never throw out of this method. An empty tuple list or any exception raised
        /// while parsing or building becomes an UltraCalcReferenceError carrying the original text.
        /// </summary>
        public override IUltraCalcReference CreateReference(string inReference)
        {
            try
            {
                RefParser newRef = new RefParser(inReference);
                if (newRef.TupleCount == 0)
                    return new UltraCalcReferenceError(inReference, SR.GetString("LER_Calc_InvalidReference", inReference));

                bool returnedRefFromThisColumn;
                IUltraCalcReference refReturned = this.BuildReferenceHelper(newRef, false, out returnedRefFromThisColumn);

                // Address and Relative References
                // Anchored and not anchored references need to return the relative key
                // information too.
                if (returnedRefFromThisColumn &&
                    !(refReturned is UltraCalcReferenceError) &&
                     (refReturned is RefBase))
                {
                    // Only a result built by this column's own tuple loop gets the parser attached
                    // as its relative reference. An anchored one is first wrapped in
                    // RefUnAnchored, and the wrapper receives it.
                    RefBase refBaseReturned = (RefBase)refReturned;
                    if (refBaseReturned.IsAnchored)
                        refBaseReturned = new RefUnAnchored(refBaseReturned);

                    refBaseReturned.RelativeReference = newRef;

                    return refBaseReturned;
                }
                return refReturned;
            }
            catch (Exception e)
            {
                return new UltraCalcReferenceError(inReference, e.Message);
            }
        }

        public override string ElementName
        {
            get { return this.Column.Name; }
        }

        /// <summary>
        /// Behaves the same as FindItem(name): the grid reference returns the column reference, or
        /// an error when the grid has no column of that name.
        /// </summary>
        public override IUltraCalcReference FindAll(string name)
        {
            return this.BaseParent.FindItem(name);
        }

        public override IUltraCalcReference FindItem(string name)
        {
            return this.BaseParent.FindItem(name);
        }

        /// <summary>
        /// The index is ignored, so the lookup always yields the whole column, never a single cell.
        /// </summary>
        public override IUltraCalcReference FindItem(string name, string index)
        {
            return this.FindItem(name);
        }

        public override IUltraCalcReference FindItem(string name, int index, bool isRelative)
        {
            return this.FindItem(name);
        }

        public override IUltraCalcFormula Formula
        {
            get { return this.formula; }
        }

        public override bool IsEnumerable
        {
            get { return true; }
        }

        /// <summary>
        /// Only a ColumnReference can be a sibling, and only when it belongs to the same non-null
        /// grid. That includes this column itself. Cell references are never siblings here.
        /// </summary>
        public override bool IsSiblingReference(IUltraCalcReference reference)
        {
            IUltraCalcReference underlyingReference = DataGridViewReferenceManager.GetUnderlyingReference(reference);
            ColumnReference other = underlyingReference as ColumnReference;

            // if the passed in reference is in the same grid report
            // that it is a sibling
            //
            if (other != null && this.Grid != null && other.Grid == this.Grid)
                return true;

            return false;
        }

        public override bool IsSubsetReference(IUltraCalcReference inReference)
        {
            return this.ContainsReferenceHelper(inReference, true);
        }

        public override IUltraCalcReferenceCollection References
        {
            // Builds a new unscoped collection on every read. ScopedReferences passes the scope
            // parser instead of null.
            get { return new CellReferencesCollection(this, null); }
        }

        /// <summary>
        /// A cell or column reference on this same column resolves to the reference as passed in,
        /// still wrapped, not to its underlying object. Anything else goes to the base class.
        /// </summary>
        public override IUltraCalcReference ResolveReference(IUltraCalcReference inReference, ResolveReferenceType referenceType)
        {
            IUltraCalcReference underlyingInReference = DataGridViewReferenceManager.GetUnderlyingReference(inReference);
            CellReference cellRef = underlyingInReference as CellReference;
            if (cellRef != null && cellRef.Column == this.Column)
                return inReference;

            ColumnReference columnRef = underlyingInReference as ColumnReference;
            if (columnRef != null && columnRef.Column == this.Column)
                return inReference;

            return base.ResolveReference(inReference, referenceType);
        }

        public override IUltraCalcReferenceCollection ScopedReferences(RefParser scopeRP)
        {
            return new CellReferencesCollection(this, scopeRP);
        }
        #endregion // Base Class Overrides

        #region Properties

        internal UltraCalcManager CalcManager
        {
            get { return this.calcManager; }
        }

        internal IUltraCalcManager iUltraCalcManager
        {
            get { return this.calcManager; }
        }

        private DataGridViewColumnCalcSettings CalcSettings
        {
            get
            {
                return this.CalcManager.GetColumnCalcSettingsHelper(this.Column, false);
            }
        }

        /// <summary>
        /// Null when the context is not a column, and then Grid is null as well.
        /// </summary>
        internal DataGridViewColumn Column { get { return this.Context as DataGridViewColumn; } }

        internal DataGridView Grid
        {
            get
            {
                if (this.Column == null)
                    return null;

                return this.Column.DataGridView;
            }
        }

        internal GridReference GridReference { get { return this.gridReference; } }

        internal Hashtable CellReferencesHashtable
        {
            get
            {
                if (this.cellReferencesHashtable == null)
                    this.cellReferencesHashtable = new Hashtable();

                return this.cellReferencesHashtable;
            }
        }

		/// <summary>
		/// Trimming happens in the setter, so "  [Price] * 2 " is stored as "[Price] * 2". Null
		/// stays null.
		/// </summary>
		internal string FormulaString
		{
			get
			{ 
				return this.formulaString;
			}

			set 
			{
				if ( value != null )
					value = value.Trim( );

				this.formulaString = value;
			}
		}

		internal bool HasFormulaString
		{
			// Whitespace-only text trims to length 0, so it counts as having no formula.
			get { return null != this.FormulaString && this.FormulaString.Trim( ).Length > 0; }
		}
        #endregion //Properties

        #region Methods

        #region Private Methods

        /// <summary>
        /// For a fully qualified reference, the first tuple must exist, be an element and carry no
        /// scope. If its name differs from this column's name, ignoring case, the manager resolves
        /// the whole string and the out flag stays false. When the name matches, the enumerator is
        /// already past that first tuple. For a relative reference the enumerator is unstarted. In
        /// both cases RefLoop walks the remaining tuples starting from this column.
        /// </summary>
        private IUltraCalcReference BuildReferenceHelper(RefParser newRef, bool forceDataRef, out bool returnedRefFromThisColumn)
        {
            returnedRefFromThisColumn = false;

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

                //scope reference has no meaning
                if (rt.Scope != RefTuple.RefScope.None)
                {
                    return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));
                }

                //check to see if column name is the same as first tuple
                else if (string.Compare(this.ElementName, rt.Name, true) != 0)
                {
                    return (RefBase)iUltraCalcManager.GetReference(newRef.ToString());
                }
            }

            returnedRefFromThisColumn = true;
            return this.RefLoop(this, refenumerator, forceDataRef);
        }

        /// <summary>
        /// The proper-subset flag is ignored. The result is true only when the underlying object is
        /// a DataGridViewRefBase whose column context is this column.
        /// </summary>
        protected override bool ContainsReferenceHelper(IUltraCalcReference inReference, bool isProperSubset)
        {
            DataGridViewRefBase refBase = DataGridViewReferenceManager.GetUnderlyingReference(inReference) as DataGridViewRefBase;
            DataGridViewColumn columnContext = DataGridViewReferenceManager.GetColumnContext(refBase);
            return refBase != null && this.Column == columnContext;
        }

        /// <summary>
        /// An index at or past Rows.Count yields null. Otherwise the cell is taken from that row by
        /// column name, and its reference is created if missing.
        /// </summary>
        internal CellReference GetCellReference(int index)
        {
            if ( index >= this.Grid.Rows.Count )
            {
                return null;
            }

            return this.GetCellReference( this.Grid.Rows[index].Cells[this.Column.Name] );
        }

        /// <summary>
        /// Text that is not wholly name/value pairs, or a pair naming a column the grid lacks,
        /// yields null. Rows are scanned in grid order, and the first one DoesRowMatchCriteria
        /// accepts supplies the cell. No match gives null.
        /// </summary>
        internal CellReference GetCellReference(string index)
        {
            string remainingText;
            RefParser.NameValuePair[] nameValuePairs = RefParser.ParseNameValuePairs(index, out remainingText);

            if (remainingText != null)
                return null;

            foreach (RefParser.NameValuePair pair in nameValuePairs)
            {
                if (!this.Grid.Columns.Contains(pair.Name))
                    return null;
            }

            foreach (DataGridViewRow row in this.Grid.Rows)
            {
                if ( DataGridViewReferenceManager.DoesRowMatchCriteria( row, nameValuePairs ) )
                    return this.GetCellReference(row.Cells[ this.Column.Name ]);
            }
            return null;
        }

        internal CellReference GetCellReference(DataGridViewCell cell)
        {
            return this.GetCellReference(cell, true);
        }

        /// <summary>
        /// The cache is keyed by the cell object itself. With createIfNeeded false, a missing entry
        /// returns null. GridReference's row-removal handler relies on this so that a departing row
        /// gets no new references.
        /// </summary>
        internal CellReference GetCellReference(DataGridViewCell cell, bool createIfNeeded)
        {
            if (cell == null)
                return null;

            CellReference rcellReference = this.CellReferencesHashtable[cell] as CellReference;

            if (rcellReference == null)
            {
                if (createIfNeeded)
                {
                    rcellReference = new CellReference(this.calcManager, cell);
                    this.CellReferencesHashtable[cell] = rcellReference;
                }
            }

            return rcellReference;
        }

        /// <summary>
        /// Disposes the cached reference but does not take it out of the table here. A null cell or
        /// an unbuilt table makes this a no-op.
        /// </summary>
        internal void RemoveCellReference(DataGridViewCell cell)
        {
            if (cell == null)
                return;

            if (this.cellReferencesHashtable != null)
            {
                CellReference rcellReference = this.CellReferencesHashtable[cell] as CellReference;
                if (rcellReference != null)
                {
                    rcellReference.Dispose();
                }
            }
        }

        internal void RemoveCellReference(CellReference cellReference)
        {
            if (cellReference == null)
                return;

            if (this.cellReferencesHashtable != null &&
                // We need to check if the hashtable contains the value we are about to
                // remove before attempting to remove in case another calc manager removed
                // this cell reference before us.
                // 
                this.cellReferencesHashtable.ContainsValue( cellReference ) )
            {
                // The manager is told first, then the entry is dropped by its cell key.
                // ContainsValue scans every value in the table.
                this.iUltraCalcManager.RemoveRowReference(cellReference);
                this.CellReferencesHashtable.Remove(cellReference.Cell);
            }
        }

        private void RemoveAllCellReferences()
        {
            if ( this.cellReferencesHashtable == null )
                return;

            // Values are copied to an array before disposing. That way a Dispose which removes its
            // own entry cannot alter the Hashtable while it is being walked.
            CellReference[] references = new CellReference[ this.cellReferencesHashtable.Count ];
            this.cellReferencesHashtable.Values.CopyTo( references, 0 );

            for ( int i = 0; i < references.Length; i++ )
            {
                CellReference cellRef = references[i];
                cellRef.Dispose();
            }
        }

        private void RemoveFormula()
        {
            // need to remove reference to formula here
            //
            if (this.formula != null)
            {
                // Unregistered from the manager before the field is cleared, so the manager keeps
                // no formula this column has let go of.
                this.iUltraCalcManager.RemoveFormula(this.formula);
                this.formula = null;
            }
        }
		#endregion // Private Methods

		#region Internal Methods

		/// <summary>
		/// The old formula is always removed first. Passing null or whitespace therefore leaves the
		/// column with no formula, which is how GridReference clears it on removal. A compile with
		/// a syntax error is not stored or registered, so Formula stays null while FormulaString
		/// keeps the text.
		/// </summary>
		internal void SetAndCompileFormula(string formula)
		{
			this.RemoveFormula();

			this.FormulaString = formula;
			
			if ( this.HasFormulaString )
			{
				//create the new one
				IUltraCalcFormula rformula = this.iUltraCalcManager.CompileFormula(this, formula);

				// add the formula reference to the ultraCalcManager
				// if compiled without error
				//
				if (!rformula.HasSyntaxError)
				{
					this.formula = rformula;
					this.iUltraCalcManager.AddFormula(rformula);
				}
			}
		}
		#endregion // Internal Methods

		#region Dispose

		/// <summary>
		/// The grid reference acts only if its table still holds this column. It then clears the
		/// formula, unregisters the reference from the manager and drops it from the table.
		/// </summary>
		public void Dispose( )
		{
			this.GridReference.RemoveColumnReference( this );
		}

		#endregion // Dispose

		#endregion // Methods
    }
    #endregion ColumnReference
}
