using System.Collections.Generic;
using System.Globalization;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The stack of values that a formula's tokens evaluate on.
	/// </summary>
	public class UltraCalcNumberStack
	{
		private List<UltraCalcValue> values = new List<UltraCalcValue>();

		/// <summary>
		/// The culture that text arguments are read in.
		/// </summary>
		public CultureInfo Culture
		{
			get { return CultureInfo.CurrentCulture; }
		}

		public int Count()
		{
			return this.values.Count;
		}

		public void Push(UltraCalcValue value)
		{
			this.values.Add(value);
		}

		public UltraCalcValue Pop()
		{
			UltraCalcValue value = this.Peek();
			this.values.RemoveAt(this.values.Count - 1);
			return value;
		}

		public UltraCalcValue Peek()
		{
			return this.values[this.values.Count - 1];
		}

		/// <summary>
		/// Drops values from the top until newCount remain.
		/// </summary>
		public void Reset(int newCount)
		{
			if (newCount < this.values.Count)
				this.values.RemoveRange(newCount, this.values.Count - newCount);
		}
	}
}
