/*
 * MDI window that previews printable report items one at a time. Show fills the list, grouped by
 * GroupBH, and selects the first item. Each selection starts an ExportExcelTask that writes that
 * item's Excel files to the temp folder, and on completion the viewer receives their paths. The
 * loading indicator is turned on when an export or a page render starts, and off when either
 * finishes or when the user cancels. Unloading the window cancels any running export.
 */
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Configuration;
using IxvoLia.Model;
using IxvoLia.Module;
using IxvoLia.Unity;
using GalaSoft.MvvmLight;
using GemBox.Spreadsheet;
using System;
using System.Collections.Generic;
using IxvoLia.JTableLib;
using Beldevo.Model._2015;


namespace IxvoLia.View.bbdy
{
    /// <summary>
    /// BBDYPreviewer.xaml 的交互逻辑
    /// </summary>
    public partial class BBDYPreviewer_2015 : WPF.MDI.MdiChild
    {
        public BBDYPreviewer_2015()
        {
            InitializeComponent();
            Init();
        }
        BBDYPreviewerViewModel_2015 viewModel;
        BbdyViewModel_2015 dyViewModel;
        void Init()
        {
            // Loaded only sets the title, and Unloaded routes through the cancel command.
            Loaded += new System.Windows.RoutedEventHandler(MdiChild_Loaded);
            Unloaded += new System.Windows.RoutedEventHandler(MdiChild_Unloaded);
            viewModel = new BBDYPreviewerViewModel_2015();
            // The handlers are attached before DataContext is set, so the first selection made by
            // Show already reaches them.
            viewModel.OnSelectedItemChangedHandler += new Action<object>(viewModel_OnSelectedItemChangedHandler);
            viewModel.StringArgCommandHandler += new Action<string>(viewModel_StringArgCommandHandler);
            DataContext = viewModel;
            viewer.OnPageRenderBeginHandler += new Action<object, string>(viewer_OnPageRenderBeginHandler);
            viewer.OnPageRenderCompletedHandler += new Action<object, string>(viewer_OnPageRenderCompletedHandler);
            viewer.MouseEnter += new System.Windows.Input.MouseEventHandler(viewer_MouseEnter);
        }

        /// <summary>
        /// Gives the viewer focus when the mouse enters it, so keyboard input goes to the viewer
        /// without a click.
        /// </summary>
        void viewer_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as System.Windows.FrameworkElement).Focus();
        }

        void viewer_OnPageRenderBeginHandler(object arg1, string arg2)
        {
            // The flag change is queued on the window's dispatcher instead of being set inside the
            // render callback.
            Dispatcher.BeginInvoke(new Action(() => { viewModel.LoadingVisible = true; }));
        }

        void viewModel_StringArgCommandHandler(string obj)
        {
            // Only the "cancel" command is handled; any other string is ignored.
            if (obj == "cancel")
            {
                if (task != null)
                {
                    task.CancelAsync();
                }
                viewModel.LoadingVisible = false;
            }
        }

        void viewer_OnPageRenderCompletedHandler(object arg1, string arg2)
        {
            Dispatcher.BeginInvoke(new Action(() => { viewModel.LoadingVisible = false; }));
        }

        ExportExcelTask task;

        /// <summary>
        /// A null selection leaves the current task and pages as they are.
        /// </summary>
        void viewModel_OnSelectedItemChangedHandler(object obj)
        {
            if (obj == null)
            {
                return;
            }
            // Resets the shared static IsExport flag to false before each preview export.
            ExportExcel.ExportExcelBase.IsExport = false;
            // Each selection replaces the task field. The earlier task is unhooked and cancelled
            // first, so its completion cannot replace the pages of this one.
            if (task != null)
            {
                task.OnRunWorkerCompleted -= new Action<object, object>(task_OnRunWorkerCompleted);
                task.CancelAsync();
            }
            task = new ExportExcelTask();
            task.SaveFolder = System.IO.Path.GetTempPath();
            task.OnRunWorkerCompleted += new Action<object, object>(task_OnRunWorkerCompleted);
            // Each branch wraps the item in a one-element list of its own PrintItem type, so the
            // matching Begin overload is chosen.
            if (obj is PrintItem<ModelZBInfo>)
            {
                task.Begin(dyViewModel, new List<PrintItem<ModelZBInfo>>() { obj as PrintItem<ModelZBInfo> });
            }
            else if (obj is PrintItem<ModelGLBInfo>)
            {
                task.Begin(dyViewModel, new List<PrintItem<ModelGLBInfo>>() { obj as PrintItem<ModelGLBInfo> });
            }
            else if (obj is PrintItem<ModelFXBInfo>)
            {
                task.Begin(dyViewModel, new List<PrintItem<ModelFXBInfo>>() { obj as PrintItem<ModelFXBInfo> });
            }
            else if (obj is PrintItem<string>)
            {
                task.Begin(dyViewModel, new List<PrintItem<string>>() { obj as PrintItem<string> });
            }
            // The no-document tip stays hidden while exporting and is restored when the task
            // completes.
            viewer.DisplayNoDocTip = false;
            viewModel.LoadingVisible = true;
        }

        void task_OnRunWorkerCompleted(object arg1, object arg2)
        {
            // Reads the task from the sender, not from the field, so the paths come from the task
            // that actually finished.
            ExportExcelTask task = arg1 as ExportExcelTask;
            viewer.SourcePaths = task.ExcelFiles;
            viewModel.LoadingVisible = false;
            viewer.DisplayNoDocTip = true;
        }

        /// <summary>
        /// dyViewModel is stored before SelectedItem is set, because setting it starts a task that
        /// needs it. An empty list fails at list[0].
        /// </summary>
        public void Show(BbdyViewModel_2015 dyViewModel,System.Collections.IList list)
        {
            this.dyViewModel = dyViewModel;
            var view = new System.Windows.Data.ListCollectionView(list);
            // Items are grouped by their GroupBH property value in the list view.
            view.GroupDescriptions.Add(new System.Windows.Data.PropertyGroupDescription("GroupBH"));
            viewModel.Source = view;
            viewModel.SelectedItem = list[0];
        }

        void MdiChild_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Title = "集中预览";

        }

        void MdiChild_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.viewModel_StringArgCommandHandler("cancel");
        }
    }
}
