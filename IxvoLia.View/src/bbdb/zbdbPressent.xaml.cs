/*
 * Shows one comparison summary table in a spreadsheet inside an MDI child window. The caller sets
 * SelectedZBInfo and LastYearDatabaseInfo, then calls ShowZBPresent. That method copies the query
 * values into the view model and loads the current data and, for most tables, the prior-year data.
 * It then wraps both in one ZBDataTableEx, which ZongBiaoTableGenerateHelper draws into
 * gcSpreadSheet. The Loaded handler fills the header fields from SelectedZBInfo, and the print
 * button prints the active sheet.
 */
using IxvoLia.CustomControl;
using IxvoLia.Common;
using IxvoLia.DataAccess.Zbinfor;
using IxvoLia.Model;
using IxvoLia.View.dbsc;
using GrapeCity.Windows.SpreadSheet.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using Beldevo.Model._2015;
using IxvoLia.View.ReportComparison;

namespace IxvoLia.View.bbdb
{
    /// <summary>
    /// zbdbPressent.xaml 的交互逻辑
    /// </summary>
    public partial class zbdbPressent : MdiChild
    {
        /// <summary>
        /// Bound as the DataContext; ShowZBPresent stores the query parameters here before loading.
        /// </summary>
        private zbdbPresentViewModel ViewModel;
        public ModelZBInfo SelectedZBInfo { get; set; }
        public ModelComparedSetting LastYearDatabaseInfo { get; set; }
        public zbdbPressent()
        {
            this.InitializeComponent();
            ViewModel = new zbdbPresentViewModel();
            this.DataContext = ViewModel;
        }

        public void ShowZBPresent(string dqdm, string dbName, string quShuLeiXing, double Moneychange)
        {
            // The wait indicator is hidden in the finally block, so it clears on success, on
            // failure and on the early returns.
            ucLoadwait.Visibility = System.Windows.Visibility.Visible;
            // Background priority lets the wait indicator render before the load, which then runs
            // synchronously on the UI thread.
            this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // If either property is unset, nothing is drawn and no message is shown.
                        if (this.SelectedZBInfo == null || this.LastYearDatabaseInfo == null)
                        {
                            return;
                        }
                        IDALZb dal = DataAccess.DALResolver.Instance.Resolve<IDALZb>();
                        if (dal == null)
                        {
                            return;
                        }
                        ViewModel.SpreadSheet = gcSpreadSheet;
                        ViewModel.Lsjbdm = quShuLeiXing;
                        ViewModel.MoneyChange = Moneychange;
                        ViewModel.TableDBName = dbName;
                        ViewModel.DQDM = dqdm;
                        ViewModel.DQMC = SelectedZBInfo.DQMC;
                        //获取数据，并生成汇总报表
                        ZBDataTableEx zbDataTableEx = null;
                        // Lowercased so the lowercase prefix checks below match whatever the
                        // stored name's case.
                        string tableName = SelectedZBInfo.TableName.ToLower();
                        List<ZBDataTableEx> zbList = new List<ZBDataTableEx>();
                        DataTable dt = dal.LoadDataTable(tableName, dqdm, ViewModel.Lsjbdm, null);
                        DataTable ldt = null;
                        //这几类表不加载去年数据
                        if (!(tableName.StartsWith("z4d") || tableName.StartsWith("z4jd") || tableName.StartsWith("z4df") || tableName.StartsWith("z4jdf")))
                        {
                            // Tables with the listed prefixes skip this, so for a table named
                            // "z4d1" the SecondDataTable stays null.
                            ldt = dal.SelectLastDataTableByDataBaseName(LastYearDatabaseInfo.LastDataBase, tableName, dqdm, ViewModel.Lsjbdm);
                        }
                        zbDataTableEx = new ZBDataTableEx();
                        zbDataTableEx.TableIndex = SelectedZBInfo.ZBBH;
                        zbDataTableEx.Theme1 = SelectedZBInfo.biaoti1;
                        zbDataTableEx.Theme2 = SelectedZBInfo.biaoti2;
                        zbDataTableEx.MoneyChange = ViewModel.MoneyChange;
                        zbDataTableEx.TianBaoDanWei = SelectedZBInfo.DQMC;
                        zbDataTableEx.DataTable = dt;
                        zbDataTableEx.SecondDataTable = ldt;
                        zbList.Add(zbDataTableEx);
                        // The list holds exactly one table, so a single comparison table is
                        // generated.
                        ZongBiaoTableGenerateHelper.GenerateZongBiaoDuiBiTable(gcSpreadSheet, zbList);
                    }
                    catch (Exception ex)
                    {
                        // The full exception text, stack trace included, is shown to the user.
                        MessageBox.Show("显示综表失败：" + ex.ToString(), "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    finally
                    {
                        ucLoadwait.Visibility = System.Windows.Visibility.Hidden;
                    }
                }), System.Windows.Threading.DispatcherPriority.Background);
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // SelectedZBInfo is read without a null check, so it must be set before the window
            // loads.
            ViewModel.BiaoTou = this.SelectedZBInfo.biaoti1;
            // For example, a ZBBH of "3" gives "教财3表".
            ViewModel.BiaoHao = "教财" + SelectedZBInfo.ZBBH + "表";
            ViewModel.TianBaoDanWei = SelectedZBInfo.DQMC;
            this.WindowState = WindowState.Maximized;
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            PrintInfo info = new PrintInfo();
            info.FitPagesWide = -1;
            // Fits the print height to one page; "&P" in the footer is replaced by the page
            // number.
            info.FitPagesTall = 1;
            info.FooterCenter = "第 &P 页";
            info.ShowRowHeader = VisibilityType.Show;
            info.ShowColumnHeader = VisibilityType.Show;
            gcSpreadSheet.ActiveSheet.PrintInfo = info;
            // Only the active sheet is printed.
            gcSpreadSheet.Print(gcSpreadSheet.ActiveSheetIndex);
        }
    }
}
