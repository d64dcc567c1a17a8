using System.Drawing;
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.Win.UltraWinChart;


namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Use this object to specify histogram chart line chart appearance specific settings.
	/// </summary>
	/// <remarks>
	/// A histogram chart uses a line chart underneath a column chart. This object
	/// groups together all the settings for that uderlying line chart. Actually, the line
	/// can be invisible and a histogram chart will then look very similar to a column chart.
	/// </remarks>
	public class HistogramLineAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// A single shared instance used as a template; it is cloned before use so the shared one
		/// is not changed by edits.
		/// </summary>
		internal static readonly PaintElement DEFAULT_PE = new PaintElement(Color.Red);

		internal const bool DEFAULT_VISIBLE = true;

		internal const bool DEFAULT_FILLAREA = false;

		internal const LineDrawStyle DEFAULT_DRAWSTYLE = LineDrawStyle.Solid;

		internal const LineCapStyle DEFAULT_LINESTARTSTYLE = LineCapStyle.NoAnchor;

		internal const LineCapStyle DEFAULT_LINEENDSTYLE = LineCapStyle.NoAnchor;

		internal const bool DEFAULT_SHOWINLEGEND = true;

		internal const string DEFAULT_LINELABEL = "<LINE_LABEL>";

		private bool _visible = DEFAULT_VISIBLE;

		private bool _fillArea = DEFAULT_FILLAREA;

		private PaintElement _pe;

		private LineDrawStyle _drawStyle = DEFAULT_DRAWSTYLE;

		private LineCapStyle _startStyle = DEFAULT_LINESTARTSTYLE;

		private LineCapStyle _endStyle = DEFAULT_LINEENDSTYLE;

		private bool _showInLegend = DEFAULT_SHOWINLEGEND;

		private string _label = DEFAULT_LINELABEL;

		public HistogramLineAppearance() : this(null)
		{
		}

		public HistogramLineAppearance(IChartComponent component) : base(component)
		{
			// Each instance gets its own clone with a one-pixel stroke and this component.
			this._pe = DEFAULT_PE.Clone();
			this._pe.StrokeWidth = 1;
			this._pe.SetComponent(component);
		}

		/// <summary>
		/// Use this to specify whether the line is visible at all.
		/// </summary>
		[DefaultValue(DEFAULT_VISIBLE)]
		[LocalizedDescription("SR_20073_16")]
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
		/// Use this to specify whether the are under the line should be filled in with the specified paint element.
		/// </summary>
		[DefaultValue(DEFAULT_FILLAREA)]
		[LocalizedDescription("SR_20073_11")]
		[NotifyParentProperty(true)]
		public bool FillArea
		{
			get
			{
				return this._fillArea;
			}

			set
			{
				this._fillArea = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Use this to specify the paint element to be used to draw the line.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_20073_13")]
		[NotifyParentProperty(true)]
		public PaintElement PE
		{
			get
			{
				return this._pe;
			}

			set
			{
				// A null paint element is replaced by a fresh default clone, so PE never returns
				// null.
				if (value != null)
				{
					this._pe = value;
				}
				else
				{
					// This clone keeps the template's stroke width rather than the 1 set in the
					// constructor.
					this._pe = DEFAULT_PE.Clone();
				}

				// Runs for both branches so a supplied or default element is bound to this chart.
				this._pe.SetComponent(this.component);
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Use this to specify the style used to draw the line.
		/// </summary>
		[DefaultValue(DEFAULT_DRAWSTYLE)]
		[LocalizedDescription("SR_20073_9")]
		[NotifyParentProperty(true)]
		public LineDrawStyle DrawStyle
		{
			get
			{
				return this._drawStyle;
			}

			set
			{
				this._drawStyle = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Use this to specify how to render line start. 
		/// </summary>
		[DefaultValue(DEFAULT_LINESTARTSTYLE)]
		[LocalizedDescription("SR_20073_15")]
		[NotifyParentProperty(true)]
		public LineCapStyle StartStyle
		{
			get
			{
				return this._startStyle;
			}

			set
			{
				this._startStyle = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Use this to specify how to render line end.
		/// </summary>
		[DefaultValue(DEFAULT_LINEENDSTYLE)]
		[LocalizedDescription("SR_20073_10")]
		[NotifyParentProperty(true)]
		public LineCapStyle EndStyle
		{
			get
			{
				return this._endStyle;
			}

			set
			{
				this._endStyle = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Use this to indicate whether to add an identifier in the legend for this line.
		/// </summary>
		[DefaultValue(DEFAULT_SHOWINLEGEND)]
		[LocalizedDescription("SR_20073_14")]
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

		/// <summary>
		/// Use this to specify the string to use as an identifier in the legend for this line.
		/// </summary>
		[DefaultValue(DEFAULT_LINELABEL)]
		[LocalizedDescription("SR_20073_12")]
		[NotifyParentProperty(true)]
		public string LineLabel
		{
			get
			{
				return this._label;
			}

			set
			{
				this._label = value;
				this.UpdateAll(false, true);
			}
		}

		public override bool ShouldSerialize()
		{
			// The paint element is compared by Match against the shared template rather than by
			// reference.
			return Visible != DEFAULT_VISIBLE
				|| FillArea != DEFAULT_FILLAREA
				|| DEFAULT_PE.Match(PE) != true
				|| DrawStyle != DEFAULT_DRAWSTYLE
				|| StartStyle != DEFAULT_LINESTARTSTYLE
				|| EndStyle != DEFAULT_LINEENDSTYLE
				|| ShowInLegend != DEFAULT_SHOWINLEGEND
				|| LineLabel != DEFAULT_LINELABEL;
		}

		public void Reset()
		{
			this.Visible = DEFAULT_VISIBLE;
			this.FillArea = DEFAULT_FILLAREA;
			// Passed through the PE setter so the new clone is bound to the component.
			this.PE = DEFAULT_PE.Clone();
			this.DrawStyle = DEFAULT_DRAWSTYLE;
			this.StartStyle = DEFAULT_LINESTARTSTYLE;
			this.EndStyle = DEFAULT_LINEENDSTYLE;
			this.ShowInLegend = DEFAULT_SHOWINLEGEND;
			this.LineLabel = DEFAULT_LINELABEL;
		}

		public override void SetComponent(IChartComponent component)
		{
			base.SetComponent(component);
			// The paint element has to be rebound too, as it holds its own component.
			this.PE.SetComponent(component);
		}
	}
}
