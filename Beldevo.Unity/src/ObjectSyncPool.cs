using System.Collections.Generic;

namespace Beldevo.Unity
{
    /// <summary>
    /// A pool of reusable objects shared between threads: Push returns an object to the pool, Pop
    /// takes one out, or gives null when the pool is empty.
    /// </summary>
    public class ObjectSyncPool<T> where T : class
    {
        private readonly Stack<T> items = new Stack<T>();

        public void Push(T item)
        {
            lock (items)
            {
                items.Push(item);
            }
        }

        public T Pop()
        {
            lock (items)
            {
                return items.Count > 0 ? items.Pop() : null;
            }
        }
    }
}
