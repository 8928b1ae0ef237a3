// Stand-in for WPF.MDI.ClosingEventArgs (stubs/, see README): the arguments of MdiChild.Closing; a
// handler sets Cancel to keep the child open.
using System.Windows;

namespace WPF.MDI
{
    public class ClosingEventArgs : RoutedEventArgs
    {
        public ClosingEventArgs(RoutedEvent routedEvent) : base(routedEvent) { }

        public bool Cancel { get; set; }
    }
}
