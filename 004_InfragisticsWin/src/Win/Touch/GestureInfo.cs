using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// What a touch at a point may do: the gestures allowed there, the element whose area scrolls, and its scroll bars (null where that axis cannot scroll).
	/// </summary>
	public class GestureInfo
	{
		private ScrollBarInfo verticalScrollBarInfo;
		private GestureModes allowedGestures;
		private UIElement containerElement;

		public GestureInfo(ScrollBarInfo horizontalScrollBarInfo, ScrollBarInfo verticalScrollBarInfo, GestureModes allowedGestures, UIElement containerElement)
		{
			this.verticalScrollBarInfo = verticalScrollBarInfo;
			this.allowedGestures = allowedGestures;
			this.containerElement = containerElement;
		}

		public ScrollBarInfo VerticalScrollBarInfo
		{
			get { return this.verticalScrollBarInfo; }
		}

		public GestureModes AllowedGestures
		{
			get { return this.allowedGestures; }
		}

		public UIElement ContainerElement
		{
			get { return this.containerElement; }
		}

		/// <summary>
		/// False for a disabled element or one that takes a drag itself (a scroll bar, an element resized by dragging), so no gesture starts on it.
		/// </summary>
		public static bool CanStartGesture(UIElement element)
		{
			return element.Enabled && !element.Adjustable && !(element is ScrollBarUIElement);
		}
	}
}
