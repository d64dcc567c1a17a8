using System;
using System.Collections;
using System.Globalization;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Turns a label's format string into its text.
	/// </summary>
	internal static class LabelFormatter
	{
		/// <summary>
		/// Replaces each &lt;KEY&gt; of the format with the keyword's value; no keywords leave the format as it is.
		/// </summary>
		internal static string ReplaceKeywords(IGaugeComponent gaugeComponent, IDictionary keywords, string format)
		{
			if (format == null)
				return string.Empty;

			if (keywords != null)
			{
				foreach (DictionaryEntry keyword in keywords)
					format = format.Replace("<" + keyword.Key + ">", Convert.ToString(keyword.Value, CultureInfo.CurrentCulture));
			}

			return format;
		}
	}
}
