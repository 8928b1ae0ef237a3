/*
 * Wraps MultiSelectXxlbdmViewModel_2015 in an MDI child window for choosing several records. The
 * view model's change notifications are re-raised as SelectedItemsChangedHandler with its current
 * SelectedXxlbdms list. The string argument of its RelayCommand raises OnOKHandler or
 * OnCancelHandler and then closes the window. The public load, export and check-all members
 * delegate to the view model.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using IxvoLia.Model;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;
using IxvoLia.CustomControl;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Model.Enums;


#endregion

namespace Beldevo.Year_2017_Rep.View.xxlbdm
{
    /// <summary>
    /// MultiSelectXxlbdm_2015.xaml 的交互逻辑
    /// </summary>
    public partial class MultiSelectXxlbdm_2015 : MdiChild
    {

        #region EventHandler

        /// <summary>
        /// The sender is this window and the list is the view model's own SelectedXxlbdms.
        /// </summary>
        public event Action<object, List<ModelXxlbdmInfo>> SelectedItemsChangedHandler;

        #endregion

        #region Public Properties
        /// <summary>
        /// Passes straight through to the view model with no null check, unlike the other members.
        /// </summary>
        public SchoolTypeOptions XXLBFilter
        {
            get { return this.viewModel.XXLBFilter; }
            set { this.viewModel.XXLBFilter = value; }
        }

        public MultiSelectXxlbdmViewModel_2015 viewModel;
        
        /// <summary>
        /// Write-only. A value set before a view model exists is ignored.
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
        #endregion

        #region Constructor
        public MultiSelectXxlbdm_2015()
        {
            InitializeComponent();

            this.viewModel = new MultiSelectXxlbdmViewModel_2015();
            // Subscribing here in the constructor means every change notification from the view
            // model is forwarded, even those raised before the window is shown.
            this.viewModel.OnSelectedItemsChangedHandler += new Action(OnSelectedItemsChangedHandler);
            this.viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);
            
            this.DataContext = this.viewModel;
        }
        #endregion

        #region 附加事件

        public event Action<object, List<ModelXxlbdmInfo>> OnOKHandler;

        void CommandStringArgHandler(object obj)
        {
            // Matching is case-sensitive. Any string other than "ok" or "cancel" does nothing and
            // leaves the window open.
            switch (obj.ToString())
            {
                case "ok":
                    //传递数据
                    if (this.OnOKHandler != null)
                    {
                        this.OnOKHandler(this, this.viewModel.SelectedXxlbdms);
                    }
                    // The window closes after the OK subscribers have run, so they can still read
                    // the selection.
                    this.Close();
                    break;
                case "cancel":
                    if (this.OnCancelHandler != null)
                    {
                        this.OnCancelHandler(this);
                    }
                    this.Close();
                    break;
                default:
                    break;
            }
        }

        public event Action<object> OnCancelHandler;
        #endregion

        #region Methods
        public void LoadXxlbdmData()
        {
            if (this.viewModel == null) return;

            this.viewModel.LoadXxlbdmData();
        }

        public void OutputExcel()
        {
            if (this.viewModel == null) return;

            this.viewModel.ExportExcel();
        }
        #endregion

        #region Private Methods

        private void OnSelectedItemsChangedHandler()
        {
            if (this.SelectedItemsChangedHandler == null) return;

            // Raises the event with the current selection list on each view-model notification.
            this.SelectedItemsChangedHandler(this, this.viewModel.SelectedXxlbdms);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Mdi子窗口界面加载完毕
        /// </summary>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            //设置Mdi窗体标题
            this.Title = "学校类别代码";
        }

        private void chbCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.viewModel == null) return;

            CheckBox chb = sender as CheckBox;
            if (chb == null) return;

            // IsChecked is a nullable bool, so both unchecked and indeterminate lead to
            // UnSelectAll.
            if (chb.IsChecked == true && chb.IsChecked != null)
            {
                this.viewModel.SelectAll();
            }
            else
            {
                this.viewModel.UnSelectAll();
            }
        }
        #endregion

        
    }
}
