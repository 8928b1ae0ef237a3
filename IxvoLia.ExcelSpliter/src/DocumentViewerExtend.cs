/*
 * Extends the WPF DocumentViewer so a host can react when the user keeps turning the mouse wheel
 * at the top or bottom of the content. It also exposes two bindable flags. After the template is
 * applied, the viewer finds its PART_ContentHost ScrollViewer and listens to its
 * PreviewMouseWheel. The handler compares the scroll offset with the scroll limits and raises
 * OnScrollToTopHandler or OnScrollToBottomHandler, with the viewer as sender. DisplayNoDocTip and
 * NoDoc raise PropertyChanged only when their value changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using System.Diagnostics;

namespace IxvoLia.ExcelSpliter
{
    /// <summary>
    /// DocumentView和子类ScrollViewer之间的联系比较紧密
    /// 于是构造了此子类，将滚动状态的变化传递出来
    /// </summary>
    public class DocumentViewerExtend : DocumentViewer, INotifyPropertyChanged
    {
        private bool displayNoDocTip;
        private bool noDoc;

        public event EventHandler OnScrollToTopHandler;
        public event EventHandler OnScrollToBottomHandler;

        public DocumentViewerExtend()
        {

        }

        public bool DisplayNoDocTip
        {
            get { return displayNoDocTip; }
            set
            {
                if (value != displayNoDocTip)
                {
                    displayNoDocTip = value;
                    notify("DisplayNoDocTip");
                }
            }
        }

        public bool NoDoc
        {
            get { return noDoc; }
            set
            {
                if (value != noDoc)
                {
                    noDoc = value;
                    notify("NoDoc");
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The as-cast gives null if the template has no ScrollViewer under this name, and the
            // next line then throws. Any custom template must keep a PART_ContentHost
            // ScrollViewer.
            ScrollViewer s = this.Template.FindName("PART_ContentHost", this) as ScrollViewer;
            s.PreviewMouseWheel += new MouseWheelEventHandler(scrollViewer_PreviewMouseWheel);
        }

        /// <summary>
        /// This is the tunnelling preview event, so it runs before the ScrollViewer handles the
        /// wheel. The offsets therefore describe the position before this notch: the events fire
        /// when the view already sits at an edge and the user turns further.
        /// </summary>
        void scrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;

            Trace.WriteLine("scrollViewer_PreviewMouseWheel 翻页" + e.Delta + "scrollViewer.ScrollableHeight:" + scrollViewer.ScrollableHeight + "scrollViewer.ViewportHeight:" + scrollViewer.ViewportHeight + "scrollViewer.VerticalOffset:" + scrollViewer.VerticalOffset);
            // A negative Delta means the wheel turned toward the user, which scrolls down. A Delta
            // of 0 falls into the upward branch.
            if (e.Delta < 0)
            {
                // When the content fits the viewport, ScrollableHeight is 0, so every downward
                // notch raises the bottom event.
                if (scrollViewer.VerticalOffset >= scrollViewer.ScrollableHeight)
                {
                    if (OnScrollToBottomHandler != null)
                    {
                        OnScrollToBottomHandler(this, new EventArgs());
                    }
                }
            }
            else
            {
                if (scrollViewer.VerticalOffset == 0)
                {
                    if (OnScrollToTopHandler != null)
                    {
                        OnScrollToTopHandler(this, new EventArgs());
                    }
                }
            }
        }

        private void notify(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
