using System.Collections.Generic;

namespace IxvoLia.Unity
{
    /// <summary>
    /// A pool of reusable objects that several threads may push to and pop from (the connection pool).
    /// </summary>
    public class ObjectSyncPool<T> where T : class
    {
        protected Stack<T> mObjects = new Stack<T>();

        /// <summary>
        /// Puts an object back in the pool.
        /// </summary>
        public void Push(T obj)
        {
            lock (mObjects)
            {
                mObjects.Push(obj);
            }
        }

        /// <summary>
        /// Takes an object out of the pool; null when the pool is empty.
        /// </summary>
        public T Pop()
        {
            lock (mObjects)
            {
                return mObjects.Count > 0 ? mObjects.Pop() : null;
            }
        }

        /// <summary>
        /// How many objects the pool holds now (the account database creators count the table
        /// scripts they pushed with it).
        /// </summary>
        public int Count()
        {
            lock (mObjects)
            {
                return mObjects.Count;
            }
        }
    }
}
