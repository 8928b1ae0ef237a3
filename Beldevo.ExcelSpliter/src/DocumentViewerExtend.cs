/*
 * A DocumentViewer that raises events when the mouse wheel is turned while its content is already
 * scrolled to the top or the bottom. When the template is applied, it hooks the PreviewMouseWheel
 * event of the template's content scroll viewer. Each wheel turn then checks the direction and the
 * current vertical offset. At the bottom a downward turn raises OnScrollToBottomHandler, and at
 * offset zero an upward turn raises OnScrollToTopHandler.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using Beldevo.ExcelSpliter;


namespace Beldevo.ExcelSpliter
{
    public class DocumentViewerExtend : System.Windows.Controls.DocumentViewer
    {
        public event EventHandler OnScrollToTopHandler;//滚动超过顶部事件执行程序

        public event EventHandler OnScrollToBottomHandler;//滚动超过底部事件执行的程序

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template must contain a ScrollViewer named PART_ContentHost; otherwise the cast
            // gives null and the next line cannot attach the handler.
            ScrollViewer scrollViewer = this.Template.FindName("PART_ContentHost", this) as ScrollViewer;
            scrollViewer.PreviewMouseWheel += scrollViewer_PreviewMouseWheel;
        }

        private void scrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;

            System.Diagnostics.Trace.WriteLine("scrollViewer_PreviewMouseWheel 翻页"+e.Delta+"scrollViewer.ScrollableHeight:" + scrollViewer.ScrollableHeight + "scrollViewer.ViewportHeight:" + scrollViewer.ViewportHeight + "scrollViewer.VerticalOffset:" + scrollViewer.VerticalOffset);
            // A negative Delta is a wheel turn toward the user, that is, scrolling down; a Delta
            // of zero falls into the upward branch.
            if (e.Delta < 0)
            {
                // Using >= also covers content that fits the viewport: ScrollableHeight is then 0
                // and offset 0, so any downward turn raises the bottom event.
                if (scrollViewer.VerticalOffset >= scrollViewer.ScrollableHeight)
                {
                    if (OnScrollToBottomHandler != null)
                    {
                        OnScrollToBottomHandler(this, new EventArgs());//执行滚动超过底部执行的程序
                    }
                }
            }
            else
            {
                // Uses an exact comparison, so the top event fires only when the offset is exactly
                // zero.
                if (scrollViewer.VerticalOffset == 0.0)
                {
                    if (OnScrollToTopHandler != null)
                    {
                        OnScrollToTopHandler(this, new EventArgs());//执行滚动超过顶部事件执行程序
                        
                    }
                }
            }

           
        }

    }
}
