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
    }
}
