using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// What the calc manager was told, and about which reference or formula's reference.
	/// </summary>
	public class ValueDirtiedEventArgs : EventArgs
	{
		private ValueDirtiedAction action;
		private IUltraCalcReference reference;

		public ValueDirtiedEventArgs(ValueDirtiedAction action, IUltraCalcReference reference)
		{
			this.action = action;
			this.reference = reference;
		}

		public ValueDirtiedAction Action
		{
			get { return this.action; }
		}

		public IUltraCalcReference Reference
		{
			get { return this.reference; }
		}
	}
}
