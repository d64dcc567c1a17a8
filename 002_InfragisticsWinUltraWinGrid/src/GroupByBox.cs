using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The box above the rows in the Outlook group-by view, where a column header is dropped to group the rows by its column.</summary>
	public class GroupByBox : SubObjectBase
	{
		private string prompt;

		/// <summary>The text the box shows while the rows are grouped by no column.</summary>
		public string Prompt
		{
			get { return this.prompt ?? SR.GetString("GroupByBoxDefaultPrompt"); }
			set
			{
				if (this.prompt != value)
				{
					this.prompt = value;
					this.NotifyPropChange(PropertyIds.Prompt);
				}
			}
		}
	}
}
