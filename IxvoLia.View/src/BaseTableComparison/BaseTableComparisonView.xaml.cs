/*
 * Hosts a view whose commands come from its view model as plain strings. Each string opens a
 * picker dialog inside Container, opens another dialog, or closes the view. When a picker's OK is
 * accepted, its handler copies the chosen code and name back into view model properties. The view
 * model is created once when the view is constructed. Its command event is attached on Loaded and
 * detached on Unloaded, and the view model's Unload is called at that point too.
 */
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Common;
using IxvoLia.JTableLib;
using IxvoLia.Model;
using IxvoLia.View.dqdm;
using IxvoLia.View.lsgxdm;
using IxvoLia.View.xxlbdm;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Model._2015;
using ModelRegionInfo = IxvoLia.Model.ModelRegionInfo;

namespace IxvoLia.View.BaseTableComparison
{
    public partial class BaseTableComparisonView
    {
        /// <summary>
        /// Created in Init and shared by all handlers; every dialog result is written into it
        /// rather than kept in the view.
        /// </summary>
        private BaseTableComparisonViewModel _viewModel;

        #region MDI 容器事件处理
        //支持通过MDI容器对MDI子窗口进行管理
        public BaseTableComparisonView()
        {
            InitializeComponent();

            Init();
        }

        private void Init()
        {
            //数据上下文暂时直接放到上下文中
            _viewModel = new BaseTableComparisonViewModel();
            DataContext = _viewModel;

            //订阅相关事件
            Loaded += OnMdiChildLoaded;
            // The command event is not attached here; it is attached on Loaded so that each
            // attachment is paired with the detachment in OnMdiChildUnLoaded.
            Unloaded += OnMdiChildUnLoaded;
        }

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription if Loaded fires more than
            // once; without it, each extra load would run every command, and open every dialog,
            // one more time.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;

            Title = "基表与上年数据对比";

        }

        /// <summary>
        /// 返回对话框处理
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                // Matching is exact and case-sensitive; an unmatched string falls through and does
                // nothing.
                switch (args)
                {
                    case "Dqdm":
                        RegionCodeDialog 
                        _dqdmDialog = new RegionCodeDialog
                        {
                            IsModal = true,
                            Width = 1000,
                            Height = 600,
                            BottomCtrlVisible = true           
                        };
                        _dqdmDialog.OnOKHandler -= OnDqdmDialogOKHandler;
                        _dqdmDialog.OnOKHandler += OnDqdmDialogOKHandler;
                        // The dialog is preloaded from DefaulfDqdm and is shown only by adding it
                        // to Container.
                        _dqdmDialog.LoadData(_viewModel.DefaulfDqdm, false);
                        Container.Children.Add(_dqdmDialog);
                        break;
                    case "Xxlb":
                        InfoTypeCodeDialog  _dialogXXLB = new InfoTypeCodeDialog
                        {
                            IsModal = true,
                            Width = 1000,
                            Height = 600,
                            BottomCtrlVisible = true
                        };
                        _dialogXXLB.OnOKHandler -= OnXxlbdmDialogOKHandler;
                        _dialogXXLB.OnOKHandler += OnXxlbdmDialogOKHandler;
                        _dialogXXLB.LoadXxlbdmData();
                        (_dialogXXLB.dataGridXXLB as DataGrid).SelectionMode = DataGridSelectionMode.Single;
                        Container.Children.Add(_dialogXXLB);
                        break;
                    case "Lsgx":
                        RelationCodeDialog    _dialogLSGX = new RelationCodeDialog
                        {
                            IsModal = true,
                            Width = 1000,
                            Height = 600,
                            BottomCtrlVisible = true
                        };
                        _dialogLSGX.OnOKHandler -= OnLsgxdmDialogOKHandler;
                        _dialogLSGX.OnOKHandler += OnLsgxdmDialogOKHandler;
                        _dialogLSGX.LoadLsgxdmData();
                        _dialogLSGX.dataGridLSGX.SelectionMode = DataGridSelectionMode.Single;
                        Container.Children.Add(_dialogLSGX);
                        break;
                    // This dialog gets no OK handler, so nothing it does flows back into the view
                    // model from here.
                    case "Ok":
                        JbysnsjdbWindowDialog winDlg = new JbysnsjdbWindowDialog();
                        Container.Children.Add(winDlg);                        
                        break;

                    case "Cancel":
                        Close();                        
                        break;
                }
            }
            catch (Exception)
            {
                // Any exception while building or showing a dialog is dropped, and the command
                // ends without effect or message.
                return;
            }
        }

        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            // A cancelled or empty pick leaves the previously chosen Dqdm and Dqmc untouched.
            if (pModelRegionInfo == null)
            {
                return;
            }

            _viewModel.Dqdm = pModelRegionInfo.DQDM;
            _viewModel.Dqmc = pModelRegionInfo.DQMC;

        }

        private void OnXxlbdmDialogOKHandler(object pObj, List<ModelXxlbdmInfo> pModelXxlbdmInfos)
        {
            // A null or empty list keeps the earlier values. Otherwise only item 0 is used, and
            // its code is stored as text, so a code of 12 becomes "12".
            if ((pModelXxlbdmInfos == null) || (pModelXxlbdmInfos.Count == 0))
            {
                return;
            }

            _viewModel.Xxlbdm = pModelXxlbdmInfos[0].XXLBDM.ToString();
            _viewModel.Xxlbmc = pModelXxlbdmInfos[0].XXLBMC;
        }

        private void OnLsgxdmDialogOKHandler(object pObj, List<ModelLsgxdmInfo> pModelLsgxdmInfos)
        {
            if ((pModelLsgxdmInfos == null) || (pModelLsgxdmInfos.Count == 0))
            {
                return;
            }

            // Same rule as the Xxlb picker: the first selected item's code is converted to a
            // string and its name is copied unchanged.
            _viewModel.Lsgxdm = pModelLsgxdmInfos[0].LSGXDM.ToString();
            _viewModel.Lsgxmc = pModelLsgxdmInfos[0].LSGXMC;
        }




        void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            // Unloaded can fire before Init has assigned the view model only in theory, and this
            // guard avoids a null dereference in that case.
            if (_viewModel == null)
            {
                return;
            }

            // Detaching first stops the view model from holding this view's handler; its own
            // teardown is then left to Unload.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.Unload();
        }

        #endregion


    }
}
