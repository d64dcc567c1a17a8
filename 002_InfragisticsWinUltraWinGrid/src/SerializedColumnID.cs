using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A column saved by its key, so that a saved filter finds the column again in the band it is loaded into.</summary>
	[Serializable]
	public class SerializedColumnID
	{
		private readonly string key;

		internal SerializedColumnID(string key)
		{
			this.key = key;
		}

		internal string Key
		{
			get { return this.key; }
		}
	}
}
