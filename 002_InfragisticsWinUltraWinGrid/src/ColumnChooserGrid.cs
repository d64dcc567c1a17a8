/*
 * Runs the grid inside a column chooser. Each row's "Value" cell wraps a column or band of another
 * grid, and each "Visible" cell holds a bool check state. When the parent chooser has multi-select
 * enabled, the grid drags the selected rows as column headers of the grid that owns those columns.
 * It also toggles the Visible check of every selected row with Space or a checkbox click, and
 * selects all rows with Ctrl+A. A drag runs OnDragStart, which finds the header element under the
 * mouse, then InitializeColumnDrag, which prepares this grid's DragEffect, then StartDrag, which
 * hands the headers to the owning grid's DragEffect.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Class used for the ColumnChooser.
    /// </summary>
    [ToolboxItem(false)]
    public class ColumnChooserGrid : UltraGrid, ISelectionManager
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ColumnChooserGrid()
        {
        }

        #endregion // Constructor

        #region ParentControl

        /// <summary>
        /// Resolved through Utilities.GetParent; when the grid is not hosted in a chooser this is
        /// null, and every multi-select path below then returns early.
        /// </summary>
        private UltraGridColumnChooser ParentControl
        {
            get
            {
                return Utilities.GetParent(this) as UltraGridColumnChooser;
            }
        }

        #endregion // ParentControl

        #region MultiSelect

        internal bool MultiSelect
        {
            get
            {
                UltraGridColumnChooser c = this.ParentControl;
                // False when there is no parent chooser.
                return null != c ? c.MultiSelectEnabled : false;
            }
        }

        #endregion // MultiSelect

        #region SourceGrid
    
        private UltraGrid SourceGrid
        {
            get
            {
                // With no rows there is no band to derive a layout from, so the result is null and
                // a drag cannot start.
                if ( 0 == this.Rows.Count )
                    return null;

                UltraGridBand band = this.Rows.Count > 0 ? this.Rows[0].Band : null;
                UltraGridLayout layout = null != band ? band.Layout : null;
                return null != layout ? layout.Grid as UltraGrid : null;
            }
        }

        #endregion // SourceGrid

        #region ISelectionManager

        /// <summary>
        /// Every path returns false, including the one that starts the drag. Each precondition
        /// (multi-select on, a source grid, a row item, a header under the mouse, a prepared
        /// DragEffect) must hold before any capture or drag happens.
        /// </summary>
        bool ISelectionManager.OnDragStart( ISelectableItem item, Point location )
        {
            UltraGridColumnChooser chooser = this.ParentControl;
            if ( null == chooser || ! chooser.MultiSelectEnabled )
                return false;

            UltraGrid srcGrid = this.SourceGrid;
            if ( null == srcGrid )
                return false;

            UltraGridRow chooserRow = item as UltraGridRow;
            if ( null == chooserRow )
                return false;

            // Find the element to capture mouse on.
            // 
            ColumnChooserGridCreationFilter.GridHeaderElement headerElement = null;
            // Walks from the hit element up its parent chain to the nearest GridHeaderElement, the
            // element the creation filter puts in place of the Value cell. A press anywhere else
            // in the row does not drag.
            UIElement elem = this.ControlUIElement.ElementFromPoint( location );
            for ( ; null != elem; elem = elem.Parent )
            {
                headerElement = elem as ColumnChooserGridCreationFilter.GridHeaderElement;
                if ( null != headerElement )
                    break;
            }

            if ( null == headerElement )
                return false;                            

            if ( ! this.InitializeColumnDrag( chooserRow ) )
                return false;

            // Capture goes to the header element before the drag starts, so later mouse moves
            // reach it.
            this.ControlUIElement.CaptureMouseForElement( headerElement );
            
            ColumnHeader[] headers = this.GetDragColumns( this.Selected.Rows );
            this.StartDrag( headers );
            // Marks the header as dragging only after StartDrag has set up the drag effect.
            headerElement.StartDragging();

            return false;
        }

        /// <summary>
        /// Band and target grid come from the first header only, so the headers are assumed to
        /// share that band. Returns false for null or empty headers, for a header without a grid,
        /// or when that grid has no DragEffect.
        /// </summary>
        internal bool StartDrag( ColumnHeader[] headers )
        {
            UltraGridColumn column = null != headers && headers.Length > 0 ? headers[0].Column : null;
            UltraGridBand band = null != column ? column.Band : null;
            UltraGridLayout layout = null != band ? band.Layout : null;
            UltraGrid grid = null != layout ? layout.Grid as UltraGrid : null;

            if ( null == grid )
                return false;

            DragStrategyColumn drag = new DragStrategyColumn( band, grid );
            drag.DragItems.Clear( );
            drag.DragItems.AddRange( headers );

            DragEffect dragEffect = grid.DragEffect;
            if ( null != dragEffect )
            {
                dragEffect.Setup( drag );
                dragEffect.Display( );
                grid.ColumnChooser_OnDragStart( );
                return true;
            }

            return false;
        }

        /// <summary>
        /// Needs at least one selected row, a DragEffect on this grid, and a chooser row whose
        /// Value wraps a column. A row wrapping a band yields no column and so returns false. The
        /// strategy is built from the clicked row's band but carries the headers of all selected
        /// rows.
        /// </summary>
        private bool InitializeColumnDrag( UltraGridRow columnChooserRow )
        {
            SelectedRowsCollection srcRows = this.HasSelectedBeenAllocated && this.Selected.HasRows
                 ? this.Selected.Rows : null;

            if ( null == srcRows || srcRows.Count == 0 )
                return false;
            if ( null == columnChooserRow )
                return false;
            if ( null == this.DragEffect )
                return false;

            UltraGridColumnChooser.ColumnBandHolder holder = columnChooserRow.Cells["Value"].Value as UltraGridColumnChooser.ColumnBandHolder;
            UltraGridColumn column = null != holder ? holder.Value as UltraGridColumn : null;

            UltraGridBand band = null != column ? column.Band : null;
            if ( null == band )
                return false; 

            UltraGridLayout layout = null != band ? band.Layout : null;
            UltraGrid grid = null != layout ? layout.Grid as UltraGrid : null;

            if ( null == grid )
                return false;

            ColumnHeader[] columns = this.GetDragColumns( srcRows );

            DragStrategyColumn drag = new DragStrategyColumn( band, grid );
            drag.DragItems.AddRange( columns );

            this.DragEffect.Setup( drag );
            return true;
        }

        private ColumnHeader[] GetDragColumns( SelectedRowsCollection selectedRows )
        {
            // The array holds one header per selected column row. Rows whose Value does not wrap
            // a column, such as band rows, are skipped.
            List<ColumnHeader> columns = new List<ColumnHeader>( selectedRows.Count );

            // Example: three selected rows, one wrapping a band, produce an array of two headers
            // in selection order.
            for ( int i = 0, count = selectedRows.Count; i < count; i++ )
            {
                UltraGridRow row = selectedRows[i];
                UltraGridColumnChooser.ColumnBandHolder columnBandHolder = row.Cells[ "Value" ].Value as UltraGridColumnChooser.ColumnBandHolder;
                UltraGridColumn column = null != columnBandHolder ? columnBandHolder.Value as UltraGridColumn : null;
            
                if ( null != column )
                    columns.Add( column.Header );
            }

            return columns.ToArray( );
        }

        #endregion // ISelectionManager
        
        #region OnKeyDown

        /// <summary>
        /// Called when a key is pressed.
        /// </summary>
        /// <param name="e">A KeyEventArgs that contains the event data.</param>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // The base handler runs first; keys it already handled are not reinterpreted here.
            base.OnKeyDown( e );

            if ( e.Handled )
                return;

            UltraGridColumnChooser chooser = this.ParentControl;
            if ( null == chooser || ! chooser.MultiSelectEnabled )
                return;

            UltraGridRow activeRow = this.ActiveRow;

            // Plain Space with no modifiers on a selected active row applies to the whole
            // selection, not just the active row.
            if ( Keys.Space == e.KeyCode && ! e.Control && ! e.Shift && ! e.Alt && null != activeRow && activeRow.Selected )
            {
                this.ToggleCheckState();
                e.Handled = true;
            }

            // Ctrl+A replaces the selection with every data row the active row's band enumerates.
            // InternalClear runs first, so rows selected before are not kept.
            if ( Keys.A == e.KeyCode && e.Control && null != activeRow )
            {
                // Select all visible rows.
                // 
                List<UltraGridRow> allRows = new List<UltraGridRow>( );
                foreach ( object row in activeRow.Band.GetRowEnumerator( GridRowType.DataRow ) )
                    allRows.Add( row as UltraGridRow );

                this.Selected.Rows.InternalClear( );
                this.Selected.Rows.AddRange( allRows.ToArray( ) );

                e.Handled = true;
            }
        }

        #endregion // OnKeyDown

        #region OnMouseClick

        /// <summary>
        /// Raises the MouseClick event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick( e );

            UltraGridColumnChooser chooser = this.ParentControl;
            if ( null == chooser || ! chooser.MultiSelectEnabled )
                return;

            // Hit-tests from the layout's element and walks up to a CheckBoxUIElement; clicks
            // elsewhere do nothing here.
            UIElement elem = this.DisplayLayout.UIElement;

            CheckBoxUIElement cbElem = null;
            elem = elem.ElementFromPoint( e.Location );
            for ( ; null != elem; elem = elem.Parent )
            {
                cbElem = elem as CheckBoxUIElement;
                if ( null != cbElem )
                    break;
            }

            if ( null != cbElem )
            {
                RowUIElementBase rowElem = cbElem.GetAncestor( typeof( RowUIElementBase ) ) as RowUIElementBase;
                UltraGridRow row = null != rowElem ? rowElem.Row : null;
                
                if ( null != row )
                {
                    // A selected row makes the click apply to the whole selection. An unselected
                    // row toggles only its own Visible cell, leaving the selection untouched.
                    if ( row.Selected )
                        this.ToggleCheckState( );
                    else
                        UltraGridColumnChooser.ToggleVisibleCellCheckState( row.Cells[ "Visible" ] );
                }
            }
        }

        #endregion // OnMouseClick

        #region ToggleCheckState

        /// <summary>
        /// The target state is the inverse of the first selected row's Visible value. Rows already
        /// at that state are skipped, so a mixed selection ends up uniform. Example: Visible values
        /// true, false, true give makeChecked false; rows one and three toggle and row two stays.
        /// EndUpdate sits in finally so painting resumes even if a toggle throws.
        /// </summary>
        internal void ToggleCheckState( )
        {
            if ( ! this.Selected.HasRows )
                return;

            UltraGridCell cell = this.Selected.Rows[0].Cells["Visible"];
            bool makeChecked = ! (bool)cell.Value;

            try
            {
                this.BeginUpdate( );

                foreach ( UltraGridRow row in this.Selected.Rows )
                {
                    cell = row.Cells["Visible"];
                    bool isChecked = (bool)cell.Value;
                    if ( isChecked != makeChecked )
                        UltraGridColumnChooser.ToggleVisibleCellCheckState( cell );
                }
            }
            finally
            {
                this.EndUpdate( true );
            }
        }

        #endregion // ToggleCheckState

        #region OverrideSelectableItem

        /// <summary>
        /// Cells hosting a checkbox report a non-selectable item, so clicking the check does not
        /// change row selection. Any other element gets null.
        /// </summary>
        internal override ISelectableItem OverrideSelectableItem( UIElement element )
        {
            CellUIElement cellElem = element as CellUIElement;
            if ( null != cellElem )
            {
                if ( null != cellElem.GetDescendant( typeof( CheckBoxUIElement ) ) )
                {
                    return this.NonSelectableItem;                    
                }
            }

            return null;
        }

        /// <summary>
        /// Created on first use and reused for every later call.
        /// </summary>
        private ISelectableItem NonSelectableItem
        {
            get
            {
                if ( null == this.nonSelectableItem )
                    this.nonSelectableItem = new NonSelectableItem( );

                return this.nonSelectableItem;
            }
        }

        private NonSelectableItem nonSelectableItem;

        #endregion // OverrideSelectableItem
    }
}
