namespace Infragistics.Win
{
	/// <summary>
	/// Takes part in the drawing of a control's elements, phase by phase.
	/// </summary>
	public interface IUIElementDrawFilter
	{
		/// <summary>
		/// Returns the phases for which DrawElement is called for this element.
		/// </summary>
		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);

		/// <summary>
		/// Called before and after each phase asked for; true before a phase skips the element's own drawing of it.
		/// </summary>
		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
	}
}
