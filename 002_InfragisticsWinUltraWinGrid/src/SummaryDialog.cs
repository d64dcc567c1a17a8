using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class SummaryDialog : System.Windows.Forms.Form
	{
	}
}
