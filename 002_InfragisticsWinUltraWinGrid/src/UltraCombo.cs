using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Touch;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A text area showing the selected row's DisplayMember text over a drop-down grid of its DataSource; its Value is the row's ValueMember.</summary>
	public class UltraCombo : UltraDropDownBase
	{
		private ComboKeyActionMappings keyActionMappings;
		private DropDownDisplay dropDownDisplay;
		private bool droppedDown;

		/// <summary>Keys.LButton or Keys.Alt where a press on the text area or Alt closed the rows before the combo got that input, as under Mono; else None.</summary>
		private Keys closingInput;

		public UltraCombo()
		{
			this.BackColor = SystemColors.Window;
		}

		#region Properties

		/// <summary>The keys and the actions they perform in the combo's state.</summary>
		public ComboKeyActionMappings KeyActionMappings
		{
			get
			{
				if (null == this.keyActionMappings)
					this.keyActionMappings = new ComboKeyActionMappings();

				return this.keyActionMappings;
			}
		}

		/// <summary>The selected row's ValueMember cell; setting a value selects the row that holds it.</summary>
		public object Value
		{
			get { return null == this.SelectedRow ? null : this.SelectedRow.GetCellValue(this.ValueColumn); }
			set
			{
				int index;
				((IValueList)this).GetText(value, out index);
				this.SelectedRow = index < 0 ? null : this.Rows[index];
			}
		}

		/// <summary>The selected row's DisplayMember text.</summary>
		public override string Text
		{
			get { return null == this.SelectedRow ? string.Empty : this.DisplayColumn.GetCellText(this.SelectedRow); }
		}

		public bool IsDroppedDown
		{
			get { return this.droppedDown; }
		}

		/// <summary>The control in the drop-down that shows the rows.</summary>
		internal override Control ControlForGridDisplay
		{
			get
			{
				if (null == this.dropDownDisplay)
					this.dropDownDisplay = new DropDownDisplay(this);

				return this.dropDownDisplay;
			}
		}

		private UltraComboState CurrentState
		{
			get
			{
				UltraComboState state = this.droppedDown ? UltraComboState.IsDroppedDown : UltraComboState.None;
				return null == this.SelectedRow ? state : state | UltraComboState.Row;
			}
		}

		#endregion // Properties

		#region Actions

		/// <summary>Performs the action where the combo's state allows it; true when it did.</summary>
		public bool PerformAction(UltraComboAction action)
		{
			if (!this.KeyActionMappings.IsActionAllowed(action, (long)this.CurrentState))
				return false;

			int index = null == this.SelectedRow ? -1 : this.SelectedRow.Index;
			int page = this.DisplayLayout.ActiveRowScrollRegion.ScrollBarInfo.LargeChange;

			switch (action)
			{
				case UltraComboAction.PrevRow:
					return this.SelectRow(index - 1);
				case UltraComboAction.NextRow:
					return this.SelectRow(index + 1);
				case UltraComboAction.FirstRow:
					return this.SelectRow(0);
				case UltraComboAction.LastRow:
					return this.SelectRow(this.Rows.Count - 1);
				case UltraComboAction.PageUp:
					return this.SelectRow(Math.Max(0, index - page));
				case UltraComboAction.PageDown:
					return this.SelectRow(Math.Min(this.Rows.Count - 1, index + page));
				case UltraComboAction.CloseDropdown:
					DropDownManager.CloseDropDown(this);
					return true;
				case UltraComboAction.ToggleDropdown:
					if (this.droppedDown)
						DropDownManager.CloseDropDown(this);
					else
						this.DropDown();

					return true;
			}

			return false;
		}

		private bool SelectRow(int index)
		{
			if (index < 0 || index >= this.Rows.Count)
				return false;

			this.SelectedRow = this.Rows[index];
			this.DisplayLayout.ActiveRowScrollRegion.ScrollRowIntoView(this.SelectedRow);
			return true;
		}

		/// <summary>Unless BeforeDropDown cancels, shows up to eight rows under the text area, the selected one in view, and raises AfterDropDown.</summary>
		private void DropDown()
		{
			CancelableDropDownEventArgs e = new CancelableDropDownEventArgs(this);
			this.FireEvent(GridEventIds.BeforeDropDown, e);

			if (e.Cancel || 0 == this.DisplayLayout.Bands.Count)
				return;

			int height = this.DisplayLayout.Bands[0].GetTotalHeaderHeight() + 2;

			for (int i = 0; i < Math.Min(8, this.Rows.Count); i++)
				height += this.Rows[i].Height;

			// Room for the vertical scroll bar keeps the columns from asking for a horizontal one.
			int width = this.DisplayLayout.ActiveColScrollRegion.GetTotalExtent() + this.DisplayLayout.VerticalScrollBarWidthResolved + 2;
			this.ControlForGridDisplay.Font = this.Font;
			this.ControlForGridDisplay.Size = new Size(Math.Max(this.Width, width), height);
			ToolStripDropDown dropDown = DropDownManager.DropDown(this, this.ControlForGridDisplay, this.RectangleToScreen(this.ClientRectangle));
			dropDown.PreviewKeyDown += this.OnDropDownPreviewKeyDown;
			dropDown.Closed += this.OnDropDownClosed;
			this.droppedDown = true;

			if (null != this.SelectedRow)
				this.DisplayLayout.ActiveRowScrollRegion.ScrollRowIntoView(this.SelectedRow);

			this.Invalidate();
			this.FireEvent(GridEventIds.AfterDropDown, new DropDownEventArgs(this));
		}

		/// <summary>The drop-down has closed, however it was closed: raises AfterCloseUp.</summary>
		private void OnDropDownClosed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			this.droppedDown = false;
			this.closingInput = ToolStripDropDownCloseReason.AppClicked == e.CloseReason && this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)) ? Keys.LButton : ToolStripDropDownCloseReason.Keyboard == e.CloseReason ? Keys.Alt : Keys.None;
			this.Invalidate();
			this.FireEvent(GridEventIds.AfterCloseUp, new DropDownEventArgs(this));
		}

		#endregion // Actions

		#region Input and drawing

		protected override bool IsInputKey(Keys keyData)
		{
			return null != this.GetMapping(keyData) || base.IsInputKey(keyData);
		}

		/// <summary>A key performs the action its mapping gives in the combo's state; a key pressed with the Alt that closed the rows performs none.</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			ComboKeyActionMapping mapping = e.Handled || (e.Alt && Keys.Alt == this.closingInput) ? null : this.GetMapping(e.KeyData);
			this.closingInput = Keys.None;

			if (null != mapping)
				e.Handled = this.PerformAction(mapping.ActionCode);
		}

		/// <summary>While the rows are dropped down their window gets the keys: a key the combo maps is kept from the window's own handling, whether or not its action can be performed.</summary>
		private void OnDropDownPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			ComboKeyActionMapping mapping = this.GetMapping(e.KeyData);
			e.IsInputKey = null != mapping;

			if (e.IsInputKey)
				this.PerformAction(mapping.ActionCode);
		}

		private ComboKeyActionMapping GetMapping(Keys keyData)
		{
			// Shift, Control and Alt stand 16 bits above SpecialKeys' Shift, Ctrl and Alt.
			SpecialKeys specialKeys = (SpecialKeys)((int)(keyData & Keys.Modifiers) >> 16);
			return (ComboKeyActionMapping)this.KeyActionMappings.GetMapping(keyData & Keys.KeyCode, (long)this.CurrentState, specialKeys);
		}

		/// <summary>A click on the text area takes the focus and drops the rows down or closes them.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			this.Focus();

			if (MouseButtons.Left == e.Button && Keys.LButton != this.closingInput)
				this.PerformAction(UltraComboAction.ToggleDropdown);

			this.closingInput = Keys.None;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int buttonWidth = SystemInformation.VerticalScrollBarWidth;
			Rectangle textRect = new Rectangle(3, 0, this.Width - buttonWidth - 5, this.Height);

			TextRenderer.DrawText(e.Graphics, this.Text, this.Font, textRect, this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			ControlPaint.DrawComboButton(e.Graphics, this.Width - buttonWidth - 2, 2, buttonWidth, this.Height - 4, this.droppedDown ? ButtonState.Pushed : ButtonState.Normal);
			ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, Border3DStyle.Sunken);
		}

		/// <summary>What repaints the combo repaints the rows in its drop-down too.</summary>
		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			base.OnInvalidated(e);
			this.ControlForGridDisplay.Invalidate();
		}

		#endregion // Input and drawing

		#region Touch

		/// <summary>A touch gesture over the drop-down, by the combo's event ids: its start closes another control's drop-down, a pan scrolls the rows.</summary>
		protected virtual void OnGesture(GestureEventArgs e)
		{
			if (!GestureConsumer.SupportsGestures(this) || GestureConsumer.PerformDefaultAction(e))
				return;

			switch (GestureConsumer.ToComboEventId(e.GestureEventId))
			{
				case ComboEventIds.GestureStarting:
					GestureConsumer.StartGesture(this, this.ControlForGridDisplay, null, null);
					break;
				case ComboEventIds.PanGesture:
					this.PanRows(GestureConsumer.GetGestureInfo(this.DisplayLayout, e.Location), e);
					break;
			}
		}

		#endregion // Touch

		#region Events

		public event EventHandler<CancelableDropDownEventArgs> BeforeDropDown
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.BeforeDropDown], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.BeforeDropDown], value); }
		}

		public event EventHandler<DropDownEventArgs> AfterDropDown
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.AfterDropDown], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.AfterDropDown], value); }
		}

		public event EventHandler<DropDownEventArgs> AfterCloseUp
		{
			add { this.Events.AddHandler(EventKeys[(int)GridEventIds.AfterCloseUp], value); }
			remove { this.Events.RemoveHandler(EventKeys[(int)GridEventIds.AfterCloseUp], value); }
		}

		#endregion // Events

		/// <summary>The control the drop-down holds: it shows the combo's rows; a click on a row selects it and closes the drop-down.</summary>
		private class DropDownDisplay : Control
		{
			private readonly UltraCombo combo;

			public DropDownDisplay(UltraCombo combo)
			{
				this.combo = combo;
				this.DoubleBuffered = true;
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				UIElement element = this.combo.ControlUIElement.ElementFromPoint(e.Location);
				RowUIElementBase rowElement = null == element ? null : element.GetAncestor(typeof(RowUIElementBase)) as RowUIElementBase;

				if (MouseButtons.Left != e.Button || null == rowElement)
				{
					base.OnMouseDown(e);
					return;
				}

				this.combo.SelectedRow = rowElement.Row;
				DropDownManager.CloseDropDown(this.combo);
			}
		}
	}
}
