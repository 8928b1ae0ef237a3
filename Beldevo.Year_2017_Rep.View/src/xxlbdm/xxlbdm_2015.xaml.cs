/*
 * A selection window hosted as an MDI child that wraps an XxlbdmViewModel_2015 and relays its
 * activity to outside subscribers through events. The constructor creates the view model, hooks
 * its selection and filter callbacks, gives it the command that the ok and cancel controls use,
 * and then makes it the DataContext. Selection changes go out as single or multi events. The host
 * can also swap the data through a filter, load or export data through the public methods, and
 * learn the result when ok or cancel closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using IxvoLia.Model;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;
using IxvoLia.Model.Enums;
using System.Collections.ObjectModel;

namespace Beldevo.Year_2017_Rep.View.xxlbdm
{
    /// <summary>
    /// xxlbdm_2015.xaml 的交互逻辑
    /// </summary>
    public partial class xxlbdm_2015 : MdiChild
    {
        /// <summary>
        /// Raised only when the view model reports exactly one selected item, and it receives that
        /// item.
        /// </summary>
        public event Action<object, ModelXxlbdmInfo> SelectedChangedHandler;

        /// <summary>
        /// Raised when the count is anything other than one, including an empty list.
        /// </summary>
        public event Action<object, List<ModelXxlbdmInfo>> SelectedItemsChangedHandler;
        /// <summary>
        /// Raised for every non-null selection change, after the single or multi event.
        /// </summary>
        public event Action<object, List<ModelXxlbdmInfo>> SelectedMultiChangedHandler;


        /// <summary>
        /// If several handlers subscribe, only the last one's returned collection is used, as with
        /// any multicast delegate.
        /// </summary>
        public event Func<ObservableCollection<ModelXxlbdmInfo>, ObservableCollection<ModelXxlbdmInfo>> OnFilterHandler;
        public event Action<object, List<ModelXxlbdmInfo>> OnOKHandler;

        public event Action<object> OnCancelHandler;

        /// <summary>
        /// The getter reads viewModel without a null check, so it depends on the constructor having
        /// run.
        /// </summary>
        public SchoolTypeOptions XXLBFilter
        {
            get
            {
                return viewModel.XXLBFilter;
            }
            set
            {
                viewModel.XXLBFilter = value;
            }
        }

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

        /// <summary>
        /// Assigned once in the constructor.
        /// </summary>
        public XxlbdmViewModel_2015 viewModel;
        public xxlbdm_2015()
        {
            InitializeComponent();
            viewModel = new XxlbdmViewModel_2015();
            viewModel.OnSelectedItemsChangedHandler += viewModel_OnSelectedItemsChangedHandler;

            // The command parameter's string form decides between ok and cancel in
            // CommandStringArgHandler.
            viewModel.CommandStringArg = new GalaSoft.MvvmLight.Command.RelayCommand<Object>(CommandStringArgHandler);
            viewModel.OnFilterHandler += viewModel_OnFilterHandler;
            this.DataContext = viewModel;
        }

        /// <summary>
        /// With no subscriber the collection passes through unchanged, so filtering is optional for
        /// the host.
        /// </summary>
        private ObservableCollection<ModelXxlbdmInfo> viewModel_OnFilterHandler(ObservableCollection<ModelXxlbdmInfo> arg)
        {
            if (OnFilterHandler != null)
            {
                return OnFilterHandler(arg);
            }
            return arg;
        }

        private void CommandStringArgHandler(Object obj)
        {
            // Matching is exact and case-sensitive, so any other string does nothing and the
            // window stays open.
            switch (obj.ToString())
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        // The listeners get the view model's selection at the moment of
                        // confirming. The window closes whether or not anyone subscribed.
                        OnOKHandler(this, viewModel.SelectedXxlbdms);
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

        public void LoadXxlbdmData()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.LoadXxlbdmData();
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
        void viewModel_OnSelectedItemsChangedHandler(List<ModelXxlbdmInfo> obj)
        {
            if (obj == null)
            {
                return;
            }
            // For example, three selected items raise SelectedItemsChangedHandler and then
            // SelectedMultiChangedHandler. One item raises SelectedChangedHandler with obj[0] and
            // then SelectedMultiChangedHandler.
            if (obj.Count == 1)
            {
                if (SelectedChangedHandler != null)
                {
                    SelectedChangedHandler(this, obj[0]);
                }
            }
            else
            {
                if (SelectedItemsChangedHandler != null)
                {
                    SelectedItemsChangedHandler(this, obj);
                }
            }

            if (SelectedMultiChangedHandler != null)
            {
                SelectedMultiChangedHandler(this, obj);
            }
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on load, so it replaces any title set earlier.
            this.Title = "学校类别代码";
        }

        private void chbCheckAll_Click(object sender, RoutedEventArgs e)
        {

            if (this.viewModel == null)
            {
                return;
            }
            var checkObj = sender as CheckBox;
            if (checkObj == null)
            {
                return;
            }
            // An indeterminate (null) check state counts as unchecked and clears every selection.
            if (checkObj.IsChecked == true)
            {
                this.viewModel.SelectAll();
            }
            else
            {
                this.viewModel.UnSelectAll();
            }
        }
    }
}
