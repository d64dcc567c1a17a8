namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Contains information relative to a masked edit error
	/// </summary>
	public class MaskErrorInfo
	{
		/// <summary>
		/// Created only inside the grid; only CancelBeep can be changed by handlers.
		/// </summary>
		private string invalidText;
		private bool cancelBeep;
		/// <summary>
		/// The -1 initial value is always replaced by the constructor's startPos argument.
		/// </summary>
		private int startPos = -1;

		internal MaskErrorInfo( string invalidText, int startPos )
		{
			this.invalidText = invalidText;
			this.startPos = startPos;
		}

		/// <summary>
		/// Returns the invalid text that was typed into the grid
		/// </summary>
		public string InvalidText
		{
			get
			{
				return this.invalidText;
			}			
		}
		/// <summary>
		/// Returns a value indicating the position in the text where the error occurred
		/// </summary>
		public int StartPos
		{
			get
			{
				return this.startPos;
			}
		}
		/// <summary>
		/// Returns or sets a value indicating whether a beep sound should be played
		/// </summary>
		public bool CancelBeep
		{
			get
			{
				return this.cancelBeep;
			}
			set
			{
				// Defaults to false, so the beep plays unless a handler sets this.
				this.cancelBeep = value;
			}
		}

	}
}
