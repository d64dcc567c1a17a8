using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A compare value that decides by itself which cell values match it.</summary>
	[Serializable]
	public abstract class SpecialFilterOperand
	{
		private readonly string name;

		protected SpecialFilterOperand(string name)
		{
			this.name = name;
		}

		/// <summary>The name the operand is registered and saved under.</summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>True if the cell value meets the operand under the operator.</summary>
		public abstract bool Match(FilterComparisionOperator comparisionOperator, object value);

		public virtual bool SupportsDataType(Type dataType)
		{
			return true;
		}

		public override string ToString()
		{
			return this.name;
		}
	}
}
