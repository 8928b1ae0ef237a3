using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace IxvoLia.Unity
{
    /// <summary>
    /// List-style helpers on ObservableCollection&lt;T&gt;: run an action on each item, take the matching items as a new
    /// collection, remove the matching items in place.
    /// </summary>
    public static class ObservableCollectionExtension
    {
        public static void ForEach<T>(this ObservableCollection<T> collection, Action<T> action)
        {
            foreach (T item in collection.ToList())
            {
                action(item);
            }
        }

        public static ObservableCollection<T> FindObservableAll<T>(this ObservableCollection<T> collection, Predicate<T> match)
        {
            return new ObservableCollection<T>(collection.Where(item => match(item)));
        }

        public static int Remove<T>(this ObservableCollection<T> collection, Predicate<T> match)
        {
            var matched = collection.Where(item => match(item)).ToList();
            foreach (T item in matched)
            {
                collection.Remove(item);
            }
            return matched.Count;
        }
    }
}
