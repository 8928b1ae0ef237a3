/*
 * Fills a GrapeCity spreadsheet with a comparison table for the code held in _DQDM against the
 * database chosen as the last-year account, either page by page on screen or all at once into an
 * Excel file. String commands from the view send "query" to a load of page 1 and "export" to the
 * file export. Both read the condition and last-year selectors, run the data-access calls on a
 * background thread, then write the sheet back through the dispatcher. Data starts at row 3, with
 * four leading columns followed by value pairs, and handleStyle marks every pair whose two values
 * differ.
 */
using System;
using System.Linq;
using System.Threading;
using IxvoLia.JTableLib;
using Beldevo.Model._2015;
using System.Collections.Generic;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model._2015;
using Beldevo.Year_2017_Rep.DataAccess.sjdb;
using GrapeCity.Windows.SpreadSheet.UI;
using System.Data;
using Beldevo.Year_2017_Rep.DataAccess;
using Microsoft.Win32;
using GrapeCity.Windows.SpreadSheet.Data;
using Beldevo.Year_2017_Rep.View.Properties;
using System.IO;
using System.Windows;
using Beldevo.Year_2017_Rep.BusinessRelatedControl;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Configuration;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Media;

namespace Beldevo.Year_2017_Rep.View.sjdb
{
    class GaoxiaoDBViewModel : ViewModelBaseWithCommand
    {
        /// <summary>
        /// The on-screen sheet passed in by the view; each query clears and refills it.
        /// </summary>
        GcSpreadSheet gcSpreadSheet;
        /// <summary>
        /// Off-screen sheet created once and reused by every export; OpenXml reloads the template
        /// into it each time.
        /// </summary>
        GcSpreadSheet exportGcSpreadSheet;
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(GaoxiaoDBViewModel));
        private List<ModelDBInfo> modelDBInfoList;
        /// <summary>
        /// ConditionViewModel and ComboBoxSelectLastYearAccount are not set here and must be
        /// assigned before any query or export, since both paths read them without a null check.
        /// </summary>
        public ConditionViewModel ConditionViewModel;

        public ComboBoxSelectLastYearAccount ComboBoxSelectLastYearAccount;
        /// <summary>
        /// Columns written per row: four fixed ones plus two per current column of the first model
        /// entry, e.g. 3 current columns give 3*2+4 = 10.
        /// </summary>
        private int columnCount;
        /// <summary>
        /// Shared by both paths: the row count of the last result after a query, and the template's
        /// row count during an export.
        /// </summary>
        private int currentRows;

        /// <summary>
        /// Backs DWSourceCount; GetDWCount refreshes it before each data fetch.
        /// </summary>
        private int m_dwcount;
        private int m_nPageIndex;
        /// <summary>
        /// Page size used by queries; PageIndexChanged forces it back to 500 on every call.
        /// </summary>
        private int m_nPageSize = 500;

        public GaoxiaoDBViewModel(GcSpreadSheet spreadSheet)
        {
            gcSpreadSheet = spreadSheet;
            this.StringArgCommandHandler += GaoxiaoDBViewModel_StringArgCommandHandler;

            // The list must hold at least one entry, because its first element sets the column
            // layout.
            modelDBInfoList = jblr.JTableSettingHelper.Instance.getModelDBInfoList();
            columnCount = modelDBInfoList[0].currentColumns.Count() * 2 + 4;

            this.EventCommand = new RelayCommand<EventArgs>(this.EventCommandExecute);
            exportGcSpreadSheet = new GcSpreadSheet();
        }

        private void GaoxiaoDBViewModel_StringArgCommandHandler(string obj)
        {
            // Any other string is ignored.
            switch (obj)
            {
                case "query":
                    // Loads page 1 directly, without changing PageIndex.
                    PageIndexChanged(1);
                    break;
                case "export":
                    export();
                    break;
                default:
                    break;
            }
        }
        private void export()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx|Excel files (*.xls)|*.xls";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.CreatePrompt = false;
            saveFileDialog.OverwritePrompt = false;
            _DQDM = ConditionViewModel.DQDM;
            saveFileDialog.FileName = "2017_" + _DQDM + "_高校年初年末数对比统计";
            if (saveFileDialog.ShowDialog() == true)
            {
                // Only the file name picks the format: a name ending in ".xlsx" gives XLSX, and
                // any other name, including ".xls", gives XLS.
                string filePathString = saveFileDialog.SafeFileName;

                ExcelFileFormat format = new ExcelFileFormat();
                if (filePathString.EndsWith(".xlsx"))
                {
                    format = ExcelFileFormat.XLSX;
                }
                else
                {
                    format = ExcelFileFormat.XLS;
                }
                _LASTDBNAME = ComboBoxSelectLastYearAccount.SelectedComparedSetting.LastDataBase;
                // This check runs after the dialog closes, so an empty selection returns before
                // any file stream is opened.
                if (string.IsNullOrEmpty(_LASTDBNAME))
                {
                    MessageBox.Show(Application.Current.MainWindow, "请选择对应的上年账套!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                Stream stream = saveFileDialog.OpenFile();
                // Resolves to the resource key "db_jbncnm_gxssxml", a template whose first rows
                // form the header kept above the data.
                string sourceFileName = string.Format("db_{0}xml", "jbncnm_gxss");
                byte[] buf = (byte[])Resources.ResourceManager.GetObject(sourceFileName);
                using (MemoryStream oms = new MemoryStream(buf))
                {
                    // The template is loaded on the UI thread before the worker starts.
                    exportGcSpreadSheet.OpenXml(oms);
                }
                IsLoadingVisible = true;
                new Thread(() =>
                {
                    try
                    {
                        IDALSjdb dALSjdb = DALResolver.Instance.Resolve<IDALSjdb>();
                        // The row count is fetched first so the next call can ask for page 1 with
                        // a page size equal to that count, which returns every row in one page.
                        GetDWCount();
                        var dt = dALSjdb.GetValidDW(_DQDM, modelDBInfoList, _LASTDBNAME, 1, DWSourceCount,true,SqlHelper.DBDataName);
                        exportGcSpreadSheet.Dispatcher.Invoke(new Action(() =>
                        {
                            // Row 3 is the first data row. When the template is too short, a row
                            // is inserted at the current index before writing, e.g. a 5-row
                            // template with 4 results inserts at rows 5 and 6.
                            currentRows = exportGcSpreadSheet.Sheets[0].Rows.Count;
                            int index = 3;
                            foreach (DataRow dr in dt.Rows)
                            {
                                if (currentRows <= index)
                                {
                                    exportGcSpreadSheet.Sheets[0].AddRows(index, 1);
                                }
                                for (int column = 0; column < columnCount; column++)
                                {
                                    exportGcSpreadSheet.Sheets[0].SetValue(index, column, dr.ItemArray[column]);
                                }
                                index++;
                            }
                            // Highlighting runs after all values are written, because it reads
                            // them back from the sheet.
                            handleStyle(exportGcSpreadSheet);
                            exportGcSpreadSheet.SaveExcel(stream, format, ExcelSaveFlags.OverwriteFile | ExcelSaveFlags.NoFlagsSet
                                | ExcelSaveFlags.SaveAsViewed);
                            // Closing here releases the saved file; the on-screen sheet is then
                            // reloaded at page 1 on the UI thread.
                            stream.Close();
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "导出成功!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                PageIndexChanged(1);
                            }));

                        }));
                    }
                    catch (Exception ex)
                    {
                        log.Error("查询出现问题", ex);
                        IsLoadingVisible = false;
                    }
                    finally
                    {
                        // Dispatcher.Invoke blocks until the UI work ends, so the indicator clears
                        // only after the sheet writes have finished or failed.
                        IsLoadingVisible = false;
                    }
                }) { IsBackground = true }.Start();


            }
        }

        /// <summary>
        /// 设置单元格样式
        /// </summary>
        /// <param name="spreadSheet"></param>
        private void handleStyle(GcSpreadSheet spreadSheet)
        {
            //从第四行起逐行比较每对相邻列的值，不相同则标黄
            var rowIndex = 4;
            // Starts at row 3, the first data row, and covers every row of the first sheet, while
            // reading values through ActiveSheet.
            for (int i = 3; i < spreadSheet.Sheets[0].Rows.Count; i++)
            {
                rowIndex = 4;
                // rowIndex holds a column index here and steps over the pairs (4,5), (6,7) and so
                // on; with 10 columns the last pair is (8,9).
                for (; rowIndex < columnCount; rowIndex += 2)
                {
                    // Empty cells read as "0", so an empty cell beside a 0 counts as equal; values
                    // are compared as text.
                    var leftValue = spreadSheet.ActiveSheet.GetValue(i, rowIndex) == null ? "0" : spreadSheet.ActiveSheet.GetValue(i, rowIndex).ToString();
                    var rightValue = spreadSheet.ActiveSheet.GetValue(i, rowIndex + 1) == null ? "0" : spreadSheet.ActiveSheet.GetValue(i, rowIndex + 1).ToString();
                    if (leftValue != rightValue)
                    {
                        //单元格背景颜色黄色
                        spreadSheet.ActiveSheet.Cells[i, rowIndex].Background = new SolidColorBrush(Colors.Yellow);
                        spreadSheet.ActiveSheet.Cells[i, rowIndex + 1].Background = new SolidColorBrush(Colors.Yellow);
                    }
                }
            }
            //设置单元格边框
            CellRange cellRange1 = new CellRange(0, 0, spreadSheet.Sheets[0].Rows.Count, columnCount);
            // The border covers the whole table, header rows included.
            spreadSheet.Sheets[0].SetBorder(cellRange1, SheetArea.Cells, new BorderLine(Colors.Black), SetBorderOptions.All);
        }

        /// <summary>
        /// 清除单元格样式
        /// </summary>
        private void clearStyle()
        {
            // Resets every data row and column to white, so yellow marks from the previous result
            // do not remain after a reload.
            for (int i = 3; i < gcSpreadSheet.ActiveSheet.RowCount; i++)
            {
                for (int j = 0; j < gcSpreadSheet.ActiveSheet.ColumnCount; j++)
                {
                    gcSpreadSheet.ActiveSheet.Cells[i, j].Background = new SolidColorBrush(Colors.White);
                }
            }
        }
        /// <summary>
        /// Occurs when an event takes place.  The sender is the object on which the event occurs, and the EventArgs is the data for the event.
        /// </summary>
        private void EventCommandExecute(EventArgs e)
        {
            if (e is DataGridSortingEventArgs)
            {
                var sortingEventArgs = e as DataGridSortingEventArgs;
                if (sortingEventArgs != null)
                {
                    // Marking the sort handled stops the grid from sorting itself; only the
                    // column's arrow toggles, from none or descending to ascending, otherwise to
                    // descending.
                    sortingEventArgs.Handled = true;
                    if (sortingEventArgs.Column.SortDirection == null || sortingEventArgs.Column.SortDirection == ListSortDirection.Descending)
                    {
                        sortingEventArgs.Column.SortDirection = ListSortDirection.Ascending;
                    }
                    else
                    {
                        sortingEventArgs.Column.SortDirection = ListSortDirection.Descending;
                    }
                }
            }
            else if (e is MouseButtonEventArgs)
            {
                var mouseButtonEventArgs = e as MouseButtonEventArgs;
                if (mouseButtonEventArgs != null)
                {
                    var originalSource = mouseButtonEventArgs.Source;
                }
            }
        }

        /// <summary>
        /// Number of rows the data layer reports for the current selection; the export uses it as
        /// its page size.
        /// </summary>
        public int DWSourceCount
        {
            set
            {
                m_dwcount = value;
                RaisePropertyChanged("DWSourceCount");
            }
            get
            {
                return m_dwcount;
            }
        }
        public int PageSize
        {
            get
            {
                return m_nPageSize;
            }
            set
            {
                m_nPageSize = value;
                RaisePropertyChanged("PageSize");
            }
        }
        public int PageIndex
        {
            get
            {
                return m_nPageIndex;
            }
            set
            {
                // PageIndexChanged runs before the field is stored, and only when the value
                // differs, so setting the same page again does not reload.
                if (m_nPageIndex != value)
                    PageIndexChanged(value);
                m_nPageIndex = value;
                RaisePropertyChanged("PageIndex");
            }
        }

        private void PageIndexChanged(int newPageIndex)
        {
            // Resets the page size without raising a PageSize change.
            m_nPageSize = 500;
            // Zero or negative pages are ignored before any check or loading.
            if (newPageIndex <= 0)
                return;

            _LASTDBNAME = ComboBoxSelectLastYearAccount.SelectedComparedSetting.LastDataBase;
            if (string.IsNullOrEmpty(_LASTDBNAME))
            {
                MessageBox.Show(Application.Current.MainWindow, "请选择对应的上年账套!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // _DQDM and _LASTDBNAME are captured on the UI thread before the worker starts,
            // because GetDWCount and the fetch both read them.
            _DQDM = ConditionViewModel.DQDM;
            IsLoadingVisible = true;
            new Thread(() =>
            {
                try
                {
                    IDALSjdb dALSjdb = DALResolver.Instance.Resolve<IDALSjdb>();
                    GetDWCount();
                    var dt = dALSjdb.GetValidDW(_DQDM, modelDBInfoList, _LASTDBNAME, newPageIndex, PageSize, true, SqlHelper.DBDataName);
                    gcSpreadSheet.Dispatcher.Invoke(new Action(() =>
                    {
                        // Old values from row 3 onward are blanked across the data columns before
                        // the new page is written.
                        currentRows = dt.Rows.Count;
                        //清空数据区域的值
                        for (int i = 3; i < gcSpreadSheet.ActiveSheet.RowCount; i++)
                        {
                            for (int j = 0; j < columnCount; j++)
                            {
                                gcSpreadSheet.ActiveSheet.SetValue(i, j, "");
                            }
                        }
                        clearStyle();
                        var dtRowIndex = 3;
                        // newCurRow is captured before the loop, so once the index reaches it,
                        // every later row is inserted rather than overwritten.
                        int newCurRow = gcSpreadSheet.ActiveSheet.Rows.Count;
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (newCurRow <= dtRowIndex)
                            {
                                gcSpreadSheet.Sheets[0].AddRows(dtRowIndex, 1);
                            }
                            for (int column = 0; column < columnCount; column++)
                            {
                                gcSpreadSheet.ActiveSheet.SetValue(dtRowIndex, column, dr.ItemArray[column]);
                            }
                            dtRowIndex++;
                        }
                        try
                        {
                            //更新得行数小于现有行数(把数据开始的第一行到到最后一行removerow)
                            if (dtRowIndex < newCurRow)
                            {
                                gcSpreadSheet.ActiveSheet.RemoveRows(dtRowIndex, newCurRow - dtRowIndex + 1);
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex.Message);
                        }


                        //筛选设置单元格样式
                        handleStyle(gcSpreadSheet);
                    }));
                }
                catch (Exception ex)
                {
                    log.Error("查询出现问题", ex);
                    IsLoadingVisible = false;
                }
                finally
                {
                    IsLoadingVisible = false;
                }
            }) { IsBackground = true }.Start();

        }
        /// <summary>
        /// The view binds this to a loading indicator; it is set from both the UI thread and the
        /// worker.
        /// </summary>
        private bool _IsLoadingVisible;

        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set
            {
                _IsLoadingVisible = value;
                RaisePropertyChanged("IsLoadingVisible");
            }
        }


        /// <summary>
        /// Reads _DQDM and _LASTDBNAME, so callers must set both first; the result goes through
        /// DWSourceCount, which raises its change notice.
        /// </summary>
        protected virtual void GetDWCount()
        {
            IDALSjdb dALSjdb = DALResolver.Instance.Resolve<IDALSjdb>();
            DWSourceCount = dALSjdb.GetValidDWCount(_DQDM, modelDBInfoList, _LASTDBNAME, true, SqlHelper.DBDataName);
        }
        /// <summary>
        /// The DQDM and LASTDBNAME setters only store the value without notification, and each
        /// query or export overwrites them from the selectors.
        /// </summary>
        private string _DQDM;
        public string DQDM
        {
            get
            {
                return _DQDM;
            }
            set
            {
                _DQDM = value;
            }
        }
        private string _LASTDBNAME;
        public string LASTDBNAME
        {
            get
            {
                return _LASTDBNAME;
            }
            set
            {
                _LASTDBNAME = value;
            }
        }
    }
}
