using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// How far an adjustable element may be dragged each way (up and left are negative), and the bars shown while it is.
	/// </summary>
	public struct UIElementAdjustmentRangeParams
	{
		public int maxDeltaUp;
		public int maxDeltaDown;
		public int maxDeltaLeft;
		public int maxDeltaRight;
		public Rectangle upDownAdjustmentBar;
		public Rectangle leftRightAdjustmentBar;
	}
}
