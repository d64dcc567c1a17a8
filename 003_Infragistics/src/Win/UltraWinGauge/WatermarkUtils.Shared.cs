#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGauge
{
	/// <summary>
	/// Utility methods for drawing trial watermarks on the control.
	/// </summary>
	internal static class WatermarkUtils
	{
		#region Constants

		/// <summary>
		/// This alpha out of 255 sets the watermark to 153 / 255 = 0.6 opacity in the colour matrix
		/// of DrawImage.
		/// </summary>
		private const short WatermarkAlphaLevel = 153;

		#endregion // Constants

		#region Watermark Images

		// We need one large and one small watermark image we can
		// choose from before rendering.
		//
		// Optimally the large image could be optimized for PRO and
		// the small one for UE, but for now sharing the same
		// trial watermark image will be ok.
		[ThreadStatic]
		private static Image largeTrialWatermark;
		/// <summary>
		/// The images are ThreadStatic, so each UI thread loads its own copy on first use. A field
		/// initialiser would run on one thread only, so the lazy getters below are needed.
		/// </summary>
		[ThreadStatic]
		private static Image smallTrialWatermark;

		#region LargeTrialWatermark

		/// <summary>
		/// Loaded on first access and then kept for the life of the thread. The stream is never
		/// disposed here, because Image.FromStream needs the stream to stay open while the image is
		/// in use.
		/// </summary>
		private static Image LargeTrialWatermark
		{
			get
			{
				// Tracker #3131 - Use the deferred-creation pattern for the watermarks.
				if (largeTrialWatermark == null)
				{
					// When we dynamically create the manifest resource name, the project
					// name must be the same as the assembly name (UltraWinGauge).
					//
					Stream stream = typeof(WatermarkUtils).Assembly.GetManifestResourceStream(
						"Infragistics.Win.UltraWinGauge.LargeWatermark.png");
					// GetManifestResourceStream returns null if the resource name does not match,
					// and Image.FromStream then throws.
					largeTrialWatermark = Image.FromStream(stream);
				}

				return largeTrialWatermark;
			}
		}

		#endregion // LargeTrialWatermark

		#region SmallTrialWatermark

		/// <summary>
		/// Loaded the same way as the large image, but DrawWatermark never reads it.
		/// </summary>
		private static Image SmallTrialWatermark
		{
			get
			{
				// Tracker #3131 - Use the deferred-creation pattern for the watermarks.
				if (smallTrialWatermark == null)
				{
					Stream stream = typeof(WatermarkUtils).Assembly.GetManifestResourceStream(
						"Infragistics.Win.UltraWinGauge.SmallWatermark.png");
					smallTrialWatermark = Image.FromStream(stream);
				}

				return smallTrialWatermark;
			}
		}
		#endregion // SmallTrialWatermark

		#endregion // Watermark Images

		#region NeedsWatermark field

		/// <summary>
		/// The value is null until the first check runs. After that it caches the result for the
		/// thread, so the public-key check runs at most once per thread.
		/// </summary>
		[ThreadStatic]
		private static bool? _NeedsWatermark;

		#endregion // NeedsWatermark field

		#region DrawWatermark

		/// <summary>
		/// Returns true whenever a watermark is required, even if the control is too small and
		/// nothing is drawn. Callers use WatermarkControlSize, not the control's own size, so that
		/// size must be set first.
		/// </summary>
		internal static bool DrawWatermark(Graphics graphics, bool designMode, Control control)
		{
			// Tracker #3152 - Performance fix.

			// Only perform the license check once.
			//
			if (!_NeedsWatermark.HasValue)
			{
				// In design mode the result is cached as false. Any later call on the same thread
				// at run time also skips the watermark.
				if (designMode)
				{
					_NeedsWatermark = false;
					return false;
				}

				AppDomain domain = AppDomain.CurrentDomain;
				// A watermark is needed unless the type returned by GetType on the AppDomain has
				// the same public key as this assembly.
				_NeedsWatermark = (domain == null) || !HasSamePublicKey(domain.GetType());
			}

			// No watermark is needed once the check has found a matching publisher.
			if (_NeedsWatermark == false)
			{
				return false;
			}

			// Tracker #3151 - Don't watermark the form if the form belongs
			// to the same publisher as the control.
			//
			// If the form has the same public key as the control,
			// we can return false here without rendering the 
			// watermark.
			if (control != null)
			{
				// The form check is not cached, so it runs on every paint of a control that needs
				// a watermark.
				Form form = control.FindForm();
				if (form != null && HasSamePublicKey(form.GetType()))
					return false;
			}

			// Pick the watermark image based on the size of the driver.
			//
			Size largeWatermarkSize = LargeTrialWatermark.Size;
			Image watermark;
			// The control must be more than three times the image's height and wider than its
			// width. Otherwise the method returns true without drawing.
			if (WatermarkControlSize.Height > largeWatermarkSize.Height * 3 &&
				WatermarkControlSize.Width > largeWatermarkSize.Width)
				watermark = LargeTrialWatermark;
			else
				// If the driver is small, don't show the watermark at all.
				return true;

			// Render the watermark image using our standard DrawImage utility
			// method. We want to render the watermark image down in the lower
			// right hand corner of the driver, so calculate the destination
			// rectangle before drawing.
			//
			Rectangle destRect = new Rectangle(
				WatermarkControlSize.Width - watermark.Width,
				WatermarkControlSize.Height - watermark.Height,
				watermark.Width, watermark.Height);

            // The watermark's destination, its invalid rectangle and its size all match, so the
            // whole image is drawn at its natural size in the lower right corner.
            short alphaLevel = WatermarkAlphaLevel;
			DrawImage(graphics, watermark, alphaLevel,
				destRect, new Rectangle(Point.Empty, destRect.Size),
				destRect);

			return true;
		}
		#endregion // DrawWatermark

		#region HasSamePublicKey

		private static bool HasSamePublicKey(System.Type type)
		{
			// All matching rules are delegated to DisposableObject, so both the AppDomain check
			// and the form check use the same rule.
			return DisposableObject.HasSamePublicKey(type);
		}
		#endregion // HasSamePublicKey

		#region NeedsWatermark

		/// <summary>
		/// Gets a value indicating if we need to call DrawWatermark.
		/// </summary>
		internal static bool ShouldCallDrawWatermark
		{
			get
			{
				// Returns true before the first check as well as when a watermark is needed, so
				// callers still make the first call to DrawWatermark.
				return !_NeedsWatermark.HasValue || _NeedsWatermark.Value;
			}
		}
		#endregion // NeedsWatermark

		#region DrawImage

		/// <summary>
		/// Returns without drawing when the image or Graphics is null, when a rectangle is empty,
		/// or when the alpha is zero or below. An alpha above 255 is clamped to 255.
		/// </summary>
		private static void DrawImage(Graphics g, Image image, short alphaLevel,
			Rectangle destRect, Rectangle srcRect, Rectangle invalidRect)
		{
			if (image == null)
				return;

			// Nothing to draw when the destination lies outside the invalid area.
			if (!destRect.IntersectsWith(invalidRect))
				return;

			if (srcRect.Width == 0 || srcRect.Height == 0)
				return;

			if (alphaLevel <= 0)
				return;

			if (alphaLevel > 255)
				alphaLevel = 255;

			if (g == null)
				return;

			Rectangle imageRect = new Rectangle(Point.Empty, image.Size);
			if (!srcRect.IntersectsWith(imageRect))
				return;

			// Clips the source to the image bounds, so a source rectangle larger than the image
			// cannot read past its edges.
			srcRect.Intersect(imageRect);

			// Scale the alpha channel to the requested level.
			ImageAttributes attributes = new ImageAttributes();
			ColorMatrix matrix = new ColorMatrix();
			matrix.Matrix00 = 1f;
			matrix.Matrix11 = 1f;
			matrix.Matrix22 = 1f;
			// Only the alpha channel is scaled. The identity values on the other diagonal entries
			// keep the colours unchanged.
			matrix.Matrix33 = alphaLevel / 255f;
			matrix.Matrix44 = 1f;
			attributes.SetColorMatrix(matrix);

			// Tiling is used only when the destination is larger than the clipped source, which
			// stops edge pixels from smearing.
			if (destRect.Width > srcRect.Width || destRect.Height > srcRect.Height)
				attributes.SetWrapMode(WrapMode.TileFlipXY);

			// A Metafile is drawn without the attributes, so its alpha level and source clipping
			// are ignored.
			if (!(image is Metafile))
				g.DrawImage(image, destRect, srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height,
					GraphicsUnit.Pixel, attributes);
			else
				g.DrawImage(image, destRect);

			// Not in a finally block, so an exception from DrawImage would leave the attributes
			// undisposed.
			attributes.Dispose();
		}
		#endregion // DrawImage

		#region WatermarkControlSize

        // Previously, the watermark draws over the control based on
        // Control.ClientSize. We must always override this size so we
        // don't draw outside the control's boundaries.
        internal static Size WatermarkControlSize { get; set; }

		#endregion // WatermarkControlSize
	}
}
