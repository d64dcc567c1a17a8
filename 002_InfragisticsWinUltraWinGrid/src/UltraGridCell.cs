using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The cell of a row in a column: reads and writes the row's list object.</summary>
	public class UltraGridCell : ActivateableGridItemBase
	{
		private readonly UltraGridRow row;
		private readonly UltraGridColumn column;

		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			this.row = row;
			this.column = column;
		}

		public UltraGridRow Row
		{
			get { return this.row; }
		}

		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		public UltraGridBand Band
		{
			get { return this.row.Band; }
		}

		/// <summary>The data value; setting it writes the data source, after BeforeCellUpdate.</summary>
		public object Value
		{
			get { return this.row.GetCellValue(this.column); }
			set
			{
				UltraGridBase grid = this.row.Layout.Grid;

				if (null != grid)
				{
					BeforeCellUpdateEventArgs e = new BeforeCellUpdateEventArgs(this.row, this.column, value);
					grid.FireEvent(GridEventIds.BeforeCellUpdate, e);

					if (e.Cancel)
						return;
				}

				this.row.SetCellValue(this.column, value, true, true);
			}
		}

		/// <summary>The value as the column shows it.</summary>
		public string Text
		{
			get { return this.column.GetCellText(this.row); }
		}

		private CellAccessibleObject accessibilityObject;

		public AccessibleObject AccessibilityObject
		{
			get { return this.accessibilityObject ?? ( this.accessibilityObject = new CellAccessibleObject( this ) ); }
		}

		/// <summary>True when the cell's value may be changed: it allows edit and its column is not read-only.</summary>
		internal bool CanBeModified
		{
			get { return Activation.AllowEdit == this.Activation && !this.column.IsReadOnly; }
		}

		private UltraGridCellReference calcReference;

		internal Activation ActivationResolvedInternal
		{
			get { return this.Activation; }
		}

		/// <summary>True when the cell's column is hidden.</summary>
		internal bool InternalHidden
		{
			get { return this.column.Hidden; }
		}

		/// <summary>The cell's calc reference, made on first use.</summary>
		internal object CalcReference
		{
			get { return this.calcReference ?? ( this.calcReference = new UltraGridCellReference( this ) ); }
		}

		/// <summary>Repaints the cell, its element showing the cell as it is now.</summary>
		internal void InvalidateItem()
		{
			UIElement element = this.GetUIElement(null, null);

			if (null != element)
				element.DirtyChildElements();

			this.row.Layout.DirtyGridElement(false, true);
		}

		internal void InvalidateItemAllRegions()
		{
			this.InvalidateItem();
		}

		/// <summary>True when the cell is among the grid's selected cells.</summary>
		public bool Selected
		{
			get
			{
				UltraGrid grid = this.row.Layout.Grid as UltraGrid;
				return null != grid && grid.HasSelectedBeenAllocated && grid.Selected.Cells.Contains(this);
			}
		}

		internal EmbeddableEditorBase EditorResolved
		{
			get { return this.row.GetEditorResolved(this.column); }
		}

		/// <summary>The cell's element within the row's element in the scroll regions given.</summary>
		internal UIElement GetUIElement(RowScrollRegion rsr, ColScrollRegion csr)
		{
			UIElement rowElement = this.row.GetUIElement(rsr, csr, true);
			return null == rowElement ? null : rowElement.GetDescendant(typeof(CellUIElementBase), this.column);
		}

		/// <summary>The rectangle of the active cell's border: the stroke's centre line when forDestination is false, else the area the stroke covers.</summary>
		internal static Rectangle CalculateCellOverlayRect(UIElement cellElement, int borderThickness, bool forDestination)
		{
			Rectangle rect = cellElement.Rect;

			if (forDestination)
				return rect;

			int half = borderThickness / 2;
			return new Rectangle(rect.X + half, rect.Y + half, rect.Width - borderThickness, rect.Height - borderThickness);
		}

		#region Activation and edit mode

		/// <summary>Makes this the grid's active cell, ending the edit of another cell first; false when it can't be.</summary>
		public bool Activate()
		{
			UltraGridBase grid = this.row.Layout.Grid;

			if (null == grid || Activation.Disabled == this.Activation || this.row.IsDisabled)
				return false;

			if (grid.ActiveCell != this && !this.row.Layout.ExitEditModeHelper(true, false))
				return false;

			grid.ActiveCell = this;
			this.InvalidateItem();
			return grid.ActiveCell == this;
		}

		/// <summary>True while the cell's editor edits it in place.</summary>
		public bool IsInEditMode
		{
			get
			{
				UltraGridBase grid = this.row.Layout.Grid;
				return null != grid && grid.CellInEditMode == this && this.row.GetEditorResolved(this.column).IsInEditMode;
			}
		}

		/// <summary>Activates the cell and starts its editor over the cell's element; false when the cell can't be edited.</summary>
		public bool EnterEditMode()
		{
			if (this.IsInEditMode)
				return true;

			UltraGridBase grid = this.row.Layout.Grid;
			EmbeddableEditorBase editor = this.row.GetEditorResolved(this.column);

			if (null == grid || null == editor || !this.column.CanCellEnterEditMode(this.row) || !this.Activate())
				return false;

			UIElement element = this.GetUIElement(grid.ActiveRowScrollRegion, grid.ActiveColScrollRegion);

			if (null == element || !editor.EnterEditMode(this.row.GetEditorOwnerInfo(this.column), this.row, element.RectInsideBorders))
				return false;

			grid.CellInEditMode = this;
			return true;
		}

		/// <summary>Ends the edit: the typed value is written unless cancelEdit; false, still editing, when the value is refused.</summary>
		public bool ExitEditMode(bool cancelEdit)
		{
			if (!this.IsInEditMode)
				return true;

			if (!this.row.GetEditorResolved(this.column).ExitEditMode(!cancelEdit))
				return false;

			this.row.Layout.Grid.CellInEditMode = null;
			this.InvalidateItem();
			return true;
		}

		#endregion // Activation and edit mode

		#region CellAccessibleObject

		/// <summary>A cell for accessibility clients: the column's caption as name, the cell's text as value, the row as parent.</summary>
		public class CellAccessibleObject : AccessibleObjectWrapper
		{
			private readonly UltraGridCell cell;

			public CellAccessibleObject(UltraGridCell cell)
			{
				this.cell = cell;
			}

			/// <summary>The cell element's rectangle on screen; empty while the cell is not shown.</summary>
			public override Rectangle Bounds
			{
				get
				{
					UIElement element = this.cell.GetUIElement(this.cell.Row.Layout.ActiveRowScrollRegion, this.cell.Row.Layout.ActiveColScrollRegion);
					return null == element || null == element.Control ? Rectangle.Empty : element.Control.RectangleToScreen(element.ClipRect);
				}
			}

			public override string Name
			{
				get { return this.cell.Column.Header.Caption; }
			}

			/// <summary>The cell's text; set, the text converted to the column's type is written where the cell can be edited.</summary>
			public override string Value
			{
				get { return this.cell.Text; }
				set
				{
					string error;
					object dataValue = this.cell.Column.ConvertDisplayTextToDataValue(this.cell.Row, value, out error);

					if (this.cell.CanBeModified && null == error)
						this.cell.Value = dataValue;
				}
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.Cell; }
			}

			public override AccessibleObject Parent
			{
				get { return this.cell.Row.AccessibilityObject; }
			}

			/// <summary>The neighbouring cell: in the next or previous column shown, or in the same column of the row above or below.</summary>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				UltraGridRow row = this.cell.Row;
				UltraGridColumn column = null;

				switch (navdir)
				{
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Previous:
						column = this.cell.Column.GetRelatedVisibleColumn(VisibleRelation.Prior);
						break;
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
						column = this.cell.Column.GetRelatedVisibleColumn(VisibleRelation.Next);
						break;
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
						row = AccessibleNavigation.Up == navdir ? row.GetPrevVisibleRelative(false, false, false) : row.GetNextVisibleRelative(false, false, false);
						column = null != row && row.Band == this.cell.Band ? this.cell.Column : null;
						break;
				}

				return null == column ? null : row.Cells[column].AccessibilityObject;
			}

			protected override Control GetMarshallingControl()
			{
				return this.cell.Row.Layout.Grid;
			}
		}

		#endregion // CellAccessibleObject

		/// <summary>How far the user may change the cell: the column's and row's activation.</summary>
		public Activation Activation
		{
			get
			{
				Activation rowActivation = this.row.ActivationResolvedInternal;
				Activation columnActivation = this.column.CellActivation;
				return (Activation)Math.Max((int)rowActivation, (int)columnActivation);
			}
		}
	}
}
