using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Helpers shared by the controls.
	/// </summary>
	internal static class Utilities
	{
		internal static string GetString(string key, object[] args)
		{
			return SR.GetString(key, args);
		}

		/// <summary>
		/// The control that holds control, or null.
		/// </summary>
		internal static Control GetParent(Control control)
		{
			return control == null ? null : control.Parent;
		}

		/// <summary>
		/// True for the integer and floating point types and decimal, nullable or not.
		/// </summary>
		internal static bool IsNumericType(Type type)
		{
			type = Nullable.GetUnderlyingType(type) ?? type;

			switch (Type.GetTypeCode(type))
			{
				case TypeCode.Byte:
				case TypeCode.SByte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
					return !type.IsEnum;
				default:
					return false;
			}
		}

		/// <summary>
		/// text without its accents ("café" gives "cafe"); null stays null.
		/// </summary>
		internal static string StripDiacritics(string text)
		{
			if (text == null)
				return null;

			StringBuilder stripped = new StringBuilder(text.Length);

			foreach (char c in text.Normalize(NormalizationForm.FormD))
			{
				if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
					stripped.Append(c);
			}

			return stripped.ToString().Normalize(NormalizationForm.FormC);
		}

		/// <summary>
		/// rect scaled by zoomFactor, rounded to whole pixels, or with roundOutward grown to cover every pixel it touches.
		/// </summary>
		internal static Rectangle GetRectangleForZoomFactor(Rectangle rect, float zoomFactor, bool roundOutward)
		{
			if (zoomFactor == 1f)
				return rect;

			RectangleF scaled = new RectangleF(rect.X * zoomFactor, rect.Y * zoomFactor, rect.Width * zoomFactor, rect.Height * zoomFactor);

			return roundOutward ? Rectangle.FromLTRB((int)Math.Floor(scaled.Left), (int)Math.Floor(scaled.Top), (int)Math.Ceiling(scaled.Right), (int)Math.Ceiling(scaled.Bottom)) : Rectangle.Round(scaled);
		}
	}
}
