// Stand-in for System.Windows.Automation.Provider.IValueProvider (UIAutomationProvider), which Mono lacks.
namespace System.Windows.Automation.Provider
{
	/// <summary>The Value pattern: the element's value as text.</summary>
	public interface IValueProvider
	{
		bool IsReadOnly { get; }

		string Value { get; }

		void SetValue( string value );
	}
}
