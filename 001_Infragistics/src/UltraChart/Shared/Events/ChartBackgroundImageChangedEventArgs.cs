using System;
using System.Drawing;

namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Carries the chart's background image when it changes.
	/// </summary>
	public class ChartBackgroundImageChangedEventArgs : EventArgs
	{
		private Image image;

		public ChartBackgroundImageChangedEventArgs(Image image)
		{
			this.image = image;
		}

		public Image Image
		{
			get { return this.image; }
		}
	}
}
