/*
 * An MDI child window for picking several region codes, wrapping a view model that holds the rows,
 * the search fields and the selection. The constructor creates the view model, subscribes to its
 * property-changed and data-loaded notifications, and installs the command that closes the window.
 * Each view-model notification is re-raised with this window as the sender. Callers use LoadData,
 * which sets the default code and clears both search fields at once, then queues the view model's
 * load on the dispatcher.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Year_2017_Rep.View.dqdm {
    /// <summary>
    /// MutiSelectDqdm_2015.xaml 的交互逻辑
    /// </summary>
    public partial class MutiSelectDqdm_2015 : WPF.MDI.MdiChild {
        /// <summary>
        /// Public and assigned in the constructor; BottomCtrlVisible and ResetSelect use it without
        /// a null check.
        /// </summary>
        public MutiSelectDqdmViewModel_2015 viewModel;
        public event Action<object, ObservableCollection<ModelRegionInfo>> SelectedChangedHandler;
        public event Action<object, string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler;
        public event Action<object, ObservableCollection<ModelRegionInfo>> OnOKHandler;
        public event Action<object> OnCancelHandler;

        public bool BottomCtrlVisible
        {
            get { return viewModel.BottomCtrlVisible; }
            set { viewModel.BottomCtrlVisible = value; }
        }

        public MutiSelectDqdm_2015() {
            this.InitializeComponent();
            viewModel = new MutiSelectDqdmViewModel_2015();
            viewModel.PropertyChanged += new PropertyChangedEventHandler(viewModel_PropertyChanged);
            viewModel.OnDataLoadedHandler += new Action<string, int, int, ObservableCollection<ModelRegionInfo>>(viewModel_OnDataLoadedHandler);
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);
            this.DataContext = viewModel;
        }

        /// <summary>
        /// Only "ok" and "cancel" act; any other argument leaves the window open.
        /// </summary>
        private void CommandStringArgHandler(object obj) {
            switch (obj.ToString()) {
                case "ok":
                    // Subscribers receive the selection before Close runs, so the collection is
                    // read while the window is still open.
                    if (OnOKHandler != null) OnOKHandler(this, viewModel.SelectedRegionInfos);
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null) OnCancelHandler(this);
                    this.Close();
                    break;
            }
        }

        void viewModel_OnDataLoadedHandler(string arg1, int arg2, int arg3, ObservableCollection<ModelRegionInfo> arg4) {
            if (OnDataLoadedHandler != null)
                OnDataLoadedHandler(this,arg1,arg2,arg3,arg4);
        }

        public void LoadData(string defaultDQDM, bool isGlobal) {
            SetDefaultInfo(defaultDQDM);
            // Background priority defers Loaded until higher-priority dispatcher work such as
            // layout and rendering is done, so LoadData returns before any data is loaded.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() => { viewModel.Loaded(defaultDQDM, isGlobal); }));
        }

        public void LoadData(string defaultDQDM, string[] toBeSelectedDqdms) {
            SetDefaultInfo(defaultDQDM);
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() => {
                // Set inside the same queued delegate, just before Loaded, so the codes to
                // preselect are in place when loading starts; this overload always passes isGlobal
                // as false.
                viewModel.ToBeSelectedRegionInfo = toBeSelectedDqdms;
                viewModel.Loaded(defaultDQDM, false);
            }));
        }

        public void SetLevelNum(int levelNum) {
            // viewModel is a public field that can be reassigned, so a null value turns this call
            // into a no-op.
            if (viewModel == null) {
                return;
            }
            viewModel.LevelNum = levelNum;
        }

        private void SetDefaultInfo(string strDefaultDQDM) {
            if (viewModel == null) {
                return;
            }
            viewModel.DefaultDQDM = strDefaultDQDM;
            viewModel.SearchedDQDMOrDQMC = string.Empty;
            viewModel.SearchedFirstChar = string.Empty;
        }

        void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            switch (e.PropertyName) {
                // Only SelectedRegion changes are forwarded, and subscribers get the whole
                // SelectedRegionInfos collection rather than the changed item.
                case "SelectedRegion": 
                    if (this.SelectedChangedHandler != null) {
                        this.SelectedChangedHandler(this, viewModel.SelectedRegionInfos);
                    }
                    break;
            }
        }

        public void ResetSelect() {
            viewModel.UnSelectAll();
        }

        #region 事件

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "地区代码";
            bool isInDesignMode = System.ComponentModel.DesignerProperties.GetIsInDesignMode(this);
        }

        #region 全选
        private void chbCheckAll_Click(object sender, RoutedEventArgs e) {
            CheckBox chbCheckAll = sender as CheckBox;
            if (chbCheckAll == null || dataGridDqdm.Items == null)
                return;
           bool? ablCheckAll = chbCheckAll.IsChecked;
           // A null IsChecked, the indeterminate state, is treated like unchecked and clears every
           // selection.
           if (ablCheckAll != null && (bool)ablCheckAll) {
                viewModel.SelectAll();
            } else {
                viewModel.UnSelectAll();
            }         
        }
        #endregion
        #endregion
    }
}
