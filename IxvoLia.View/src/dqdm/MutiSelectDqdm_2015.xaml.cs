/*
 * Hosts the multi-select region view model in an MDI child window and passes its results outward.
 * The constructor builds the view model and forwards its data-loaded event with this window as
 * sender. It also installs the handler for the "ok" and "cancel" command arguments, which raise
 * OnOKHandler with the ticked regions or raise OnCancelHandler, and then close the window. Callers
 * set LevelNum and BottomCtrlVisible, then call LoadData, which resets the filters at once and
 * defers the load to the dispatcher.
 */
using IxvoLia.Model;
using GrapeCity.Windows.SpreadSheet;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace IxvoLia.View.dqdm
{
    /// <summary>
    /// MutiSelectDqdm_2015.xaml 的交互逻辑
    /// </summary>
    public partial class MutiSelectDqdm_2015 : MdiChild
    {
        /// <summary>
        /// Created in the constructor and used as the DataContext; the public members below read
        /// and write it directly.
        /// </summary>
        public MutiSelectDqdmViewModel_2015 viewModel = null;

        public event Action<object, ObservableCollection<ModelRegionInfo>> SelectedChangedHandler;

        public event Action<object, string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler;

        public event Action<object, ObservableCollection<ModelRegionInfo>> OnOKHandler;

        public event Action<object> OnCancelHandler;

        public bool BottomCtrlVisible
        {
            get { return viewModel.BottomCtrlVisible; }
            set { viewModel.BottomCtrlVisible = value; }
        }
        public MutiSelectDqdm_2015()
        {
            InitializeComponent();
            viewModel = new MutiSelectDqdmViewModel_2015();
            viewModel.PropertyChanged += new PropertyChangedEventHandler(viewModel_PropertyChanged);
            viewModel.OnDataLoadedHandler += new Action<string, int, int, ObservableCollection<ModelRegionInfo>>(viewModel_OnDataLoadedHandler);
            // The view model leaves CommandStringArg unset, so it is assigned here, where the
            // window can close itself.
            viewModel.CommandStringArg = new GalaSoft.MvvmLight.Command.RelayCommand<object>(CommandStringArgHandler);
            DataContext = viewModel;
        }

        private void CommandStringArgHandler(object obj)
        {
            switch (obj.ToString())
            {
                case "ok":
                    // The ticked regions are passed before Close, so handlers see the selection
                    // while the window is still open.
                    if (OnOKHandler != null)
                    {
                        OnOKHandler(this, viewModel.SelectedRegionInfos);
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

                default:
                    break;
            }
        }





        private void viewModel_OnDataLoadedHandler(string arg1, int arg2, int arg3, ObservableCollection<ModelRegionInfo> arg4)
        {
            if (OnDataLoadedHandler != null)
            {
                OnDataLoadedHandler(this, arg1, arg2, arg3, arg4);
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="defaultDQDM"></param>
        /// <param name="isGlobal">公共地区</param>
        public void LoadData(string defaultDQDM, bool isGlobal)
        {
            SetDefaultInfo(defaultDQDM);
            // SetDefaultInfo runs immediately, while the count and the first page load are queued
            // at Background priority on the window's dispatcher.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate
            {
                viewModel.Loaded(defaultDQDM, isGlobal);
            }));
        }

        /// <summary>
        /// Opens with the given codes pre-ticked; the public-region flag is always false in this
        /// overload.
        /// </summary>
        public void LoadData(string defaultDQDM, string[] toBeSelectedDqdms)
        {
            SetDefaultInfo(defaultDQDM);
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate
            {
                // Set before Loaded so that the first RegionSource assignment already ticks these
                // codes.
                viewModel.ToBeSelectedRegionInfo = toBeSelectedDqdms;
                viewModel.Loaded(defaultDQDM, false);
            }));
        }

        public void SetLevelNum(int levelNum)
        {
            // LevelNum is read when counting and paging, so this must be called before LoadData to
            // apply to the first page.
            if (viewModel == null)
            {
                return;
            }
            viewModel.LevelNum = levelNum;
        }

        private void SetDefaultInfo(string strDefaultDQDM)
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.DefaultDQDM = strDefaultDQDM;
            viewModel.SearchedDQDMOrDQMC = string.Empty;
            viewModel.SearchedFirstChar = string.Empty;
        }

        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only "SelectedRegion" notifications are forwarded, as SelectedChangedHandler; all
            // others are ignored.
            switch (e.PropertyName)
            {
                case "SelectedRegion":
                    if (SelectedChangedHandler != null)
                    {
                        SelectedChangedHandler(this, viewModel.SelectedRegionInfos);
                    }
                    break;

                default:
                    break;
            }
        }
        //清空选中
        public void ResetSelect()
        {
            viewModel.UnSelectAll();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "地区代码";
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
        }
    }
}
