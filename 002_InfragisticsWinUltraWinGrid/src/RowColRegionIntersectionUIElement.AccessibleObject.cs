using System;
using System.Linq;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	#region RowColRegionIntersectionUIElement

    /// <summary>
    /// A UIElement used as a child of <see cref="DataAreaUIElement"/>
    /// to represent the area where a <see cref="RowScrollRegion"/> and a <see cref="ColScrollRegion"/> intersect.
    /// The <see cref="DataAreaUIElement"/> creates a RowColRegionIntersectionUIElement for each unique intersection 
    /// between an active <see cref="RowScrollRegion"/> and an active <see cref="ColScrollRegion"/>.
    /// </summary>
    public partial class RowColRegionIntersectionUIElement : UIElement
    {
		#region RowColRegionAccessibleObject Class

		/// <summary>
		/// The AccessibleObject class provides information about a control's accessibility.
		/// </summary>
		public partial class RowColRegionAccessibleObject : UIElementAccessibleObject
		{
			#region HitTest

			/// <summary>
			/// Returns the child Accessible object that is located at the specified screen coordinates, 
			/// or null if no object can be found.
			/// </summary>
			/// <param name="x">The horizontal screen coordinate.</param>
			/// <param name="y">The vertical screen coordinate.</param>
			/// <returns>An <see cref="System.Windows.Forms.AccessibleObject"/> object or null if no object can be found.</returns>
			public override System.Windows.Forms.AccessibleObject HitTest(int x, int y)
			{	
				// Only the intersection of the active row and column scroll regions resolves hits
				// to rows, band headers, card labels or the card scrollbar. Any other
				// intersection, and any point those checks miss, falls back to the base hit test.
				UltraGridBase grid = this.Grid;

				// Without a grid there is nothing to search, so this element's own
				// AccessibleObject is returned rather than null.
				if (grid == null)
					return this.AccessibleObject;

				// x and y stay in screen coordinates because AccessibleObject.Bounds is reported
				// in screen coordinates. The header lookup below is the only place that converts
				// them to client coordinates.
				System.Drawing.Point controlLocation = new System.Drawing.Point(x, y);

				System.Drawing.Rectangle bounds = this.Bounds;

				// Check if the point is in our bounds
				//
				if (!bounds.Contains(controlLocation))
					return null;
    
				RowScrollRegion rrs = grid.DisplayLayout.ActiveRowScrollRegion;
				ColScrollRegion crs = grid.DisplayLayout.ActiveColScrollRegion;
					
				// Rows and headers are only searched when this intersection is the active one.
				// Otherwise the point drops through to the base hit test.
				if (this.rowColElement.RowScrollRegion == rrs && 
					this.rowColElement.ColScrollRegion == crs)
				{
					// Rows are tested before headers, and the first visible row whose accessible
					// bounds contain the point handles the hit.
					using (VisibleRowsCollection.VisibleRowEnumerator enumerator = rrs.VisibleRows.GetEnumerator())
					{
						while(enumerator.MoveNext())
						{
							VisibleRow visRow = enumerator.Current;

							System.Drawing.Rectangle bounds2 = visRow.Row.AccessibilityObject.Bounds;
					
							if (bounds2.Contains(controlLocation))
								return visRow.Row.AccessibilityObject.HitTest(x, y);
						}
					}

					#region Headers
					// Get the UIElement that is the hit portion of the grid, convert from screen
					// to client, this function REQUIRES window client coordinates
					//
					UIElement cardOrHeaderElement = this.UIElement.ElementFromPoint(grid.EditorContainerControl.PointToClient(new System.Drawing.Point(x, y)));

					// Band headers, then card label areas, then the card area are tried in that
					// order. The first ancestor type found decides the result.
					if (cardOrHeaderElement != null)
					{
						#region Band Header
						BandHeadersUIElement bandHeadersUIElement = cardOrHeaderElement.GetAncestor(typeof(BandHeadersUIElement)) as BandHeadersUIElement;
						if (bandHeadersUIElement != null)
						{
							System.Windows.Forms.AccessibleObject accObj = null;

							// GetContext is called with false, so only this element's own contexts
							// are searched for a row. A row found there uses that row's header
							// object; otherwise the band-level header object is used.
							UltraGridRow headerRow = bandHeadersUIElement.GetContext(typeof(UltraGridRow), false) as UltraGridRow;

							if (headerRow != null)
								accObj = headerRow.ColHeadersAccessibilityObject;
							else
								accObj = bandHeadersUIElement.Band.ColHeadersAccessibilityObject;

							if (accObj != null)
							{
								System.Drawing.Rectangle accObjBounds = accObj.Bounds;

								if (accObjBounds.Contains(controlLocation))
									return accObj.HitTest(x, y);
							}

							// Once a band header is hit, a point outside the header object's
							// bounds ends the search here and never reaches the card checks.
							return base.HitTest(x, y);
						}
						#endregion // Band Header

						#region Card Unexpanded Row Header
						CardLabelAreaUIElement cardLabelAreaUIElement = cardOrHeaderElement.GetAncestor(typeof(CardLabelAreaUIElement)) as CardLabelAreaUIElement;
						if (cardLabelAreaUIElement != null)
						{
							System.Windows.Forms.AccessibleObject accObj;

							// A card area whose rows have a parent row exposes its labels through
							// that parent row's child band. A card area without one falls back to
							// the column header objects.
							if (cardLabelAreaUIElement.CardAreaElement != null && 
								cardLabelAreaUIElement.CardAreaElement.Rows != null && 
								cardLabelAreaUIElement.CardAreaElement.Rows.ParentRow != null)
							{
								UltraGridRow parentRow = cardLabelAreaUIElement.CardAreaElement.Rows.ParentRow;

								accObj = parentRow.ChildBands[cardLabelAreaUIElement.Band].CardLabelsAccessibilityObject;
							}
							else
							{
								UltraGridRow headerRow = cardLabelAreaUIElement.GetContext(typeof(UltraGridRow), false) as UltraGridRow;
								if (headerRow != null)
									accObj = headerRow.ColHeadersAccessibilityObject;
								else
									accObj = cardLabelAreaUIElement.Band.ColHeadersAccessibilityObject;
							}

							if (accObj != null)
							{
								System.Drawing.Rectangle accObjBounds = accObj.Bounds;

								if (accObjBounds.Contains(controlLocation))
									return accObj.HitTest(x, y);
							}

							return base.HitTest(x, y);
						}
						#endregion // Card Unexpanded Row Header

						#region Card Scrollbar
						CardAreaUIElement cardAreaElement= cardOrHeaderElement.GetAncestor(typeof(CardAreaUIElement)) as CardAreaUIElement;
						if (cardAreaElement != null)
						{
							// A hit inside the card area goes to the scrollbar object only when it
							// also lies inside the scrollbar's bounds. Otherwise the base hit test
							// at the end decides.
							System.Windows.Forms.AccessibleObject accObj = cardAreaElement.Band.CardScrollbarAccessibilityObject;
							if (accObj != null)
							{
								// Return the CardScrollbarAccessibilityObject when the card area is hit
								//
								System.Drawing.Rectangle accObjBounds = accObj.Bounds;

								if (accObjBounds.Contains(controlLocation))
									return accObj.HitTest(x, y);
							}

						}
						#endregion // Card Scrollbar
					}
					#endregion // Headers
				}
				return base.HitTest (x, y);
			}

			#endregion HitTest

			#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			/// <returns>A new <see cref="System.Windows.Forms.AccessibleObject"/> object or null if there 
			/// is no object in the specified navigation direction.</returns>
			public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				// FirstChild and LastChild only yield children when this intersection is the
				// active one. Every other direction is handled by the base class.
				DataAreaUIElement dataArea = this.DataAreaElement;

				if (dataArea == null)
					return null;

				UltraGridBase grid = this.Grid;
				if (grid == null)
					return null;
	
				RowScrollRegion rrs = this.rowColElement.RowScrollRegion;
				ColScrollRegion crs = this.rowColElement.ColScrollRegion;


				// Check that the column, row scrolling regions are active 
				//

				switch (navdir)
				{
					#region FirstChild

					case System.Windows.Forms.AccessibleNavigation.FirstChild:
						if (grid.ActiveColScrollRegion == crs &&
							grid.ActiveRowScrollRegion == rrs)
						{
							// A template add-row at the top comes before the data rows. With no
							// rows, the first sorted band's card scrollbar is the only remaining
							// candidate.
							if (grid.Rows.TemplateRowLocationDefault == TemplateAddRowLocation.Top)
								return grid.Rows.TemplateAddRow.AccessibilityObject;

							if (grid.Rows.Count > 0)
								return grid.Rows[0].AccessibilityObject;

							if (grid.DisplayLayout.SortedBands[0].CardScrollbarAccessibilityObject != null)
								return grid.DisplayLayout.SortedBands[0].CardScrollbarAccessibilityObject;
						}

						break;

					#endregion FirstChild

					#region LastChild

					case System.Windows.Forms.AccessibleNavigation.LastChild:
						if (grid.ActiveColScrollRegion == crs &&
							grid.ActiveRowScrollRegion == rrs)
						{
							// LastChild does not mirror FirstChild: it checks the card scrollbar
							// first, then a bottom template add-row, then the last data row.
							if (grid.DisplayLayout.SortedBands[0].CardScrollbarAccessibilityObject != null)
								return grid.DisplayLayout.SortedBands[0].CardScrollbarAccessibilityObject;

							if (grid.Rows.TemplateRowLocationDefault == TemplateAddRowLocation.Bottom)
								return grid.Rows.TemplateAddRow.AccessibilityObject;

							if (grid.Rows.Count > 0)
								return grid.Rows[grid.Rows.Count - 1].AccessibilityObject;
						}
						
						break;
					#endregion LastChild

					#region Default
					default:
						return base.Navigate (navdir);
					#endregion Default
				}

				// Reached when the region is inactive or no candidate exists, which means there is
				// no child in that direction.
				return null;
			}

			#endregion Navigate

			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the 
			/// accessible object.
			/// </summary>
			/// <param name="flags">One of the AccessibleSelection values.</param>
			/// <remarks>
			/// If the AccessibleSelection.Take selection flag is passed, the accessible 
			/// object is selected, the other accessible objects that were selected are 
			/// deselected, and become focusable.
			/// </remarks>
			public override void Select(System.Windows.Forms.AccessibleSelection flags) 
			{
				// if the flag is focus, selection, extend selection or add selection
				if ((flags & (System.Windows.Forms.AccessibleSelection.TakeFocus |
					System.Windows.Forms.AccessibleSelection.TakeSelection |
					System.Windows.Forms.AccessibleSelection.ExtendSelection |
					System.Windows.Forms.AccessibleSelection.AddSelection)) != 0)
					// on focus
					this.DoDefaultAction();
			}

			#region State

			/// <summary>
			/// Gets the state of this accessible object.
			/// Not all combinations of values possible, and not all values supported by
			/// all containers.
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get 
				{
					// Only Selectable or Unavailable is ever reported. Focus and selection states
					// are never added here.
					if (this.rowColElement.Enabled)
						return System.Windows.Forms.AccessibleStates.Selectable;    
					else
						return System.Windows.Forms.AccessibleStates.Unavailable;
				}
			}

			#endregion State

			#region Grid

			/// <summary>
			/// Returns a valid grid object given the element. It goes and checks for the 
			/// parent UltraGridUIElement and retreives the grid object from that object.
			/// </summary>
			public UltraGridBase Grid
			{
				get
				{
					// This is null until the element sits under an UltraGridUIElement. HitTest and
					// Navigate treat that as having nothing to search.
					UltraGridUIElement element = this.rowColElement.GetAncestor(typeof(UltraGridUIElement)) as UltraGridUIElement;
					
					if (element != null)
						return element.Grid;

					return null;
				}
			}

			#endregion Grid

			#region DataAreaElement

			internal DataAreaUIElement DataAreaElement
			{
				get
				{
					return this.rowColElement.GetAncestor(typeof(DataAreaUIElement)) as DataAreaUIElement;
				}
			}

			#endregion DataAreaElement
        }

		#endregion RowColRegionAccessibleObject Class

		#region SelectionOverlayRegionInfo class

		/// <summary>
		/// Owns three GDI+ regions, so whoever creates it must dispose it. The regions handed out
		/// by the properties are invalid after Dispose. The cell and border regions start empty,
		/// and the clipping region is fixed to the rectangle passed in.
		/// </summary>
		private class SelectionOverlayRegionInfo : IDisposable
		{
			#region Member varaibles

			private System.Drawing.Region cellRegion;
			private System.Drawing.Region borderRegion;
			private System.Drawing.Region clippingRegion;

			#endregion // Member varaibles

			#region Constructor

			internal SelectionOverlayRegionInfo(System.Drawing.Rectangle clippingRect)
			{
				this.cellRegion = new System.Drawing.Region(System.Drawing.Rectangle.Empty);
				this.borderRegion = new System.Drawing.Region(System.Drawing.Rectangle.Empty);
				this.clippingRegion = new System.Drawing.Region(clippingRect);
			}

			#endregion // Constructor

			#region Properties

			public System.Drawing.Region CellRegion
			{
				get { return this.cellRegion; }
			}

			public System.Drawing.Region BorderRegion
			{
				get { return this.borderRegion; }
			}

			public System.Drawing.Region ClippingRegion
			{
				get { return this.clippingRegion; }
			}

			#endregion // Properties

			#region Dispose

			public void Dispose()
			{
				this.cellRegion.Dispose();
				this.borderRegion.Dispose();
				this.clippingRegion.Dispose();
			}

			#endregion // Dispose
		}

		#endregion // SelectionOverlayRegionInfo class
	}

	#endregion RowColRegionIntersectionUIElement
}
