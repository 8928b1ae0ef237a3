// Stand-in for DevExpress.Xpf.Core.StackVisibleIndexPanel (stubs/, see README): a panel that lays its
// children side by side in their order; a subclass may change the measured size through
// MeasureSortedChildrenOverride.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Core
{
    public class StackVisibleIndexPanel : Panel
    {
        protected override Size MeasureOverride(Size availableSize)
        {
            return MeasureSortedChildrenOverride(availableSize, InternalChildren.Cast<UIElement>().ToList());
        }

        protected virtual Size MeasureSortedChildrenOverride(Size availableSize, IList<UIElement> sortedChildren)
        {
            double width = 0, height = 0;
            foreach (UIElement child in sortedChildren)
            {
                child.Measure(new Size(double.PositiveInfinity, availableSize.Height));
                width += child.DesiredSize.Width;
                if (child.DesiredSize.Height > height) height = child.DesiredSize.Height;
            }
            return new Size(width, height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double x = 0;
            foreach (UIElement child in InternalChildren)
            {
                child.Arrange(new Rect(x, 0, child.DesiredSize.Width, finalSize.Height));
                x += child.DesiredSize.Width;
            }
            return finalSize;
        }
    }
}
