/*
 * Exports a list of print items to empty Excel workbooks on a dedicated single-threaded-apartment
 * worker thread and collects the resulting file paths. Begin stores the items and starts the
 * thread. DoWork picks an exporter by the list's runtime type and passes it a callback that
 * forwards cancellation and progress. Progress and completion events are raised synchronously on
 * the application dispatcher, so handlers run on the UI thread while the worker waits.
 */
using Beldevo.ExcelSpliter;
using Beldevo.Model;
using Beldevo.Model._2015;
using Beldevo.Module2015.bbdy.ExportExcelEmpty;
using Beldevo.Module2015.bbdy;
using log4net;
using System;
using System.Collections.Generic;
using System.Threading;
using GrapeCity.Windows.SpreadSheet;
using System.Windows.Threading;
using System.Windows;
using System.Collections;
using IxvoLia.Model;
namespace Beldevo.Module2015.bbdy
{
    public class ExportExcelEmptyTask
    {
        public event Action<object, object> OnProgressChanged;
        public event Action<object, object> OnRunWorkerCompleted;
        /// <summary>
        /// Created once in the constructor, and a Thread can be started only once, so each instance
        /// supports a single Begin call.
        /// </summary>
        private Thread STAThread;
        public string SaveFolder { get; set; }
        public List<string> ExcelFiles { get; set; }
        /// <summary>
        /// This is an int rather than a bool so Interlocked.Exchange can set it: 0 means run, 1
        /// means cancel requested.
        /// </summary>
        private int CancellationPending = 0;
        #region ctor
        public ExportExcelEmptyTask()
        {
            STAThread = new Thread(DoWork);
            STAThread.SetApartmentState(ApartmentState.STA);
        }
        #endregion

        public IList PrintItem { get; set; }
       #region Begin
        /// <summary>
        /// SaveFolder should be set before this call, because the worker reads it when exporting.
        /// The method resets the result list and the cancel flag, then starts the worker.
        /// </summary>
        public void Begin(IList printItem)
        {
            PrintItem = printItem;
            ExcelFiles = new List<string>();
            CancellationPending = 0;
            STAThread.Start();
        }
        #endregion

        #region CancelAsync
        public void CancelAsync()
        {
            Interlocked.Exchange(ref CancellationPending, 1);
            // The flag is read by the progress callback, which sets token.Cancel so the exporter
            // stops on its own and DoWork still reports completion.
        }
        #endregion

        #region ProgressChanged
        private void ProgressChanged(object userState)
        {
            if (OnProgressChanged != null)
            {
                // Invoke blocks the worker until the handler returns, and it requires
                // Application.Current to exist.
                var dispatcher = Application.Current.Dispatcher;
                dispatcher.Invoke(new Action(() =>
                {
                    OnProgressChanged(this, userState);
                }));
            }
        }
        #endregion

        #region RunWorkerCompleted
        private void RunWorkerCompleted(object userState)
        {
            if (OnRunWorkerCompleted != null)
            {
                var dispatcher = Application.Current.Dispatcher;
                dispatcher.Invoke(new Action(() =>
                {
                    OnRunWorkerCompleted(this, userState);
                }));
            }
        }
        #endregion

        private void DoWork(object args)
        {
            Action<ExcelSpliterToken> action = (token) =>
            {
                // CancelAsync sets the flag to 1, so every cancel request sets token.Cancel.
                token.Cancel = (CancellationPending == 1);
                ProgressChanged(token);
            };

            try
            {
            ExportExcelEmptyBase.Load(2015);
            List<ExcelAfterSplitItem> excels = null;
            // The exporter is chosen by the runtime list type; any other list type leaves excels
            // null, so completion reports an empty list.
            if (PrintItem is List<PrintItem<ModelZBInfo>>)
            {
                excels = ExportExcelEmptyZb.ExportExcel(SaveFolder, PrintItem, action);
            }
            else if (PrintItem is List<PrintItem<ModelGLBInfo>>)
            {
                excels = ExportExcelEmptyGlb.ExportExcel(SaveFolder, PrintItem, action);
            }
            else if (PrintItem is List<PrintItem<ModelFXBInfo>>)
            {
                excels = ExportExcelEmptyFxb.ExportExcel(SaveFolder, PrintItem, action);
            }
            else if (PrintItem is List<PrintItem<String>>)
            {
                excels = ExportExcelEmptyCoverJB.ExportExcel(SaveFolder, PrintItem, action);
            }
            if (excels != null)
            {
                foreach (var item in excels)
                {
                    ExcelFiles.Add(item.FilePath);
                }
            }
            }
            catch (ThreadAbortException)
            {
                // Because this is rethrown, an aborted thread never raises completion. Other
                // exceptions are swallowed below, so completion is still reported with whatever
                // paths were added.
                throw;
            }
            catch (Exception)
            {
            }
            RunWorkerCompleted(ExcelFiles);
        }
    }
}
