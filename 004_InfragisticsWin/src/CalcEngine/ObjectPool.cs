using System;

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// ObjectPool class provides a single place to allocate and reuse CalcEngine  that implement IDisposable.
    /// 
    /// Calc Engine classes that wish to take advantage of pooling should allocate an ObjectPool 
    /// in a static field and then call ObjectPool.OnItemReleased in their Dispose method to return
    /// the instance to the pool.
    /// </summary>
    /// <typeparam name="T">Generic argument.</typeparam>
    /// <remarks>
    /// <para>
    /// We REQUIRE that ObjectPools be statistically allocated fields of the objects whose
    /// copies we wish to pool. There are some interdeependencies and race conditions that make
    /// this a requirement at this time. 
    /// </para>
    /// <para>
    /// NOTE: Since the pooled objects are released in their Dispose methods, there is a potential problem
    /// if one instance crosses AppDomains and is Disposed in a different domain. Such behavior 
    /// is untestable and should not normally occur with these calcengine objects.
    /// Any attempt to change the serializaion sematics of these objects should consider
    /// the impacts on object pooling.
    /// </para>
    /// </remarks>
    internal class ObjectPool<T> where T : class
    {
        /// <summary>
        /// At most 1024 released items are kept; once full, further releases are dropped and left
        /// to the garbage collector.
        /// </summary>
        const int MaxSize = 1024;

        Func<T> _factoryMethod;
        /// <summary>
        /// _freeIndex counts the stored items and slots below it are available, so the pool works
        /// as a stack and hands back the most recently released item first.
        /// </summary>
        T[] _availableItems = new T[MaxSize];
        int _freeIndex;

        /// <summary>
        /// Initializes a new <see cref="ObjectPool{T}"/>
        /// </summary>
        /// <param name="factoryMethod">A delegate to a method that can create new instances of <typeparamref name="T" />.</param>
        public ObjectPool(Func<T> factoryMethod)
        {
            _factoryMethod = factoryMethod;
        }

        /// <summary>
        /// Either returns an item from the pool, or obtains a new item allocated using the factory method.
        /// </summary>
        /// <returns>A <typeparamref name="T" /></returns>
        public T GetItem()
        {
            // An empty pool always falls back to the factory; items created this way are not
            // tracked until they are released.
            if (0 == _freeIndex)
            {
                return this._factoryMethod();
            }

            // Items come back exactly as they were released; this pool has no reset step, so a
            // released object must already be ready for reuse.
            return this._availableItems[--_freeIndex];
        }

        /// <summary>
        /// Called by callers to notify that they are no longer using the item and it can be released to the pool.
        /// </summary>
        /// <param name="item"></param>
        public void OnItemReleased(T item)
        {
            if (MaxSize == this._freeIndex)
                return;

            // There is no duplicate check: releasing the same instance twice stores it twice, and
            // two later GetItem calls then return the same object.
            this._availableItems[_freeIndex++] = item;
        }

    }

    /// <summary>
    /// Same stack pool, but reused items go through the re-initialize delegate with the new
    /// argument, while fresh items get it from the factory.
    /// </summary>
    internal class ObjectPool<T, TArg> where T : class
    {
        const int MaxSize = 1024;

        Func<TArg, T> _factoryMethod;
        Action<T, TArg> _reInitializeMethod;
        T[] _availableItems = new T[MaxSize];
        int _freeIndex;

        /// <summary>
        /// Initializes a new <see cref="ObjectPool{T}"/>
        /// </summary>
        /// <param name="factoryMethod">A delegate to a method that can create new instances of <typeparamref name="T" />.</param>
        /// <param name="reInitializeMethod">A delegate to a method that initialized an instance with the specification argument.</param>
        public ObjectPool(Func<TArg, T> factoryMethod, Action<T, TArg> reInitializeMethod)
        {
            _factoryMethod = factoryMethod;
            _reInitializeMethod = reInitializeMethod;
        }

        /// <summary>
        /// Either returns an item from the pool, or obtains a new item allocated using the factory method.
        /// </summary>
        /// <returns>A <typeparamref name="T" /></returns>
        public T GetItem(TArg argument)
        {
            if (0 == _freeIndex)
            {
                return this._factoryMethod(argument);
            }

            var result = _availableItems[--_freeIndex];
            // Re-initialize after popping so the reused item carries this call's argument, not the
            // one it was created or last used with.
            _reInitializeMethod(result, argument);
            return result;
        }

        /// <summary>
        /// Called by callers to notify that they are no longer using the item and it can be released to the pool.
        /// </summary>
        /// <param name="item"></param>
        public void OnItemReleased(T item)
        {
            if (MaxSize == this._freeIndex)
                return;

            this._availableItems[_freeIndex++] = item;
        }

    }
}
