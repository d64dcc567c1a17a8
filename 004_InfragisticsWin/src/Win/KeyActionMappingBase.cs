using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Maps a key to an action, for the control states and modifier keys it requires and refuses.
	/// </summary>
	public class KeyActionMappingBase
	{
		private Keys keyCode;
		private Enum actionCode;
		private long stateDisallowed;
		private long stateRequired;
		private SpecialKeys specialKeysDisallowed;
		private SpecialKeys specialKeysRequired;

		protected KeyActionMappingBase(Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired,
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
		{
			this.keyCode = keyCode;
			this.actionCode = actionCode;
			this.stateDisallowed = stateDisallowed;
			this.stateRequired = stateRequired;
			this.specialKeysDisallowed = specialKeysDisallowed;
			this.specialKeysRequired = specialKeysRequired;
		}

		public Enum ActionCode
		{
			get { return this.actionCode; }
			set { this.actionCode = value; }
		}

		/// <summary>
		/// State flags of the control any of which keeps the mapping from applying.
		/// </summary>
		public long StateDisallowed
		{
			get { return this.stateDisallowed; }
			set { this.stateDisallowed = value; }
		}

		/// <summary>
		/// State flags of the control that must all be present for the mapping to apply.
		/// </summary>
		public long StateRequired
		{
			get { return this.stateRequired; }
			set { this.stateRequired = value; }
		}

		/// <summary>
		/// True when the mapping applies to the key, pressed with the modifier keys while the control is in the state.
		/// </summary>
		internal bool Matches(Keys keyCode, long currentState, SpecialKeys specialKeys)
		{
			return this.keyCode == keyCode
				&& KeyActionMappingsBase.IsStateAllowed(currentState, this.stateDisallowed, this.stateRequired)
				&& KeyActionMappingsBase.IsStateAllowed((long)specialKeys, (long)this.specialKeysDisallowed, (long)this.specialKeysRequired);
		}
	}
}
