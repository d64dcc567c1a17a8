using System;
using System.Runtime.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base of the objects that a control's property holds, which tell their owner when one of their properties changes.
	/// </summary>
	public class SubObjectBase
	{
		/// <summary>
		/// The object the user keeps with this one; saved and restored with it.
		/// </summary>
		protected object tagValue;

		/// <summary>
		/// Raised when a property of this object, or of a sub-object it listens to, changes.
		/// </summary>
		public event PropChangeEventHandler SubObjectPropChanged;

		protected void NotifyPropChange(Enum propertyId)
		{
			this.NotifyPropChange(propertyId, null);
		}

		/// <summary>
		/// Tells this object, then its listeners, that a property changed; trigger is the sub-object change that caused it, if any.
		/// </summary>
		protected void NotifyPropChange(Enum propertyId, PropChangeInfo trigger)
		{
			PropChangeInfo propChange = new PropChangeInfo(this, propertyId, trigger);

			this.OnObjectPropChanged(propChange);

			PropChangeEventHandler handler = this.SubObjectPropChanged;

			if (handler != null)
				handler(this, new PropChangeEventArgs(propChange));
		}

		/// <summary>
		/// Called when a property of this object has changed, before the listeners hear of it.
		/// </summary>
		protected virtual void OnObjectPropChanged(PropChangeInfo propChange)
		{
		}

		/// <summary>
		/// Called when a sub-object this object listens to has changed.
		/// </summary>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
		}

		/// <summary>
		/// Handler to attach to a sub-object's SubObjectPropChanged; passes the change to OnSubObjectPropChanged.
		/// </summary>
		protected void SubObjectPropChangeHandler(object sender, PropChangeEventArgs e)
		{
			this.OnSubObjectPropChanged(e.ChangeInfo);
		}

		#region Tag serialization

		protected bool ShouldSerializeTag()
		{
			return this.tagValue != null;
		}

		protected void SerializeTag(SerializationInfo info)
		{
			if (this.ShouldSerializeTag())
				Serialization.Utils.SerializeObjectProperty(info, "Tag", this.tagValue);
		}

		protected void DeserializeTag(SerializationEntry entry)
		{
			this.tagValue = Serialization.Utils.DeserializeObjectProperty(entry);
		}

		#endregion // Tag serialization
	}
}
