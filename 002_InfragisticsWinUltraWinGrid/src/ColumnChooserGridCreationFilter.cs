using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Summary description for ColumnChooserGridCreationFilter.
	/// </summary>
	internal class ColumnChooserGridCreationFilter: IUIElementCreationFilter
	{
		/// <summary>
		/// Comments in the chooser grid's element tree are built in pairs:
		/// BeforeCreateChildElements stashes an element in one of the fields below and
		/// AfterCreateChildElements places it, so each Before call must run before its matching
		/// After call for the same parent.
		/// </summary>
		private UltraGridColumnChooser ultraGridColumnChooser;
		private GridHeaderElement extractedGridHeaderElem;
		private VisibleColumnGridHeaderElement visibleColumnGridHeaderElement;

		internal ColumnChooserGridCreationFilter( UltraGridColumnChooser ultraGridColumnChooser )			
		{
			this.ultraGridColumnChooser = ultraGridColumnChooser;
		}
		#region IUIElementCreationFilter members

		/// <summary>
		/// The BeforeCreateChildElements method is called before the child elements 
		/// of the parent element are created.
		/// </summary>
		/// <param name="parent"></param>
		public virtual bool BeforeCreateChildElements( UIElement parent )
		{
			// Resolving the chooser's initialization here, when the grid's root element builds its
			// children, makes the rows and their Value cells exist before any row element below is
			// created.
			if ((parent is UltraGridUIElement) && this.ultraGridColumnChooser != null)
			{
				this.ultraGridColumnChooser.VerifyInitialized();
			}

			RowCellAreaUIElement rowCellAreaUIElement;
			rowCellAreaUIElement = parent as RowCellAreaUIElement;
			if (rowCellAreaUIElement != null )
			{
				
				// Attempt to re-use an existing header elem
				//
				this.extractedGridHeaderElem = (GridHeaderElement)GridUtils.ExtractExistingElement(rowCellAreaUIElement.ChildElements, typeof(GridHeaderElement) , true );
			}
			else
			{
				CellUIElement parentCellElement = parent as CellUIElement;

				if (parentCellElement != null && parentCellElement.Column != null && parentCellElement.Column.Key == "Visible" )
				{
					// The Visible cell keeps its header element across rebuilds, and a new one is
					// built only when none was extracted.
					this.visibleColumnGridHeaderElement = GridUtils.ExtractExistingElement( parentCellElement.ChildElements, typeof(VisibleColumnGridHeaderElement), true ) as VisibleColumnGridHeaderElement;

					if (this.visibleColumnGridHeaderElement == null )
					{
						rowCellAreaUIElement = parentCellElement.GetAncestor( typeof( RowCellAreaUIElement ) ) as RowCellAreaUIElement;
						UltraGridRow row = rowCellAreaUIElement == null ? null : rowCellAreaUIElement.Row;
					
						// The Value cell usually wraps a column in a ColumnBandHolder. When it
						// does not, the Value column's own header is used, so a band row still
						// gets an element behind its checkbox.
						UltraGridColumnChooser.ColumnBandHolder columnBandHolder = (row != null && row.Cells.Exists( "Value" )) ? row.Cells[ "Value" ].Value as UltraGridColumnChooser.ColumnBandHolder : null;
						UltraGridColumn column = columnBandHolder == null ? null : columnBandHolder.Value as UltraGridColumn;

						if (column == null )
						{
							column = (row != null && row.Cells.Exists( "Value" )) ? rowCellAreaUIElement.Row.Cells[ "Value" ].Column : null;
						}

						if (column != null )
						{
							this.visibleColumnGridHeaderElement = new VisibleColumnGridHeaderElement( parentCellElement, column.Header );
						}
					}
				}
			}

			// Returning false lets the default child elements be created, and
			// AfterCreateChildElements then swaps in the header elements.
			return false;
		}

		/// <summary>
		/// Each reuse hands out the extracted element at most once and clears the field, so a
		/// second header in the same pass never receives the same instance.
		/// </summary>
		private GridHeaderElement CreateNewGridHeaderElement( UIElement parent, HeaderBase header )
		{
			GridHeaderElement headerElement = null;

            // See if we have an existing element
            //
            if (this.extractedGridHeaderElem != null  &&
                !this.extractedGridHeaderElem.Disposed &&
                parent == this.extractedGridHeaderElem.Parent  &&
                this.extractedGridHeaderElem.Header == header )
            {
                headerElement = this.extractedGridHeaderElem;
                this.extractedGridHeaderElem = null;
            }
            
            // We didnt, so create a new one
            //
            if ( headerElement == null )
            {
                headerElement = new GridHeaderElement( parent, header );
            }

            return headerElement;
		}

		/// <summary>
		/// The AfterCreateChildElements method is called after the child elements 
		/// of the parent element are created. This provide an opportunity to 
		/// perform postcreation manipulation of the element tree. 
		/// </summary>
		/// <param name="parent"></param>
		public virtual void AfterCreateChildElements( UIElement parent )
		{
			// A parent is either a row cell area or a cell, never both, so at most one of these
			// two variables is non-null.
			RowCellAreaUIElement rowCellAreaUIElement = parent as RowCellAreaUIElement;
			CellUIElement parentCellElement = rowCellAreaUIElement == null ? parent as CellUIElement : null;
			if ( rowCellAreaUIElement != null )
			{
				// Search through the children looking for a cell element with the value column.
				//
				for ( int i = rowCellAreaUIElement.ChildElements.Count - 1; i >= 0; i-- )
				{
					CellUIElement cellElem = rowCellAreaUIElement.ChildElements[i] as CellUIElement;

					if ( cellElem != null && cellElem.Column != null && "Value" == cellElem.Column.Key )
					{
						// we need to set aside the rectangle of the column that already exists, so we can
						// reuse it without having to recalculate
						//
						Rectangle rect = cellElem.Rect;

						// Remove the cell element, it gets replaced with our own element
						//
						rowCellAreaUIElement.ChildElements.RemoveAt( i );

						UIElement element = null;
						UltraGridRow row = rowCellAreaUIElement.Row;
						UltraGridCell valueCell = row.Cells[ "Value" ];
						UltraGridCell visibleCell = row.Cells.Exists( "Visible" ) ? row.Cells[ "Visible" ] : null;

						// The wrapped value is either a column, which gives an enabled-or-disabled
						// column header, or a band, which gives an always-disabled band header.
						// Any other value leaves the cell removed with nothing put in its place.
						object wrappedValue = UltraGridColumnChooser.ColumnBandHolder.GetWrappedValue( valueCell );
						UltraGridColumn column = wrappedValue as UltraGridColumn;
						if ( column != null )
						{							
							element = CreateNewGridHeaderElement( rowCellAreaUIElement, column.Header );
                            
							// Figure out the appropriate state for the element
							//
							element.Enabled = ( Activation.Disabled != valueCell.ActivationResolvedInternal );
						}
						else
						{
							UltraGridBand band = wrappedValue as UltraGridBand;
							if ( band != null )
							{
								element = CreateNewGridHeaderElement( rowCellAreaUIElement, band.Header);                                
								element.Enabled = false;
								
								// In the columns chooser, hide bands from underneath of the value column if
								// the visible row is hidden otherwise focus rect won't be drawn
								// 
								if ( visibleCell != null && visibleCell.InternalHidden )
								{
									rowCellAreaUIElement.ChildElements.Clear( );
									// After Clear, the band header covers the whole row area
									// rather than the old Value cell's rectangle.
									rect = rowCellAreaUIElement.Rect;
								}
							}
						}

						if ( element != null )
						{
							element.Rect = rect;

							rowCellAreaUIElement.ChildElements.Add( element );
						}
						return;
					}
				}
			}
			else if ( parentCellElement != null && this.visibleColumnGridHeaderElement != null )
			{					
				this.visibleColumnGridHeaderElement.Rect = parentCellElement.Rect;

				// Inserting at index 0 puts the background header first in z-order, so the cell's
				// checkbox, which is added after it, paints on top.
				parentCellElement.ChildElements.Insert( 0, this.visibleColumnGridHeaderElement );
				this.visibleColumnGridHeaderElement = null;
			}		
		}
		#endregion

		#region GridHeaderElement Classes

		/// <summary>
		/// This header element is drawn in place of a chooser row's Value cell and acts for the
		/// source grid's column or band header: double-click toggles visibility, and a press starts
		/// a drag or multi-row selection.
		/// </summary>
		internal class GridHeaderElement : HeaderUIElement
		{
			#region Private Members

			protected HeaderBase sourceGridHeader;

			#endregion

			#region Constructor/ Dispose

			internal GridHeaderElement( UIElement parent, HeaderBase sourceGridHeader ) : base( parent, sourceGridHeader )
			{
				this.sourceGridHeader = sourceGridHeader;						
			}

			#endregion // Constructor/Destructor

			#region InitAppearance

			// Overrode InitAppearance instead of ResolveUIElementAppearance so that
			// the elements can use the active look of the row.
			// 
			protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
			{
				// - get the header's appropriate appearance data
				//
				HeaderBase header = this.Header;
				if ( null != header )
				{
					#region Active row related code

					// Value is assumed to exist on every chooser row, because cell.Column is read
					// whenever the active-row branch runs.
					UltraGridRow row = (UltraGridRow)this.GetContext( typeof( UltraGridRow ), true );
					UltraGridCell cell = null != row ? row.Cells[ "Value" ] : null;
					
						// When the row is active, paint the header with the active look of the value cell.
						// 
						if ( null != header.Column && null != row && row.IsActiveRow && !IsMouseDownOverElem && Infragistics.Win.HeaderStyle.WindowsXPCommand != this.HeaderStyle )
						{
							AppearanceData activeAppData = new AppearanceData( );
							AppearancePropFlags tmpFlags =
								( AppearancePropFlags.BackColor 
								| AppearancePropFlags.BackColor2 );

							row.ResolveCellAppearance( cell.Column, ref activeAppData, ref tmpFlags, false, true, 
								ForceActive.None, false, false, false, false );

							AppearanceData.Merge( ref appData, ref activeAppData, ref flags );
						}
					#endregion // Active row related code

					// Set the text horizontal alignment to be center for column chooser header
					// elements.
					// 
					appData.TextHAlign = Infragistics.Win.HAlign.Center;
					// Clearing a flag marks that property as resolved, so base.InitAppearance does
					// not overwrite the center alignment or the bold.
					flags &= ~AppearancePropFlags.TextHAlign;
						
					if ( header is BandHeader )
					{
						// Show all band headers in bold.
						// 
						appData.FontData.Bold = DefaultableBoolean.True;
						flags &= ~AppearancePropFlags.FontBold;
					}
				}

				base.InitAppearance( ref appData, ref flags );
			}

			#endregion		// InitAppearance

			#region PositionChildElements

			protected override void PositionChildElements( )
			{
				HeaderBase header = this.Header;

				if ( null == header )
					return;

				// Subclasses that draw no caption or image skip child layout completely.
				if ( ! this.HasForeground )
					return;

				base.PositionChildElements( );

				Infragistics.Win.TextUIElementBase textElement = null;				
				Infragistics.Win.ImageUIElementBase imageElement = null;
					
				// Sift through the our child elements to determine which needs 
				// To be positioned. We cannot assume that the 'this.ChildElements[0]'
				// is the text element becasue we may have added other elements to the
				// tree in add row feature.
				//
				for ( int i = this.ChildElements.Count - 1; i >= 0; i-- )
				{
					UIElement element = this.ChildElements[i];
					
					// this should be the element that will paint the captions text.
					//
					TextUIElementBase textUIElementBase = element as TextUIElementBase;
					if ( textUIElementBase != null )
					{
						textElement = textUIElementBase;
						continue;
					}

					ImageUIElementBase imageUIElementBase = element as ImageUIElementBase;
					// if an image element exists then it will be painting an image
					//
					if ( imageUIElementBase != null )
					{
						imageElement = imageUIElementBase;
						continue;
					}

					// If neither the above was true then what we just found may have been
					// our add row element - we do not need to paint it in the add rows field set 
					// so we can eek some more performance out of the code by just 
					// removing the elements that we know will never need to be painted.
					//
					this.ChildElements.RemoveAt( i );
				}

				// Get the rect for our text child element
				//
				Rectangle textRect = this.RectInsideBorders;
				
				// Now that we have determined which element 
				// gives us the details as to how to structure our header
				//
				if (  textElement != null )
				{					
					// Setting the orientation to null clears any rotated-header orientation, so
					// the caption always draws horizontally in the chooser.
					textElement.TextOrientation = null;

					// Position the captions element
					//
					ColumnHeader column = this.Header as ColumnHeader;
					if ( column != null )
					{
						// Get an UltraGridHeader object from the context, this should be 
						// the source of our properties
						// 
						UltraGridColumn sourceGridColumn = column.Column;

						// If we dont have an object then we really cant position 
						// the elements very well.
						//
						if ( sourceGridColumn != null )
						{		
							// The caption is set to the column's chooser caption rather than to
							// the header caption.
							textElement.Text = sourceGridColumn.ColumnChooserCaptionResolved;
                        }
					}

					if ( imageElement != null )
					{
						Rectangle imageRect = imageElement.Rect;	
						if ( ! imageRect.IntersectsWith( textElement.Rect ) )						
						{
							// Place the text element beside the image element so the two
							// don't overlap.
							//
							Rectangle leftRect = imageRect;
							Rectangle rightRect = textElement.Rect;
                												
							// If the text is to the right of the image, let it take the
							// space between the image and the right edge.
							//
							if ( rightRect.X > leftRect.X )
							{
								// Example: with the image at X 2 and width 16, and textRect.Right
								// at 100, the text becomes X 18 and width 82.
								rightRect.X = leftRect.Right;
                                rightRect.Width = textRect.Right - rightRect.X;
							}
							else
							{
								// When the text lies left of the image, it is clipped so it ends
								// where the image starts.
								rightRect.Width = leftRect.X - rightRect.X;
							}

							// Now that we have build our shrunken text rect. 
							//
							textElement.Rect = rightRect;
							return;
						}
					}

					// set the bounding rect of the caption to that of our headers
					//
					textElement.Rect = textRect;
				}							
			}

			#endregion PositionChildElements

			#region IsMouseDownOverElem
			
			private bool IsMouseDownOverElem
			{
				get
				{
					return this.HasCapture;
				}
			}

			#endregion IsMouseDownOverElem

			#region OnMouseDown
			
			protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
			{
				UltraGridRow row = (UltraGridRow)this.GetContext( typeof(UltraGridRow), true );

				// The chooser row is activated on press, so the active-row look and keyboard focus
				// follow the header that was clicked.
				if ( row != null )
					row.Activate();

				// Clear the selected columns of the grid bound to the column chooser gird.
				//
				UltraGrid grid = this.Header != null ? this.Header.Band.Layout.Grid as UltraGrid : null;

				if ( grid != null )
				{
					grid.ClearSelectedColumns();
				}

				// If the grid is allowed for multi selection then don't let the base element
				// process the mouse down and perform the column sorting. 
				// We dont want the look of the column header to change for multi-selection, it obscures the
				// checkbox in the cell even when selected
				//
				ColumnChooserGrid columnChooserGrid = Control as ColumnChooserGrid;
				bool multiSelectEnabled = columnChooserGrid != null && columnChooserGrid.MultiSelect;
				if ( ! multiSelectEnabled )
				{
					// A disabled header swallows the press by returning true without base
					// handling, so it cannot sort or drag.
					return base.Enabled ? base.OnMouseDown(e, adjustableArea, ref captureMouseForElement) : true;
				}
				// When multi-select is on, the base press is skipped. Returning false lets the
				// grid's row selection handle the click.
				return false;
			}

			#endregion OnMouseDown

			#region OnMouseUp

			// Overrode OnMouseUp so we can dirty the row's element when the mouse button is released.
			// 
			protected override bool OnMouseUp( MouseEventArgs e )
			{
				// sortClickPending is reset before base.OnMouseUp runs, so releasing the button
				// over a chooser header never sorts.
				this.sortClickPending = false;

				bool result = base.OnMouseUp( e );

				UltraGridRow row = (UltraGridRow)this.GetContext( typeof(UltraGridRow), true );
				if ( null != row && row.IsActiveRow && ! row.Layout.Disposed )
					row.Layout.DirtyGridElement( );

				return result;
			}

			#endregion // OnMouseUp

			#region OnDoubleClick

			protected override void OnDoubleClick(bool adjustableArea)
			{
				if ( sourceGridHeader is ColumnHeader )
				{	
					//
					// Toggle the visibility of the column.
					//
					UltraGridColumn column = sourceGridHeader.Column;

					if ( null != column && this.Enabled )
					{
						// The value passed is the current visible state (not Hidden), so the call
						// flips the column to the opposite state.
						bool visible = ! column.Hidden;

						column.Layout.Grid.ColumnChooser_SetHidden( column, visible );
					}
				}
				else if ( sourceGridHeader is BandHeader )
				{
					bool applyChange = false;

					// Show or Hide a band based on the state of the bands 'visible' column cell element.
					// Get the cell element of the 'visible' cell in the row.
					//
					RowCellAreaUIElement rowCellAreaUIElement = (RowCellAreaUIElement)this.GetAncestor( typeof(RowCellAreaUIElement) );
					if ( null != rowCellAreaUIElement && null != rowCellAreaUIElement.Row && rowCellAreaUIElement.Row.Cells.Exists( "Visible" ) )
					{
						CellUIElementBase cellUIElement = (CellUIElementBase)rowCellAreaUIElement.GetDescendant( typeof(CellUIElementBase), rowCellAreaUIElement.Row.Cells[ "Visible" ] );

						// Only apply the change if the cell element is enabled and hosts an editor element.
						//						
						applyChange = cellUIElement != null && cellUIElement.Enabled && null != cellUIElement.FindEmbeddableUIElement( );
					}
						
					UltraGridBand band = sourceGridHeader.Band;
					if ( applyChange && null != band )
					{
						band.Layout.Grid.ColumnChooser_SetHidden( band, !band.Hidden );
					}
				}
			}

			#endregion OnDoubleClick

			#region Adjustable
			
			public override bool Adjustable
			{
				get
				{
					return false;
				}
			}

			#endregion Adjustable

			#region IsColumnChooserHeader
			
			internal override bool IsColumnChooserHeader
			{
				get
				{
					return true;
				}
			}

			#endregion IsColumnChooserHeader

			#region IsMultiSelectColumnChooserHeader

			internal override bool IsMultiSelectColumnChooserHeader
			{
				get
				{
					ColumnChooserGrid grid = this.Control as ColumnChooserGrid;
					return grid != null ? grid.MultiSelect : false;
				}
			}

			#endregion // IsMultiSelectColumnChooserHeader

			#region HeaderState

			protected override UIElementButtonState HeaderState
			{
				get
				{
					// If the element is disabled, the state should be disabled and not normal.
					// 
					return this.Enabled ? base.HeaderState : UIElementButtonState.Disabled;
				}
			}

			#endregion HeaderState

			#region HasForeground

			protected virtual bool HasForeground
			{
				get
				{
					return true;
				}
			}

			#endregion HasForeground
			
			#region BorderSides
			/// <summary>
			/// Returns the sides of the element that have borders. Elements that override
			/// the BorderThickness and Borderstyle properies from the base UIElemet can
			/// uses this method to determine which sides from the properties they should
			/// apply to.
			/// </summary>
			public override Border3DSide BorderSides
			{
				get
				{
                    Border3DSide sides = base.BorderSides;

                    // The left border is dropped, which leaves only the remaining sides drawn for
                    // the chooser header.
                    sides &= ~Border3DSide.Left;

                    return sides;
				}
			}

			#endregion BorderSides							
								
			#region InternalHeaderState

			internal UIElementButtonState InternalHeaderState
			{
				get
				{
					return this.HeaderState;
				}
			}

			#endregion InternalHeaderState                        
		
			#region IsUiaElement
			/// <summary>
			/// Indicates if this element should be included in the automation tree.
			/// </summary>
			public override bool IsUiaElement
			{
				// Since we can't tell when these objects are about to be canceled, 
				// we'll never know when to remove the UIA Element. If these appeared 
				// in the tree, then they would be "dirty" whenever we wanted to return
				// the GetBoundingRectangle() of their parent. Therefore they are
				// invisible to UIA.
				//
				get { return false; }
			}

			#endregion IsUiaElement

			#region SelectableItem
			// Included for multi selection since we are dealing with row stuff.
			// 
			/// <summary>
			/// Returns the ISelectableItem instance that's associated with the element or null (Nothing in VB).
			/// </summary>
			public override ISelectableItem SelectableItem
			{
				get
				{
					ColumnChooserGrid g = this.Control as ColumnChooserGrid;
					if ( null != g && g.MultiSelect )
					{
						// In multi-select mode the row becomes the selectable item, so clicking a
						// header selects chooser rows instead of source columns.
						UltraGridRow row = this.GetContext( typeof( UltraGridRow ) ) as UltraGridRow;
						if ( null != row )
							return row;
					}

					return base.SelectableItem;
				}
			}
			#endregion // SelectableItem

            /// <summary>
            /// This is called when starting a drag operation. We need to hang on to the mouse and forward messages as we go.
            /// This is called by a column chooser, because it detects the drag operation because we don't have our own dropdown to do it.
            /// </summary>
            /// <param name="clientPos">the current position (in client coordinates)</param>
            internal void DoDragMove(Point clientPos)
            {
                // A drag started by the chooser grid is moved forward by sending a synthetic
                // left-button move to this element's own handler.
                MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, 0, clientPos.X, clientPos.Y, 0);
                OnMouseMove( args );
            }

            /// <summary>
            /// Prevents the EndDragHelper code from clearing the item selection state which would cancel any multi-row selection.
            /// This is called by a column chooser, because it detects the drag operation because we don't have our own dropdown to do it.
            /// </summary>
            internal void StartDragging()
            {
                this.startDragging = true;
            }

            internal override bool EndDragHelper(bool canceled)
			{
				bool ret = base.EndDragHelper( canceled );

				// Deselect any selected headers when the drag ends for the multi selection case.
				// 
				ColumnChooserGrid grid = this.Control as ColumnChooserGrid;
				// When this element is not inside a chooser grid, it is treated as multi-select,
				// and the source grid's selected columns are cleared.
				if ( null == grid || grid.MultiSelect )
				{
					UltraGrid sourceGrid = sourceGridHeader.Band.Layout.Grid as UltraGrid;
					if ( null != sourceGrid && null != sourceGrid.Selected.Columns )
						sourceGrid.Selected.Columns.Clear( );
				}

				return ret;
			}

			#region CanEnterEditMode

			// Overrode CanEnterEditMode since the column chooser headers are not in edit mode.
			// 
			protected override bool CanEnterEditMode
			{
				get
				{
					return false;
				}
			}

			#endregion // CanEnterEditMode
		}

		/// <summary>
		/// This header element is placed behind the Visible checkbox cell. It draws no caption and
		/// takes its appearance from the row's Value header, so the whole row looks like one
		/// header.
		/// </summary>
		internal class VisibleColumnGridHeaderElement: GridHeaderElement
		{
			internal VisibleColumnGridHeaderElement( CellUIElement parent, HeaderBase sourceGridHeader ) 
				: 
				base( parent, sourceGridHeader )				
			{
			}

			#region HasForeground

			protected override bool HasForeground
			{
				get
				{
					return false;
				}
			}

			#endregion HasForeground

			#region InitAppearance

			protected override void InitAppearance( ref Infragistics.Win.AppearanceData appData, ref AppearancePropFlags flags )
			{
				// Use the appearance of the value column header element in the same row.
				// 
				ColumnChooserGridCreationFilter.GridHeaderElement element = this.ValueColumnElement;
				if ( null != element )
					element.InternalInitAppearance( ref appData, ref flags );
			}

			private GridHeaderElement ValueColumnElement
			{
				get
				{
					GridHeaderElement element = null;

					RowCellAreaUIElement parentElement = this.GetAncestor( typeof( RowCellAreaUIElement ) ) as RowCellAreaUIElement;
					if ( null != parentElement )
					{
						// The Value header element is searched for among the row's direct
						// children, since AfterCreateChildElements adds it there.
						for ( int i = parentElement.ChildElements.Count - 1; i >= 0; i-- )
						{
							element = parentElement.ChildElements[i] as GridHeaderElement;
							if ( null != element )
								return element;
						}
					}

					return null;
				}
			}

			#endregion // InitAppearance

			#region HeaderState

			protected override UIElementButtonState HeaderState
			{
				get
				{
					return UIElementButtonState.Normal;
				}
			}

			#endregion // HeaderState


            /// <summary>
            /// Returns an object of a specific type assigned to the element or
            /// one of its parent elements. If none of the elements in the parent chain
            /// are of the specified type nulll is returned.
            /// </summary>
            /// <param name="type">Type of object context requested.</param>
            /// <param name="checkParentElementContexts">If <b>true</b> the parent chain is checked for a
            /// context of the request type otherwise only the context array for this specific element
            /// is checked.</param>
            /// <returns>The object of the request type or null.</returns>
            public override object GetContext( System.Type type, bool checkParentElementContexts )
            {
                // We do not have a valid UltraGridColumn in our context list.  But we load a UltraGridRow into it.
                // We need to fail the attempt to get a UltraGridColumn row so our drawing code us not tricked into trying
                // to draw it as a selected cell
                //
                if ( type == typeof( UltraGridColumn ) )
					return null;

				return base.GetContext( type, checkParentElementContexts );
            }

        }

        #endregion GridHeaderElement Classes
    }
}
