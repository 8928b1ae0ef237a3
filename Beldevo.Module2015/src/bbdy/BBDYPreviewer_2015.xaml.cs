/*
 * Previews print items one at a time in an MDI child window. Selecting an item starts an
 * ExportExcelTask whose save folder is the temp path, and the file list of the current task is
 * handed to the viewer when it completes. The window's view model supplies the items, the
 * selection and a string command used for cancelling; the BbdyViewModel_2015 given to Show is
 * passed to every export. The loading indicator turns on when an export starts or the viewer
 * begins a page, and turns off on completion, page render or cancel. Unloading the window goes
 * through the same cancel path.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Beldevo.Model._2015;
using System.Collections;
using WPF.MDI;
using Beldevo.Module2015.bbdy.ExportExcel;
using System.IO;
using IxvoLia.Model;

namespace Beldevo.Module2015.bbdy
{
    /// <summary>
    /// BBDYPreviewer_2015.xaml 的交互逻辑
    /// </summary>
    public partial class BBDYPreviewer_2015 : MdiChild
    {
        BBDYPreviewerViewModel_2015 viewModel;
        BbdyViewModel_2015 dyViewModel;
        /// <summary>
        /// Holds the most recent export task only; a new selection cancels the previous one and
        /// replaces it.
        /// </summary>
        ExportExcelTask task;
        public BBDYPreviewer_2015()
        {
            InitializeComponent();
            Init();
        }
        void Init()
        {
            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
            viewModel = new BBDYPreviewerViewModel_2015();
            viewModel.OnSelectedItemChangedHandler += new Action<object>(viewModel_OnSelectedItemChangedHandler);
            viewModel.StringArgCommandHandler += new Action<string>(viewModel_StringArgCommandHandler);
            base.DataContext = viewModel;

            viewer.OnPageRenderBeginHandler+=new Action<object,string>(viewer_OnPageRenderBeginHandler);
            viewer.OnPageRenderCompletedHandler+=new Action<object,string>(viewer_OnPageRenderCompletedHandler);
            viewer.MouseEnter += new MouseEventHandler(viewer_MouseEnter);
        }

        /// <summary>
        /// Gives the viewer keyboard focus as soon as the pointer enters it.
        /// </summary>
        void viewer_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as FrameworkElement).Focus();
        }

        void viewer_OnPageRenderBeginHandler(object arg1, string arg2)
        {
            // BeginInvoke queues the change on the window's dispatcher, so it is applied on the UI
            // thread whichever thread raised the viewer event.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                viewModel.LoadingVisible = true;
            }));
        }
        void viewModel_StringArgCommandHandler(string obj)
        {
            switch (obj)
            {
                case "cancel":
                    // The cancel path only asks the current task to stop and clears the indicator
                    // at once, without waiting for the task's completion.
                    if (this.task != null)
                    {
                        task.CancelAsync();
                    }
                    viewModel.LoadingVisible = false;
                    break;
                default:
                    break;
            }
        }
        void viewer_OnPageRenderCompletedHandler(object arg1, string arg2)
        {
            this.Dispatcher.BeginInvoke(new Action(()=>
            {
                viewModel.LoadingVisible = false;
            }));
          
        }
        void viewModel_OnSelectedItemChangedHandler(object obj)
        {
            if (obj == null)
                return;
            // Clears the shared static ExportExcelBase.IsExport flag before the preview export
            // starts.
            ExportExcelBase.IsExport = false;
            // The earlier task is unhooked before it is cancelled: CancelAsync raises its
            // completion at once, which must not replace the pages of this one.
            if (this.task != null)
            {
                task.OnRunWorkerCompleted -= new Action<object, object>(task_OnRunWorkerCompleted);
                task.CancelAsync();
            }
            task = new ExportExcelTask();
            // Preview files are written to the system temp folder.
            task.SaveFolder = System.IO.Path.GetTempPath();
            task.OnRunWorkerCompleted += new Action<object, object>(task_OnRunWorkerCompleted);
            // The item is wrapped in a one-element list of its exact PrintItem type, so the
            // matching Begin overload is called; an item of any other type starts no export.
            if (obj is PrintItem<ModelZBInfo>)
            {
                task.Begin(dyViewModel, new List<PrintItem<ModelZBInfo>> { obj as PrintItem<ModelZBInfo> });
            }
            else if (obj is PrintItem<ModelGLBInfo>)
            {
                task.Begin(dyViewModel, new List<PrintItem<ModelGLBInfo>> { obj as PrintItem<ModelGLBInfo> });
            }
            else if (obj is PrintItem<ModelFXBInfo>)
            {
                task.Begin(dyViewModel, new List<PrintItem<ModelFXBInfo>> { obj as PrintItem<ModelFXBInfo> });
            }
            else if (obj is PrintItem<string>)
            {
                task.Begin(dyViewModel, new List<PrintItem<string>> { obj as PrintItem<string> });
            }
            // Set after Begin, so the indicator stays on until the completion handler, the cancel
            // command or a finished page render clears it.
            viewModel.LoadingVisible = true;
        }

        /// <summary>
        /// The completion handler reads ExcelFiles from the sender rather than from the field, and
        /// ignores any task that is no longer the current one.
        /// </summary>
        void task_OnRunWorkerCompleted(object arg1, object arg2)
        {
            // A finished older export is ignored, so it cannot replace the documents shown.
            if (!ReferenceEquals(arg1, this.task))
                return;
            var task = arg1 as ExportExcelTask;
            viewer.SourcePaths = task.ExcelFiles;
            viewModel.LoadingVisible = false;
        }

        /// <summary>
        /// Stores the view model used by later exports before the selection is set, so an export
        /// triggered by that selection already has it. Selecting list[0] requires the list to hold
        /// at least one item.
        /// </summary>
        public void Show(BbdyViewModel_2015 dyViewModel, IList list)
        {
            this.dyViewModel = dyViewModel;
            viewModel.Source = list;
            viewModel.SelectedItem = list[0];
        }
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            Title="集中预览";
        }
      
        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            // Reuses the cancel command, so closing the window stops a running export and hides
            // the indicator.
            viewModel_StringArgCommandHandler("cancel");
        }
    }

    public class BBDYExcelHelper
    {
        BbdyViewModel_2015 viewModel;
        public BBDYExcelHelper(BbdyViewModel_2015 viewModel)
        {
            this.viewModel = viewModel;
        }
        private void Export()
        { }
        private void Print()
        { }
    }
  
}
