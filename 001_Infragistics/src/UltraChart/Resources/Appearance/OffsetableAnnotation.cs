/*
 * Base for annotations that are drawn away from their anchor by a second position. It declares
 * four abstract RenderAnnotation overloads taking the anchor and the offset each as a Primitive or
 * a Point, and it holds an Offset location and an OffsetMode. The constructor and ResetOffset both
 * create a fresh Offset, and SetComponent forwards the chart component to it after the base call.
 * The ShouldSerialize and Reset pairs let designer serialization skip an Offset that reports
 * nothing to save and an OffsetMode left at Automatic.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.UltraChart.Resources.Appearance
{
	public abstract class OffsetableAnnotation : Annotation
	{
		#region Private Variables

		/// <summary>
		/// Must stay non-null: ShouldSerializeOffset and SetComponent call into it without
		/// checking.
		/// </summary>
		private Location _offset;

        /// <summary>
        /// Automatic by default; the DefaultValue attribute and ShouldSerializeOffsetMode both
        /// treat that value as not needing to be persisted.
        /// </summary>
        private LocationOffsetMode _offsetMode = LocationOffsetMode.Automatic;
		#endregion // Private Variables

        /// <summary>
        /// This class can't be instanciated directly.
        /// </summary>
        protected OffsetableAnnotation()
			: base()
		{
			// Created here so Offset is non-null from construction on.
			Offset = new Location();
		}

		#region Methods

		/// <summary>
		/// <see cref="Infragistics.UltraChart.Resources.Appearance.Annotation.RenderAnnotation(Infragistics.UltraChart.Core.SceneGraph, Infragistics.UltraChart.Core.Primitives.Primitive, Infragistics.UltraChart.Core.Primitives.Primitive)"/>
		/// </summary>
		public abstract void RenderAnnotation(SceneGraph scene, Primitive parent, Primitive offsetParent);

		/// <summary>
		/// <see cref="Infragistics.UltraChart.Resources.Appearance.Annotation.RenderAnnotation(Infragistics.UltraChart.Core.SceneGraph, Infragistics.UltraChart.Core.Primitives.Primitive, System.Drawing.Point)"/>
		/// </summary>
		public abstract void RenderAnnotation(SceneGraph scene, Primitive parent, Point offsetPoint);

		/// <summary>
		/// <see cref="Infragistics.UltraChart.Resources.Appearance.Annotation.RenderAnnotation(Infragistics.UltraChart.Core.SceneGraph, System.Drawing.Point, Infragistics.UltraChart.Core.Primitives.Primitive)"/>
		/// </summary>
		public abstract void RenderAnnotation(SceneGraph scene, Point renderPoint, Primitive offsetParent);

		/// <summary>
		/// <see cref="Infragistics.UltraChart.Resources.Appearance.Annotation.RenderAnnotation(Infragistics.UltraChart.Core.SceneGraph, System.Drawing.Point, System.Drawing.Point)"/>
		/// </summary>
		public abstract void RenderAnnotation(SceneGraph scene, Point renderPoint, Point offsetPoint );


		#endregion // Methods	

		#region Properties

		[LocalizedDescription("SR_328")]
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[Infragistics.UltraChart.Resources.Editor.BrowsableForOffsetMode(LocationOffsetMode.Manual)]
		public Location Offset
		{
			get
			{
				return _offset;
			}
			set
			{
				_offset = value;
				// A null value is stored without attaching a component.
				if (value != null) value.SetComponent(this.Component);
				this.Invalidate();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOffset()
		{
			// Leaves the decision to the Location itself.
			return Offset.ShouldSerialize();
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOffset()
		{
			// Resets to a fresh Location rather than null, so Offset stays usable by SetComponent.
			Offset = new Location();
		}

		[LocalizedDescription("SR_329")]
		[DefaultValue(LocationOffsetMode.Automatic)]
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public LocationOffsetMode OffsetMode
		{
			get
			{
				return this._offsetMode;
			}
			set
			{
				this._offsetMode = value;
				// Each change invalidates, even when the mode is unchanged.
				this.Invalidate();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOffsetMode()
		{
			return OffsetMode != LocationOffsetMode.Automatic;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOffsetMode()
		{
			OffsetMode = LocationOffsetMode.Automatic;
		}

		#endregion //Properties

		#region Methods

		protected internal override void SetComponent(Infragistics.UltraChart.Resources.IChartComponent chartComponent)
		{
			base.SetComponent(chartComponent);

			// Runs after the base call, so the Offset picks up the same component as the
			// annotation.
			this.Offset.SetComponent(chartComponent);
		}

		#endregion //Methods
	}
}
