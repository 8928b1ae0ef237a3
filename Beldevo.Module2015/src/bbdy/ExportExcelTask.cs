/*
 * Runs an Excel export on a dedicated STA thread and reports back on the WPF dispatcher thread.
 * Begin stores the view model and print items and starts the thread. DoWork picks an exporter by
 * the runtime type of PrintItem, collects the produced file paths and raises OnRunWorkerCompleted
 * with that list, or with an empty string on failure. CancelAsync raises a counter that exporters
 * see through the progress token, aborts the thread and reports completion with an empty string.
 * SaveFolder must be set before Begin, which does not assign it.
 */
using System;
using Beldevo.ExcelSpliter;
using Beldevo.Module2015.bbdy.ExportExcel;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Beldevo.Model._2015;
using IxvoLia.Model;

namespace Beldevo.Module2015.bbdy
{
    public class ExportExcelTask
    {
        /// <summary>
        /// Both events are raised through Dispatcher.Invoke, so handlers run on the UI thread and
        /// the caller waits until they return.
        /// </summary>
        public event Action<object, object> OnProgressChanged;
        public event Action<object, object> OnRunWorkerCompleted;

        #region Properties
        public string SaveFolder { get; set; }
        public List<string> ExcelFiles { get; set; }
        public IList PrintItem { get; set; }
        /// <summary>
        /// True once CancelAsync has been called since the last Begin.
        /// </summary>
        public bool Canceled { get { return CancellationPending > 0; } }
        #endregion

        #region Fields
        private Thread STAThread; // System.Threading.BackgroundWorker is not support SetApartmentState()
        private BbdyViewModel_2015 viewModel; //如果解耦参数到VM，要注意不建立循环引用。因为VM持有Task对象。
        /// <summary>
        /// Updated with Interlocked.Increment; progress tokens are marked cancelled only while it
        /// equals exactly 1.
        /// </summary>
        private int CancellationPending = 0;
        private bool _Canceled = false;
        #endregion

        #region MyRegion
        /// <summary>
        /// A Thread can be started only once, so each instance supports a single Begin, and a new
        /// export needs a new ExportExcelTask.
        /// </summary>
        public ExportExcelTask()
        {
            STAThread = new Thread(new ParameterizedThreadStart(DoWork));
            STAThread.SetApartmentState(ApartmentState.STA);
        }

        public void Begin(BbdyViewModel_2015 viewModel, IList printItem)
        {
            this.viewModel = viewModel;
            this.PrintItem = printItem;
            this.ExcelFiles = new List<string>();
            // Reset before the thread starts, so Canceled and the progress tokens begin
            // uncancelled.
            CancellationPending = 0;
            STAThread.Start();
        }

        public void CancelAsync()
        {
            // The counter is raised before the abort, so a progress callback still running marks
            // its token cancelled; completion then arrives with an empty string instead of a file
            // list.
            Interlocked.Increment(ref CancellationPending);
            try
            {
                // Any exception from Abort is swallowed, so the completion event is still raised.
                STAThread.Abort();
            }
            catch (System.Exception) { }
            this.RunWorkerCompleted(string.Empty);
        }

        private void ProgressChanged(object userState)
        {
            if (OnProgressChanged != null)
            {
                Application.Current.Dispatcher.Invoke((Action)delegate
                {
                    OnProgressChanged(this, userState);
                });
            }
        }

        private void RunWorkerCompleted(object userState)
        {
            if (OnRunWorkerCompleted != null)
            {
                Application.Current.Dispatcher.Invoke((Action)delegate
                {
                    OnRunWorkerCompleted(this, userState);
                });
            }
        }

        /// <summary>
        /// 生成excel文件集合，并返回到执行async方法的线程。
        /// </summary>
        /// <param name="args">线程传参</param>
        private void DoWork(object args)
        {
            // Every token an exporter reports first gets its Cancel flag from the shared counter,
            // then is forwarded to the UI thread.
            Action<ExcelSpliterToken> progressChanged = (token) => {
                token.Cancel = CancellationPending == 1;
                this.ProgressChanged(token);
            };
            try
            {
            ExportExcelBase.Load(2015);
            #region 导出excel
            List<ExcelAfterSplitItem> newExcels = null;

            // Each check matches the exact generic list type; a PrintItem of any other type leaves
            // newExcels null, and the task completes with an empty ExcelFiles list.
            if (PrintItem is List<PrintItem<ModelZBInfo>>)
            {
                newExcels = ExportExcelZb.ExportExcel(viewModel, SaveFolder, PrintItem, progressChanged);
            }
            else if (PrintItem is List<PrintItem<ModelGLBInfo>>)
            {
                newExcels = ExportExcelGlb.ExportExcel(viewModel, SaveFolder, PrintItem, progressChanged);
            }
            else if (PrintItem is List<PrintItem<ModelFXBInfo>>)
            {
                newExcels = ExportExcelFxb.ExportExcel(viewModel, SaveFolder, PrintItem, progressChanged);
            }
            else if (PrintItem is List<PrintItem<string>>)
            {
                newExcels = ExportExcelDj.ExportExcel(viewModel, SaveFolder, PrintItem, progressChanged);
            }

            if (newExcels != null)
                foreach (var item in newExcels)
                {
                    this.ExcelFiles.Add(item.FilePath);
                }
            }
            catch (ThreadAbortException)
            {
                // Rethrown so that an abort from CancelAsync does not fall into the general catch
                // and raise a second completion.
                throw;
            }
            catch (Exception)
            {
                // Any other failure reports completion with an empty string instead of the file
                // list.
                this.RunWorkerCompleted(string.Empty);
                return;
            }

            // Success passes the ExcelFiles list itself, which handlers can also read through the
            // ExcelFiles property.
            this.RunWorkerCompleted(ExcelFiles);
            #endregion
        }
        #endregion
    }
}
