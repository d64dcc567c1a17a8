using System;

namespace Infragistics.Win.UltraWinGauge
{
	/// <summary>
	/// How a property is written in markup: as an attribute or as an inner element.
	/// </summary>
	public enum PersistenceMode
	{
		Attribute,
		InnerProperty
	}

	/// <summary>
	/// Marks how a property is persisted.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class PersistenceModeAttribute : Attribute
	{
		private PersistenceMode _Mode;

		public PersistenceModeAttribute(PersistenceMode mode)
		{
			this._Mode = mode;
		}
	}
}
