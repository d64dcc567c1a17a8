using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A form-like template that edits a row's cells (shown in a later issue).</summary>
	public class UltraGridRowEditTemplate : ContainerControl
	{
		public RowEditTemplateDisplayMode DisplayMode { get; set; }

		/// <summary>True while the template shows.</summary>
		public bool IsShown
		{
			get { return this.Visible && null != this.Parent; }
		}
	}
}
