/*
 * Backs a spreadsheet view of one report table with two commands, export to Excel and print.
 * Export works on the control held in SpreadSheet, which must be assigned before the command runs.
 * It expands an optional row group and shows the top header rows, saves the sheet, then has
 * RestoreAfterExport put both back, whether the save succeeds or fails after a file was chosen.
 * TableDBName decides both the worksheet name written to the file and how many header rows are
 * toggled. Printing leaves the grid alone and passes the table code, region code, level code and
 * money setting to BaoBiaoPrinterInterface.PrintZb.
 */
using System;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using IxvoLia.Module;
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Model;
using GrapeCity.Windows.SpreadSheet;
using GrapeCity.Windows.SpreadSheet.UI;
using System.Windows.Threading;
using System.IO;
using Microsoft.Win32;
using Beldevo.Year_2017_Rep.View.bbdy;
using IxvoLia.DataTransService;
using IxvoLia.CustomControl;
using GrapeCity.Windows.SpreadSheet.Data;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;

namespace Beldevo.Year_2017_Rep.View.bbdb
{
    public class zbdbPresentViewModel : ViewModelBase
    {
        /// <summary>
        /// Row index used to find a row range group at level 0. The group is expanded for export
        /// and collapsed again afterwards, and 0 switches this group handling off.
        /// </summary>
        int hiderow = 0;

        #region 属性
        string _dqdm;
        /// <summary>
        /// Region code, used in the default export file name and passed to printing. Unlike
        /// BiaoTou, setting it raises no change notification.
        /// </summary>
        public string DQDM
        {
            get
            {
                return _dqdm;
            }
            set
            {
                _dqdm = value;
            }
        }
        string _dqmc;
        public string DQMC
        {
            get
            {
                return _dqmc;
            }
            set
            {
                _dqmc = value;
            }
        }


        public string BiaoTou
        {
            get
            {
                return _BiaoTou;
            }
            set
            {
                _BiaoTou = value;
                this.RaisePropertyChanged("BiaoTou");
            }
        }
        public string BiaoHao
        {
            get
            {
                return _BiaoHao;
            }
            set
            {
                _BiaoHao = value;
                this.RaisePropertyChanged("BiaoHao");
            }
        }
        public string TianBaoDanWei
        {
            get
            {
                return _TianBaoDanWei;
            }
            set
            {
                _TianBaoDanWei = value;
                this.RaisePropertyChanged("TianBaoDanWei");
            }
        }
        string _tableDBName;
        /// <summary>
        /// Table code, compared in lower case (for example z1 or z8_1). Export calls ToLower on it
        /// without a null check, while SetBiaoTouVisible just does nothing when it is null or
        /// empty.
        /// </summary>
        public string TableDBName
        {
            get
            {
                return _tableDBName;
            }
            set
            {
                _tableDBName = value;
            }
        }

        GcSpreadSheet _SpreadSheet;
        /// <summary>
        /// Export does nothing while this is null, not yet initialized, or showing any sheet but
        /// the first.
        /// </summary>
        public GcSpreadSheet SpreadSheet
        {
            get
            {
                return _SpreadSheet;
            }
            set
            {
                _SpreadSheet = value;
            }
        }
        string _BiaoTou = string.Empty;
        string _BiaoHao = string.Empty;
        string _TianBaoDanWei = string.Empty;

        double _MoneyChange;
        public double MoneyChange
        {
            get
            {
                return _MoneyChange;
            }
            set
            {
                _MoneyChange = value;
            }
        }

        string _Lsjbdm;
        public string Lsjbdm
        {
            get
            {
                return _Lsjbdm;
            }
            set
            {
                _Lsjbdm = value;
            }
        }

        bool _IsLoadingVisible;
        public bool IsLoadingVisible
        {
            get
            {
                return _IsLoadingVisible;
            }
            set
            {
                _IsLoadingVisible = value;
                this.RaisePropertyChanged("IsLoadingVisible");
                // Switching the indicator on always resets the wait text, so a message from an
                // earlier run does not carry over.
                if (value)
                {
                    this.LoadingWaitContent = "正在处理...";
                }
            }
        }

        string _LoadingWaitContent = "正在处理...";
        public string LoadingWaitContent
        {
            get
            {
                return _LoadingWaitContent;
            }
            set
            {
                _LoadingWaitContent = value;
                this.RaisePropertyChanged("LoadingWaitContent");
            }
        }

        RelayCommand<RoutedEventArgs> _ExportexcelCmd;
        public RelayCommand<RoutedEventArgs> ExportexcelCmd
        {
            get
            {
                return _ExportexcelCmd;
            }
            set
            {
                _ExportexcelCmd = value;
                this.RaisePropertyChanged("ExportexcelCmd");
            }
        }
        RelayCommand<RoutedEventArgs> _PrintExcelCmd;
        public RelayCommand<RoutedEventArgs> PrintExcelCmd
        {
            get
            {
                return _PrintExcelCmd;
            }
            set
            {
                _PrintExcelCmd = value;
                RaisePropertyChanged("PrintExcelCmd");
            }
        }

        protected static log4net.ILog log = log4net.LogManager.GetLogger(typeof(zbdbPresentViewModel));
        #endregion
        #region 构造函数
        public zbdbPresentViewModel()
            : base()
        {
            ExportexcelCmd = new RelayCommand<RoutedEventArgs>(ExportexcelCmdHandler);
            PrintExcelCmd = new RelayCommand<RoutedEventArgs>(PrintExcelCmdHandler);
        }
        #endregion
        #region 方法
        /// <summary>
        /// 导出EXCEL
        /// </summary>
        /// <param name="evt"></param>
        void ExportexcelCmdHandler(RoutedEventArgs evt)
        {
            // Set only after the user confirms the dialog, so the catch restores the grid only
            // when the steps that changed it may have run.
            bool exporting = false;
            try
            {
                #region 数据有效性检查
                // Any other state ends the command silently, with no message.
                if (this.SpreadSheet != null && this.SpreadSheet.IsInitialized && this.SpreadSheet.ActiveSheetIndex == 0)
                {
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Filter = "Excel files (*.xlsx)|*.xlsx|Excel files (*.xls)|*.xls";
                    dialog.FilterIndex = 1;
                    dialog.FileName = string.Format("2017_{0}_{1}_{2}", DQMC, DQDM, BiaoHao);
                    if (dialog.ShowDialog() ?? false)
                    {
                        exporting = true;
                        // The group is expanded first so its rows are visible, because the save
                        // below passes IgnoreHiddenRows.
                        if (hiderow != 0)
                        {
                            RangeGroupInfo groupinfo1 = this.SpreadSheet.ActiveSheet.RowRangeGroup.Find(this.hiderow, 0);
                            if (groupinfo1 != null)
                            {
                                this.SpreadSheet.ActiveSheet.RowRangeGroup.Expand(groupinfo1, true);
                            }
                        }

                        // Header rows are made visible so they end up in the file;
                        // RestoreAfterExport hides them again.
                        this.SetBiaoTouVisible(true);
                        Stream stream = dialog.OpenFile();
                        string fileName = dialog.SafeFileName;
                        GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat format = GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLS;
                        // The extension check is case-sensitive. Only names ending in lower-case
                        // .xlsx get XLSX; everything else, including .XLSX, is written as XLS.
                        if (fileName.EndsWith(".xlsx"))
                        {
                            format = GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX;
                        }
                        else
                        {
                            format = GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLS;
                        }
                        // Builds the sheet name by substitution. Z1F_xzhz becomes z1f, then 教财综1f,
                        // then 教财综1附. z8_1 becomes 教财综8_1, then 教财综8-1. Latin letters left over
                        // are upper-cased at the end.
                        string TableName = this.TableDBName.ToLower().Replace("_xzhz", "");
                        TableName = TableName.ToLower().Replace("z", "教财综");
                        TableName = TableName.ToLower().Replace("j", "简");
                        TableName = TableName.ToLower().Replace("f", "附");
                        TableName = TableName.Replace("_", "-");
                        this.SpreadSheet.ActiveSheet.Name = TableName.ToUpper();
                        // Writes into the stream the dialog opened. Hidden rows and columns are
                        // left out, which is why the group and header rows were shown above.
                        this.SpreadSheet.SaveExcel(stream, format, GrapeCity.Windows.SpreadSheet.Data.ExcelSaveFlags.IgnoreHiddenRows | GrapeCity.Windows.SpreadSheet.Data.ExcelSaveFlags.IgnoreHiddenColumns);
                        // If saving throws, the stream stays open. The row group and header rows
                        // are restored and the user is told.
                        stream.Close();
                        this.RestoreAfterExport();
                        MessageBox.Show("导出成功!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                log.Error("导出Excel方法【ExportexcelCmdHandler】出错", ex);
                // Clears the indicator in case a caller set it; this handler never sets it.
                this.IsLoadingVisible = false;
                if (exporting)
                {
                    this.RestoreAfterExport();
                }
                MessageBox.Show("导出失败!", "提示", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Collapses the row group again and hides the header rows, as they were before the export.
        /// </summary>
        private void RestoreAfterExport()
        {
            // Mirrors the expand step in the export, with the same lookup at row hiderow and level
            // 0, but collapsing. Nothing happens when no group is found.
            if (hiderow != 0)
            {
                RangeGroupInfo groupinfo1 = this.SpreadSheet.ActiveSheet.RowRangeGroup.Find(this.hiderow, 0);
                if (groupinfo1 != null)
                {
                    this.SpreadSheet.ActiveSheet.RowRangeGroup.Expand(groupinfo1, false);
                }
            }
            this.SetBiaoTouVisible(false);
        }

        /// <summary>
        /// 打印EXCEL，改造后改为使用入口打印
        /// </summary>
        /// <param name="evt"></param>
        void PrintExcelCmdHandler(RoutedEventArgs evt)
        {
            // Only the empty string is defaulted; a null Lsjbdm reaches PrintZb unchanged.
            if (Lsjbdm == "")
            {
                Lsjbdm = "3";
            }

            // The grid and the header-row state play no part in printing, and the last argument is
            // always false.
            BaoBiaoPrinterInterface.PrintZb(this.TableDBName, this.DQDM, this.Lsjbdm, this.MoneyChange, false);
        }
        /// <summary>
        /// 设置导出和打印时工作表表头是否可见
        /// </summary>
        /// <param name="visible"></param>
        void SetBiaoTouVisible(bool visible)
        {
            // With no table code the header height is unknown, so no rows are toggled.
            if(string.IsNullOrEmpty(this.TableDBName))
            {
                return;
            }
            // Rows 0 through maxRowIndex inclusive are toggled. That is 9 rows by default and 8
            // rows for z1, z1f, z9, z10 and any code starting with z6 or z8. The lower-cased code
            // is compared, so Z1F also gets 8.
            int maxRowIndex = 8;
            string tableNameSmall = this.TableDBName.ToLower();
            if (tableNameSmall == "z1" || tableNameSmall == "z1f" || tableNameSmall.StartsWith("z8") || tableNameSmall == "z9" 
				|| tableNameSmall=="z10"  || tableNameSmall.StartsWith("z6"))
            {
                maxRowIndex = 7;
            }

            // The active sheet must have at least maxRowIndex + 1 rows.
            Worksheet activeSheet = this.SpreadSheet.ActiveSheet;
            for (int i = 0; i <= maxRowIndex; i++)
            {
                activeSheet.Rows[i].IsVisible = visible;
            }
        }
        #endregion
    }
}
