/*
 * Hosts the region list in an MDI child window and relays the view model's selection, data-loaded
 * and double-click events to its own listeners, with the window added as the sender. The owner
 * calls LoadData with a default region code and a global flag. The window stores them, clears the
 * search fields and starts the view model's load. The view model's string command closes the
 * window as OK or Cancel.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Threading;

using IxvoLia.Model;
using IxvoLia.Configuration.Interface;

namespace IxvoLia.View.dqdm
{
    public partial class RegionCodeDialog : WPF.MDI.MdiChild, IDQDMSingle
    {
        /// <summary>
        /// Created in the constructor and also used as the DataContext, so the bindings and the
        /// code share one instance.
        /// </summary>
        public DqdmViewModel_2015 viewModel;

        public event Action<object, ModelRegionInfo> OnSelectedChangedHandler;
        public event Action<object, string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler;
        public event Action<object, ModelRegionInfo> OnOKHandler;
        public event Action<object> OnCancelHandler;
        public event Action<object, ModelRegionInfo> OnMouseDoubleClickHandler;

        /// <summary>
        /// Forwards to the view model with no null check, unlike SelectedRegion below.
        /// </summary>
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
        /// Returns null when there is no view model instead of throwing.
        /// </summary>
        public ModelRegionInfo SelectedRegion
        {
            get
            {
                return viewModel == null ? null : viewModel.SelectedRegion;
            }
        }
        /// <summary>
        /// The window assigns the view model's string command itself, so the "ok" and "cancel"
        /// buttons are handled here rather than in the view model.
        /// </summary>
        public RegionCodeDialog()
        {
            InitializeComponent();

            viewModel = new DqdmViewModel_2015();

            viewModel.PropertyChanged += new PropertyChangedEventHandler(viewModel_PropertyChanged);
            viewModel.OnDataLoadedHandler += new Action<string, int, int, ObservableCollection<ModelRegionInfo>>(viewModel_OnDataLoadedHandler);

            viewModel.OnMouseDoubleClickHandler += new Action<object>(viewModel_MouseDoubleClickHandler);
            viewModel.CommandStringArg = new GalaSoft.MvvmLight.Command.RelayCommand<object>(this.CommandStringArgHandler);

            this.DataContext = viewModel;
        }

        /// <summary>
        /// "ok" raises OnOKHandler with the current selection, which may be null. "cancel" raises
        /// OnCancelHandler. Both then close the window; any other string is ignored.
        /// </summary>
        private void CommandStringArgHandler(object obj)
        {
            string objName = obj.ToString();
            if (objName == "ok")
            {
                if (OnOKHandler != null)
                {
                    OnOKHandler(this, viewModel.SelectedRegion);
                }
                this.Close();
                return;
            }
            else if (objName == "cancel")
            {
                if (OnCancelHandler != null)
                {
                    OnCancelHandler(this);
                }
                this.Close();
                return;
            }
        }

        private void viewModel_MouseDoubleClickHandler(Object obj)
        {
            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler(this, obj as ModelRegionInfo);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "地区代码管理";
            DesignerProperties.GetIsInDesignMode(this);
        }
        /// <summary>
        /// Repeats the load at background dispatcher priority, using the values stored by the last
        /// LoadData call.
        /// </summary>
        public void LoadedRegionInfoListData()
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(() =>
            {
                viewModel.LoadData(defaultDQDM, isGlobal);
            }));
        }

        /// <summary>
        /// Must be called before a load or search for the level filter to apply.
        /// </summary>
        public void SetLevelNum(int levelNum)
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

        /// <summary>
        /// Only SelectedRegion changes are forwarded; other property names are ignored.
        /// </summary>
        void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string strPropertyName = e.PropertyName;
            switch (strPropertyName)
            {
                case "SelectedRegion":
                    if (OnSelectedChangedHandler != null)
                    {
                        OnSelectedChangedHandler(this, viewModel.SelectedRegion);
                    }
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
        /// Default region code and global flag from the last LoadData call;
        /// LoadedRegionInfoListData reads them again.
        /// </summary>
        public string defaultDQDM;
        private bool isGlobal = false;
        /// <summary>
        /// 加载地区代码Panel
        /// </summary>
        /// <param name="defaultDQDM"></param>
        public void LoadData(string defaultDQDM, bool isGlobal)
        {
            // Values are stored before the load starts so that a later LoadedRegionInfoListData
            // reuses them.
            this.defaultDQDM = defaultDQDM;
            this.isGlobal = isGlobal;
            SetDefaultInfo(this.defaultDQDM);

            viewModel.LoadData(this.defaultDQDM, this.isGlobal);
        }

        /// <summary>
        /// Pushes the default code into the view model and clears both search fields, which also
        /// runs the search text validation on the empty string.
        /// </summary>
        void SetDefaultInfo(string strDefaultDQDM)
        {
            defaultDQDM = strDefaultDQDM;
            if (viewModel == null)
            {
                return;
            }
            viewModel.DefaultDQDM = defaultDQDM;
            viewModel.SearchedDQDMOrDQMC = string.Empty;
            viewModel.SearchedFirstChar = string.Empty;
        }
    }
}
