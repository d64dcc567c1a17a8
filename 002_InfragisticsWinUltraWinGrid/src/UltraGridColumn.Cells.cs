using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridColumn
	{
		internal object ConvertDisplayTextToDataValue(UltraGridRow row, string displayText, out string error)
		{
			// The steps run in a fixed order: display to editor, then editor to owner, then a
			// conversion to the column's DataType. Each later step runs only while no error has
			// been reported.
			object rv = this.ApplyDataFilter( row, displayText, ConversionDirection.DisplayToEditor, out error );
			if ( GridUtils.IsEmpty( error ) )
				rv = this.ApplyDataFilter( row, rv, ConversionDirection.EditorToOwner, out error );

			// A null result or an earlier filter error skips the type conversion. A null from
			// ConvertValueToDataType on a non-null input counts as a failed conversion and sets
			// the error text.
			if ( null != rv && GridUtils.IsEmpty( error ) )
			{
				// We should be converting the contents of the text field into the editor's value type first.
				// ApplyDataFilter applies the grid or editor's datafilter. It won't convert from string to
				// the editor's value type if the datafilter doesn't do it.
				// 
				rv = this.ConvertValueToDataType( rv );
				if ( null == rv )
					error = SR.GetString( "DataErrorCellUpdateUnableToConvert", "String", this.DataType );
			}

			// This normalizes the out pair. On success error is null, and on failure the returned
			// value is null, so callers can test either one.
			if ( GridUtils.IsEmpty( error ) )
				error = null;
			else
				rv = null;

			return rv;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string GetCellText( UltraGridRow row, object cellVal )
        {
			// PlainText skips editors and formats entirely. For example, a decimal 1.5 shows as
			// its plain ToString.
			if ( this.GetCellDisplayStyleResolved(row) == CellDisplayStyle.PlainText )
			{
				// If cell is null or DBNull, return null text
				if (null == cellVal || System.DBNull.Value == cellVal)
				{
					return this.NullTextResolved;
				}

				// Otherwise return its string representation
				return cellVal.ToString();
			}

			GridEmbeddableEditorOwnerInfoBase editorOwnerInfo = row.GetEditorOwnerInfo( this );

			// If the column has an editor, then give it a chance to convert the
			// value to text.
			//
			string rv = null;
			EmbeddableEditorBase editorInstance = this.GetEditor( row );
			if ( null != editorInstance )
			{
				object destVal = editorInstance.GetDataFilteredDestinationValue( cellVal, 
					ConversionDirection.OwnerToEditor, editorOwnerInfo, row );

				if ( null != editorInstance.DataFilter )
				{
					bool changed = false;
					string error = null;
					bool converted = false;
					object srcVal = editorInstance.GetDataFilteredDestinationValue( destVal,
						ConversionDirection.EditorToDisplay, ref changed, editorOwnerInfo,
						row, ref error, false, false, ref converted );

					// The filter's text is used as the display text only when the filter converted
					// the value to a different string. Otherwise the editor's own DataValueToText
					// is used.
					if ( converted && changed && srcVal is string )
						return (string)srcVal;
				}

				rv = editorInstance.DataValueToText( destVal, editorOwnerInfo, row );

				// Apply the password char or else the character casing.
				//
				// ------------------------------------------------------------------------------
				if ( false == EditorWithText.ApplyPasswordChar( editorOwnerInfo, row, ref rv ) )
					EditorWithText.ApplyCharacterCasing( editorOwnerInfo, row, ref rv );
				// ------------------------------------------------------------------------------
			}

			// Formatting is only the fallback used when there is no editor or the editor gave no
			// text. A null or DBNull cell value then gives NullText.
			if ( null == rv )
			{
				// If the editor provided no text, format the value ourselves.
				//
				rv = cellVal == null || System.DBNull.Value == cellVal ? null : this.FormatDisplayText(cellVal);
			}

			// If no text return NullText
			return rv ?? this.NullTextResolved;
		}

		internal string GetCellText( UltraGridRow row )
		{
			if ( null == row )
				return string.Empty;

			// Use the calculated value if the column has a formula.
			//
			if ( this.HasActiveFormula && row.IsDataRow )
			{
				UltraGridCell cell = row.Cells[this];
				bool isError;
				object calcValue = RefUtils.GetFormulaCalcValue( (FormulaTargetRefBase)cell.CalcReference, out isError, this.FormatInfo );

				if ( ! isError )
					return this.GetCellText( row, calcValue );

				if ( null != calcValue && System.DBNull.Value != calcValue )
					return calcValue.ToString();

				return this.NullTextResolved;
			}

			object cellValue = row.GetCellValue( this );
			return this.GetCellText( row, cellValue );
		}

		#region FormatDisplayText

		private bool IsDataFormattingStipulated
		{
			get 
			{
				return this.formatInfo != null 
					? true 
					: this.format != null && this.format.Length>0;
			}
		}

		private string FormatDisplayText(object dataValue)
		{
			try
			{
				// if no format that applied and this isn't date-time datatype then
				// just return the base ToString
				if ( (this.format == null || this.format.Length < 1) && this.formatInfo == null
					&&  dataValue.GetType() != typeof(DateTime ) )
					return dataValue.ToString();

				if ( dataValue.GetType() == typeof( string ) )
				{
					if ( null != this.formatInfo )
						return ((string)dataValue).ToString( this.formatInfo );
					return dataValue as string;
				}

				if ( dataValue.GetType() == typeof( Int32 ) )
					return ((Int32)dataValue).ToString( this.format, this.formatInfo );

				if ( dataValue.GetType() == typeof( DateTime ) )
				{
					// With no format, a DateTime shows only its short date. It uses formatInfo's
					// culture if that is a CultureInfo, and the current culture otherwise. For
					// example, a date-time at 13:05 shows the date part only.
					if ( this.format == null || this.format.Length < 1 )
					{
						CultureInfo cultureInfo = this.formatInfo as CultureInfo;

						if ( cultureInfo == null )
							cultureInfo = CultureInfo.CurrentCulture;

						// Don't return toString since it will return us the long date/time. We need to use the 
						// short date format property of culture info to do so.
						return ((DateTime)dataValue).ToString( cultureInfo.DateTimeFormat.ShortDatePattern, this.formatInfo );
					}

					return ( (DateTime)dataValue ).ToString( this.format, this.formatInfo );
				}

				if ( dataValue.GetType() == typeof( DayOfWeek ) )
					return ((DayOfWeek)dataValue).ToString( this.format );

				if ( dataValue.GetType() == typeof( UInt32 ) )
					return ((UInt32)dataValue).ToString( this.format, this.formatInfo );

				if ( dataValue.GetType() == typeof( Int64 ) )
					return ((Int64)dataValue).ToString( this.format, this.formatInfo );

				if ( dataValue.GetType() == typeof( UInt64 ) )
					return ((UInt64)dataValue).ToString( this.format, this.formatInfo );

				if ( dataValue.GetType() == typeof( Int16 ) )
					return ((Int16)dataValue).ToString( this.format, this.formatInfo );

				if ( dataValue.GetType() == typeof( UInt16 ) )
					return ((UInt16)dataValue).ToString( this.format, this.formatInfo );

				if ( dataValue.GetType() == typeof ( Double))
					return ((Double)dataValue).ToString( this.format, this.formatInfo );

				if ( dataValue.GetType() == typeof ( float))
					return ((float)dataValue).ToString( this.format, this.formatInfo );

				if ( dataValue.GetType() == typeof (decimal))
					return ((decimal)dataValue).ToString( this.format, this.formatInfo );

				if ( dataValue.GetType() == typeof( byte ) )
					return ((byte)dataValue).ToString( this.format, this.formatInfo );

				if ( dataValue.GetType() == typeof( SByte ) )
					return ((SByte)dataValue).ToString( this.format, this.formatInfo );

				// GUID requires a format argument, so pass in the format.
				//
				if ( dataValue.GetType() == typeof( Guid ) )
					return ((Guid)dataValue).ToString( this.format, this.formatInfo );

				if ( typeof( Color ) == dataValue.GetType( ) )
					return ((Color)dataValue).ToString( );

				if (typeof(bool) == dataValue.GetType())
					return ((bool)dataValue).ToString(this.formatInfo);
			}
			catch( System.Exception )
			{
			}

			return dataValue.ToString();
		}
		#endregion FormatDisplayText

		/// <summary>
		/// Returns the default horizontal alignment of the text in the cell based on the value list and/or data type.
		/// </summary>
		/// <param name="row">The row the cell is in.</param>
		/// <returns>Returns Right if the column has no value list and displays a decimal, double, short, int, long, float or sbyte value. Returns Left otherwise.</returns>
		internal HAlign GetDefaultHorizontalTextAlignment(UltraGridRow row)
		{
			IValueList valueList = this.GetValueList(row);

			if (valueList == null)
			{
				if (this.DataType == typeof(decimal) ||
					this.DataType == typeof(double) ||
					this.DataType == typeof(short) ||
					this.DataType == typeof(int) ||
					this.DataType == typeof(long) ||
					this.DataType == typeof(float) ||
					this.DataType == typeof(float) ||
					this.DataType == typeof(sbyte))
					return HAlign.Right;
			}

			return HAlign.Left;
		}

		/// <summary>
		/// Checks whether the column's button space should be reserved.
		/// </summary>
		/// <param name="row">Row in which the cell may exist</param>
		/// <returns>True if the button area needs to be reserved, regardless of whether it will become active or not.</returns>
		internal bool ShouldBtnElementSpaceBeReserved 
			( UltraGridRow row, ref AppearanceData appResolved, RowScrollRegion rowScrollRegion, ColScrollRegion colScrollRegion )
		{
			if ( !this.IsColumnStyleEditButton( row ) )
				return false;

			// A button that is currently shown always needs its space, so the alignment checks
			// below only matter when the button is hidden.
			if ( this.ShouldBtnElementBeCreated(row, rowScrollRegion, colScrollRegion) )
				return true;

            // Check text align. If Center or Right, then always reserve space for the button.
			// If the alignment is not set, the cell will default to the default alignment of the text.
			// 
			HAlign textHAlign = appResolved.TextHAlign;
			// An unset alignment falls back to the type-based default. For example, an int column
			// without a value list resolves to Right and so reserves space.
			if ( HAlign.Default == textHAlign )
				textHAlign = this.GetDefaultHorizontalTextAlignment( row );

			// With Center or Right text, reserving the space keeps the text in the same place when
			// the button appears and disappears. Left-aligned single-line text gets no reserved
			// space when the button is hidden.
			switch ( textHAlign )
			{
				case HAlign.Center:
				case HAlign.Right:
					return true;
			}

			if ( this.IsCellMultiLine )
				return true;

			return false;
		}

		/// <summary>
		/// Returns true if the mouse cursor is currently over the cell
		/// </summary>
		/// <param name="row">The row the cell is in.</param>
		/// <returns>True if the mouse cursor is currently over the cell, otherwise false</returns>
		internal bool IsCursorOverCell( UltraGridRow row )
		{
			return this.IsCursorOverCell( row, null, null );
		}

		internal bool IsCursorOverCell( UltraGridRow row, RowScrollRegion rowScrollRegion, ColScrollRegion colScrollRegion )
		{
			// try to get the current mouse position and convert it into client coords
			// and then test it agains the cui
			Point point = Cursor.Position;

			// Convert the point into the editor container control's coordinate system.
			//
			point = this.Layout.Grid.EditorContainerControl.PointToClient( point );

            // Null regions default to the active ones, which is what the single-argument overload
            // relies on.
            if ( null == rowScrollRegion )
                rowScrollRegion = this.Layout.ActiveRowScrollRegion;

            if ( null == colScrollRegion )
                colScrollRegion = this.Layout.ActiveColScrollRegion;


			UIElement gridElement = this.Layout.GetUIElement(false, false);

			if (gridElement != null)
			{
				UIElement element = gridElement.ElementFromPoint(point);
				if (element != null && !(element is CellUIElementBase))
					element = element.GetAncestor(typeof(CellUIElementBase));

				if (element is CellUIElementBase && 
					this == ((CellUIElementBase)element).Column)
					if (((CellUIElementBase)element).Row == row &&
						((CellUIElementBase)element).ClipRect.Contains(point))
					{						
						// Matching column and row is not enough: the same cell can be drawn in
						// several scroll-region intersections, so the element must also belong to
						// the requested pair of regions.
						RowColRegionIntersectionUIElement intersectUI = (RowColRegionIntersectionUIElement)
							element.GetAncestor(typeof(RowColRegionIntersectionUIElement));
						if ( null != intersectUI && intersectUI.ColScrollRegion == colScrollRegion
							&& intersectUI.RowScrollRegion == rowScrollRegion )
							return true;
					}
			}
			return false;
		}

		/// <summary>
		/// Checks whether the column's button element should be created as determined by the column's 
		/// ButtonDisplayStyle and the active scrolregion.
		/// </summary>
		/// <param name="row">Row in which the cell may exist</param>
		/// <returns>True if button should be created, and false otherwise.</returns>
		internal bool ShouldBtnElementBeCreated(UltraGridRow row, RowScrollRegion rowScrollRegion, ColScrollRegion colScrollRegion)
		{
			// check to make sure the column used buttons
			if ( !this.IsColumnStyleButton(row) && !this.IsColumnStyleEditButton(row) )
				return false;

			// check if the scroll regions are the active ones
			bool isActiveRegion = rowScrollRegion == this.Layout.ActiveRowScrollRegion && colScrollRegion == this.Layout.GetActiveColScrollRegion(false);

			// The active cell always shows its button, whatever the ButtonDisplayStyle, but only
			// when both scroll regions passed in are the active ones. Passing null regions never
			// matches here.
			if (isActiveRegion && row.Cells.HasCell(this) && row.Cells[this] == this.Layout.ActiveCell)
				return true;

			bool isBtn = false;

			switch ( this.ButtonDisplayStyle )
			{
				case ButtonDisplayStyle.OnMouseEnter:
				{
					if ( this.IsCursorOverCell( row, rowScrollRegion, colScrollRegion ) )
					{
						//  don't create a button for cell's that can't receive focus
						if ( Activation.Disabled != row.GetCellActivationResolved( this ) )
							isBtn = true;
					}
					break;
				}
				case ButtonDisplayStyle.Always:
				{
					isBtn = true;
					break;
				}
				case ButtonDisplayStyle.OnCellActivate:
				{
					// Only the active cell, checked above, displays the button.
					break;
				}
				case ButtonDisplayStyle.OnRowActivate:
				{
					if ( isActiveRegion && this.Layout.ActiveRow == row )
					{
						if ( Activation.Disabled != row.GetCellActivationResolved( this ) )
							isBtn = true;
					}
					break;
				}
			}

			return isBtn;
		}

		#region CanCellEnterEditMode

		internal bool CanCellEnterEditMode( UltraGridRow row )
		{
			return this.CanCellEnterEditMode( row, false );
		}

		/// <summary>
		/// Returns whether a cell of this column in the specified row can enter edit mode.
		/// </summary>
		/// <param name="row">The row the cell is in.</param>
		/// <param name="isEnteringFromTemplate">If true, then the row's edit template
		/// won't be checked.</param>
		/// <returns>True if the cell can enter edit mode, otherwise false.</returns>
		internal bool CanCellEnterEditMode( UltraGridRow row, bool isEnteringFromTemplate )
		{
			// If the row's associated row edit template is shown, then cell's can't independently
			// enter edit mode. So return false.
			//
			if ( !isEnteringFromTemplate )
			{
				UltraGridRowEditTemplate rowEditTemplate = row.RowEditTemplateResolved;
				// Only a modeless template that is currently shown blocks this. Modal templates
				// and hidden ones do not, and callers coming from the template skip the check.
				if ( null != rowEditTemplate && RowEditTemplateDisplayMode.Modeless == rowEditTemplate.DisplayMode && rowEditTemplate.IsShown )
					return false;
			}

			if ( !row.IsFilterRow )
			{
				EmbeddableEditorBase editor = this.GetEditor( row );

				// Use the CanEditType method instead of comparing the type as it doesn't support
				// inheritance properly.
				// 
				if ( null != editor && ! editor.CanEditType( this.EditorOwnerInfo.GetDataType( row ) ) )
					return false;
			}
			else
			{
				// Image renderer can't be edited in the filter row.
				EmbeddableEditorBase filterRowEditor = this.GetEditor( row );

				if ( filterRowEditor is EmbeddableImageRenderer )
					return false;
			}

			// Include the ones marked as NoEdit as well as the disabled ones.
			//
			// --------------------------------------------------------------------------
			Activation resolvedActivation = row.GetCellActivationResolved( this );
			// NoEdit cells can still take focus but never enter edit mode, so both NoEdit and
			// Disabled block it.
			if ( Activation.Disabled == resolvedActivation || Activation.NoEdit == resolvedActivation )
				return false;
			// --------------------------------------------------------------------------

			return true;
		}

		#endregion // CanCellEnterEditMode

		#region CanBeModified

		internal bool CanBeModified(UltraGridRow row)
		{
            // If the column has a formula then don't allow to edit the cell.
            //
            if ( this.HasActiveFormula )
                return false;

			// An existing cell decides for itself. The checks below only apply to cells that have
			// not been created yet.
			if ( row.HasCell( this ) )
				return row.Cells[this].CanBeModified;

			// If the cell does not exist, then we need to first check the activation on
			// the column before checking the column's locked flags.
			//
			if ( row.GetCellActivationResolved( this ) != Activation.AllowEdit )
				return false;

			if ( this.IsReadOnly )
			{
				// Add rows can still be modified unless the data column is computed.
				//
				if ( row.IsAddRow || row.IsTemplateAddRow )
					return ! this.DataColumnHasExpression;

				return false;
			}

			return true;
		}
		#endregion // CanBeModified

		#region DataColumnHasExpression

		internal bool DataColumnHasExpression
		{
			get
			{
				DataColumn dataColumn = this.GetDataColumn( );
				// Non-DataTable sources have no DataColumn, so they never count as having an
				// expression.
				string dataExpression = null != dataColumn ? dataColumn.Expression : null;
				return null != dataExpression && dataExpression.Length > 0;
			}
		}

		#endregion // DataColumnHasExpression

		/// <summary>
		///   Returns column's index and key as strings
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			// With an empty key, the text falls back to the index. For example, "Column#3
			// [hidden]".
			if (this.Key == null || this.Key.Length == 0)
			{
				sb.Append("Column#");
				sb.Append(this.Index);
			}
			else
			{
				sb.Append(this.Key);
			}

			if (this.Header.Hidden)
				sb.Append(" [hidden]");

			return sb.ToString();
		}

		// TempSortIndicator allows us to temporarily
		// override the SortIndicator (e.g. print)
		/// <summary>
		///   Temporary sort indicator which affects how the column shows itself w/o
		///   actually performing data sorting
		/// </summary>
		internal SortIndicator TempSortIndicator
		{
			get { return this.tempSortIndicator; }
			set { this.tempSortIndicator = value; }
		}
		/// <summary>
		///   Advances the sort indicator in response to a header click:
		///    - no sorting goes to the initial sort direction
		///    - sort ascending goes to sort descending
		///    - sort descending goes to sort ascending (no sorting at design time)
		/// </summary>		
		internal bool ClickSortIndicator()
		{
			// If the column is a sorted group-by column, then call ClickGroupByButton and return.
			//
			if ( SortIndicator.None != this.sortIndicator && this.IsGroupByColumn )
			{
				this.ClickGroupByButton( );
				return true;
			}

			// Holding the shift key with multi-column sorting keeps the existing
			// sorted columns.
			// 
			bool clearOtherSortedColumns = true;

			switch ( this.band.HeaderClickActionResolved )
			{
				case HeaderClickAction.SortMulti:
				{
					// Shift is read at the time of the click, so only SortMulti can keep the other
					// sorted columns. SortSingle always clears them.
					if ( (Control.ModifierKeys & Keys.Shift) != 0 )
						clearOtherSortedColumns = false;

					// A Disabled indicator swallows the click: it returns true but leaves the sort
					// unchanged.
					if ( Infragistics.Win.UltraWinGrid.SortIndicator.Disabled == this.Header.SortIndicator )
						return true;

					break;
				}

				case HeaderClickAction.SortSingle:
				{
					if ( Infragistics.Win.UltraWinGrid.SortIndicator.Disabled == this.Header.SortIndicator )
						return true;

					break;
				}
				// Any other header click action does not sort, and false tells the caller that the
				// click was not handled as a sort.
				default:
					return false;
			}

			SortIndicator newSortIndicator = SortIndicator.None;

			// Reads the lowercase header field, while the Disabled checks above read the Header
			// property. A header with no sort goes to the resolved initial direction, Ascending
			// goes to Descending, and Descending goes back to Ascending, or to None in design
			// mode.
			switch (this.header.SortIndicator)
			{
					// Intialize the initial sort direction here rather than assuming ascending
					// in the beginning.
					//
				case SortIndicator.None:
					newSortIndicator = this.GetResolvedSortIndicatorBasedOnInitSortDirection( );
					break;

				case SortIndicator.Ascending:
					newSortIndicator = SortIndicator.Descending;
					break;

				case SortIndicator.Descending:
					// Added code to reset the grid back to unsorted state when using designer. Basically if we are
					// going to transition into ascending state and we are in the design mode, then simply go into
					// the unsorted state instead.
					//
					if ( this.Layout.Grid.DesignMode )
						newSortIndicator = SortIndicator.None;
					else
						newSortIndicator = SortIndicator.Ascending;
					break;
			}

			this.band.SetSortedColumn( this, newSortIndicator, clearOtherSortedColumns );

			return true;
		}

		private SortIndicator GetResolvedSortIndicatorBasedOnInitSortDirection( )
		{
			// The direction is resolved from the column, then the band override, then the layout
			// override. The first value that is not Default wins, and a Default at every level
			// sorts ascending.
			SortDirection initSortDir = SortDirection.Default != this.InitialSortDirection
				? this.InitialSortDirection
				: SortDirection.Default != this.Band.Override.InitialSortDirection
				? this.Band.Override.InitialSortDirection
				: this.GetGrid( ).DisplayLayout.Override.InitialSortDirection;

			switch ( initSortDir )
			{
				case SortDirection.Default:
				case SortDirection.Ascending:
					return SortIndicator.Ascending;
				default:// SortDirection.Descending:
					return SortIndicator.Descending;
			}			
		}
	}
}
