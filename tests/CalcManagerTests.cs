/*
 * Tests an UltraCalcManager that binds form controls into formulas: text boxes supply values
 * through a chosen property, and labels show the results of formulas over those names. Each test
 * builds its controls on one shared form through Add, Input and Output. It then sets formulas or
 * input text and checks the labels' Text, the settings' FormulaResult or the ValueDirtied actions
 * raised. xUnit makes a new instance for each test, so each test gets a fresh form and manager,
 * and Dispose releases both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.UltraWinCalcManager;
using Xunit;

namespace Tests
{
	public class CalcManagerTests : IDisposable
	{
		private readonly Form form = new Form();
		private readonly UltraCalcManager manager = new UltraCalcManager();

		public void Dispose()
		{
			this.form.Dispose();
			this.manager.Dispose();
		}

		/// <summary>
		/// Every control goes on the shared form, so disposing the form in Dispose disposes the
		/// control too.
		/// </summary>
		private T Add<T>(string name, string text) where T : Control, new()
		{
			T control = new T { Name = name, Text = text };
			this.form.Controls.Add(control);
			return control;
		}

		/// <summary>
		/// The control's name is "box" plus the alias, so formulas reach it only through the alias,
		/// as [a], and the manager reads its value from Text.
		/// </summary>
		private TextBox Input(string alias, string text)
		{
			TextBox box = this.Add<TextBox>("box" + alias, text);
			CalcSettings settings = this.manager.GetCalcSettings(box);
			settings.Alias = alias;
			settings.PropertyName = "Text";
			return box;
		}

		/// <summary>
		/// No alias is set, so formulas reach the label by its control name, which is the alias
		/// given here; "[x]*2" in a later test reads label x this way.
		/// </summary>
		private Label Output(string alias, string formula)
		{
			Label label = this.Add<Label>(alias, "");
			this.manager.GetCalcSettings(label).Formula = formula;
			return label;
		}

		[Fact]
		public void LabelFollowsFormulaOverTwoTextBoxes()
		{
			// Keeps the action of each ValueDirtied event so the test can check that both adding a
			// formula and changing an input were reported.
			List<ValueDirtiedAction> actions = new List<ValueDirtiedAction>();
			this.manager.ValueDirtied += (sender, e) => actions.Add(e.Action);
			// Registers a one-argument function that formulas call as twice(...); its body doubles
			// the number.
			this.manager.FunctionFactory.Add(new CustomFunction("twice", value => new UltraCalcValue(value.ToDouble() * 2)));
			TextBox a = this.Input("a", "3"), b = this.Input("b", "4");
			Label total = this.Output("total", "twice([a])+[b]");

			// With a=3 and b=4, twice([a])+[b] is 3*2+4 = 10, shown as text and held as the
			// numeric FormulaResult.
			Assert.Equal("10", total.Text);
			Assert.Equal(10.0, this.manager.GetCalcSettings(total).FormulaResult.ToDouble());

			// Changing the input's text recalculates the label: 5*2+4 = 14.
			a.Text = "5";
			Assert.Equal("14", total.Text);
			Assert.Contains(ValueDirtiedAction.ValueChanged, actions);
			Assert.Contains(ValueDirtiedAction.FormulaAdded, actions);
		}

		[Fact]
		public void ChainRecalculatesInOrderOnce()
		{
			// Between BeginInit and EndInit, formulas are added before the values they read exist,
			// in reverse order of dependence, and EndInit must then calculate them all.
			this.manager.BeginInit();
			Label z = this.Output("z", "[y]+[x]");
			Label y = this.Output("y", "[x]*2");
			Label x = this.Output("x", "[a]+1");
			TextBox a = this.Input("a", "1");
			this.manager.EndInit();

			// a=1 gives x=2, y=4 and z=4+2=6.
			Assert.Equal("6", z.Text);

			int changes = 0;
			// Counts changes of z's text: z depends on both x and y but must be recalculated only
			// once.
			z.TextChanged += (sender, e) => changes++;
			a.Text = "2";
			// a=2 gives x=3, y=6 and z=6+3=9.
			Assert.Equal(new[] { "3", "6", "9" }, new[] { x.Text, y.Text, z.Text });
			Assert.Equal(1, changes);
		}

		[Fact]
		public void CircularFormulasEndInErrors()
		{
			// Each formula reads the other, making a cycle; both results are errors, and the label
			// shows the #REF! text.
			Label x = this.Output("x", "[y]+1");
			Label y = this.Output("y", "[x]+1");

			Assert.True(this.manager.GetCalcSettings(x).FormulaResult.IsError);
			Assert.True(this.manager.GetCalcSettings(y).FormulaResult.IsError);
			Assert.Equal("#REF!", y.Text);
		}

		[Fact]
		public void BadFormulaShowsErrorValueAndIcon()
		{
			// The formula [a]+ lacks its right operand, so the label shows the ErrorValue set for
			// it, and the error icon takes the chosen alignment.
			this.Input("a", "1");
			Label bad = this.Add<Label>("bad", "");
			CalcSettings settings = this.manager.GetCalcSettings(bad);
			settings.ErrorValue = "n/a";
			settings.ErrorIconAlignment = CalcErrorIconAlignment.TopLeft;
			settings.Formula = "[a]+";

			Assert.Equal("n/a", bad.Text);
			// The icon comes from the ErrorProvider held by the settings' reference proxy; a
			// non-empty error text for the label means its icon is set.
			ErrorProvider icon = settings.CalcReferenceProxy.errorProvider;
			Assert.False(string.IsNullOrEmpty(icon.GetError(bad)));
			Assert.Equal(ErrorIconAlignment.TopLeft, icon.GetIconAlignment(bad));

			// A valid formula replaces the error: 1*3 = 3, and the label's error text becomes
			// empty again.
			settings.Formula = "[a]*3";
			Assert.Equal("3", bad.Text);
			Assert.Equal("", icon.GetError(bad));
		}

		[Fact]
		public void InvalidAliasIsRejected()
		{
			CalcSettings settings = this.manager.GetCalcSettings(this.Add<TextBox>("box", ""));

			// An alias with a slash and a PropertyName the control lacks are both refused;
			// IsValidReferenceName rejects a blank name and accepts letters, digits and an
			// underscore.
			Assert.Throws<InvalidOperationException>(() => settings.Alias = "a/b");
			Assert.Throws<ArgumentException>(() => settings.PropertyName = "NoSuchProperty");
			Assert.False(UltraCalcManager.IsValidReferenceName(" "));
			Assert.True(UltraCalcManager.IsValidReferenceName("Total_1"));
		}

		[Fact]
		public void PropertyIsWatchedAgainOnceItsFormulaIsCleared()
		{
			// c's formula gives 1+1 = 2, so d shows 4.
			Label c = this.Output("c", "1+1");
			Label d = this.Output("d", "[c]*2");
			Assert.Equal("4", d.Text);

			// Once c's formula is cleared, c's own Text is read as a value again, so typing 5
			// makes d show 10.
			this.manager.GetCalcSettings(c).Formula = null;
			c.Text = "5";
			Assert.Equal("10", d.Text);
		}
	}
}
