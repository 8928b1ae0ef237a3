/*
 * Hosts BatchNullsViewModel_2015 in an MDI child window and relays its result outward. On Loaded
 * it creates a fresh view model, makes it the DataContext and subscribes to its two events. OK
 * forwards the entered text through the window's own OkHandler and then closes the window, while
 * cancel only closes it. On Unloaded it unsubscribes and calls the view model's Unload.
 */
using System;
using System.Windows;
using WPF.MDI;
using IxvoLia.Configuration;
using IxvoLia.DataAccess.Jblrzt;
using IxvoLia.Model;

namespace IxvoLia.View.SchoolNoData
{
    public partial class BatchNullsWindowDialog_2015 : MdiChild
    {
        #region 属性
        private BatchNullsViewModel_2015 _viewModel;
        #endregion

        #region 方法
        /// <summary>
        /// Raised with the entered text just before the window closes on OK; it is not raised on
        /// cancel.
        /// </summary>
        public event Action<String> OkHandler = null;
        #endregion

        #region 构造
        public BatchNullsWindowDialog_2015()
        {
            InitializeComponent();
            Init();
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            Loaded += OnMdiChildLoaded;
            Unloaded += OnMdiChildUnLoaded;
        }

        /// <summary>
        /// 打开窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // A new view model is built on every Loaded, so text entered before an unload and
            // reload is not kept.
            _viewModel = new BatchNullsViewModel_2015();
            DataContext = _viewModel;
            _viewModel.OkHandler -= OnOkHandler;
            _viewModel.OkHandler += OnOkHandler;
            _viewModel.CloseHandler -= OnCloseHandler;
            _viewModel.CloseHandler += OnCloseHandler;
        }

        private void OnOkHandler(String pNullDesc)
        {
            if(OkHandler != null )
            {
                OkHandler(pNullDesc);
            }
            // Close runs after the outer handler, so subscribers get the text while the window is
            // still open.
            Close();
        }
        private void OnCloseHandler()
        {
            Close();
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            // Guards the case where Unloaded arrives before any Loaded, when _viewModel is still
            // null.
            if (_viewModel == null)
                return;
            _viewModel.OkHandler -= OnOkHandler;
            _viewModel.CloseHandler -= OnCloseHandler;
            _viewModel.Unload();
        }
                #endregion
    }
}
