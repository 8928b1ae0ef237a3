/*
 * Shows a list of region codes by wrapping a DqdmViewModel_2015, and re-raises the view model's
 * notifications through the IDQDMSingle events with this window as the sender. The constructor
 * creates the view model, subscribes to its property-change, data-loaded and double-click
 * notifications, and installs a RelayCommand that handles the "ok" and "cancel" strings. Callers
 * either set defaultDQDM and call LoadedRegionInfoListData, which queues the load, or call
 * LoadData, which resets the search state and loads immediately.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using IxvoLia.Model;             
using IxvoLia.Configuration.Interface;
using IxvoLia.Configuration;
using WPF.MDI;
namespace Beldevo.Year_2017_Rep.View.dqdm
{
    /// <summary>
    /// 代码详细查询—地区代码查询
    /// </summary>
    public partial class dqdm_2015 : WPF.MDI.MdiChild ,IDQDMSingle
    {
        #region 事件
        /// <summary>
        /// Raised only when the view model reports a change to SelectedRegion.
        /// </summary>
        public event Action<object, ModelRegionInfo> OnSelectedChangedHandler;
        /// <summary>
        /// Carries the view model's four values unchanged, with this window added in front as the
        /// sender.
        /// </summary>
        public event Action<object, string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler;
        public event Action<object, ModelRegionInfo> OnOKHandler;
        public event Action<object> OnCancelHandler;
        public event Action<object, ModelRegionInfo> OnMouseDoubleClickHandler;
        #endregion 事件

        #region 属性
        public bool BottomCtrlVisible
        {
            get
            {
                return viewModel.BottomCtrlVisible;
            }
            set
            {
                viewModel.BottomCtrlVisible = value;
            }
        }
        
        /// <summary>
        /// Returns null when the viewModel field has been set to null.
        /// </summary>
        public ModelRegionInfo SelectedRegion
        {
            get
            {
                if (viewModel == null)
                {
                    return null;
                }
                return viewModel.SelectedRegion;
            }
        }
        #endregion 属性
        #region 字段
        public DqdmViewModel_2015  viewModel;
        public string defaultDQDM;          // 缺省地区代码
        /// <summary>
        /// Only LoadData changes this, so LoadedRegionInfoListData passes false unless LoadData ran
        /// earlier.
        /// </summary>
        private bool isGlobal = false;      // 代码查询是否全局
        /// <summary>
        /// Written only through ShowMaximizedWindow and read once, in the Loaded handler.
        /// </summary>
        private bool _showMaximizedWindow;
        #endregion 字段

        #region 构造函数
        public dqdm_2015()
        {
            InitializeComponent();
           
            viewModel = new DqdmViewModel_2015();
            viewModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(viewModel_PropertyChanged);
            viewModel.OnDataLoadedHandler += new Action<string, int, int, ObservableCollection<ModelRegionInfo>>(viewModel_OnDataLoadedHandler);
            viewModel.OnMouseDoubleClickHandler += new Action<object>(viewModel_MouseDoubleClickHandler);
            // The view sends a string argument here; CommandStringArgHandler acts on "ok" and
            // "cancel".
            viewModel.CommandStringArg = new GalaSoft.MvvmLight.Command.RelayCommand<object>(CommandStringArgHandler);
            this.DataContext = viewModel;
        }

        public bool ShowMaximizedWindow
        {
            set
            {
                _showMaximizedWindow = value;
            }
        }
        #endregion 构造函数

        #region 私有方法
        private void CommandStringArgHandler(object obj)
        {
            // "ok" passes the current selection, which may be null, to OnOKHandler; "cancel"
            // raises OnCancelHandler. Both then close the window whether or not anyone subscribed,
            // and any other value is ignored.
            switch (obj.ToString())
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        this.OnOKHandler(this, viewModel.SelectedRegion);
                    }
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                    {
                        this.OnCancelHandler(this);
                    }
                    this.Close();
                    break;
                default:
                    break;
            }
        }

        private void viewModel_MouseDoubleClickHandler(object obj)
        {
            if (OnMouseDoubleClickHandler != null)
            {
                // The "as" cast yields null for anything that is not a ModelRegionInfo, so
                // subscribers can receive null.
                this.OnMouseDoubleClickHandler(this, obj as ModelRegionInfo);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
           
            this.Title = "地区代码管理";

            // The window is maximized only at run time, not in the designer, and only if
            // ShowMaximizedWindow was set true before it loaded.
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this) && this._showMaximizedWindow)
            {
                this.WindowState = System.Windows.WindowState.Maximized;
            }
        }
        public void LoadedRegionInfoListData()
        {         
            // The lambda reads defaultDQDM and isGlobal when it runs, not when it is queued, so
            // values set after this call but before the dispatcher runs it still apply.
            Action loadData = () =>
            {
                viewModel.LoadData(defaultDQDM, this.isGlobal);
            };
                  
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, loadData);
        }

        public void SetLevelNum(int levelNum)
        {
            if (viewModel == null)
            {
                return;
            }
            // The level number is ignored when there is no view model.
            viewModel.LevelNum = levelNum;
        }

        public void ResetSelect()
        {
            // If the view model reports this change, viewModel_PropertyChanged raises
            // OnSelectedChangedHandler with null.
            viewModel.SelectedRegion = null;
        }

        public void OutputExcel()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.ExportExcel();
        }

        public void OutputDBF()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.ExportDBF();
        }
        #endregion 私有方法

        #region 事件处理
        private void viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names other than SelectedRegion are not forwarded.
            switch (e.PropertyName)
            {
                case "SelectedRegion":
                    if (OnSelectedChangedHandler != null)
                    {
                        this.OnSelectedChangedHandler(this, viewModel.SelectedRegion);
                    }
                    break;
                default:
                    break;
            }
        }

        private void viewModel_OnDataLoadedHandler(string arg1, int arg2, int arg3, ObservableCollection<ModelRegionInfo> arg4)
        {
            if (this.OnDataLoadedHandler != null)
            {
                this.OnDataLoadedHandler(this, arg1, arg2, arg3, arg4);
            }
        }
        #endregion 事件处理

        public void LoadData(string defaultDQDM, bool isGlobal)
        {
            // Unlike LoadedRegionInfoListData, this stores both arguments, resets the defaults and
            // loads synchronously on the calling thread.
            this.defaultDQDM = defaultDQDM;
            this.isGlobal = isGlobal;
            SetDefaultInfo(this.defaultDQDM);
            viewModel.LoadData(this.defaultDQDM, this.isGlobal);              
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        private void SetDefaultInfo( string strDefaultDQDM)
        {
            // The field is updated even when there is no view model; only the view model settings
            // are skipped.
            defaultDQDM=strDefaultDQDM;
            if (viewModel == null)
            {
                return;
            }
            viewModel.DefaultDQDM = defaultDQDM;
            // Clears both search inputs, so the new load starts with empty search text and an
            // empty first-character filter.
            viewModel.SearchedDQDMOrDQMC = string.Empty;
            viewModel.SearchedFirstChar = string.Empty;
            
        }

    }
    
}
