using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Reads reference text such as //grid(2)/Price, //grid(Qty=3)/Price or Price into its steps; a backslash escapes the next character.
	/// </summary>
	public class RefParser
	{
		#region NameValuePair

		/// <summary>
		/// One criterion of a scope, as in Qty=3.
		/// </summary>
		public class NameValuePair
		{
			private string name;
			private string value;

			public NameValuePair(string name, string value)
			{
				this.name = name;
				this.value = value;
			}

			public string Name
			{
				get { return this.name; }
			}

			public string Value
			{
				get { return this.value; }
			}
		}

		#endregion // NameValuePair

		#region Members

		private const string SpecialCharacters = "\\/()[]";
		private const string ScopeCharacters = ",=";

		private bool isFullyQualified;
		private List<RefTuple> tuples = new List<RefTuple>();

		#endregion // Members

		#region Constructor

		/// <summary>
		/// Throws a FormatException for text that is not a reference.
		/// </summary>
		public RefParser(string reference)
		{
			string text = reference.Trim();
			this.isFullyQualified = text.StartsWith("//");

			int i = this.isFullyQualified ? 2 : 0;

			while (i < text.Length)
			{
				string name = ReadUntil(text, ref i, "/(");
				string scope = null;

				if (i < text.Length && text[i] == '(')
				{
					i++;
					int start = i;
					ReadUntil(text, ref i, ")");

					if (i == text.Length)
						throw new FormatException(SR.GetString("LER_Calc_InvalidReference", reference));

					scope = text.Substring(start, i++ - start);
				}

				if (i < text.Length && text[i++] != '/')
					throw new FormatException(SR.GetString("LER_Calc_InvalidReference", reference));

				this.tuples.Add(new RefTuple(name.Trim(), scope));
			}
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// True when the text starts at the root, with //.
		/// </summary>
		public bool IsFullyQualified
		{
			get { return this.isFullyQualified; }
		}

		public int TupleCount
		{
			get { return this.tuples.Count; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Enumerates the steps, as RefTuples.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.tuples.GetEnumerator();
		}

		/// <summary>
		/// The reference as it is written, in one form for every way of writing it.
		/// </summary>
		public override string ToString()
		{
			StringBuilder text = new StringBuilder(this.isFullyQualified ? "//" : "");

			for (int i = 0; i < this.tuples.Count; i++)
				text.Append(i == 0 ? "" : "/").Append(this.tuples[i]);

			return text.ToString();
		}

		/// <summary>
		/// Escapes the characters that have a meaning in reference text, and in a scope also , and =.
		/// </summary>
		public static string EscapeString(string text, bool inScope)
		{
			StringBuilder escaped = new StringBuilder();

			foreach (char c in text)
			{
				if (SpecialCharacters.IndexOf(c) >= 0 || (inScope && ScopeCharacters.IndexOf(c) >= 0))
					escaped.Append('\\');

				escaped.Append(c);
			}

			return escaped.ToString();
		}

		/// <summary>
		/// Reads criteria such as Qty=3, Name="a b"; remainingText is null when all the text was read, else the part that was not.
		/// </summary>
		public static NameValuePair[] ParseNameValuePairs(string text, out string remainingText)
		{
			List<NameValuePair> pairs = new List<NameValuePair>();
			int i = 0;
			remainingText = null;

			while (i < text.Length)
			{
				int start = i;
				string name = ReadUntil(text, ref i, "=,").Trim();

				if (i == text.Length || text[i] != '=' || name.Length == 0)
				{
					remainingText = text.Substring(start);
					break;
				}

				i++;
				string value = ReadUntil(text, ref i, ",").Trim();

				if (value.Length > 1 && value[0] == '"' && value[value.Length - 1] == '"')
					value = value.Substring(1, value.Length - 2);

				pairs.Add(new NameValuePair(name, value));
				i++;
			}

			return pairs.ToArray();
		}

		/// <summary>
		/// Reads up to the first of the stop characters that is not escaped, dropping the escapes.
		/// </summary>
		private static string ReadUntil(string text, ref int i, string stops)
		{
			StringBuilder read = new StringBuilder();

			for (; i < text.Length && stops.IndexOf(text[i]) < 0; i++)
			{
				if (text[i] == '\\' && i + 1 < text.Length)
					i++;

				read.Append(text[i]);
			}

			return read.ToString();
		}

		#endregion // Methods
	}
}
