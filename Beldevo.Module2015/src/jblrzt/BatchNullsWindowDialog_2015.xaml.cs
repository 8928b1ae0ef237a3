/*
 * Hosts an MDI child dialog that creates its BatchNullsViewModel_2015 when loaded and uses it as
 * the DataContext. When the view model confirms, the given description is passed to this window's
 * OkHandler subscribers and the window closes. The view model's close request also closes the
 * window. When the window unloads, it detaches both handlers and calls the view model's Unload.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace Beldevo.Module2015.jblrzt
{
    /// <summary>
    /// Interaction logic for BatchNullsWindowDialog_2015.xaml
    /// </summary>
    public partial class BatchNullsWindowDialog_2015 : MdiChild
    {
        public BatchNullsWindowDialog_2015()
        {
            InitializeComponent();
            this.Init();
        }

        // 事件
        public event Action<string> OkHandler;

        #region viewmodel

        private BatchNullsViewModel_2015 _viewModel;

        #endregion

        #region 页面操作

        private void Init()
        {
            this.Loaded += this.OnMdiChildLoaded;
            this.Unloaded += this.OnMdiChildUnLoaded;
        }

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // A fresh view model is made on every Loaded event, so any state from an earlier load
            // is not kept.
            this._viewModel = new BatchNullsViewModel_2015();
            this.DataContext = this._viewModel;
            this._viewModel.OkHandler -= this.OnOkHandler;  // 事件先注销掉，再进行挂接，防止重复点击出现异常
            this._viewModel.OkHandler += this.OnOkHandler;
            this._viewModel.CloseHandler -= this.OnCloseHandler;
            this._viewModel.CloseHandler += this.OnCloseHandler;
        }

        private void OnOkHandler(string pNullDesc)
        {
            if (this.OkHandler != null)
            {
                this.OkHandler(pNullDesc);
            }

            // The window closes only after subscribers have handled the description.
            this.Close();
        }

        private void OnCloseHandler()
        {
            this.Close();
        }

        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            // If Unloaded fires before Loaded, there is no view model to detach.
            if (this._viewModel == null)
            {
                return;
            }

            this._viewModel.OkHandler -= this.OnOkHandler;
            this._viewModel.CloseHandler -= this.OnCloseHandler;
            // Unload is called only after both handlers are detached, so this window gets no
            // further callbacks from the view model.
            this._viewModel.Unload();
        }

        #endregion
    }
}
