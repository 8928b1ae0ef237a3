/*
 * Shows a selected table's checked indicators side by side for the current year and last year in a
 * GrapeCity spreadsheet, and can print that sheet or export the comparison to an .xlsx file with
 * GemBox. Both the on-screen view and the export get their data from GetGuoLuBiaoDataTableEx,
 * which runs two queries per checked indicator and pairs the results. SelectedGlbInfo,
 * GLBIndicators and LastYearDatabaseInfo must be set before loading. ShowGLBPresent stores its
 * level and type arguments in fields, and the export reads those fields back, so an export repeats
 * the last load.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Unity;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.GlbInfo;
using Beldevo.Year_2017_Rep.View.glbcx;

using WPF.MDI;
using GrapeCity.Windows.SpreadSheet.UI;
using GrapeCity.Windows.SpreadSheet.Data;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using GemBox.Spreadsheet;
using Microsoft.Win32;

using log4net;

namespace Beldevo.Year_2017_Rep.View.bbdb
{
    /// <summary>
    /// glbdbPresent.xaml 的交互逻辑
    /// </summary>
    public partial class glbdbPresent : MdiChild
    {
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(glbdbPresent));
        /// <summary>
        /// 预算表信息
        /// </summary>
        public ModelGLBInfo SelectedGlbInfo { get; set; }
        /// <summary>
        /// 预算表统计对象
        /// </summary>
        private ObservableCollection<ModelGLBIndicator> _GLBIndicators;
        /// <summary>
        /// 预算表统计对象
        /// </summary>
        public ObservableCollection<ModelGLBIndicator> GLBIndicators
        {
            get
            {
                return _GLBIndicators;
            }
            set
            {
                _GLBIndicators = value;
            }
        }

        /// <summary>
        /// Backs GuoLuJiBie and stays -1 until it is set or a load stores a level here; the export
        /// reads this field directly.
        /// </summary>
        private int _GuoLuJiCi = -1;
        public int GuoLuJiBie
        {
            get { return _GuoLuJiCi; }
            set { _GuoLuJiCi = value; }
        }

        /// <summary>
        /// 取数类型
        /// </summary>
        private int _QuShuLeiXing = -1;
        public int QuShuLeiXing
        {
            get { return _QuShuLeiXing; }
            set { _QuShuLeiXing = value; }
        }

        /// <summary>
        /// Its LastDataBase names the database queried for last year's table; without it no data is
        /// produced.
        /// </summary>
        public ModelComparedSetting LastYearDatabaseInfo { get; set; }

        public glbdbPresent()
        {
            this.InitializeComponent();
        }

        //窗体加载
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Maximized;
        }

        #region Excel导出
        //导出统计报表Excel
        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            #region 导出文件，弹出文件保存框
            // The wait overlay is shown before the dialog opens, so each exit path below must hide
            // it again.
            this.ucLoadwait.Visibility = System.Windows.Visibility.Visible;
            this.ucLoadwait.TipContent = "正在处理...";

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel Files (*.xlsx)|*.xlsx";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.FileName = string.Format("{0}_{1}_{2}_过录表对比",
              UserContext.Instance.CurrentYear, this.SelectedGlbInfo.DQMC, this.SelectedGlbInfo.DQDM);
            saveFileDialog.AddExtension = true;
            saveFileDialog.Title = "保存为Excel文件";
            saveFileDialog.ShowDialog();

            // A file picked in the dialog normally comes back as a full path with a drive colon,
            // while the preset name has none, so a missing colon is treated as a cancelled dialog.
            if (saveFileDialog.FileName.IndexOf(":") < 0)
            {
                this.ucLoadwait.Visibility = System.Windows.Visibility.Hidden;
                return;
            }
            #endregion

            try
            {
                // Uses the fields rather than arguments, so the export matches the level and type
                // of the last ShowGLBPresent load.
                List<IxvoLia.Common.DataTableEx> dataTables = GetGuoLuBiaoDataTableEx(_GuoLuJiCi, _QuShuLeiXing);
                ExcelFile excelFile = GuoLuTableGenerateHelper.GenerateGuoLuDuiBiTables(dataTables, null);
                // Returning here skips the success message but still runs the finally block, which
                // hides the overlay.
                if (excelFile == null || excelFile.Worksheets.ActiveWorksheet == null)
                {
                    return;
                }
                excelFile.Save(saveFileDialog.FileName, SaveOptions.XlsxDefault);
                MessageBox.Show(Application.Current.MainWindow, "导出Excel成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                log.Error("过录表对比导出Excel方法出错", ex);
                MessageBox.Show(Application.Current.MainWindow, "导出Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            finally
            {
                this.ucLoadwait.Visibility = System.Windows.Visibility.Hidden;
            }
            return;
        }

        //打印Excel
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // Prints only the active sheet, with row and column headers and a centred page-number
            // footer (&P).
            PrintInfo printInfo = new PrintInfo
            {
                FitPagesWide = -1,
                FitPagesTall = -1,
                FooterCenter = "第 &P 页",
                ShowRowHeader = VisibilityType.Visible,
                ShowColumnHeader = VisibilityType.Visible
            };
            gcSpreadSheet.ActiveSheet.PrintInfo = printInfo;
            gcSpreadSheet.Print(gcSpreadSheet.ActiveSheetIndex);
        }
        #endregion

        //显示预算表统计
        public void ShowGLBPresent(int guoLuJiBie, int quShuLeiXing)
        {
            //加载等待框
            this.ucLoadwait.Visibility = System.Windows.Visibility.Visible;
            this.ucLoadwait.TipContent = "正在加载...";

            // Queuing the work at Background priority lets the overlay render first; the query and
            // rendering still run on the UI thread.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    List<IxvoLia.Common.DataTableEx> dataTables = GetGuoLuBiaoDataTableEx(guoLuJiBie, quShuLeiXing);
                    // Renders the paired tables into gcSpreadSheet, replacing what was shown.
                    GuoLuTableGenerateHelper.GenerateGuoLuDuiBiTable(gcSpreadSheet, dataTables, null);
                }
                catch (Exception ex)
                {
                    // Shows the full exception text; the overlay is collapsed afterwards either
                    // way.
                    MessageBox.Show("显示过录表失败：" + ex.ToString(), "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                finally
                {
                    //隐藏等待提示框
                    this.ucLoadwait.Visibility = System.Windows.Visibility.Collapsed;
                }
            }), DispatcherPriority.Background);

        }

        /// <summary>
        /// Returns null if a prerequisite is missing, the data-access object can't be resolved or
        /// any step throws, and otherwise returns a list that is empty when no checked indicator
        /// has a mapping or data.
        /// </summary>
        private List<IxvoLia.Common.DataTableEx> GetGuoLuBiaoDataTableEx(int guoLuJiBie, int quShuLeiXing)
        {
            try
            {
                if (SelectedGlbInfo == null || GLBIndicators == null || LastYearDatabaseInfo == null)
                {
                    return null;
                }   
                IDALGlbInfo dalGlbInfo = DALResolver.Instance.Resolve<IDALGlbInfo>();
                if (dalGlbInfo == null)
                {
                    return null;
                }
                // Stored only after the checks pass, so a failed early return keeps the previous
                // level and type for the export.
                this._GuoLuJiCi = guoLuJiBie;
                this._QuShuLeiXing = quShuLeiXing;
                IxvoLia.Common.DataTableEx dataEx = null;
                string tableName = SelectedGlbInfo.TableName.ToLower();
                List<IxvoLia.Common.DataTableEx> dataExs = new List<IxvoLia.Common.DataTableEx>();
                // Each setting maps a base table name (Key1) and a current-year row number (Key3,
                // as text) to the last-year row number (Key2).
                List<GenericKV<string, string, string, string, string>> procTableMapIndexList = GuoLuTableGenerateHelper.GetGuoLuBiaoDuiBiSetting();
                // Removes numeric suffixes so that table variants share one setting: "t_1_2" and
                // "t_3" both become "t".
                Regex regex = new Regex(@"_\d_?\d?");
                string procTableName = regex.Replace(tableName, string.Empty);
                for (int i = 0; i < this.GLBIndicators.Count; i++)
                {
                    ModelGLBIndicator item = this._GLBIndicators[i];
                    // Unchecked indicators and those with xuhao 0 are skipped.
                    if (item != null && item.IsChecked && item.xuhao != 0)
                    {
                        short xuhao = item.xuhao;
                        // For example, base name "t" and xuhao 5 match a setting with Key1 "t" and
                        // Key3 "5". If its Key2 is "4", last year is queried with 4. A Key2 that
                        // isn't a number makes Convert.ToInt16 throw, and the catch then discards
                        // the whole list.
                        GenericKV<string, string, string, string, string> procTableIndexMap = procTableMapIndexList.FirstOrDefault(k => k.Key1 == procTableName && k.Key3 == xuhao.ToString());
                        if (procTableIndexMap != null && !string.IsNullOrEmpty(procTableIndexMap.Key2))
                        {
                            // The GuoLuJiBie and QuShuLeiXing properties read the fields just
                            // stored, so they equal the arguments.
                            DataTable selectDataTableForCurrentYear = dalGlbInfo.SelectDataTable(tableName, SelectedGlbInfo.DQDM, xuhao, GuoLuJiBie, QuShuLeiXing);
                            DataTable selectDataTableForLastYear = dalGlbInfo.SelectDataTableByDataBaseName(LastYearDatabaseInfo.LastDataBase, tableName, SelectedGlbInfo.DQDM, Convert.ToInt16(procTableIndexMap.Key2), GuoLuJiBie, QuShuLeiXing);
                            if (selectDataTableForCurrentYear != null && selectDataTableForLastYear != null)
                            {
                                // The current-year table drops three columns but the last-year
                                // table keeps dwdm. If a named column is missing, Remove throws
                                // and the method returns null.
                                selectDataTableForCurrentYear.Columns.Remove("id");
                                selectDataTableForCurrentYear.Columns.Remove("dwdm");
                                selectDataTableForCurrentYear.Columns.Remove("lsjbdm");
                                selectDataTableForLastYear.Columns.Remove("id");
                                selectDataTableForLastYear.Columns.Remove("lsjbdm");
                                dataEx = new IxvoLia.Common.DataTableEx
                                {
                                    Indicator = item.zhibiao,
                                    DataTable = selectDataTableForCurrentYear,
                                    SecondDataTable = selectDataTableForLastYear,
                                    TableIndex = SelectedGlbInfo.ZBBH,
                                    Theme1 = SelectedGlbInfo.biaoti1
                                };
                                // Rewrites the second title to match the selected type. For 总计,
                                // both 地方 and 中央 become 合计. Any other type value leaves Theme2
                                // unset.
                                if (!string.IsNullOrEmpty(SelectedGlbInfo.biaoti2))
                                {
                                    switch ((GuoLuDuiBiQuShuLeiXing)QuShuLeiXing)
                                    {
                                        case GuoLuDuiBiQuShuLeiXing.总计:
                                            dataEx.Theme2 = SelectedGlbInfo.biaoti2.Replace("地方", "合计");
                                            dataEx.Theme2 = dataEx.Theme2.Replace("中央", "合计");
                                            break;
                                        case GuoLuDuiBiQuShuLeiXing.中央:
                                            dataEx.Theme2 = SelectedGlbInfo.biaoti2.Replace("地方", "中央");
                                            dataEx.Theme2 = dataEx.Theme2.Replace("合计", "中央");
                                            break;
                                        case GuoLuDuiBiQuShuLeiXing.地方:
                                            dataEx.Theme2 = SelectedGlbInfo.biaoti2.Replace("合计", "地方");
                                            dataEx.Theme2 = dataEx.Theme2.Replace("中央", "地方");
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                // An indicator is added only when both queries returned a table;
                                // otherwise it is dropped without notice.
                                dataExs.Add(dataEx);
                            }
                        }
                    }
                }
                return dataExs;
            }
            catch
            {
                // Any exception yields null, the same result as a missing prerequisite.
                return null;
            }
        }
    }
}
