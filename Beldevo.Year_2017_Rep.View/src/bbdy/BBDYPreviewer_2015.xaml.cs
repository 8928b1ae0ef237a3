using IxvoLia.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    /// <summary>
    /// BBDYPreviewer_2015.xaml 的交互逻辑
    /// </summary>
    public partial class BBDYPreviewer_2015 : WPF.MDI.MdiChild
    {
        /// <summary>
        /// 预览界面视图模型
        /// </summary>
        private BBDYPreviewerViewModel_2015 viewModel;
        /// <summary>
        /// 本对比汇总视图模型
        /// </summary>
        private BbdyViewModel_2015 dyViewModel;

        /// <summary>
        /// Holds only the most recent export. Cancel and unload act on this one; an earlier export
        /// is cancelled when a new selection replaces it.
        /// </summary>
        private ExportExcelTask task;
        /// <summary>
        /// .ctor
        /// </summary>
        public BBDYPreviewer_2015()
        {
            this.InitializeComponent();
            this.Init();
        }



        /// <summary>
        /// 界面初始化相关操作
        /// </summary>
        private void Init()
        {
            this.Loaded += MdiChild_Loaded;
            this.Unloaded += MdiChild_Unloaded;

            this.viewModel = new BBDYPreviewerViewModel_2015();
            this.viewModel.OnSelectedItemChangedHandler += viewModel_OnSelectedItemChangedHandler;
            this.viewModel.StringArgCommandHandler += viewModel_StringArgCommandHandler;

            this.DataContext = this.viewModel;

            this.viewer.OnPageRenderBeginHandler += viewer_OnPageRenderBeginHandler;
            this.viewer.OnPageRenderCompletedHandler += viewer_OnPageRenderCompletedHandler;
            this.viewer.MouseEnter += new System.Windows.Input.MouseEventHandler(viewer_MouseEnter);
        }

        void viewer_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as FrameworkElement).Focus();
        }

        /// <summary>
        /// 页面渲染开始
        /// </summary>
        void viewer_OnPageRenderBeginHandler(object arg1, string arg2)
        {
            // Render events may come from outside the UI thread, so the flag is set through the
            // dispatcher.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.viewModel.LoadingVisible = true;
            }), null);
        }

        /// <summary>
        /// 界面命令
        /// </summary>
        /// <param name="obj"></param>
        void viewModel_StringArgCommandHandler(string obj)
        {
            switch (obj)
            {
                case "cancel":
                    // Null until the first item is selected. Cancel before that only hides the
                    // loading state.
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



        /// <summary>
        /// 页面渲染结束
        /// </summary>
        void viewer_OnPageRenderCompletedHandler(object arg1, string arg2)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.viewModel.LoadingVisible = false;
            }), null);
        }

        /// <summary>
        /// 选中对象改变
        /// </summary>
        void viewModel_OnSelectedItemChangedHandler(object obj)
        {
            // A cleared selection starts no export and keeps the current documents.
            if (obj == null)
            {
                return;
            }
            // Static flag, so it is cleared for every export that reads it, not only this
            // window's.
            Beldevo.Year_2017_Rep.View.bbdy.ExportExcel.ExportExcelBase.IsExport = false;
            // The earlier task is unhooked before it is cancelled: CancelAsync raises its
            // completion at once, which must not replace the pages of this one.
            if (task != null)
            {
                task.OnRunWorkerCompleted -= task_OnRunWorkerCompleted;
                task.CancelAsync();
            }
            task = new ExportExcelTask();
            // Export files go to the user's temp folder. Nothing here deletes them.
            task.SaveFolder = System.IO.Path.GetTempPath();
            task.OnRunWorkerCompleted += task_OnRunWorkerCompleted;
            // The item's runtime type picks which generic list goes to Begin. Any other type
            // starts no export, but the loading state below is still shown.
            if (obj is PrintItem<ModelZBInfo>)
            {
                task.Begin(this.dyViewModel, new List<PrintItem<ModelZBInfo>>() { obj as PrintItem<ModelZBInfo> });
            }
            else if (obj is PrintItem<ModelGLBInfo>)
            {
                task.Begin(this.dyViewModel, new List<PrintItem<ModelGLBInfo>>() { obj as PrintItem<ModelGLBInfo> });
            }
            else if (obj is PrintItem<ModelFXBInfo>)
            {
                task.Begin(this.dyViewModel, new List<PrintItem<ModelFXBInfo>>() { obj as PrintItem<ModelFXBInfo> });
            }
            else if (obj is PrintItem<string>)
            {
                task.Begin(this.dyViewModel, new List<PrintItem<string>>() { obj as PrintItem<string> });
            }

            //显示状态栏
            this.viewer.DisplayNoDocTip = false;
            this.viewModel.LoadingVisible = true;
        }

        void task_OnRunWorkerCompleted(object arg1, object arg2)
        {
            // The sender is the task that finished, which may not be the field 'task'. A finished
            // older export is ignored, so it cannot replace the documents shown.
            if (!ReferenceEquals(arg1, this.task))
            {
                return;
            }
            var task = arg1 as ExportExcelTask;
            this.viewer.SourcePaths = task.ExcelFiles;
            this.viewModel.LoadingVisible = false;
            //隐藏状态栏
            this.viewer.DisplayNoDocTip = true;
        }

        /// <summary>
        /// 弹出窗口
        /// </summary>
        /// <param name="dyViewModel">本对比汇总视图模型</param>
        /// <param name="list">集合</param>
        public void Show(BbdyViewModel_2015 dyViewModel, IList list)
        {
            this.dyViewModel = dyViewModel;
            var view = new ListCollectionView(list);
            view.GroupDescriptions.Add(new PropertyGroupDescription("GroupBH"));
            this.viewModel.Source = view;
            // Selecting the first item starts its export at once. An empty list throws here, so
            // callers must pass at least one item.
            this.viewModel.SelectedItem = list[0];
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "集中预览";
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            // Closing the window cancels any running export, so it does not finish into a viewer
            // that is gone.
            this.viewModel_StringArgCommandHandler("cancel");
        }
    }
}
