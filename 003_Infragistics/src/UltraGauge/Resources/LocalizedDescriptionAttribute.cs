using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A property description looked up by key.
	/// </summary>
	public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private string _Key;

		public LocalizedDescriptionAttribute(string key)
		{
			this._Key = key;
		}

		public override string Description
		{
			get { return SR.GetString(this._Key); }
		}
	}
}
