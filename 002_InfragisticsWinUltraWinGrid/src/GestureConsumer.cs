#region Using directives

using System;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Touch;
using System.Collections.Generic;

#endregion Using directives

namespace Infragistics.Win.UltraWinGrid
{
    #region GestureConsumer

    /// <summary>
    /// Translates touch input for the grid and combo: gesture distances into scroll units, hit
    /// points into scrollable regions, and gesture ids into grid or combo event ids.
    /// </summary>
    internal static class GestureConsumer
    {
        public static int ConvertItemsToScrollUnits(
            UIElement containerElement,
            Orientation orientation,
            int items)
        {
            if (containerElement == null)
                return items;

            // Each scroll unit stands for four items, so with integer division 10 items give 2
            // units and 3 items give 0.
            int rowsPerItem = 4;

            return items / rowsPerItem;
        }

        public static int ConvertPixelsToScrollUnits(
            UltraGridLayout layout,
            UIElement containerElement,
            Orientation orientation,
            int pixels)
        {
            // Without a container there is no row size to divide by, so the pixel count is
            // returned unchanged.
            if (containerElement == null)
                return pixels;

            int pixelsPerRow = 1;

            CardAreaUIElement cardArea = containerElement as CardAreaUIElement;
            if (cardArea != null)
            {
                switch (orientation)
                {
                    case Orientation.Horizontal:
                        // The card width sets the step: cards 200 pixels wide give 50 pixels per
                        // unit, so 120 pixels scroll 2 units. Max keeps the divisor at least 1 for
                        // cards under 4 pixels wide.
                        UltraGridBand band = containerElement.GetContext(typeof(UltraGridBand)) as UltraGridBand;
                        int cardWidthResolved = band.CardWidthResolved;
                        pixelsPerRow = Math.Max(cardWidthResolved / 4, 1);
                        return pixels / pixelsPerRow;

                    case Orientation.Vertical:
                        // Vertical panning over a card area divides the pixel count by 2, so 15
                        // pixels give 7 units.
                        return pixels / 2;
                }
            }

            if (orientation == Orientation.Horizontal)
            {
                // Horizontal panning outside card areas uses a fixed 30 pixels per unit, so 95
                // pixels give 3 units.
                pixelsPerRow = Math.Max(30, 1);
                return pixels / pixelsPerRow;
            }

            int rowHeight = layout.BandZero.RowHeightResolved;
            // A row height of zero would cause a division by zero, so it is kept at least 1; with
            // 20-pixel rows, 65 pixels give 3 rows.
            rowHeight = Math.Max(rowHeight, 1);
            return pixels / rowHeight;
        }

        public static GestureInfo GetGestureInfo(UltraGridLayout layout, Point clientPos)
        {
            GestureInfo gestureInfo = null;

            // A layout with no element yet gives no hit element, so the loop is skipped and the
            // result has no container and no scroll info.
            UIElement element = layout.UIElement == null ? null : layout.UIElement.ElementFromPoint(clientPos);
            GestureModes allowedGestures = GestureModes.Pan | GestureModes.Rotate | GestureModes.Pressandhold | GestureModes.PressandTap | GestureModes.TwoFingerTap;
            UIElement hostContainerElement = null;
            CardAreaUIElement cardArea = null;

            while (element != null)
            {
                // Walks up from the hit element; the first element that refuses gestures turns off
                // every gesture, even when a scrollable ancestor lies above it.
                if (false == GestureInfo.CanStartGesture(element))
                {
                    // If the element doesn't allow gestures then exit out and explicity
                    // prevent the gestures.
                    allowedGestures = GestureModes.None;
                    break;
                }
                else if (null != (cardArea = element as CardAreaUIElement))
                {
                    // The CardAreaUIElement defines the region that supports scrolling
                    // so use it as the containing elements.
                    hostContainerElement = cardArea;
                    break;
                }
                else if (null != (hostContainerElement = element as RowColRegionIntersectionUIElement))
                {
                    // The RowColRegionIntersectionUIElement defines the scrolling region
                    // so use it as the containing element.
                    break;
                }

                element = element.Parent;
            }

            ScrollBarInfo horizontalScrollInfo = null;
            ScrollBarInfo verticalScrollInfo = null;

            if (null != cardArea)
            {
                // The CardAreaUIElement provides a scrolling info for vertical and horizontal
                // so we'll provide the scollbar info for constructing the GestureInfo object.
                horizontalScrollInfo = cardArea.HScrollBarInfo;
                verticalScrollInfo = cardArea.VScrollBarInfo;
            }
            else if ( hostContainerElement is RowColRegionIntersectionUIElement )
            {
                // The RowColRegionIntersectionUIElement exposes both horizontal and
                // vertical scroll info through its scroll regions so we'll capture those.
                RowScrollRegion rsr = hostContainerElement.GetContext(typeof(RowScrollRegion)) as RowScrollRegion;
                ColScrollRegion csr = hostContainerElement.GetContext(typeof(ColScrollRegion)) as ColScrollRegion;
                horizontalScrollInfo = csr == null ? null : csr.ScrollBarInfo;
                verticalScrollInfo = rsr == null ? null : rsr.ScrollBarInfo;
            }

            // Validate the scollbar info
            if (horizontalScrollInfo != null && !horizontalScrollInfo.EnabledResolved)
                horizontalScrollInfo = null;

            if (verticalScrollInfo != null && !verticalScrollInfo.EnabledResolved)
                verticalScrollInfo = null;

            // Construct the object to return
            gestureInfo = new GestureInfo(horizontalScrollInfo, verticalScrollInfo, allowedGestures, hostContainerElement);

            return gestureInfo;
        }

        public static bool StartDragSelection(Selected selected,
            UIElement containerElement,
            Keys modifierKeys,
            out IEnumerable<Infragistics.Shared.ISelectableItem> initialSelection,
            out Type selectableItemType)
        {
            selectableItemType = typeof(UltraGridRow);
            initialSelection = null;

            if ( selected == null )
                return false;

            // Ctrl adds to the existing selection; without it, the selection is cleared and the
            // drag starts empty.
            bool isCtrlDown = (modifierKeys & Keys.Control) == Keys.Control;

            List<ISelectableItem> selection = new List<ISelectableItem>();
            initialSelection = selection;
            SelectedRowsCollection selectedRows = selected.Rows;

            // Pre-fill up the selection list with the current selected rows
            // in the case of mult-selection.
            if (!isCtrlDown)
                selected.ClearAllSelected();
            else if(selectedRows.Count > 0)
            {
                foreach (UltraGridRow row in selectedRows)
                    selection.Add(row);
            }

            return true;
        }

        public static bool SupportsGestures(UltraGridBase grid)
        {
            return grid.Enabled;
        }

        public static bool SupportsPressAndHold(UltraGridBase grid, UltraGridCell activeCell, Point clientPos)
        {
            if( activeCell != null && activeCell.IsInEditMode )
                return false;

            // Press-and-hold is refused while some other control's drop-down is open, so the
            // gesture does not act on the grid under it.
            Control currentDropDown = DropDownManager.GetCurrentDropDownControl(grid);

			if (currentDropDown != null && currentDropDown != grid)
               return false;

            return true;
        }

        public static SupportedPanningActions GetSupportedPanningActions(UIElement containerElement, Point clientPos)
        {
            SupportedPanningActions supportedPanningActions = SupportedPanningActions.None;

            if (containerElement == null)
                return supportedPanningActions;

            CardAreaUIElement cardArea = containerElement as CardAreaUIElement;
            if (cardArea != null)
            {
                // CardArea uses a ColumnScrollbar to allow scrolling horizontally. 
                // It doesn't use the RowScrollbar because it scrolls by cards.
                if (cardArea.hScrollBarInfo != null && cardArea.hScrollBarInfo.EnabledResolved)
                    supportedPanningActions |= SupportedPanningActions.Horizontal;
            }
            else
            {
                ColScrollRegion horizontalScrollableRegion = containerElement == null ? null : containerElement.GetContext(typeof(ColScrollRegion)) as ColScrollRegion;
                RowScrollRegion verticalScrollableRegion = containerElement == null ? null : containerElement.GetContext(typeof(RowScrollRegion)) as RowScrollRegion;
    
                if (horizontalScrollableRegion != null && horizontalScrollableRegion.ScrollBarInfo.EnabledResolved)
                    supportedPanningActions |= SupportedPanningActions.Horizontal;

                if (verticalScrollableRegion != null && verticalScrollableRegion.ScrollBarInfo.EnabledResolved)
                    supportedPanningActions |= SupportedPanningActions.Vertical;
            }
            // Linear inertia is always added once a container is present, even when neither axis
            // can scroll.
            supportedPanningActions |= SupportedPanningActions.LinearInertia;

            return supportedPanningActions;
        }

        public static bool PerformDefaultAction(Infragistics.Win.Touch.GestureEventArgs eventArgs)
        {

			// Since we are not invoking the default action we cannot return true otherwise
			// the gesture provider will assume we performed the work.
			// 
            return false;
        }

        public static void StartGesture(UltraGridBase grid, Control dropDownControl, UltraGridCell activeCell, Gesture gesture)
        {
            // End edit mode whenever we scroll
            grid.DisplayLayout.ExitEditModeHelper(true, true);

            // Close the dropdown of any other control when a gesture starts.
            Control currentDropDown = DropDownManager.GetCurrentDropDownControl(grid);
            // A drop-down owned by the grid or by the control passed in stays open; only some
            // other control's drop-down is closed.
            if (currentDropDown != null && currentDropDown != grid && currentDropDown != dropDownControl)
            {
                // We're not in a dropdown so just close the other one.
                DropDownManager.CloseDropDown(grid);
            }
        }

        internal static Enum ConvertGestureEventId(Enum value, Type destinationType)
        {
            // Convert the value into the destinationtype if we can. This is necessary because
            // we provide a gestures enumeration which isn't the same value as the enumeration
            // of the grid, so when we get the value from the gestures consumer we must attempt
            // to match the appropriate value in the grid. Since they both define the same value
            // names, we'll try that.
            if (value != null
                && destinationType.IsEnum
                && Enum.IsDefined(destinationType, value.ToString()))
            {
                string name = value.ToString();
                
                Enum converted = (Enum)Enum.Parse(destinationType, name);

                return converted;
            }

            return value;
        }

        internal static GridEventIds ToGridEventId(Infragistics.Win.Touch.GestureEventIds gestureEventId)
        {
            // Gesture ids with no case below fall back to MouseEnterElement.
            GridEventIds id = GridEventIds.MouseEnterElement;

            switch (gestureEventId)
            {
                case Infragistics.Win.Touch.GestureEventIds.QueryStatus:
                    id = GridEventIds.GestureQueryStatus;
                    break;
                case Infragistics.Win.Touch.GestureEventIds.GestureStarting:
                    id = GridEventIds.GestureStarting;
                    break;
                case Infragistics.Win.Touch.GestureEventIds.Pan:
                    id = GridEventIds.PanGesture;
                    break;
                case Infragistics.Win.Touch.GestureEventIds.Zoom:
                    id = GridEventIds.ZoomGesture;
                    break;
                case Infragistics.Win.Touch.GestureEventIds.Rotate:
                    id = GridEventIds.RotateGesture;
                    break;
                case Infragistics.Win.Touch.GestureEventIds.PressAndTap:
                    id = GridEventIds.PressAndTapGesture;
                    break;
                case Infragistics.Win.Touch.GestureEventIds.TwoFingerTap:
                    id = GridEventIds.TwoFingerTapGesture;
                    break;
                case Infragistics.Win.Touch.GestureEventIds.PressAndHold:
                    id = GridEventIds.PressAndHoldGesture;
                    break;
                case Infragistics.Win.Touch.GestureEventIds.GestureCompleted:
                    id = GridEventIds.GestureCompleted;
                    break;
            }

            return id;
		}

		internal static ComboEventIds ToComboEventId(Infragistics.Win.Touch.GestureEventIds gestureEventId)
		{
			// Gesture ids with no case below fall back to MouseEnterElement, the same way as in
			// the grid mapping.
			ComboEventIds id = ComboEventIds.MouseEnterElement;

			switch (gestureEventId)
			{
				case Infragistics.Win.Touch.GestureEventIds.QueryStatus:
					id = ComboEventIds.GestureQueryStatus;
					break;
				case Infragistics.Win.Touch.GestureEventIds.GestureStarting:
					id = ComboEventIds.GestureStarting;
					break;
				case Infragistics.Win.Touch.GestureEventIds.Pan:
					id = ComboEventIds.PanGesture;
					break;
				case Infragistics.Win.Touch.GestureEventIds.Zoom:
					id = ComboEventIds.ZoomGesture;
					break;
				case Infragistics.Win.Touch.GestureEventIds.Rotate:
					id = ComboEventIds.RotateGesture;
					break;
				case Infragistics.Win.Touch.GestureEventIds.PressAndTap:
					id = ComboEventIds.PressAndTapGesture;
					break;
				case Infragistics.Win.Touch.GestureEventIds.TwoFingerTap:
					id = ComboEventIds.TwoFingerTapGesture;
					break;
				case Infragistics.Win.Touch.GestureEventIds.PressAndHold:
					id = ComboEventIds.PressAndHoldGesture;
					break;
				case Infragistics.Win.Touch.GestureEventIds.GestureCompleted:
					id = ComboEventIds.GestureCompleted;
					break;
			}

			return id;
		}
	}

    #endregion GestureConsumer
}
