using System.Windows;
using System.Windows.Media;

namespace IxvoLia.Unity
{
    /// <summary>
    /// Walks the visual tree: the nearest ancestor of a given type (the window that owns a control's
    /// message box, the list item around a clicked button).
    /// </summary>
    public static class FindParent
    {
        public static T FindVisualParent<T>(this DependencyObject obj) where T : DependencyObject
        {
            while (obj != null)
            {
                obj = VisualTreeHelper.GetParent(obj);
                if (obj is T)
                {
                    return (T)obj;
                }
            }
            return null;
        }

        /// <summary>
        /// The first descendant of the given type whose Name is the given name (any name when name is empty); null
        /// when there is none.
        /// </summary>
        public static T GetChildObject<T>(DependencyObject obj, string name) where T : FrameworkElement
        {
            if (obj == null)
            {
                return null;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child is T && (string.IsNullOrEmpty(name) || ((T)child).Name == name))
                {
                    return (T)child;
                }
                T grandChild = GetChildObject<T>(child, name);
                if (grandChild != null)
                {
                    return grandChild;
                }
            }
            return null;
        }
    }
}
