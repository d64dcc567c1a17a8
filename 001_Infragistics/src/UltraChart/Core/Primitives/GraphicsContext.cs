using System.Drawing;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// Sets the clip for the primitives after it: its clip bounds, or none after ResetClip.
	/// </summary>
	public class GraphicsContext : Primitive
	{
		private Rectangle clipBounds;
		private bool clip;

		/// <summary>Whether the context clips, or removes the clip.</summary>
		internal bool Clips
		{
			get { return this.clip; }
		}

		public void ResetClip()
		{
			this.clip = false;
			this.clipBounds = Rectangle.Empty;
		}

		public void SetClipBounds(Rectangle bounds)
		{
			this.SetClipBounds(bounds, true);
		}

		/// <summary>Records the bounds; the context clips to them when clip is true.</summary>
		public void SetClipBounds(Rectangle bounds, bool clip)
		{
			this.clipBounds = bounds;
			this.clip = clip;
		}

		public Rectangle GetClipBounds()
		{
			return this.clipBounds;
		}
	}
}
