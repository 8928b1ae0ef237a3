/*
 * MDI window that shows a side-by-side comparison of one table against last year's database in a
 * spreadsheet, and can export or print it. Callers set SelectedGlbInfo, GLBIndicators and
 * LastYearDatabaseInfo, then call ShowGLBPresent. That method reads, for each checked indicator,
 * the same slice from both databases and collects the pairs. The pairs go to
 * GenerateGuoLuDuiBiTable, which fills gcSpreadSheet. Export and print then work on the active
 * sheet.
 */
using IxvoLia.Common;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.GlbInfo;
using IxvoLia.Model;
using GrapeCity.Windows.SpreadSheet.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using IxvoLia.View.GuoLuTables;
using WPF.MDI;

namespace IxvoLia.View.ReportComparison
{
    /// <summary>
    /// glbdbpresent.xaml 的交互逻辑
    /// </summary>
    public partial class glbdbPresent : MdiChild
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(glbdbPresent));

        public ModelGLBInfo SelectedGlbInfo { get; set; }
        private ObservableCollection<Model.ModelGLBIndicator> _GLBIndicators;
        public ObservableCollection<Model.ModelGLBIndicator> GLBIndicators
        {
            get { return _GLBIndicators; }
            set { _GLBIndicators = value; }
        }
        /// <summary>
        /// Holds -1 until ShowGLBPresent stores the level it is given; the GuoLuJiBie property
        /// reads and writes this same field.
        /// </summary>
        private int _GuoLuJiCi = -1;
        public int GuoLuJiBie
        {
            get { return _GuoLuJiCi; }
            set { _GuoLuJiCi = value; }
        }

        private int _QuShuLeiXing = -1;
        public int QuShuLeiXing
        {
            get { return _QuShuLeiXing; }
            set { _QuShuLeiXing = value; }
        }

        private ModelComparedSetting lastYearDatabaseInfo;
        public ModelComparedSetting LastYearDatabaseInfo
        {
            get { return lastYearDatabaseInfo; }
            set { lastYearDatabaseInfo = value; }
        }

        public glbdbPresent()
        {
            this.InitializeComponent();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // The window opens maximized whenever it loads.
            this.WindowState = WindowState.Maximized;
        }

        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog();
                sfd.Filter = "Execl files (*.xlsx)|*.xlsx|Execl files (*.xls)|*.xls";
                sfd.FilterIndex = 0;
                sfd.RestoreDirectory = true;
                // The default name is built from the region: DQMC "A" and DQDM "1" give
                // "2016_A_1_过录表对比".
                sfd.FileName = string.Format("2016_{0}_{1}_过录表对比", SelectedGlbInfo.DQMC, SelectedGlbInfo.DQDM);
                sfd.AddExtension = true;
                sfd.Title = "保存为Excel文件";
                sfd.ShowDialog();
                // A cancelled dialog keeps the preset name, which has no ':', so the method
                // returns; a chosen local path such as "C:\..." contains one and goes on.
                if (sfd.FileName.IndexOf(":") < 0) return;

                using (FileStream fs = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write))
                {
                    // The sheet is named after the table number, and that name is carried into the
                    // saved workbook.
                    gcSpreadSheet.ActiveSheet.Name = SelectedGlbInfo == null ? "Sheet1" : SelectedGlbInfo.ZBBH;

                    // An ".xls" extension, in any letter case, selects the old binary format; any
                    // other extension saves as XLSX.
                    var type = System.IO.Path.GetExtension(sfd.FileName).Equals(".xls", StringComparison.CurrentCultureIgnoreCase) ? ExcelFileFormat.XLS : ExcelFileFormat.XLSX;
                    gcSpreadSheet.Workbook.SaveExcel(fs, type, ExcelSaveFlags.SaveAsViewed | ExcelSaveFlags.AutoRowHeight, null);
                }
                MessageBox.Show("导出Excel成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                log.Error("过录表对比导出Excel方法出错",ex);
                MessageBox.Show("导出Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            PrintInfo info = new PrintInfo();
            info.FitPagesWide = -1;
            info.FitPagesTall = -1;
            // "&P" in the footer is replaced with the page number on each printed page.
            info.FooterCenter = "第 &P 页";
            info.ShowRowHeader = VisibilityType.Hide;
            info.ShowColumnHeader = VisibilityType.Hide;
            gcSpreadSheet.ActiveSheet.PrintInfo = info;
            // Only the active sheet is printed, without row or column headers.
            gcSpreadSheet.Print(gcSpreadSheet.ActiveSheetIndex);
        }

        public void ShowGLBPresent(int guoLuJiBie, int quShuLeiXing)
        {
            // The wait indicator is shown at once, while the loading is queued at Background
            // priority so the window can render first; the finally block hides it again on every
            // path.
            ucLoadwait.Visibility = System.Windows.Visibility.Visible;
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() =>
            {
                try
                {
                    // If any input is missing, the method returns silently without drawing the
                    // sheet, and the finally block still hides the indicator.
                    if (SelectedGlbInfo == null || GLBIndicators == null||LastYearDatabaseInfo==null)
                        return;
                    IDALGlbInfo dalGlbInfo = DALResolver.Instance.Resolve<IDALGlbInfo>();
                    if (dalGlbInfo == null)
                        return;
                    // Stores the arguments in the backing fields so that the GuoLuJiBie and
                    // QuShuLeiXing reads below use them.
                    _GuoLuJiCi = guoLuJiBie;
                 
                    _QuShuLeiXing = quShuLeiXing;
                  
                    DataTableEx dtNew = null;

                    string tableName = SelectedGlbInfo.TableName.ToLower();

                    var dataTables = new List<DataTableEx>();
                    for (int i = 0; i < GLBIndicators.Count; i++)
                    {
                        var sGlbIndicator = _GLBIndicators[i];
                        if (sGlbIndicator != null && sGlbIndicator.IsChecked)
                        {
                            // Indicators with xuhao 0 are skipped even when checked.
                            if (sGlbIndicator.xuhao != 0)
                            {
                                // The same table, region, indicator number, level and take-type
                                // are read from the current database and from LastDataBase; an
                                // indicator is dropped unless both reads return a table.
                                DataTable dtMain = dalGlbInfo.SelectDataTable(tableName, SelectedGlbInfo.DQDM, (int)sGlbIndicator.xuhao, GuoLuJiBie, QuShuLeiXing);
                                DataTable dtSecond =
                                    dalGlbInfo.SelectDataTableByDataBaseName(LastYearDatabaseInfo.LastDataBase, tableName,
                                                                             SelectedGlbInfo.DQDM,
                                                                             (int) sGlbIndicator.xuhao, GuoLuJiBie,
                                                                             QuShuLeiXing);
                                if (dtMain != null && dtSecond != null)
                                {
                                    dtNew = new DataTableEx();
                                    dtNew.Indicator = sGlbIndicator.zhibiao;
                                    dtNew.DataTable = dtMain;
                                    dtNew.SecondDataTable = dtSecond;
                                    dtNew.TableIndex = SelectedGlbInfo.ZBBH;
                                    dtNew.Theme1 = SelectedGlbInfo.biaoti1;
                                    // Theme2 is rewritten so that its level word matches the
                                    // take-type. For example, biaoti2 "地方本级" becomes "中央本级" for
                                    // type 1. Types other than 0 to 2, or an empty biaoti2, leave
                                    // Theme2 unset.
                                    if (!string.IsNullOrEmpty(SelectedGlbInfo.biaoti2))
                                    {
                                        switch (QuShuLeiXing)
                                        {
                                            case 0:
                                                dtNew.Theme2 = SelectedGlbInfo.biaoti2.Replace("地方", "合计");
                                                dtNew.Theme2 = dtNew.Theme2.Replace("中央", "合计");
                                                break;

                                            case 1:
                                                dtNew.Theme2 = SelectedGlbInfo.biaoti2.Replace("地方", "中央");
                                                dtNew.Theme2 = dtNew.Theme2.Replace("合计", "中央");
                                                break;

                                            case 2:
                                                dtNew.Theme2 = SelectedGlbInfo.biaoti2.Replace("合计", "地方");
                                                dtNew.Theme2 = dtNew.Theme2.Replace("中央", "地方");
                                                break;

                                        }
                                    }
                                    dataTables.Add(dtNew);
                                }
                            }
                        }
                    }

                    // Runs even when no indicator produced data, in which case an empty list is
                    // passed.
                    GuoLuTableGenerateHelper.GenerateGuoLuDuiBiTable(gcSpreadSheet, dataTables, null);
                }
                catch (Exception ex)
                {
                    // The full exception text is shown to the user; nothing is logged here.
                    MessageBox.Show("显示过录表失败：" + ex.ToString(), "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                finally
                {
                    ucLoadwait.Visibility = System.Windows.Visibility.Collapsed;
                }
            }));
        }

    }
}
