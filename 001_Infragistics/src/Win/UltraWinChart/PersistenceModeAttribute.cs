using System;

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>
	/// How a property is persisted: as an attribute or as an inner element.
	/// </summary>
	public enum PersistenceMode
	{
		Attribute,
		InnerProperty
	}

	/// <summary>
	/// Marks how the serializer writes a property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class PersistenceModeAttribute : Attribute
	{
		private PersistenceMode mode;

		public PersistenceModeAttribute(PersistenceMode mode)
		{
			this.mode = mode;
		}

		public PersistenceMode Mode
		{
			get { return this.mode; }
		}
	}
}
