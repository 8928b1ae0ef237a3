/*
 * Hosts the spreadsheet view of a generated table and its toolbar actions: unit choice, Excel
 * export, printer setup and printing. The host sets SelectedGlbInfo, GuoLuJiBie, QuShuLeiXing and
 * GLBIndicatorList, then calls GenerateGuoLuoTable, which hands the data to
 * GuoLuTableGenerateHelper to fill gcSpreadSheet. A unit change writes the choice both to the
 * helper's static JiSuanUnit_GuoLuBiaoQuery and to a local field that printing uses. It then
 * raises OnChangeUnitHandler so the host can react. Export saves the workbook as it currently
 * stands, and printing sends only the checked indicators.
 */
using IxvoLia.Common;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using GemBox.Spreadsheet;
using System.IO;
using System.Collections.ObjectModel;
using IxvoLia.DataAccess.GlbInfo;
using IxvoLia.DataAccess;
using System.Data;
using IxvoLia.View.bbdy;
namespace IxvoLia.View.GuoLuTables
{
    /// <summary>
    /// glbPresent.xaml 的交互逻辑
    /// </summary>
    public partial class glbPresent_2015 : UserControl
    {
        public ModelGLBInfo SelectedGlbInfo
        {
            set;
            get; 
        }

        /// <summary>
        /// Held as an int and cast to the GuoLuJiBie enum when printing; QuShuLeiXing below is
        /// handled the same way.
        /// </summary>
        public int GuoLuJiBie
        {
            set;
            get;
        }

        public int QuShuLeiXing
        {
            set;
            get;
        }

        public ObservableCollection<ModelGLBIndicator> GLBIndicatorList
        {
            set;
            get;
        }

        /// <summary>
        /// Raised after every cmbUnit selection change, even when the caption matches none of the
        /// handled units.
        /// </summary>
        public event Action<RoutedEventArgs> OnChangeUnitHandler;

        /// <summary>
        /// Starts as 万亿元 and changes only when cmbUnit selects one of the four captions handled
        /// below. Printing passes whatever value it holds.
        /// </summary>
        private JiSuanUnit jiSuanUnit = JiSuanUnit.万亿元;
        private ILog log = LogManager.GetLogger((typeof(glbPresent_2015)));
        public glbPresent_2015()
        {
            InitializeComponent();
        }

        public void GenerateGuoLuoTable(List<DataTableEx> datatableList,DataTable buChongZiLiaoDataTable=null)
        {
            // The message appears only when both sources are empty. If either one has rows,
            // generation goes ahead; for example, an empty list with a one-row
            // buChongZiLiaoDataTable still builds the sheet.
            if (datatableList == null || datatableList.Count == 0)
            {
                if (buChongZiLiaoDataTable == null || buChongZiLiaoDataTable.Rows.Count == 0)
                {
                    MessageBox.Show("查询无数据！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }

            GuoLuTableGenerateHelper.GenerateGuoLuTable(gcSpreadSheet, datatableList, buChongZiLiaoDataTable: buChongZiLiaoDataTable);
        }

        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                //保存的类型设定为Excel
                sfd.Filter = "Execl files (*.xlsx)|*.xlsx|Execl files (*.xls)|*.xls";
                sfd.FilterIndex = 0;
                sfd.RestoreDirectory = true;
                // The suggested name is the literal prefix 2016_ followed by DQMC, DQDM and
                // biaoti1 joined by underscores, with biaoti2 in square brackets.
                sfd.FileName = string.Format("2016_{0}_{1}_{2}[{3}]",
                  SelectedGlbInfo.DQMC, SelectedGlbInfo.DQDM, SelectedGlbInfo.biaoti1, SelectedGlbInfo.biaoti2);
                // 设定自动加入扩展名
                sfd.AddExtension = true;
                // 设定保存对话框标题
                sfd.Title = "保存为Excel文件";
                sfd.ShowDialog();
                // This check works because the suggested name contains no colon, while a full path
                // chosen in the dialog does.
                if (sfd.FileName.IndexOf(":") < 0) return; //被点了取消 

                using (var stream = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write))
                {
                    // Naming the active sheet after ZBBH puts that value on the saved file's tab.
                    gcSpreadSheet.ActiveSheet.Name = SelectedGlbInfo==null?"Sheet1":SelectedGlbInfo.ZBBH;
                    // Only an .xls extension, compared case-insensitively, selects XLS; any other
                    // extension is written as XLSX.
                    GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat fileFormat = Path.GetExtension(sfd.FileName).Equals(".xls", StringComparison.CurrentCultureIgnoreCase) ? GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLS : GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX;
                    this.gcSpreadSheet.Workbook.SaveExcel(stream, fileFormat);
                }

                MessageBox.Show("导出Excel成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                // Any failure in the dialog, file creation or save is logged and reported to the
                // user, not rethrown.
                log.Error("过录表查询中导出Excel【btnExprotExcel_Click】方法出错", ex);
                MessageBox.Show("导出Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void cmbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = cmbUnit.SelectedItem as ComboBoxItem;
            if (null == item)
            {
                return;
            }
            // Matching is on the item's caption text. An unknown caption leaves both the helper's
            // static unit and the local field unchanged.
            switch (item.Content.ToString())
            {
                case "元":
                    GuoLuTableGenerateHelper.JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.Yuan;
                    this.jiSuanUnit = JiSuanUnit.Yuan;
                    break;
                case "千元":
                    GuoLuTableGenerateHelper.JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.QianYuan;
                    this.jiSuanUnit = JiSuanUnit.QianYuan;
                    break;
                case "万元":
                    GuoLuTableGenerateHelper.JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.WanYuan;
                    this.jiSuanUnit = JiSuanUnit.WanYuan;
                    break;
                case "亿元":
                    GuoLuTableGenerateHelper.JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.YiYuan;
                    this.jiSuanUnit = JiSuanUnit.YiYuan;
                    break;
            }

            if (OnChangeUnitHandler != null)
            {
                OnChangeUnitHandler(e);
            }
        }

        private void btnPrinterSetting_Click(object sender, RoutedEventArgs e)
        {
            BaoBiaoPrinterInterface.SetPrintConfig();
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // Only a null list stops printing here; an empty list, or one with nothing checked, is
            // still passed on.
            if (GLBIndicatorList == null)
            {
                MessageBox.Show("选择的过录指标为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Only checked indicators are printed, in their list order.
            ObservableCollection<ModelGLBIndicator> checkedIndicatorList = new ObservableCollection<ModelGLBIndicator>();
            foreach (var indicator in GLBIndicatorList)
            {
                if (indicator.IsChecked)
                {
                    checkedIndicatorList.Add(indicator);
                }
            }

            BaoBiaoPrinterInterface.PrintGLB(SelectedGlbInfo.DQDM,SelectedGlbInfo.TableName,SelectedGlbInfo.TableNameG, (GuoLuJiBie)this.GuoLuJiBie, (QuShuLeiXing)this.QuShuLeiXing,this.jiSuanUnit, checkedIndicatorList);
        }
    }
}
