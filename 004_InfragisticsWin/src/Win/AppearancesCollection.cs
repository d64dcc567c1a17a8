using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>Appearances kept by key, which the objects of a control can share; tells its owner of their changes.</summary>
	public class AppearancesCollection : SubObjectBase, IEnumerable
	{
		private readonly List<Appearance> list = new List<Appearance>();

		public int Count
		{
			get { return this.list.Count; }
		}

		public Appearance this[int index]
		{
			get { return this.list[index]; }
		}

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

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
