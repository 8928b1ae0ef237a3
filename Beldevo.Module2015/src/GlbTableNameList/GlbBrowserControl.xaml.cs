/*
 * Code-behind for an MDI child window that shows a table-name list next to an info panel, both
 * bound to a GlbcxViewModel_2015 created in the constructor. On Loaded it wires view-model and
 * list events to local handlers. A list selection refreshes the info panel. A double-click on a
 * leaf node is passed back to the view model. When the view model asks for indicator selection, a
 * modal indicator dialog opens in Container, and its OK handler opens a modal presentation dialog
 * in the same container. Container must be set by the owner before these dialogs open, since both
 * handlers add children to it.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Beldevo.Common;
using IxvoLia.CustomControl;
using Beldevo.DataAccess;
using Beldevo.Model;
using IxvoLia.Unity;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Beldevo.JTableLib;
using Beldevo.Model._2015;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Threading;
using System.Collections.ObjectModel;

namespace Beldevo.Module2015.GlbTableNameList
{
    /// <summary>
    /// GlbBrowserControl.xaml 的交互逻辑
    /// </summary>
    public partial class GlbBrowserControl : WPF.MDI.MdiChild
    {
        #region 属性
        /// <summary>
        /// Created once in the constructor and also used as DataContext, so the XAML bindings and
        /// these handlers share one view-model instance.
        /// </summary>
        GlbcxViewModel_2015 _View;

        public GlbcxViewModel_2015 ViewModel { get { return _View; } }

        /// <summary>
        /// MDI container that receives the dialogs this control opens; it is read only when a
        /// dialog is added.
        /// </summary>
        public WPF.MDI.MdiContainer Container
        {
            get;
            set;
        }

        #endregion

        #region 构造函数
        public GlbBrowserControl()
        {
            this.InitializeComponent();
            _View = new GlbcxViewModel_2015();
            this.DataContext = _View;
        }
        #endregion

        #region 私有函数
        #region 响应界面事件
        /// <summary>
        /// Each handler is removed before it is added, so a Loaded event that fires more than once
        /// still leaves exactly one subscription per event.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            _View.SelectGLIndicatorHandler -= OnSelectGLIndicator;
            _View.SelectGLIndicatorHandler += OnSelectGLIndicator;
            _View.OnSelectedGuoLuBiaoChangedHandler -= OnSelectedGuoLuBiaoChanged;
            _View.OnSelectedGuoLuBiaoChangedHandler += OnSelectedGuoLuBiaoChanged;
            glbTableNameList.OnGLBInfoMouseDoubleClickHandler -= OnMouseDoubleClickGLBInfo;
            glbTableNameList.OnGLBInfoMouseDoubleClickHandler += OnMouseDoubleClickGLBInfo;
        }
        /// <summary>
        /// Ignored unless a view model exists and the selected item is a leaf node, so
        /// double-clicks on group nodes do nothing.
        /// </summary>
        private void OnMouseDoubleClickGLBInfo()
        {
            if (_View == null || _View.SelectedGLBInfo == null || !_View.SelectedGLBInfo.IsLeafNode) return;
            _View.OnMouseDoubleClickGLBTableList();
        }
        private void OnSelectedGuoLuBiaoChanged(SelectionChangedEventArgs args)
        {
            // The info control gets the new selection first, then OnGLBInfoChanged refreshes it,
            // so it never shows stale data while the fetch type is adjusted below.
            glbInfoCtrl.LinkedGLBInfo = _View.SelectedGLBInfo;
            glbInfoCtrl.OnGLBInfoChanged();

            // The comparison ignores case. SelectedGLBInfo is null when the selection is cleared;
            // otherwise its TableName must be non-null. For z1 and z1f the fetch type is forced to 总分数据.
            if (_View.SelectedGLBInfo != null &&
                (_View.SelectedGLBInfo.TableName.ToLower() == "z1" ||
                _View.SelectedGLBInfo.TableName.ToLower() == "z1f"))
            {
                _View.QuShuLeiXing = Model.Enums.QuShuLeiXing.HeJi;
            }
        }
        private void OnSelectGLIndicator()
        {
            // BeginInvoke queues the dialog creation on the UI thread and returns at once, so it
            // also works when the view model raises the event from another thread.
            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                glbSelectIndicatorsWindowDialog_2015 glbIndicatorWindow = new glbSelectIndicatorsWindowDialog_2015();
                glbIndicatorWindow.IsModal = true;
                glbIndicatorWindow.GLBInfo = _View.SelectedGLBInfo;
                // The current fetch type enum is cast to short and stored in LSJBDM on the object
                // given to the dialog.
                glbIndicatorWindow.GLBInfo.LSJBDM = (short)_View.QuShuLeiXing;
                glbIndicatorWindow.OnOkHandler -= glbIndicatorWindow_OnOkHandler;
                glbIndicatorWindow.OnOkHandler += glbIndicatorWindow_OnOkHandler;
                this.Container.Children.Add(glbIndicatorWindow);
            }));

        }
        /// <summary>
        /// arg1 holds the indicators picked in the dialog and arg2 the table info; a null info ends
        /// the flow without opening anything.
        /// </summary>
        void glbIndicatorWindow_OnOkHandler(ObservableCollection<ModelGLBIndicator> arg1, ModelGLBInfo arg2)
        {
            if (arg2 == null) return;
            // The region code and name from the view model are stamped onto the info before it is
            // presented.
            arg2.DQDM = _View.DQDM;
            arg2.DQMC = _View.DQMC;
            glbPresentWindowDialog_2015 glbPresent = new glbPresentWindowDialog_2015();
            glbPresent.IsModal = true;
            glbPresent.Width = 1000;
            glbPresent.Height = 600;
            glbPresent.GLBInfo = arg2;
            glbPresent.GLBIndicators = arg1;
            // The level and fetch-type enums are passed as their int values.
            glbPresent.ShowGLBPresent((int)_View.GuoLuJiBie, (int)_View.QuShuLeiXing);
            this.Container.Children.Add(glbPresent);
        }
        #endregion
        #endregion


    }
}
