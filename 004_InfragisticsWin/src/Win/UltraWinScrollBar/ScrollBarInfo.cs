using System;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// The range and position of a scroll bar: Value runs from Minimum to Maximum - LargeChange + 1, LargeChange being the part in view.
	/// </summary>
	public class ScrollBarInfo
	{
		#region Members

		private Orientation orientation;
		private int minimum;
		private int maximum = 100;
		private int smallChange = 1;
		private int largeChange = 10;
		private int value;
		private bool enabled = true;

		/// <summary>Raised after Value changes.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Raised when the user scrolls, with what was done and the values before and after.</summary>
		public event ScrollEventHandler Scroll;

		#endregion //Members

		#region Constructor

		public ScrollBarInfo(Orientation orientation)
		{
			this.orientation = orientation;
		}

		#endregion //Constructor

		#region Properties

		public Orientation Orientation
		{
			get { return this.orientation; }
		}

		public int Minimum
		{
			get { return this.minimum; }
			set { this.minimum = value; this.Value = this.value; }
		}

		public int Maximum
		{
			get { return this.maximum; }
			set { this.maximum = value; this.Value = this.value; }
		}

		/// <summary>
		/// The step of a page, and the size of the part in view.
		/// </summary>
		public int LargeChange
		{
			get { return this.largeChange; }
			set { this.largeChange = Math.Max(1, value); this.Value = this.value; }
		}

		/// <summary>
		/// The largest value the scroll bar can be scrolled to.
		/// </summary>
		internal int MaximumValue
		{
			get { return Math.Max(this.minimum, this.maximum - this.largeChange + 1); }
		}

		/// <summary>
		/// The position, kept between Minimum and the largest value the bar scrolls to.
		/// </summary>
		public int Value
		{
			get { return this.value; }
			set
			{
				int newValue = Math.Max(this.minimum, Math.Min(this.MaximumValue, value));

				if (newValue != this.value)
				{
					this.value = newValue;

					if (this.ValueChanged != null)
						this.ValueChanged(this, EventArgs.Empty);
				}
			}
		}

		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		/// <summary>
		/// True if enabled and there is more than one page to scroll through.
		/// </summary>
		public bool EnabledResolved
		{
			get { return this.enabled && this.MaximumValue > this.minimum; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Scrolls as the action says, telling Scroll and ValueChanged.
		/// </summary>
		public void PerformAction(ScrollBarAction action)
		{
			switch (action)
			{
				case ScrollBarAction.LineFirst:
					this.ScrollTo(this.value - this.smallChange, ScrollEventType.SmallDecrement);
					break;
				case ScrollBarAction.LineLast:
					this.ScrollTo(this.value + this.smallChange, ScrollEventType.SmallIncrement);
					break;
				case ScrollBarAction.PageFirst:
					this.ScrollTo(this.value - this.largeChange, ScrollEventType.LargeDecrement);
					break;
				case ScrollBarAction.PageLast:
					this.ScrollTo(this.value + this.largeChange, ScrollEventType.LargeIncrement);
					break;
				case ScrollBarAction.Top:
					this.ScrollTo(this.minimum, ScrollEventType.First);
					break;
				case ScrollBarAction.Bottom:
					this.ScrollTo(this.MaximumValue, ScrollEventType.Last);
					break;
			}
		}

		/// <summary>
		/// Sets Value as the user did, telling Scroll first (which may change the new value) then ValueChanged.
		/// </summary>
		internal void ScrollTo(int newValue, ScrollEventType type)
		{
			newValue = Math.Max(this.minimum, Math.Min(this.MaximumValue, newValue));

			if (this.Scroll != null)
			{
				ScrollEventArgs e = new ScrollEventArgs(type, this.value, newValue, this.orientation == Orientation.Horizontal ? ScrollOrientation.HorizontalScroll : ScrollOrientation.VerticalScroll);
				this.Scroll(this, e);
				newValue = e.NewValue;
			}

			this.Value = newValue;
		}

		#endregion //Methods

		#region ScrollPatternProviderBase

		/// <summary>
		/// The UI Automation scroll pattern over a horizontal and a vertical scroll bar (either may be null); derived classes do the scrolling.
		/// </summary>
		public abstract class ScrollPatternProviderBase : IScrollProvider
		{
			private const double NoScroll = -1;

			private ScrollBarInfo horizontal;
			private ScrollBarInfo vertical;

			protected ScrollPatternProviderBase(ScrollBarInfo horizontal, ScrollBarInfo vertical)
			{
				this.horizontal = horizontal;
				this.vertical = vertical;
			}

			/// <summary>
			/// The part in view across, in the horizontal bar's units.
			/// </summary>
			protected virtual double GetVisibleRangeHorizontal()
			{
				return this.horizontal.LargeChange;
			}

			protected virtual double GetVisibleRangeVertical()
			{
				return this.vertical.LargeChange;
			}

			/// <summary>
			/// Scrolls each bar by its action; null leaves it.
			/// </summary>
			protected virtual void Scroll(ScrollBarAction? horizontalScrollBarAction, ScrollBarAction? verticalScrollBarAction)
			{
				if (horizontalScrollBarAction.HasValue)
					this.horizontal.PerformAction(horizontalScrollBarAction.Value);

				if (verticalScrollBarAction.HasValue)
					this.vertical.PerformAction(verticalScrollBarAction.Value);
			}

			protected virtual void SetScrollValue(int newHorizontalPosition, int newVerticalPosition)
			{
				if (this.horizontal != null)
					this.horizontal.ScrollTo(newHorizontalPosition, ScrollEventType.ThumbPosition);

				if (this.vertical != null)
					this.vertical.ScrollTo(newVerticalPosition, ScrollEventType.ThumbPosition);
			}

			private static bool IsScrollable(ScrollBarInfo info)
			{
				return info != null && info.EnabledResolved;
			}

			private static double GetPercent(ScrollBarInfo info)
			{
				return IsScrollable(info) ? 100.0 * (info.value - info.minimum) / (info.MaximumValue - info.minimum) : NoScroll;
			}

			private static double GetViewSize(ScrollBarInfo info, Func<double> visibleRange)
			{
				return IsScrollable(info) ? Math.Min(100, 100.0 * visibleRange() / (info.maximum - info.minimum + 1)) : 100;
			}

			/// <summary>
			/// The value at percent of info's range; the current value for NoScroll or an unscrollable bar.
			/// </summary>
			private static int GetValue(ScrollBarInfo info, double percent)
			{
				if (info == null)
					return 0;

				if (percent == NoScroll || !info.EnabledResolved)
					return info.value;

				if (percent < 0 || percent > 100)
					throw new ArgumentOutOfRangeException("percent");

				return info.minimum + (int)Math.Round(percent / 100 * (info.MaximumValue - info.minimum));
			}

			private static ScrollBarAction? ToAction(ScrollAmount amount)
			{
				switch (amount)
				{
					case ScrollAmount.SmallDecrement:
						return ScrollBarAction.LineFirst;
					case ScrollAmount.SmallIncrement:
						return ScrollBarAction.LineLast;
					case ScrollAmount.LargeDecrement:
						return ScrollBarAction.PageFirst;
					case ScrollAmount.LargeIncrement:
						return ScrollBarAction.PageLast;
					default:
						return null;
				}
			}

			#region IScrollProvider

			public bool HorizontallyScrollable
			{
				get { return IsScrollable(this.horizontal); }
			}

			public double HorizontalScrollPercent
			{
				get { return GetPercent(this.horizontal); }
			}

			public double HorizontalViewSize
			{
				get { return GetViewSize(this.horizontal, this.GetVisibleRangeHorizontal); }
			}

			public bool VerticallyScrollable
			{
				get { return IsScrollable(this.vertical); }
			}

			public double VerticalScrollPercent
			{
				get { return GetPercent(this.vertical); }
			}

			public double VerticalViewSize
			{
				get { return GetViewSize(this.vertical, this.GetVisibleRangeVertical); }
			}

			void IScrollProvider.Scroll(ScrollAmount horizontalAmount, ScrollAmount verticalAmount)
			{
				ScrollBarAction? horizontalAction = IsScrollable(this.horizontal) ? ToAction(horizontalAmount) : null;
				ScrollBarAction? verticalAction = IsScrollable(this.vertical) ? ToAction(verticalAmount) : null;

				if (horizontalAction.HasValue || verticalAction.HasValue)
					this.Scroll(horizontalAction, verticalAction);
			}

			void IScrollProvider.SetScrollPercent(double horizontalPercent, double verticalPercent)
			{
				this.SetScrollValue(GetValue(this.horizontal, horizontalPercent), GetValue(this.vertical, verticalPercent));
			}

			#endregion //IScrollProvider
		}

		#endregion //ScrollPatternProviderBase
	}
}
