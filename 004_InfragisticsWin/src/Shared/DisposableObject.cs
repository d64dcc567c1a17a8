using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base of the library's objects; tells whether a type comes from the same publisher.
	/// </summary>
	public class DisposableObject
	{
		/// <summary>
		/// True when the type's assembly has this assembly's public key token; false where either has none.
		/// </summary>
		public static bool HasSamePublicKey(Type type)
		{
			byte[] own = typeof(DisposableObject).Assembly.GetName().GetPublicKeyToken();
			byte[] other = type.Assembly.GetName().GetPublicKeyToken();

			if (own == null || own.Length == 0 || other == null || other.Length != own.Length)
				return false;

			for (int i = 0; i < own.Length; i++)
			{
				if (own[i] != other[i])
					return false;
			}

			return true;
		}
	}
}
