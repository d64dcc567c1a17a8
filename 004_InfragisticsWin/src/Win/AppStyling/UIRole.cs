namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// The role an element plays in the look of a control, such as a header or a row selector.
	/// </summary>
	public class UIRole
	{
		private string name;

		public UIRole(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return this.name; }
		}

		public override string ToString()
		{
			return this.name;
		}
	}
}
