/*
 * Previews blank report templates in an MDI child window. Choosing an item in the view model
 * starts an ExportExcelEmptyTask that exports the item to Excel files in the temp folder, and on
 * completion those files become the viewer's pages. A loading flag on the view model is raised
 * when an export starts or a page begins rendering. It is lowered when the export completes, a
 * page finishes rendering, or the load is cancelled. The "cancel" string command, also issued on
 * unload, cancels the current task. Show supplies the list and selects its first item.
 */
using IxvoLia.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.IO;
using System.Windows.Input;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    /// <summary>
    /// BBDYEmptyPreviewer_2015.xaml 的交互逻辑
    /// </summary>
    public partial class BBDYEmptyPreviewer_2015 : WPF.MDI.MdiChild
    {
        private BBDYEmptyPreviewerViewModel_2015 viewModel;//查看报表模型
        /// <summary>
        /// Holds only the latest export. It is replaced on each selection and stays null until the
        /// first one.
        /// </summary>
        private ExportExcelEmptyTask task;//任务

        public BBDYEmptyPreviewer_2015()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
            viewModel = new BBDYEmptyPreviewerViewModel_2015();
            viewModel.OnSelectedItemChangedHandler += new Action<object>(viewModel_OnSelectedItemChangedHandler);
            viewModel.StringArgCommandHandler += new Action<string>(viewModel_StringArgCommandHandler);
            this.DataContext = viewModel;
            viewer.OnPageRenderBeginHandler += new Action<object, string>(viewer_OnPageRenderBeginHandler);
            viewer.OnPageRenderCompletedHandler += new Action<object, string>(viewer_OnPageRenderCompletedHandler);
            this.viewer.MouseEnter += viewer_MouseEnter;
        }

        /// <summary>
        /// Focusing on mouse entry lets the viewer take keyboard input without a click.
        /// </summary>
        void viewer_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as FrameworkElement).Focus();
        }

        /// <summary>
        /// The render events change the flag through Dispatcher.BeginInvoke, so the view model is
        /// updated on the UI thread whatever thread raises them, and the raiser is not blocked.
        /// </summary>
        void viewer_OnPageRenderBeginHandler(object arg1, string arg2)
        {
            //进度条
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.viewModel.LoadingVisible = true;
            }));
        }

        void viewModel_StringArgCommandHandler(string obj)
        {
            switch (obj)
            {
                //取消
                case "cancel":
                    // A cancel before any selection finds no task; the loading flag is lowered
                    // either way.
                    if (task != null)
                    {
                        task.CancelAsync();
                    }
                    this.viewModel.LoadingVisible = false;
                    break;
                default:
                    break;
            }
        }

        void viewer_OnPageRenderCompletedHandler(object arg1, string arg2)
        {
            //进度条
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.viewModel.LoadingVisible = false;
            }));
        }

        private void viewModel_OnSelectedItemChangedHandler(object obj)
        {
            if (obj==null)
            {
                return;
            }
            // Each selection starts a new export into the system temp folder; only the four
            // PrintItem types shown start it, any other type starts nothing. The earlier task is
            // unhooked, so its late completion cannot replace the pages of this one.
            if (task != null)
            {
                task.OnRunWorkerCompleted -= new Action<object, object>(task_OnRunWorkerCompleted);
            }
            task = new ExportExcelEmptyTask();
            task.SaveFolder = System.IO.Path.GetTempPath();
            task.OnRunWorkerCompleted += new Action<object, object>(task_OnRunWorkerCompleted);
            if (obj is PrintItem<ModelZBInfo>)
            {
                task.Begin(new List<PrintItem<ModelZBInfo>>() { obj as PrintItem<ModelZBInfo> });
            }else if (obj is PrintItem<ModelGLBInfo>)
            {
                task.Begin(new List<PrintItem<ModelGLBInfo>>() { obj as PrintItem<ModelGLBInfo> });
            }
            else if (obj is PrintItem<ModelFXBInfo>)
            {
                task.Begin(new List<PrintItem<ModelFXBInfo>>() { obj as PrintItem<ModelFXBInfo> });
            }
            else if (obj is PrintItem<string>)
            {
                task.Begin(new List<PrintItem<string>>() { obj as PrintItem<string> });
            }
            // The no-document tip is hidden while exporting and shown again on completion, so it
            // does not sit over a load in progress.
            this.viewer.DisplayNoDocTip=false;
            this.viewModel.LoadingVisible = true;
        }

        void task_OnRunWorkerCompleted(object arg1, object arg2)
        {
            // The sender is the finished task, and its ExcelFiles become the viewer's source
            // paths.
            ExportExcelEmptyTask exportExcelEmptyTask = arg1 as ExportExcelEmptyTask;
            this.viewer.SourcePaths = exportExcelEmptyTask.ExcelFiles;
            this.viewModel.LoadingVisible = false;
            this.viewer.DisplayNoDocTip = true;
        }

        /// <summary>
        /// 展示
        /// </summary>
        /// <param name="list"></param>
        public void Show(IList list)
        {
            // The list needs at least one item, because its first item is selected at once; an
            // empty list makes the index fail.
            viewModel.Source = list;
            viewModel.SelectedItem = list[0];
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "集中预览";
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unloading reuses the cancel command, so a running export is cancelled when the
            // window closes.
            viewModel_StringArgCommandHandler("cancel");
        }
    }
}
