/*
 * Wraps the school category code view model in an MDI window and turns its selection, filter and
 * ok/cancel commands into public events for a host. The constructor creates the view model,
 * subscribes to it and makes it the DataContext. A host then subscribes to the events, optionally
 * sets XXLBFilter or BottomCtrlVisible, and calls LoadXxlbdmData. The export methods forward to
 * the view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using GalaSoft.MvvmLight.Command;
using Beldevo.Model._2015;
using IxvoLia.CustomControl;
using Beldevo.Model.Enums;

namespace Beldevo.Module2015.SchoolCategoryCode
{
    /// <summary>
    /// xxlbdm.xaml 的交互逻辑
    /// </summary>
    public partial class xxlbdm_2015 : WPF.MDI.MdiChild
    {
        public event Action<object, ModelXxlbdmInfo> SelectedChangedHandler;
        public event Action<object, List<ModelXxlbdmInfo>> SelectedItemsChangedHandler;
        public event Action<object, List<ModelXxlbdmInfo>> SelectedMultiChangedHandler;

        /// <summary>
        /// Receives the candidate rows and returns the rows to show. With several subscribers, only
        /// the last one's return value is used.
        /// </summary>
        public event Func<ObservableCollection<ModelXxlbdmInfo>, ObservableCollection<ModelXxlbdmInfo>> OnFilterHandler;

        public event Action<object, List<ModelXxlbdmInfo>> OnOKHandler;
        public event Action<object> OnCancelHandler;

        /// <summary>
        /// Public and created in the constructor; the public methods check it for null because it
        /// can be reassigned.
        /// </summary>
        public XxlbdmViewModel_2015 viewModel;

        /// <summary>
        /// Forwards to the view model without a null check, so it relies on the instance the
        /// constructor creates.
        /// </summary>
        public SchoolTypeOptions XXLBFilter
        {
            get { return viewModel.XXLBFilter; }
            set { viewModel.XXLBFilter = value; }
        }

        /// <summary>
        /// Write-only; the value is ignored if the view model has been cleared.
        /// </summary>
        public bool BottomCtrlVisible
        {
            set
            {
                if (this.viewModel != null)
                {
                    this.viewModel.BottomCtrlVisible = value;
                }
            }
        }

        public xxlbdm_2015()
        {
            InitializeComponent();

            viewModel = new XxlbdmViewModel_2015();
            viewModel.OnSelectedItemsChangedHandler += (viewModel_OnSelectedItemsChangedHandler);
            // The view binds its buttons to this command with the string parameters "ok" and
            // "cancel".
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);
            viewModel.OnFilterHandler += viewModel_OnFilterHandler;

            this.DataContext = viewModel;
        }

        private ObservableCollection<ModelXxlbdmInfo> viewModel_OnFilterHandler(ObservableCollection<ModelXxlbdmInfo> arg)
        {
            if (this.OnFilterHandler != null)
            {
                return this.OnFilterHandler(arg);
            }
            // With no host filter, the view model's rows are shown unchanged.
            return arg;
        }


        private void CommandStringArgHandler(object obj)
        {
            // Any other parameter is ignored and the window stays open.
            switch (obj.ToString())
            {
                case "ok":
                    if (this.OnOKHandler != null)
                    {
                        // The host receives the selection before Close, while the window and its
                        // view model are still intact.
                        this.OnOKHandler(this, viewModel.SelectedXxlbdms);
                    }
                    this.Close();
                    break;
                case "cancel":
                    if (this.OnCancelHandler != null)
                    {
                        OnCancelHandler(this);
                    }
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// 加载学校类别代码表数据
        /// </summary>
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
            if (this.viewModel == null)
            {
                return;
            }

            this.viewModel.ExportExcel();
        }

        public void OutputDBF()
        {
            if (this.viewModel == null)
            {
                return;
            }

            this.viewModel.ExportDBF();
        }

        /// <summary>
        /// A one-item list goes to SelectedChangedHandler as a single item; any other count,
        /// including zero, goes to SelectedItemsChangedHandler. SelectedMultiChangedHandler gets
        /// every non-null list, so 1 item raises SelectedChanged and SelectedMulti, and 3 items
        /// raise SelectedItems and SelectedMulti.
        /// </summary>
        private void viewModel_OnSelectedItemsChangedHandler(List<ModelXxlbdmInfo> obj)
        {
            if (obj == null)
                return;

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
            this.Title = "学校类别代码";
        }

    }
}
