/*
 * Selects a given item in a WPF TreeView by searching its generated item containers depth-first
 * and expanding branches as it goes. SelectItem is the entry point. ExpandAndSelectItem first
 * checks a container's direct children, then expands and recurses into each child that has items.
 * When a child's containers are not generated yet, it waits on the generator's StatusChanged event
 * instead. Branches searched without a match are collapsed again.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Beldevo.Year_2017_Rep.View.fxbjy.Utils
{
    public static class TreeSearchItem
    {
        public static void SelectItem(this TreeView treeView, object item)
        {
            ExpandAndSelectItem(treeView, item);
        }

        /// <summary>
        /// 匹配ParentContainer 及其 Child 节点，若匹配则选择匹配的节点，若不匹配则递归遍历其节点的子节点 
        /// </summary>
        private static bool ExpandAndSelectItem(ItemsControl parentContainer, object itemToSelect)
        {
            foreach (object currentChildItem in parentContainer.Items)
            {
                TreeViewItem currentChildContainer = parentContainer.ItemContainerGenerator.ContainerFromItem(currentChildItem) as TreeViewItem;
                // Match is by reference (object ==), and an item whose container has not been
                // generated cannot be selected in this pass.
                if (currentChildItem == itemToSelect && currentChildContainer != null)
                {
                    currentChildContainer.IsSelected = true;
                    currentChildContainer.BringIntoView();
                    currentChildContainer.Focus();
                    return true;
                }
            }

            // Loop through children. 
            foreach (object childItem in parentContainer.Items)
            {
                TreeViewItem currentContainer = parentContainer.ItemContainerGenerator.ContainerFromItem(childItem) as TreeViewItem;
                if (currentContainer != null && currentContainer.Items.Count > 0)
                {
                    // The previous state is kept so a synchronous search that misses can restore
                    // it; the deferred path below collapses the branch instead.
                    bool expanded = currentContainer.IsExpanded;
                    currentContainer.IsExpanded = true;

                    // Containers need to be generated for this to work.
                    if (currentContainer.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                    {
                        // The handler runs on later status changes, so a match found there happens
                        // after this method has returned; it unsubscribes itself once containers
                        // exist.
                        EventHandler eh = null;
                        eh = delegate
                        {
                            if (currentContainer.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                            {
                                if (!ExpandAndSelectItem(currentContainer, itemToSelect))
                                    currentContainer.IsExpanded = false;
                                currentContainer.ItemContainerGenerator.StatusChanged -= eh;
                            }
                        };
                        currentContainer.ItemContainerGenerator.StatusChanged += eh;
                    }
                    else
                    {
                        if (!ExpandAndSelectItem(currentContainer, itemToSelect))
                            currentContainer.IsExpanded = expanded;
                        else return true;
                    }
                }
            }
            // false means no match was found synchronously; a deferred handler may still select
            // the item later.
            return false;
        }
    }
}
