/*
 * Builds a regular expression anchored at both ends from a Like pattern, turning each wildcard
 * into its regex form, copying bracket lists into character classes and escaping every other
 * character.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Turns a Like pattern (* any text, ? one character, # one digit, [list], [!list]) into a regular expression over the whole text.</summary>
	internal static class WildcardToRegexConverter
	{
		internal static Regex Convert(string pattern, bool ignoreCase)
		{
			StringBuilder sb = new StringBuilder("^");
			for (int i = 0; i < pattern.Length; i++)
			{
				char c = pattern[i];
				switch (c)
				{
					case '*':
						sb.Append(".*");
						break;
					case '?':
						sb.Append('.');
						break;
					case '#':
						sb.Append("[0-9]");
						break;
					case '[':
						// A '[' without a later ']' throws, with the pattern as the message.
						int end = pattern.IndexOf(']', i + 1);
						if (end < 0)
							throw new System.ArgumentException(pattern);

						string list = pattern.Substring(i + 1, end - i - 1);
						bool negate = list.StartsWith("!");
						if (negate)
							list = list.Substring(1);

						// Escaping keeps list characters literal: "[!^x]" gives "[^\^x]".
						sb.Append(negate ? "[^" : "[").Append(list.Replace("\\", "\\\\").Replace("^", "\\^").Replace("[", "\\[")).Append(']');
						// The loop resumes after the ']'.
						i = end;
						break;
					default:
						sb.Append(Regex.Escape(c.ToString()));
						break;
				}
			}

			// Singleline lets '.' match newlines too.
			RegexOptions options = RegexOptions.Singleline;
			if (ignoreCase)
				options |= RegexOptions.IgnoreCase;

			return new Regex(sb.Append('$').ToString(), options);
		}
	}
}
