using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Class that contains information about the data error that occurred on the grid.
	/// </summary>
	public class DataErrorInfo
	{
		/// <summary>
		/// Every field is read-only and set only through internal constructors, so only the grid
		/// creates these objects.
		/// </summary>
		private Exception exception;
		private UltraGridRow row;
		private UltraGridCell cell;
		private string errorText;
		private object invalidValue;
		/// <summary>
		/// Stays Unspecified when the parameterless constructor is used; every other field is then
		/// null.
		/// </summary>
		private DataErrorSource source = DataErrorSource.Unspecified;

		/// <summary>
		/// Initializes a new <see cref="DataErrorInfo"/> object.
		/// </summary>
		internal DataErrorInfo( )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="DataErrorInfo"/> object.
		/// </summary>
		/// <param name="exception">Exception that was thrown.</param>
		/// <param name="invalidValue">The invalid value. The value the user changed the cell's value to or tried to change the cell's value to.</param>
		/// <param name="row">Row in which error occurred.</param>
		/// <param name="cell">Cell about which the error is being raised</param>
		/// <param name="source">Source of the error</param>
		/// <param name="errorText">Error text.</param>
		internal DataErrorInfo( Exception exception, object invalidValue, UltraGridRow row, UltraGridCell cell, 
			DataErrorSource source, string errorText )
		{
			// Any of these arguments may be null; each is stored as given without checks.
			this.exception = exception;
			// Holds the value the user entered or tried to enter, not the cell's current value.
			this.invalidValue = invalidValue;
			this.row = row;
			this.cell = cell;
			this.source = source;
			this.errorText = errorText;
		}

		/// <summary>
		/// Exception that was thrown. Read-only.
		/// </summary>
		public Exception Exception
		{
			get
			{
				return this.exception;
			}
		}
		
		/// <summary>
		/// Row in which error occurred. Read-only.
		/// </summary>
		public UltraGridRow Row
		{
			get
			{
				return this.row;
			}
		}

		/// <summary>
		/// Cell about which the error is being raised. Read-only.
		/// </summary>
		public UltraGridCell Cell
		{
			get
			{
				return this.cell;
			}
		}

		/// <summary>
		/// Error text.
		/// </summary>
		public string ErrorText
		{
			get
			{
				return this.errorText;
			}
		}

		/// <summary>
		/// The invalid value. Read only.
		/// </summary>
		public object InvalidValue
		{
			get
			{
				return this.invalidValue;
			}
		}

		/// <summary>
		/// Source of the error. Read-only.
		/// </summary>
		public DataErrorSource Source
		{
			get
			{
				return this.source;
			}
		}
	}
}
