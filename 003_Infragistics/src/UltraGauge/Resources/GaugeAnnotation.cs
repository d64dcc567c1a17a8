using System.ComponentModel;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents a gauge annotation.
	/// </summary>
	public abstract class GaugeAnnotation : GaugeCollectionObject
	{
		#region Private members

		private bool _Visible = true;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="T:Infragistics.UltraGauge.Resources.GaugeAnnotation"/> instance.
		/// </summary>
		/// <param name="gaugeComponent">The associated gauge component.</param>
		protected GaugeAnnotation( IGaugeComponent gaugeComponent )
			: base( gaugeComponent )
		{
		}

		#endregion

		#region Properties

		#region Public properties

		#region Visible

		/// <summary>
		/// Returns / sets a value determining if the track should be rendered. The default is True.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription( "SR_GaugeAnnotation_Visible" )]
		public virtual bool Visible
		{
			// The value is only stored here. Render does not check it, so callers must skip
			// invisible annotations themselves.
			get { return _Visible; }
			set 
			{ 
				_Visible = value;
				// Invalidates even when the value has not changed.
				Invalidate();
			}
		}

		#endregion

		#endregion

		#endregion

		#region Methods

		#region Public methods

		#region Render

		/// <summary>
		/// Adds the necessary primitives to the collection.
		/// </summary>
		/// <param name="scene">Collection to which to added the primitive.</param>
		/// <param name="sourceRect">Reference rectangle.</param>
		public abstract void Render( PrimitiveCollection scene, Rectangle sourceRect );

		#endregion 

		#endregion

		#region Internal methods

		#region ShouldSerialize

		// Made method internal to keep API clean and to also ensure that
		// derived classes have teh method overridden.
		internal override bool ShouldSerialize()
		{
			// Only false is persisted, matching the default of true.
			return base.ShouldSerialize() || !this._Visible;
		}

		#endregion

        #endregion

        #endregion
    }
}
