// Stand-in for WPF.MDI.MdiChild (stubs/, see README): a window inside an MdiContainer. A ContentControl
// holding the view, with the window's settings as dependency properties (XAML roots set them) and the
// Closing/Closed routed events. Close() raises Closing (a handler may cancel through ClosingEventArgs),
// then takes the child out of its container and raises Closed.
using System.Windows;
using System.Windows.Controls;

namespace WPF.MDI
{
    public class MdiChild : ContentControl
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(MdiChild), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty ResizableProperty =
            DependencyProperty.Register("Resizable", typeof(bool), typeof(MdiChild), new PropertyMetadata(true));

        public static readonly DependencyProperty ResizeModeProperty =
            DependencyProperty.Register("ResizeMode", typeof(ResizeMode), typeof(MdiChild), new PropertyMetadata(ResizeMode.CanResize));

        public static readonly DependencyProperty MinimizeBoxProperty =
            DependencyProperty.Register("MinimizeBox", typeof(bool), typeof(MdiChild), new PropertyMetadata(true));

        public static readonly DependencyProperty MaximizeBoxProperty =
            DependencyProperty.Register("MaximizeBox", typeof(bool), typeof(MdiChild), new PropertyMetadata(true));

        public static readonly DependencyProperty IsModalProperty =
            DependencyProperty.Register("IsModal", typeof(bool), typeof(MdiChild),
                new PropertyMetadata(false, (d, e) => { var c = ((MdiChild)d).Container; if (c != null) c.UpdateModal(); }));

        public static readonly DependencyProperty WindowStateProperty =
            DependencyProperty.Register("WindowState", typeof(WindowState), typeof(MdiChild),
                new PropertyMetadata(WindowState.Normal, OnLayoutChanged));

        public static readonly RoutedEvent ClosingEvent =
            EventManager.RegisterRoutedEvent("Closing", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MdiChild));

        public static readonly RoutedEvent ClosedEvent =
            EventManager.RegisterRoutedEvent("Closed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MdiChild));

        public MdiChild()
        {
            Focusable = true;
        }

        /// <summary>The container the child is shown in; set when it is added to its Children.</summary>
        public MdiContainer Container { get; internal set; }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public bool Resizable
        {
            get { return (bool)GetValue(ResizableProperty); }
            set { SetValue(ResizableProperty, value); }
        }

        public ResizeMode ResizeMode
        {
            get { return (ResizeMode)GetValue(ResizeModeProperty); }
            set { SetValue(ResizeModeProperty, value); }
        }

        public bool MinimizeBox
        {
            get { return (bool)GetValue(MinimizeBoxProperty); }
            set { SetValue(MinimizeBoxProperty, value); }
        }

        public bool MaximizeBox
        {
            get { return (bool)GetValue(MaximizeBoxProperty); }
            set { SetValue(MaximizeBoxProperty, value); }
        }

        /// <summary>While a modal child is open, the children opened before it take no input.</summary>
        public bool IsModal
        {
            get { return (bool)GetValue(IsModalProperty); }
            set { SetValue(IsModalProperty, value); }
        }

        /// <summary>Set when the child is hosted as plain content (a tree's right pane) rather than in a container.</summary>
        public bool NotMdiWindow { get; set; }

        public WindowState WindowState
        {
            get { return (WindowState)GetValue(WindowStateProperty); }
            set { SetValue(WindowStateProperty, value); }
        }

        public event RoutedEventHandler Closing
        {
            add { AddHandler(ClosingEvent, value); }
            remove { RemoveHandler(ClosingEvent, value); }
        }

        public event RoutedEventHandler Closed
        {
            add { AddHandler(ClosedEvent, value); }
            remove { RemoveHandler(ClosedEvent, value); }
        }

        /// <summary>Takes the minimize and maximize boxes away (a dialog keeps only its close box).</summary>
        public void HideMaxMinBox()
        {
            MinimizeBox = false;
            MaximizeBox = false;
        }

        /// <summary>Raises Closing; unless a handler cancels, leaves the container and raises Closed.</summary>
        public void Close()
        {
            var closing = new ClosingEventArgs(ClosingEvent);
            RaiseEvent(closing);
            if (closing.Cancel)
                return;

            if (Container != null)
                Container.Children.Remove(this);
            RaiseEvent(new RoutedEventArgs(ClosedEvent));
        }

        private static void OnLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MdiChild)d).ApplyWindowState();
        }

        /// <summary>A maximized child fills the container, a minimized one is hidden, a normal one keeps its size, centred.</summary>
        internal void ApplyWindowState()
        {
            if (WindowState != WindowState.Normal)
            {
                HorizontalAlignment = HorizontalAlignment.Stretch;
                VerticalAlignment = VerticalAlignment.Stretch;
                Visibility = WindowState == WindowState.Minimized ? Visibility.Collapsed : Visibility.Visible;
                return;
            }

            Visibility = Visibility.Visible;
            HorizontalAlignment = HorizontalAlignment.Center;
            VerticalAlignment = VerticalAlignment.Center;
        }
    }
}
