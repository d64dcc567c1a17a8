using System;
using System.Drawing;

namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Carries the chart's back colour when it changes.
	/// </summary>
	public class ChartBackColorChangedEventArgs : EventArgs
	{
		private Color color;

		public ChartBackColorChangedEventArgs(Color color)
		{
			this.color = color;
		}

		public Color Color
		{
			get { return this.color; }
		}
	}
}
