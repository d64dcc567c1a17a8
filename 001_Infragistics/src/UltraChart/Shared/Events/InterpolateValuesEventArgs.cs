using System;

namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// The values of a line, those at NullIndices filled in by interpolation; handlers may change them.
	/// </summary>
	public class InterpolateValuesEventArgs : EventArgs
	{
		private readonly Type valueType;
		private readonly double[] values;
		private readonly int[] nullIndices;

		public InterpolateValuesEventArgs(Type valueType, double[] values, int[] nullIndices)
		{
			this.valueType = valueType;
			this.values = values;
			this.nullIndices = nullIndices;
		}

		/// <summary>typeof(double) for values by column, typeof(object[]) for values by time.</summary>
		public Type ValueType
		{
			get { return this.valueType; }
		}

		public double[] Values
		{
			get { return this.values; }
		}

		public int[] NullIndices
		{
			get { return this.nullIndices; }
		}
	}

	public delegate void InterpolateValuesEventHandler(object sender, InterpolateValuesEventArgs e);
}
