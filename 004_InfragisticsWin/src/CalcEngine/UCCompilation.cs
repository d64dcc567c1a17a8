/*
 * Compiles spreadsheet-style formula text in two calls. Parse walks the text with a
 * recursive-descent parser: one ParseBinary level per precedence tier, then ParseUnary and
 * ParsePrimary. They all advance the shared position field and build a tree of Nodes for function
 * calls, numbers, text, booleans and references. Operators become function calls looked up in the
 * function factory, so their argument counts are checked like any function's. Tokenize must follow
 * a successful Parse; it walks RootNode depth first and emits postfix tokens. Syntax errors travel
 * as FormatExceptions, which Parse catches and records.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using PerCederberg.Grammatica.Runtime;

namespace Infragistics.Win.CalcEngine.CalcEngine
{
	/// <summary>
	/// Compiles formula text: Parse reads it into a tree of nodes, Tokenize turns the tree into postfix tokens.
	/// </summary>
	/// <remarks>
	/// Operands: numbers, "text" (a doubled quote stands for a quote), TRUE, FALSE, [references] (a backslash escapes the next character),
	/// name(arguments, ...) and (parentheses). Precedence, lowest first: = &lt;&gt; &lt; &lt;= &gt; &gt;=, then &amp;, then + -, then * /,
	/// then ^, then unary - and +, then %. Binary operators group from the left, so 2^3^2 is 64 and -2^2 is 4, as in a spreadsheet.
	/// </remarks>
	internal class UCCompilation
	{
		#region Members

		/// <summary>
		/// Node names that AddTokens switches on; StringNode falls to its default case and becomes
		/// a text value.
		/// </summary>
		private const string FunctionNode = "Function";
		private const string NumberNode = "Number";
		private const string StringNode = "String";
		private const string BooleanNode = "Boolean";
		private const string ReferenceNode = "Reference";

		/// <summary>
		/// One row per precedence tier, lowest first, and ParseBinary(level) reads row level.
		/// ReadOperator takes the first match in a row, so &lt;&gt; and &lt;= come before &lt; and
		/// &gt;= before &gt;; otherwise &lt;= would be read as &lt; and then fail on the =.
		/// </summary>
		private static readonly string[][] binaryOperators =
		{
			new string[] { "=", "<>", "<=", ">=", "<", ">" },
			new string[] { "&" },
			new string[] { "+", "-" },
			new string[] { "*", "/" },
			new string[] { "^" },
		};

		/// <summary>
		/// Maps operator names, as FunctionCall names them, to the operator kind stored on their
		/// tokens. Unary operators carry () so that -() is not confused with subtraction. Names not
		/// here, such as ordinary functions, get a null operator.
		/// </summary>
		private static readonly Dictionary<string, UltraCalcOperatorFunction> operatorFunctions = new Dictionary<string, UltraCalcOperatorFunction>
		{
			{ "+", UltraCalcOperatorFunction.Add }, { "-", UltraCalcOperatorFunction.Subtract },
			{ "*", UltraCalcOperatorFunction.Multiply }, { "/", UltraCalcOperatorFunction.Divide },
			{ "^", UltraCalcOperatorFunction.Exponent }, { "&", UltraCalcOperatorFunction.Concatenate },
			{ "=", UltraCalcOperatorFunction.Equal }, { "<>", UltraCalcOperatorFunction.NotEqual },
			{ "<", UltraCalcOperatorFunction.LessThan }, { "<=", UltraCalcOperatorFunction.LessThanOrEqual },
			{ ">", UltraCalcOperatorFunction.GreaterThan }, { ">=", UltraCalcOperatorFunction.GreaterThanOrEqual },
			{ "-()", UltraCalcOperatorFunction.UnaryMinus }, { "+()", UltraCalcOperatorFunction.UnaryPlus },
			{ "%()", UltraCalcOperatorFunction.Percent },
		};

		private UltraCalcFunctionFactory factory;
		private IUltraCalcReference baseReference;
		private string formula;
		/// <summary>
		/// Index of the next unread character. Every read helper advances it, so the calls follow
		/// the text's order.
		/// </summary>
		private int position;
		private string error;
		private Exception parseException;
		/// <summary>
		/// Set once any called function is always dirty; Parse does not reset it, so it covers
		/// every formula parsed by this instance.
		/// </summary>
		private bool hasAlwaysDirty;
		private Node rootNode;
		private UltraCalcFormulaTokenCollection tokens;

		#endregion // Members

		#region Constructor

		/// <summary>
		/// A null factory means the built-in functions only.
		/// </summary>
		public UCCompilation(UltraCalcFunctionFactory functionFactory)
		{
			this.factory = functionFactory ?? new UltraCalcFunctionFactory();
		}

		#endregion // Constructor

		#region Properties

		public string Error { get { return this.error; } }
		public string FormulaString { get { return this.formula; } }
		public bool HasAlwaysDirty { get { return this.hasAlwaysDirty; } }
		public UltraCalcFormulaTokenCollection Tokens { get { return this.tokens; } }
		public Node RootNode { get { return this.rootNode; } }
		public Exception ParseException { get { return this.parseException; } }

		#endregion // Properties

		#region Parse

		/// <summary>
		/// Reads the formula into RootNode; on a syntax error sets Error and ParseException and returns false.
		/// </summary>
		public bool Parse(IUltraCalcReference baseReference, string formula)
		{
			this.baseReference = baseReference;
			this.formula = formula;
			this.position = 0;

			try
			{
				// Starts at the lowest tier so the whole formula is one expression; parsing stops
				// at the first character that no rule can use.
				this.rootNode = this.ParseBinary(0);

				// Leftover text is an error: for "1 2", parsing ends after 1 because 2 is not an
				// operator, and this reports unexpected '2'.
				if (this.SkipWhiteSpace() < formula.Length)
					throw this.SyntaxError(this.position, "unexpected '" + formula[this.position] + "'");

				return true;
			}
			catch (FormatException e)
			{
				// Only FormatException is caught, which is what SyntaxError builds; any other
				// exception reaches the caller.
				this.parseException = e;
				this.error = e.Message;
				return false;
			}
		}

		private Node ParseBinary(int level)
		{
			// Unary operators come past the last tier, so they bind tighter than ^: -2^2 is (-2)^2
			// = 4.
			if (level == binaryOperators.Length)
				return this.ParseUnary();

			Node left = this.ParseBinary(level + 1);
			string op;

			// The loop folds each new operand into left, so operators group from the left: 2^3^2
			// becomes (2^3)^2 = 64, and 8-3-2 is 3. The call is placed at the left operand's
			// start, so errors about it point there.
			while ((op = this.ReadOperator(binaryOperators[level])) != null)
				left = this.FunctionCall(op, left.Position, left, this.ParseBinary(level + 1));

			return left;
		}

		private Node ParseUnary()
		{
			int start = this.SkipWhiteSpace();
			// A sign recurses into ParseUnary, so --3 is -(-(3)) and -5% is -(5%). A % only
			// follows an operand, and 50%% applies it twice.
			string op = this.ReadOperator("-", "+");

			if (op != null)
				return this.FunctionCall(op + "()", start, this.ParseUnary());

			Node node = this.ParsePrimary();

			while (this.ReadOperator("%") != null)
				node = this.FunctionCall("%()", start, node);

			return node;
		}

		private Node ParsePrimary()
		{
			int start = this.SkipWhiteSpace();

			if (start == this.formula.Length)
				throw this.SyntaxError(start, "an operand is missing");

			char c = this.formula[start];
			// Consumes the first character while start still marks it; each branch below continues
			// from the next character.
			this.position++;

			if (c == '(')
			{
				// Parentheses restart at the lowest tier and add no node of their own.
				Node inner = this.ParseBinary(0);
				this.Expect(')');
				return inner;
			}

			if (c == '"')
				return new Node(StringNode, this.ReadString(start), start);

			if (c == '[')
				return new Node(ReferenceNode, this.ReadReference(start), start);

			// A leading dot starts a number, so .5 is read.
			if (char.IsDigit(c) || c == '.')
				return new Node(NumberNode, this.ReadNumber(start), start);

			if (char.IsLetter(c) || c == '_')
			{
				// Names may hold letters, digits, _ and ., so a dotted name is read as one name.
				while (this.position < this.formula.Length && (char.IsLetterOrDigit(this.formula[this.position]) || this.formula[this.position] == '_' || this.formula[this.position] == '.'))
					this.position++;

				string name = this.formula.Substring(start, this.position - start);

				// ReadOperator skips white space first, so SUM (1) is also a call. A bare name
				// must be TRUE or FALSE in any case; any other bare name is an error, since
				// references need brackets.
				if (this.ReadOperator("(") != null)
					return this.FunctionCall(name, start, this.ReadArguments());

				if (string.Equals(name, "TRUE", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "FALSE", StringComparison.OrdinalIgnoreCase))
					return new Node(BooleanNode, name, start);

				throw this.SyntaxError(start, "unknown name '" + name + "'");
			}

			throw this.SyntaxError(start, "unexpected '" + c + "'");
		}

		private Node[] ReadArguments()
		{
			List<Node> arguments = new List<Node>();

			// An immediate ) gives zero arguments, which FunctionCall then checks against MinArgs.
			if (this.ReadOperator(")") != null)
				return arguments.ToArray();

			// Each argument is a full expression, so a missing one, as in f(1,), fails in
			// ParsePrimary.
			do
				arguments.Add(this.ParseBinary(0));
			while (this.ReadOperator(",") != null);

			this.Expect(')');
			return arguments.ToArray();
		}

		/// <summary>
		/// A node that calls the named function or operator, checked against the function's argument counts.
		/// </summary>
		private Node FunctionCall(string name, int start, params Node[] arguments)
		{
			// Operators are looked up by their symbol, unary ones as -(), +() and %(). Any name
			// that the factory does not return is a syntax error.
			UltraCalcFunction function = this.factory.GetFunction(name);

			if (function == null)
				throw this.SyntaxError(start, "unknown function '" + name + "'");

			// Example: with MinArgs 1, MaxArgs 1 and two arguments, the message says that 'name'
			// takes 1 to 1 arguments, not 2.
			if (arguments.Length < function.MinArgs || arguments.Length > function.MaxArgs)
				throw this.SyntaxError(start, string.Format("'{0}' takes {1} to {2} arguments, not {3}", name, function.MinArgs, function.MaxArgs, arguments.Length));

			this.hasAlwaysDirty |= function.IsAlwaysDirty;

			Node node = new Node(FunctionNode, name, start);
			node.Children.AddRange(arguments);
			return node;
		}

		private string ReadString(int start)
		{
			StringBuilder text = new StringBuilder();

			while (true)
			{
				// Each pass copies the text up to the next quote. A quote straight after it is a
				// doubled quote: it is kept as one quote and the loop goes on, so "say ""hi"""
				// gives say "hi".
				int end = this.formula.IndexOf('"', this.position);

				if (end < 0)
					throw this.SyntaxError(start, "the text has no closing quote");

				text.Append(this.formula, this.position, end - this.position);
				this.position = end + 1;

				if (this.position == this.formula.Length || this.formula[this.position] != '"')
					return text.ToString();

				text.Append('"');
				this.position++;
			}
		}

		private string ReadReference(int start)
		{
			// A backslash skips the character after it, so \] does not close the reference. The
			// escapes stay in the text for the reference parser.
			while (this.position < this.formula.Length && this.formula[this.position] != ']')
				this.position += this.formula[this.position] == '\\' ? 2 : 1;

			// A backslash as the last character can move position past the end, which is why the
			// check is >=.
			if (this.position >= this.formula.Length)
				throw this.SyntaxError(start, "the reference has no closing bracket");

			this.position++;
			// Drops the two brackets: for [a\]b] at start 0 the text is a\]b.
			return this.formula.Substring(start + 1, this.position - start - 2);
		}

		private string ReadNumber(int start)
		{
			while (this.position < this.formula.Length)
			{
				char c = this.formula[this.position];
				// A sign continues the number only straight after an E, so 1E-3 is one number, but
				// in 1-3 the - ends it.
				bool exponentSign = (c == '+' || c == '-') && char.ToUpperInvariant(this.formula[this.position - 1]) == 'E';

				if (!char.IsDigit(c) && c != '.' && char.ToUpperInvariant(c) != 'E' && !exponentSign)
					break;

				this.position++;
			}

			string number = this.formula.Substring(start, this.position - start);
			double value;

			// The scan accepts text such as 1.2.3 or 2E, which TryParse then rejects. The text is
			// returned unparsed, and AddTokens parses it again in the same invariant culture.
			if (!double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				throw this.SyntaxError(start, "'" + number + "' is not a number");

			return number;
		}

		/// <summary>
		/// Reads the first of the operators that the text continues with, after any white space; null if none.
		/// </summary>
		private string ReadOperator(params string[] operators)
		{
			this.SkipWhiteSpace();

			foreach (string op in operators)
			{
				// At the end of the text fewer characters remain to compare, so no operator
				// matches there.
				if (string.CompareOrdinal(this.formula, this.position, op, 0, op.Length) == 0)
				{
					this.position += op.Length;
					return op;
				}
			}

			return null;
		}

		private void Expect(char c)
		{
			if (this.ReadOperator(c.ToString()) == null)
				throw this.SyntaxError(this.position, "'" + c + "' is missing");
		}

		private int SkipWhiteSpace()
		{
			while (this.position < this.formula.Length && char.IsWhiteSpace(this.formula[this.position]))
				this.position++;

			return this.position;
		}

		private FormatException SyntaxError(int at, string message)
		{
			// at is a zero-based character index into the formula.
			return new FormatException(string.Format("Syntax error at {0} in \"{1}\": {2}.", at, this.formula, message));
		}

		#endregion // Parse

		#region Tokenize

		/// <summary>
		/// Turns RootNode into postfix tokens: each node's operands, then the node; references are created through the base reference.
		/// </summary>
		public bool Tokenize()
		{
			// Builds a new collection on each call. Tokenize reads RootNode, so it needs a Parse
			// that returned true.
			this.tokens = new UltraCalcFormulaTokenCollection();
			this.AddTokens(this.rootNode);
			this.tokens.TrimToSize();
			return true;
		}

		private void AddTokens(Node node)
		{
			// Operands come first, then the node: 1+2*3 yields 1, 2, 3, *, +, which a stack
			// evaluator can run in order.
			foreach (Node child in node.Children)
				this.AddTokens(child);

			UltraCalcOperatorFunction op;

			switch (node.Name)
			{
				case FunctionNode:
					// The token keeps the argument count, so a function that takes a range of
					// argument counts knows how many values to take. The operator kind is set only
					// for names in operatorFunctions.
					this.tokens.Add(new UltraCalcFunctionToken(this.factory.GetFunction(node.Image), node.Children.Count,
						operatorFunctions.TryGetValue(node.Image, out op) ? op : (UltraCalcOperatorFunction?)null));
					break;
				case NumberNode:
					this.tokens.Add(new UltraCalcValueToken(new UltraCalcValue(double.Parse(node.Image, NumberStyles.Float, CultureInfo.InvariantCulture))));
					break;
				case BooleanNode:
					// bool.Parse ignores case, so it accepts every spelling that ParsePrimary let
					// through.
					this.tokens.Add(new UltraCalcValueToken(new UltraCalcValue(bool.Parse(node.Image))));
					break;
				case ReferenceNode:
					// The bracketed text, escapes included, is resolved relative to the base
					// reference given to Parse.
					this.tokens.Add(new UltraCalcValueToken(new UltraCalcValue(this.baseReference.CreateReference(node.Image))));
					break;
				default:
					// Only StringNode reaches here, and its image is the text without quotes.
					this.tokens.Add(new UltraCalcValueToken(new UltraCalcValue(node.Image)));
					break;
			}
		}

		#endregion // Tokenize
	}
}
