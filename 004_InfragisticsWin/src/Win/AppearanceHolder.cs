using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>Holds an appearance that its owner makes only when it is asked for, and hands the appearance's changes to the owner's listener.</summary>
	[System.Serializable]
	public class AppearanceHolder
	{
		[System.NonSerialized]
		private readonly PropChangeEventHandler listener;
		private Appearance rootAppearance;

		public AppearanceHolder(PropChangeEventHandler listener)
		{
			this.listener = listener;
		}

		public bool HasAppearance
		{
			get { return null != this.rootAppearance; }
		}

		/// <summary>The appearance held, or null.</summary>
		public Appearance RootAppearance
		{
			get { return this.rootAppearance; }
		}

		/// <summary>The appearance held, made when first asked for; one set in its place is listened to instead.</summary>
		public Appearance Appearance
		{
			get
			{
				if (null == this.rootAppearance)
					this.Appearance = new Appearance();

				return this.rootAppearance;
			}
			set
			{
				if (null != this.rootAppearance)
					this.rootAppearance.SubObjectPropChanged -= this.listener;

				this.rootAppearance = value;

				if (null != value)
					value.SubObjectPropChanged += this.listener;
			}
		}
	}
}
