using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// An AccessibleObject that represents the UltraGridRow's RowsCollection
    /// </summary>
    public class RowsCollectionAccessibleObject : AccessibleObjectWrapper
    {
        /// <summary>
        /// Never reassigned after construction; Bounds and GetMarshallingControl allow null here,
        /// but most other members dereference it unchecked.
        /// </summary>
        private RowsCollection rowsCollection;

        /// <summary>
        /// Initializes a new instance of the RowsCollectionAccessibleObject class
        /// </summary>
        /// <param name="rowsCollection">The RowsCollection the new instance represents</param>
        public RowsCollectionAccessibleObject(RowsCollection rowsCollection)
        {
            this.rowsCollection = rowsCollection;
        }

        /// <summary>
        /// Gets the bounds of the object, in screen coordinates.
        /// </summary>
        public override Rectangle Bounds
        {
            get
            {
                if (this.rowsCollection != null &&
                    this.rowsCollection.Band != null)
                {
                    // Every bounds calculation is measured against the layout's data area, so
                    // nothing can be positioned until that element exists.
                    DataAreaUIElement dataAreaUIElement = this.rowsCollection.Band.Layout.UIElementInternal.GetDescendant(typeof(DataAreaUIElement)) as DataAreaUIElement;

                    if (dataAreaUIElement == null)
                    {
                        // An empty rectangle tells the client there is nothing on screen, which is
                        // different from falling back to base bounds.
                        return Rectangle.Empty;
                    }

                    Control control = dataAreaUIElement.Control;

                    // If the rowscollection is the root rows, simply return the clip rect of the data area element
                    if (this.IsRootRowsCollection &&
                        control != null)
                    {
                        // The root collection fills the whole data area, so its clip rect is used
                        // instead of joining the rows together.
                        return control.RectangleToScreen(dataAreaUIElement.ClipRect);
                    }
                    // If this is the root but the data area has no control, this block is skipped
                    // and the base bounds are returned.
                    if (!this.IsRootRowsCollection)
                    {
                        // Construct the bounds from the header and the union of all the rows
                        Rectangle bounds = Rectangle.Empty;

                        // Start with the header if it is visible
                        if (this.rowsCollection.Band.HeadersAreaVisible)
                        {
                            UIElement headerElement = dataAreaUIElement.GetDescendant(typeof(HeaderUIElement), this.rowsCollection);

                            if (headerElement != null)
                            {
                                bounds = headerElement.ClipRect;
                            }
                        }

                        // next add the rows 
                        if (this.rowsCollection.Count > 0)
                        {
                            // This happens only when the header gave no rectangle. Seeding from
                            // the first row stops the union from stretching back to the origin,
                            // since Union with Rectangle.Empty keeps the point (0,0).
                            if (bounds == Rectangle.Empty)
                            {
                                UIElement uiElement = this.rowsCollection[0].GetUIElement();

                                if (uiElement != null)
                                {
                                    bounds = uiElement.ClipRect;
                                }
                            }

                            foreach (UltraGridRow row in this.rowsCollection)
                            {
                                UIElement uiElement = row.GetUIElement();

                                if (uiElement != null)
                                {
                                    // Rows with no UI element, such as rows scrolled out of view,
                                    // are skipped, so the bounds cover only the rows shown.
                                    bounds = Rectangle.Union(bounds, uiElement.ClipRect);
                                }
                            }
                        }

                        // With no control to map through, the bounds stay in client coordinates
                        // and are not converted to screen coordinates.
                        if (control == null)
                            return bounds;

                        return control.RectangleToScreen(bounds);
                    }
                }

                return base.Bounds;
            }
        }

        /// <summary>
        /// Retrieves the AccessibleObject child represented by the specified index
        /// </summary>
        /// <param name="index">Specifies the child to retrieve</param>
        /// <returns>Returns the child object that corresponds to the specified index</returns>
        public override AccessibleObject GetChild(int index)
        {
            // GetChild must walk the children in the same order that GetChildCount counts them:
            // header, top add-row, data rows, bottom add-row, card scrollbars, column scrollbar,
            // row scrollbar. Each section subtracts its own size from index before the next
            // section is checked.
            if (this.rowsCollection.Band.HeadersAreaVisible)
            {
                if (index == 0)
                    return this.rowsCollection.Band.ColHeadersAccessibilityObject;

                index--;
            }

            // Determine if the top add-new row is visible
            //
            TemplateAddRowLocation topAddNewRowLocation = this.rowsCollection.TemplateRowLocationDefault;

            // Both add-row checks use this same value. GetChildCount counts one add-row whenever
            // the location is not Hidden, so the two methods agree only when the location is Top,
            // Bottom or Hidden.
            if (topAddNewRowLocation == TemplateAddRowLocation.Top)
            {
                if (index == 0)
                    return this.rowsCollection.TemplateAddRow.AccessibilityObject;

                index--;
            }

            // Return data rows from the collection
            //
            int dataRowsCount = this.rowsCollection.Count;

            if (index >= 0 && index < dataRowsCount)
                return this.rowsCollection[index].AccessibilityObject;

            // Once the data rows are subtracted, index can be negative here, for example when the
            // header was index 0. Every later check therefore compares index with 0.
            index -= dataRowsCount;

            // Determine if the bottom add-new row is visible
            //
            if (topAddNewRowLocation == TemplateAddRowLocation.Bottom)
            {
                if (index == 0)
                    return this.rowsCollection.TemplateAddRow.AccessibilityObject;
                
                index--;
            }          
          
            int childBandsCount = this.rowsCollection.Layout.SortedBands.Count;

            // Every band that has a card scrollbar is one child, in SortedBands order,
            // matching how GetChildCount counts them.
            for (int i = 0; i < childBandsCount; i++)
            {
                AccessibleObject cardScrollbarAccessibilityObject = this.rowsCollection.Layout.SortedBands[i].CardScrollbarAccessibilityObject;

                if (cardScrollbarAccessibilityObject != null)
                {
                    if (index == 0)
                        return cardScrollbarAccessibilityObject;

                    index--;
                }
            }

            // The scrollbars are only on the grid
            if (this.IsRootRowsCollection)
            {

                // Get the active column scrollregion.
                ColScrollRegion colScrollRegion = this.Grid.ActiveColScrollRegion;

                if (colScrollRegion != null)
                {
                    // This lookup repeats the one in GetChildCount, so a scrollbar is returned
                    // here exactly when it was counted there.
                    DataAreaUIElement dataAreaElement = this.Grid.DisplayLayout.UIElement.GetDescendant(typeof(DataAreaUIElement)) as DataAreaUIElement;

                    if (dataAreaElement != null)
                    {
                        UIElement scrollBarUIElement = dataAreaElement.GetDescendant(typeof(ColScrollbarUIElement), colScrollRegion);

                        if (scrollBarUIElement != null)
                        {
                            if (index == 0)
                                return scrollBarUIElement.AccessibilityInstanceResolved;

                            index--;
                        }

                        // Get the active row scrollregion.
                        RowScrollRegion rowScrollRegion = this.Grid.ActiveRowScrollRegion;

                        if (rowScrollRegion != null)
                        {
                            scrollBarUIElement = dataAreaElement.GetDescendant(typeof(RowScrollbarUIElement), rowScrollRegion);

                            if (scrollBarUIElement != null)
                            {
                                if (index == 0)
                                    return scrollBarUIElement.AccessibilityInstanceResolved;

                                index--;
                            }
                        }
                    }
                }
            }

            // An index past every known child is handed to the base implementation.
            return base.GetChild(index);
        }

        /// <summary>
        /// Gets the number of children belonging to an accessible object.
        /// </summary>
        /// <returns>The number of children belonging to an AccessibleObject.</returns>
        public override int GetChildCount()
        {
            int childCount = 0;

            if (this.rowsCollection.Band.HeadersAreaVisible)
            {
                childCount++;
            }

            childCount += this.rowsCollection.Count;

            // Only one add-row is counted, and it can sit at either the top or the bottom.
            if (this.rowsCollection.TemplateRowLocationDefault != TemplateAddRowLocation.Hidden)
            {
                childCount++;
            }

            // Count the bands that expose a card scrollbar
            foreach (UltraGridBand childBand in this.rowsCollection.Layout.SortedBands)
            {
                if (childBand.CardScrollbarAccessibilityObject != null)
                    childCount++;
            }

            // The scrollbars are only on the grid
            if (this.IsRootRowsCollection)
            {
                // Determine if there is an active column scrollregion.
                ColScrollRegion colScrollRegion = this.Grid.ActiveColScrollRegion;

                if (colScrollRegion != null)
                {
                    UIElement dataAreaElement = this.Grid.DisplayLayout.UIElement.GetDescendant(typeof(DataAreaUIElement));

                    // If there is an active col scroll region, get the ui element for it            
                    if (dataAreaElement != null)
                    {
                        UIElement scrollBarUIElement = dataAreaElement.GetDescendant(typeof(ColScrollbarUIElement), colScrollRegion);

                        if (scrollBarUIElement != null)
                            childCount++;

                        // Determine if there is an active row scrollregion.
                        RowScrollRegion rowScrollRegion = this.Grid.ActiveRowScrollRegion;

                        if (rowScrollRegion != null)
                        {
                            scrollBarUIElement = dataAreaElement.GetDescendant(typeof(RowScrollbarUIElement), rowScrollRegion);

                            if (scrollBarUIElement != null)
                                childCount++;
                        }
                    }
                }
            }

            return childCount;
        }

        /// <summary>
        /// Gets the <see cref="Control"/> on which marshaled calls will be relayed to.           
        /// </summary>
        protected override Control GetMarshallingControl()
        {
            if (this.rowsCollection == null)
                return null;

            // Accessibility calls are marshaled through the grid control that owns the layout.
            return this.rowsCollection.Layout.Grid;
        }

        /// <summary>
        /// Returns the child object at a specified screen location
        /// </summary>
        /// <param name="x">The horizontal screen coordinate</param>
        /// <param name="y">The vertical screen coordinate.</param>
        /// <returns>A child object at the specified location, or the control itself if the location specified is not a child of the object or if the object itself returned.</returns>
        public override AccessibleObject HitTest(int x, int y)
        {
            // Children are tested in child order and the first one whose bounds contain the point
            // wins, so the header is tested before the rows beneath it.
            int childCount = this.GetChildCount();

            for (int i = 0; i < childCount; i++)
            {
                AccessibleObject child = this.GetChild(i);

                if (child != null)
                {
                    Rectangle bounds = child.Bounds;

                    if (bounds.Contains(x, y))
                    {
                        return child;
                    }
                }

                // child can be null here. The row test further down checks child before using row.
                UltraGridRow.RowAccessibleObject row = AccessibleObjectWrapper.FromAccessibleObject(child) as UltraGridRow.RowAccessibleObject;

                // If the row is expanded, check each of its child bands for a hit test
                if (child != null &&
                    row != null &&
                    row.Row.Expanded)
                {
                    // The rows of an expanded child band lie outside the parent row's own bounds,
                    // so each child band is tested as a separate table. If a child band's table is
                    // hit, that whole table is returned rather than any row inside it.
                    foreach (UltraGridChildBand band in row.Row.ChildBands)
                    {
                        Rectangle rowCollBounds = band.RowsCollectionAccessibilityObject.Bounds;
                        if (rowCollBounds.Contains(x, y))
                            return band.RowsCollectionAccessibilityObject;
                    }
                }
            }

            // If no child matches, the base implementation decides, which normally returns this
            // object or null.
            return base.HitTest(x, y);
        }

        /// <summary>
        /// Gets or sets the name of an accessible object.
        /// </summary>
        public override string Name
        {
            get
            {
                // A name set explicitly always wins. After that comes the band key, and after that
                // the grid's accessible name.
                string baseName = base.Name;

                if (!string.IsNullOrEmpty(baseName))
                {
                    return baseName;
                }

                string bandName = this.rowsCollection.Band.Key;

                if (string.IsNullOrEmpty(bandName))
                    return this.Grid.AccessibleName;

                return bandName;
            }
            set
            {
                base.Name = value;
            }
        }

        /// <summary>
        /// Gets the parent of an accessible object.
        /// </summary>
        public override System.Windows.Forms.AccessibleObject Parent
        {
            get
            {
                // If this rowsCollection is not the root, return the pareant row's accessibilty object
                if (!this.IsRootRowsCollection)
                    return this.rowsCollection.ParentRow.AccessibilityObject;

                // If this rows collection is the root, return the grid's accessibilty object as the parent
                return this.Grid.AccessibilityObject;
            }
        }

        /// <summary>
        /// Gets the role of this accessible object.
        /// </summary>
        public override AccessibleRole Role
        {
            get
            {
                return AccessibleRole.Table;
            }
        }

        /// <summary>
        /// Returns the grid associated with this RowsCollection instance.
        /// </summary>
        public UltraGridBase Grid
        {
            get
            {
                if (this.rowsCollection == null)
                    return null;

                return this.rowsCollection.Layout.Grid;
            }
        }

        /// <summary>
        /// Returns whether the rows collection is the root rows collection of the grid.
        /// </summary>
        public bool IsRootRowsCollection
        {
            get
            {
                // A collection is the grid's root collection exactly when it has no parent row.
                // Bounds, GetChild, GetChildCount and Parent all branch on this.
                return this.rowsCollection.ParentRow == null;
            }
        }
    }
}
