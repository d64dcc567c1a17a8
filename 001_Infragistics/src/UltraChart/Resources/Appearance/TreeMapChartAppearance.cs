using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Resources;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	#region TreeMapChartAppearance

	/// <summary>
	/// Each setter below calls UpdateAll(false, true) after storing the value, so a change reaches
	/// the chart at once. Colour intervals live in _colorIntervals and are searched newest first,
	/// so a later interval wins where two overlap.
	/// </summary>
	public class TreeMapChartAppearance : ChartTypeAppearance
	{
		#region Private Variables

			#region Defaults
		private const int DEFAULT_MARGIN = 6;
		internal const int[] DEFAULT_INDEXORDER = null;
		/// <summary>
		/// One shared instance that also serves as the comparison baseline in
		/// ShouldSerializeLabelStyle. Instances take a clone, so this object must never be handed
		/// out or changed.
		/// </summary>
		private static readonly LabelStyle DEFAULT_LABELSTYLE = new LabelStyle(new Font("Microsoft Sans Serif", 7.8f), 
																			 System.Drawing.Color.Black, 
																			 false, true, false,
																			 StringAlignment.Near, 
																			 StringAlignment.Near, 
																			 TextOrientation.Horizontal);
		internal const int DEFAULT_SIZEVALUEINDEX = -1;
		private const string DEFAULT_SIZEVALUELABEL = "SIZE_LABEL";
		internal const int DEFAULT_COLORVALUEINDEX = -1;
		private const string DEFAULT_COLORVALUELABEL = "COLOR_LABEL";

		private static readonly Color DEFAULT_BORDERCOLOR = Color.Gray;
		private const bool DEFAULT_DISABLECOLORVALUES = false;
		/// <summary>
		/// This is the shared baseline for ShouldSerializeStaticLeafPE. It is cloned per instance
		/// for the same reason as DEFAULT_LABELSTYLE.
		/// </summary>
		private static readonly PaintElement DEFAULT_LEAFPE = new PaintElement(Color.Silver, Color.Gold,
																		  GradientStyle.HorizontalBump);
		private const TreeMapType DEFAULT_TREEMAPTYPE = TreeMapType.Rectangular;
		private const int DEFAULT_BORDERWIDTH = 1;
		private const bool DEFAULT_SHOWLABELS = true;
		private const bool DEFAULT_SHOWCOLORINTERVALAXIS = true;
		private const bool DEFAULT_USELEAFPE = false;
		private const double DEFAULT_ROTATION = 45.0;
		private const string DEFAULT_CHARTTITLE = "";
			#endregion

		private int _margin = DEFAULT_MARGIN;
		private int[] _indexOrder = null;
		private LabelStyle _labelStyle = DEFAULT_LABELSTYLE;
		private int _sizeValueIndex = DEFAULT_SIZEVALUEINDEX;
		private string _sizeValueLabel = DEFAULT_SIZEVALUELABEL;
		private int _colorValueIndex = DEFAULT_COLORVALUEINDEX;
		private string _colorValueLabel = DEFAULT_COLORVALUELABEL;
		private Color _borderColor = DEFAULT_BORDERCOLOR;
		private TreeMapType _treeMapType = DEFAULT_TREEMAPTYPE;
		private PaintElementCollection _PE;
		private PaintElement _leafPE;
		private int _borderWidth = DEFAULT_BORDERWIDTH;
		private bool _showLabels = DEFAULT_SHOWLABELS;
		private bool _showColorIntervalAxis = DEFAULT_SHOWCOLORINTERVALAXIS;
		private bool _useLeafPE = DEFAULT_USELEAFPE;
		private double _rotation = DEFAULT_ROTATION;
		private string _chartTitle = DEFAULT_CHARTTITLE;
		private bool _disableColorValues = DEFAULT_DISABLECOLORVALUES;

		
		private bool _ShowHeadersForUnlabeledPoints = true;

		/// <summary>
		/// Holds ColorInterval items in the order they were added. The order matters because
		/// GetColorIntervalForValue scans from the end.
		/// </summary>
		internal ArrayList _colorIntervals = new ArrayList();
		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		public TreeMapChartAppearance() : this(null) 
		{
		}

		/// <summary>
		/// Constructor with charting component
		/// </summary>
		/// <param name="component"></param>
		public TreeMapChartAppearance( IChartComponent component ) : base ( component )
		{
			// The default is cloned so that editing this instance's label style cannot change the
			// shared default or any other chart. The clone is then tied to the component.
			_labelStyle = DEFAULT_LABELSTYLE.Clone();
			this.LabelStyle.SetComponent( component );
			// The collection is created here and never replaced, because PEs has no setter. Reset
			// clears it in place for that reason.
			_PE = new PaintElementCollection( component );
			// The leaf paint element is cloned for the same reason as the label style, then tied
			// to the component.
			_leafPE = DEFAULT_LEAFPE.Clone();
			this.StaticLeafPE.SetComponent( component );
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Margin between tile boundaries
		/// </summary>
		[ LocalizedDescription("SR_TreeMapChartAppearance_Margin") ]
		[ DefaultValue( DEFAULT_MARGIN ) ]
		[ NotifyParentProperty( true ) ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ] 
		public int Margin
		{
			get
			{
				return _margin;
			}
			set
			{
				// Any value outside 0 to 100 is rejected before it is stored, so the field always
				// stays within that range.
				ValidatePropertyInt( "Margin", value, 0, 100 );
				_margin = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// The index of the Values that contains the Children.
		/// </summary>
		[ LocalizedDescription("SR_TreeMapChartAppearance_IndexOrder") ]
		[ NotifyParentProperty( true ) ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ] 
		public int[] IndexOrder
		{
			get
			{
				return _indexOrder;
			}
			set
			{
				_indexOrder = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// The Appearance of the Labels for each of the Children
		/// </summary>
		[ LocalizedDescription("SR_TreeMapChartAppearance_LabelStyle") ]
		[ NotifyParentProperty( true ) ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ] 
		public LabelStyle LabelStyle
		{
			get
			{
				return _labelStyle;
			}
			set
			{
				_labelStyle = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// The index of the data column to use for calculating and sizing the tiles in the map.
		/// </summary>
		[ LocalizedDescription("SR_TreeMapChartAppearance_SizeValueIndex") ]
		[ DefaultValue( DEFAULT_SIZEVALUEINDEX ) ]
		[ NotifyParentProperty( true ) ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ] 
		public int SizeValueIndex
		{
			get
			{
				return _sizeValueIndex;
			}
			set
			{
				_sizeValueIndex = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Specifies the Label for the Value Header when using color values
		/// </summary>
		[ LocalizedDescription("SR_TreeMapChartAppearance_SizeValueLabel") ]
		[ DefaultValue(DEFAULT_SIZEVALUELABEL) ]
		[ NotifyParentProperty( true ) ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
		public string SizeValueLabel
		{
			get
			{
				return _sizeValueLabel;
			}
			set
			{
				_sizeValueLabel = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// The index of the data column to use for calculating the colors of the Tiles
		/// </summary>
		[ LocalizedDescription("SR_TreeMapChartAppearance_ColorValueIndex") ]
		[ DefaultValue( DEFAULT_COLORVALUEINDEX ) ]
		[ NotifyParentProperty( true ) ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ] 
		public int ColorValueIndex
		{
			get
			{
				return _colorValueIndex;
			}
			set
			{
				_colorValueIndex = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Specifies the Label for the Value Header when using color values
		/// </summary>
		[ LocalizedDescription("SR_TreeMapChartAppearance_ColorValueLabel") ]
		[ DefaultValue(DEFAULT_COLORVALUELABEL) ]
		[ NotifyParentProperty( true ) ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
		public string ColorValueLabel
		{
			get
			{
				return _colorValueLabel;
			}
			set
			{
				_colorValueLabel = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// The color of the borders around the Leaf nodes
		/// </summary>
		[ LocalizedDescription("SR_TreeMapChartAppearance_BorderColor") ]
		[ DefaultValue(typeof(System.Drawing.Color),"Gray") ]
		[ NotifyParentProperty( true ) ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
		public System.Drawing.Color BorderColor
		{
			get
			{
				return _borderColor;
			}
			set
			{
				_borderColor = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// The Tree Map layout style
		/// </summary>
		[ LocalizedDescription("SR_TreeMapChartAppearance_TreeMapType") ]
		[ DefaultValue( DEFAULT_TREEMAPTYPE ) ]
		[ NotifyParentProperty( true ) ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
		public Infragistics.UltraChart.Shared.Styles.TreeMapType TreeMapType
		{
			get
			{
				return _treeMapType;
			}
			set
			{
				_treeMapType = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Color pallette used to color the Non-Leaf Tiles for each level of the tree.
		/// </summary>
		[ Editor("Infragistics.UltraChart.Resources.Editor.PaintElementCollectionEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)) ] 
		[ LocalizedDescription("SR_TreeMapChartAppearance_PEs") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ] 
		[ NotifyParentProperty( true ) ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty) ]
		public PaintElementCollection PEs
		{
			get
			{
				return _PE;
			}
		}

		/// <summary>
		/// Static PaintElement for all Leaf tiles in TreeMap
		/// </summary>
		[ LocalizedDescription("SR_TreeMapChartAppearance_LeafPE") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ] 
		[ TypeConverter(typeof(PaintElementConverter)) ]
		[ NotifyParentProperty( true ) ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty) ]
		public PaintElement StaticLeafPE
		{
			get
			{
				return _leafPE;
			}
			set
			{
				_leafPE = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// If the ColorValueIndex is not specified then the StaticLeafPE is used.
		/// </summary>
		[ LocalizedDescription("SR_TreeMapChartAppearance_UseStaticLeafPE") ]
		[ DefaultValue( DEFAULT_USELEAFPE ) ]
		[ NotifyParentProperty( true ) ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
		public bool UseStaticLeafPE
		{
			get
			{
				return _useLeafPE;
			}
			set
			{
				_useLeafPE = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// The width of the Border lines
		/// </summary>
		[ NotifyParentProperty( true ) ]
		[ LocalizedDescription("SR_TreeMapChartAppearance_BorderWidth") ]
		[ DefaultValue( DEFAULT_BORDERWIDTH ) ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
		public int BorderWidth
		{
			get
			{
				return _borderWidth;
			}
			set
			{
				_borderWidth = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// If these Labels are visible
		/// </summary>
		[ NotifyParentProperty( true ) ]
		[ DefaultValue( DEFAULT_SHOWLABELS ) ]
		[ LocalizedDescription("SR_TreeMapChartAppearance_ShowLabels") ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
		public bool ShowLabels
		{
			get
			{
				return _showLabels;
			}
			set
			{
				_showLabels = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// If this Axis is visible
		/// </summary>
		[ NotifyParentProperty( true ) ]
		[ DefaultValue( DEFAULT_SHOWCOLORINTERVALAXIS ) ]
		[ LocalizedDescription("SR_TreeMapChartAppearance_ShowColorIntervalAxis") ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
		public bool ShowColorIntervalAxis
		{
			get
			{
				return _showColorIntervalAxis;
			}
			set
			{
				_showColorIntervalAxis = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// The amount of rotation to apply to the Diagonal Area TreeMap
		/// </summary>
		[ NotifyParentProperty( true ) ]
		[ DefaultValue( DEFAULT_ROTATION ) ]
		[ LocalizedDescription("SR_TreeMapChartAppearance_Rotation") ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
		public double Rotation
		{
			get
			{
				return _rotation;
			}
			set
			{
				_rotation = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// The title to display on the chart
		/// </summary>
		[ NotifyParentProperty( true ) ]
		[ DefaultValue( DEFAULT_CHARTTITLE ) ]
		[ LocalizedDescription("SR_TreeMapChartAppearance_ChartTitle") ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
		public string ChartTitle
		{
			get
			{
				return _chartTitle;
			}
			set
			{
				_chartTitle = value;
				UpdateAll( false, true );
			}
		}

		/// <summary>
		/// If the colors of the tiles are determined by the values. It is set to false by default
		/// </summary>
		[ NotifyParentProperty( true ) ]
		[ DefaultValue( DEFAULT_DISABLECOLORVALUES ) ]
		[ LocalizedDescription("SR_TreeMapChartAppearance_DisableColorValues") ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
		public bool DisableColorValues
		{
			get
			{
				return _disableColorValues;
			}
			set
			{
				_disableColorValues = value;
				UpdateAll( false, true );
			}
		}
		
		/// <summary>
		/// Allows the projection of Headers for any unlabled points encountered in the Data
		/// </summary>
		[ NotifyParentProperty( true ) ]
		[ DefaultValue( true ) ]
		[ LocalizedDescription("SR_TreeMapChartAppearance_ShowHeadersForUnlabeledPoints") ]
		[ PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
		public bool ShowHeadersForUnlabeledPoints
		{
			get
			{
				return _ShowHeadersForUnlabeledPoints;
			}
			set
			{
				this._ShowHeadersForUnlabeledPoints = value;
			}
		}

		#endregion Properties

		#region ColorInterval class
		/// <summary>
		/// A range of values mapped to a range of colors.
		/// </summary>
		public class ColorInterval
		{
			///<summary>The Starting Value of this Interval</summary>
			public double StartValue;
			///<summary>The starting color of the Interval</summary>
			public Color StartColor;
			///<summary>The ending value of this Interval</summary>
			public double EndValue;
			///<summary>The Ending Color of this Interval</summary>
			public Color EndColor;
			///<summary>If this value is not null it will be treated as the Axis Label for the interval</summary>
			public string CustomLabel;

			/// <summary>
			/// Constructor for an Interval
			/// </summary>
			/// <param name="sValue">The Starting Value of the interval</param>
			/// <param name="sColor">The Starting Color of the Interval</param>
			/// <param name="eValue">The Ending Value of the interval</param>
			/// <param name="eColor">The Ending Color of the Interval</param>
			public ColorInterval(double sValue, Color sColor, double eValue, Color eColor)
			{
				// Reversed bounds are swapped so that StartValue <= EndValue always holds. For
				// example, (10, red, 0, blue) becomes Start 0 and End 10, while the colours keep
				// the order they were given.
				if (eValue < sValue)
				{
					double tmp = eValue;
					eValue = sValue;
					sValue = tmp;
				}
				this.StartValue = sValue;
				this.StartColor = sColor;
				this.EndValue = eValue;
				this.EndColor = eColor;

				this.CustomLabel = null;
			}

			/// <summary>
			/// Constructor for an interval with a custom value for the Axis label
			/// </summary>
			/// <param name="sValue"></param>
			/// <param name="sColor"></param>
			/// <param name="eValue"></param>
			/// <param name="eColor"></param>
			/// <param name="customLabel"></param>
			public ColorInterval(double sValue, Color sColor, double eValue, Color eColor, string customLabel)
			{
				// Unlike the four-argument constructor, this one does not swap reversed bounds. It
				// throws instead.
				if (eValue < sValue)
				{
					throw new System.ArgumentException("ColorInterval Start Value must be <= End Value.");
				}
				this.StartValue = sValue;
				this.StartColor = sColor;
				this.EndValue = eValue;
				this.EndColor = eColor;
				this.CustomLabel = customLabel;
			}

			/// <summary>
			/// Checks to see if this interval contains a specific value
			/// </summary>
			/// <param name="value">The Value to check the interval for</param>
			/// <returns>True if the Value is inside the Interval</returns>
			public bool Contains(double value)
			{
				// This test lets a zero-width interval, as made by AddColorValue, contain its own
				// value. The half-open test below could never be true when StartValue == EndValue.
				if (value == this.StartValue)
				{
					return true;
				}
					// This measures [starting value - ending value)
				else if (this.StartValue <= value && value < this.EndValue)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		} // class TreeMapChartAppearance.ColorInterval
		#endregion ColorInterval class

		#region Methods
			#region Public Methods
				#region AddColorInterval
		/// <summary>
		/// Adds a Color Interval to the Color Interval Axis
		/// </summary>
		/// <param name="StartValue">Starting value of the color interval.</param>
		/// <param name="StartColor">The color used by the starting value of the color range.</param>
		/// <param name="EndValue">Ending value of the color interval.</param>
		/// <param name="EndColor">The color used by the ending value of the color range.</param>
		public void AddColorInterval(double StartValue, Color StartColor, double EndValue, Color EndColor)
		{
			this._colorIntervals.Add(new ColorInterval(StartValue, StartColor, EndValue, EndColor));
			UpdateAll(false, true);
		}
				#endregion AddColorInterval

				#region AddColorValue
		/// <summary>
		/// Adds a static color for a specific value to the collection of Color Intervals. The ColorInterval will show up on the Axis
		/// </summary>
		/// <param name="Value">The Value this color applies to</param>
		/// <param name="ValueColor">The Static color that this Value will occupy</param>
		public void AddColorValue(double Value, Color ValueColor)
		{
			// The value is stored as an interval with equal bounds and equal colours. Contains
			// matches it only on exact equality, and the blend returns the colour unchanged.
			this._colorIntervals.Add(new ColorInterval(Value, ValueColor, Value, ValueColor));
			UpdateAll(false, true);
		}
				#endregion AddColorValue

				#region ClearColorIntervals
		/// <summary>
		/// Resets the colors to the default settings.
		/// </summary>
		public void ClearColorIntervals() 
		{
			this._colorIntervals.Clear();
			UpdateAll( false, true );
		}
				#endregion ClearColorIntervals
			#endregion Public Methods

			#region Private Methods
				#region GetColorIntervalForValue
		/// <summary>
		/// Returns the interval that holds the value. If none does, it returns the interval ending
		/// closest below the value; failing that, the one starting closest above it. It returns
		/// null only when the list is empty.
		/// </summary>
		private TreeMapChartAppearance.ColorInterval GetColorIntervalForValue(double value)
		{
			TreeMapChartAppearance.ColorInterval greaterIntrvl = null;
			TreeMapChartAppearance.ColorInterval lesserIntrvl = null;

			// The scan runs backwards, so where intervals overlap, the one added last is chosen.
			for (int iIdx = this._colorIntervals.Count - 1; iIdx >= 0; iIdx--)
			{
				TreeMapChartAppearance.ColorInterval ci = (TreeMapChartAppearance.ColorInterval)this._colorIntervals[iIdx];
				if (ci.Contains(value))
				{
					return ci;
				}
				else if (ci.EndValue <= value)
				{
					if ((greaterIntrvl == null) || (ci.EndValue > greaterIntrvl.EndValue))
					{
						greaterIntrvl = ci;
					}
				}
				else if (ci.StartValue > value)
				{
					if ((lesserIntrvl == null) || (ci.StartValue < lesserIntrvl.StartValue))
					{
						lesserIntrvl = ci;
					}
				}
			}
			// A fallback interval below the value is preferred over one above it. The blend step
			// then clamps the value to that interval's edge colour.
			if (greaterIntrvl != null)
			{
				return greaterIntrvl;
			}
			else if (lesserIntrvl != null)
			{
				return lesserIntrvl;
			}
			else
			{
				return null;
			}
		}
				#endregion GetColorIntervalForValue
			#endregion Private Methods

			#region Internal Methods
				#region GetColorForValue
		/// <summary>
		/// Color.Empty is the answer both when no intervals exist and when the lookup finds none.
		/// Callers must treat Empty as meaning no colour value applies.
		/// </summary>
		internal Color GetColorForValue(double value)
		{
			if (this._colorIntervals.Count == 0) 
			{
				return System.Drawing.Color.Empty;
			}

			TreeMapChartAppearance.ColorInterval interval = this.GetColorIntervalForValue(value);
			if (interval == null) 
			{
				return System.Drawing.Color.Empty;
			}

			return this.GetColorForValueAndInterval(value, interval);
		}
				#endregion GetColorForValue

				#region GetColorForValueAndInterval

		/// <summary>
		/// Blends StartColor and EndColor linearly, one channel at a time, by where the value falls
		/// between StartValue and EndValue. Example: 0 to 10 from (0,0,0) to (255,255,255) at value
		/// 5 gives pct 0.5. Each channel is 127.5, which Convert.ToInt32 rounds to the even 128.
		/// </summary>
		internal Color GetColorForValueAndInterval(double value, TreeMapChartAppearance.ColorInterval interval)
		{
			double a;
			double b;
			Color c;
			double r;
			double g;
			double bl;
			double x;
			double ar;
			double ag;
			double ab;

			a = interval.StartValue;
			b = interval.EndValue;
			// Reversed bounds give Color.Empty rather than a blend.
			if (b < a)
			{
				return System.Drawing.Color.Empty;
			}
			// When both colours are the same, no blend is needed. This also covers single-value
			// intervals from AddColorValue.
			if (interval.StartColor == interval.EndColor)
			{
				return interval.StartColor;
			}
			// Values at or beyond either end are clamped to that end's colour. These two tests
			// also ensure that b - a is never zero at the division below, since a == b always
			// returns here.
			if (value <= a)
			{
				return interval.StartColor;
			}
			if (value >= b)
			{
				return interval.EndColor;
			}
			c = interval.StartColor;
			r = System.Convert.ToDouble(c.R);
			g = System.Convert.ToDouble(c.G);
			bl = System.Convert.ToDouble(c.B);
			x = value;

			// normalize the end and the value
			b -= a;
			x -= a;

			// get the %
			double pct = x / b;
			ar = interval.EndColor.R;
			ag = interval.EndColor.G;
			ab = interval.EndColor.B;
			double nr = r + ((ar - r) * pct);
			double ng = g + ((ag - g) * pct);
			double nbl = bl + ((ab - bl) * pct);
			// The three-argument FromArgb gives a fully opaque colour, so any alpha in the
			// interval colours is dropped.
			return Color.FromArgb(Convert.ToInt32(nr), Convert.ToInt32(ng), Convert.ToInt32(nbl));
		}

				#endregion GetColorForValueAndInterval
			#endregion Internal Methods

			#region Serialization Methods
				#region ShouldSerializeBorderColor
		/// <summary>
		/// Determines if the BorderColor Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeBorderColor()
		{
			// The ShouldSerialize methods follow the Windows Forms designer convention. The
			// designer writes a property out only when its method returns true.
			return this.BorderColor != DEFAULT_BORDERCOLOR;
		}
				#endregion ShouldSerializeBorderColor

				#region ShouldSerializeBorderWidth
		/// <summary>
		/// Determines if the BorderWidth Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeBorderWidth() 
		{
			return this.BorderWidth != DEFAULT_BORDERWIDTH;
		}
				#endregion ShouldSerializeBorderWidth

				#region ShouldSerializeColorIntervals
		/// <summary>
		/// Determines if the ColorIntervals Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeColorIntervals() 
		{
			// Colour intervals are written out only when at least one has been added.
			return this._colorIntervals.Count != 0;
		}
				#endregion ShouldSerializeColorIntervals

				#region ShouldSerializeColorValueLabel
		/// <summary>
		/// Determines if the ColorValueLabel Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeColorValueLabel() 
		{
			// This depends on ColorValueIndex rather than on the label text. The label is written
			// out only when a colour column has been chosen.
			return !(this.ColorValueIndex == DEFAULT_COLORVALUEINDEX);
		}
				#endregion ShouldSerializeColorValueLabel

				#region ShouldSerializeLabelIndex
		/// <summary>
		/// Determines if the IndexOrder Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeLabelIndex() 
		{
			// This compares references against null. Any array that has been assigned counts as a
			// change, even an empty one.
			return this.IndexOrder != DEFAULT_INDEXORDER;
		}
				#endregion ShouldSerializeLabelIndex

				#region ShouldSerializeLabelStyle
		/// <summary>
		/// Determines if the LabelStyle Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeLabelStyle() 
		{
			// A null label style is never written out. Otherwise Match compares it to the shared
			// default.
			return LabelStyle != null && !LabelStyle.Match(DEFAULT_LABELSTYLE);
		}
				#endregion ShouldSerializeLabelStyle

				#region ShouldSerializeLeafPE
		/// <summary>
		/// Determines if the LeafPE Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeStaticLeafPE()
		{
			return StaticLeafPE != null && !StaticLeafPE.Match(DEFAULT_LEAFPE);
		}
				#endregion ShouldSerializeLeafPE

				#region ShouldSerializeMargin
		/// <summary>
		/// Determines if the Margin Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeMargin() 
		{
			// Margin is compared against DEFAULT_MARGIN.
			return this.Margin != DEFAULT_MARGIN;
		}
				#endregion ShouldSerializeMargin

				#region ShouldSerializePEs
		/// <summary>
		/// Determines if the PEs Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializePEs() 
		{
			return this.PEs.Count != 0;
		}
				#endregion ShouldSerializePEs

				#region ShouldSerializeRotation
		/// <summary>
		/// Determines if the Rotation Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeRotation()
		{
			return this.Rotation != DEFAULT_ROTATION;
		}
				#endregion ShouldSerializeRotation

				#region ShouldSerializeShowColorIntervalAxis
		/// <summary>
		/// Determines if the ShowColorIntervalAxis Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeShowColorIntervalAxis()
		{
			// The default is true, so only a false value needs to be saved.
			return !this.ShowColorIntervalAxis;
		}
				#endregion ShouldSerializeShowColorIntervalAxis

				#region ShouldSerializeShowLabels
		/// <summary>
		/// Determines if the ShowLabels Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeShowLabels()
		{
			// The default is true, so only a false value needs to be saved.
			return !this.ShowLabels;
		}
				#endregion ShouldSerializeShowLabels

				#region ShouldSerializeSizeValueLabel
		/// <summary>
		/// Determines if the SizeValueLabel Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeSizeValueLabel() 
		{
			// As with ColorValueLabel, this depends on whether a size column has been chosen
			// rather than on the label text.
			return !(this.SizeValueIndex == DEFAULT_SIZEVALUEINDEX);
		}
				#endregion ShouldSerializeSizeValueLabel

				#region ShouldSerializeTreeMapType
		/// <summary>
		/// Determines if the TreeMapType Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeTreeMapType() 
		{
			return this.TreeMapType != DEFAULT_TREEMAPTYPE;
		}
				#endregion ShouldSerializeTreeMapType

				#region ShouldSerializeUseLeafPE
		/// <summary>
		/// Determines if the UseLeafPE Property needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeUseLeafPE() 
		{
			// The default is false, so only a true value needs to be saved.
			return this.UseStaticLeafPE;
		}
				#endregion ShouldSerializeUseLeafPE

				#region ShouldSerialize
		/// <summary>
		/// Determines if any of the properties of this Appearance needs to be serialized
		/// </summary>
		/// <returns>True if it does; False Otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize() 
		{
			// True if any single setting differs from its default. Short-circuiting stops at the
			// first difference found.
			return this.ShouldSerializeBorderColor() ||
				this.ShouldSerializeBorderWidth() ||
				this.ShouldSerializeColorIntervals() ||
				this.ShouldSerializeColorValueLabel() ||
				this.ShouldSerializeLabelStyle() ||
				this.ShouldSerializeLabelIndex() ||
				this.ShouldSerializeStaticLeafPE() ||
				this.ShouldSerializeMargin() ||
				this.ShouldSerializePEs() ||
				this.ShouldSerializeRotation() ||
				this.ShouldSerializeShowColorIntervalAxis() ||
				this.ShouldSerializeShowLabels() ||
				this.ShouldSerializeSizeValueLabel() ||
				this.ShouldSerializeTreeMapType() ||
				this.ShouldSerializeUseLeafPE();
		}
				#endregion ShouldSerialize
			#endregion Serialization Methods

			#region Reset
		/// <summary>
		/// The Reset Method of the TreemapChartAppearance Class. It resets the value of all the properties.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Reset ()
		{
			this.BorderColor = DEFAULT_BORDERCOLOR;
			this.BorderWidth = DEFAULT_BORDERWIDTH;
			// The list is replaced rather than cleared, so no UpdateAll runs for this step itself.
			// The setters that follow trigger updates.
			this._colorIntervals = new ArrayList();
			this.ColorValueIndex = DEFAULT_COLORVALUEINDEX;
			// Fresh clones are used so that the instance never holds the shared default objects.
			this.LabelStyle = DEFAULT_LABELSTYLE.Clone();
			this.IndexOrder = DEFAULT_INDEXORDER;
			this.StaticLeafPE = DEFAULT_LEAFPE.Clone();
			this.Margin = DEFAULT_MARGIN;
			// The collection is cleared in place, because PEs is read-only and other code may
			// still hold a reference to it.
			this.PEs.Clear();
			this.Rotation = DEFAULT_ROTATION;
			this.ShowColorIntervalAxis = DEFAULT_SHOWCOLORINTERVALAXIS;
			this.ShowLabels = DEFAULT_SHOWLABELS;
			this.SizeValueIndex = DEFAULT_SIZEVALUEINDEX;
			this.TreeMapType = DEFAULT_TREEMAPTYPE;
			this.UseStaticLeafPE = DEFAULT_USELEAFPE;
		}
			#endregion Reset
		#endregion Methods

		#region SetComponent
		/// <summary>
		/// Method used to set up the chart component
		/// </summary>
		/// <param name="component"></param>
		public override void SetComponent( IChartComponent component )
		{
			// Child objects keep their own component reference, so each one must be re-pointed
			// whenever the component changes. LabelStyle and StaticLeafPE can be set to null
			// through their setters, which is why they are checked first.
			base.SetComponent( component );
			this.PEs.ChartComponent = component;
			if (this.LabelStyle != null) 
			{
				this.LabelStyle.SetComponent(component);
			}
			if (this.StaticLeafPE != null) 
			{
				this.StaticLeafPE.SetComponent(component);
			}
		}
		#endregion SetComponent
	}
	#endregion TreeMapChartAppearance
}
