using System;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents a object that is part of a collection of objects.
	/// </summary>
	public abstract class GaugeCollectionObject : GaugeAppearanceObject, ICloneable
	{
		#region Private members

		private string _Key;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="T:Infragistics.UltraGauge.Resources.GaugeCollectionObject"/> instance.
		/// </summary>
		/// <param name="gaugeComponent">The associated gauge component.</param>
		protected GaugeCollectionObject( IGaugeComponent gaugeComponent )
			: base( gaugeComponent )
		{
		}

		#endregion

		#region Properties

		#region Public properties

		#region Key

		/// <summary>
		/// Returns or sets the key for the object.
		/// </summary>
		[LocalizedDescription( "SR_GaugeCollectionObject_Key" )]
		[DefaultValue( null )]
		public virtual string Key
		{
			// Used as the display and lookup name. The key is not checked for duplicates here.
			get { return _Key; }
			set { _Key = value; }
		}

		#endregion

		#endregion

		#region Interface Implementations

		#region System.ICloneable

		/// <exclude/>
		object ICloneable.Clone()
		{
			// The explicit interface implementation forwards to OnClone, so each derived class
			// decides how deep the copy is.
			return this.OnClone();
		}

		#endregion

		#endregion

		#endregion

		#region Methods

		#region Protected methods

		#region OnClone

		/// <summary>
		/// Called when the object is cloned.
		/// </summary>
		protected internal abstract GaugeCollectionObject OnClone();

		#endregion

		#endregion

		#region Internal methods

		#region ShouldSerialize

		// Made method internal to keep API clean and to also ensure that
		// derived classes have teh method overridden.
		internal override bool ShouldSerialize()
		{
			// A key of null counts as the default, but an empty string is still serialized.
			return this._Key != null;
		}

		#endregion

		#endregion

		#endregion
	}
}
