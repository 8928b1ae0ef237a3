using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace IxvoLia.Unity
{
    /// <summary>
    /// Adds several items to a Collection (an ObservableCollection the table list fills) one by one.
    /// </summary>
    public static class CollectionAddRangeExtension
    {
        public static void AddRange<T>(this Collection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }
    }
}
