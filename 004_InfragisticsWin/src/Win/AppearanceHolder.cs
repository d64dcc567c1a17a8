namespace Infragistics.Win
{
	/// <summary>Holds an appearance that an owner makes only when it is asked for.</summary>
	public class AppearanceHolder
	{
		private object rootAppearance;

		public bool HasAppearance
		{
			get { return null != this.rootAppearance; }
		}

		/// <summary>The appearance held, whose changes the owner listens to.</summary>
		public object RootAppearance
		{
			get { return this.rootAppearance; }
			set { this.rootAppearance = value; }
		}
	}
}
