using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;
using System.Collections.Generic;
using CalcType = System.Single;
using Infragistics.Win;
using System.Collections;
using LocalizedCategoryAttribute = Infragistics.Shared.LocalizedCategoryAttribute;
using LocalizedDescriptionAttribute = Infragistics.Shared.LocalizedDescriptionAttribute;
using AccessibleObject = System.Windows.Forms.AccessibleObject;
using AccessibleNavigation = System.Windows.Forms.AccessibleNavigation;
using AccessibleRole = System.Windows.Forms.AccessibleRole;
using AccessibleSelection = System.Windows.Forms.AccessibleSelection;
using AccessibleStates = System.Windows.Forms.AccessibleStates;
using Control = System.Windows.Forms.Control;
using Cursor = System.Windows.Forms.Cursor;
using DragDropEffects = System.Windows.Forms.DragDropEffects;
using DragEventArgs = System.Windows.Forms.DragEventArgs;
using System.Runtime.Serialization.Formatters;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridRow class

	public partial class UltraGridRow : ActivateableGridItemBase,
		IUIElementTextProvider, ISparseArrayMultiItem, IUIElementProvider
	{
		#region GetLayoutItemDimensions

		internal GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions()
		{
			UltraGridBand band = this.Band;
			int width = band.GetExtent(BandOrigin.RowCellArea);
			int height = this.Height;
			Size size = new Size(width, height);

			GridBagLayoutManager layoutManager = this.LayoutManager as GridBagLayoutManager;

			if (null == layoutManager)
				return null;

			// Returns null when the row's layout manager is not a GridBagLayoutManager; the width
			// is the band's row cell area and the height is this row's height.
			return layoutManager.GetLayoutItemDimensions(new LayoutContainerCalcSize(size), null);
		}

		#endregion // GetLayoutItemDimensions

		#region IsAlternateEmptyRow

		internal virtual bool IsAlternateEmptyRow
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		#endregion // IsAlternateEmptyRow

		#region DataErrorInfo

		/// <summary>
		/// Returns the object that holds the custom row and column errors of this row.
		/// </summary>
		/// <seealso cref="UltraGridRowDataErrorInfo"/>
		/// <seealso cref="DataErrorInfoResolved"/>
		public UltraGridRowDataErrorInfo DataErrorInfo
		{
			get
			{
				if (null == this.dataErrorInfo)
				{
					this.dataErrorInfo = new UltraGridRowDataErrorInfo(this);
					// The handler is attached once, when the object is first created, so that
					// error changes reach the row's change notifications.
					this.dataErrorInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.dataErrorInfo;
			}
		}

		#endregion // DataErrorInfo

		#region DataErrorInfoResolved

		/// <summary>
		/// Returns the object that resolves the errors of this row from the DataErrorInfo and the underlying list object.
		/// </summary>
		/// <seealso cref="ResolvedUltraGridRowDataErrorInfo"/>
		/// <seealso cref="DataErrorInfo"/>
		public ResolvedUltraGridRowDataErrorInfo DataErrorInfoResolved
		{
			get
			{
				if (null == this.resolvedUltraGridRowDataErrorInfo)
					this.resolvedUltraGridRowDataErrorInfo = new ResolvedUltraGridRowDataErrorInfo(this);

				return this.resolvedUltraGridRowDataErrorInfo;
			}
		}

		#endregion // DataErrorInfoResolved

		#region HasDataErrorInfo

		internal bool HasDataErrorInfo
		{
			get
			{
				return null != this.dataErrorInfo;
			}
		}

		#endregion // HasDataErrorInfo

		#region StartsNewPrintedPage

		/// <summary>
		/// Gets or sets whether this row starts a new printed page.
		/// </summary>
		public bool StartsNewPrintedPage
		{
			get;
			set;
		}

		#endregion // StartsNewPrintedPage

		#region FireBeforeSelectionChangeForRowAboutToBeDeleted

		/// <summary>
		/// Returns whether the row was selected; the caller passes that to
		/// FireAfterSelectionChangeForRowThatWasDeleted so the After event fires only when the
		/// Before event did.
		/// </summary>
		private bool FireBeforeSelectionChangeForRowAboutToBeDeleted(UltraGrid grid)
		{
			// Avoids allocating the grid's selection collection just to test membership; a row
			// counts as selected only if the collection already exists and contains it.
			bool isSelected = null != grid && grid.HasSelectedBeenAllocated && null != grid.Selected.Rows
				&& grid.Selected.Rows.Contains(this);

			if (isSelected)
			{
				SelectionStrategyBase selectionStrategy = ((ISelectionStrategyProvider)this.Band).SelectionStrategyRow;
				// With no row selection strategy the new selection is computed as if single select
				// were in effect.
				bool isSingleSelect = true;

				if (null != selectionStrategy)
					isSingleSelect = selectionStrategy.IsSingleSelect;

				// The selection as it will be without this row is computed before the row goes, so
				// BeforeSelectChange handlers see the outcome.
				Selected newSelection = grid.CalcNewSelection(this, isSingleSelect, false);
				grid.FireEvent(GridEventIds.BeforeSelectChange, new BeforeSelectChangeEventArgs(typeof(UltraGridRow), newSelection));
			}

			return isSelected;
		}

		#endregion // FireBeforeSelectionChangeForRowAboutToBeDeleted

		#region FireAfterSelectionChangeForRowThatWasDeleted

		private void FireAfterSelectionChangeForRowThatWasDeleted(UltraGrid grid, bool isSelected)
		{
			if (isSelected)
			{
				// The row is removed from the selection before AfterSelectChange fires so handlers
				// see the final selection.
				grid.Selected.Rows.list.Remove(this);
				grid.FireEvent(GridEventIds.AfterSelectChange, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
			}
		}

		#endregion // FireAfterSelectionChangeForRowThatWasDeleted

		#region IsPlaceHolderRow

		/// <summary>
		/// Indicates whether this is a placeholder row.
		/// </summary>
		public virtual bool IsPlaceHolderRow
		{
			get
			{
				return false;
			}
		}

		#endregion // IsPlaceHolderRow

		#region RowAccessibleObject

		/// <summary>
		/// Custom implementation of the AccessibleObject class to represent rows in an UltraGrid
		/// </summary>
		/// <seealso cref="UltraGrid"/>
		/// <seealso cref="AccessibleObject"/>
		public class RowAccessibleObject : AccessibleObjectWrapper
		{
			private UltraGridRow row;

			/// <summary>
			/// Initializes a new instance of RowAccessibleObject
			/// </summary>
			/// <param name="row">The UltraGridRow that this object represents</param>
			public RowAccessibleObject( UltraGridRow row )
			{
				if ( null == row )
					throw new ArgumentNullException("row");

				this.row = row;
			}

			/// <summary>
			/// Gets the boundaries of the cell area that the accessible object occupies, in screen coordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					UltraGridRow row = this.row;

					// The row element is searched in the active scroll regions; a row scrolled out
					// of view has no element and reports empty bounds.
					UIElement rowUIElement = row.GetUIElement(row.Band.Layout.ActiveRowScrollRegion, row.Band.Layout.ActiveColScrollRegion, true);

					if (null == rowUIElement)
						return Rectangle.Empty;

					Control control = rowUIElement.Control;

					if (null == control)
						return Rectangle.Empty;

					// ClipRect is used so the reported bounds exclude any part of the row clipped
					// by its container.
					return control.RectangleToScreen(rowUIElement.ClipRect);
				}
			}

			/// <summary>
			/// Gets a string that describes the action that is performed by the accessible object.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					if (row.HasExpansionIndicator)
					{
						if (row.Expanded)
							return SR.GetString("DefaultAction_Collapse");
						
						return SR.GetString("DefaultAction_Expand");
					}
					else if (row.IsCard && row.IsCardStyleCompressed)
					{
						if (row.IsCardCompressed)
							return SR.GetString("DefaultAction_Expand");
						
						return SR.GetString("DefaultAction_Collapse");
					}
					else if (!row.IsDisabled)
					{
						// An active row with no active cell already has the effect of the default
						// action, so no action is offered for it.
						if (!row.IsActiveRow || row.Layout.ActiveCell != null)
							return SR.GetString("DefaultAction_Row");
					}

					return null;
				}
			}

			/// <summary>
			/// Gets a string that describes the visual appearance of the specified object.
			/// </summary>
			public override string Description
			{
				get
				{
					return null;
				}
			}

			/// <summary>
			/// Performs the default action associated with the accessible object.
			/// </summary>
			public override void DoDefaultAction()
			{
				if (row.HasExpansionIndicator)
				{
					row.Expanded = !row.Expanded;
				}
				else if (row.IsCard && row.IsCardStyleCompressed)
				{
					row.IsCardCompressed = !row.IsCardCompressed;
				}
				else if (!row.IsActiveRow || row.Layout.ActiveCell != null)
				{
					// do not allow default action for disabled rows
					if (!row.IsDisabled)
					{
						row.Layout.Grid.ActiveRow = row;

						// If we are setting the active row, we show the entire row. When doing this, 
						// we really want just the row selected, not a bunch of cells on the row.
						if (row.Layout.ActiveRow == row && row.Layout.ActiveCell != null && (row.Layout.Grid is UltraGrid))
							((UltraGrid)row.Layout.Grid).ActiveCell = null;
					}
				}
			}

			#region GetChild
			/// <summary>
			/// Returns the accessible child corresponding to the specified index.
			/// </summary>
			/// <param name="index">The zero-based index of the child accessible object.</param>
			/// <returns>An AccessibleObject that represents the accessible child corresponding to the specified index.</returns>
			public override AccessibleObject GetChild(int index)
			{
				UltraGridGroupByRow group = row as UltraGridGroupByRow;
				if (group != null)
				{
					// A collapsed group-by row exposes no children, in step with GetChildCount
					// returning 0 for it.
					if (!row.Expanded || index < 0 || index >= group.Rows.Count)
						return null;

					return group.Rows[index].AccessibilityObject;
				}
				else
				{
					HeadersCollection visibleHeaders;

					if (row.Band.UseRowLayoutResolved)
						visibleHeaders = row.Band.LayoutOrderedVisibleColumnHeaders;
					else
						visibleHeaders = row.Band.OrderedColumnHeaders;

					// Child indexes list the cells in header order first, then one child per child
					// band; e.g. with 4 headers and 2 child bands, index 5 is the second child
					// band.
					if (index >= 0 && index < visibleHeaders.Count)
					{
						UltraGridColumn column = visibleHeaders[index].Column;
						if (column != null)
							return row.Cells[column].AccessibilityObject;

						return null;
					}

					// The index is rebased past the cell children so it addresses the child bands
					// from 0.
					index -= visibleHeaders.Count;
					// Card view rows expose no child-band children; the conditions must stay in
					// step with GetChildCount so indexes and count agree.
					if (!this.row.band.CardView &&
						index >= 0 && row.Expanded && index < row.ChildBands.Count &&
						row.HasChildRowsInternal(IncludeRowTypes.SpecialRows))
						return row.childBands[index].Rows.RowsAccessibleObject;

					return null;
				}
			}

			/// <summary>
			/// Retrieves the number of children belonging to an accessible object.
			/// </summary>
			/// <returns>The number of children belonging to an accessible object.</returns>
			public override int GetChildCount()
			{
				int rowCount = 0;
				UltraGridGroupByRow group = row as UltraGridGroupByRow;
				if (group != null)
				{
					if (row.Expanded)
						rowCount = group.Rows.Count;
				}
				else
				{
					// The header collection must match the one GetChild uses, otherwise counted
					// children could not be fetched by index.
					if (row.Band.UseRowLayoutResolved)
						rowCount = row.Band.LayoutOrderedVisibleColumnHeaders.Count;
					else
						rowCount = row.Band.OrderedColumnHeaders.Count;

					if (!this.row.band.CardView && 
						row.Expanded && !this.row.band.CardView &&
						row.HasChildRowsInternal(IncludeRowTypes.SpecialRows))
						rowCount += row.ChildBands.Count;
				}
				return rowCount;
			}
			#endregion //GetChild

			/// <summary>
			/// Retrieves the object that has the keyboard focus.
			/// </summary>
			/// <returns>Always null.</returns>
			public override AccessibleObject GetFocused()
			{
				return null;
			}

			/// <summary>
			/// Returns the control to use for marshalling
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				return row.Layout.Grid;
			}

			/// <summary>
			/// Retrieves the currently selected child.
			/// </summary>
			/// <returns>Always null.</returns>
			public override AccessibleObject GetSelected()
			{
				return null;
			}

			/// <summary>
			/// Gets a description of what the object does or how the object is used.
			/// </summary>
			public override string Help
			{
				get
				{
					return null;
				}
			}

			/// <summary>
			/// Retrieves the child object at the specified screen coordinates.
			/// </summary>
			/// <param name="x">The horizontal screen coordinate.</param>
			/// <param name="y">The vertical screen coordinate.</param>
			/// <returns>An AccessibleObject that represents the child object at the given screen coordinates.</returns>
			public override AccessibleObject HitTest(int x, int y)
			{
				return base.HitTest (x, y);
			}

			/// <summary>
			/// Gets or sets a string representing the name of the object
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					// A name set explicitly through the setter overrides every computed name.
					if (name != null && name.Length > 0)
						return name;

					if (row.IsTemplateAddRow)
						return SR.GetString("AccessibleName_TemplateAddRow");

					if (row.IsAddRow)
						return SR.GetString("AccessibleName_AddRow");

					if (row.IsFilterRow)
						return SR.GetString("AccessibleName_FilterRow");

					string displayText = this.row.band.Header.Caption;

					if (displayText == null)
						displayText = string.Empty;

					name = SR.GetString("AccessibleName_Row");
					try
					{
						// The format receives the band caption and the row's 1-based position; if
						// the localized pattern is malformed the unformatted resource string is
						// used instead.
						name = string.Format(name, displayText, row.Index + 1).Trim();
					}
					catch (Exception)
					{
						name = SR.GetString("AccessibleName_Row");
					}

					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			/// <returns>An AccessibleObject object that represents the navigation.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				UltraGridRow navigateRow = null;
				switch (navdir)
				{
					case AccessibleNavigation.Up:
					{
						navigateRow = this.row.GetPrevVisibleRelative(false, true, false);
						break;
					}
					case AccessibleNavigation.Down:
					{
						navigateRow = this.row.GetNextVisibleRelative(false, true, false);
						break;
					}
					case AccessibleNavigation.Next:
					{
						navigateRow = this.row.GetNextVisibleRelative(false, true, false);
						break;
					}
					case AccessibleNavigation.Previous:
					{
						navigateRow = this.row.GetPrevVisibleRelative(false, true, false);
						break;
					}
					// For non-group-by rows the first or last visible column's cell is returned;
					// group-by rows, or rows with no visible column, defer to the base navigation.
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
					{
						// Allow navigation to cells from the row when FirstChild or LastChild
						// is passed in.
						if ( !( this.row is UltraGridGroupByRow ) )
						{
							UltraGridColumn navigateColumn =
								navdir == AccessibleNavigation.FirstChild 
								? this.row.Band.GetFirstVisibleCol( row.Layout.ActiveColScrollRegion, true )
								: this.row.Band.GetLastVisibleCol( row.Layout.ActiveColScrollRegion, true );

							if ( null != navigateColumn )
								return this.row.Cells[ navigateColumn ].AccessibilityObject;
						}

						return base.Navigate( navdir );
					}
				}

				return navigateRow != null ? navigateRow.AccessibilityObject : null;
			}

			/// <summary>
			/// Retrieves the parent accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					UltraGridChildBand childBand = row.ParentChildBand;
					// Rows with no parent child band are root rows, whose parent is the grid's
					// top-level rows collection.
					if (childBand == null)
						return row.Layout.Grid.Rows.RowsAccessibleObject;
					else
						return childBand.RowsCollectionAccessibilityObject;
				}
			}

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Row;
				}
			}

			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object.
			/// </summary>
			/// <param name="flags">One of the AccessibleSelection  values.</param>
			public override void Select(AccessibleSelection flags)
			{
				UltraGridRow selectRow = this.row;
				UltraGridBase grid = selectRow.Layout.Grid;
				ISelectionManager manager = grid as ISelectionManager;
				ISelectionStrategy selectionStrategy = manager != null ? manager.GetSelectionStrategy(selectRow) : null;

				if (manager == null || selectionStrategy == null)
					return;

				// Discontiguous extended selection is not treated as extended, so adding an item
				// replaces the selection rather than extending it.
				bool isExtended = selectionStrategy is SelectionStrategyExtended && !((SelectionStrategyExtended)selectionStrategy).IsDiscontiguousAllowed;
				if (grid is UltraGrid)
				{
					UltraGrid ultragrid = (UltraGrid)grid;

					// Add this to the selection collection.
					if (AccessibleSelection.ExtendSelection == (AccessibleSelection.ExtendSelection & flags) ||
						AccessibleSelection.AddSelection == (AccessibleSelection.AddSelection & flags))
					{
						if (selectRow.Selectable)
						{
							if (selectionStrategy.IsSingleSelect)
								ultragrid.InternalSelectItem(selectRow, true, true);
							else if ( manager.IsItemSelectableWithCurrentSelection( selectRow ) && !manager.IsMaxSelectedItemsExceeded( selectRow ) )
							{
								if (AccessibleSelection.ExtendSelection == (AccessibleSelection.ExtendSelection & flags))
									ultragrid.InternalSelectRange(selectRow, false, true);
								else
									ultragrid.InternalSelectItem(selectRow, isExtended, true);
							}
						}
					}
					
					// Make this the active row.
					if (AccessibleSelection.TakeFocus == (AccessibleSelection.TakeFocus & flags))
					{
						// Activation can be cancelled or refused, so the pivot for range selection
						// is set only if the row actually became active.
						selectRow.Activate();

						if (selectRow.IsActiveRow)
							manager.SetPivotItem(selectRow, false);
					}

					// Remove this from the selection.
					if (AccessibleSelection.RemoveSelection == (AccessibleSelection.RemoveSelection & flags))
					{
						// Removal runs after adding and focusing, so flags that combine add and
						// remove leave the row unselected.
						ultragrid.InternalSelectItem(selectRow, isExtended, false);
					}

					// Make this the only selected item.
					if ( AccessibleSelection.TakeSelection == ( AccessibleSelection.TakeSelection & flags ) )
					{
						if ( selectRow.Selectable )
							ultragrid.InternalSelectItem( selectRow, true, true );
					}
				}
				else if (grid is UltraDropDownBase)
				{
					// A drop-down has one selected row, so any add, extend, take or focus flag
					// simply makes this row the selected row.
					if (AccessibleSelection.AddSelection == (AccessibleSelection.AddSelection & flags) ||
						AccessibleSelection.TakeSelection == (AccessibleSelection.TakeSelection & flags) ||
						AccessibleSelection.ExtendSelection == (AccessibleSelection.ExtendSelection & flags) ||
						AccessibleSelection.TakeFocus == (AccessibleSelection.TakeFocus & flags))
					{
						((UltraDropDownBase)grid).SelectedRow = selectRow;
					}
					if (AccessibleSelection.RemoveSelection == (AccessibleSelection.RemoveSelection & flags))
					{
						((UltraDropDownBase)grid).SelectedRow = null;
					}
				}
			}

			#region State
			/// <summary>
			/// Gets a value indicating the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					// A hidden or disabled row reports only that single state; none of the other
					// flags are combined with it.
					if (row.HiddenResolved)
						return AccessibleStates.Invisible;

					if (row.ActivationResolvedInternal == Activation.Disabled)
						return AccessibleStates.Unavailable;

					AccessibleStates states = AccessibleStates.ReadOnly;
					if (row.Selectable)
						states |= AccessibleStates.Selectable;

					if (row.Selected)
						states |= AccessibleStates.Selected;

					if (row.IsActiveRow)
					{
						UltraGridCell activeCell = row.band.Layout.ActiveCell;
						// The row reports focus only while no cell is active, since an active cell
						// holds the focus instead.
						if (activeCell == null && this.row.band.Layout.Grid.Focused)
							states |= AccessibleStates.Focused;
					}

					if (row.HasExpansionIndicator)
					{
						if (row.Expanded)
							states |= AccessibleStates.Expanded;
						else
							states |= AccessibleStates.Collapsed;
					}

					if (row.IsCard && row.IsCardStyleCompressed)
					{
						if (row.IsCardCompressed)
							states |= AccessibleStates.Collapsed;
						else
							states |= AccessibleStates.Expanded;
					}

					return states;
				}
			}
			#endregion //State

			#region Value

			/// <summary>
			/// Gets the value of the object if it is the same regardless of locale
			/// </summary>
			public override string Value
			{
				get
				{
					string description = row.Description;

					if (description != null && description.Length > 0)
						return description;

					return null;
				}

				set
				{
					// do nothing
				}
			}
			#endregion //Value

			#region Row

			/// <summary>
			/// Gets the UltraGridRow object corresponding to the RowAccessibleObject object.
			/// </summary>
			public UltraGridRow Row
			{
				get
				{
					return row;
				}
			}
			#endregion //Row
		}
		#endregion UltraGridRowAccessibleObject

		#region UltraGridRowDataErrorInfo

		/// <summary>
		/// Provides error information for a UltraGridRow implementing the standard 
		///	IDataErrorInfo interface.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This class provides the standard IDataErrorInfo interface allowing you to set
		/// the error info for set columns, the row, or the entire grid.
		/// </p>
		/// </remarks>
		/// <seealso cref="UltraGridRow.DataErrorInfo"/>
		/// <seealso cref="UltraGridRow.DataErrorInfoResolved"/>
		/// <seealso cref="ResolvedUltraGridRowDataErrorInfo"/>
		public class UltraGridRowDataErrorInfo : SubObjectBase, IDataErrorInfo
		{
			#region Member Vars

			private UltraGridRow row;
			private string rowError = string.Empty;
			private Dictionary<UltraGridColumn, string> columnErrors;
			private int columnsCollectionVersion = 0;

			#endregion // Member Vars

			#region Constructors

			internal UltraGridRowDataErrorInfo(UltraGridRow row)
			{
				this.row = row;
			}

			#endregion // Constructors

			#region Properties

			#region Public Properties

			#region RowError

			/// <summary>
			/// Specifies a custom error description for a UltraGridRow.
			/// </summary>
			public string RowError
			{
				get
				{
					return this.rowError;
				}
				set
				{
					// Ordinal, case-sensitive comparison; setting the same text again raises no
					// change notification.
					if (string.Compare(this.rowError, value, false) == 0)
						return;

					this.rowError = value;

					this.NotifyPropChange(PropertyIds.DataErrorInfoRowError);
				}
			}

			#endregion // RowError

			#endregion // Public Properties

			#region Private Properties

			#region ColumnErrors

			private Dictionary<UltraGridColumn, string> ColumnErrors
			{
				get
				{
					if (this.columnErrors == null)
						this.columnErrors = new Dictionary<UltraGridColumn, string>();

					return this.columnErrors;
				}
			}

			#endregion // ColumnErrors

			#region HasErrors

			private bool HasErrors
			{
				get
				{
					if (string.IsNullOrEmpty(this.RowError) == false)
						return true;

					if (this.columnErrors == null || this.columnErrors.Count == 0)
						return false;

					// Stale keys for removed columns are pruned before checking, so an error on a
					// deleted column never counts.
					this.SynchronizeWithColumnsCollection();

					foreach (UltraGridColumn column in this.columnErrors.Keys)
					{
						string error = this.ColumnErrors[column];
						if (string.IsNullOrEmpty(error) == false)
							return true;
					}

					return false;
				}
			}

			#endregion // HasErrors

			#endregion // Private Properties

			#endregion // Properties

			#region Methods

			#region Private Methods

			#region SynchronizeWithColumnsCollection

			private void SynchronizeWithColumnsCollection()
			{
				// Errors are keyed by column instance, so removed columns would linger as stale
				// keys; the band's ColumnsVersion tells whether the cached key set may be out of
				// date.
				if (this.row.BandInternal.ColumnsVersion == this.columnsCollectionVersion)
					return;

				UltraGridBand band = this.row.BandInternal;

				// With nothing stored there is nothing to prune; only the version is recorded so
				// the next call returns early.
				if (null == this.columnErrors || 0 == this.columnErrors.Count)
				{
					this.columnsCollectionVersion = band.ColumnsVersion;
					return;
				}

				ColumnsCollection columns = band.Columns;

				// A band with no columns invalidates every stored key, so all column errors are
				// dropped at once.
				if (0 == columns.Count)
				{
					this.columnsCollectionVersion = band.ColumnsVersion;
					this.columnErrors.Clear();
					return;
				}

				// Keys are copied to an array first because removing from the dictionary while
				// enumerating its key collection would throw.
				UltraGridColumn[] keys = new UltraGridColumn[this.ColumnErrors.Keys.Count];
				this.ColumnErrors.Keys.CopyTo(keys, 0);

				foreach (UltraGridColumn column in keys)
				{
					if (!columns.Contains(column))
						this.columnErrors.Remove(column);
				}

				// The version is recorded only after pruning, so an exception during pruning
				// leaves the next call to retry.
				this.columnsCollectionVersion = band.ColumnsVersion;
			}

			#endregion // SynchronizeWithColumnsCollection

			#region VerifyColumnIsValid

			private void VerifyColumnIsValid(UltraGridColumn column)
			{
				if (!this.row.Band.Columns.Contains(column))
					throw new ArgumentException(SR.GetString("LE_DataErrorInfo_ColumnNotInBand", column.Key));
			}

			#endregion // VerifyColumnIsValid

			#endregion // Private Methods

			#region Public Methods

			#region ClearErrors

			/// <summary>
			/// Clears all column and row level errors
			/// </summary>
			public void ClearErrors( )
			{
				this.ResetRowError();
				// ClearErrors raises a notification for the row error only when it changed;
				// clearing the column dictionary raises none.
				this.ColumnErrors.Clear();
			}

			#endregion // ClearErrors

			#region GetColumnError

			/// <summary>
			/// Returns the error for a given column index
			/// </summary>
			/// <param name="columnIndex">The column index of the column to retrieve the error for.</param>
			/// <returns>The column error</returns>
			public string GetColumnError(int columnIndex)
			{
				UltraGridColumn column = this.row.Band.columns[columnIndex];
				return this.GetColumnError(column);
			}

			/// <summary>
			/// Returns the error for the column associated with the specified column key
			/// </summary>
			/// <param name="columnKey">The column key.</param>
			/// <returns>The cell error string.</returns>
			/// <exception cref="ArgumentException">Thrown if the key is not defined in the Columns collection</exception>
			public string GetColumnError(string columnKey)
			{
				this.SynchronizeWithColumnsCollection();

				UltraGridColumn column = this.row.Band.columns[columnKey];
				return this.GetColumnError(column);
			}

			/// <summary>
			/// Returns the error for a given column object instance.
			/// </summary>
			/// <param name="column">
			///		The UltraGridColumn object who's error text is being requested.
			/// </param>
			/// <returns>The column error</returns>
			public string GetColumnError(UltraGridColumn column)
			{
				this.SynchronizeWithColumnsCollection();

				// Throws ArgumentException for a column from another band, so errors cannot be
				// stored or read against foreign columns.
				this.VerifyColumnIsValid(column);

				string error;
				bool found = this.ColumnErrors.TryGetValue(column, out error);

				if (found)
					return error;

				return string.Empty;
			}

			#endregion // GetColumnError

			#region GetColumnsInError

			private UltraGridColumn[] GetColumnsInError()
			{
				List<UltraGridColumn> list = new List<UltraGridColumn>();

				this.SynchronizeWithColumnsCollection();

				// A null dictionary means no column error was ever set, so the scan over columns
				// is skipped and an empty array results.
				if (null != this.columnErrors)
				{
					foreach (UltraGridColumn column in this.row.Band.Columns)
					{
						// Chaptered columns are skipped.
						if (!column.IsChaptered)
						{
							string error = this.GetColumnError(column);
							if (string.IsNullOrEmpty(error) == false)
								list.Add(column);
						}
					}
				}

				return list.ToArray();
			}

			#endregion // GetColumnsInError

			#region ResetRowError

			/// <summary>
			/// Resets the error for this row
			/// </summary>
			public void ResetRowError()
			{
				this.RowError = string.Empty;
			}

			#endregion // ResetRowError

			#region SetColumnError

			/// <summary>
			/// Sets the error for a given column index.
			/// </summary>
			/// <param name="columnIndex">The column index of the column to set the error for.</param>
			/// <param name="error">The error string for the column.</param>
			public void SetColumnError(int columnIndex, string error)
			{
				UltraGridColumn column = row.Band.Columns[columnIndex];
				this.SetColumnError(column, error);
			}

			/// <summary>
			/// Sets the error for the column associated with the specified column key.  If a row
			///	does not contain a cell for the specified key, no value is set.
			/// </summary>
			/// <param name="columnKey">The column key.</param>
			/// <param name="error">
			///		The error string for an UltraGridColumn associated with the specified 
			///		<paramref name="columnKey"/>.
			/// </param>
			/// <exception cref="ArgumentException">Thrown if the key is not defined in the Columns collection</exception>
			public void SetColumnError(string columnKey, string error)
			{
				UltraGridColumn column = row.Band.columns[columnKey];
				this.SetColumnError(column, error);
			}

			/// <summary>
			/// Sets the error for a given column object instance.
			/// </summary>
			/// <param name="column">
			///		The UltraGridColumn object who's error is being set.
			/// </param>
			/// <param name="error">The error string for the column.</param>
			public void SetColumnError(UltraGridColumn column, string error)
			{
				this.SynchronizeWithColumnsCollection();

				this.VerifyColumnIsValid(column);

				// An empty or null error is stored as an entry rather than removed; readers treat
				// null and empty alike as no error.
				this.ColumnErrors[column] = error;

				this.NotifyPropChange(PropertyIds.DataErrorInfoColumnError);
			}

			#endregion // SetColumnError

			#endregion // Public Methods

			#endregion // Methods

			#region IDataErrorInfo Members

			string IDataErrorInfo.Error
			{
				get
				{
					return this.RowError;
				}
			}

			string IDataErrorInfo.this[string columnKey]
			{
				get
				{
					return GetColumnError(columnKey);
				}
			}

			#endregion
		}

		#endregion // UltraGridRowDataErrorInfo

		#region ResolvedUltraGridRowDataErrorInfo

		/// <summary>
		/// Provides error information for a UltraGridRow implementing the standard 
		///	IDataErrorInfo interface.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This class provides the standard IDataErrorInfo interface implementation that
		/// will also check the Value (or IListSource as the case may be) of the row to see
		/// if that returns any errors. The order that it checks is:
		/// </p>
		/// <ul>
		/// <li>
		///		The grid's UltraGridRow.DataErrorInfo object's values
		/// </li>
		/// <li>
		///		The underlying Value (or IListSource as the case may be) of the row that
		///		implements the IDataErrorInfo (via a DataRow or a custom object)
		/// </li>
		///	</ul>
		/// </remarks>
		/// <seealso cref="UltraGridRow.DataErrorInfo"/>
		/// <seealso cref="UltraGridRow.DataErrorInfoResolved"/>
		/// <seealso cref="UltraGridRowDataErrorInfo"/>
		public class ResolvedUltraGridRowDataErrorInfo : IDataErrorInfo
		{
			#region Member Variables

			private UltraGridRow row;

			#endregion // Member Variables

			#region Constructor
			
			internal ResolvedUltraGridRowDataErrorInfo(UltraGridRow row)
			{
				this.row = row;
			}

			#endregion // Constructor

			#region Properties

			#region Private Properties

			#region GridRowDataErrorInfo

			private IDataErrorInfo GridRowDataErrorInfo
			{
				get
				{
					// Checks HasDataErrorInfo instead of reading DataErrorInfo so that resolving
					// errors never allocates an error object for rows that never had one.
					if (!row.HasDataErrorInfo)
						return null;

					return this.row.DataErrorInfo;
				}
			}

			#endregion // GridRowDataErrorInfo

			#region ListObjectDataErrorInfo
			
			private IDataErrorInfo ListObjectDataErrorInfo
			{
				get
				{
					return this.row.ListObject as IDataErrorInfo;
				}
			}

			#endregion // ListObjectDataErrorInfo

			#endregion // Private Properties

			#region Public Properties

			#region HasErrors
			
			/// <summary>
			/// Returns true if there are any errors
			/// </summary>
			public bool HasErrors
			{
				get
				{
					if (string.IsNullOrEmpty(this.RowError) == false)
						return true;

					foreach (UltraGridColumn column in this.row.Band.Columns)
					{
						// Chaptered columns are skipped here as in GetColumnsInError so both agree
						// on what counts as an error.
						if (column.IsChaptered)
							continue;

						string error;

						// Goes through the resolving indexer so list-object errors count, not only
						// grid-set ones.
						error = ((IDataErrorInfo)this)[column.Key];
						if (!string.IsNullOrEmpty(error))
							return true;
					}

					return false;
				}
			}

			#endregion // HasErrors

			#region RowError
			
			/// <summary>
			/// Returns the row level error
			/// </summary>
			public string RowError
			{
				get
				{
					return ((IDataErrorInfo)this).Error;
				}
			}

			#endregion // RowError

			#endregion // Public Properties

			#endregion // Properties

			#region Methods

			#region GetColumnError

			/// <summary>
			/// Returns the error for a given column index
			/// </summary>
			/// <param name="columnIndex">The column index of the column to retrieve the error for.</param>
			/// <returns>The column error</returns>
			public string GetColumnError(int columnIndex)
			{
				UltraGridColumn column = this.row.Band.columns[columnIndex];
				return GetColumnError(column);
			}

			/// <summary>
			/// Returns the error for the column associated with the specified column key
			/// </summary>
			/// <param name="column">The column to retrieve the error for</param>
			/// <returns>The cell error string.</returns>
			/// <exception cref="ArgumentException">Thrown if the key is not defined in the Columns collection</exception>
			public string GetColumnError(UltraGridColumn column)
			{
				return GetColumnError(column.Key);
			}

			/// <summary>
			/// Returns the error for the column associated with the specified column key
			/// </summary>
			/// <param name="columnKey">The column key.</param>
			/// <returns>The cell error string.</returns>
			/// <exception cref="ArgumentException">Thrown if the key is not defined in the Columns collection</exception>
			public string GetColumnError(string columnKey)
			{
				return ((IDataErrorInfo)this)[columnKey];
			}

			#endregion // GetColumnError

			#region GetColumnsInError

			/// <summary>
			/// Returns an array of UltraGridColumn objects that have errors
			/// </summary>
			/// <returns>An array of UltraGridColumns</returns>
			public UltraGridColumn[] GetColumnsInError()
			{
				List<UltraGridColumn> list = new List<UltraGridColumn>();

				foreach (UltraGridColumn column in this.row.Band.Columns)
				{
					if (column.IsChaptered)
						continue;

					string error = ((IDataErrorInfo)this)[column.Key];
					if (!string.IsNullOrEmpty(error))
						list.Add(column);
				}

				return list.ToArray();
			}

			#endregion // GetColumnsInError

			#endregion // Methods

			#region IDataErrorInfo Members

			string IDataErrorInfo.Error
			{
				get
				{
					string value = null;

					IDataErrorInfo gridRowDataErrorInfo = this.GridRowDataErrorInfo;

					// The grid-level row error wins over the list object's error; an empty grid
					// error falls through, so the result may be null when neither source has one.
					if (null != gridRowDataErrorInfo)
						value = gridRowDataErrorInfo.Error;

					if (!string.IsNullOrEmpty(value))
						return value;

					IDataErrorInfo listObjectDataErrorInfo = this.ListObjectDataErrorInfo;

					if (null != listObjectDataErrorInfo)
						value = listObjectDataErrorInfo.Error;

					return value;
				}
			}

			string IDataErrorInfo.this[string columnKey]
			{
				get
				{
					string value = null;

					IDataErrorInfo gridRowDataErrorInfo = this.GridRowDataErrorInfo;

					// Grid-set errors take precedence: the list object is consulted only when the
					// grid's own error for the column is null or empty.
					if (null != gridRowDataErrorInfo)
						value = gridRowDataErrorInfo[columnKey];

					if (!string.IsNullOrEmpty(value))
						return value;

					IDataErrorInfo listObjectDataErrorInfo = this.ListObjectDataErrorInfo;

					if (null != listObjectDataErrorInfo)
					{
						// Columns are looked up through the row's Cells, so a key that is not in
						// the band surfaces from the cell lookup rather than from the list object,
						// and only bound columns are asked of the list object.
						UltraGridColumn column = this.row.Cells[columnKey].Column;

						// Unbound columns have no field in the list object, so only a bound
						// column's key is passed to its IDataErrorInfo indexer; an unbound column
						// falls back to the grid-level result, which may be null or empty.
						if (column.IsBound)
							value = listObjectDataErrorInfo[columnKey];
					}

					return value;
				}
			}

			#endregion
		}

		#endregion // ResolvedUltraGridRowDataErrorInfo
	}

	#endregion // UltraGridRow class

	#region UltraGridSpecialRowBase class

	/// <summary>
	/// Base class for special rows.
	/// </summary>
	public class UltraGridSpecialRowBase : UltraGridRow
	{
		/// <summary>
		/// Special rows constructor
		/// </summary>
		/// <param name="parentCollection">The collection that owns the row.</param>
		internal UltraGridSpecialRowBase( RowsCollection parentCollection )
			: base( parentCollection.Band, parentCollection )
		{
		}

		/// <summary>
		/// Gets the cell value for the specified column
		/// </summary>
		/// <param name="column">Column for which to get the value for.</param>
		/// <returns>Always null.</returns>
		public override object GetCellValue( UltraGridColumn column )
		{
			// Special rows hold no data, so every cell reads as null.
			return null;
		}

		internal override bool SetCellValue( UltraGridColumn column,
			object val, bool suppressErrorMessagePrompt, bool throwExceptionOnError )
		{
			// Writes are refused; false reports that no value was stored.
			return false;
		}

		/// <summary>
		/// Returns if auto preview on this row is applicable.
		/// </summary>
		public override int AutoPreviewHeight
		{
			get
			{
				return 0;
			}

		}

		/// <summary>
		/// Indicates if it is a data row.
		/// </summary>
		public override bool IsDataRow
		{
			get
			{
				return false;
			}
		}


		// Special rows don't fire InitializeRow.
		// 
		internal override void FireInitializeRow( )
		{
		}

		/// <summary>
		/// Saves any changes made to cells in the row back to the underlying data list.
		/// </summary>
		/// <returns>Always true since special rows have no underlying data to save.</returns>
		public override bool Update()
		{
			return true;
		}

		internal override bool IsSpecialRow
		{
			get
			{
				return true;
			}
		}

		internal override void InternalPositionToRow(System.Collections.Stack oldPositions)
		{
			// Positioning to a special row, simply position to the parent row.
			// 
			UltraGridRow parentRow = this.ParentRow;

			// A root-level special row has no parent row, and then no positioning takes place.
			if ( null != parentRow )
				parentRow.InternalPositionToRow( oldPositions );
		}

		// Special rows have no row scroll tip.
		// 
		internal override string RowScrollTip
		{
			get
			{
				return null;
			}
		}
	}

	#endregion // UltraGridSpecialRowBase class

	#region UltraGridPlaceholderRow class

	



	/// <summary>
	/// Placeholder rows are displayed as empty rows. 
	/// </summary>
	[ LocalizedDescription("LD_UltraGridPlaceholderRow") ]
	public class UltraGridPlaceholderRow : UltraGridSpecialRowBase
	{
		internal UltraGridPlaceholderRow( RowsCollection parentCollection ) : base( parentCollection )
		{
		}

		internal override Activation ActivationResolvedInternal
		{
			get
			{
				// Placeholder rows are always disabled, so they can never be activated and their
				// accessible state reports Unavailable.
				return Activation.Disabled;
			}
		}
 
		internal override bool IsUIElementCompatible( UIElement parent, UIElement elem )
		{
			return elem is PlaceholderRowUIElement;
		}

		internal override bool HasSameContext( UIElement parent, UIElement elem )
		{
			PlaceholderRowUIElement placeholderRowElem = elem as PlaceholderRowUIElement;

			// Another placeholder element belongs to this row only if it was created for this same
			// row instance.
			if ( null != placeholderRowElem )
				return this == placeholderRowElem.PlaceholderRow;

			return false;
		}

		internal override UIElement CreateRowUIElement( UIElement parent )
		{
			return new PlaceholderRowUIElement( parent, this );
		}

		internal override void InitializeUIElement( UIElement elem )
		{
			PlaceholderRowUIElement rowElem = (PlaceholderRowUIElement)elem;

			rowElem.Initialize( this );
		}

		/// <summary>
		/// Indicates whether this is a placeholder row.
		/// </summary>
		public override bool IsPlaceHolderRow
		{
			get
			{
				return true;
			}
		}

		internal override int  RowSpacingBeforeResolvedBase
		{
			get
			{
				return 0;
			}
		}

		internal override int  RowSpacingAfterResolvedBase
		{
			get
			{
				return 0;
			}
		}

		internal override bool HasSpecialRowSeparatorBefore { get { return false; } }
		internal override bool HasSpecialRowSeparatorAfter { get { return false; } }


		internal override int BaseHeight
		{
			get
			{
				// A placeholder row's base height is a single pixel.
				return 1;
			}
		}


		// Placeholder rows are never hidden.
		//
		/// <summary>
		/// Returns true if the row is hidden, false otherwise.
		/// </summary>
		public override bool HiddenResolved
		{ 
			get 
			{
				// A placeholder row is never hidden, regardless of any hidden setting.
				return false;
			}
		}
	}

	#endregion // UltraGridPlaceholderRow class
}
