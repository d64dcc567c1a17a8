using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// A sub-object that its collection finds by a key, without regard to case.
	/// </summary>
	public class KeyedSubObjectBase : SubObjectBase
	{
		private string key = string.Empty;
		private string internedKey;

		public virtual string Key
		{
			get
			{
				return this.key;
			}
			set
			{
				this.key = value == null ? string.Empty : value;
				this.ResetInternedKey();
			}
		}

		public virtual bool ShouldSerializeKey()
		{
			return this.Key.Length > 0;
		}

		public virtual void ResetKey()
		{
			this.Key = string.Empty;
		}

		/// <summary>
		/// Drops the interned copy of the key; called when the key a derived class returns has changed.
		/// </summary>
		protected void ResetInternedKey()
		{
			this.internedKey = null;
		}

		/// <summary>
		/// True when key names this object, in any case; collections look their items up by key with it.
		/// </summary>
		public bool KeyMatches(string key)
		{
			if (this.internedKey == null)
				this.internedKey = string.Intern(this.Key);

			return (object)key == (object)this.internedKey || string.Equals(key, this.internedKey, StringComparison.OrdinalIgnoreCase);
		}
	}
}
