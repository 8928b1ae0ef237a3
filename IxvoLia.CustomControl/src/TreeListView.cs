using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.CustomControl
{
    /// <summary>
    /// A TreeView whose rows are TreeListViewItem, so a view can give the rows one template (a
    /// style with TargetType TreeListViewItem in the tree's resources) and lay the columns of a
    /// row out by its Level.
    /// </summary>
    public class TreeListView : TreeView
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TreeListViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TreeListViewItem;
        }
    }

    /// <summary>
    /// A row of TreeListView; Level is its depth (0 for the top rows).
    /// </summary>
    public class TreeListViewItem : TreeViewItem
    {
        public int Level
        {
            get
            {
                var parent = ItemsControl.ItemsControlFromItemContainer(this) as TreeListViewItem;
                return parent != null ? parent.Level + 1 : 0;
            }
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TreeListViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TreeListViewItem;
        }
    }
}
