using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;


namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Specifies histogram chart specific histogram column appearance settings.
	/// </summary>
	/// <remarks>
	/// This object groups together all the properties related to the underlying column
	/// chart in a histogram chart. Specifying non-zero column spacing, for example, will lead to a
	/// nice visual separation between the different columns.
	/// </remarks>
	public class HistogramColumnAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// These constants back both the DefaultValue attributes and ShouldSerialize and Reset, so
		/// change them together.
		/// </summary>
		internal const bool DEFAULT_VISIBLE = true;
		internal const double DEFAULT_SPACING = 0.0;
		internal const bool DEFAULT_STRINGAXIS = true;
		internal const bool DEFAULT_SHOWINLEGEND = true;

		private double _columnSpacing = DEFAULT_SPACING;

		private bool _visible = DEFAULT_VISIBLE;

		private bool _stringAxis = DEFAULT_STRINGAXIS;

		private bool _showInLegend = DEFAULT_SHOWINLEGEND;

		/// <summary>
		/// Parameterless form leaves the component unset until SetComponent is called.
		/// </summary>
		public HistogramColumnAppearance()
		{
		}

		public HistogramColumnAppearance(IChartComponent component) : base(component)
		{
		}

		/// <summary>
		/// Use this to control the visibility of the underlying column chart.
		/// </summary>
		[DefaultValue(DEFAULT_VISIBLE)]
		[LocalizedDescription("SR_20073_8")]
		[NotifyParentProperty(true)]
		public bool Visible
		{
			get
			{
				return this._visible;
			}

			set
			{
				this._visible = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Use this to specify spacing between columns in the underlying column chart. 
		/// </summary>
		[DefaultValue(DEFAULT_SPACING)]
		[LocalizedDescription("SR_20073_5")]
		[NotifyParentProperty(true)]
		public double ColumnSpacing
		{
			get
			{
				return this._columnSpacing;
			}

			set
			{
				// Any double is stored; no range check is made on spacing.
				this._columnSpacing = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Use this to specify whether the underlying column chart should have an X axis with string values.
		/// </summary>
		/// <remarks>
		/// Having an x axis with string values on the top of the chart helps to convey the idea that the x-values 
		/// need to be discrete (as opposed to floating point numbers) for a histogram chart.
		/// </remarks>
		[DefaultValue(DEFAULT_STRINGAXIS)]
		[LocalizedDescription("SR_20073_7")]
		[NotifyParentProperty(true)]
		public bool StringAxis
		{
			get
			{
				return this._stringAxis;
			}

			set
			{
				this._stringAxis = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Use this to indicate whether to show a legend begin rendered in the area between the bottom 
		/// of the chart and the x-axis close to the bottom of the chart.
		/// </summary>
		[DefaultValue(DEFAULT_SHOWINLEGEND)]
		[LocalizedDescription("SR_20073_6")]
		[NotifyParentProperty(true)]
		public bool ShowInLegend
		{
			get
			{
				return this._showInLegend;
			}

			set
			{
				this._showInLegend = value;
				this.UpdateAll(false, true);
			}
		}

		public override bool ShouldSerialize()
		{
			// Spacing is compared with exact floating equality, so any stored value other than 0.0
			// is serialized.
			return this.ColumnSpacing != DEFAULT_SPACING
				|| this.Visible != DEFAULT_VISIBLE
				|| this.StringAxis != DEFAULT_STRINGAXIS
				|| this.ShowInLegend != DEFAULT_SHOWINLEGEND;
		}

		public void Reset()
		{
			// Each reset goes through its setter, so the chart updates once per property.
			this.ColumnSpacing = DEFAULT_SPACING;
			this.Visible = DEFAULT_VISIBLE;
			this.StringAxis = DEFAULT_STRINGAXIS;
			this.ShowInLegend = DEFAULT_SHOWINLEGEND;
		}

		public override void SetComponent(IChartComponent component)
		{
			base.SetComponent(component);
		}
	}
}
