/*
 * Wraps a single-selection view of subordination codes in an MDI window and passes its results to
 * the caller. The constructor creates the view model, subscribes to its double-click, and installs
 * the string command before it sets DataContext. The "ok" and "cancel" commands raise the matching
 * public event with the current selection, then close the window. The load and export methods
 * forward to the view model and do nothing if it is null.
 */
using System;
using WPF.MDI;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.View.Properties;
using System.Windows;

namespace Beldevo.Year_2017_Rep.View.lsgxdm
{
    /// <summary>
    /// 隶属关系代码 2015
    /// </summary>
    public partial class lsgxdmSingleGongJianChaiFen_2015 : MdiChild
    {
        private LsgxdmSingleGongJianChaiFenViewModel_2015 viewModel;
        public event Action<object, ModelLsgxdmInfo> OnMouseDoubleClickHandler;
        public event Action<object, ModelLsgxdmInfo> OnOKHandler;
        public event Action<object> OnCancelHandler;

        public string ContainFilter
        {
            get { return viewModel.ContainFilter; }
            set { viewModel.ContainFilter = value; }
        }

        /// <summary>
        /// Write-only property; a value set while the view model is null is dropped rather than
        /// stored.
        /// </summary>
        public bool BottomCtrlVisible
        {
            set
            {
                if (viewModel != null)
                {
                    viewModel.BottomCtrlVisible = value;
                }
            }
        }

        public lsgxdmSingleGongJianChaiFen_2015()
        {
            InitializeComponent();
            viewModel = new LsgxdmSingleGongJianChaiFenViewModel_2015();
            viewModel.OnMouseDoubleClickHandler += viewModel_MouseDoubleClickHandler;
            viewModel.StringArgCommand = new RelayCommand<string>(CommandStringArgHandler);
            this.DataContext = viewModel;
        }

        /// <summary>
        /// Passes the view model's double-click on to outside subscribers, with this window as
        /// sender and the selected code as payload.
        /// </summary>
        void viewModel_MouseDoubleClickHandler()
        {
            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler(this, viewModel.SelectedLsgxdm);
            }
        }

        /// <summary>
        /// Only "ok" and "cancel" do anything; any other argument is ignored and the window stays
        /// open.
        /// </summary>
        void CommandStringArgHandler(string obj)
        {
            switch (obj)
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        // Raised before Close so handlers can still read the selection while the
                        // window is open.
                        OnOKHandler(this, viewModel.SelectedLsgxdm);
                    }
                    Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                    {
                        OnCancelHandler(this);
                    }
                    Close();
                    break;
                default:
                    break;
            }
        }
        public void LoadLsgxdmData()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.LoadLsgxdmData();
        }
        public void OutputExcel()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.ExportExcel();
        }

        /// <summary>
        /// DBF输出
        /// </summary>
        public void OutputDBF()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.ExportDBF();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "隶属关系代码";
        }
    }
}
