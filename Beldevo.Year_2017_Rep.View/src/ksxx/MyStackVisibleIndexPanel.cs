/*
 * Lays out children as a stack, but never reports a desired width larger than the width it was
 * offered.
 */
using DevExpress.Xpf.Core;
using System.Collections.Generic;
using System.Windows;

namespace Beldevo.Year_2017_Rep.View.ksxx
{
    public class MyStackVisibleIndexPanel : StackVisibleIndexPanel
    {
        protected override Size MeasureSortedChildrenOverride(Size availableSize, IList<UIElement> sortedChildren)
        {
            var result = base.MeasureSortedChildrenOverride(availableSize, sortedChildren);
            var res = new Size(result.Width, result.Height);
            // For example, if the base measure wants 500 wide with 300 available, this reports 300
            // and keeps the height unchanged.
            if (availableSize.Width < result.Width)
            {
                res.Width = availableSize.Width;
            }
            return res;
        }
    }
}
