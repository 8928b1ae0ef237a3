/*
 * Runs an Excel export of the selected print items on a dedicated thread and reports back on the
 * UI thread. Begin stores the view model and items and starts the thread. DoWork then picks an
 * exporter by the runtime list type and gathers the generated file paths into ExcelFiles. Progress
 * tokens and completion are passed to the UI through synchronous Dispatcher.Invoke calls.
 * CancelAsync raises a counter, aborts the thread and raises completion itself.
 */
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.Module;
using IxvoLia.Model;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using Beldevo.Model._2015;
namespace IxvoLia.View.bbdy
{
    public class ExportExcelTask
    {
        /// <summary>
        /// Created in the constructor; a Thread can be started only once, so each task object
        /// supports a single Begin call.
        /// </summary>
        private Thread STAThread;
        private BbdyViewModel_2015 viewModel;
        private string _SaveFolder;
        /// <summary>
        /// 保存路径
        /// </summary>
        public string SaveFolder
        {
            get { return _SaveFolder; }
            set { _SaveFolder = value; }
        }

        /// <summary>
        /// Filled only after an exporter returns its list, so it stays empty when no exporter
        /// matches or one throws.
        /// </summary>
        private List<string> _ExcelFiles;
        /// <summary>
        /// 所有生成了的Excel路径集合
        /// </summary>
        public List<string> ExcelFiles
        {
            get { return _ExcelFiles; }
            set { _ExcelFiles = value; }
        }

        //获取需要打印的内容
        private IList _PrintItem;
        /// <summary>
        /// 打印项目
        /// </summary>
        public IList PrintItem
        {
            get { return _PrintItem; }
            set { _PrintItem = value; }
        }

        /// <summary>
        /// Raised atomically by CancelAsync and reset to zero by Begin; Canceled is true once it is
        /// above zero.
        /// </summary>
        private int CancellationPending;
        public bool Canceled
        {
            get
            {
                return CancellationPending > 0;
            }
        }
        private bool _Canceled;

        private Exception _InnerException;
        /// <summary>
        /// Holds the exception caught in DoWork; it is null after Begin and stays null if the run
        /// succeeds.
        /// </summary>
        public Exception InnerException
        {
            get { return _InnerException; }
            set { _InnerException = value; }
        }

        public ExportExcelTask()
        {
            STAThread = new Thread(DoWork);
        }

        public event Action<object, object> OnProgressChanged;
        public event Action<object, object> OnRunWorkerCompleted;

        /// <summary>
        /// SaveFolder must be set before this call, since DoWork reads it on the worker thread;
        /// state from an earlier run is cleared here.
        /// </summary>
        public void Begin(BbdyViewModel_2015 viewModel, IList printItem)
        {
            InnerException = null;
            this.viewModel = viewModel;
            this.PrintItem = printItem;
            ExcelFiles = new List<string>();
            CancellationPending = 0;
            STAThread.Start();
        }

        public void CancelAsync()
        {
            // The counter is raised before the abort so that progress tokens produced in the
            // meantime already carry the cancel state.
            Interlocked.Increment(ref CancellationPending);

            try
            {
                STAThread.Abort();
            }
            catch (Exception)
            {
            }

            // Completion is raised here with an empty string rather than the file list, so
            // completion handlers cannot count on the argument's type.
            RunWorkerCompleted(string.Empty);
        }

        private void ProgressChanged(object userState)
        {
            if (OnProgressChanged != null)
            {
                // Invoke is synchronous: the worker thread waits until the handler returns on the
                // UI thread, so handlers may change UI-bound state directly.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    OnProgressChanged(this, userState);
                }));
            }
        }

        private void RunWorkerCompleted(object userState)
        {
            if (OnRunWorkerCompleted != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    OnRunWorkerCompleted(this, userState);
                }));
            }
        }

        private void DoWork(object args)
        {
            // Before it is sent to the UI, each token's Cancel flag is set to true when the
            // counter equals 1 and to false otherwise.
            Action<ExcelSpliterToken> Progress = (token) =>
            {
                token.Cancel = CancellationPending == 1;
                ProgressChanged(token);
            };
            try
            {
                // Export data for the current user year is loaded before any exporter runs.
                ExportExcel.ExportExcelBase.Load(UserContext.Instance.CurrentYear);

                // The exporter is chosen by the list's runtime type; for example, a
                // List<PrintItem<ModelGLBInfo>> goes to ExportExcelGlb, and any other IList leaves
                // excelList null, so no files are recorded.
                List<ExcelAfterSplitItem> excelList = null;

                //遍历打印列表，单项拆分并将文件保存到保存路径
                if (this.PrintItem is List<PrintItem<ModelZBInfo>>)
                {
                    excelList = ExportExcel.ExportExcelZb.ExportExcel(viewModel, SaveFolder, this.PrintItem, Progress);
                }
                else if (this.PrintItem is List<PrintItem<ModelGLBInfo>>)
                {
                    excelList = ExportExcel.ExportExcelGlb.ExportExcel(viewModel, SaveFolder, this.PrintItem, Progress);
                }
                else if (this.PrintItem is List<PrintItem<ModelFXBInfo>>)
                {
                    excelList = ExportExcel.ExportExcelFxb.ExportExcel(viewModel, SaveFolder, this.PrintItem, Progress);
                }
                else if (this.PrintItem is List<PrintItem<string>>)
                {
                    excelList = ExportExcel.ExportExcelDj.ExportExcel(viewModel, SaveFolder, this.PrintItem, Progress);
                }
                if (excelList != null)
                {
                    foreach (var excel in excelList)
                    {
                        ExcelFiles.Add(excel.FilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is stored rather than rethrown so that completion is still raised
                // below; callers have to check InnerException.
                InnerException = ex;
            }
            // Completion carries the collected paths, which may be an empty list.
            RunWorkerCompleted(ExcelFiles);
        }
    }
}
