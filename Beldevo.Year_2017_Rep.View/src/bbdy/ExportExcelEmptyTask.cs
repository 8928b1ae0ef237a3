/*
 * Runs an empty-template Excel export on its own worker thread and reports back on the UI thread.
 * The constructor creates the thread, and Begin stores the item list, resets the file list and the
 * cancellation counter, then starts the thread. DoWork loads the per-year base data and picks an
 * exporter by the runtime type of the item list. It then collects the output file paths and raises
 * completion with them. Progress and completion handlers run through the application dispatcher.
 * CancelAsync flags cancellation, aborts the thread and raises completion itself.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using IxvoLia.Model;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using IxvoLia.JTableLib;
using Microsoft.Win32;
using IxvoLia.CustomControl;
using IxvoLia.ExcelSpliter;
using System.Threading;
using GalaSoft.MvvmLight.Command;
using Beldevo.Year_2017_Rep.View.bbdy.ExportExcelEmpty;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    public class ExportExcelEmptyTask
    {
        #region 事件

        /// <summary>
        /// Raised on the UI thread with each ExcelSpliterToken that the exporter reports.
        /// </summary>
        public event Action<object, object> OnProgressChanged;

        /// <summary>
        /// Raised on the UI thread with the list of exported file paths, or with an empty string
        /// when CancelAsync ends the run.
        /// </summary>
        public event Action<object, object> OnRunWorkerCompleted;

        #endregion

        #region 字段
        private Thread STAThread = null;
        private string _SaveFolder;
        private List<string> _ExcelFiles;
        private IList _PrintItem;
        /// <summary>
        /// CancelAsync bumps this counter through Interlocked. Zero means no cancellation has been
        /// requested, and Canceled reads it as a flag.
        /// </summary>
        private int CancellationPending;
        private bool _Canceled;
        #endregion

        #region 属性
        public string SaveFolder
        {
            get { return _SaveFolder; }
            set { _SaveFolder = value; }
        }

        public List<string> ExcelFiles
        {
            get { return _ExcelFiles; }
            set { _ExcelFiles = value; }
        }

        public IList PrintItem
        {
            get { return _PrintItem; }
            set { _PrintItem = value; }
        }

        public bool Canceled
        {
            get { return CancellationPending > 0; }
        }

        #endregion

        #region 构造函数
        public ExportExcelEmptyTask()
        {
            // The thread is created only once here, so each instance can be started by Begin only
            // once. A second Thread.Start throws ThreadStateException.
            STAThread = new Thread(new ParameterizedThreadStart(this.DoWork));
        }
        #endregion

        #region 公開方法
        /// <summary>
        /// 開始
        /// </summary>
        /// <param name="printItem">分出表</param>
        public void Begin(IList printItem)
        {
            // SaveFolder is not set here; DoWork reads it on the worker thread, so assign it
            // before calling Begin.
            this.PrintItem = printItem;
            ExcelFiles = new List<string>();
            this.CancellationPending = 0;
            this.STAThread.Start();
        }

        public void CancelAsync()
        {
            Interlocked.Increment(ref this.CancellationPending);
            // After the abort, completion is raised on the caller's thread with an empty string
            // instead of the file list.
            this.STAThread.Abort();
            RunWorkerCompleted(string.Empty);
        }

        #endregion

        #region 私有方法
        private void ProgressChanged(object userState)
        {
            if (OnProgressChanged != null)
            {
                // Dispatcher.Invoke is synchronous, so the worker waits until every UI handler has
                // returned. Application.Current must exist.
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    OnProgressChanged(this, userState);
                }));
            }
        }

        private void RunWorkerCompleted(object userState)
        {
            if (OnRunWorkerCompleted != null)
            {
                Application.Current.Dispatcher.Invoke((Action)(() => 
                    {
                        OnRunWorkerCompleted(this, userState);
                    }));
            }
        }

        private void DoWork(object args)
        {
            //进度变化事件
            Action<ExcelSpliterToken> actionProgressChanged = (token) =>
            {
                // Each progress report copies the cancellation request into the token, so the
                // splitter can see it while it works.
                token.Cancel = this.CancellationPending == 1;
                this.ProgressChanged(token);
            };
            try
            {
            // Base data for the current year is loaded before any exporter runs.
            ExportExcelEmptyBase.Load(UserContext.Instance.CurrentYear);
            List<ExcelAfterSplitItem> excelAfterSplitItems = null;
            // The exporter is chosen by the list's element type. Any other list type leaves
            // excelAfterSplitItems null and ExcelFiles empty.
            if (this.PrintItem is List<PrintItem<ModelZBInfo>>)
            {
                excelAfterSplitItems = ExportExcelEmptyZb.ExportExcel(this.SaveFolder, this.PrintItem, actionProgressChanged);
            }

            else if (this.PrintItem is List<PrintItem<ModelGLBInfo>>)
            {
                excelAfterSplitItems = ExportExcelEmptyGlb.ExportExcel(this.SaveFolder, this.PrintItem, actionProgressChanged);
            }

            else if (this.PrintItem is List<PrintItem<ModelFXBInfo>>)
            {
                excelAfterSplitItems = ExportExcelEmptyFxb.ExportExcel(this.SaveFolder, this.PrintItem, actionProgressChanged);
            }
            
            else if (this.PrintItem is List<PrintItem<string>>)
            {
                excelAfterSplitItems = ExportExcelEmptyCoverJB.ExportExcel(this.SaveFolder, this.PrintItem, actionProgressChanged);
            }

            // Paths are collected only after the exporter returns. An exception thrown inside the
            // exporter leaves ExcelFiles empty, and the empty catch below still lets completion
            // fire with that list.
            if (excelAfterSplitItems != null)
            {
                foreach (ExcelAfterSplitItem item in excelAfterSplitItems)
                {
                    
                    ExcelFiles.Add(item.FilePath);
                }
            }
            }
            catch (ThreadAbortException)
            {
                // The abort is rethrown so that the general handler below does not swallow it as
                // an ordinary failure.
                throw;
            }
            catch (Exception)
            {
            }

            // Raised on the worker thread after a run that was not aborted and marshalled to the UI by
            // RunWorkerCompleted.
            this.RunWorkerCompleted(ExcelFiles);
        }
        #endregion
    }
}
