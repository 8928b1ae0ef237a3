/*
 * Shows a generated table in the gcSpreadSheet control and lets the user export it to Excel,
 * change the money unit and print it. Callers set SelectedGlbInfo, TransferLevel, QuShuLeiXing and
 * GLBIndicatorList, then call GenerateGuoLuoTable, which hands the data to the static
 * GuoLuTableGenerateHelper to fill the sheet. The unit combo box and IsKeepDecimal write into
 * static settings on that helper as well as into local state. A unit change raises
 * OnChangeUnitHandler so the owner can react. Printing goes through BaoBiaoPrinterInterface with
 * the selected table, level values, unit and checked indicators.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Model;
using GrapeCity.Windows.SpreadSheet.Data;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using IxvoLia.Configuration;
using IxvoLia.Model.Enums;
using GrapeCity.Windows.SpreadSheet;
using GrapeCity.Windows.SpreadSheet.UI;
using log4net;
using Beldevo.Year_2017_Rep.View.bbdy;
using Beldevo.Year_2017_Rep.Common;
using DataTableEx = IxvoLia.Common.DataTableEx;

namespace Beldevo.Year_2017_Rep.View.glbcx
{
    /// <summary>
    /// GuoLuTablePresenter.xaml 的交互逻辑
    /// </summary>
    public partial class GuoLuTablePresenter : UserControl
    {
        #region event
        /// <summary>
        /// Raised after a unit choice has been written to the helper and to the local unit field,
        /// carrying the combo box's selection event args.
        /// </summary>
        public event Action<RoutedEventArgs> OnChangeUnitHandler;
        #endregion
        #region property
        /// <summary>
        /// 选择的过程表实体对象
        /// </summary>
        public ModelGLBInfo SelectedGlbInfo
        {
            get
            {
                return this._SelectedGlbInfo;
            }
            set
            {
                // The value is stored even when null, but only a non-null value updates the unit
                // selector, so setting null leaves its visibility as it was.
                this._SelectedGlbInfo = value;
                if (this._SelectedGlbInfo != null)
                {
                    // Z5 tables hide the unit selector. Other tables show it again.
                    if (this._SelectedGlbInfo.TableName.ToUpper().StartsWith("Z5"))
                    {
                        this.cmbUnit.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        this.cmbUnit.Visibility = Visibility.Visible;
                    }
                }
            }
        }
        /// <summary>
        /// 选择的过录表级别  中央  区属  地方
        /// </summary>
        public int TransferLevel
        {
            // Cast to GuoLuJiBie when printing, so it must hold a value of that enum.
            get;
            set;
        }
        /// <summary>
        /// 区属类型  合计  中央  地方
        /// </summary>
        public int QuShuLeiXing { get; set; }

        /// <summary>
        /// 可以打印的指标
        /// </summary>
        public ObservableCollection<ModelGLBIndicator> GLBIndicatorList { get; set; }
        /// <summary>
        /// 是否保留两位小数
        /// </summary>
        public bool IsKeepDecimal
        {
            get
            {
                return this._IsKeepDecimal;
            }
            set
            {
                // The helper flag is static, so the choice also applies to tables the helper
                // generates later, whichever presenter asks for them.
                this._IsKeepDecimal = value;
                GuoLuTableGenerateHelper.IsRetainTwoDecimal = value;
            }
        }
        #endregion
        #region private
        private ModelGLBInfo _SelectedGlbInfo;
        /// <summary>
        /// Only the setter pushes to the helper, so this initial false is not written there, and
        /// the helper keeps its own value until the property is set.
        /// </summary>
        private bool _IsKeepDecimal = false;
        /// <summary>
        /// Starts as JiSuanUnit_YuanCe, which none of the combo box cases sets; it changes only
        /// when the user picks one of the four listed units.
        /// </summary>
        JiSuanUnit jiSuanUnit = JiSuanUnit.JiSuanUnit_YuanCe;
        ILog log = LogManager.GetLogger(typeof(GuoLuTablePresenter));
        #endregion
        #region ctor
        public GuoLuTablePresenter()
        {
            this.InitializeComponent();
        }
        #endregion
        #region method
        /// <summary>
        /// 为GrapeCitySpreadSheet生成预览表格
        /// </summary>
        /// <param name="datatableList">DataTable列表数据</param>
        /// <param name="buChongZiLiaoDataTable">补充资料表</param>
        public void GenerateGuoLuoTable(List<DataTableEx> datatableList,DataTable buChongZiLiaoDataTable = null)
        {
            // With no main rows the table is still generated when supplementary data exists. Only
            // when both are empty does the user see a message and nothing is drawn. For example, a
            // null list with a three-row supplementary table goes on to generation.
            if (datatableList == null || datatableList.Count == 0)
            {
                // 补充资料中有数据的过录表不需要提示数据为空
                if(null==buChongZiLiaoDataTable||buChongZiLiaoDataTable.Rows.Count==0)
                {
                    MessageBox.Show("查询无数据！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
            }

            // The helper may receive a null or empty list here, when only supplementary rows
            // exist.
            GuoLuTableGenerateHelper.GenerateGuoLuTable(this.gcSpreadSheet, datatableList, buChongZiLiaoDataTable);
        }
        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a selected table there is no name to build, so export silently does
                // nothing.
                if (SelectedGlbInfo == null)
                {
                    return;
                }

                // Values other than 0, 1 or 2 leave level empty, and the file name is then built
                // without the bracketed suffix.
                string level = "";
                switch (QuShuLeiXing)
                {
                    case 0:  // 合计
                        level = "合计";
                        break;
                    case 1: // 中央
                        level = "中央";
                        break;
                    case 2:  // 地方
                        level = "地方";
                        break;
                }

                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "Excel Files (*.xlsx)|*.xlsx|Excel Files (*.xls)|*.xls";
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;
                // Example: year 2017, region name A, code C, title T and QuShuLeiXing 1 suggest
                // "2017_A_C_T[中央]".
                dialog.FileName = string.IsNullOrEmpty(level) ?
                    string.Format("{0}_{1}_{2}_{3}",
                    UserContext.Instance.CurrentYear,
                    SelectedGlbInfo.DQMC,
                    SelectedGlbInfo.DQDM,
                    SelectedGlbInfo.biaoti1) :
                    string.Format("{0}_{1}_{2}_{3}[{4}]",
                    UserContext.Instance.CurrentYear,
                    SelectedGlbInfo.DQMC,
                    SelectedGlbInfo.DQDM,
                    SelectedGlbInfo.biaoti1, level);
                dialog.AddExtension = true;
                dialog.Title = "保存为Excel文件";
                // The dialog result is ignored; the file name check below decides whether to
                // continue.
                dialog.ShowDialog();

                // A name without a colon, such as the suggested name left unchanged after a
                // cancel, holds no drive path, so the export ends without writing.
                if (dialog.FileName.IndexOf(":") < 0)
                {
                    return;
                }

                // FileMode.Create overwrites an existing file, and the using block closes the
                // stream even if saving throws.
                using (FileStream stream = new FileStream(dialog.FileName, FileMode.Create, FileAccess.Write))
                {
                    // The active sheet takes the table's ZBBH as its name, and that becomes the
                    // worksheet name in the saved file.
                    gcSpreadSheet.ActiveSheet.Name = SelectedGlbInfo == null ? "Sheet1" : SelectedGlbInfo.ZBBH;
                    // Only an .xls extension, in any letter case, picks the older format; anything
                    // else, including .xlsx, saves as XLSX.
                    ExcelFileFormat fileFormat =
                       Path.GetExtension(dialog.FileName).Equals(".xls", StringComparison.CurrentCultureIgnoreCase)
                           ? ExcelFileFormat.XLS
                           : ExcelFileFormat.XLSX;
                    this.gcSpreadSheet.Workbook.SaveExcel(stream, fileFormat, ExcelSaveFlags.SaveAsViewed | ExcelSaveFlags.AutoRowHeight);
                }
                MessageBox.Show("导出Excel成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                // Failures from the file stream or the save end up here and are logged before the
                // user is told the export failed.
                log.Error("过录表查询中导出Excel【btnExprotExcel_Click】方法出错", ex);
                MessageBox.Show("导出Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void cmbUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection, or one that is not a ComboBoxItem, changes nothing and raises
            // no event.
            ComboBoxItem itemSelected = cmbUnit.SelectedItem as ComboBoxItem;

            if (itemSelected == null)
            {
                return;
            }

            // Matching is on the item's displayed text, so the XAML items must carry exactly these
            // four strings. Any other text leaves both unit settings unchanged but still raises
            // OnChangeUnitHandler.
            string content = itemSelected.Content.ToString();
            switch (content)
            {
                case "元":
                    // The helper's static unit and the local field passed to PrintGLB are set
                    // together so the sheet and the printout use the same unit.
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

            if (this.OnChangeUnitHandler != null)
            {
                this.OnChangeUnitHandler(e);
            }
        }

        private void btnPrinterSetting_Click(object sender, RoutedEventArgs e)
        {
            // Opens the printer configuration through the shared print interface; nothing from
            // this control is passed.
            BaoBiaoPrinterInterface.SetPrintConfig();
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // Only a null list stops printing with a message; an empty list, or one with nothing
            // checked, still prints with an empty selection.
            if (this.GLBIndicatorList == null)
            {
                MessageBox.Show("选择的过录指标为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // Checked indicators are copied into a new collection, leaving GLBIndicatorList itself
            // unchanged.
            ObservableCollection<ModelGLBIndicator> GLBIndicatorListSelected = new ObservableCollection<ModelGLBIndicator>();
            foreach (ModelGLBIndicator item in this.GLBIndicatorList)
            {
                if (item.IsChecked)
                {
                    GLBIndicatorListSelected.Add(item);
                }
            }
            // Requires SelectedGlbInfo to be set. TransferLevel and QuShuLeiXing are cast straight
            // to their enums, so callers must set all three before printing.
            BaoBiaoPrinterInterface.PrintGLB(
                SelectedGlbInfo.DQDM,
                SelectedGlbInfo.TableName,
                SelectedGlbInfo.TableNameG,
                (GuoLuJiBie)this.TransferLevel,
                (QuShuLeiXing)this.QuShuLeiXing,
                jiSuanUnit,
                GLBIndicatorListSelected);
        }

        #endregion
    }
}
