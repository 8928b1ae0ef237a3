/*
 * Hosts an MDI child window whose data comes from a BasicTableEntryViewModel that loads data of a
 * given type number. Each load builds a fresh view model from the window's container and binds it.
 * It then subscribes to the view model's close and visibility callbacks and asks it to load data.
 * Unloading detaches those callbacks and unloads the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.BasicTableEntry
{
    /// <summary>
    /// Interaction logic for BasicInfoWindow.xaml
    /// </summary>
    public partial class BasicInfoWindow : MdiChild
    {
        private BasicTableEntryViewModel _viewModel;

        /// <summary>
        /// Type passed to LoadByDataType; the parameterless constructor uses 3.
        /// </summary>
        private readonly int _pType;

        #region constructor

        public BasicInfoWindow()
        {
            this.InitializeComponent();

            this.Init();
            _pType = 3;
        }

        public BasicInfoWindow(int pType)
        {
            _pType = pType;
            this.InitializeComponent();
            this.Init();
        }

        private void Init()
        {
            this.Loaded += OnMdiChildLoaded;
            this.Unloaded += OnMdiChildUnLoaded;
        }
        #endregion

        /// <summary>
        /// MdiChild加载值，将页面初始数据绑定到ViewModel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            _viewModel = new BasicTableEntryViewModel(this.Container);
            this.DataContext = _viewModel;

            _viewModel.CloseHandler -= OnCloseHandler;
            _viewModel.CloseHandler += OnCloseHandler;

            _viewModel.VisibilityHandler -= OnVisibilityHandler;
            _viewModel.VisibilityHandler += OnVisibilityHandler;

            // Loading runs after the subscriptions so that callbacks raised while loading already
            // reach this window.
            _viewModel.LoadByDataType(_pType);
        }

        private void OnVisibilityHandler(bool pIsVisible)
        {
            // The view model may raise this off the UI thread, so Dispatcher.Invoke runs the
            // change on the window's thread. True shows the edit and update columns and hides the
            // read column; false does the reverse.
            Dispatcher.Invoke(new Action(() =>
            {
                if (pIsVisible)
                {
                    this.ColForRead.Visibility = Visibility.Collapsed;
                    ColForEdit.Visibility = Visibility.Visible;
                    ColForUpdate.Visibility = Visibility.Visible;
                }
                else
                {
                    this.ColForRead.Visibility = Visibility.Visible;
                    ColForEdit.Visibility = Visibility.Collapsed;
                    ColForUpdate.Visibility = Visibility.Collapsed;
                }
            }));
        }

        private void OnCloseHandler()
        {
            this.Close();
        }

        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            // If no view model was ever created there is nothing to detach or unload.
            if (_viewModel == null)
            {
                return;
            }
            _viewModel.CloseHandler -= OnCloseHandler;
            _viewModel.VisibilityHandler -= OnVisibilityHandler;

            _viewModel.Unload();
        }
    }
}
