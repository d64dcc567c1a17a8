using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridBase : System.Windows.Forms.Control
	{
	}
}
