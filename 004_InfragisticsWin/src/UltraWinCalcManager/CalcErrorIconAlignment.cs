namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Where the error icon shows beside a control; the values past Default are those of ErrorIconAlignment.
	/// </summary>
	public enum CalcErrorIconAlignment
	{
		/// <summary>The manager's alignment, else MiddleRight.</summary>
		Default = -1,
		TopLeft = System.Windows.Forms.ErrorIconAlignment.TopLeft,
		TopRight = System.Windows.Forms.ErrorIconAlignment.TopRight,
		MiddleLeft = System.Windows.Forms.ErrorIconAlignment.MiddleLeft,
		MiddleRight = System.Windows.Forms.ErrorIconAlignment.MiddleRight,
		BottomLeft = System.Windows.Forms.ErrorIconAlignment.BottomLeft,
		BottomRight = System.Windows.Forms.ErrorIconAlignment.BottomRight,
	}
}
