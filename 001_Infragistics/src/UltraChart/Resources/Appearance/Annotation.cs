#region Using directives

using System;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Core.Util;
using Infragistics.Win.UltraWinChart;
using System.ComponentModel;

#endregion // Using directives

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Summary description for Annotation.
	/// </summary>
	[TypeConverter(typeof(ChartCollectionObjectConverter))]
	public abstract class Annotation : IAnnotation, System.ICloneable
	{
		#region Member Variables

		/// <summary>
		/// Set by SetComponent when the annotation is added to a collection. It stays null until
		/// then, and Invalidate does nothing while it is null.
		/// </summary>
		private IChartComponent _component	= null;
		private Location _location			= null;
		#endregion //Member Variables


		#region Constructor

		/// <summary>
		/// Creates a new Annotation
		/// </summary>
		protected Annotation()
		{			 
			// Goes through the property, so the new Location gets this annotation's component,
			// which is still null at this point.
			this.Location	= new Location( );
		}

		#endregion  //Constructor


		#region Methods



		#region Abstract Methods
		/// <summary>
		/// Renders the chart annotation to the Graphical Chart Area given a parent Primitive (ex: Box)
		/// </summary>
		/// <param name="scene">The Scene to draw to</param>
		/// <param name="parent">Parent to associate this with whereby it will be placed according to Location.PlacementType</param>
		public abstract void RenderAnnotation(SceneGraph scene, Primitive parent) ;
		/// <summary>
		/// Renders the chart annotation to the Graphical Chart Area given render point. Parent may also be specified as alternate parent, though it can be null
		/// </summary>
		/// <param name="scene">The Scene to draw to</param>
		/// <param name="renderPoint">Point to associate this with whereby it will be placed according to Location.PlacementType</param>
		public abstract void RenderAnnotation(SceneGraph scene, Point renderPoint);


		/// <summary>
		/// Clones an annotation.  Must override to return Annotation type
		/// </summary>
		/// <returns></returns> 
		public abstract Annotation Clone();
		
		#endregion //Abstract Methods
		

		#region Other Methods
		

		/// <summary>
		/// Returns the inner component being utilized
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public virtual IChartComponent Component
		{
			get
			{
				return _component;
			}
			set
			{
				_component = value;
			}
		}

		/// <summary>
		/// Invoked from our collection when we're added to it.
		/// </summary>
		protected internal virtual void SetComponent( IChartComponent chartComponent )
		{
			this.Component = chartComponent;
			// Keeps the Location on the same component, so a later Location invalidation reaches
			// the chart.
			this.Location.SetComponent( chartComponent );
		}


		/// <summary>
		/// Invalidates just the display area and sets all annotations to be remeasured
		/// </summary>
		public virtual void  Invalidate()
		{
			if ( this.Component != null )
			{
				// Only the layer level cache is invalidated, so annotations are redrawn without
				// rebuilding the whole chart.
				this.Component.Invalidate( CacheLevel.LayerLevelCache );
			}
		}


		private bool _Visible = true;
		/// <summary>
		/// Toggles display on and off for an Annotation.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedDescription("SR_20062_2")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[NotifyParentProperty(true)]
		public virtual bool Visible
		{
			get
			{
				return _Visible;
			}
			set
			{
				this._Visible = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Returns/sets the inner location object, which specifies parameters for placement, margins, and size configuration
		/// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_295")]
		public virtual Location Location
		{
			get
			{
				return this._location;
			}
			set
			{
				this._location = value;
				if ( value != null )
				{
					// A new Location takes the current component; a null Location is stored
					// without one.
					value.SetComponent( this.Component );
				}
				this.Invalidate();

			}
		}


		/// <summary>
		/// Determines whether to serialize the Location object, returns true if it is not null 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected	bool ShouldSerializeLocation()
		{
			// Throws if Location was set to null.
			return this.Location.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Location to the default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void  ResetLocation()
		{
			// Uses the setter, so the new Location is attached to the component and the chart is
			// invalidated.
			this.Location	= new Location();
		}


		object System.ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Overriden. Returns the type name of the Annotation.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.GetType().Name;
		}
		#endregion //Other Methods
		#endregion  //Methods

		#region Static Methods


		#region GetRenderPointFromParent
		/// <summary>
		/// Returns a point for rendering given a parent primitive that generally resides
		/// at the midpoint or close to it of the parent.
		/// </summary>
		/// <param name="parent"></param>
		/// <returns>A point which best represents where to render from the parent.</returns>
		/// <remarks>If the parent is a box or ellipse, it returns a point at the midpoint of the parent, 
		/// because the parent is assumed to be at the appropriate location and serve as the best indicator where to render the item.
		/// If parent is a datapoint, it returns that value.
		/// If the parent is a polyline, it returns the value of the first point,
		/// because it is assumed that the polyline was rendered (typically by a line series as is the case)
		/// at the appropriate location and that the first point best represents where to render the parent</remarks>
		public static Point GetRenderPointFromParent(Primitive parent)
		{
			// Stays at (-1, -1) for unsupported parent types, and for a Polyline or Polygon with
			// no points.
			int x = -1;
			int y = -1;

			if (parent is Box)
			{
				Box b = (Box)parent;
				// Integer division, so a box at left 10 with width 5 gives x = 12.
				x = b.rect.Left + b.rect.Width/2;
				y = b.rect.Top + b.rect.Height/2;
			}
			else if (parent is Ellipse)
			{
				Ellipse e = (Ellipse)parent;
				x = e.p1.X + e.p2.X / 2;
				y = e.p1.Y + e.p2.Y / 2;				
			}			
			else if (parent is DataPoint)
			{
				DataPoint dp = (DataPoint)parent;
				x = dp.point.X;
				y = dp.point.Y;				
			}
			else if (parent is Polyline )
			{
				Polyline pl = (Polyline)parent;
				if (pl.points != null && pl.points.Length > 0)
				{
					x = pl.points[0].point.X;
					y = pl.points[0].point.Y;					
				}
			}
			else if (parent is Polygon)
			{
				Polygon p = (Polygon)parent;
				if (p.Points != null && p.Points.Length > 0)
				{
					// Finds the center of the bounding box, not the centroid; points at x 0, 4 and
					// 10 give x = 5.
					int minx = int.MaxValue;
					int maxx = int.MinValue;
					int miny = int.MaxValue;
					int maxy = int.MinValue;
					foreach (Point pnt in p.Points)
					{
						minx = Math.Min(minx, pnt.X);
						maxx = Math.Max(maxx, pnt.X);
						miny = Math.Min(miny, pnt.Y);
						maxy = Math.Max(maxy, pnt.Y);
					}
					x = (minx+maxx)/2;
					y = (miny+maxy)/2;
				}
			}
			else if (parent is Wedge)
			{
				Wedge w = (Wedge)parent;
				// Halfway along the radius at the middle angle of the sweep; start 30 and sweep 60
				// give 60 degrees. The angle is truncated to an int.
				Point p = Geometry.AngularToCartesian( w.Center, w.Radius / 2, Geometry.DegreeToRadian((int)(w.startAngle + w.angleSweep / 2f)));
				x = p.X;
				y = p.Y;
				
			}
			else if (parent is Line)
			{
				Line l = (Line)parent;
				Point p = l.MidPoint;
				x = p.X;
				y = p.Y;				
			}

			return new Point( x, y );
		
		}
		
		#endregion // GetRenderPointFromParent : Point	


		#endregion // Static Methods


		#region Protected Methods


		/// <summary>
		/// Sets some defaults for a text label, turning off FitsInBox.
		/// </summary>
		protected void SetTextSetting(Text label)
		{
			// FitsInBox must stay false; otherwise the label gets a white filled box around it.
			label.FitsInBox = false;		// This is important, so that we don't get a transparent box around it with fill color white.
		}
		#endregion // Protected Methods
	}
}
