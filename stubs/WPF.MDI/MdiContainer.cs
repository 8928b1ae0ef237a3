// Stand-in for WPF.MDI.MdiContainer (stubs/, see README): the area of the main window that holds the
// MDI children. A child added to Children is shown in the container's grid (the last one on top) and knows
// its container; a child removed from Children leaves the grid. While a modal child is open, the children
// opened before it take no input. No window chrome, no task bar.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace WPF.MDI
{
    public class MdiContainer : UserControl
    {
        private readonly Grid _host = new Grid();

        public MdiContainer()
        {
            Children = new ObservableCollection<MdiChild>();
            Children.CollectionChanged += Children_CollectionChanged;
            Content = _host;
        }

        /// <summary>The open children, in the order they were opened.</summary>
        public ObservableCollection<MdiChild> Children { get; private set; }

        /// <summary>Width of the area a child can take up (a maximized child gets it all).</summary>
        public double ChildContainerWidth
        {
            get { return _host.ActualWidth; }
        }

        /// <summary>Height of the area a child can take up.</summary>
        public double ChildContainerHeight
        {
            get { return _host.ActualHeight; }
        }

        private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                foreach (UIElement element in _host.Children)
                {
                    var old = element as MdiChild;
                    if (old != null) old.Container = null;
                }
                _host.Children.Clear();
            }
            if (e.OldItems != null)
            {
                foreach (MdiChild child in e.OldItems)
                {
                    _host.Children.Remove(child);
                    child.Container = null;
                }
            }
            if (e.NewItems != null)
            {
                foreach (MdiChild child in e.NewItems)
                {
                    child.Container = this;
                    child.ApplyWindowState();
                    _host.Children.Add(child);
                    child.Focus();
                }
            }
            UpdateModal();
        }

        /// <summary>The children opened before the last modal child take no input until it closes.</summary>
        internal void UpdateModal()
        {
            int lastModal = -1;
            for (int i = 0; i < Children.Count; i++)
                if (Children[i].IsModal) lastModal = i;
            for (int i = 0; i < Children.Count; i++)
                Children[i].IsEnabled = i >= lastModal;
        }
    }
}
