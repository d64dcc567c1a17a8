using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The layout's add-new box: while shown, a button for each band adds a row to that band's active rows collection.</summary>
	public class AddNewBox : SubObjectBase
	{
		private bool hidden = true;

		/// <summary>False shows the box above the rows.</summary>
		public bool Hidden
		{
			get { return this.hidden; }
			set
			{
				if (this.hidden != value)
				{
					this.hidden = value;
					this.NotifyPropChange(PropertyIds.Hidden);
				}
			}
		}
	}
}
