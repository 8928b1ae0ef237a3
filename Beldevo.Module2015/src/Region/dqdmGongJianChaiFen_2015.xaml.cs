/*
 * Hosts a SharedSplitRegionViewModel inside an MDI child window and relays what it reports through
 * this window's own events. The constructor creates the view model, subscribes to its property
 * changes and its data-loaded and double-click notifications, installs the command that handles
 * "ok" and "cancel", and makes it the DataContext. LoadData stores a code and a flag, resets the
 * view model's search fields and loads. LoadedRegionInfoListData later reloads with those same
 * stored values through the dispatcher. Each relayed event carries this window as its first
 * argument, so listeners can tell instances apart.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Beldevo.Configuration.Interface;
using Beldevo.Model._2015;
using WPF.MDI;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Threading;
using System.Threading;
using Beldevo.Module2015.Region;


namespace Beldevo.Module2015.Region
{
    /// <summary>
    /// dqdmgongjianchaifen_2015.xaml 的交互逻辑
    /// </summary>
    public partial class dqdmGongJianChaiFen_2015 : MdiChild,IDQDMSingle
    {
        /// <summary>
        /// Raised with this window and the current selection each time the view model reports a
        /// change to its SelectedRegion property.
        /// </summary>
        public event Action<object, Beldevo.Model._2015.ModelRegionInfo> OnSelectedChangedHandler;
        /// <summary>
        /// Forwards the view model's data-loaded notification with this window added as sender; the
        /// string, the two integers and the collection are passed on unchanged.
        /// </summary>
        public event Action<object, string, int, int, ObservableCollection<Beldevo.Model._2015.ModelRegionInfo>> OnDataLoadedHandler;
       public SharedSplitRegionViewModel viewModel;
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
        public ModelRegionInfo SelectedRegion
        {
            get
            {
                // Returns null rather than reading through a missing view model.
                if (viewModel == null)
                    return null;
                return viewModel.SelectedRegion;
            }
        }
       
        public dqdmGongJianChaiFen_2015()
        {
           
            InitializeComponent();
            #region MDI
            // Initial MDI window size in device-independent units, 900 wide by 600 high.
            Width =900;
            Height = 600;
            #endregion
            viewModel = new SharedSplitRegionViewModel();

            // Only a change to SelectedRegion is acted on by this handler; every other property
            // name is ignored.
            viewModel.PropertyChanged+=new PropertyChangedEventHandler(viewModel_PropertyChanged);
            viewModel.OnDataLoadedHandler += new Action<string, int, int, ObservableCollection<Beldevo.Model._2015.ModelRegionInfo>>(viewModel_OnDataLoadedHandler);
            viewModel.OnMouseDoubleClickHandler += new Action<object>(viewModel_MouseDoubleClickHandler);
            // The view model's string-argument command is routed back into this window, so "ok"
            // and "cancel" can raise this window's events and then close it.
            viewModel.CommandStringArg = new GalaSoft.MvvmLight.Command.RelayCommand<object>(CommandStringArgHandler);
            this.DataContext = viewModel;
        }
        void CommandStringArgHandler(object obj)
        {
            // Any other argument does nothing and leaves the window open.
            switch (obj.ToString())
            {
                case "ok":
                    // The selection is sent to listeners before Close, so they receive it while
                    // the window is still open.
                    if (OnOKHandler != null)
                    {
                        OnOKHandler(this, viewModel.SelectedRegion);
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

        void viewModel_MouseDoubleClickHandler(object obj)
        {
            if(OnMouseDoubleClickHandler!=null)
            {
                 // The argument is cast with as, so a double-clicked object that is not a
                 // ModelRegionInfo reaches listeners as null.
                 OnMouseDoubleClickHandler(this,obj as ModelRegionInfo);
            }
        }
        #region 属性
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            #region MDI            
            Title="共建拆分地区代码管理";
            // In the designer the handler stops here, after the title has been set.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            #endregion
        }

        public void LoadedRegionInfoListData()
        {
            // Queued at Background priority, so the reload runs after pending higher-priority
            // dispatcher work. It reuses the code and flag last stored by LoadData, which are null
            // and false if LoadData has not been called.
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
            {
                viewModel.LoadData(defaultDQDM, isGlobal);
            }));
        }

        #endregion

        public void SetLevelNum( int levelNum)
        {
            if (viewModel == null)
                return;
            viewModel.LevelNum = levelNum;
        }
      
        public void ResetSelect()
        {
            viewModel.SelectedRegion = null;
        }
        public void OutputExcel()
        {
            if (viewModel == null)
                return;
            viewModel.ExportExcel();
        }
        public void OutputDBF()
        {
            if (viewModel == null)
                return;
            viewModel.ExportDBF();
        }
        void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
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
       
        void viewModel_OnDataLoadedHandler(string arg1, int arg2, int arg3, System.Collections.ObjectModel.ObservableCollection<ModelRegionInfo> arg4)
        {
            if (OnDataLoadedHandler != null)
            {
                OnDataLoadedHandler(this, arg1, arg2, arg3, arg4);
            }
        }

        /// <summary>
        /// Kept in this field and in isGlobal so that LoadedRegionInfoListData can repeat the last
        /// load.
        /// </summary>
        public string defaultDQDM;
        bool isGlobal;

        public void LoadData(string defaultDQDM, bool isGlobal)
        {
            this.defaultDQDM = defaultDQDM;
            this.isGlobal = isGlobal;
            // SetDefaultInfo writes defaultDQDM again, with the same value. It also clears both
            // search fields, so the load that follows starts with empty search text.
            SetDefaultInfo(this.defaultDQDM);
            viewModel.SchoolDqdmHeadTwo = defaultDQDM;
            viewModel.LoadData(this.defaultDQDM, this.isGlobal);
        }
        private void SetDefaultInfo(string strDefaultDQDM)
        {
            defaultDQDM = strDefaultDQDM;
            // If there is no view model, only the field is stored and the search fields are left
            // untouched.
            if (viewModel == null)
                return;
            viewModel.DefaultDQDM = defaultDQDM;
            viewModel.SearchedDQDMOrDQMC = string.Empty;
            viewModel.SearchedFirstChar = string.Empty;
        }

        /// <summary>
        /// Raised by the "ok" command with the current selection just before the window closes.
        /// </summary>
        public event Action<object, Beldevo.Model._2015.ModelRegionInfo> OnOKHandler;
        public event Action<object> OnCancelHandler;
        public event Action<object, Beldevo.Model._2015.ModelRegionInfo> OnMouseDoubleClickHandler;
    }
}
