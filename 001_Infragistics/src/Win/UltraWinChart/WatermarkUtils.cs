using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>
	/// Static methods and properties for drawing a trial version watermark.
	/// </summary>
	internal static class WatermarkUtils
	{
		#region Private Vars
		// make sure the bitmaps are loaded once per thread
		[ThreadStatic]
		private static Image largeTrialWatermark;
		[ThreadStatic]
		private static Image smallTrialWatermark;
		#endregion // Private Vars

		#region Properties

		#region Private Properties

		#region LargeTrialWatermark
		/// <summary>
		/// Loaded from the embedded resource on first use in each thread, then cached for that
		/// thread.
		/// </summary>
		private static Image LargeTrialWatermark
		{
			get
			{
				if ( null == largeTrialWatermark )
				{
					// The resource name must match the embedded file name exactly.
					Stream bitmapStream			= typeof(WatermarkUtils).Assembly.GetManifestResourceStream(
						"Infragistics.Win.UltraWinChart.LargeWatermark.png");
					largeTrialWatermark			= System.Drawing.Bitmap.FromStream(bitmapStream);
				}

				return largeTrialWatermark;
			}
		}

		#endregion //LargeTrialWatermark

		#region SmallTrialWatermark
		/// <summary>
		/// Cached per thread in the same way as the large watermark.
		/// </summary>
		private static Image SmallTrialWatermark
		{
			get
			{
				if ( null == smallTrialWatermark )
				{
					Stream bitmapStream			= typeof(WatermarkUtils).Assembly.GetManifestResourceStream(
						"Infragistics.Win.UltraWinChart.SmallWatermark.png");
					smallTrialWatermark			= System.Drawing.Bitmap.FromStream(bitmapStream);
				}

				return smallTrialWatermark;
			}
		}
		#endregion //SmallTrialWatermark

		#endregion // Private Properties	
		#endregion // Properties

		#region Methods
		#region Internal Methods
		/// <summary>
		/// Draws the trial version watermark if we are in trial mode and running in
		/// an exe not signed with our public key.
		/// </summary>
		/// <param name="graphics">The graphics object to draw with, or null.</param>
		/// <param name="designMode">Pass true if your control is in design mode.</param>
		/// <param name="control">Pass your control, if you're going using this method
		/// in a control that exists in a form, otherwise you can set it to null.
		/// </param>
		/// <returns>True if we are in trial mode.</returns>
		internal static bool DrawWatermark( Graphics graphics, bool designMode, Control control )
		{			
			// The decision is cached per thread, so the stack and public key check runs only on
			// the first call in each thread.
			if ( ! watermarkState.HasValue )
			{
				// avoid the whole security stakcwalk/trust verification when in design mode
				if (designMode == true)
				{
					// Design mode caches False, so later calls on this thread draw no watermark
					// even when designMode is false.
					watermarkState = WatermarkState.False;
					return false;
				}
				else
				{
					AppDomain currentDomain = AppDomain.CurrentDomain;
					// A host AppDomain type with the vendor public key turns the watermark off;
					// otherwise it is on.
					watermarkState = currentDomain == null ? WatermarkState.True : HasSamePublicKey(currentDomain.GetType()) ? WatermarkState.False : WatermarkState.True;
				}	

			}

			if ( watermarkState == WatermarkState.False )
				return false;

			// A form signed with the vendor key also suppresses the watermark, but this result is
			// not cached.
			if ( null != control )
			{
				Form f = control.FindForm();
				if (f != null && HasSamePublicKey(f.GetType()))
					return false;
			}

			Size wmSize			= LargeTrialWatermark.Size;
			Image watermark		= null;
			// The watermark is drawn only when the control is more than three times the image
			// height and wider than the image. Smaller controls skip drawing but still return
			// true.
			if ( WatermarkControlSize.Height > wmSize.Height * 3 && WatermarkControlSize.Width > wmSize.Width )
			{
				watermark		= LargeTrialWatermark;
			}
			else
				return true;

			// Places the image in the bottom right corner of the control.
			Rectangle destRect	= new Rectangle( 
				WatermarkControlSize.Width		- watermark.Width, 
				WatermarkControlSize.Height		- watermark.Height,
				watermark.Width,
				watermark.Height );

			// An alpha of 153 out of 255 draws the watermark at 60 percent opacity.
			DrawImage( 
				graphics, 
				watermark,
				153,
				destRect,
				new Rectangle(Point.Empty, destRect.Size ),
				destRect );

			return true;
		}
		#endregion // Internal Methods

		#region Private Methods

		private static bool HasSamePublicKey(Type type)
		{
			return Infragistics.Shared.DisposableObject.HasSamePublicKey(type);
		}
		#endregion // Private Methods

		#endregion // Methods

		#region Static Properties

		internal static Size WatermarkControlSize { get; set; }
		[ThreadStatic]
		private static WatermarkState? watermarkState = null;
		#endregion // Static Properties


		#region DrawImage

		/// <summary>
		/// Draws an image on the chart display area.
		/// </summary>
		/// <param name="g">The chart graphics object.</param>
		/// <param name="image">The image object.</param>
		/// <param name="alphaLevel">The opacity of the color of the pixels in the source image.</param>
		/// <param name="destRect">A <see cref="Rectangle"/> object specifying the location and the area where the source image will be
		/// drawn.</param>
		/// <param name="srcRect">A <see cref="Rectangle"/> object specifying the logical coordinates of the source image that will be drawn.</param>
		/// <param name="invalidRect">The rectangle region that has to be refreshed.</param>
		private static void DrawImage(Graphics g, Image image, short alphaLevel, Rectangle destRect, Rectangle srcRect, Rectangle invalidRect)
		{
			if (image == null)
				return;

			// We don't want to attempt to draw any images which would be completely
			// outside of the drawing region. Also we don't want to draw any images to a zero-size
			// area.
			//
			if (!destRect.IntersectsWith(invalidRect))
				return;

			if (srcRect.Width == 0 || srcRect.Height == 0)
				return;

			// A zero or negative alpha would be fully transparent, so nothing is drawn.
			if (alphaLevel <= 0)
				return;

			if (alphaLevel > 255)
				alphaLevel = 255;

			if (null == g)
				return;

			// Clip the source rectangle to the image so that drawing
			// off the source image does not throw an exception.
			//
			Rectangle imageRect = new Rectangle(Point.Empty, image.Size);
			if (!srcRect.IntersectsWith(imageRect))
				return;

			// From here on srcRect lies within the image bounds.
			srcRect.Intersect(imageRect);

			// By default, if you don't call ImageAttributes.SetWrapMode, it uses WrapMode.Tile
			// which typically does what we want.  However, there is now a bug in GDIPlus (GdiPlus.dll) that
			// is causing a "flipped" image with a long skew to be drawn when the ImageAttribute wrapmode is set to Tile
			// The bug occurs when the destination rect and source rect do not start in the same relative position.
			// In this case, we know if the dest rect is bigger then the srcrect, when its cut off.  This is the signal
			// to those two corners are definately not going to be the same position, thus we prevent the bug by using WrapMode.TileFlipXY
			// instead of WrapMode.Tile in this situation
			// 
			// Explanation follows:
			// Rectangle destRect = new Rectangle(0, 0, 100, 100);
			// Rectangle srcRect = new Rectangle(0, 0, 110, 120);
			// Graphics g = Graphics.FromImage( bmp );
			// g.DrawImage( bmp, destRect, srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height, GraphicsUnit.Pixel, imageAttr ) 
			//
			// With ImageAttribute.WrapMode set to Tile, this code pushes the topleft corner of the original bitmap(which is
			// (0,0), which is positioned at (0,0) in the destination rect) into the bottom right corner of the destination rect. 
			// this is because the src rect is bigger then the destination, and we're sampling starting with the upperleft corner 
			// of the source rect. This is normal, and expected behavior, whether 
			// we set the ImageAttribute.WrapMode to w/e, can just change how the image is wrapped and flipped within the dest bounds.
			// 
			// However, on certain IntelP4 machines the bottomright corner of the 
			// original image got flipped to the left edge, and sampled from bottom down to the top edge.  
			// Of course, destination bounds expect no such pixels, so we get what looks like a big lotion skew.
			// The "workaround" is simply to use WrapMode.TileFlipXY in this situation (as we do below).  
			// This point should be negligible, nothing else to it besides a fix for some bad behavior in GdiPlus.dll.
			if (destRect.Width > srcRect.Width || destRect.Height > srcRect.Height)
			{
				ImageAttributes attr = new ImageAttributes();

				ColorMatrix cm = new ColorMatrix();

				cm.Matrix00 = 1;
				cm.Matrix11 = 1;
				cm.Matrix22 = 1;
				// Scales only the alpha channel; for example, 153 / 255 gives 0.6.
				cm.Matrix33 = (float)(alphaLevel / 255.0f);
				cm.Matrix44 = 1;

				attr.SetColorMatrix(cm);
				attr.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);

				// Metafiles are drawn without attributes or the source rectangle, so alpha is not
				// applied to them.
				if (image is Metafile == false)
					g.DrawImage(image, destRect, srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height, GraphicsUnit.Pixel, attr);
				else
					g.DrawImage(image, destRect);

				if (null != attr)
					attr.Dispose();
			}
			else
			{
				// If the image has an alpha channel, then we need to use ImageAttribute (like above) to
				// preserve it otherwise when metafile (this is the only case when the image doesn't have
				// alpha channel) images are drawn through this function they show as black images.
				{
					// Uses the same color matrix as the branch above but keeps the default wrap
					// mode.
					ImageAttributes attr = new ImageAttributes();

					ColorMatrix cm = new ColorMatrix();

					cm.Matrix00 = 1;
					cm.Matrix11 = 1;
					cm.Matrix22 = 1;
					cm.Matrix33 = (float)(alphaLevel / 255.0f);
					cm.Matrix44 = 1;

					attr.SetColorMatrix(cm);

					if (image is Metafile == false)
						g.DrawImage(image, destRect, srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height, GraphicsUnit.Pixel, attr);
					else
						g.DrawImage(image, destRect);

					if (null != attr)
						attr.Dispose();
				}
			}
		}

		#endregion

		/// <summary>
		/// Used to indicate whether the watermark must be displayed for the current app domain
		/// </summary>
		internal static bool ShouldCallDrawWatermark
		{
			// True until the first DrawWatermark call on this thread has decided, so callers keep
			// calling it.
			get { 
				return null == watermarkState ||
						watermarkState == WatermarkState.True; 
			}
		}

		private enum WatermarkState
		{
			True,
			False
		}
	}
}
