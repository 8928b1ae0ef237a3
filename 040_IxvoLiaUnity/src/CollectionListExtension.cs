using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace IxvoLia.Unity
{
    /// <summary>
    /// The List&lt;T&gt; members AddRange, Find and Exists on a Collection (the ObservableCollection of
    /// table settings that the table collections and views fill and search).
    /// </summary>
    public static class CollectionListExtension
    {
        public static void AddRange<T>(this Collection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }

        /// <summary>
        /// The first item that match accepts, or default(T).
        /// </summary>
        public static T Find<T>(this Collection<T> collection, Predicate<T> match)
        {
            foreach (T item in collection)
            {
                if (match(item))
                {
                    return item;
                }
            }
            return default(T);
        }

        public static bool Exists<T>(this Collection<T> collection, Predicate<T> match)
        {
            foreach (T item in collection)
            {
                if (match(item))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
