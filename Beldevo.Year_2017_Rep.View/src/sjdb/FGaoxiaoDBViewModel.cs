/*
 * Shows a year-on-year comparison of per-unit data in a GrapeCity spreadsheet. A query fetches one
 * page of rows from IDALSjdb for the region code in ConditionViewModel and the prior-year database
 * chosen in ComboBoxSelectLastYearAccount. It writes the rows from row 3 down and marks every
 * current/prior column pair whose values differ. Export fills an embedded template in a separate
 * spreadsheet with all matching rows and saves it to a user-chosen file. Both paths query on a
 * background thread, write cells through the sheet's Dispatcher and toggle IsLoadingVisible.
 */
using GalaSoft.MvvmLight.Command;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.sjdb;
using IxvoLia.JTableLib;
using Beldevo.Model._2015;
using IxvoLia.Configuration;
using log4net;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GrapeCity.Windows.SpreadSheet.UI;
using GrapeCity.Windows.SpreadSheet.Data;
using System.Windows.Media;
using Beldevo.Year_2017_Rep.Model._2015;

namespace Beldevo.Year_2017_Rep.View.sjdb
{
    class FGaoxiaoDBViewModel : ViewModelBaseWithCommand
    {
        GcSpreadSheet gcSpreadSheet;
        /// <summary>
        /// gcSpreadSheet is the on-screen sheet passed in. exportGcSpreadSheet is a separate
        /// instance used only for export.
        /// </summary>
        GcSpreadSheet exportGcSpreadSheet;
        List<ModelDBInfo> modelDBInfoList;
        /// <summary>
        /// These public fields must be assigned by the owner, because query and export dereference
        /// both of them without null checks.
        /// </summary>
        public ConditionViewModel ConditionViewModel;
        public Beldevo.Year_2017_Rep.BusinessRelatedControl.ComboBoxSelectLastYearAccount
        ComboBoxSelectLastYearAccount;
        /// <summary>
        /// The number of sheet columns written per data row; it is set once in the constructor.
        /// </summary>
        int columnCount;
        private int currentRows;
        private ILog log = LogManager.GetLogger(typeof(GaoxiaoDBViewModel));
        int m_dwcount, m_nPageIndex;
        private bool _IsLoadingVisible;
        /// <summary>
        /// The number of rows per page. PageIndexChanged resets it to 500 on every query, without
        /// raising a notification.
        /// </summary>
        private int m_nPageSize = 500;
        string _DQDM, _LASTDBNAME;
        public FGaoxiaoDBViewModel(GcSpreadSheet spreadSheet)
        {
            gcSpreadSheet = spreadSheet;
            StringArgCommandHandler += GaoxiaoDBViewModel_StringArgCommandHandler;

            modelDBInfoList = jblr.JTableSettingHelper.Instance.getModelFGAODBInfoList();
            // The layout is four leading columns followed by one current/prior pair per configured
            // column, so 3 columns give 3*2+4 = 10 sheet columns. An empty settings list would
            // throw here.
            columnCount = modelDBInfoList[0].currentColumns.Count() * 2 + 4;

            EventCommand = new RelayCommand<EventArgs>(EventCommandExecute);

            exportGcSpreadSheet = new GcSpreadSheet();
        }

        /// <summary>
        /// Other command strings are ignored, and a query always restarts at page 1.
        /// </summary>
        private void GaoxiaoDBViewModel_StringArgCommandHandler(string obj)
        {
            switch (obj)
            {
                case "query":
                    PageIndexChanged(1);
                    break;
                case "export":
                    export();
                    break;
            }
        }
        /// <summary>
        /// 导出
        /// </summary>
        private void export()
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.Filter = "Excel files (*.xlsx)|*.xlsx|Excel files (*.xls)|*.xls";
            dialog.FilterIndex = 1;
            dialog.CreatePrompt = false;
            dialog.OverwritePrompt = false;
            _DQDM = ConditionViewModel.DQDM;
            // The default file name combines the current year and the region code. The same region
            // code is what the export query uses.
            dialog.FileName = UserContext.Instance.CurrentYear + "_" + _DQDM + "_中小学年初年末数对比统计";

            Nullable<bool> r = dialog.ShowDialog();
            if (r == true) 
            {
                // The format follows the extension of the chosen name: .xlsx writes XLSX and
                // anything else writes XLS, whatever FilterIndex was picked.
                string name = dialog.SafeFileName;
                GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat fileFormat =
                    GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLS;
                if (name.EndsWith(".xlsx"))
                    fileFormat = GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX;
                else
                    fileFormat = GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLS;
                // The prior-year database is checked before OpenFile, so returning here leaves no
                // stream opened.
                _LASTDBNAME = ComboBoxSelectLastYearAccount.SelectedComparedSetting.LastDataBase;
                if (string.IsNullOrEmpty(_LASTDBNAME))
                {
                    MessageBox.Show(Application.Current.MainWindow, "请选择对应的上年账套!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                Stream ms = dialog.OpenFile();
                this.IsLoadingVisible = true;

                string resourceName = string.Format("db_jbncnm_zxxssml");
                // The template is read from the embedded resource into the export sheet on every
                // export, before any rows are written.
                byte[] buf = (byte[])Properties.Resources.ResourceManager.GetObject(resourceName);
                using (MemoryStream templateFileStream = new MemoryStream(buf))
                    exportGcSpreadSheet.OpenXml(templateFileStream);

                Thread t = new Thread(new ThreadStart(() =>
                {
                    IDALSjdb dal;
                    try
                    {
                        dal = DALResolver.Instance.Resolve<IDALSjdb>();
                        GetDWCount();
                        // Fetching page 1 with a page size of DWSourceCount, which GetDWCount has
                        // just set, returns every matching unit in one call.
                        DataTable dt = dal.GetValidDW(_DQDM, modelDBInfoList, _LASTDBNAME, 1, this.DWSourceCount, false, SqlHelper.DBDataName);
                        exportGcSpreadSheet.Dispatcher.Invoke(new Action(() =>
                               {
                                   // currentRows keeps the template's row count and is not updated
                                   // as rows are added. Once k reaches that count, each further
                                   // data row inserts a new row at k. Rows 0 to 2 of the template
                                   // are not written.
                                   currentRows = exportGcSpreadSheet.Sheets[0].Rows.Count;
                                   int k = 3;
                                   foreach (DataRow dr in dt.Rows)
                                   {
                                       if (currentRows <= k)
                                           exportGcSpreadSheet.Sheets[0].AddRows(k, 1);
                                       for (int j = 0; j < columnCount; j++)
                                           exportGcSpreadSheet.Sheets[0].SetValue(k, j, dr.ItemArray[j]);
                                       k++;
                                   }

                                   // Styling runs only after every value is written, because it
                                   // compares the filled cells.
                                   handleStyle(exportGcSpreadSheet);
                                   exportGcSpreadSheet.SaveExcel(ms, fileFormat, ExcelSaveFlags.IncludeCustomContents | ExcelSaveFlags.NoAllowUpdate);
                                   // The stream is saved and then closed here, on the
                                   // spreadsheet's dispatcher thread.
                                   ms.Close();
                                   Application.Current.Dispatcher.Invoke(new Action(() =>
                                           {
                                               MessageBox.Show(Application.Current.MainWindow, "导出成功!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                    {
                                       // After the success message, the on-screen sheet is queried
                                       // again from page 1.
                                       PageIndexChanged(1);
                                    }
                                           }));
                               }));
                    }
                    catch (Exception ex)
                    {
                        log.Error("查询出现问题", ex);
                        this.IsLoadingVisible = false;
                        return;
                    }
                    finally
                    {
                        // The loading flag is cleared in finally, after the synchronous
                        // Dispatcher.Invoke has finished writing and saving.
                        this.IsLoadingVisible = false;
                    }
                }));

                t.IsBackground = true;
                t.Start();
            }
        }
        /// <summary>
        /// Compares each row from row 3 on, pairing column j (this year) with j+1 (last year) for j
        /// = 4, 6, and so on below columnCount. With columnCount 10 the pairs are (4,5), (6,7) and
        /// (8,9). Values are compared as text with null read as "0", so an empty cell equals 0.
        /// Pairs that differ get a yellow background.
        /// </summary>
        private void handleStyle(GcSpreadSheet spreadSheet)
        {
            int j = 4;
            for (int i = 3; i < spreadSheet.Sheets[0].Rows.Count; i++)
            {
                j = 4;
                for (; j < columnCount; j += 2)
                {
                    string thisyear = spreadSheet.ActiveSheet.GetValue(i, j) != null ? spreadSheet.ActiveSheet.GetValue(i, j).ToString() : "0";
                    string lastyear = spreadSheet.ActiveSheet.GetValue(i, j + 1) != null ? spreadSheet.ActiveSheet.GetValue(i, j + 1).ToString() : "0";
                    if (thisyear != lastyear)
                    {
                        spreadSheet.ActiveSheet.Cells[i, j].Background = new SolidColorBrush(Colors.Yellow); ;
                        spreadSheet.ActiveSheet.Cells[i, j + 1].Background = new SolidColorBrush(Colors.Yellow); ;
                    }
                }
            }
            // A black border is then drawn over the range starting at cell 0,0 and sized by the
            // sheet's row count and columnCount.
            CellRange sr = new CellRange(0, 0, spreadSheet.Sheets[0].Rows.Count, this.columnCount);
            spreadSheet.Sheets[0].SetBorder(sr, SheetArea.Cells, new BorderLine(Color.FromArgb(255, 0, 0, 0)), SetBorderOptions.All);

        }
        /// <summary>
        /// 清空样式
        /// </summary>
        private void clearStyle()
        {
            // Only backgrounds from row 3 down are reset to white, across every column, so rows 0
            // to 2 keep their styling.
            for (int i = 3; i < gcSpreadSheet.ActiveSheet.RowCount; i++)
            {
                for (int j = 0; j < gcSpreadSheet.ActiveSheet.ColumnCount; j++)
                {
                    gcSpreadSheet.ActiveSheet.Cells[i, j].Background = new SolidColorBrush(Colors.White);
                }
            }
        }

        /// <summary>
        /// For a sort event it marks the event handled, so the grid's built-in sort does not run,
        /// and only flips the column's direction. Unsorted or descending becomes ascending, and
        /// ascending becomes descending.
        /// </summary>
        private void EventCommandExecute(EventArgs e)
        {
            if (e is DataGridSortingEventArgs)
            {
                var source = (e as DataGridSortingEventArgs);
                if (source != null)
                {
                    source.Handled = true;

                    if ((!source.Column.SortDirection.HasValue) || source.Column.SortDirection == ListSortDirection.Descending)
                    {
                        source.Column.SortDirection = ListSortDirection.Ascending;
                    }
                    else
                    {
                        source.Column.SortDirection = ListSortDirection.Descending;
                    }
                }
            }
            else if (e is MouseButtonEventArgs)
            {
                var x = (e as MouseButtonEventArgs).Source;
            }
        }


        public int DWSourceCount
        {
            get { return m_dwcount; }
            set { m_dwcount = value; RaisePropertyChanged("DWSourceCount"); }
        }
        public int PageSize
        {
            get { return m_nPageSize; }
            set { m_nPageSize = value; RaisePropertyChanged("PageSize"); }
        }
        public int PageIndex
        {
            get { return m_nPageIndex; }
            set
            {
                // The query runs before the new index is stored, and only when the index actually
                // changes. Setting the same index just raises the notification again.
                if (m_nPageIndex != value)
                {
                    PageIndexChanged(value);
                }
                m_nPageIndex = value;
                RaisePropertyChanged("PageIndex");
            }
        }

        private void PageIndexChanged(int newPageIndex)
        {
            m_nPageSize = 500;
            // Zero or negative page numbers are ignored, and so is a query with no prior-year
            // database selected. In both cases the sheet is left as it was.
            if (newPageIndex <= 0)
                return;
            _LASTDBNAME = ComboBoxSelectLastYearAccount.SelectedComparedSetting.LastDataBase;
            if (string.IsNullOrEmpty(_LASTDBNAME))
            {
                MessageBox.Show(Application.Current.MainWindow, "请选择对应的上年账套!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            _DQDM = ConditionViewModel.DQDM;
            this.IsLoadingVisible = true;
            Thread t = new Thread(new ThreadStart(() =>
            {
                IDALSjdb dal;
                try
                {
                    dal = DALResolver.Instance.Resolve<IDALSjdb>();
                    // DWSourceCount is refreshed with the total number of matching units before
                    // the page itself is fetched, using the same region code and prior-year
                    // database.
                    GetDWCount();
                    DataTable dt = dal.GetValidDW(_DQDM, modelDBInfoList, _LASTDBNAME, newPageIndex, this.PageSize, false, SqlHelper.DBDataName);
                    gcSpreadSheet.Dispatcher.Invoke(new Action(() =>
                     {
                         // On the UI thread, old values from row 3 on are blanked and backgrounds
                         // reset. New rows are then written from row 3, with rows appended when
                         // the sheet runs short, and rows past the last written one are removed.
                         // For example, a 20-row sheet with 5 results keeps rows 0 to 7.
                         currentRows = dt.Rows.Count;
                         for (int i = 3; i < gcSpreadSheet.ActiveSheet.RowCount; i++)
                         {
                             for (int j = 0; j < columnCount; j++)
                             {
                                 gcSpreadSheet.ActiveSheet.SetValue(i, j, "");
                             }
                         }
                         clearStyle();
                         int current = 3;
                         int rows = gcSpreadSheet.ActiveSheet.Rows.Count;
                         foreach (DataRow dr in dt.Rows)
                         {
                             if (rows <= current)
                                 gcSpreadSheet.Sheets[0].AddRows(current, 1);
                             
                             for (int j = 0; j < columnCount; j++)
                                 gcSpreadSheet.ActiveSheet.SetValue(current, j, dr.ItemArray[j]);
                             current++;
                         }
                         //删除多余行
                         try
                         {
                             // A failure while trimming rows is only logged, so styling still
                             // runs.
                             if (current < rows)
                                 gcSpreadSheet.ActiveSheet.RemoveRows(current, rows - current);
                         }
                         catch (Exception ex)
                         {
                             log.Error(ex.Message);
                         }
                         handleStyle(gcSpreadSheet);
                     }));
                }
                catch (Exception ex)
                {
                    log.Error("查询出现问题", ex);
                    this.IsLoadingVisible = false;
                }
                finally
                {
                    this.IsLoadingVisible = false;
                }
            }));

            t.IsBackground = true;
            t.Start();
        }

        public string getDQDM(int row)
        {
            // Returns the column-0 text only for rows above 2 and below the last row, for example
            // rows 3 to 8 on a 10-row sheet. Any other row gives an empty string.
            if (row < gcSpreadSheet.ActiveSheet.Rows.Count - 1 && row > 2)
                return gcSpreadSheet.ActiveSheet.Cells[row, 0].Value.ToString();
            else return "";
        }
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set { _IsLoadingVisible = value; RaisePropertyChanged("IsLoadingVisible"); }
        }
        /// <summary>
        /// Being virtual, this can be overridden. It reads the _DQDM and _LASTDBNAME fields, so
        /// callers set those before calling it.
        /// </summary>
        protected virtual void GetDWCount()
        {
            IDALSjdb dal = DALResolver.Instance.Resolve<IDALSjdb>();
            DWSourceCount = dal.GetValidDWCount(_DQDM, modelDBInfoList, _LASTDBNAME, false, SqlHelper.DBDataName);

        }
        /// <summary>
        /// DQDM and LASTDBNAME are overwritten from ConditionViewModel and the combo box whenever a
        /// query or export starts, so a value set here lasts only until then.
        /// </summary>
        public string DQDM
        {
            get { return _DQDM; }
            set { _DQDM = value; }
        }
        public string LASTDBNAME
        {
            get { return _LASTDBNAME; }
            set { _LASTDBNAME = value; }
        }
    }
}
