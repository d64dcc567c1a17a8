using System;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A control's table of key mappings, loaded with the defaults when first read, and the states each action needs.
	/// </summary>
	public abstract class KeyActionMappingsBase : IEnumerable
	{
		private ArrayList list;
		private bool mappingsLoaded;
		private ActionStateMappingsCollection actionStateMappings;

		protected KeyActionMappingsBase(int initialCapacity)
		{
			this.list = new ArrayList(initialCapacity);
		}

		protected IList List
		{
			get { return this.list; }
		}

		public int Count
		{
			get
			{
				this.VerifyMappingsAreLoaded();
				return this.list.Count;
			}
		}

		protected KeyActionMappingBase GetItem(int index)
		{
			return (KeyActionMappingBase)this.list[index];
		}

		public void Add(KeyActionMappingBase mapping)
		{
			this.VerifyMappingsAreLoaded();
			this.list.Add(mapping);
		}

		/// <summary>
		/// Empties the table; the defaults are not loaded again.
		/// </summary>
		public void Clear()
		{
			this.mappingsLoaded = true;
			this.list.Clear();
		}

		protected void CopyTo(Array array, int index)
		{
			this.list.CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			this.VerifyMappingsAreLoaded();
			return this.list.GetEnumerator();
		}

		/// <summary>
		/// Loads the default mappings the first time the table is used.
		/// </summary>
		protected void VerifyMappingsAreLoaded()
		{
			if (this.mappingsLoaded)
				return;

			this.mappingsLoaded = true;
			this.LoadDefaultMappings();
		}

		public abstract void LoadDefaultMappings();

		/// <summary>
		/// Returns the states each action needs, whatever key asks for it.
		/// </summary>
		protected abstract ActionStateMappingsCollection CreateActionStateMappingsCollection();

		/// <summary>
		/// True when the control's state allows the action; an action the state table does not list is always allowed.
		/// </summary>
		public bool IsActionAllowed(Enum action, long currentState)
		{
			if (this.actionStateMappings == null)
				this.actionStateMappings = this.CreateActionStateMappingsCollection();

			ActionStateMapping mapping = this.actionStateMappings.Find(action);

			return mapping == null || IsStateAllowed(currentState, mapping.stateDisallowed, mapping.stateRequired);
		}

		/// <summary>
		/// Returns the first mapping of the key that applies in the state with the modifier keys and whose action the state allows, or null.
		/// </summary>
		public KeyActionMappingBase GetMapping(Keys keyCode, long currentState, SpecialKeys specialKeys)
		{
			foreach (KeyActionMappingBase mapping in this)
			{
				if (mapping.Matches(keyCode, currentState, specialKeys) && this.IsActionAllowed(mapping.ActionCode, currentState))
					return mapping;
			}

			return null;
		}

		internal static bool IsStateAllowed(long state, long disallowed, long required)
		{
			return (state & disallowed) == 0 && (state & required) == required;
		}

		/// <summary>
		/// The states an action needs: none of the disallowed flags, all of the required ones.
		/// </summary>
		public class ActionStateMapping
		{
			internal Enum action;
			internal long stateDisallowed;
			internal long stateRequired;

			public ActionStateMapping(Enum action, long stateDisallowed, long stateRequired)
			{
				this.action = action;
				this.stateDisallowed = stateDisallowed;
				this.stateRequired = stateRequired;
			}
		}

		public class ActionStateMappingsCollection
		{
			private ActionStateMapping[] mappings;

			public ActionStateMappingsCollection(ActionStateMapping[] mappings)
			{
				this.mappings = mappings;
			}

			internal ActionStateMapping Find(Enum action)
			{
				foreach (ActionStateMapping mapping in this.mappings)
				{
					if (mapping.action.Equals(action))
						return mapping;
				}

				return null;
			}
		}
	}
}
