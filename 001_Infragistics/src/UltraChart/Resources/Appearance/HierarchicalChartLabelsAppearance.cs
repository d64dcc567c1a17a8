/*
 * Holds the label settings of a hierarchical chart (text format, placement, leader line, font
 * colour and visibility) as properties that the designer can edit and save. Every setter stores
 * its value and then calls UpdateAll(false, true) from ChartAppearance, so any change is passed to
 * the base class for a refresh. The two nested style objects, LabelStyle and LeaderLineStyle, are
 * created in the constructor and must share this object's chart component; SetComponent passes the
 * component down to both. Each property has a ShouldSerialize and Reset pair, and the aggregate
 * ShouldSerialize and Reset call every pair in turn.
 */
using System.ComponentModel;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// HierarchicalChartLabelsAppearance
	/// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))] 
	public class HierarchicalChartLabelsAppearance:ChartAppearance
	{
		#region Constants
		/// <summary>
		/// Default label text, used by the field initializer, the DefaultValue attribute on
		/// FormatString, ShouldSerializeFormatString and ResetFormatString; these four uses must
		/// agree or the designer will save or reset the wrong value.
		/// </summary>
		private const string FORMATSTRING_DEFAULT = "<ITEM_LABEL>: <PERCENT_VALUE:0>%";
        #endregion //Constants

        #region Member Variables
        private LineStyle _LeaderLineStyle;
        private LabelStyle _LabelStyle;
        private string _FormatString = FORMATSTRING_DEFAULT;
        private FunnelLabelLocation _Location = FunnelLabelLocation.Right;
        private int _LeaderLineThickness = 1;
        /// <summary>
        /// Color.Empty is the default, so ShouldSerializeLeaderLineColor treats any real colour as
        /// a change worth saving.
        /// </summary>
        private Color _LeaderLineColor = Color.Empty;        
        private bool _Visible = true;
        #endregion //Member Variables

        #region Constructor
        /// <summary>
		/// Constructor
		/// </summary>
		public HierarchicalChartLabelsAppearance()
			:this(null)
		{}

		/// <summary>
		/// HierarchicalChartLabelsAppearance
		/// </summary>
		public HierarchicalChartLabelsAppearance(IChartComponent chartComponent)
			:base(chartComponent)
		{
			// Both style objects are assigned before the next two lines reach them through the
			// property getters, which simply return these fields; with the order swapped, the
			// getters would return null.
			this._LabelStyle=new LabelStyle();
			this._LeaderLineStyle=new LineStyle();
			this.LabelStyle.SetComponent(chartComponent);
			this.LeaderLineStyle.SetComponent(chartComponent);
		}

        #endregion //Constructor

        #region FormatString
        /// <summary>
        /// Plain string property with no validation: null or any text is stored as given.
        /// </summary>
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_20062_36")]
		[DefaultValue(FORMATSTRING_DEFAULT)]
        public virtual string FormatString
        {
			get
			{
				return this._FormatString;
			}
			set
			{
				this._FormatString = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// ShouldSerializeFormatString
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFormatString()
		{
			// C# string inequality compares contents, so a different instance holding the default
			// text is not serialized.
			return this.FormatString!=FORMATSTRING_DEFAULT;
		}
		
		/// <summary>
		/// ResetFormatString
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetFormatString()
		{
			this.FormatString=FORMATSTRING_DEFAULT;
		}
		#endregion //FormatString

        #region Location
        /// <summary>
        /// Default placement is Right, kept equal in the attribute, ShouldSerializeLocation and
        /// ResetLocation.
        /// </summary>
        [NotifyParentProperty(true)]
		[LocalizedDescription("SR_20062_42")]
        [DefaultValue(FunnelLabelLocation.Right)]
        public virtual FunnelLabelLocation Location
        {
			get
			{
				return this._Location;
			}
			set
			{
				this._Location = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Determines if the Location is serialized
		/// </summary>
		/// <returns>True if it is to be serialzed otherwise returns false</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeLocation()
		{
			return this.Location!=FunnelLabelLocation.Right;
		}

		/// <summary>
		/// Resets the Location to the default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetLocation()
		{
			this.Location=FunnelLabelLocation.Right;
		}
		#endregion //Location

        #region LeaderLineThickness
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_20062_43")]
        [DefaultValue(1)]
        public virtual int LeaderLineThickness
        {
			get
			{
				return this._LeaderLineThickness;
			}

			set
			{
				// The value is checked by ValidatePropertyInt against 0 to 500 before the field is
				// written, so a value that fails the check never reaches _LeaderLineThickness.
				this.ValidatePropertyInt("LeaderLineThickness", value, 0, 500);
				this._LeaderLineThickness = value;
				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeLeaderLineThickness()
		{
			// Only thicknesses other than the default of 1 are saved.
			return this.LeaderLineThickness!=1;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetLeaderLineThickness()
		{
			this.LeaderLineThickness=1;
		}
		#endregion //LeaderLineThickness

        #region LeaderLineStyle
        [LocalizedDescription("SR_20062_44")]
        [NotifyParentProperty(true)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual LineStyle LeaderLineStyle
        {
			get
			{
				return this._LeaderLineStyle;
			}
			set
			{
				// The new object is stored as given; SetComponent passes the chart component to
				// whichever LeaderLineStyle is current at that time.
				this._LeaderLineStyle=value;
				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeLeaderLineStyle()
		{
			// Whether the leader line style is saved depends entirely on the nested object
			// reporting its own non-default state.
			return this.LeaderLineStyle.ShouldSerialize();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetLeaderLineStyle()
		{
			// Resets the existing style object in place instead of replacing it, so the object
			// stays the same instance and no new component has to be set.
			this.LeaderLineStyle.Reset();
		}
		#endregion //LeaderLineStyle

        #region LeaderLineColor
        [LocalizedDescription("SR_20062_37")]
        [NotifyParentProperty(true)]
		[DefaultValue(typeof(Color), "")]
        public virtual Color LeaderLineColor
        {
			get
			{
				return this._LeaderLineColor;
			}
			set
			{
				this._LeaderLineColor = value;
				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeLeaderLineColor()
		{
			return this.LeaderLineColor!=Color.Empty;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetLeaderLineColor()
		{
			this.LeaderLineColor=Color.Empty;
		}
		#endregion //LeaderLineColor

        #region LabelStyle
        [LocalizedDescription("SR_20062_45")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)] 
        public virtual LabelStyle LabelStyle
        {
			get
			{
				return this._LabelStyle;
			}
			set
			{
				this._LabelStyle=value;
				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeLabelStyle()
		{
			return this.LabelStyle.ShouldSerialize();
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetLabelStyle()
		{
			this.LabelStyle.Reset();
		}
		#endregion //LabelStyle

        #region FontColor
        /// <summary>
        /// FontColor has no field of its own; it reads and writes LabelStyle.FontColor, so changing
        /// either property changes the same stored colour.
        /// </summary>
        [LocalizedDescription("SR_20062_46")]
        [NotifyParentProperty(true)]
		[DefaultValue(typeof(Color), "Black")]
        public virtual Color FontColor
        {
			get
			{
				return this.LabelStyle.FontColor;
			}
			set
			{
				this.LabelStyle.FontColor=value;
				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFontColor()
		{
			// Black is the default here, matching the DefaultValue attribute and ResetFontColor.
			return this.FontColor != Color.Black;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetFontColor()
		{
			this.FontColor=Color.Black;
		}
		#endregion //FontColor

        #region Visible
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_20062_35")]
		[DefaultValue(true)]
        public virtual bool Visible
        {
			get
			{
				return this._Visible;
			}
			set
			{
				this._Visible = value;
				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeVisible()
		{
			// The default is true, so only a hidden label setting needs to be saved.
			return !this.Visible;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetVisible()
		{
			this.Visible=true;
		}
        #endregion //Visible

        #region SetComponent
        /// <summary>
		/// Sets the current IChartComponent object
		/// </summary>
		/// <param name="chartComponent">The object implementing the IChartComponent interface</param>
		public override void SetComponent(IChartComponent chartComponent)
		{
			// The base class gets the component first, then both nested styles, so all three
			// objects refer to the same chart.
			base.SetComponent (chartComponent);
			this.LeaderLineStyle.SetComponent(chartComponent);
			this.LabelStyle.SetComponent(chartComponent);
		}
        #endregion //SetComponent

        #region ShouldSerialize
        /// <summary>
		/// Determines if anything should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerialize()
		{
			// OR short-circuits at the first property that differs from its default; the order of
			// the checks does not change the result.
			return this.ShouldSerializeFontColor()||
				this.ShouldSerializeFormatString()||
				this.ShouldSerializeLabelStyle()||
				this.ShouldSerializeLeaderLineColor()||
				this.ShouldSerializeLeaderLineStyle()||
				this.ShouldSerializeLeaderLineThickness()||
				this.ShouldSerializeLocation()||
				this.ShouldSerializeVisible();
		}
        #endregion //ShouldSerialize

        #region Reset
        /// <summary>
		/// Resets all the properties to their default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Reset()
		{
			// Each reset goes through a property setter or a nested Reset. That gives six
			// UpdateAll calls from this class, for FontColor, FormatString, LeaderLineColor,
			// LeaderLineThickness, Location and Visible. FontColor is set to Black before
			// LabelStyle.Reset runs on the same object.
			this.ResetFontColor();
			this.ResetFormatString();
			this.ResetLabelStyle();
			this.ResetLeaderLineColor();
			this.ResetLeaderLineStyle();
			this.ResetLeaderLineThickness();
			this.ResetLocation();
			this.ResetVisible();
		}
        #endregion //Reset
    }
}
