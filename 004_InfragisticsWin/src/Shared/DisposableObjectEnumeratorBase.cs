using System;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base of the typed enumerators of the suite's collections; lets go of the collection when disposed.
	/// </summary>
	public abstract class DisposableObjectEnumeratorBase : IEnumerator, IDisposable
	{
		private IEnumerator enumerator;

		protected DisposableObjectEnumeratorBase(IEnumerable collection)
		{
			this.enumerator = collection.GetEnumerator();
		}

		public object Current
		{
			get { return this.enumerator.Current; }
		}

		public bool MoveNext()
		{
			return this.enumerator != null && this.enumerator.MoveNext();
		}

		public void Reset()
		{
			this.enumerator.Reset();
		}

		public void Dispose()
		{
			this.enumerator = null;
		}
	}
}
