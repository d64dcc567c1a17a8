namespace Infragistics.Win
{
	/// <summary>
	/// A boolean setting that may be left to its default, resolved elsewhere.
	/// </summary>
	public enum DefaultableBoolean
	{
		Default = 0,
		True = 1,
		False = 2
	}
}
