/*
 * Stores the settings of one data label. Each setter writes its field and then calls
 * UpdateParentProperty, and Match decides which points the label covers.
 */
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A data label: shown at the points of one row and column (-2 matches every one), with its format, font and alignment.
	/// </summary>
	public class ChartTextAppearance : ChartAppearance
	{
		/// <summary>
		/// The default label text. The DefaultValue on ItemFormatString names this same constant,
		/// so the two stay equal.
		/// </summary>
		private const string DEFAULT_FORMAT = "<DATA_VALUE:00.##>";
		/// <summary>
		/// -2 is the wildcard that Match treats as any row, and Column uses the same value.
		/// </summary>
		private int row = -2;
		private int column = -2;
		private bool visible = true;
		private bool clipText = true;
		private string itemFormatString = DEFAULT_FORMAT;
		/// <summary>
		/// Shares the DefaultConstants font instance rather than making a new one.
		/// </summary>
		private Font chartTextFont = DefaultConstants.D_TextFont;
		private Color fontColor = Color.Black;
		private StringAlignment horizontalAlign = StringAlignment.Center;
		private StringAlignment verticalAlign = StringAlignment.Far;

		[DefaultValue(-2), NotifyParentProperty(true)]
		public int Row
		{
			get { return this.row; }
			set
			{
				// The field is written before UpdateParentProperty is called, so the update sees
				// the new value. Every setter below follows this order.
				this.row = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(-2), NotifyParentProperty(true)]
		public int Column
		{
			get { return this.column; }
			set
			{
				this.column = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(true), NotifyParentProperty(true)]
		public bool ClipText
		{
			get { return this.clipText; }
			set
			{
				this.clipText = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>The label text, with keywords such as DATA_VALUE in angle brackets.</summary>
		[DefaultValue(DEFAULT_FORMAT), NotifyParentProperty(true)]
		public string ItemFormatString
		{
			get { return this.itemFormatString; }
			set
			{
				this.itemFormatString = value;
				this.UpdateParentProperty();
			}
		}

		[NotifyParentProperty(true)]
		public Font ChartTextFont
		{
			get { return this.chartTextFont; }
			set
			{
				this.chartTextFont = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(typeof(Color), "Black"), NotifyParentProperty(true)]
		public Color FontColor
		{
			get { return this.fontColor; }
			set
			{
				this.fontColor = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(StringAlignment.Center), NotifyParentProperty(true)]
		public StringAlignment HorizontalAlign
		{
			get { return this.horizontalAlign; }
			set
			{
				this.horizontalAlign = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(StringAlignment.Far), NotifyParentProperty(true)]
		public StringAlignment VerticalAlign
		{
			get { return this.verticalAlign; }
			set
			{
				this.verticalAlign = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>True when this label applies to the point at row and column.</summary>
		public bool Match(int row, int column)
		{
			// Row and column are tested separately, and each passes on -2 or on an exact match.
			// For example, Row -2 with Column 3 matches (0,3) and (7,3) but not (0,2), while Row 1
			// with Column 3 matches only (1,3).
			return (this.row == -2 || this.row == row) && (this.column == -2 || this.column == column);
		}
	}
}
