/*
 * Wraps a selection view model in an MDI child window. The constructor builds the view model,
 * binds it as DataContext and hooks up its double-click and string command, and this window relays
 * those as its own events, carrying the view model's selected item. The "ok" and "cancel" commands
 * raise their events and then close the window. The public properties and the load and export
 * methods just forward to the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using Beldevo.Model._2015;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Module2015.AffiliationCode
{
    /// <summary>
    /// lsgxdmSingle_2015.xaml 的交互逻辑
    /// </summary>
    public partial class lsgxdmSingle_2015 : MdiChild
    {
        LsgxdmSingleViewModel_2015 viewModel = null;

        /// <summary>
        /// Subscribers receive this window as sender, and a double-click does not close the window.
        /// </summary>
        public event Action<object, ModelLsgxdmInfo> OnMouseDoubleClickHandler;
        public event Action<object, ModelLsgxdmInfo> OnOKHandler;
        public event Action<object> OnCancelHandler;

        public string ContainFilter
        {
            set
            {
                viewModel.ContainFilter = value;
            }
            get
            {
                return viewModel.ContainFilter;
            }
        }
        /// <summary>
        /// This property is write-only, and the value is silently ignored when there is no view
        /// model.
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

        public lsgxdmSingle_2015()
        {
            InitializeComponent();
            viewModel = new LsgxdmSingleViewModel_2015();
            viewModel.OnMouseDoubleClickHandler += viewModel_MouseDoubleClickHandler;
            // The command's string argument picks the branch taken in CommandStringArgHandler.
            viewModel.StringArgCommand = new RelayCommand<string>(CommandStringArgHandler);
            this.DataContext = viewModel;
        }

        void viewModel_MouseDoubleClickHandler()
        {
            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler(this, viewModel.SelectedLsgxdm);
            }
        }

        /// <summary>
        /// Handlers run before Close, so a subscriber reads the selection while the window is still
        /// open; any string other than "ok" or "cancel" does nothing.
        /// </summary>
        private void CommandStringArgHandler(string obj)
        {
            switch (obj)
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        OnOKHandler(this, viewModel.SelectedLsgxdm);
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

        /// <summary>
        /// The constructor loads nothing, so the owner calls this to load the data.
        /// </summary>
        public void LoadLsgxdmData()
        {
            if (viewModel == null) return;
            viewModel.LoadLsgxdmData();
        }

        public void OutputExcel()
        {
            if (viewModel == null) return;

            viewModel.ExportExcel();

        }
        public void OutputDBF()
        {
            if (viewModel == null) return;

            viewModel.ExportDBF();

        }
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "隶属关系代码";
        }
    }
}
