/*
 * Hosts a region-code picker as an MDI child window and passes the view model's activity out to
 * its owner. The constructor builds the view model and hooks its property-change, data-loaded and
 * double-click notifications. It also supplies the string command whose "ok" and "cancel"
 * arguments close the window. Callers drive the window through LoadData, which records the default
 * code and scope, clears the search fields and starts loading; LoadedRegionInfoListData later
 * reloads with the same stored values. Each forwarded notification adds this window as the sender.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using IxvoLia.BusinessRelatedControl;
using IxvoLia.Model;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.Configuration.Interface;
using GalaSoft.MvvmLight.Command;
using Beldevo.Year_2017_Rep.Common;

namespace Beldevo.Year_2017_Rep.View.dqdm
{
    /// <summary>
    /// dqdmGongJianChaiFen_2015.xaml 的交互逻辑
    /// </summary>
    public partial class dqdmGongJianChaiFen_2015 : WPF.MDI.MdiChild, IDQDMSingle
    {
        #region Event
        /// <summary>
        /// 当在类表格中选择了一个地区时触发(在初始加载时也会被触发)
        /// </summary>
        public event Action<object, ModelRegionInfo> OnSelectedChangedHandler;
        /// <summary>
        /// Raised with this window as sender, followed unchanged by the four values the view model
        /// reports when loading finishes.
        /// </summary>
        public event Action<object, string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler;
        public bool BottomCtrlVisible
        {
            get { return viewModel.BottomCtrlVisible; }
            set
            {
                viewModel.BottomCtrlVisible = value;
            }
        }
        
        public ModelRegionInfo SelectedRegion
        {
            get
            {
                if (viewModel == null)
                    return null;
                return viewModel.SelectedRegion;
            }
        }

        #endregion Event

        #region Field
        public DqdmGongJianChaiFenViewModel_2015 viewModel;
        public string defaultDQDM;
        private bool isGlobal;
        #endregion Field
         #region 构造

        /// 修改记录：修改初始化方式适配进程分离模式
        public dqdmGongJianChaiFen_2015()
        {
            InitializeComponent();
            // Set after InitializeComponent, so these sizes override any set in the markup.
            this.Width = 900;
            this.Height = 600;
            viewModel = new DqdmGongJianChaiFenViewModel_2015();
            viewModel.PropertyChanged += new PropertyChangedEventHandler(viewModel_PropertyChanged);
            viewModel.OnDataLoadedHandler += new Action<string, int, int, ObservableCollection<ModelRegionInfo>>(viewModel_OnDataLoadedHandler);
            viewModel.OnMouseDoubleClickHandler += new Action<object>(viewModel_MouseDoubleClickHandler);
            // Assigned here because the handler needs this window to raise its events and to close
            // it.
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);
            this.DataContext = viewModel;
        }
        #endregion 构造

        #region 命令处理

        private void CommandStringArgHandler(object obj)
        {
            // Only "ok" and "cancel" act, and other arguments are ignored. Each raises its event
            // before Close, so the listener sees the selection while the window is still open.
            switch (obj.ToString())
            {
                case "ok":

                    if (OnOKHandler != null)
                        OnOKHandler(this, viewModel.SelectedRegion);
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                        OnCancelHandler(this);
                    this.Close();
                    break;
                default:
                    break;
            }
        }
        #endregion 命令

         #region 事件处理

        private void viewModel_MouseDoubleClickHandler(object obj)
        {
            if (OnMouseDoubleClickHandler != null)
                OnMouseDoubleClickHandler(this, obj as ModelRegionInfo);
        }
        #endregion 事件处理
       #region UI Event

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "共建拆分地区代码管理";
            bool isInDesignMode = DesignerProperties.GetIsInDesignMode(this);
        }

        /// 方法: LoadedRegionInfoListData
        /// 时间: 2011年8月12日
        /// 描述: 加载数据，为viewModel提供加载数据方法接口
        public void LoadedRegionInfoListData()
        {
            //加载Model数据
            //模型加载数据
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                 new System.Threading.ThreadStart(() =>
                 {
                     // Uses the values stored by the last LoadData call; before any LoadData call
                     // they are null and false. Background priority lets pending input and
                     // rendering run first.
                     viewModel.LoadData(defaultDQDM, isGlobal);
                 }
                 ));
        }

        /// <summary>
        /// 设置单位库行政级别编辑，1.省级2.市级3.县级
        /// </summary>
        /// <param name="levelNum"></param>
        public void SetLevelNum(int levelNum)
        {
            if (viewModel == null)
                return;
            viewModel.LevelNum = levelNum;
        }

        /// <summary>
        /// 对外接口，取消选中
        /// </summary>
        public void ResetSelect()
        {
            // Goes through the view model's SelectedRegion, the property viewModel_PropertyChanged
            // watches, so a change notification raised for it reaches OnSelectedChangedHandler
            // with null.
            viewModel.SelectedRegion = null;
        }

        /// <summary>
        /// 对外接口，导出数据到Excel
        /// </summary>
        public void OutputExcel()
        {
            // Export happens entirely in the view model; this window only checks that one exists.
            if (viewModel == null)
                return;
            viewModel.ExportExcel();
        }

        /// <summary>
        /// 对外接口，导出数据到DBF
        /// </summary>
        public void OutputDBF()
        {
            if (viewModel == null)
                return;
            viewModel.ExportDBF();
        }
        #endregion UI Event

        #region ViewModel

        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only SelectedRegion is forwarded; other property changes stay inside the window.
            switch (e.PropertyName)
            {
                case "SelectedRegion":

                    if (OnSelectedChangedHandler != null)
                    {
                        OnSelectedChangedHandler(this, viewModel.SelectedRegion);
                    }

                    break;
                default:
                    break;
            }
        }

        private void viewModel_OnDataLoadedHandler(string arg1, int arg2, int arg3, ObservableCollection<ModelRegionInfo> arg4)
        {

            if (OnDataLoadedHandler != null)
                OnDataLoadedHandler(this, arg1, arg2, arg3, arg4);
        }

        #endregion ViewModel	

        #region 外部调用
        /// <summary>
        /// 加载数据时被调用。
        /// 当加载数据时，先调用SetDeaultInfo，则搜索框中立即得到更新，且取消了搜索框中的原有查询结果。
        /// </summary>
        /// <param name="defaultDQDM"></param>
        public void LoadData(string defaultDQDM, bool isGlobal)
        {
            // Stored first so that LoadedRegionInfoListData can repeat the same load later.
            this.defaultDQDM = defaultDQDM;
            this.isGlobal = isGlobal;
            // SetDefaultInfo also writes defaultDQDM again and clears both search fields, so
            // results from an earlier search are dropped before the new load starts.
            SetDefaultInfo(this.defaultDQDM);
            // The same code also goes to SchoolDqdmHeadTwo; the view model alone decides how it is
            // used.
            viewModel.SchoolDqdmHeadTwo = defaultDQDM;
            viewModel.LoadData(this.defaultDQDM, this.isGlobal);
        }
        /// <summary>
        /// 设置默认地区的代码和名称，当初始加载或搜索地区时调用该方法。
        /// 会同时清除搜索时的搜索条件
        /// </summary> 
        /// <param name="strDefaultDQDM"></param>
        private void SetDefaultInfo(string strDefaultDQDM)
        {
            this.defaultDQDM = strDefaultDQDM;


            // The field is updated even without a view model; only the view-model side is skipped.
            if (viewModel == null)
                return;
            viewModel.DefaultDQDM = defaultDQDM;
            viewModel.SearchedDQDMOrDQMC = string.Empty;
            viewModel.SearchedFirstChar = string.Empty;
        }
        #endregion 外部调用
         #region IDQDMSingle 成员
        /// <summary>
        /// 当点击确定时触发
        /// </summary> 
        public event Action<object, ModelRegionInfo> OnOKHandler;
        /// <summary>
        /// 当点击取消时触发
        /// </summary>
        public event Action<object> OnCancelHandler;
        /// <summary>
        /// 当在列表中双击左键时触发. 
        /// </summary>
        public event Action<object, ModelRegionInfo> OnMouseDoubleClickHandler;
        #endregion


    }
}
