/*
 * Shows, in a modal window, the school rows that a code package comparison found to be removed and
 * those found to differ, and records whether the user chose to go on. A caller creates the window
 * and calls Load with the database name and the two comparison table names, which fills both grids
 * and their counts. It then reads ContinueWork after the window closes. Only the submit button
 * sets ContinueWork before closing; any other close asks for confirmation first.
 */
using GalaSoft.MvvmLight.Command;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Module.dmdr
{
    /// <summary>
    /// CodeChangedDialog.xaml 的交互逻辑
    /// </summary>
    public partial class CodeChangedDialog : Window
    {
        CodeChangedDialogViewModel viewModel = null;
        private bool _ContinueWork = false;
        /// <summary>
        /// Stays false unless submit_Click ran, so a caller reading it after the window closes
        /// learns whether the import should go ahead.
        /// </summary>
        public bool ContinueWork
        {
            get
            {
                return _ContinueWork;
            }
            private set
            {
                _ContinueWork = value;
            }
        }
        public CodeChangedDialog()
        {
            InitializeComponent();
            viewModel = new CodeChangedDialogViewModel();
            this.DataContext = viewModel;
            this.Loaded += CodeChangedDialog_Loaded;
            this.Closing += CodeChangedDialog_Closing;
        }

        /// <summary>
        /// A submitted close passes silently; any other close shows a Yes/No prompt, and every
        /// answer other than Yes cancels the close and keeps the dialog open.
        /// </summary>
        void CodeChangedDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ContinueWork)
            {
                return;
            }
            if (MessageBox.Show("是否放弃导入代码包", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="targetDatabase">目标数据库</param>
        /// <param name="compareSchoolOriginalHave">比对出的新增的学校表名</param>
        /// <param name="compareSchoolDifference">比对出的不同的学校表名</param>
        public void Load(String targetDatabase, String compareSchoolOriginalHave, String compareSchoolDifference)
        {
            // All three names are cleaned here because they are placed into the query text by
            // string formatting.
            targetDatabase = SafeIdentifier(targetDatabase);
            compareSchoolOriginalHave = SafeIdentifier(compareSchoolOriginalHave);
            compareSchoolDifference = SafeIdentifier(compareSchoolDifference);
            //查询应该删除的
            System.Data.DataTable dt = Beldevo.DataAccess.SqlHelper.DataBaseHelper.GetDataTable(String.Format("select s.*,r.dqmc,lsgxmc,xxlbmc,cxflmc,ls.lsgxmc,xx.xxlbmc,cx.cxflmc from {0}.{1} s join regioninfo r on s.dqdm=r.dqdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join cxfldminfo cx on s.cxfldm=cx.cxfldm", targetDatabase, compareSchoolOriginalHave));
            // The rows come from inner joins with four code tables, so the grid and the count
            // cover only rows whose codes match in all four.
            dataDelete.ItemsSource = dt.DefaultView;
            TBdeleteSchoolCount.Text = dt.Rows.Count.ToString();
            //查询不同的
            System.Data.DataTable dt2 = Beldevo.DataAccess.SqlHelper.DataBaseHelper.GetDataTable(String.Format("SELECT s.*,ro.DQMC AS o_DQMC,lso.LSGXMC AS o_LSGXMC,xxo.XXLBMC AS o_XXLBMC,cxo.CXFLMC,ri.DQMC AS i_DQMC,lsi.LSGXMC AS i_LSGXMC,xxi.XXLBMC AS i_XXLBMC,cxi.CXFLMC AS i_CXFLMC FROM " +
                " {0}.{1} s JOIN regioninfo ro ON s.o_dqdm=ro.dqdm JOIN lsgxdminfo lso ON s.o_lsgxdm=lso.lsgxdm JOIN xxlbdminfo xxo ON s.o_xxlbdm=xxo.xxlbdm JOIN cxfldminfo cxo ON s.o_cxfldm=cxo.cxfldm " +
                "JOIN regioninfo ri ON s.i_dqdm=ri.dqdm JOIN lsgxdminfo lsi ON s.i_lsgxdm=lsi.lsgxdm " +
                "\r\nJOIN xxlbdminfo xxi ON s.i_xxlbdm=xxi.xxlbdm JOIN cxfldminfo cxi ON s.i_cxfldm=cxi.cxfldm ", targetDatabase, compareSchoolDifference));
            // Each code table is joined twice, once for the o_ code columns and once for the i_
            // columns, so both sets of names sit side by side on one row.
            dataChange.ItemsSource = dt2.DefaultView;
            TBchangeSchoolCount.Text = dt2.Rows.Count.ToString();
        }

        /// <summary>
        /// 只保留标识符中的字母、数字和下划线
        /// </summary>
        private static String SafeIdentifier(String name)
        {
            // Null and empty names are returned unchanged.
            if (String.IsNullOrEmpty(name))
            {
                return name;
            }
            // Every character outside the regex word class is removed, e.g. "school-list.2"
            // becomes "schoollist2".
            return Regex.Replace(name, @"[^\w]", String.Empty);
        }

        #region 鼠标事件
        void CodeChangedDialog_Loaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        private void submit_Click(object sender, RoutedEventArgs e)
        {
            ContinueWork = true;
            Close();
        }
    }
    /// <summary>
    /// CodeChangedDialog的数据实体
    /// </summary>
    public class CodeChangedDialogViewModel
    {

        public CodeChangedDialogViewModel()
        {
        }
    }
}
