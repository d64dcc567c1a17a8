/*
 * Extends the axis settings with what a composite chart area needs for one axis. These are its
 * side, key, data type, ruler and log settings, visibility, grid lines, strip lines and margins.
 * The constructor makes this item the parent of the grid lines and strip lines, so their changes
 * travel up through it. The setters for OrientationType, NumericAxisType, LogBase,
 * LogNegativeHandling and Visible call UpdateParentProperty. Key, DataType and SetLabelAxisType
 * are plain auto-properties and trigger no redraw.
 */
using System.ComponentModel;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// An axis of a composite chart area: its side, key, data type and ruler, grid lines and margins.
	/// </summary>
	public class AxisItem : AxisAppearance
	{
		/// <summary>
		/// Internal so AxesAppearance can assign each side directly without going through the
		/// setter's update.
		/// </summary>
		internal AxisNumber axisNumber;
		private readonly GridlinesAppearance majorGridLines;
		private readonly GridlinesAppearance minorGridLines;
		private readonly StripLinesAppearance stripLines = new StripLinesAppearance();
		private readonly AxisMargins margin = new AxisMargins();
		private bool visible = true;
		private NumericAxisType numericAxisType;
		private double logBase = 10;
		private LogNegativeHandling logNegativeHandling;

		public AxisItem()
		{
			this.majorGridLines = new GridlinesAppearance(this, "MajorGridLines", GridlinesAppearance.GridlinesType.Major);
			this.minorGridLines = new GridlinesAppearance(this, "MinorGridLines", GridlinesAppearance.GridlinesType.Minor);
			// Makes the strip lines report their changes to this item.
			this.stripLines.SetParentAppearance(this);
		}

		/// <summary>The name layers give in AxisXKey, AxisYKey or AxisY2Key.</summary>
		public string Key { get; set; }

		public AxisNumber OrientationType
		{
			get { return this.axisNumber; }
			set
			{
				this.axisNumber = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>Numeric, String (a label axis) or Time.</summary>
		public AxisDataType DataType { get; set; }

		/// <summary>
		/// Auto-property: setting it neither redraws nor notifies the parent.
		/// </summary>
		public SetLabelAxisType SetLabelAxisType { get; set; }

		public NumericAxisType NumericAxisType
		{
			get { return this.numericAxisType; }
			set
			{
				this.numericAxisType = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(10.0)]
		public double LogBase
		{
			get { return this.logBase; }
			set
			{
				this.logBase = value;
				this.UpdateParentProperty();
			}
		}

		public LogNegativeHandling LogNegativeHandling
		{
			get { return this.logNegativeHandling; }
			set
			{
				this.logNegativeHandling = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>
		/// Starts true; AxesAppearance turns X2 and Y2 off after construction.
		/// </summary>
		[DefaultValue(true)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				this.UpdateParentProperty();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public GridlinesAppearance MajorGridLines
		{
			get { return this.majorGridLines; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public GridlinesAppearance MinorGridLines
		{
			get { return this.minorGridLines; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public StripLinesAppearance StripLines
		{
			get { return this.stripLines; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AxisMargins Margin
		{
			get { return this.margin; }
		}
	}
}
