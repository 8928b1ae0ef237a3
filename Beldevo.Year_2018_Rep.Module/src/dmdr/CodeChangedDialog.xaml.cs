/*
 * Shows how an imported code package differs from the target database, as three grids of deleted,
 * changed and new schools with their counts, plus the update time and version read from the
 * regioninfo and regionimport tables. Load fills the three public DataTables through IDALCode and
 * binds them; it must run before export, which copies those tables. Closing the window any way
 * other than the submit button asks whether to abandon the import, and ContinueWork records
 * afterwards which path was taken. Export runs on a worker thread and returns to the UI thread
 * through the dispatcher to report and reload.
 */
using IxvoLia.Configuration;
using IxvoLia.CustomControl;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using IxvoLia.DataAccess.Region;
using IxvoLia.Model;
using IxvoLia.Unity;
using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2018_Rep.Module.dmdr
{
    /// <summary>
    /// CodeChangedDialog.xaml 的交互逻辑
    /// </summary>
    public partial class CodeChangedDialog : Window
    {
        /// <summary>
        /// 工作流程
        /// </summary>
        CodeChangedDialogViewModel viewModel;

        /// <summary>
        /// Stays false until submit is clicked, so every other way of closing counts as abandoning
        /// the import.
        /// </summary>
        private bool _ContinueWork;
        /// <summary>
        /// 是否继续工作
        /// </summary>
        public bool ContinueWork
        {
            get { return _ContinueWork; }
            private set { _ContinueWork = value; }
        }

        public CodeChangedDialog()
        {
            InitializeComponent();
            this.viewModel = new CodeChangedDialogViewModel();
            this.DataContext = viewModel;
            this.Closing += CodeChangedDialog_Closing;
        }

        /// <summary>
        /// Any answer but Yes sets Cancel and keeps the window open; after submit the prompt is
        /// skipped entirely.
        /// </summary>
        void CodeChangedDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ContinueWork)
                return;
            if (System.Windows.MessageBox.Show("是否放弃导入代码包", "提示",  MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                e.Cancel = true;
        }

       

        /// <summary>
        /// 删除项目
        /// </summary>
        public DataTable deleteTable;

        /// <summary>
        /// 变更前
        /// </summary>
        public DataTable compareDifferentTable;
        /// <summary>
        /// 变更后
        /// </summary>
        public DataTable newDifferentTable;

        /// <summary>
        /// The same compareSchoolDifference table feeds both the changed and the new query, while
        /// compareSchoolOriginalHave is used only for deleted rows.
        /// </summary>
        public void Load(string targetDatabase, string compareSchoolOriginalHave, string compareSchoolDifference)
        {

            IDALCode dalCode = DALResolver.Instance.Resolve<IDALCode>();
            // Tables are kept in fields as well as in the grids so exportExcel_Click can copy them
            // later.
            deleteTable = dalCode.GetCodeChangedDeleted(targetDatabase, compareSchoolOriginalHave);
            dataDelete.ItemsSource = deleteTable.DefaultView;
            this.TBdeleteSchoolCount.Text = deleteTable.Rows.Count.ToString();
            compareDifferentTable = dalCode.GetCodeChangedDifferent(targetDatabase, compareSchoolDifference);
            dataChange.ItemsSource = compareDifferentTable.DefaultView;
            this.TBchangeSchoolCount.Text = compareDifferentTable.Rows.Count.ToString();

            newDifferentTable = dalCode.GetCodeChangedNew(targetDatabase, compareSchoolDifference);
            dataNew.ItemsSource = newDifferentTable.DefaultView; this.TBNewSchoolCount.Text = newDifferentTable.Rows.Count.ToString();
            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            ModelRegionInfo region = new ModelRegionInfo();
            // Read from regioninfo for txt_CrrentTime; the regionimport read below fills
            // txt_UpTime, both keyed by the signed-in account's DQDM.
            region = dalRegion.Select(UserContext.Instance.Account.DQDM, false, "regioninfo", targetDatabase);
            // A missing record leaves the text block as it was.
            if (region != null)
            {
                // The version follows the timestamp in parentheses with a V prefix, so Ver 3
                // appears as (V3).
                this.txt_CrrentTime.Text = region.UpdateTime.ToString("yyyy/MM/dd HH:mm:ss") + "(V" + region.Ver + ")";
            }
            region = dalRegion.RegionImportSelect(UserContext.Instance.Account.DQDM, false, "regionimport", targetDatabase);
            if (region != null)
            {
                this.txt_UpTime.Text = region.UpdateTime.ToString("yyyy/MM/dd HH:mm:ss") + "(V" + region.Ver + ")";
            }
        }

        private void submit_Click(object sender, RoutedEventArgs e)
        {
            // Set before Close so the Closing handler returns without prompting.
            ContinueWork = true;
            this.Close();
        }

        private void exportExcel_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.AddExtension = true;
            dialog.Filter = "excel（*.xls）|*.xls";
            dialog.FileName = "代码更新.xls";
            bool? result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool; only true, meaning the user confirmed a file,
            // proceeds.
            if (result == true && result != null)
            {
                loading.Visibility = System.Windows.Visibility.Visible;
                // Copies are taken on the UI thread before the worker starts, in the same order as
                // the sheet names below.
                List<DataTable> tables = new List<DataTable> { deleteTable.Copy(), compareDifferentTable.Copy(), newDifferentTable.Copy() };
                // The worker touches no UI element directly; every UI update goes through
                // Dispatcher.BeginInvoke.
                Thread thread = new Thread(() =>
               {
                   try
                   {
                   for (int tableIndex = 0; tableIndex < tables.Count; tableIndex++)
                   {
                       // Column names are rewritten on copies, so the tables shown by the grids
                       // keep their original names; Load is still called afterwards to fetch
                       // fresh tables.
                       for (int i = 0; i < tables[tableIndex].Columns.Count; i++)
                       {
                           tables[tableIndex].Columns[i].ColumnName =
                               FiledToString(tables[tableIndex].Columns[i].ColumnName);
                       }
                   }
                   // Sheet names pair with tables by position: deleted, updated, new schools.
                   string[] showNames = { "删除学校", "更新学校", "新增学校" };
                   GemBoxExcelHelper.ExportToExcel(dialog.FileName, tables, showNames, null);
                   Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                   {
                       loading.Visibility = System.Windows.Visibility.Collapsed;
                       System.Windows.MessageBox.Show("excel导出成功！", "提示");
                       // The reload uses SqlHelper.DBDataName and fixed table names rather than
                       // the arguments of the earlier Load call.
                       Load(IxvoLia.DataAccess.SqlHelper.DBDataName,
                           "schooloriginalhas", "schooldifferent");
                   }));
                   }
                   catch (Exception ex)
                   {
                       // Failures in renaming or export are reported here, and the loading overlay
                       // is hidden on both the success and failure paths.
                       Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                       {
                           loading.Visibility = System.Windows.Visibility.Collapsed;
                           System.Windows.MessageBox.Show("excel导出失败：" + ex.Message, "提示");
                       }));
                   }
               });
                thread.Start();
            }
        }


        /// <summary>
        /// Turns a column name into a Chinese heading: the name is upper-cased, at most one prefix
        /// is replaced (O_ is checked before I_), then at most one code, the first match in the
        /// order below, is replaced wherever it occurs. Example: o_xxdm becomes O_XXDM, then 原XXDM,
        /// then 原学校代码; I_VER becomes 导入版本号. A name matching nothing comes back only upper-cased.
        /// </summary>
        private string FiledToString(string filed)
        {
            filed = filed.ToUpper();
            if (filed.Contains("O_"))
            {
                filed = filed.Replace("O_", "原");
            }
            else if (filed.Contains("I_"))
            {
                filed = filed.Replace("I_", "导入");
            }
            // Because this is an else-if chain, a name holding two codes keeps the later one
            // untranslated.
            if (filed.Contains("XXDM"))
            {
                filed = filed.Replace("XXDM", "学校代码");
            }
            else if (filed.Contains("XXMC"))
            {
                filed = filed.Replace("XXMC", "学校名称");
            }
            else if (filed.Contains("DQDM"))
            {
                filed = filed.Replace("DQDM", "地区代码");
            }
            else if (filed.Contains("DQMC"))
            {
                filed = filed.Replace("DQMC", "地区名称");
            }
            else if (filed.Contains("SYQK"))
            {
                filed = filed.Replace("SYQK", "使用情况");
            }
            else if (filed.Contains("LSGXDM"))
            {
                filed = filed.Replace("LSGXDM", "隶属关系代码");
            }
            else if (filed.Contains("LSGXMC"))
            {
                filed = filed.Replace("LSGXMC", "隶属关系名称");
            }
            else if (filed.Contains("XXLBDM"))
            {
                filed = filed.Replace("XXLBDM", "学校类别代码");
            }
            else if (filed.Contains("XXLBMC"))
            {
                filed = filed.Replace("XXLBMC", "学校类别名称");
            }
            else if (filed.Contains("CXFLDM"))
            {
                filed = filed.Replace("CXFLDM", "城乡分类代码");
            }
            else if (filed.Contains("CXFLMC"))
            {
                filed = filed.Replace("CXFLMC", "城乡分类名称");
            }
            else if (filed.Contains("JGS"))
            {
                filed = filed.Replace("JGS", "机构数");
            }
            else if (filed.Contains("VER"))
            {
                filed = filed.Replace("VER", "版本号");
            }
            else if (filed.Contains("EDUC"))
            {
                filed = filed.Replace("EDUC", "教育部地区标识");
            }
            else if (filed.Contains("PROV"))
            {
                filed = filed.Replace("PROV", "省级地区标识");
            }
            else if (filed.Contains("CITY"))
            {
                filed = filed.Replace("CITY", "市级地区标识");
            }
            else if (filed.Contains("COUN"))
            {
                filed = filed.Replace("COUN", "县级地区标识");
            }
            return filed;
        }
    }
}
