using System;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Provides services to gauge components.
	/// </summary>
	[TypeConverter( typeof( GaugeAppearanceObject.GaugeAppearanceObjectTypeConverter ) )]
	public abstract class GaugeAppearanceObject
	{
		#region Private members

		/// <summary>
		/// May be null, for example on an object built with no component. Invalidate checks for
		/// null for this reason.
		/// </summary>
		private IGaugeComponent _GaugeComponent;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="T:Infragistics.UltraGauge.Resources.GaugeAppearanceObject"/> instance.
		/// </summary>
		/// <param name="gaugeComponent">The associated gauge component.</param>
		protected GaugeAppearanceObject( IGaugeComponent gaugeComponent )
		{
			// The component can be replaced later through SetComponent. Derived classes forward it
			// to their child elements.
			_GaugeComponent = gaugeComponent;
		}

		#endregion

		#region Properties

		#region Public properties

		#region GaugeComponent

		/// <summary>
		/// Gets value associated component.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
		public virtual IGaugeComponent GaugeComponent
		{
			// Hidden from serialization and the property grid, because the component is assigned
			// at run time rather than persisted.
			get { return _GaugeComponent; }
		}

		#endregion

		#endregion

		#region Protected properties

		#region SortedPropertyNames

		/// <summary>
		/// When overridden in a derived class, gets an array of internal property names that should be rendered by the property. The names are 
		/// rendered in the order that they appear in the array.
		/// </summary>
		/// <remarks>
		/// Overriding this property in a derived class will cause the object to override 
		/// <see cref="P:System.ComponentModel.ExpandableObjectConverter.GetProperties"/> and call the <see cref="M:System.ComponentModel.PropertyDescriptorCollection.Sort(System.String[])"/> method.
		/// </remarks>
		/// <value>A string array, ore null.</value>
		protected virtual string[] SortedPropertyNames
		{
			// Returning null leaves the property order to the default sort of
			// PropertyDescriptorCollection.Sort.
			get { return null; }
		}

		#endregion 

		#endregion

		#endregion

		#region Methods

		#region Public methods

		#region SetComponent

		/// <summary>
		/// Sets the gauge component for this object.
		/// </summary>
		/// <param name="gaugeComponent">The associated gauge component.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected internal virtual void SetComponent( IGaugeComponent gaugeComponent )
		{
			// Only this object's reference changes here. Overrides must push the new component
			// down to any child elements.
			_GaugeComponent = gaugeComponent;
		}

		#endregion

		#region ShouldSerialize

		// Made method internal to keep API clean and to also ensure that any derived
		// classes have the method overridden
		internal virtual bool ShouldSerialize()
		{
			// The base class has nothing to persist. Each level of the hierarchy ORs its own state
			// into the result of the base.
			return false;
		}

		#endregion 

		#endregion

		#region Protected methods

		#region Invalidate

		/// <summary>
		/// Causes the gauge to be invalidated (i.e. re-rendered).
		/// </summary>
		protected virtual void Invalidate()
		{
			// Without a component, a property change is stored but nothing is redrawn.
			if (GaugeComponent != null)
				GaugeComponent.Invalidate();
		}

		#endregion

		#endregion

		#endregion

		#region Internal classes

		#region GaugeAppearanceObjectTypeConverter

		/// <summary>
		/// Used for designer code generation: it lets the grid expand the object and turns it into
		/// a call to its parameterless constructor.
		/// </summary>
		internal class GaugeAppearanceObjectTypeConverter : ExpandableObjectConverter
		{
			#region Public methods

			#region CanConvertTo

			/// <exclude/>
			public override bool CanConvertTo( ITypeDescriptorContext context, System.Type destinationType )
			{
				return ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) || base.CanConvertTo( context, destinationType ) );
			}

			#endregion

			#region Create the instance descriptor

			/// <exclude/>
			protected virtual System.ComponentModel.Design.Serialization.InstanceDescriptor CreateInstanceDescriptor( object value )
			{
				// Needs a public parameterless constructor. If the type has none, GetConstructor
				// returns null and the descriptor has no member. The false flag marks the result
				// as incomplete, so the designer also serializes the properties.
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor( value.GetType().GetConstructor(new System.Type[]{}), new object[]{}, false );
			}

			#endregion

			#region ConvertTo

			/// <exclude/>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					return CreateInstanceDescriptor( value );
				}
				return base.ConvertTo( context, culture, value, destinationType );
			}

			#endregion 

			#region GetProperties

			/// <exclude/>
			public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
			{
				// Sorting happens after the base lookup, so the order from SortedPropertyNames
				// applies to the filtered set.
				PropertyDescriptorCollection propsCollection = base.GetProperties( context, value, attributes );

				GaugeAppearanceObject obj = value as GaugeAppearanceObject;
				if ( obj != null )
				{
					propsCollection = propsCollection.Sort( obj.SortedPropertyNames );
				}

				return propsCollection;
			}

			#endregion 

			#region ToString

			/// <exclude/>
			public override String ToString()
			{
				return this.GetType().Name;
			}

			#endregion

			#endregion
		}

		#endregion

		#endregion
	}
}
