// Stand-in for System.Windows.Automation.Provider.IScrollProvider (UIAutomationProvider) and System.Windows.Automation.ScrollAmount (UIAutomationTypes), which Mono lacks.
namespace System.Windows.Automation.Provider
{
	/// <summary>The Scroll pattern: scrolls a container's content; percents run from 0 to 100, -1 where it does not scroll.</summary>
	public interface IScrollProvider
	{
		bool HorizontallyScrollable { get; }

		double HorizontalScrollPercent { get; }

		double HorizontalViewSize { get; }

		bool VerticallyScrollable { get; }

		double VerticalScrollPercent { get; }

		double VerticalViewSize { get; }

		void Scroll( ScrollAmount horizontalAmount, ScrollAmount verticalAmount );

		void SetScrollPercent( double horizontalPercent, double verticalPercent );
	}
}

namespace System.Windows.Automation
{
	public enum ScrollAmount
	{
		LargeDecrement = 0,
		SmallDecrement = 1,
		NoAmount = 2,
		LargeIncrement = 3,
		SmallIncrement = 4,
	}
}
