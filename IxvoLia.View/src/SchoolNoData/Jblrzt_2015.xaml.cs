/*
 * Shows the view model's data as an MDI child window whose column visibility and closing are
 * driven by the view model. On every Loaded event, a new view model is created and loaded with the
 * constructor's data type. On Unloaded, that view model's handlers are detached and it is told to
 * unload.
 */
using System;
using System.Windows.Controls;
using WPF.MDI;

namespace IxvoLia.View.SchoolNoData
{
    /// <summary>
    /// Jblrzt.xaml 的交互逻辑
    /// </summary>
    public partial class Jblrzt_2015 : MdiChild
    {
        #region 字段
        private JblrztViewModel_2015 _viewModel;
        /// <summary>
        /// The data type passed to LoadByDataType; it is 0 when the parameterless constructor is
        /// used.
        /// </summary>
        private readonly int _pType;
        #endregion

        #region 构造
        public Jblrzt_2015()
        {
            InitializeComponent();
            Init();
        }
        public Jblrzt_2015(int pType)
        {
            this._pType = pType;
            InitializeComponent();
            Init();
        }
        private void Init()
        {
            this.Loaded += OnMdiChildLoaded;
            this.Unloaded += OnMdiChildUnLoaded;
        }
        /// <summary>
        /// 控件Load事件，一切加载的方法在此处编写
        /// </summary>
        private void OnMdiChildLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Each Loaded builds a fresh view model for the hosting MDI container, replacing the
            // previous one.
            this._viewModel = new JblrztViewModel_2015(this.Container);
            this.DataContext = this._viewModel;
            //设置关闭窗口处理
            this._viewModel.CloseHandler -= OnCloseHandler;
            // Removing before adding keeps a single subscription even if the same view model were
            // wired twice.
            this._viewModel.CloseHandler += OnCloseHandler;
            //设置可视性切换的处理
            this._viewModel.VisibilityHandler -= OnVisibilityHandler;
            this._viewModel.VisibilityHandler += OnVisibilityHandler;
            //加载
            this._viewModel.LoadByDataType(_pType);
        }

        /// <summary>
        /// 控件切换可视性，目前用于指标体系标准线的关联变化
        /// </summary>
        /// <param name="pIsVisible">true,标准模式所有由标准时可见，false，常规模式时可见</param>
        private void OnVisibilityHandler(bool pIsVisible)
        {
            // Dispatcher.Invoke runs the column changes on the control's UI thread, whichever
            // thread raises the event, and blocks until they finish.
            this.Dispatcher.Invoke(new Action(() =>
                {
                    if (pIsVisible)
                    {
                        this.ColForRead.Visibility = System.Windows.Visibility.Hidden;
                        this.ColForEdit.Visibility = System.Windows.Visibility.Visible;
                        this.ColForUpdate.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        this.ColForRead.Visibility = System.Windows.Visibility.Visible;
                        this.ColForEdit.Visibility = System.Windows.Visibility.Hidden;
                        this.ColForUpdate.Visibility = System.Windows.Visibility.Hidden;
                    }
                }));
        }
        /// <summary>
        /// 关闭窗口处理
        /// </summary>
        private void OnCloseHandler()
        {
            this.Close();
        }
        /// <summary>
        /// 控件卸载事件并执行卸载
        /// </summary>
        private void OnMdiChildUnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this._viewModel == null)
            {
                return;
            }

            // The view model stays referenced after unloading, so a later Loaded replaces it with
            // a new one.
            this._viewModel.CloseHandler -= OnCloseHandler;
            this._viewModel.VisibilityHandler -= OnVisibilityHandler;
            this._viewModel.Unload();
        }
        #endregion
    }
}
