using System.Windows.Forms;

namespace Example
{
	/// <summary>
	/// The example's window: a tab for each part, each placing that part's control as a user would.
	/// </summary>
	internal class MainForm : Form
	{
		private TabControl tabs = new TabControl();

		public MainForm()
		{
			this.Text = "Controls example";
			this.Width = 800;
			this.Height = 600;
			this.tabs.Dock = DockStyle.Fill;
			this.Controls.Add(this.tabs);
		}
	}
}
