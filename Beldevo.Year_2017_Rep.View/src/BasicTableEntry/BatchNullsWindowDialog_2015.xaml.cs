/*
 * Hosts a view model inside an MDI child window and passes on its confirm and close requests. On
 * Loaded it creates and wires a new view model. A confirm sends the string to OkHandler
 * subscribers and then closes the window. Unloaded detaches both handlers and calls Unload on the
 * view model.
 */
using System;
using System.Windows;
namespace Beldevo.Year_2017_Rep.View.BasicTableEntry
{

    /// <summary>
    /// BatchNullsWindowDialog.xaml 的交互逻辑
    /// </summary>
    public partial class BatchNullsWindowDialog_2015 : WPF.MDI.MdiChild
    {
        private BatchNullsViewModel_2015 _viewModel;

        /// <summary>
        /// 确定事件
        /// </summary>
        public event Action<string> OkHandler;

        public BatchNullsWindowDialog_2015()
        {
            this.InitializeComponent();

            this.Init();
        }

        private void Init()
        {
            this.Loaded += this.OnMdiChildLoaded;
            this.Unloaded += this.OnMdiChildUnLoaded;
        }

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // A fresh view model is built on every Loaded, so nothing from an earlier load carries
            // over into the new DataContext.
            this._viewModel = new BatchNullsViewModel_2015();
            this.DataContext = this._viewModel;

            // Removing before adding ensures at most one subscription per event on this view
            // model.
            this._viewModel.OkHandler -= this.OnOkHandler;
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
            // Subscribers run before Close, so they get the value while the dialog still exists.
            this.Close();
        }

        private void OnCloseHandler()
        {
            this.Close();
        }

        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            // Unloaded can arrive without a prior Loaded, and then there is nothing to detach or
            // unload.
            if (null == this._viewModel)
            {
                return;
            }

            this._viewModel.OkHandler -= this.OnOkHandler;
            this._viewModel.CloseHandler -= this.OnCloseHandler;

            this._viewModel.Unload();
        }
    }
}
