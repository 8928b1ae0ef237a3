/*
 * This control lists jblrdbvalidtip rows through JbjyDataChangedViewModel and lets the user record
 * a change reason and explanation per row. Command strings raised by the view model are dispatched
 * to save, delete, export, search, or a region dialog hosted in the MDI Container. Picking a
 * reason stores it and the row's prior values. UpdateChangeData then writes the tracked row
 * through Ijblrdbvalidtip when the selection changes, the explanation box loses focus, or the grid
 * background is clicked. A reason containing 其他 needs an explanation that passes
 * CheckInputStringHelper; otherwise the prior values are restored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.View.dqdm;
using System.ComponentModel;
using System.Windows.Input;
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.IDAL;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.View.ValidateHelper;
using System.Linq;
using Beldevo.Year_2017_Rep.Model;

namespace Beldevo.Year_2017_Rep.View.jybdsm
{
    /// <summary>
    /// jbjydatachangedusercontrol.xaml 的交互逻辑
    /// </summary>
    public partial class jbjyDatachangedUserControl : UserControl
    {

        JbjyDataChangedViewModel ViewModel;
        //选择的行数据
        private jblrdbvalidtip previewSelectItem;

        //记录原因
        String tempReason = string.Empty;
        /// <summary>
        /// reason and explain hold the tracked row's values from before the current edit, for
        /// rollback. tempReason holds the newly picked reason and is empty when no edit is pending.
        /// </summary>
        String reason = string.Empty;
        String explain = string.Empty;



        #region IsShowSearchDQDM
        /// <summary>
        /// IsShowSearchDQDM
        /// </summary>
        public static readonly DependencyProperty IsShowSearchDQDMProperty = DependencyProperty.Register("IsShowSearchDQDM", typeof(bool), typeof(jbjyDatachangedUserControl), new PropertyMetadata(true));
        #endregion

        
        #region MDI
        /// <summary>
        /// MDI 容器对象
        /// </summary>
        public WPF.MDI.MdiContainer Container { get; set; }
        #endregion


        private string _CurrentDWDM;
        /// <summary>
        /// Set this before the control loads; a non-empty value hides the region search row and is
        /// passed to ViewModel.Load.
        /// </summary>
        public string CurrentDWDM { get { return _CurrentDWDM; } set { _CurrentDWDM = value; } }
        /// <summary>
        /// IsShowSearchDQDM
        /// </summary>
        public bool IsShowSearchDQDM
        {
            // Defaults to true; when false, the search row is hidden even without a CurrentDWDM.
            get { return (bool)GetValue(IsShowSearchDQDMProperty); }
            set { SetValue(IsShowSearchDQDMProperty, value); }
        }






        /// <summary>
        /// Each handler is removed before it is added, so it subscribes only once; the default
        /// region comes from the account's DQDM.
        /// </summary>
        public jbjyDatachangedUserControl()
        {
            InitializeComponent();
            this.ViewModel = new JbjyDataChangedViewModel();
            this.DataContext = ViewModel;
            this.ViewModel.DefaulfDqdm = IxvoLia.Configuration.UserContext.Instance.Account.DQDM;
            ViewModel.StringArgCommandHandler -= ViewModel_StringArgCommandHandler;
            ViewModel.StringArgCommandHandler += ViewModel_StringArgCommandHandler;

            ViewModel.OnDoubleClickSelectedHandler -= ViewModel_OnDoubleClickSelectedHandler;
            ViewModel.OnDoubleClickSelectedHandler += ViewModel_OnDoubleClickSelectedHandler;

            cbChangReason.ClickItem -= cbChangReason_ClickItem;
            cbChangReason.ClickItem += cbChangReason_ClickItem;
        }

        #region 供调用加载数据

        public void LoadDataByCondition(string dqdm)
        {
            this.ViewModel.Dqdm = dqdm;
            this.ViewModel.DefaulfDqdm = dqdm;
        }
        public event Action<object, jblrdbvalidtip> OnSelectedItemChangedHandler;//返回到上层页面修改数据状态


        #endregion

        /// <summary>
        /// Raises OnSelectedItemChangedHandler with the view model's SelectedItem rather than the
        /// argument received; it does nothing without a subscriber.
        /// </summary>
        void ViewModel_OnDoubleClickSelectedHandler(jblrdbvalidtip obj)
        {
            if (OnSelectedItemChangedHandler != null)
            {
                //数据修改过返回 传DATAGRID选择的对象
                OnSelectedItemChangedHandler(this, this.ViewModel.SelectedItem);
            }
        }

        #region 下拉选项的操作
        /// <summary>
        /// 选择修改原因的时候选择其他要填充解释数据
        /// </summary>
        /// <param name="obj"></param>
        void cbChangReason_ClickItem(string obj)
        {
            // An empty value changes nothing. Otherwise the tracked row's current reason and
            // explanation are saved for rollback, and the value is split on commas. If any item
            // contains 其他, ReasonExpainReadOnly becomes true and the loop stops; e.g. "A,其他" sets
            // it at the second item. If no item contains 其他, it ends false.
            if (!string.IsNullOrEmpty(obj))
            {
                this.tempReason = obj;

                //暂存上一个选择的中的是否选择了其他，及其解释
                previewSelectItem = this.ViewModel.SelectedItem;

                this.reason = this.previewSelectItem.ChangeReason;
                this.explain = this.previewSelectItem.ChangeExplain;

                string[] reasonArray = obj.Split(new char[] { ',' });
                foreach (var reason in reasonArray)
                {
                    if (reason.Contains("其他"))
                    {
                        this.ViewModel.ReasonExpainReadOnly = true;
                        break;
                    }
                    else
                    {
                        this.ViewModel.ReasonExpainReadOnly = false;
                    }
                }
            }
        }
        #endregion
        #region 命令执行

        /// <summary>
        /// Unknown command strings are ignored, and any exception is shown in a message box rather
        /// than propagated.
        /// </summary>
        void ViewModel_StringArgCommandHandler(string args)
        {
            try
            {
                switch (args)
                {
                    case "save":
                        ViewModel.Save();
                        break;
                    case "delete":
                        ViewModel.Delete();
                        break;
                    case "export":
                        ViewModel.ExportExcel();
                        break;
                    case "search":
                        // Search loads with a null unit code, whereas the initial load passes
                        // CurrentDWDM.
                        ViewModel.Load(null);
                        break;
                    case "openDqdm":
                        // The region dialog starts from the current Dqdm and is added to
                        // Container, which the host must set first.
                        dqdm_2015 dialog = new dqdm_2015();
                        dialog.IsModal = true;
                        dialog.Width = 1000;
                        dialog.Height = 600;
                        dialog.BottomCtrlVisible = true;
                        dialog.OnOKHandler -= OnDqdmDialogOKHandler;
                        dialog.OnOKHandler += OnDqdmDialogOKHandler;
                        dialog.LoadData(this.ViewModel.Dqdm, false);
                        this.Container.Children.Add(dialog);
                        break;
                    default:
                        break;
                }

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        void OnDqdmDialogOKHandler(object Obj, ModelRegionInfo ModelRegionInfo)
        {
            if (ModelRegionInfo == null)
            {
                return;
            }

            this.ViewModel.Dqdm = ModelRegionInfo.DQDM;
        }
        #endregion




        /// <summary>
        /// Any pending edit on the previously tracked row is written first; then the new selection
        /// becomes the tracked row with no pending reason.
        /// </summary>
        private void DataGridExtend_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (previewSelectItem != null)
            {

                UpdateChangeData();
            }

            previewSelectItem = null;
            tempReason = string.Empty;

            //暂存上一个选择的中的是否选择了其他，及其解释
            previewSelectItem = this.ViewModel.SelectedItem;





        }


        /// <summary>
        /// Keeps the row's previous values for rollback, copies the view model's reason and
        /// explanation onto it, then writes it.
        /// </summary>
        private void TextBoxTipContent_LostFocus(object sender, RoutedEventArgs e)
        {
            if (previewSelectItem != null)
            {
                reason = previewSelectItem.ChangeReason;
                explain = previewSelectItem.ChangeExplain;
                previewSelectItem.ChangeExplain = this.ViewModel.ChangeExplain;
                previewSelectItem.ChangeReason = this.ViewModel.ChangeReason;
                UpdateChangeData();
            }


        }

        /// <summary>
        /// The search row shows only when CurrentDWDM is empty and IsShowSearchDQDM is true;
        /// otherwise the grid rows collapse to zero height.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            if (string.IsNullOrEmpty(CurrentDWDM) && IsShowSearchDQDM)
            {
                GridDQDM.Height = new GridLength(30);
                GridPanel.Visibility = Visibility.Visible;
                ShowSwitchStackPanel.Visibility = Visibility.Visible;
            }
            else
            {
                GridDQDM.Height = new GridLength(0);
                GridRow0.Height = new GridLength(0);
                GridPanel.Visibility = Visibility.Collapsed;
            }
            ViewModel.Load(this.CurrentDWDM);

        }

        //修改原因修改
        void UpdateChangeData()
        {
            // When a reason is pending and it lacks 其他, it is saved with any explanation cleared.
            // A pending 其他 reason is saved only with a non-empty explanation that passes
            // CheckInputString; otherwise the earlier values are restored and written. With no
            // pending reason, a 其他 row whose explanation fails the check is restored. Each write
            // sets State to 0 and calls ZoomData before Update.
            var ijblrdbvalidtip = DALResolver.Instance.Resolve<Ijblrdbvalidtip>();

            if (!string.IsNullOrEmpty(tempReason))
            {
                string messageInfo;

                bool ischeck = CheckInputStringHelper.CheckInputString(previewSelectItem.ChangeExplain, out messageInfo);
                if (!tempReason.Contains("其他"))
                {
                    if (!string.IsNullOrEmpty(previewSelectItem.ChangeExplain))
                    {
                        previewSelectItem.ChangeExplain = string.Empty;
                    }
                    previewSelectItem.ChangeReason = tempReason;
                    previewSelectItem.State = 0;
                    this.ViewModel.ZoomData(previewSelectItem);
                    ijblrdbvalidtip.Update(previewSelectItem);
                    // After the write, tracking moves to the currently selected row.
                    previewSelectItem = null;
                    tempReason = string.Empty;

                    //暂存上一个选择的中的是否选择了其他，及其解释
                    previewSelectItem = this.ViewModel.SelectedItem;
                    return;
                }
                else
                {
                    if (tempReason.Contains("其他") && !string.IsNullOrEmpty(previewSelectItem.ChangeExplain))
                    {
                        if (ischeck == true)
                        {
                            previewSelectItem.ChangeReason = tempReason;
                            previewSelectItem.State = 0;
                            this.ViewModel.ZoomData(previewSelectItem);
                            ijblrdbvalidtip.Update(previewSelectItem);
                            previewSelectItem = null;
                            tempReason = string.Empty;

                            //暂存上一个选择的中的是否选择了其他，及其解释
                            previewSelectItem = this.ViewModel.SelectedItem;
                            return;

                        }
                    }
                }


                //修改原因的时候如果存在没填“其他”解释的情况 直接还原
                previewSelectItem.ChangeReason = reason;
                previewSelectItem.ChangeExplain = explain;
                previewSelectItem.State = 0;
                this.ViewModel.ZoomData(previewSelectItem);
                // This rollback branch does not reset previewSelectItem or tempReason.
                if (ijblrdbvalidtip.Update(previewSelectItem)) return;



            }
            else if (!string.IsNullOrEmpty(previewSelectItem.ChangeReason) &&
                     (previewSelectItem.ChangeReason.Contains("其他")))
            {

                string messageInfo;

                bool ischeck = CheckInputStringHelper.CheckInputString(previewSelectItem.ChangeExplain, out messageInfo);
                if (ischeck == false)
                {
                    //还原值
                    previewSelectItem.ChangeReason = reason;
                    previewSelectItem.ChangeExplain = explain;
                    previewSelectItem.State = 0;
                    this.ViewModel.ZoomData(previewSelectItem);
                    ijblrdbvalidtip.Update(previewSelectItem);
                }
                // Tracking moves on whether or not the check passed.
                previewSelectItem = null;
                tempReason = string.Empty;

                //暂存上一个选择的中的是否选择了其他，及其解释
                previewSelectItem = this.ViewModel.SelectedItem;

            }



        }





        /// <summary>
        /// A click whose original source is the grid's ScrollViewer, rather than a cell, also
        /// commits the pending edit.
        /// </summary>
        private void DataGridExtend_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            
            var tempTag = e.OriginalSource;
            if (tempTag != null && tempTag is System.Windows.Controls.ScrollViewer)
            {
                if (previewSelectItem != null)
                {
                    UpdateChangeData();
                }
            }
           
        }









    }
}
