/*
 * Runs an Excel export on a dedicated thread and reports back through two events that are raised
 * on the WPF application dispatcher. Begin stores the view model and item list, resets the results
 * and starts the thread. The thread loads export settings for the current year and picks one
 * exporter by the runtime type of the list. The cancel flag is written into each progress token
 * before it is forwarded, and the collected file paths go to the completion event. CancelAsync
 * bumps the cancel counter, aborts the thread and raises completion itself with an empty string.
 */
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Configuration;
using IxvoLia.CustomControl;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.View.bbdy.ExportExcel;
using IxvoLia.ExcelSpliter;
using Beldevo.Year_2017_Rep.Common;
using System;
using System.Collections.Generic;
using Beldevo.Year_2017_Rep.View.bbdy;
using System.Collections;
using System.Windows.Controls;
using System.Threading;
using System.Windows;
using System.Windows.Resources;
using IxvoLia.DataTransService;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    public class ExportExcelTask
    {
        /// <summary>
        /// Created once in the constructor, and a Thread can be started only once, so each instance
        /// supports a single Begin call.
        /// </summary>
        private Thread STAThread;

        public event Action<object, object> OnProgressChanged;
        public event Action<object, object> OnRunWorkerCompleted;

        public string SaveFolder { get; set; }
        public List<string> ExcelFiles { get; set; }
        public IList PrintItem { get; set; }

        /// <summary>
        /// Incremented by CancelAsync and reset to zero by Begin; Canceled reports true whenever it
        /// is above zero.
        /// </summary>
        private int CancellationPending = 0;
        private bool _Canceled = false;
        public bool Canceled { get { return CancellationPending > 0; } }

		public Exception InnerException { get; set; }

        public ExportExcelTask()
        {
            STAThread = new Thread(DoWork);
        }

        public void Begin(BbdyViewModel_2015 viewModel, IList printItem)
        {
            InnerException = null;
            this.viewModel = viewModel;
            PrintItem = printItem;
            ExcelFiles = new List<string>();

            CancellationPending = 0;
            STAThread.Start();
        }

        public void CancelAsync()
        {
            // The counter is raised before the abort, so a progress callback that is still running
            // sees the request.
            Interlocked.Increment(ref CancellationPending);

            try
            {
                STAThread.Abort();
            }
            catch (Exception)
            {
            }

            // Completion is raised here with an empty string instead of the file list, so
            // completion handlers must accept either argument type.
            RunWorkerCompleted(string.Empty);
        }

        private void ProgressChanged(object userState)
        {
            if (OnProgressChanged == null) return;

            // Invoke is synchronous, so the worker thread waits until the UI handler has returned
            // before the export continues.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                OnProgressChanged(this, userState);
            }));
        }

        private void RunWorkerCompleted(object userState)
        {
            if (OnRunWorkerCompleted == null) return;

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                OnRunWorkerCompleted(this, userState);
            }));
        }

        private BbdyViewModel_2015 viewModel;
        private void DoWork(object args)
        {
            Action<ExcelSpliterToken> ProgressChangedHandler = new Action<ExcelSpliterToken>(
                          delegate(ExcelSpliterToken token)
                          {
                              // Cancel is true only while the counter equals 1, that is after a
                              // single CancelAsync call, so the splitter sees the request at each
                              // progress report.
                              token.Cancel = CancellationPending == 1 ? true : false;
                              ProgressChanged(token);
                          }
                          );

            try
            {
				ExportExcelBase.Load(UserContext.Instance.CurrentYear);

                List<ExcelAfterSplitItem> excels = null;
                // The element type of the list selects the exporter, and a List<PrintItem<string>>
                // goes to one of two exporters depending on IsJBSource. A list of any other type
                // leaves excels null, so ExcelFiles stays empty.
                if (PrintItem is List<PrintItem<ModelZBInfo>>)
                {
                    excels = ExportExcelZb.ExportExcel(viewModel, SaveFolder, PrintItem, ProgressChangedHandler);
                }
                else if (PrintItem is List<PrintItem<ModelGLBInfo>>)
                {
                    excels = ExportExcelGlb.ExportExcel(viewModel, SaveFolder, PrintItem, ProgressChangedHandler);

                }
                else if (PrintItem is List<PrintItem<ModelFXBInfo>>)
                {
                    excels = ExportExcelFxb.ExportExcel(viewModel, SaveFolder, PrintItem, ProgressChangedHandler);
                }
                else if (PrintItem is List<PrintItem<string>>)
                {
                    if (!viewModel.IsJBSource)
                    {
                        excels = ExportExcelDj.ExportExcel(viewModel, SaveFolder, PrintItem, ProgressChangedHandler);
                    }
                    else
                    {
                        excels = ExportExcelJB.ExportExcel(viewModel, SaveFolder, PrintItem, ProgressChangedHandler);
                    }
                }

                if (excels != null)
                {
                    foreach (ExcelAfterSplitItem item in excels)
                    {
                        ExcelFiles.Add(item.FilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is kept for the caller instead of being rethrown. Completion is
                // still raised below, with ExcelFiles empty because the paths are only added after
                // the exporter returns.
                InnerException = ex;
            }
            RunWorkerCompleted(ExcelFiles);
        }
    }
}
