namespace Infragistics.Win
{
	/// <summary>
	/// Implemented by objects whose values an editor edits.
	/// </summary>
	public interface IEditType
	{
	}
}
