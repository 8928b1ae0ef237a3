/*
 * Holds the data behind a report display and offers two commands, one that exports the active
 * sheet to an Excel file and one that prints. That data is the region code and name, the table
 * name, the header texts and the spreadsheet control, all of which the owner fills in and the
 * export reads. Export briefly expands a row group and shows the top header rows so they are
 * written to the file. It then renames the sheet from the table name and saves, and afterwards
 * puts the on-screen sheet back as it was. Printing hands the table name, region code, level code
 * and amount setting to the report printer.
 */
using System;
using System.IO;
using System.Windows;
using log4net;
using IxvoLia.View.bbdy;
using GalaSoft.MvvmLight.Command;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using Microsoft.Win32;

namespace IxvoLia.View.ReportComparison
{
    public class zbdbPresentViewModel : ViewModelBase
    {
        /// <summary>
        /// Row index of a collapsible row group; when it is 0, export skips expanding and
        /// collapsing the group.
        /// </summary>
        private int hiderow;
        private string _dqdm;
        private string _dqmc;
        private string _tableDBName;
        /// <summary>
        /// Must be set by the owner before exporting; while it is null the export command does
        /// nothing.
        /// </summary>
        private GcSpreadSheet _SpreadSheet;
        private string _BiaoTou = string.Empty;
        private string _BiaoHao = string.Empty;
        private string _TianBaoDanWei = string.Empty;
        private double _MoneyChange;
        /// <summary>
        /// Level code passed to the printer; an empty string is replaced by 3 at print time.
        /// </summary>
        private string _Lsjbdm;
        public String DQDM
        {
            get
            {
                return this._dqdm;
            }
            set
            {
                this._dqdm = value;
            }
        }

        public String DQMC
        {
            get
            {
                return this._dqmc;
            }
            set
            {
                this._dqmc = value;
            }
        }

        public String TableDBName
        {
            get
            {
                return this._tableDBName;
            }
            set
            {
                this._tableDBName = value;
            }
        }

        public GcSpreadSheet SpreadSheet
        {
            get { return _SpreadSheet; }
            set { _SpreadSheet = value; }
        }

        public string BiaoTou
        {
            get { return _BiaoTou; }
            set
            {
                _BiaoTou = value;
                this.RaisePropertyChanged("BiaoTou");
            }
        }

        public string BiaoHao
        {
            get { return _BiaoHao; }
            set
            {
                _BiaoHao = value;
                this.RaisePropertyChanged("BiaoHao");
            }
        }

        public string TianBaoDanWei
        {
            get { return _TianBaoDanWei; }
            set
            {
                _TianBaoDanWei = value;
                this.RaisePropertyChanged("TianBaoDanWei");
            }
        }
        public double MoneyChange
        {
            get { return _MoneyChange; }
            set
            {
                _MoneyChange = value;
            }
        }

        public string Lsjbdm
        {
            get { return _Lsjbdm; }
            set
            {
                _Lsjbdm = value;
            }
        }

 

        #region command


        public zbdbPresentViewModel()
        {
            ExportexcelCmd = new RelayCommand<System.Windows.RoutedEventArgs>(this.ExportexcelCmdHandler);
            PrintExcelCmd = new RelayCommand<System.Windows.RoutedEventArgs>(this.PrintExcelCmdHandler);
        }

        private bool _IsLoadingVisible;
        /// <summary>
        /// wait提示显示
        /// </summary>
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set
            {
                _IsLoadingVisible = value;
                this.RaisePropertyChanged("IsLoadingVisible");
                // Showing the indicator resets its text to the default, so a custom message set
                // earlier does not carry over.
                if (value)
                {
                    this.LoadingWaitContent = "正在处理...";
                }
            }
        }

        private string _LoadingWaitContent = "正在处理...";
        /// <summary>
        /// wait提示内容
        /// </summary>
        public string LoadingWaitContent
        {
            get { return _LoadingWaitContent; }
            set
            {
                _LoadingWaitContent = value;
                this.RaisePropertyChanged("LoadingWaitContent");
            }
        }


        /// <summary>
        /// 导出Excel
        /// </summary>
        private RelayCommand<RoutedEventArgs> _ExportexcelCmd;
        public RelayCommand<RoutedEventArgs> ExportexcelCmd
        {
            get { return _ExportexcelCmd; }
            set
            {
                _ExportexcelCmd = value;
                this.RaisePropertyChanged("ExportexcelCmd");
            }
        }

        /// <summary>
        /// 打印Excel
        /// </summary>
        private RelayCommand<RoutedEventArgs> _PrintExcelCmd;
        public RelayCommand<RoutedEventArgs> PrintExcelCmd
        {
            get { return _PrintExcelCmd; }
            set
            {
                _PrintExcelCmd = value;
                this.RaisePropertyChanged("PrintExcelCmd");
            }
        }
        /// <summary>
        /// Shared by all instances of this type.
        /// </summary>
        protected static ILog log = LogManager.GetLogger(typeof(zbdbPresentViewModel));

        private void ExportexcelCmdHandler(RoutedEventArgs evt)
        {
            // Set only after a file has been chosen, so the catch block restores the sheet only
            // when the export had already started changing it.
            bool exporting = false;
            try
            {
                // Export runs only when the spreadsheet exists, is initialized and its first sheet
                // is active; otherwise the command does nothing and shows no message.
                if ((SpreadSheet != null) && SpreadSheet.IsInitialized && (SpreadSheet.ActiveSheetIndex == 0))
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Filter = "Excel files (*.xlsx)|*.xlsx|Excel files (*.xls)|*.xls";
                    saveFileDialog1.FilterIndex = 1;
                    saveFileDialog1.FileName = String.Format("2016_{0}_{1}_{2}", DQMC, DQDM, BiaoHao);
                    // Cancelling the dialog returns false or null, and nothing is exported.
                    var result = saveFileDialog1.ShowDialog();
                    if (result == true)
                    {
                        exporting = true;
                        if (hiderow != 0)
                        {
                            // The group is expanded before saving so its rows are written out
                            // visible; RestoreAfterExport collapses it again.
                            RangeGroupInfo rowRangeGroupInfo = SpreadSheet.ActiveSheet.RowRangeGroup.Find(hiderow, 0);
                            if (rowRangeGroupInfo != null)
                                SpreadSheet.ActiveSheet.RowRangeGroup.Expand(rowRangeGroupInfo, true);
                        }
                        // Header rows are shown only for the saved file and hidden again
                        // afterwards.
                        SetBiaoTouVisible(true);

                        Stream stream = saveFileDialog1.OpenFile();
                        //导出excel 文件至指定路径中

                        String fileName = saveFileDialog1.SafeFileName;
                        // The format comes from the chosen name's suffix: a name ending in .xlsx
                        // is written as XLSX and anything else as XLS. The test is case-sensitive,
                        // so Report.XLSX is written as XLS.
                        ExcelFileFormat fileFormat = ExcelFileFormat.XLS;
                        if (fileName.EndsWith(".xlsx"))
                        {
                            fileFormat = ExcelFileFormat.XLSX;
                        }
                        else
                        {
                            fileFormat = ExcelFileFormat.XLS;
                        }

                        // Builds the sheet name from the table name: drop _xzhz, replace every z,
                        // j and f with its Chinese word, then turn underscores into hyphens. For
                        // z1f_xzhz this gives z1f, then 教财综1f, then 教财综1附.
                        string bbmc = TableDBName.ToLower().Replace("_xzhz", "");
                        bbmc = bbmc.ToLower().Replace("z", "教财综");
                        bbmc = bbmc.ToLower().Replace("j", "简");
                        bbmc = bbmc.ToLower().Replace("f", "附");
                        bbmc = bbmc.Replace("_", "-");
                        // ToUpper changes only the Latin letters that were not replaced.
                        SpreadSheet.ActiveSheet.Name = bbmc.ToUpper();

                        SpreadSheet.SaveExcel(stream, fileFormat, (ExcelSaveFlags)136);
                        stream.Close();

                        // Collapses the group and hides the header rows again so the on-screen
                        // sheet looks as it did before the export.
                        RestoreAfterExport();

                        MessageBox.Show("导出成功!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }


                }

            }
            catch (Exception e)
            {
                // Errors are logged and shown; the loading indicator is cleared, and the row
                // group and header rows are put back as they were before the export.
                log.Error("导出Excel方法【ExportexcelCmdHandler】出错", e);

                this.IsLoadingVisible = false;
                if (exporting)
                {
                    RestoreAfterExport();
                }
                MessageBox.Show("导出失败!", "提示", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Collapses the row group again and hides the header rows, as they were before the export.
        /// </summary>
        private void RestoreAfterExport()
        {
            // Looks the group up at the same row and collapses it; if no group is found there,
            // nothing changes.
            if (hiderow != 0)
            {
                RangeGroupInfo rowRangeGroupInfo = SpreadSheet.ActiveSheet.RowRangeGroup.Find(hiderow, 0);
                if (rowRangeGroupInfo != null)
                    SpreadSheet.ActiveSheet.RowRangeGroup.Expand(rowRangeGroupInfo, false);
            }
            SetBiaoTouVisible(false);
        }

        private void PrintExcelCmdHandler(RoutedEventArgs evt)
        {
            // Only an empty string is replaced; a null Lsjbdm is passed on unchanged.
            if (Lsjbdm == "")
                Lsjbdm = "3";
            BaoBiaoPrinterInterface.PrintZb(TableDBName, DQDM, Lsjbdm, MoneyChange);
        }

        private void SetBiaoTouVisible(bool visible)
        {
            // Nothing is toggled without a table name, because the number of header rows depends
            // on it.
            if (string.IsNullOrEmpty(TableDBName)) return;
            // Rows 0 through rowindex inclusive are toggled: nine rows by default, and eight for
            // z1, z1f, z9, z10 and names starting with z8 or z6.
            int rowindex = 8;
                string tablenameLower = TableDBName.ToLower();
                if (tablenameLower == "z1" || tablenameLower == "z1f" || tablenameLower.StartsWith("z8") || tablenameLower == "z9"
                    || tablenameLower == "z10" || tablenameLower.StartsWith("z6")) rowindex = 7;
                var worksheet = SpreadSheet.ActiveSheet;
                for (int i = 0; i <= rowindex; i++)
                    worksheet.Rows[i].IsVisible = visible;

        }
        #endregion
    }
}
