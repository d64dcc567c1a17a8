/*
 * Lets a list of plain values bind as one column: the item type serves as both component and
 * property type, reading returns the item itself, and writing is refused.
 */
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Describes the items of a list of plain values, whose single column is the item itself.</summary>
	public class ValuePropertyDescriptor : PropertyDescriptor
	{
		private Type itemType;

		public ValuePropertyDescriptor( Type itemType, string name ) : base( name, null )
		{
			this.itemType = itemType;
		}

		public override Type ComponentType { get { return this.itemType; } }

		public override Type PropertyType { get { return this.itemType; } }

		public override bool IsReadOnly { get { return true; } }

		/// <summary>
		/// The item is its own value, so nothing is looked up on it.
		/// </summary>
		public override object GetValue( object component ) { return component; }

		/// <summary>
		/// Matches IsReadOnly, which is always true.
		/// </summary>
		public override void SetValue( object component, object value ) { throw new NotSupportedException( ); }

		public override bool CanResetValue( object component ) { return false; }

		public override void ResetValue( object component ) { }

		public override bool ShouldSerializeValue( object component ) { return false; }
	}
}
