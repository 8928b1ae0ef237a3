using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Beldevo.Module2015.bbdy.ExportExcel;
using Beldevo.ExcelSpliter;
using Beldevo.Model._2015;
using IxvoLia.Model;

namespace Beldevo.Module2015.bbdy
{
    /// <summary>
    /// Exports print items to Excel files on a background thread. Begin stores the view model and
    /// item list and starts the worker. DoWork picks an exporter by the list's runtime element type
    /// and collects the written file paths into ExcelFiles. Progress tokens from the exporter are
    /// passed through ReportProgress, and the worker's cancellation request is copied into each
    /// token.
    /// </summary>
    public class ExportExcelTaskComponent : BackgroundWorker
    {
        private BbdyViewModel_2015 viewModel;
        private string _SaveFolder;
        private List<string> _ExcelFiles;
        private IList _PrintItem;
        /// <summary>
        /// Read during DoWork, so it must be assigned before Begin is called.
        /// </summary>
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
        public ExportExcelTaskComponent()
        {
            this.WorkerSupportsCancellation = true;
            this.WorkerReportsProgress = true;
            this.DoWork += new DoWorkEventHandler(ExportExcelTask_DoWork);
            this.ProgressChanged += new ProgressChangedEventHandler(ExportExcelTask_ProgressChanged);
        }
        /// <summary>
        /// ExcelFiles is replaced with an empty list on every call, so results from an earlier run
        /// are dropped. RunWorkerAsync throws if the worker is still busy.
        /// </summary>
        public void Begin(BbdyViewModel_2015 viewModel, IList printItem)
        {
            this.viewModel = viewModel;
            this.PrintItem = printItem;
            ExcelFiles = new List<string>();
            this.RunWorkerAsync();
        }

        /// <summary>
        /// Does nothing here; other subscribers to ProgressChanged still receive each token through
        /// e.UserState.
        /// </summary>
        void ExportExcelTask_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        void ExportExcelTask_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // Each progress callback sets token.Cancel from CancellationPending before reporting,
            // so a CancelAsync call reaches the exporter at its next callback. The percentage is
            // always reported as 0.
            Action<ExcelSpliterToken> ProgressChanged = delegate(ExcelSpliterToken token)
            {
                token.Cancel = worker.CancellationPending;
                worker.ReportProgress(0, token);
            };
            ExportExcelBase.Load(2015);

            List<ExcelAfterSplitItem> filelist = null;
            // The checks test the list's concrete type, so a list of any other type leaves
            // filelist null and ExcelFiles empty.
            if (this.PrintItem is List<PrintItem<ModelZBInfo>>)
            {
                filelist = ExportExcelZb.ExportExcel(viewModel, SaveFolder, this.PrintItem, ProgressChanged);
            }
            else if (this.PrintItem is List<PrintItem<ModelGLBInfo>>)
            {
                filelist = ExportExcelGlb.ExportExcel(viewModel, SaveFolder, this.PrintItem, ProgressChanged);
            }
            else if (this.PrintItem is List<PrintItem<ModelFXBInfo>>)
            {
                filelist = ExportExcelFxb.ExportExcel(viewModel, SaveFolder, this.PrintItem, ProgressChanged);
            }
            else if (this.PrintItem is List<PrintItem<string>>)
            {
                filelist = ExportExcelDj.ExportExcel(viewModel, SaveFolder, this.PrintItem, ProgressChanged);
            }
            // ExcelFiles is filled on the worker thread, so it is complete only after the work has
            // finished.
            if (filelist != null)
            {
                foreach (ExcelAfterSplitItem i in filelist)
                {
                    ExcelFiles.Add(i.FilePath);
                }
            }
        }

    }
}
