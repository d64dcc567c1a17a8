/*
 * Replaces each upper-case placeholder in a label format with the environment's value for that
 * key. A format after a colon is applied when the value accepts one, and unknown keys are left as
 * written.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>
	/// Fills label formats: each &lt;KEY&gt; or &lt;KEY:format&gt; whose key the environment holds becomes that value.
	/// </summary>
	public static class LabelFormatter
	{
		private static readonly Regex keyword = new Regex("<([A-Z_0-9]+)(?::([^>]*))?>");

		public static string replaceKeywords(Hashtable environment, string format)
		{
			if (format == null)
				return string.Empty;

			return keyword.Replace(format, delegate(Match m)
			{
				string key = m.Groups[1].Value;
				// A null environment or a missing key keeps the placeholder text unchanged.
				if (environment == null || !environment.ContainsKey(key))
					return m.Value;

				object value = environment[key];
				IFormattable formattable = value as IFormattable;
				// For example, <VAL:0.00> with VAL = 3.14159 gives 3.14 under the current culture,
				// since the provider is null.
				if (m.Groups[2].Success && formattable != null)
					return formattable.ToString(m.Groups[2].Value, null);
				return Convert.ToString(value);
			});
		}
	}
}
