using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxvoLia.Unity
{
    /// <summary>
    /// TreeView helpers: the container of a bound item at any depth, the first visual of a type below an element, the
    /// TreeViewItem or TreeView that holds a TreeViewItem.
    /// </summary>
    public static class TreeViewHelper
    {
        /// <summary>
        /// The TreeViewItem that shows item, searched through the generated containers (a collapsed branch has none);
        /// null when it is not found.
        /// </summary>
        public static TreeViewItem FindTreeViewItem(ItemsControl container, object item)
        {
            if (container == null || item == null)
            {
                return null;
            }
            TreeViewItem found = container.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
            if (found != null)
            {
                return found;
            }
            foreach (object child in container.Items)
            {
                TreeViewItem childContainer = container.ItemContainerGenerator.ContainerFromItem(child) as TreeViewItem;
                found = FindTreeViewItem(childContainer, item);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The first descendant of element (depth first) of the given type; null when there is none.
        /// </summary>
        public static Visual FindVisual(Visual element, Type type)
        {
            if (element == null)
            {
                return null;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                Visual child = VisualTreeHelper.GetChild(element, i) as Visual;
                if (child == null)
                {
                    continue;
                }
                if (type.IsInstanceOfType(child))
                {
                    return child;
                }
                Visual found = FindVisual(child, type);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The TreeViewItem (or, for a top-level item, the TreeView) that holds item.
        /// </summary>
        public static ItemsControl GetSelectedTreeViewItemParent(TreeViewItem item)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(item);
            while (parent != null && !(parent is TreeViewItem) && !(parent is TreeView))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as ItemsControl;
        }
    }
}
