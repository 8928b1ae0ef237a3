/*
 * Runs an Excel export on a background thread and collects the paths of the saved files. Begin
 * stores the view model and print items, resets ExcelFiles and starts the worker. DoWork loads the
 * current year's settings, picks an exporter by the runtime type of the print item list, and
 * passes each saved file to the worker's progress reporting, where a cancel request is also read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Beldevo.Year_2017_Rep.View.bbdy.ExportExcel;
using IxvoLia.Configuration;
using System.Collections;
using IxvoLia.ExcelSpliter;
using IxvoLia.Model;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    public class ExportExcelTaskComponent : BackgroundWorker
    {
        private BbdyViewModel_2015 viewModel;
        /// <summary>
        /// Must be set before Begin; it is read on the worker thread.
        /// </summary>
        public string SaveFolder { get; set; }

        public List<string> ExcelFiles { get; set; }

        public IList PrintItem { get; set; }

        public ExportExcelTaskComponent()
        {
            // Needed for CancelAsync to set CancellationPending, which the token handler reads.
            this.WorkerSupportsCancellation = true;
            this.WorkerReportsProgress = true;
            this.DoWork += new DoWorkEventHandler(ExportExcelTask_DoWork);
            this.ProgressChanged += new ProgressChangedEventHandler(ExportExcelTask_ProgressChanged);
        }

        public void Begin(BbdyViewModel_2015 viewModel, IList printItem)
        {
            this.viewModel = viewModel;
            this.PrintItem = printItem;
            this.ExcelFiles = new List<string>();
            this.RunWorkerAsync();
        }

        private void ExportExcelTask_ProgressChanged(object sender,
      ProgressChangedEventArgs e)
        {
        }

        private void ExportExcelTask_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            // Called by the exporter after each saved file: copies any pending cancel request into
            // the token and reports the token as user state with 0 percent.
            Action<ExcelSpliterToken> tokenHandler = (ExcelSpliterToken token) =>
            {
                token.Cancel = worker.CancellationPending;
                worker.ReportProgress(0, token);
            };

            ExportExcelBase.Load(UserContext.Instance.CurrentYear);
            List<ExcelAfterSplitItem> result = null;
            // A list of string print items goes to ExportExcelDj; a list of any other type leaves
            // result null, so no paths are added.
            if (PrintItem is List<PrintItem<ModelZBInfo>>)
                result = ExportExcelZb.ExportExcel(viewModel, SaveFolder, PrintItem, tokenHandler);
            else if (PrintItem is List<PrintItem<ModelGLBInfo>>)
                result = ExportExcelGlb.ExportExcel(viewModel, SaveFolder, PrintItem, tokenHandler);
            else if (PrintItem is List<PrintItem<ModelFXBInfo>>)
                result = ExportExcelFxb.ExportExcel(viewModel, SaveFolder, PrintItem, tokenHandler);
            else if (PrintItem is List<PrintItem<string>>)
                result = ExportExcelDj.ExportExcel(viewModel, SaveFolder, PrintItem, tokenHandler);

            if (result != null)
            {
                foreach (var item in result)
                    this.ExcelFiles.Add(item.FilePath);
            }
        }
    }
}
