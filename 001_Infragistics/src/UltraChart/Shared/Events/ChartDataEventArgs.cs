using System;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// The data item a chart's mouse event is about: the primitive under the mouse and its row, column and value.
	/// </summary>
	public class ChartDataEventArgs : EventArgs
	{
		private readonly Primitive primitive;

		public ChartDataEventArgs(Primitive primitive)
		{
			this.primitive = primitive;
		}

		public Primitive Primitive
		{
			get { return this.primitive; }
		}

		public int DataRow
		{
			get { return this.primitive.Row; }
		}

		public int DataColumn
		{
			get { return this.primitive.Column; }
		}

		public object DataValue
		{
			get { return this.primitive.Value; }
		}
	}

	public delegate void ChartDataEventHandler(object sender, ChartDataEventArgs e);
}
