using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class CustomRowFiltersDialog : System.Windows.Forms.Form
	{
	}
}
