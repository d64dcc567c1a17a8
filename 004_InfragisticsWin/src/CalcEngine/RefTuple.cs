namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// One step of a reference's path: a name with an optional scope, such as grid(2) or grid(Qty=3).
	/// </summary>
	public class RefTuple
	{
		/// <summary>
		/// The kind of step.
		/// </summary>
		public enum RefType
		{
			/// <summary>A named element.</summary>
			Element,
		}

		/// <summary>
		/// What the scope in parentheses holds.
		/// </summary>
		public enum RefScope
		{
			/// <summary>No scope.</summary>
			None,
			/// <summary>A row index, as in grid(2).</summary>
			Index,
			/// <summary>Row criteria, as in grid(Qty=3).</summary>
			ElementID,
		}

		private string name;
		private RefScope scope;
		private int scopeIndex;
		private string scopeID;

		/// <summary>
		/// A null scope means none; a whole number is an index, any other text criteria.
		/// </summary>
		public RefTuple(string name, string scope)
		{
			this.name = name;

			if (scope == null)
				this.scope = RefScope.None;
			else if (int.TryParse(scope.Trim(), out this.scopeIndex))
				this.scope = RefScope.Index;
			else
			{
				this.scope = RefScope.ElementID;
				this.scopeID = scope;
			}
		}

		public RefType Type
		{
			get { return RefType.Element; }
		}

		public RefScope Scope
		{
			get { return this.scope; }
		}

		public int ScopeIndex
		{
			get { return this.scopeIndex; }
		}

		public string ScopeID
		{
			get { return this.scopeID; }
		}

		/// <summary>
		/// The name, without escapes.
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// The step as it is written, escapes included.
		/// </summary>
		public override string ToString()
		{
			string text = RefParser.EscapeString(this.name, false);

			switch (this.scope)
			{
				case RefScope.Index:
					return text + "(" + this.scopeIndex + ")";
				case RefScope.ElementID:
					return text + "(" + this.scopeID + ")";
				default:
					return text;
			}
		}
	}
}
