/*
 * A WPF MDI child window lets the user pick a region record through a RegionCodeViewModel and
 * re-raises that view model's callbacks as its own events, with the window as sender. The
 * constructor builds the view model, subscribes to its property-change, data-loaded and
 * double-click callbacks, installs the ok/cancel command and makes it the DataContext. A host
 * calls LoadData to store the region code and global flag, reset the search filters and query.
 * LoadedRegionInfoListData later reloads with those stored values. Export and level calls pass
 * straight through to the view model.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using Beldevo.Configuration.Interface;
using Beldevo.Model._2015;
using WPF.MDI;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Module2015.Region
{
    /// <summary>
    /// RegionSelectDialog.xaml 的交互逻辑
    /// </summary>
    public partial class RegionSelectDialog : MdiChild, IDQDMSingle
    {
        #region 自定义事件

        /// <summary>
        /// Raised for every SelectedRegion change notification from the view model, so it can carry
        /// null.
        /// </summary>
        public event Action<object, ModelRegionInfo> OnSelectedChangedHandler;
        /// <summary>
        /// Carries the view model's loaded data unchanged, with this window added as the first
        /// argument.
        /// </summary>
        public event Action<object, string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler;      

        #endregion

        #region ViewModel

        /// <summary>
        /// Created in the constructor; because the field is public, the null checks below only
        /// matter if a caller replaces it.
        /// </summary>
        public RegionCodeViewModel viewModel;

        //地区底部按钮是否显示
        public bool BottomCtrlVisible
        {
            get { return viewModel.BottomCtrlVisible; }
            set { viewModel.BottomCtrlVisible = value; }
        }

        public ModelRegionInfo SelectedRegion
        {
            get
            {
                if (viewModel == null)
                {
                    return null;
                }
                else
                {
                    return viewModel.SelectedRegion;
                }
            }
        }
        #endregion

        #region ParentViewModel 

        /// <summary>
        /// Remembered so LoadedRegionInfoListData can reload with the same code and scope that
        /// LoadData last received.
        /// </summary>
        public string defaultDQDM;
        private Boolean isGlobal;

        #endregion

        #region Constructor

        public RegionSelectDialog()
        {
            InitializeComponent();           

            viewModel = new RegionCodeViewModel();
            viewModel.PropertyChanged += viewModel_PropertyChanged;
            viewModel.OnDataLoadedHandler += viewModel_OnDataLoadedHandler;
            viewModel.OnMouseDoubleClickHandler += viewModel_MouseDoubleClickHandler;
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);
            this.DataContext = viewModel;

        }

        /// <summary>
        /// The command parameter comes in as an object and is compared as text. "ok" passes the
        /// current selection, which may be null, before closing. Any other value does nothing and
        /// leaves the window open.
        /// </summary>
        private void CommandStringArgHandler(object obj)
        {
            switch (obj.ToString())
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        OnOKHandler(this, this.viewModel.SelectedRegion);
                    }
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                    {
                        OnCancelHandler(this);
                    }
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// The argument is cast with as, so anything that is not a ModelRegionInfo reaches
        /// listeners as null.
        /// </summary>
        private void viewModel_MouseDoubleClickHandler(object obj)
        {
            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler(this, obj as ModelRegionInfo);
            }
        }

        /// <summary>
        /// 窗体加载时
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "地区代码管理";
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
        }     

        #endregion

        #region 载入数据

        public void LoadedRegionInfoListData()
        {
            // Queued at Background priority, so it runs after the dispatcher's higher-priority
            // work. Unlike LoadData, it keeps the current search text and default code in the view
            // model.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate()
            {
                this.viewModel.LoadData(defaultDQDM, isGlobal);

            }));

        }

        /// <summary>
        /// 设置框的可用层级
        /// </summary>
        /// <param name="levelNum"></param>
        public void SetLevelNum(int levelNum)
        {
            if (this.viewModel == null)
            {
                return;
            }
            // The value is stored on the view model unchecked; its meaning as a level limit lives
            // there.
            this.viewModel.LevelNum = levelNum;
        }


        /// <summary>
        /// 重置：选定的地区信息为空
        /// </summary>
        public void ResetSelect()
        {
            // Listeners to OnSelectedChangedHandler see this clearing only if the view model
            // raises PropertyChanged for it.
            this.viewModel.SelectedRegion = null;
        }

        /// <summary>
        /// 导出文件
        /// </summary>
        public void OutputExcel()
        {
            {
                if (this.viewModel == null)
                {
                    return;
                }
                this.viewModel.ExportExcel();
            }
        }

        /// <summary>
        /// 导出文件
        /// </summary>
        public void OutputDBF()
        {
            {
                if (this.viewModel == null)
                {
                    return;
                }
                this.viewModel.ExportDBF();
            }
        }


        #endregion

        #region viewModel 事件监听

        void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Matched by literal name, so renaming the view model property would silently stop
                // the forwarded event.
                case "SelectedRegion":
                    if (OnSelectedChangedHandler != null)
                    {
                        OnSelectedChangedHandler(this, this.viewModel.SelectedRegion);
                    }
                    break;
                default:
                    break;
            }
        }

        void viewModel_OnDataLoadedHandler(string arg1, int arg2, int arg3, ObservableCollection<ModelRegionInfo> arg4)
        {
            if (OnDataLoadedHandler != null)
            {
                OnDataLoadedHandler(this, arg1, arg2, arg3, arg4);
            }
        }

        /// <summary>
        /// Order matters: the stored values and defaults are set first, then the query runs at once
        /// on the calling thread.
        /// </summary>
        public void LoadData(string defaultDQDM, Boolean isGlobal)
        {
            this.defaultDQDM = defaultDQDM;
            this.isGlobal = isGlobal;
            SetDefaultInfo(this.defaultDQDM);
            viewModel.LoadData(this.defaultDQDM, this.isGlobal);
        }

        /// <summary>
        /// 设置默认信息
        /// </summary>
        /// <param name="strDefaultDQDM">当前地区代码</param>
        void SetDefaultInfo(string strDefaultDQDM)
        {
            this.defaultDQDM = strDefaultDQDM;
            if (this.viewModel == null)
            {
                return;
            }
            this.viewModel.DefaultDQDM = this.defaultDQDM;
            // Both search filters are cleared so a fresh load is not narrowed by an earlier
            // search.
            this.viewModel.SearchedDQDMOrDQMC = string.Empty;
            this.viewModel.SearchedFirstChar = string.Empty;
        }

        #endregion

        #region IDQDMSingle 成员
        /// <summary>
        /// Raised only by the "ok" command, which closes the window right after.
        /// </summary>
        public event Action<object, ModelRegionInfo> OnOKHandler;

        public event Action<object> OnCancelHandler;

        public event Action<object, ModelRegionInfo> OnMouseDoubleClickHandler;
        #endregion

    }
}
