using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What the grid shows while it exports in the background: the image shown when done, and whether a cancel button shows.</summary>
	internal class AsyncExportStatusDisplay
	{
		internal Image AsyncExportCompleteImage { get; set; }

		internal bool ShowCancelButton { get; set; }
	}
}
