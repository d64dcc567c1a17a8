/*
 * Defines the ValueDirtiedAction codes naming what kind of change dirtied a value, and the
 * delegate signature for handlers receiving a ValueDirtiedEventArgs.
 */
using System;
namespace Infragistics.Win.UltraWinCalcManager
{
    /// <summary>
    /// Enum ValueDirted Action
    /// </summary>
    public enum ValueDirtiedAction : int
    {
        /// <summary>
        /// Each member has an explicit int value, zero through nine, so reordering the declarations
        /// leaves their numeric codes unchanged.
        /// </summary>
        ReferenceAdded = 0,
        ReferenceRemoved = 1,
        RowReferenceAdded = 2,
        RowReferenceRemoved = 3,
        RowsCollectionReferenceResynched = 4,
        RowsCollectionReferenceSorted = 5,
        RowsCollectionVisibilityChanged = 6,
        FormulaAdded = 7,
        FormulaRemoved = 8,
        ValueChanged = 9
    }

    /// <summary>
    /// Value Dirtied Event Handler delegate
    /// </summary>
    public delegate void ValueDirtiedEventHandler(object sender, ValueDirtiedEventArgs e);
}
