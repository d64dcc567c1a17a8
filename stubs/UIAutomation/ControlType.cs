// Stand-in for System.Windows.Automation.ControlType (UIAutomationTypes), which Mono lacks: the control types the grid's providers report, with their UI Automation ids.
namespace System.Windows.Automation
{
	/// <summary>Identifies the type of a UI Automation element.</summary>
	public sealed class ControlType
	{
		public static readonly ControlType Custom = new ControlType( 50025 );
		public static readonly ControlType DataGrid = new ControlType( 50028 );
		public static readonly ControlType DataItem = new ControlType( 50029 );
		public static readonly ControlType Edit = new ControlType( 50004 );
		public static readonly ControlType Header = new ControlType( 50034 );
		public static readonly ControlType HeaderItem = new ControlType( 50035 );
		public static readonly ControlType Image = new ControlType( 50006 );
		public static readonly ControlType Text = new ControlType( 50020 );
		public static readonly ControlType Tree = new ControlType( 50023 );

		private ControlType( int id )
		{
			this.Id = id;
		}

		/// <summary>The numeric UI Automation id of the control type.</summary>
		public int Id { get; }
	}
}
