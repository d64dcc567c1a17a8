using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The chart's tooltip: a small box over the chart showing the value under the mouse.
	/// </summary>
	public class Tooltip : Label
	{
		public Tooltip()
		{
			this.AutoSize = true;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.BackColor = SystemColors.Info;
			this.ForeColor = SystemColors.InfoText;
			this.Visible = false;
		}
	}
}
