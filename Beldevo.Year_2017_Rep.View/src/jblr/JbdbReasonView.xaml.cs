/*
 * Loads a spreadsheet template and fills it with one table's year-over-year comparison figures:
 * last value, current value, rate of change, change type, reason and explanation for each
 * configured column. loadData captures the table mapping, shows the loading bar, then starts a
 * background thread that hands all sheet work to the control's Dispatcher and waits for it. Column
 * positions come from JTableSettingHelper, and the figures come from a resolved data-access object
 * keyed by SelectedSettingItem's DWDM and DQDM, so SelectedSettingItem must be set before
 * loadData. Cancel aborts the worker thread, which raises LoadCancel, and the loading bar is
 * hidden when the thread ends.
 */
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using GemBox.Spreadsheet;
using System.IO;
using System.Threading;
using GrapeCity.Windows.SpreadSheet;
using IxvoLia.ExcelSpliter;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Unity;
using IxvoLia.Model;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.IDAL;
using IxvoLia.JTableLib;
using Beldevo.Year_2017_Rep.Model;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    public class JbdbReasonViewModel : ViewModelBaseWithCommand
    {
        /// <summary>
        /// Page names for binding; nothing in this class reads the list after the constructor fills
        /// it.
        /// </summary>
        public ObservableCollection<Item> PList { get; set; }
        /// <summary>
        /// Seeds the three fixed page names in display order.
        /// </summary>
        public JbdbReasonViewModel()
        {
            // Starts as an empty item so SelectedSettingItem is not null when loadData reads its
            // DWDM and DQDM.
            _SelectedSettingItem = new JTableSettingItem();
            PList = new ObservableCollection<Item>();
            PList.Add(new Item() { Name = "基本情况表" });
            PList.Add(new Item() { Name = "收入表" });
            PList.Add(new Item() { Name = "支出表" });
        }

       
        private JTableSettingItem _SelectedSettingItem;
        public JTableSettingItem SelectedSettingItem
        {
            get { return _SelectedSettingItem; }
            set
            {
                _SelectedSettingItem = value;
                this.Notify("SelectedSettingItem");
            }
        }

        #region 多线程加载
        /// <summary>
        /// Holds only the most recent load thread; a second loadData call replaces this reference
        /// without stopping the earlier thread, so Cancel reaches only the latest one.
        /// </summary>
        private Thread ThreadLoad = null;//多线程加载线程

        /// <summary>
        /// Assigned on the worker thread but only used through its own Dispatcher.
        /// </summary>
        GcSpreadSheet SpreadSheet = null;
        /// <summary>
        /// 加载取消事件
        /// </summary>
        public Action LoadCancel = null;

        /// <summary>
        /// 加载条
        /// </summary>
        private bool _IsLoadingFXBVisible;
        public bool IsLoadingFXBVisible
        {
            get { return _IsLoadingFXBVisible; }
            set
            {
                _IsLoadingFXBVisible = value;
                RaisePropertyChanged("IsLoadingFXBVisible");
                // Showing the bar resets the text to the default, so a message set between loads
                // is replaced.
                if (value)
                {
                    LoadingWaitFXBContent = "正在处理...";
                }
            }
        }

        private string _LoadingWaitFXBContent = "正在处理...";
        public string LoadingWaitFXBContent
        {
            get
            {
                return _LoadingWaitFXBContent;
            }
            set
            {
                _LoadingWaitFXBContent = value;
                RaisePropertyChanged("LoadingWaitFXBContent");
            }
        }

        /// <summary>
        /// 取消事件
        /// </summary>
        public void Cancel()
        {
            try
            {
                if (ThreadLoad != null && ThreadLoad.IsAlive)
                {
                    // ThreadState is a flags enum and these are exact equality checks, so the
                    // thread is aborted only when its state is exactly Background or exactly
                    // Running, not a combination such as Background with WaitSleepJoin.
                    if (ThreadLoad.ThreadState == ThreadState.Background
                        || ThreadLoad.ThreadState == ThreadState.Running)
                    {
                        ThreadLoad.Abort();
                        // Cleared so later Cancel calls do nothing until a new load starts.
                        ThreadLoad = null;
                    }
                }
            }
            catch (System.Exception)
            {
                // Errors from aborting are reported on the application's Dispatcher, since Cancel
                // may be called from any thread.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    System.Windows.MessageBox.Show(Application.Current.MainWindow, "取消出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
            }

        }


        /// <summary>
        /// The mapping is fetched before the thread starts, so a failure there throws on the
        /// caller's thread rather than showing the load error message.
        /// </summary>
        public void loadData(GcSpreadSheet gssheet,byte[] SSXMLBuffer, string dwdm, string tablename)
        {
            // The mapping is captured by the thread delegate and supplies each column's Rate.
            ModelJTableMapping jbtableMapping = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, tablename); 
            // Set on the caller's thread before the worker starts, so the bar is visible for the
            // whole load.
            IsLoadingFXBVisible = true;
            ThreadLoad = new Thread(new ThreadStart(delegate()
            {

                try
                {
                    // Kept in a field so LoadSSXML and the abort handler can reach the control.
                    SpreadSheet = gssheet;
                    // All sheet work runs on the control's UI thread; the worker thread only
                    // queues it and waits, so aborting it does not stop work already running.
                    SpreadSheet.Dispatcher.Invoke(new Action(() =>
                    {
                        // The template must be loaded first, since opening the XML replaces the
                        // sheet settings that follow.
                        LoadSSXML(SSXMLBuffer);
                        // These settings lock the sheet down: both the control and the active
                        // sheet are protected, and pasting keeps values only.
                        SpreadSheet.TabStripVisibility = Visibility.Collapsed;
                        SpreadSheet.Protect = true;
                        SpreadSheet.AutoClipboard = true;
                        SpreadSheet.ClipBoardOptions = ClipboardPasteOptions.Values;
                        SpreadSheet.CanUserDragDrop = false;
                        SpreadSheet.CanUserDragFill = false;
                        SpreadSheet.CanUserEditFormula = false;
                        SpreadSheet.ShowDragDropTip = false;
                        SpreadSheet.ShowDragFillTip = false;
                        SpreadSheet.TabStripEditable = false;
                        SpreadSheet.TabStripInsertTab = false;
                        SpreadSheet.TabStripVisibility = Visibility.Collapsed;
                        SpreadSheet.ActiveSheet.Protect = true;
                        SpreadSheet.ActiveSheet.AutoGenerateColumns = false;


                        // This catch swallows any error while filling cells; the loop stops at
                        // that column, the remaining columns stay unfilled, and no message is
                        // shown.
                        try
                        {

                            ///步骤1、数值设定

                       

                            List<GenericKV<string, string, string, string, string, string, string, string, string>> YYlist = JTableSettingHelper.Instance.getYYColumnList(tablename);
                            // Resolved once per load and reused for every column.
                            Ijblrdbvalidtip dbtip = DALResolver.Instance.Resolve<Ijblrdbvalidtip>() as Ijblrdbvalidtip;
                            // Key3 is the data column name, and Key4 and Key5 are the row and
                            // starting column of six adjacent cells: last, current, rate, change
                            // type, reason and explanation.
                            foreach (GenericKV<string, string, string, string, string, string, string, string, string> column in YYlist)
                            {
                                // One record per unit code, area code, table and column; when none
                                // is found that row is left as the template has it.
                                jblrdbvalidtip jbtoverview = dbtip.GetModel(SelectedSettingItem.DWDM,
                                                                                    SelectedSettingItem.DQDM,
                                                                                    tablename,
                                                                                    column.Key3);
                                // Find returns null when no mapping item has this column name,
                                // which would throw on Rate below.
                                ModelJTableMappingItem jbmapitem = jbtableMapping.Items.Find(mappintItem => mappintItem.DataColumnName == column.Key3);
                                if (jbtoverview != null)
                                {
                                    // int.Parse throws on non-numeric positions, which the inner
                                    // catch swallows and which ends the fill.
                                    int rownum = int.Parse(column.Key4);
                                    int colnum = int.Parse(column.Key5);

                                    // Rate above 1 scales stored values down for display with two
                                    // decimals, e.g. 150000 with Rate 10000 shows 15.00.
                                    if (jbmapitem.Rate > 1)
                                    {
                                        // Only the two value cells get a number format here; the
                                        // rate cell at colnum + 2 keeps the template's format.
                                        SpreadSheet.ActiveSheet.Cells[rownum, colnum].Formatter = new GeneralFormatter("#,##0.00");
                                        SpreadSheet.ActiveSheet.Cells[rownum, colnum + 1].Formatter = new GeneralFormatter("#,##0.00");
                                        // Nullable arithmetic: a null stored value stays null and
                                        // is written as null.
                                        double? LastValue = jbtoverview.LastValue / Convert.ToDouble(jbmapitem.Rate);
                                        double? CurrentValue = jbtoverview.CurrentValue / Convert.ToDouble(jbmapitem.Rate);
                                        // ZengJian is stored as a percentage; dividing by 100
                                        // turns e.g. 25 into 0.25.
                                        double? ZengJian = jbtoverview.ZengJian / 100;
                                        SpreadSheet.ActiveSheet.SetValue(rownum, colnum, LastValue);
                                        SpreadSheet.ActiveSheet.SetValue(rownum, colnum + 1, CurrentValue);
                                        // A zero last-year value has no meaningful rate of change,
                                        // so a dash is shown instead; a null last value still
                                        // writes ZengJian.
                                        if (LastValue == 0 && LastValue != null)
                                        {
                                            SpreadSheet.ActiveSheet.SetValue(rownum, colnum + 2, "-");
                                        }
                                        else
                                        {
                                            SpreadSheet.ActiveSheet.SetValue(rownum, colnum + 2, ZengJian);
                                        }
                                    }
                                    else
                                    {
                                        // A Rate of 1 or less, including 0, writes stored values
                                        // unscaled with whole-number formatting, e.g. 150000 shows
                                        // as 150,000.
                                        SpreadSheet.ActiveSheet.Cells[rownum, colnum].Formatter = new GeneralFormatter("#,##0");
                                        SpreadSheet.ActiveSheet.Cells[rownum, colnum + 1].Formatter = new GeneralFormatter("#,##0");
                                        SpreadSheet.ActiveSheet.SetValue(rownum, colnum, jbtoverview.LastValue);
                                        SpreadSheet.ActiveSheet.SetValue(rownum, colnum + 1, jbtoverview.CurrentValue);
                                        // Same dash rule as the scaled branch, applied to the raw
                                        // last value.
                                        if (jbtoverview.LastValue == 0 && jbtoverview.LastValue != null)
                                        {
                                            SpreadSheet.ActiveSheet.SetValue(rownum, colnum + 2, "-");
                                        }
                                        else
                                        {
                                            SpreadSheet.ActiveSheet.SetValue(rownum, colnum + 2, jbtoverview.ZengJian / 100);
                                        }

                                    }
                                    // The three text columns are left-aligned explicitly.
                                    SpreadSheet.ActiveSheet.Cells[rownum, colnum + 3].HorizontalAlignment = CellHorizontalAlignment.Left;
                                    // ChangeType values other than 0, 1 or 2 leave the column
                                    // blank.
                                    if (jbtoverview.ChangeType == 0)
                                        SpreadSheet.ActiveSheet.SetValue(rownum, colnum + 3, "不变");
                                    else if (jbtoverview.ChangeType == 1)
                                        SpreadSheet.ActiveSheet.SetValue(rownum, colnum + 3, "增加");
                                    else if (jbtoverview.ChangeType == 2)
                                        SpreadSheet.ActiveSheet.SetValue(rownum, colnum + 3, "减少");

                                    SpreadSheet.ActiveSheet.Cells[rownum, colnum + 4].HorizontalAlignment = CellHorizontalAlignment.Left;
                                    // Reason and explanation are written exactly as stored,
                                    // including null.
                                    SpreadSheet.ActiveSheet.SetValue(rownum, colnum + 4, jbtoverview.ChangeReason);
                                    SpreadSheet.ActiveSheet.Cells[rownum, colnum + 5].HorizontalAlignment = CellHorizontalAlignment.Left;
                                    SpreadSheet.ActiveSheet.SetValue(rownum, colnum + 5, jbtoverview.ChangeExplain);


                                }
                            }
                        }
                        catch
                        {
                        }
                    }));
                }
                catch (ThreadAbortException)
                {
                    // LoadCancel runs on the sheet's UI thread only if a handler was assigned.
                    if (LoadCancel != null)
                        SpreadSheet.Dispatcher.Invoke(new Action(() =>
                        {
                            // Runs only when the abort arrives while this thread is blocked in or
                            // around the Dispatcher.Invoke above.
                            LoadCancel();
                        }));
                }
                catch (System.Exception)
                {
                    // Dispatcher.Invoke rethrows errors from the delegate, so failures in
                    // LoadSSXML or sheet setup outside the inner try end up here and show the load
                    // error.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        System.Windows.MessageBox.Show(Application.Current.MainWindow, "加载出错!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }));
                }
                finally
                {
                    // Always hides the loading bar, whether the load finished, failed or was
                    // aborted.
                    IsLoadingFXBVisible = false;
                }
            }
            ));
            // Background, so an unfinished load does not keep the process alive on exit.
            ThreadLoad.IsBackground = true;
            // Started only after IsBackground is set.
            ThreadLoad.Start();

        }
        #endregion

        /// <summary>
        /// Must run on the sheet's Dispatcher thread and after the SpreadSheet field is assigned,
        /// since it works on the field and not on a parameter.
        /// </summary>
        private void LoadSSXML(byte[] buffer)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
            {
                // Reads the whole buffer as the sheet's XML; the stream is disposed once OpenXml
                // returns.
                SpreadSheet.OpenXml(ms);
            }
        }
    }
}
