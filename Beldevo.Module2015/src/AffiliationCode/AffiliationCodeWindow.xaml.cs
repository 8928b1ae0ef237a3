/*
 * Hosts an `LsgxdmViewModel_2015` as its DataContext and passes the view model's selection and
 * per-item filter notifications on as its own events, with the window as sender. Its properties
 * and public methods forward to that view model. A command argument of "ok" raises `OnOKHandler`
 * with the view model's `SelectedLsgxdms`, and "cancel" raises `OnCancelHandler`; either one then
 * closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using Beldevo.Model._2015;
using IxvoLia.Model;

namespace Beldevo.Module2015.AffiliationCode
{
    /// <summary>
    /// 隶属关系代码
    /// </summary>
    public partial class AffiliationCodeWindow : WPF.MDI.MdiChild
    {
        /// <summary>
        /// Created in the constructor; `GJCFFilter` and `ContainFilter` use it without the null
        /// check that `BottomCtrlVisible` and the public methods make.
        /// </summary>
        public LsgxdmViewModel_2015 viewModel;
        #region 事件
        /// <summary>
        /// Raised only when the selection list holds exactly one item.
        /// </summary>
        public event Action<object, ModelLsgxdmInfo> SelectedChangedHandler;
        /// <summary>
        /// Raised for non-null selection lists whose count is not 1, including an empty list.
        /// </summary>
        public event Action<object, List<ModelLsgxdmInfo>> SelectedItemsChangedHandler;
        /// <summary>
        /// Raised for every non-null selection list, after one of the two events above.
        /// </summary>
        public event Action<object, List<ModelLsgxdmInfo>> SelectedMultiChangedHandler;
        public event Action<object, ModelLsgxdmInfo> OnEachFilterHandler;
        public event Action<object, List<ModelLsgxdmInfo>> OnOKHandler;
        public event Action<object> OnCancelHandler;
        #endregion
        #region 属性
        public bool GJCFFilter
        {
            get { return this.viewModel.GJCFFilter; }
            set { this.viewModel.GJCFFilter = value; }
        }
        public string ContainFilter
        {
            get { return this.viewModel.ContainFilter; }
            set { this.viewModel.ContainFilter = value; }
        }
        /// <summary>
        /// Write-only; a value set while `viewModel` is null is dropped.
        /// </summary>
        public bool BottomCtrlVisible
        {
            set
            {
                if (this.viewModel != null)
                    this.viewModel.BottomCtrlVisible = value;
            }
        }
        #endregion
        #region 构造函数
        public AffiliationCodeWindow()
        {
            InitializeComponent();
            viewModel = new LsgxdmViewModel_2015();
            viewModel.OnSelectedItemsChangedHandler += new Action<List<ModelLsgxdmInfo>>(viewModel_OnSelectedItemsChangedHandler);
            viewModel.OnEachFilterHandler += new Action<ModelLsgxdmInfo>(viewModel_OnEachFilterHandler);
            // The view model's command is routed back here, so its string argument chooses between
            // confirming and cancelling in `CommandStringArgHandler`.
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);
            this.DataContext = viewModel;
        }
        private void CommandStringArgHandler(object obj)
        {
            // Any argument other than "ok" or "cancel" does nothing; for those two, subscribers
            // run while the window is still open, because `Close` follows the event.
            switch (obj.ToString())
            {
                case "ok":
                    if (OnOKHandler != null)
                        OnOKHandler(this, this.viewModel.SelectedLsgxdms);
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
        #endregion
        #region 公共方法
        public void LoadLsgxdmData()
        {
            if (this.viewModel == null)
                return;
            this.viewModel.LoadLsgxdmData();
        }
        public void OutputExcel()
        {
            if (this.viewModel == null)
                return;
            viewModel.ExportExcel();
        }
        public void OutputDBF()
        {
            if (this.viewModel == null)
                return;
            viewModel.ExportDBF();
        }
        #endregion
        #region 私有方法
        void viewModel_OnEachFilterHandler(ModelLsgxdmInfo obj)
        {
            if (this.OnEachFilterHandler != null)
                this.OnEachFilterHandler(this, obj);
        }
        /// <summary>
        /// Example: a one-item list raises `SelectedChangedHandler` with that item, and a
        /// three-item list raises `SelectedItemsChangedHandler`; both then raise
        /// `SelectedMultiChangedHandler`, and a null list raises nothing.
        /// </summary>
        void viewModel_OnSelectedItemsChangedHandler(List<ModelLsgxdmInfo> lsgxdmList)
        {
            if (lsgxdmList == null)
                return;
            if (lsgxdmList.Count == 1)
            {
                if (SelectedChangedHandler != null)
                    SelectedChangedHandler(this, lsgxdmList[0]);
            }
            else if (this.SelectedItemsChangedHandler != null)
                SelectedItemsChangedHandler(this, lsgxdmList);
            if (SelectedMultiChangedHandler != null)
                SelectedMultiChangedHandler(this, lsgxdmList);
        }
        #endregion

        /// <summary>
        /// Sets the title once the MDI child has loaded.
        /// </summary>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "隶属关系代码";
        }
    }
}
