namespace Infragistics.Win
{
	/// <summary>
	/// A component that has a name, by which a saved layout refers to it.
	/// </summary>
	public interface INamedComponent
	{
		string Name { get; }
	}
}
