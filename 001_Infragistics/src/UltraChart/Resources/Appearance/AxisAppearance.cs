using System;
using System.ComponentModel;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// An axis: the room it takes, its range (automatic or custom), how its tick marks are spaced, and its labels.
	/// </summary>
	public class AxisAppearance : ChartAppearance
	{
		private const int DEFAULT_EXTENT = 80;
		private int extent = DEFAULT_EXTENT;
		private AxisRangeType rangeType = AxisRangeType.Automatic;
		private double rangeMin;
		private double rangeMax;
		private AxisTickStyle tickmarkStyle = AxisTickStyle.Smart;
		private double tickmarkInterval;
		private double tickmarkPercentage = 10;
		private readonly AxisLabelAppearance labels = new AxisLabelAppearance();
		private readonly ScrollScaleAppearance scrollScale;

		public AxisAppearance()
		{
			this.labels.SetParentAppearance(this);
			this.scrollScale = new ScrollScaleAppearance(this, "ScrollScale");
		}

		/// <summary>Pixels the axis and its labels take from the chart's edge.</summary>
		[DefaultValue(DEFAULT_EXTENT), NotifyParentProperty(true)]
		public int Extent
		{
			get { return this.extent; }
			set
			{
				this.ValidatePropertyInt("Extent", value, 0, 10000);
				this.extent = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>Automatic takes the range from the data; Custom uses RangeMin..RangeMax.</summary>
		[DefaultValue(AxisRangeType.Automatic), NotifyParentProperty(true)]
		public AxisRangeType RangeType
		{
			get { return this.rangeType; }
			set
			{
				this.rangeType = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(0.0), NotifyParentProperty(true)]
		public double RangeMin
		{
			get { return this.rangeMin; }
			set
			{
				this.rangeMin = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(0.0), NotifyParentProperty(true)]
		public double RangeMax
		{
			get { return this.rangeMax; }
			set
			{
				this.rangeMax = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>Smart picks the tick spacing; DataInterval uses TickmarkInterval, Percentage TickmarkPercentage of the range.</summary>
		[DefaultValue(AxisTickStyle.Smart), NotifyParentProperty(true)]
		public AxisTickStyle TickmarkStyle
		{
			get { return this.tickmarkStyle; }
			set
			{
				this.tickmarkStyle = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(0.0), NotifyParentProperty(true)]
		public double TickmarkInterval
		{
			get { return this.tickmarkInterval; }
			set
			{
				this.tickmarkInterval = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(10.0), NotifyParentProperty(true)]
		public double TickmarkPercentage
		{
			get { return this.tickmarkPercentage; }
			set
			{
				this.ValidatePropertyDouble("TickmarkPercentage", value, 0, 100);
				this.tickmarkPercentage = value;
				this.UpdateParentProperty();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AxisLabelAppearance Labels
		{
			get { return this.labels; }
		}

		/// <summary>The part of the range the axis shows, and the scroll bar along it that chooses that part.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public ScrollScaleAppearance ScrollScale
		{
			get { return this.scrollScale; }
		}

		/// <summary>With Smart tick marks on an automatic numeric range, widens the axis's range to whole tick steps.</summary>
		public void SmartAxisTickmarks(Axis axis)
		{
			if (this.TickmarkStyle != AxisTickStyle.Smart || this.RangeType != AxisRangeType.Automatic || !(axis is NumericAxis)
				|| axis.RulerType != NumericAxisType.Linear || !(axis.Minimum is double) || !(axis.Maximum is double))
				return;
			double step = axis.GetTickInterval();
			axis.Minimum = Math.Floor((double)axis.Minimum / step) * step;
			axis.Maximum = Math.Ceiling((double)axis.Maximum / step) * step;
		}
	}
}
