/*
 * Hosts a child window driven by its view model. The constructor creates the view model, sets it
 * as DataContext and subscribes to its close and export-continue events. Loading waits for the
 * Loaded event. A close request from the view model closes the window, and an export-continue
 * signal is passed outward through OnOKHandler with the window as the argument.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace IxvoLia.View.SchoolNoData
{
    /// <summary>
    /// ZDYSchoolNoData.xaml 的交互逻辑
    /// </summary>
    public partial class ZDYSchoolNoData : MdiChild
    {
        /// <summary>
        /// DataContext
        /// </summary>
        private ZDYSchoolNoDataViewModel _viewModel = null;
        /// <summary>
        /// 上下文区划
        /// </summary>
        private readonly int _pType = 0;

        public ZDYSchoolNoData()
            : base()
        {
            InitializeComponent();
            Init();
        }
        private void Init()
        {
            this.Unloaded += OnMdiChildUnLoaded;
            this.Loaded += OnMdiChildLoaded;
            _viewModel = new ZDYSchoolNoDataViewModel();
            this.DataContext = _viewModel;
            // Each handler is removed before it is added, so it ends up attached once to this view
            // model.
            _viewModel.CloseHandler -= OnCloseHandler;
            _viewModel.CloseHandler += OnCloseHandler;
            _viewModel.ExportContinuHandler -= _viewModel_ExportContinuHandler;
            _viewModel.ExportContinuHandler += _viewModel_ExportContinuHandler;
        }

        public event Action<object> OnOKHandler;
        private void _viewModel_ExportContinuHandler()
        {
            if (OnOKHandler != null)
            {
                OnOKHandler(this);
            } 
        }

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            _viewModel.Load();
        }
        private void OnCloseHandler()
        {
            this.Close();
        }
        /// <summary>
        /// Only the close subscription is detached on unload; the view model is kept, so a later
        /// Loaded calls Load again on the same instance.
        /// </summary>
        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            if (_viewModel == null)
            {
                return;
            }

            _viewModel.CloseHandler -= OnCloseHandler;
        }
    }
}
