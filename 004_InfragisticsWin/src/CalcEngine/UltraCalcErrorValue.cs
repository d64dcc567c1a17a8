namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// An error result, such as #DIV/0!, with an optional message.
	/// </summary>
	public class UltraCalcErrorValue
	{
		private UltraCalcErrorCode code;
		private string message;

		public UltraCalcErrorValue(UltraCalcErrorCode code) : this(code, null)
		{
		}

		public UltraCalcErrorValue(UltraCalcErrorCode code, string message)
		{
			this.code = code;
			this.message = message;
		}

		public UltraCalcErrorCode Code
		{
			get { return this.code; }
		}

		/// <summary>
		/// What caused the error, or null.
		/// </summary>
		public string Message
		{
			get { return this.message; }
		}

		public override string ToString()
		{
			switch (this.code)
			{
				case UltraCalcErrorCode.Ref:
					return "#REF!";
				case UltraCalcErrorCode.Value:
					return "#VALUE!";
				case UltraCalcErrorCode.DivByZero:
					return "#DIV/0!";
				case UltraCalcErrorCode.NA:
					return "#N/A";
				case UltraCalcErrorCode.Num:
					return "#NUM!";
				default:
					return "#ERROR!";
			}
		}
	}
}
