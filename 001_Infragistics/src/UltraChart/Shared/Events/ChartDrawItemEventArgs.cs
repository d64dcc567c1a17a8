using System;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Carries the primitive a renderer is about to draw and the Graphics it draws on.
	/// </summary>
	public class ChartDrawItemEventArgs : EventArgs
	{
		private Graphics graphics;
		private Primitive primitive;

		public ChartDrawItemEventArgs(Graphics graphics, Primitive primitive)
		{
			this.graphics = graphics;
			this.primitive = primitive;
		}

		public Graphics Graphics
		{
			get { return this.graphics; }
		}

		public Primitive Primitive
		{
			get { return this.primitive; }
		}
	}

	public delegate void ChartDrawItemEventHandler(object sender, ChartDrawItemEventArgs e);
}
