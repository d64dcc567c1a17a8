/*
 * Base grid control that owns one layout, bound to it in the constructor, and hands that layout
 * the data source, the scroll regions, the rows and the work of laying out its elements.
 * SetDataBinding stores the source and member pair, clears the active row and cell, and tells the
 * layout its list manager changed. The setters of ActiveRow and ActiveCell keep the active cell on
 * the active row, commit an add row when it is left, and move the bound currency manager to the
 * new row. The constructor wires the display control's paint, resize and mouse events to the
 * lazily built root element. Events are kept in the control's handler list under one key per
 * GridEventIds value, and FireEvent finds them by that same key.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Touch;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of the grid controls: the layout, the data binding, the rows and the active row and cell.</summary>
	public class UltraGridBase : Control
	{
		#region Member Variables

		/// <summary>
		/// Created once in the constructor and never replaced, so every scroll region, band and row
		/// the grid reaches comes from this one layout.
		/// </summary>
		private UltraGridLayout layout;
		private object dataSource;
		/// <summary>
		/// Never null: SetDataBinding stores an empty string in place of null.
		/// </summary>
		private string dataMember = string.Empty;
		private UltraGridRow activeRow;
		/// <summary>
		/// When not null, its Row is activeRow: the ActiveRow setter drops a cell of another row,
		/// and the ActiveCell setter stores a cell only once its row is active.
		/// </summary>
		private UltraGridCell activeCell;
		private UltraGridCell cellInEditMode;
		/// <summary>
		/// Built on first use by ControlUIElement; RaiseRowsAreaUIAutomation reads the field
		/// directly so that it does nothing before the element exists.
		/// </summary>
		private UltraGridUIElement controlUIElement;
		private ImageList imageList;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; EndUpdate never lowers it below zero.
		/// </summary>
		private int updateCount;
		private bool firstDraw = true;

		#endregion // Member Variables

		#region Constructor

		public UltraGridBase()
		{
			// The layout must exist before ShowElementsOn, because the paint and resize handlers
			// it attaches use this.layout.
			this.layout = new UltraGridLayout();
			this.layout.InitGrid(this);
			this.layout.SubObjectPropChanged += this.OnLayoutPropChanged;
			// Handlers go on ControlForGridDisplay, which is virtual, so a derived grid can draw
			// its elements on another control.
			this.ShowElementsOn(this.ControlForGridDisplay);
		}

		/// <summary>A change of the layout's bands, their columns or headers: the rows and their elements are laid out anew.</summary>
		private void OnLayoutPropChanged(object sender, Infragistics.Shared.PropChangeEventArgs e)
		{
			// Only a change to the bands bumps the scrollable row count version; every other
			// property change is ignored here.
			if (PropertyIds.Bands.Equals(e.ChangeInfo.PropId))
				this.layout.BumpScrollableRowCountVersion();
		}

		#endregion // Constructor

		#region Properties

		/// <summary>The layout that holds the bands, the override and the scroll regions.</summary>
		public UltraGridLayout DisplayLayout
		{
			get { return this.layout; }
		}

		/// <summary>
		/// Setting either DataSource or DataMember rebinds through SetDataBinding with the other
		/// value unchanged, so each set also clears the active row and cell.
		/// </summary>
		public object DataSource
		{
			get { return this.dataSource; }
			set { this.SetDataBinding(value, this.dataMember); }
		}

		public string DataMember
		{
			get { return this.dataMember; }
			set { this.SetDataBinding(this.dataSource, value); }
		}

		/// <summary>
		/// Holds no state of its own; it reads and writes the active region of the layout's
		/// collection.
		/// </summary>
		internal ColScrollRegion ActiveColScrollRegion
		{
			get { return this.layout.ColScrollRegions.Active; }
			set { this.layout.ColScrollRegions.Active = value; }
		}

		internal RowScrollRegion ActiveRowScrollRegion
		{
			get { return this.layout.RowScrollRegions.Active; }
			set { this.layout.RowScrollRegions.Active = value; }
		}

		/// <summary>The rows of band 0.</summary>
		public RowsCollection Rows
		{
			get { return this.layout.Rows; }
		}

		public UltraGridRow ActiveRow
		{
			get { return this.activeRow; }
			set
			{
				// Setting the row that is already active returns early, so it causes no redraw,
				// automation event or currency move.
				if (this.activeRow == value)
					return;

				// A row added through the grid is committed to its list once it is left; one its list refuses stays active.
				if (null != this.activeRow && this.activeRow.IsAddRow && !this.activeRow.Update())
					return;

				// A null value also drops the cell, since activeCell.Row is then not equal to
				// null.
				if (null != this.activeCell && this.activeCell.Row != value)
					this.activeCell = null;

				this.activeRow = value;
				this.layout.DirtyGridElement();
				// Raises focus changed on each rows area; before the root element is built this
				// does nothing.
				this.RaiseRowsAreaUIAutomation(area => area.RaiseUIAutomationEventInternal(AutomationEventIds.AutomationFocusChanged));

				// The manager is null when there is no row, when the band has no binding manager,
				// or when that manager is not a CurrencyManager.
				CurrencyManager cm = null == value || null == value.Band.BindingManager ? null : value.Band.BindingManager as CurrencyManager;
				// Position moves only when the row belongs to the manager's list and its index is
				// in range: with Count 5, ListIndex 4 moves it and ListIndex 5 or -1 leaves it.
				if (null != cm && value.ParentCollection.List == cm.List && value.ListIndex >= 0 && value.ListIndex < cm.Count)
					cm.Position = value.ListIndex;
			}
		}

		public UltraGridCell ActiveCell
		{
			get { return this.activeCell; }
			set
			{
				// The row is activated first; if the old add row refuses to update, activeRow
				// stays the old row and the check below leaves the active cell unchanged.
				if (null != value)
					this.ActiveRow = value.Row;

				// A null value clears the cell but keeps the active row.
				if (null == value || this.activeRow == value.Row)
					this.activeCell = value;
			}
		}

		/// <summary>The cell whose editor was last started; its IsInEditMode tells whether it still edits.</summary>
		internal UltraGridCell CellInEditMode
		{
			get { return this.cellInEditMode; }
			set { this.cellInEditMode = value; }
		}

		public ImageList ImageList
		{
			get { return this.imageList; }
			set { this.imageList = value; }
		}

		/// <summary>True while the grid is on a designer's surface.</summary>
		public new bool DesignMode
		{
			get { return base.DesignMode; }
		}

		/// <summary>
		/// Always reports false in this class.
		/// </summary>
		internal bool InInitializeLayout
		{
			get { return false; }
		}

		internal bool FirstDraw
		{
			get { return this.firstDraw; }
			set { this.firstDraw = value; }
		}

		private ValueList filterDropDown;

		/// <summary>The value list the filter drop-down shows its items in.</summary>
		internal ValueList FilterDropDown
		{
			get
			{
				// Created on first use; HasFilterDropDown tests the field so that asking does not
				// create one.
				if (null == this.filterDropDown)
					this.filterDropDown = new ValueList();

				return this.filterDropDown;
			}
		}

		internal bool HasFilterDropDown
		{
			get { return null != this.filterDropDown; }
		}

		/// <summary>The control in-place editors are put on.</summary>
		internal Control EditorContainerControl
		{
			get { return this.ControlForGridDisplay; }
		}

		internal System.Drawing.Rectangle ControlForGridDisplayClientAreaRectangle
		{
			get { return this.ControlForGridDisplay.ClientRectangle; }
		}

		/// <summary>The item a click on the element selects in place of its own; null keeps the element's.</summary>
		internal virtual Infragistics.Shared.ISelectableItem OverrideSelectableItem( UIElement element )
		{
			// Returns null here, which keeps the element's own item; a derived grid can return
			// another.
			return null;
		}

		/// <summary>Hides or shows a column or band, as a column chooser's check box asks.</summary>
		internal void ColumnChooser_SetHidden(object columnOrBand, bool hidden)
		{
			// Anything that is not a column is cast to a band, so an object of another type throws
			// an InvalidCastException.
			UltraGridColumn column = columnOrBand as UltraGridColumn;
			if (null != column)
				column.Hidden = hidden;
			else
				((UltraGridBand)columnOrBand).Hidden = hidden;
		}

		/// <summary>The control the grid's elements are drawn on.</summary>
		internal virtual Control ControlForGridDisplay
		{
			// The grid itself here; the constructor, editors and the root element's size all
			// follow an override.
			get { return this; }
		}

		private Infragistics.Win.CalcEngine.IUltraCalcManager calcManager;
		private UltraGridReference calcReference;

		/// <summary>The calc manager that computes the columns' formulas; formulas elsewhere name the grid //Name.</summary>
		public Infragistics.Win.CalcEngine.IUltraCalcManager CalcManager
		{
			get { return this.calcManager; }
			set
			{
				// The old reference is removed from the old manager before it is replaced, even
				// when the same manager is assigned again.
				if ( null != this.calcManager && null != this.calcReference )
					this.calcManager.RemoveReference( this.calcReference );

				this.calcManager = value;
				// A new reference is made on each assignment of a manager, and none when it is set
				// to null.
				this.calcReference = null == value ? null : new UltraGridReference( this );

				if ( null != value )
					value.AddReference( this.calcReference );

				// Every column formula and every summary formula in every band is compiled again,
				// so they follow the manager now set, or its absence.
				foreach ( UltraGridBand band in this.DisplayLayout.Bands )
				{
					foreach ( UltraGridColumn column in band.Columns )
						column.FormulaHolder.CompileFormula( );

					foreach ( SummarySettings summary in band.Summaries )
						summary.CompileFormula( );
				}
			}
		}

		internal UltraGridReference CalcReference
		{
			get { return this.calcReference; }
		}

		#endregion // Properties

		#region Data binding

		/// <summary>Binds the grid to a list (a DataSet with a table name, a DataTable, an IList or an IListSource).</summary>
		public void SetDataBinding(object dataSource, string dataMember)
		{
			// The active row and cell are cleared through their fields, bypassing the ActiveRow
			// setter: no add row is committed, no automation event is raised and no currency
			// position moves.
			this.dataSource = dataSource;
			this.dataMember = null == dataMember ? string.Empty : dataMember;
			this.activeRow = null;
			this.activeCell = null;
			// The layout is told last, after the new source and member are stored, so it reads the
			// new pair.
			this.layout.ListManagerUpdated();
		}

		protected override void OnBindingContextChanged(EventArgs e)
		{
			base.OnBindingContextChanged(e);

			// Currency managers come from the binding context, so a new context rebuilds the
			// lists, but only when a data source is set.
			if (null != this.dataSource)
				this.layout.ListManagerUpdated();
		}

		/// <summary>The currency manager of the data source for a data member (the grid's own, or one to a child list).</summary>
		internal BindingManagerBase GetCurrencyManager(string dataMember)
		{
			// Returns null while the grid has no data source.
			if (null == this.dataSource)
				return null;

			// A binding context is made on demand, so a grid not yet on a form still gets a
			// manager.
			if (null == this.BindingContext)
				this.BindingContext = new BindingContext();

			// Within one binding context the same source and member pair gives the same manager;
			// an empty member gives the manager of the source itself.
			return this.BindingContext[this.dataSource, dataMember];
		}

		#endregion // Data binding

		#region Accessibility

		/// <summary>The grid's accessible object, whose one child is the accessible object of its rows.</summary>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraGridBaseAccessibleObject(this);
		}

		/// <summary>The accessible object of a rows area (a row and column scroll region's intersection).</summary>
		internal AccessibleObject CreateAccessibilityInstance(RowColRegionIntersectionUIElement rowColElement)
		{
			// A rows area keeps its own accessible object, separate from the grid's single child.
			return new RowColRegionIntersectionUIElement.RowColRegionAccessibleObject(rowColElement);
		}

		/// <summary>The grid as accessibility clients see it: a table of its rows.</summary>
		public class UltraGridBaseAccessibleObject : Control.ControlAccessibleObject
		{
			private UltraGridBase grid;

			public UltraGridBaseAccessibleObject(UltraGridBase grid) : base(grid)
			{
				this.grid = grid;
			}

			public override int GetChildCount()
			{
				// Always one child: the rows.
				return 1;
			}

			public override AccessibleObject GetChild(int index)
			{
				// Any index but 0 gives null.
				return index == 0 ? this.grid.Rows.RowsAccessibleObject : null;
			}
		}

		#endregion // Accessibility

		#region Elements

		/// <summary>The grid's root element, which its OnPaint draws and its mouse handlers reach.</summary>
		internal UltraGridUIElement ControlUIElement
		{
			get
			{
				// Built on first use, placed at the origin and sized to the display control at
				// that moment; the resize handler lays it out again later.
				if (null == this.controlUIElement)
				{
					this.controlUIElement = new UltraGridUIElement(this);
					this.controlUIElement.Rect = new System.Drawing.Rectangle(System.Drawing.Point.Empty, this.ControlForGridDisplay.Size);
				}

				return this.controlUIElement;
			}
		}

		/// <summary>Hands a UI Automation event to each rows area, which raises it to the clients of its provider.</summary>
		internal void RaiseRowsAreaUIAutomation(Action<RowColRegionIntersectionUIElement> raise)
		{
			// Searches the whole element tree for the data area; with no root element or no data
			// area nothing is raised.
			UIElement dataArea = null == this.controlUIElement ? null : this.controlUIElement.GetDescendant(typeof(DataAreaUIElement));

			if (null == dataArea)
				return;

			foreach (UIElement element in dataArea.ChildElements)
			{
				// Only direct children of the data area that are row and column region
				// intersections receive the event.
				if (element is RowColRegionIntersectionUIElement)
					raise((RowColRegionIntersectionUIElement)element);
			}
		}

		/// <summary>Draws the grid's elements on the control that shows them, lays them out anew when it is resized, and hands them its mouse.</summary>
		private void ShowElementsOn(Control control)
		{
			control.Paint += (sender, e) =>
			{
				// The element rectangles are initialized before the first draw, and only the clip
				// rectangle of the paint is drawn.
				this.layout.EnsureUIElementRectInitialized();
				this.ControlUIElement.Draw(e.Graphics, e.ClipRectangle);
			};
			control.Resize += (sender, e) =>
			{
				// The column scroll regions are computed first, then the visible rows are marked
				// dirty, and the elements are then rebuilt and redrawn at the new size.
				this.layout.GetColScrollRegions(true);
				this.layout.RowScrollRegions.DirtyAllVisibleRows();
				this.layout.GetUIElement(false, true);
				this.layout.DirtyGridElement(true);
			};
			control.MouseDown += (sender, e) =>
			{
				// A press in a rows area makes its scroll regions the active ones, which the keys, the wheel and the editor follow.
				UIElement element = this.ControlUIElement.ElementFromPoint(e.Location);
				// Finds the element under the point, then its rows area ancestor; a press on no
				// element or outside any rows area gives null.
				RowColRegionIntersectionUIElement area = null == element ? null : element.GetAncestor(typeof(RowColRegionIntersectionUIElement)) as RowColRegionIntersectionUIElement;

				// A press outside every rows area leaves the active regions unchanged.
				if (null != area)
				{
					this.ActiveRowScrollRegion = area.RowScrollRegion;
					this.ActiveColScrollRegion = area.ColScrollRegion;
				}

				// The element handles the press after the active regions are set, so its handling
				// sees the regions of the area pressed.
				this.ControlUIElement.ProcessMouseDown(e);
			};
			// The remaining mouse events go straight to the root element, with no region change.
			control.MouseMove += (sender, e) => this.ControlUIElement.ProcessMouseMove(e);
			control.MouseUp += (sender, e) => this.ControlUIElement.ProcessMouseUp(e);
			control.MouseDoubleClick += (sender, e) => this.ControlUIElement.ProcessDoubleClick(e);
			control.MouseLeave += (sender, e) => this.ControlUIElement.ProcessMouseLeave();
		}

		#endregion // Elements

		#region Input

		/// <summary>Typing a character on the active cell starts its edit with that character.</summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// The base call comes first so that a KeyPress handler can set Handled and stop the
			// edit.
			base.OnKeyPress(e);

			UltraGridCell cell = this.activeCell;

			// Control characters such as Enter, Escape and Backspace never start an edit; nor does
			// a cell already editing or one whose EnterEditMode returns false.
			if (e.Handled || char.IsControl(e.KeyChar) || null == cell || cell.IsInEditMode || !cell.EnterEditMode())
				return;

			// The typed character replaces the selection of the first text box among the grid's
			// child controls; with none, the key press stays unhandled.
			foreach (Control control in this.Controls)
			{
				TextBoxBase textBox = control as TextBoxBase;

				if (null != textBox)
				{
					textBox.SelectedText = e.KeyChar.ToString();
					e.Handled = true;
					break;
				}
			}
		}

		#endregion // Input

		#region Touch

		/// <summary>A grid that decides vertical mouse panning itself answers here; null leaves it to the rows' scroll bar.</summary>
		internal virtual bool? GetExternalSupportsVerticalMousePanning(RowScrollRegion rsr)
		{
			// Returns null here, so the row scroll region decides.
			return null;
		}

		/// <summary>A grid that pans its rows itself does so here and returns true; false lets the rows area scroll.</summary>
		internal virtual bool ExternalOnMousePanVertical(int delta)
		{
			// Returns false here, so the rows area always scrolls itself.
			return false;
		}

		/// <summary>A touch pan over the rows scrolls them a row for each row's height the finger moves.</summary>
		internal void PanRows(GestureInfo info, GestureEventArgs e)
		{
			// Pans only when panning is allowed and vertical panning is supported at the touch
			// point; the pixel delta is turned into scroll units and subtracted, so a positive Y
			// delta lowers the scroll position.
			if (0 != (info.AllowedGestures & GestureModes.Pan) && 0 != (GestureConsumer.GetSupportedPanningActions(info.ContainerElement, e.Location) & SupportedPanningActions.Vertical))
				((RowScrollRegion)info.ContainerElement.GetContext(typeof(RowScrollRegion))).ScrollPosition -= GestureConsumer.ConvertPixelsToScrollUnits(this.layout, info.ContainerElement, Orientation.Vertical, e.Delta.Y);
		}

		#endregion // Touch

		#region Updating

		public void BeginUpdate()
		{
			// No upper bound; each call needs one matching EndUpdate.
			this.updateCount++;
		}

		/// <summary>Ends an update; invalidates the grid only when asked to.</summary>
		public void EndUpdate(bool invalidate)
		{
			// An extra EndUpdate at zero is ignored; with two BeginUpdate calls, EndUpdate(true)
			// invalidates only on the second call, when the count reaches zero.
			if (this.updateCount > 0 && --this.updateCount == 0 && invalidate)
				this.Invalidate();
		}

		#endregion // Updating

		#region Events

		/// <summary>
		/// Each event adds and removes through the same EventKeys entry, so FireEvent with that id
		/// finds the handlers stored by add.
		/// </summary>
		public event EventHandler<BeforeSelectChangeEventArgs> BeforeSelectChange
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeSelectChange], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeSelectChange], value); }
		}

		public event EventHandler<AfterSelectChangeEventArgs> AfterSelectChange
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.AfterSelectChange], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.AfterSelectChange], value); }
		}

		public event EventHandler<BeforeSortChangeEventArgs> BeforeSortChange
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeSortChange], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeSortChange], value); }
		}

		public event EventHandler<BeforeCellUpdateEventArgs> BeforeCellUpdate
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeCellUpdate], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeCellUpdate], value); }
		}

		public event EventHandler<BeforeBandHiddenChangedEventArgs> BeforeBandHiddenChanged
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeBandHiddenChanged], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeBandHiddenChanged], value); }
		}

		public event EventHandler<AfterBandHiddenChangedEventArgs> AfterBandHiddenChanged
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.AfterBandHiddenChanged], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.AfterBandHiddenChanged], value); }
		}

		public event EventHandler<BeforeRowRegionScrollEventArgs> BeforeRowRegionScroll
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeRowRegionScroll], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeRowRegionScroll], value); }
		}

		public event EventHandler<RowScrollRegionEventArgs> AfterRowRegionScroll
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.AfterRowRegionScroll], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.AfterRowRegionScroll], value); }
		}

		public event EventHandler<BeforeColRegionScrollEventArgs> BeforeColRegionScroll
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeColRegionScroll], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeColRegionScroll], value); }
		}

		public event EventHandler<ColScrollRegionEventArgs> AfterColRegionScroll
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.AfterColRegionScroll], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.AfterColRegionScroll], value); }
		}

		public event EventHandler<BeforeRowRegionSplitEventArgs> BeforeRowRegionSplit
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeRowRegionSplit], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeRowRegionSplit], value); }
		}

		public event EventHandler<BeforeRowRegionSizeEventArgs> BeforeRowRegionSize
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeRowRegionSize], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeRowRegionSize], value); }
		}

		public event EventHandler<BeforeRowRegionRemovedEventArgs> BeforeRowRegionRemoved
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeRowRegionRemoved], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeRowRegionRemoved], value); }
		}

		public event EventHandler<BeforeColRegionSplitEventArgs> BeforeColRegionSplit
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeColRegionSplit], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeColRegionSplit], value); }
		}

		public event EventHandler<BeforeColRegionSizeEventArgs> BeforeColRegionSize
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeColRegionSize], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeColRegionSize], value); }
		}

		public event EventHandler<BeforeColRegionRemovedEventArgs> BeforeColRegionRemoved
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeColRegionRemoved], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeColRegionRemoved], value); }
		}

		public event EventHandler<BeforeColPosChangedEventArgs> BeforeColPosChanged
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeColPosChanged], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeColPosChanged], value); }
		}

		public event EventHandler<AfterColPosChangedEventArgs> AfterColPosChanged
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.AfterColPosChanged], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.AfterColPosChanged], value); }
		}

		public event EventHandler<BeforeRowFilterChangedEventArgs> BeforeRowFilterChanged
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeRowFilterChanged], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeRowFilterChanged], value); }
		}

		public event EventHandler<AfterRowFilterChangedEventArgs> AfterRowFilterChanged
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.AfterRowFilterChanged], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.AfterRowFilterChanged], value); }
		}

		public event EventHandler<BeforeRowsDeletedEventArgs> BeforeRowsDeleted
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeRowsDeleted], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeRowsDeleted], value); }
		}

		public event EventHandler<BeforeRowResizeEventArgs> BeforeRowResize
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeRowResize], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeRowResize], value); }
		}

		public event EventHandler<ExternalSummaryValueEventArgs> ExternalSummaryValue
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.ExternalSummaryValue], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.ExternalSummaryValue], value); }
		}

		/// <summary>
		/// Raised by InternalHandleDataError; a handler that sets Cancel keeps the message box from
		/// showing.
		/// </summary>
		public event EventHandler<ErrorEventArgs> Error
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.Error], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.Error], value); }
		}

		/// <summary>One boxed key per event id: the handler list tells keys apart by reference.</summary>
		internal static readonly object[] EventKeys = new System.Collections.ArrayList(Enum.GetValues(typeof(GridEventIds))).ToArray();

		/// <summary>Raises the grid event the id names, with its arguments.</summary>
		internal virtual void FireEvent(GridEventIds id, EventArgs e)
		{
			// EventKeys holds the ids in ascending value order, so the cast indexes an id's own
			// key only when the ids run from 0 without gaps.
			Delegate handler = this.Events[EventKeys[(int)id]];

			// With no subscriber nothing is raised; DynamicInvoke wraps a handler's exception in a
			// TargetInvocationException.
			if (null != handler)
				handler.DynamicInvoke(this, e);
		}

		/// <summary>Raises Error with the data error's DataErrorInfo; unless a handler cancels it or the prompt is suppressed, shows its text.</summary>
		internal void InternalHandleDataError(string message, Exception exception, bool suppressErrorMessagePrompt, object invalidValue = null, UltraGridRow row = null, UltraGridCell cell = null, DataErrorSource source = DataErrorSource.Unspecified)
		{
			// With an exception the text is the message, a line break, then the exception's
			// message: "Cannot update" and "Value too long" give two lines.
			string text = null == exception ? message : message + Environment.NewLine + exception.Message;
			// The handlers get the exception, the invalid value, the row, the cell, the source and
			// the joined text in one DataErrorInfo.
			ErrorEventArgs e = new ErrorEventArgs(new DataErrorInfo(exception, invalidValue, row, cell, source, text));
			this.FireEvent(GridEventIds.Error, e);

			// The box shows only when no handler cancelled and the caller did not suppress the
			// prompt.
			if (!e.Cancel && !suppressErrorMessagePrompt)
				this.ShowMessage(text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>Shows the text in a message box over the grid, under the grid's text.</summary>
		internal DialogResult ShowMessage(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// Owned by the grid so it stays over it; the grid's Text becomes the caption.
			return MessageBox.Show(this, text, this.Text, buttons, icon);
		}

		/// <summary>
		/// Stored like the events above; FireEvent with GridEventIds.InitializeRow reaches these
		/// handlers.
		/// </summary>
		public event EventHandler<RowEventArgs> InitializeRow
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.InitializeRow], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.InitializeRow], value); }
		}

		public event EventHandler<CancelableRowEventArgs> BeforeRowExpanded
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeRowExpanded], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeRowExpanded], value); }
		}

		public event EventHandler<RowEventArgs> AfterRowExpanded
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.AfterRowExpanded], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.AfterRowExpanded], value); }
		}

		public event EventHandler<CancelableRowEventArgs> BeforeRowCollapsed
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeRowCollapsed], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeRowCollapsed], value); }
		}

		public event EventHandler<RowEventArgs> AfterRowCollapsed
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.AfterRowCollapsed], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.AfterRowCollapsed], value); }
		}

		public event EventHandler<FilterRowEventArgs> FilterRow
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.FilterRow], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.FilterRow], value); }
		}

		public event EventHandler<SummaryValueChangedEventArgs> SummaryValueChanged
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.SummaryValueChanged], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.SummaryValueChanged], value); }
		}

		public event EventHandler<BeforeRowLayoutItemResizedEventArgs> BeforeRowLayoutItemResized
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeRowLayoutItemResized], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeRowLayoutItemResized], value); }
		}

		public event EventHandler<AfterRowLayoutItemResizedEventArgs> AfterRowLayoutItemResized
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.AfterRowLayoutItemResized], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.AfterRowLayoutItemResized], value); }
		}

		public event EventHandler<BeforeRowFilterDropDownPopulateEventArgs> BeforeRowFilterDropDownPopulate
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeRowFilterDropDownPopulate], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeRowFilterDropDownPopulate], value); }
		}

		public event EventHandler<AfterRowFilterDropDownPopulateEventArgs> AfterRowFilterDropDownPopulate
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.AfterRowFilterDropDownPopulate], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.AfterRowFilterDropDownPopulate], value); }
		}

		public event EventHandler<BeforeRowFilterDropDownEventArgs> BeforeRowFilterDropDown
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeRowFilterDropDown], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeRowFilterDropDown], value); }
		}

		public event EventHandler<BeforeCustomRowFilterDialogEventArgs> BeforeCustomRowFilterDialog
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeCustomRowFilterDialog], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeCustomRowFilterDialog], value); }
		}

		public event EventHandler<BeforeGroupPosChangedEventArgs> BeforeGroupPosChanged
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeGroupPosChanged], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeGroupPosChanged], value); }
		}

		public event EventHandler<AfterGroupPosChangedEventArgs> AfterGroupPosChanged
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.AfterGroupPosChanged], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.AfterGroupPosChanged], value); }
		}

		/// <summary>
		/// Adding the same delegate twice keeps two entries in the handler list, so it then runs
		/// twice per raise.
		/// </summary>
		public event EventHandler<BeforeRowInsertEventArgs> BeforeRowInsert
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeRowInsert], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeRowInsert], value); }
		}

		public event EventHandler<BeforeSummaryDialogEventArgs> BeforeSummaryDialog
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeSummaryDialog], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeSummaryDialog], value); }
		}

		#endregion // Events
	}
}
