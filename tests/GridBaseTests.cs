/*
 * Checks the combo's key-to-action table: a new table's default contents, and which action a key
 * gives for a given combo state and modifier set. It also checks how per-action state rules
 * override a mapping, and the smaller table that InternalLoadAllActions puts in place. ActionFor
 * queries the table through GetMapping and turns a missing match into null.
 */
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridBaseTests
	{
		private static UltraComboAction? ActionFor(ComboKeyActionMappings mappings, Keys key, UltraComboState state, SpecialKeys specialKeys)
		{
			// The state flags are passed as a long; GetMapping returns null when no mapping fits
			// the key, state and modifiers.
			ComboKeyActionMapping mapping = (ComboKeyActionMapping)mappings.GetMapping(key, (long)state, specialKeys);
			return mapping == null ? (UltraComboAction?)null : mapping.ActionCode;
		}

		[Fact]
		public void NewComboMappingsHoldTheDefaultTable()
		{
			ComboKeyActionMappings mappings = new ComboKeyActionMappings();

			// Eighteen defaults; the first maps to PrevRow but is barred while the value comes
			// from a checked item list.
			Assert.Equal(18, mappings.Count);
			Assert.Equal(UltraComboAction.PrevRow, mappings[0].ActionCode);
			Assert.Equal(UltraComboState.ValueProvidedByCheckedItemList, mappings[0].StateDisallowed);
			Assert.Equal(UltraComboAction.ToggleDropdown, mappings[17].ActionCode);
		}

		/// <summary>
		/// Up moves to the previous row when there is a current row, and to the first row when
		/// there is none. Alt turns it into a drop-down toggle, and the checked-list state leaves
		/// Up with no action. Enter commits in suggest mode and otherwise closes the list.
		/// </summary>
		[Theory]
		[InlineData(Keys.Up, UltraComboState.Row, SpecialKeys.None, UltraComboAction.PrevRow)]
		[InlineData(Keys.Up, UltraComboState.None, SpecialKeys.None, UltraComboAction.FirstRow)]
		[InlineData(Keys.Up, UltraComboState.Row, SpecialKeys.Alt, UltraComboAction.ToggleDropdown)]
		[InlineData(Keys.Up, UltraComboState.Row | UltraComboState.ValueProvidedByCheckedItemList, SpecialKeys.None, null)]
		[InlineData(Keys.Enter, UltraComboState.IsDroppedDown | UltraComboState.IsDroppedDownInSuggestMode, SpecialKeys.None, UltraComboAction.CommitSelectionForSuggestMode)]
		[InlineData(Keys.Enter, UltraComboState.IsDroppedDown, SpecialKeys.None, UltraComboAction.CloseDropdown)]
		public void KeyGivesTheActionItsStateAllows(Keys key, UltraComboState state, SpecialKeys specialKeys, UltraComboAction? expected)
		{
			Assert.Equal(expected, ActionFor(new ComboKeyActionMappings(), key, state, specialKeys));
		}

		[Fact]
		public void ActionStateTableOverridesAKeyMapping()
		{
			ComboKeyActionMappings mappings = new ComboKeyActionMappings();
			// The mapping is added with no required or barred state, so only the action's own
			// state rule decides.
			mappings.Add(new ComboKeyActionMapping(Keys.F2, UltraComboAction.PageDown, UltraComboState.None, UltraComboState.None, SpecialKeys.None, SpecialKeys.None));

			// PageDown needs a current row, whatever key asks for it.
			Assert.Null(ActionFor(mappings, Keys.F2, UltraComboState.None, SpecialKeys.None));
			Assert.Equal(UltraComboAction.PageDown, ActionFor(mappings, Keys.F2, UltraComboState.Row, SpecialKeys.None));
		}

		[Fact]
		public void SmallTableReplacesTheDefaults()
		{
			ComboKeyActionMappings mappings = new ComboKeyActionMappings();
			mappings.InternalLoadAllActions();

			// Twelve mappings remain, so loading replaces the eighteen defaults rather than adding
			// to them.
			Assert.Equal(12, mappings.Count);
			Assert.Equal(UltraComboAction.ToggleDropdown, ActionFor(mappings, Keys.F4, UltraComboState.None, SpecialKeys.Alt));
		}
	}
}
