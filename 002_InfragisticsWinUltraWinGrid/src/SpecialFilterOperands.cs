using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The registered special operands, found by name.</summary>
	public static class SpecialFilterOperands
	{
		private static readonly SpecialFilterOperand[] operands =
		{
			DBNullClass.Value, EmptyStringClass.Value,
			new DateOperand("Today", 0), new DateOperand("Yesterday", -1), new DateOperand("Tomorrow", 1),
		};

		/// <summary>The operand registered under the name, or null.</summary>
		public static SpecialFilterOperand GetRegisteredOperand(string name)
		{
			foreach (SpecialFilterOperand operand in operands)
			{
				if (string.Equals(operand.Name, name, StringComparison.OrdinalIgnoreCase))
					return operand;
			}

			return null;
		}
	}
}
