/*
 * MDI child window that hosts a JBJYListRegionViewModel as its DataContext. Load passes its
 * arguments straight to the view model. When the view model reports a double-click selection, the
 * window re-raises it as OnSelectedItemChangedHandler with itself as sender.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.Common.Validation;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Unity;
using Beldevo.DataAccess.Lsgxdm;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.JTable;
using Beldevo.Module2015.jbjy.JTableVaildater;
using DevExpress.Xpf.Grid;
using System.Data.SqlTypes;
using IxvoLia.CustomControl;

namespace Beldevo.Module2015.jbjy
{
    public partial class JBJYListRegion : MdiChild
    {
        private JBJYListRegionViewModel ViewModel;

        Thread exportThread;
        /// <summary>
        /// 选中项改变事件
        /// </summary>
        public event Action<object, ModelValidtip> OnSelectedItemChangedHandler;
        /// <summary>
        /// 导出EXCEL事件
        /// </summary>
        public event Action<object,bool> OnExportExcelActionHandler;
        public JBJYListRegion()
        {
            InitializeComponent();
            ViewModel = new JBJYListRegionViewModel();
            // The subscription is made before DataContext is set, so no double click reaches the
            // view model unobserved.
            ViewModel.OnDoubleClickSelectedHandler += new Action<ModelValidtip>(viewModel_OnDoubleClickSelectedHandler);
            this.DataContext = ViewModel;
        }


        private void viewModel_OnDoubleClickSelectedHandler(ModelValidtip obj)
        {
            //通知选中项改变
            if (OnSelectedItemChangedHandler != null)
            {
                // Passes the view model's current SelectedItem rather than the handler's obj
                // argument.
                OnSelectedItemChangedHandler(this, ViewModel.SelectedItem);
            }
        }

        #region  Public 方法加载JBJY列表

        /// <summary>
        /// Only dqdm is required; every optional argument goes to ViewModel.Load unchanged,
        /// including nulls and the default false.
        /// </summary>
        public void Load(string dqdm, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool PassTipValidIsShow = false)
        {
            ViewModel.Load(dqdm, jbdms, FormulaID, dwdm, ftype, PassTipValidIsShow);
        }
        #endregion

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
