using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A band's button in the add-new box: a click adds a row to the band's active rows collection; grey where it can't add.</summary>
	public class AddNewRowButtonUIElement : TextUIElementBase
	{
		internal AddNewRowButtonUIElement(UIElement parent, UltraGridBand band) : base(parent, null)
		{
			this.PrimaryContext = band;
		}

		/// <summary>The rows a click adds to: the active row's where it is of the band, its child rows of the band where it is a data row of the parent band (none where a group-by row); else, for band 0, the grid's rows.</summary>
		private RowsCollection Rows
		{
			get
			{
				UltraGridBand band = (UltraGridBand)this.PrimaryContext;

				for (UltraGridRow row = band.Layout.ActiveRow; null != row; row = row.ParentRow)
				{
					if (row.Band == band)
						return row.ParentCollection;

					if (row.Band == band.ParentBand)
						return row.IsGroupByRow ? null : row.ChildBands[band].Rows;
				}

				return null == band.ParentBand ? band.Layout.Rows : null;
			}
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Raised; }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (0 != (requestedProps & AppearancePropFlags.ForeColor))
			{
				RowsCollection rows = this.Rows;
				appearance.ForeColor = null != rows && rows.CanAddNew ? SystemColors.ControlText : SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			appearance.TextHAlign = HAlign.Center;
			appearance.TextVAlign = VAlign.Middle;
			requestedProps &= ~(AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>A left click ends the edit in progress, then adds the row.</summary>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			RowsCollection rows = this.Rows;

			if (MouseButtons.Left == e.Button && null != rows && rows.Layout.ExitEditModeHelper(true, false))
				rows.AddNew();

			return true;
		}
	}
}
