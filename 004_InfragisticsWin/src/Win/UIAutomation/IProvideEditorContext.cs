namespace Infragistics.Win.UIAutomation
{
	/// <summary>
	/// Implemented by the provider that hosts an editor's provider, to give the owner context the editor answers for.
	/// </summary>
	public interface IProvideEditorContext
	{
		object GetOwnerContext();
	}
}
