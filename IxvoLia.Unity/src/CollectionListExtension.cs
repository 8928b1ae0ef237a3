using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace IxvoLia.Unity
{
    /// <summary>
    /// The List&lt;T&gt; members AddRange, Find, Exists, FindAll and ForEach on a Collection (the ObservableCollection of
    /// table settings that the table collections and views fill and search), and FindObservableAll: the matches as
    /// an ObservableCollection a view can follow (041's code lists).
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

        public static List<T> FindAll<T>(this Collection<T> collection, Predicate<T> match)
        {
            List<T> found = new List<T>();
            foreach (T item in collection)
            {
                if (match(item))
                {
                    found.Add(item);
                }
            }
            return found;
        }

        public static ObservableCollection<T> FindObservableAll<T>(this Collection<T> collection, Predicate<T> match)
        {
            return new ObservableCollection<T>(collection.FindAll(match));
        }

        /// <summary>
        /// Removes every item that matches, in place; returns how many were removed.
        /// </summary>
        public static int Remove<T>(this Collection<T> collection, Predicate<T> match)
        {
            int removed = 0;
            for (int i = collection.Count - 1; i >= 0; i--)
            {
                if (match(collection[i]))
                {
                    collection.RemoveAt(i);
                    removed++;
                }
            }
            return removed;
        }

        public static void ForEach<T>(this Collection<T> collection, Action<T> action)
        {
            foreach (T item in collection)
            {
                action(item);
            }
        }
    }
}
