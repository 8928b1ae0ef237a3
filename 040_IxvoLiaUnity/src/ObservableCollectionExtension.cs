using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace IxvoLia.Unity
{
    /// <summary>
    /// The table mappings a view lists (SelectCellViewModel) as an ObservableCollection, so the view
    /// follows additions and removals.
    /// </summary>
    public static class ObservableCollectionExtension
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }
    }
}
