/*
 * MDI child window that wraps a RegionSelectorViewModel, binds it as DataContext and republishes
 * its events with itself as sender. A host sets the level with SetLevelNum and calls LoadData with
 * a default region code. It can reload later through LoadedRegionInfoListData, which reuses the
 * stored code and flag. The view's "ok" and "cancel" commands raise OnOKHandler or OnCancelHandler
 * and then close the window, while selection changes, double-clicks and finished loads are
 * forwarded through their own events.
 */
using IxvoLia.Configuration.Interface;
using IxvoLia.Model;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.View.dqdm
{
    /// <summary>
    /// Interaction logic for RegionSelectorControl.xaml
    /// </summary>
    public partial class RegionSelectorControl : WPF.MDI.MdiChild, IDQDMSingle
    {
        public RegionSelectorViewModel viewModel;

        /// <summary>
        /// 绑定属性
        /// </summary>
        public bool BottomCtrlVisible
        {
            get { return this.viewModel.BottomCtrlVisible; }
            set { this.viewModel.BottomCtrlVisible = value; }
        }

        /// <summary>
        /// 返回选中的实体
        /// </summary>
        public ModelRegionInfo SelectedRegion
        {
            get
            {
                // Returns null rather than throwing when no view model is set.
                if (this.viewModel == null) return null;
                return this.viewModel.SelectedRegion;
            }
        }

        public RegionSelectorControl()
        {
            this.InitializeComponent();

            this.Width = 900;
            this.Height = 600;

            this.viewModel = new RegionSelectorViewModel();
            this.viewModel.PropertyChanged += this.viewModel_PropertyChanged;
            this.viewModel.OnDataLoadedHandler += viewModel_OnDataLoadedHandler;
            this.viewModel.OnMouseDoubleClickHandler += viewModel_MouseDoubleClickHandler;
            // Commands bound to this property pass a string parameter that CommandStringArgHandler
            // matches against "ok" and "cancel".
            this.viewModel.CommandStringArg = new GalaSoft.MvvmLight.Command.RelayCommand<object>(this.CommandStringArgHandler);
            this.DataContext = this.viewModel;
        }

        private void CommandStringArgHandler(object obj)
        {
            string p = obj.ToString();
            // Any parameter other than "ok" or "cancel" is ignored, and the window stays open.
            switch (p)
            {
                case "ok":
                    {
                        // Subscribers are notified before Close, so they receive the selection
                        // while the window is still open.
                        if (OnOKHandler != null)
                        {
                            OnOKHandler(this, this.viewModel.SelectedRegion);
                        }
                        this.Close();
                    }
                    break;

                case "cancel":
                    {
                        if (OnCancelHandler != null)
                        {
                            OnCancelHandler(this);
                        }
                        this.Close();
                    }
                    break;
            }
        }

        #region 事件方法

        private void viewModel_MouseDoubleClickHandler(object obj)
        {
            // The double-clicked item is passed on as a ModelRegionInfo; an object of any other
            // type arrives as null because of the as cast.
            if (this.OnMouseDoubleClickHandler != null)
            {
                this.OnMouseDoubleClickHandler(this, obj as ModelRegionInfo);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "共建拆分地区代码管理";
        }

        public event Action<object, ModelRegionInfo> OnOKHandler;

        public event Action<object> OnCancelHandler;

        public event Action<object, ModelRegionInfo> OnMouseDoubleClickHandler;
        #endregion

        #region 成员方法
        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadedRegionInfoListData()
        {
            // Queued on the UI thread at Background priority, so this method returns at once and
            // loading runs after pending higher-priority work; it reuses DefaultRegionCode and
            // isGlobal from the last LoadData call.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(() =>
            {
                this.viewModel.LoadData(this.DefaultRegionCode, this.isGlobal);
            }));
        }

        public void SetLevelNum(int levelNum)
        {
            // LevelNum is passed to both the region query and the count in
            // RegionSelectorViewModel, so set it before loading for it to take effect.
            if (this.viewModel == null) return;
            this.viewModel.LevelNum = levelNum;
        }

        /// <summary>
        /// 重置选择项
        /// </summary>
        public void ResetSelect()
        {
            this.viewModel.SelectedRegion = null;
        }

        /// <summary>
        /// 输出EXCEL
        /// </summary>
        public void OutputExcel()
        {
            if (this.viewModel == null) return;
            this.viewModel.ExportExcel();
        }

        /// <summary>
        /// 输出DBF
        /// </summary>
        public void OutputDBF()
        {
            if (this.viewModel == null) return;
            this.viewModel.ExportDBF();
        }

        private void viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only SelectedRegion changes are forwarded; other property notifications are ignored.
            switch (e.PropertyName)
            {
                case "SelectedRegion":
                    {
                        if (this.OnSelectedChangedHandler != null)
                        {
                            this.OnSelectedChangedHandler(this, this.viewModel.SelectedRegion);
                        }
                    }
                    break;
            }
        }

        public event Action<object, ModelRegionInfo> OnSelectedChangedHandler;

        void viewModel_OnDataLoadedHandler(string arg1, int arg2, int arg3, ObservableCollection<ModelRegionInfo> arg4)
        {
            if (this.OnDataLoadedHandler != null)
            {
                // Load results are passed on unchanged, with this control added as the first
                // argument.
                this.OnDataLoadedHandler(this, arg1, arg2, arg3, arg4);
            }
        }

        public event Action<object, string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler;

        #endregion
        public string DefaultRegionCode;
        private bool isGlobal;
        /// <summary>
        /// Calls the view model's LoadData directly rather than through the dispatcher, after
        /// storing the code and flag for later reloads and setting the same code as the query
        /// prefix SchoolDqdmHeadTwo.
        /// </summary>
        public void LoadData(string defaultDQDM, bool isGlobal)
        {
            this.DefaultRegionCode = defaultDQDM;
            this.isGlobal = isGlobal;
            // SetDefaultInfo empties both search fields, so this load takes the unfiltered query
            // for the code.
            this.SetDefaultInfo(this.DefaultRegionCode);
            this.viewModel.SchoolDqdmHeadTwo = defaultDQDM;
            this.viewModel.LoadData(this.DefaultRegionCode, this.isGlobal);
        }
        private void SetDefaultInfo(string strDefaultDQDM)
        {
            this.DefaultRegionCode = strDefaultDQDM;
            // DefaultRegionCode is stored even when there is no view model to update.
            if (this.viewModel == null) return;

            this.viewModel.DefaultDQDM = this.DefaultRegionCode;
            this.viewModel.SearchedDQDMOrDQMC = string.Empty;
            this.viewModel.SearchedFirstChar = string.Empty;
        }


    }
}
