using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>Appearances kept by key, which the objects of a control can share; tells its owner of their changes.</summary>
	public class AppearancesCollection : SubObjectBase
	{
		private readonly List<Appearance> list = new List<Appearance>();

		/// <summary>The appearance of the key (in any case), or null.</summary>
		public Appearance this[string key]
		{
			get { return this.list.Find(appearance => appearance.KeyMatches(key)); }
		}

		/// <summary>Adds a new appearance with the key.</summary>
		public Appearance Add(string key)
		{
			Appearance appearance = new Appearance { Key = key };
			appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.list.Add(appearance);
			this.NotifyPropChange(AppearancePropIds.Appearances);
			return appearance;
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(AppearancePropIds.Appearances, propChange);
		}
	}
}
