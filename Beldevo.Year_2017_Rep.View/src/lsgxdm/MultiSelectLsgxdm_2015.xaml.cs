/*
 * Wraps a multi-selection view of subordination codes in an MDI window. The constructor subscribes
 * to the view model's selection-changed and per-item filter events and re-raises them as this
 * window's own events, with this window added as sender where the signature allows. The "ok"
 * command hands the selected list to OnOKHandler, "cancel" raises OnCancelHandler, and both then
 * close the window. A check-all box selects or clears every item through the view model.
 */
using System;
using System.Collections.Generic;
using WPF.MDI;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Model;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.lsgxdm
{
    public partial class MultiSelectLsgxdm_2015 : MdiChild
    {
        /// <summary>
        /// A public field, so callers can reach the view model directly; the properties below read
        /// and write it without a null check.
        /// </summary>
        public MultiSelectLsgxdmViewModel_2015 viewModel;
        public event Action SelectedItemsChangedHandler;
        public event Action<object, ModelLsgxdmInfo> OnEachFilterHandler;

        /// <summary>
        /// 过滤工交财非
        /// </summary>
        public bool GJCFFilter
        {
            get { return viewModel.GJCFFilter; }
            set { viewModel.GJCFFilter = value; }
        }

        public event Action<object, List<ModelLsgxdmInfo>> OnOKHandler;
        public event Action<object> OnCancelHandler;

        public string ContainFilter
        {
            get { return viewModel.ContainFilter; }
            set { viewModel.ContainFilter = value; }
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

        public MultiSelectLsgxdm_2015()
        {
            InitializeComponent();
            viewModel = new MultiSelectLsgxdmViewModel_2015();
            viewModel.OnSelectedItemsChangedHandler += viewModel_OnSelectedItemsChangedHandler;
            viewModel.OnEachFilterHandler += viewModel_OnEachFilterHandler;
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);
            this.DataContext = viewModel;
        }

        /// <summary>
        /// The command argument is matched by its ToString text: "ok" or "cancel" closes the window
        /// after the event, and any other text does nothing.
        /// </summary>
        void CommandStringArgHandler(object obj)
        {
            switch (obj.ToString())
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        OnOKHandler(this, viewModel.SelectedLsgxdms);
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
        /// Called by the view model for each code it filters; subscribers get this window as sender
        /// and the code being checked.
        /// </summary>
        void viewModel_OnEachFilterHandler(ModelLsgxdmInfo obj)
        {
            if (OnEachFilterHandler != null)
            {
                OnEachFilterHandler(this, obj);
            }
        }

        /// <summary>
        /// Returns early when nobody subscribes; otherwise re-raises the change with no arguments.
        /// </summary>
        void viewModel_OnSelectedItemsChangedHandler()
        {
            if (SelectedItemsChangedHandler == null)
            {
                return;
            }
            SelectedItemsChangedHandler();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "隶属关系代码";
        }

        private void chbCheckAll_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chb = sender as CheckBox;
            if (chb == null || viewModel == null)
            {
                return;
            }
            // Selects all only when IsChecked is true; false and the null indeterminate state both
            // clear the selection.
            if (chb.IsChecked.GetValueOrDefault() && chb.IsChecked != null)
            {
                viewModel.SelectAll();
            }
            else
            {
                viewModel.UnSelectAll();
            }
        }
    }
}
