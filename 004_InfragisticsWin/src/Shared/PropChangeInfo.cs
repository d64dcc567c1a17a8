using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// One property change: the object, the property, and the sub-object change that triggered it.
	/// </summary>
	public class PropChangeInfo
	{
		private object source;
		private Enum propId;
		private PropChangeInfo trigger;

		public PropChangeInfo(object source, Enum propId, PropChangeInfo trigger)
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		public object Source
		{
			get { return this.source; }
		}

		public Enum PropId
		{
			get { return this.propId; }
		}

		/// <summary>
		/// Returns the first change with the given property id in this change and its chain of triggers, or null.
		/// </summary>
		public PropChangeInfo FindPropId(Enum propId)
		{
			for (PropChangeInfo info = this; info != null; info = info.trigger)
			{
				if (propId.Equals(info.propId))
					return info;
			}

			return null;
		}
	}
}
