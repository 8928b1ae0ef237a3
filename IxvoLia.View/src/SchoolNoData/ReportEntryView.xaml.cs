/*
 * Hosts a report entry child window. Its view model is created when the window loads and released
 * when it unloads. The data type given to the constructor, 3 by default, picks what the view model
 * loads. The view model drives the window back through two callbacks: one closes the window, and
 * the other switches the grid between read-only columns and edit columns.
 */
using System;
using WPF.MDI;
using System.Windows;

namespace IxvoLia.View.SchoolNoData
{
    public partial class ReportEntryView : MdiChild
    {
        private JblrztViewModel_2015 _viewModel;
        /// <summary>
        /// Set by either constructor and read only when the window loads, where it is passed to
        /// LoadByDataType.
        /// </summary>
        private readonly int _pType;
        public ReportEntryView()
        {
            InitializeComponent();
            Init();
            // Assigned after Init, which only hooks events, so the value is in place before Loaded
            // can fire.
            _pType = 3;
        }
        public ReportEntryView(int pType)
        {
            _pType = pType;
            InitializeComponent();
            Init();
        }
        private void Init()
        {
            this.Loaded += new RoutedEventHandler(OnMdiChildLoaded);
            this.Unloaded += new RoutedEventHandler(OnMdiChildUnLoaded);
        }
        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // A new view model, bound to the hosting MDI container, is built each time Loaded
            // fires.
            this._viewModel = new JblrztViewModel_2015(this.Container);
            this.DataContext = _viewModel;

            _viewModel.CloseHandler -= OnCloseHandler;
            _viewModel.CloseHandler += OnCloseHandler;

            _viewModel.VisibilityHandler -= OnVisibilityHandler;
            _viewModel.VisibilityHandler += OnVisibilityHandler;

            // Called last, so both callbacks are already wired before loading can raise them.
            _viewModel.LoadByDataType(_pType);
        }
        private void OnVisibilityHandler(bool pIsVisible)
        {
            // Invoke runs the change on the window's UI thread, whichever thread raises the
            // callback.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // True shows the edit and update columns and hides the read column; false reverses
                // all three.
                if (pIsVisible)
                {
                    this.ColForRead.Visibility = System.Windows.Visibility.Collapsed;
                    this.ColForEdit.Visibility = System.Windows.Visibility.Visible;
                    this.ColForUpdate.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.ColForRead.Visibility = System.Windows.Visibility.Visible;
                    this.ColForEdit.Visibility = System.Windows.Visibility.Collapsed;
                    this.ColForUpdate.Visibility = System.Windows.Visibility.Collapsed;
                }
            }));
        }

        private void OnCloseHandler()
        {
            base.Close();
        }

        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            // If Loaded never ran, there is no view model to release.
            if (this._viewModel == null)
            {
                return;
            }
            // Callbacks are detached before Unload, so Unload cannot reach back into a window that
            // is going away.
            this._viewModel.CloseHandler -= OnCloseHandler;
            this._viewModel.VisibilityHandler -= OnVisibilityHandler;
            this._viewModel.Unload();

        }
    }
}
