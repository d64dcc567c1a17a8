using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Base of the references to a DataGridView, its columns and its cells; Context is the grid, column or cell.
	/// </summary>
	internal abstract class DataGridViewRefBase : RefBase
	{
		private object context;

		protected DataGridViewRefBase(object context)
		{
			this.context = context;
		}

		public object Context
		{
			get { return this.context; }
		}
	}
}
