// Stand-in for the absent part of the controls library: the base of its typed, disposable enumerators over a collection.
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Walks the items of a collection; a derived class adds a typed Current that reads
	/// IEnumerator.Current. Disposing it lets go of the inner enumerator.
	/// </summary>
	public abstract class DisposableObjectEnumeratorBase : DisposableObject, IEnumerator
	{
		private IEnumerator inner;

		protected DisposableObjectEnumeratorBase(IEnumerable collection)
		{
			this.inner = collection.GetEnumerator();
		}

		public bool MoveNext()
		{
			return this.inner != null && this.inner.MoveNext();
		}

		public void Reset()
		{
			if (this.inner != null)
				this.inner.Reset();
		}

		object IEnumerator.Current
		{
			get { return this.inner.Current; }
		}

		protected override void OnDispose()
		{
			this.inner = null;
			base.OnDispose();
		}
	}
}
