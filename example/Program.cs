using System;
using System.Windows.Forms;

namespace Example
{
	/// <summary>
	/// Starts the example: one form with a tab for each part of the suite.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
