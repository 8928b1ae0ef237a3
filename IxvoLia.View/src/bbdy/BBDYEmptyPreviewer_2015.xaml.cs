/*
 * Shows a preview of a blank report for whichever item is selected in the list. A selection change
 * raises an event from the view model. The window then unhooks and cancels the previous export
 * task, starts a new worker thread that writes xlsx files into the temp folder, and shows the
 * loading indicator. When the worker finishes, its completion is marshalled to the UI thread,
 * where the file paths are handed to the viewer. The viewer's render begin and end events toggle
 * the same loading flag, and a "cancel" command or unloading the window raises the running task's
 * cancel flag.
 */
using IxvoLia.ExcelSpliter;
using IxvoLia.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using WPF.MDI;
using Beldevo.Model._2015;

namespace IxvoLia.View.bbdy
{
    /// <summary>
    /// 集中预览
    /// </summary>
    public partial class BBDYEmptyPreviewer_2015 : MdiChild
    {
        /// <summary>
        /// 视图模型
        /// </summary>
        BBDYEmptyPreviewerViewModel_2015 viewModel;
        /// <summary>
        /// Holds the task started by the last selection change, so cancel or unload reaches only
        /// that one; each new selection stops the previous one before replacing it.
        /// </summary>
        ExportExcelEmptyTask task;
        public BBDYEmptyPreviewer_2015()
        {
            // InitializeComponent must run before Init, because Init subscribes to events on the
            // viewer element that it creates.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            Loaded += new RoutedEventHandler(MdiChild_Loaded);
            Unloaded += new RoutedEventHandler(MdiChild_Unloaded);

            // The view model's events are hooked before it becomes the DataContext, so the first
            // selection set through Show already reaches the handler.
            viewModel = new BBDYEmptyPreviewerViewModel_2015();
            viewModel.OnSelectedItemChangedHandler += new Action<object>(viewModel_OnSelectedItemChangedHandler);
            viewModel.StringArgCommandHandler += new Action<string>(viewModel_StringArgCommandHandler);
            this.DataContext = viewModel;

            viewer.OnPageRenderBeginHandler += new Action<object, string>(viewer_OnPageRenderBeginHandler);
            viewer.OnPageRenderCompletedHandler += new Action<object, string>(viewer_OnPageRenderCompletedHandler);

            viewer.MouseEnter += new MouseEventHandler(viewer_MouseEnter);
           
        }
        void viewer_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as FrameworkElement).Focus();
        }

        void viewer_OnPageRenderBeginHandler(object arg1, string arg2)
        {
            // BeginInvoke queues the change on the window's dispatcher without waiting, so the
            // flag is set on the UI thread whichever thread raises the render event.
            this.Dispatcher.BeginInvoke(new Action(() => 
            {
                viewModel.LoadingVisible = true;
            }));
        }
        /// <summary>
        /// 取消预览任务
        /// </summary>
        void viewModel_StringArgCommandHandler(string obj)
        {
            // Only the literal "cancel" argument is acted on and any other string is ignored.
            // Cancelling only raises the task's flag, so the worker runs until the exporter next
            // reports a token, and it still reports completion afterwards.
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
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                viewModel.LoadingVisible = false;
            }));
        }
        /// <summary>
        /// 选中指标改变
        /// </summary>
        void viewModel_OnSelectedItemChangedHandler(object obj)
        { 
            // The view model raises its event on every assignment, null included; a null selection
            // leaves the current pages and task as they are.
            if(obj == null)
            {
                return;
            }
           
            // A thread can be started only once, so each selection needs a fresh task object. The
            // earlier task is unhooked and cancelled, so its late completion cannot replace the
            // pages of this one.
            if (task != null)
            {
                task.OnRunWorkerCompleted -= new Action<object, object>(task_OnRunWorkerCompleted);
                task.CancelAsync();
            }
            task = new ExportExcelEmptyTask();
            // Previewed workbooks are written to the system temp folder rather than a folder the
            // user chooses.
            task.SaveFolder = System.IO.Path.GetTempPath();
            task.OnRunWorkerCompleted += new Action<object, object>(task_OnRunWorkerCompleted);
            

            // The list type built here must match one of the `is List<...>` checks in DoWork,
            // which picks the exporter by the list's element type. For an item of any other type
            // Begin is not called and the new task never starts.
            if (obj is PrintItem<ModelZBInfo>)
            {
                task.Begin(new List<PrintItem<ModelZBInfo>>() { obj as PrintItem<ModelZBInfo> });
            }
            else if (obj is PrintItem<ModelGLBInfo>)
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
            // The no-document tip stays hidden while the export runs and is switched back on only
            // in the completion handler.
            viewer.DisplayNoDocTip = false;
            viewModel.LoadingVisible = true;
        }
        /// <summary>
        /// 导出任务完成
        /// </summary>
        void task_OnRunWorkerCompleted(object arg1, object arg2)
        {
            // Runs on the UI thread because RunWorkerCompleted raises it through the dispatcher.
            // ExcelFiles is empty when the exporter produced nothing or no exporter matched the
            // item type, and the viewer then has only the tip to show.
            ExportExcelEmptyTask e = arg1 as ExportExcelEmptyTask;
            viewer.SourcePaths = e.ExcelFiles;
            viewModel.LoadingVisible = false;
            viewer.DisplayNoDocTip = true;
        }
        /// <summary>
        /// Requires a list with at least one element, since list[0] on an empty list throws.
        /// Setting SelectedItem raises the selection event, which starts the first export.
        /// </summary>
        public void Show(IList list)
        {
            viewModel.Source = list;
            viewModel.SelectedItem = list[0];
        }
        void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "集中预览";

        }
        /// <summary>
        /// Reuses the cancel path, so a worker still running when the window goes away stops at its
        /// next progress report.
        /// </summary>
        void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            viewModel_StringArgCommandHandler("cancel");
        }
    }
  

    /// <summary>
    /// Binding source for the previewer. Assigning SelectedItem notifies the binding and then
    /// synchronously calls OnSelectedItemChangedHandler with the new value, even when it equals the
    /// old one.
    /// </summary>
    public class BBDYEmptyPreviewerViewModel_2015 : ViewModelBaseWithCommand
    {
        private IList _Source;

        public IList Source
        {
            get { return _Source; }
            set { _Source = value; Notify("Source"); }
        }
        private object _SelectedItem;

        public object SelectedItem
        {
            get { return _SelectedItem; }
            // Notify runs before the event, so bound controls already show the new selection when
            // the export starts.
            set { _SelectedItem = value; Notify("SelectedItem");
            if (OnSelectedItemChangedHandler != null)
            {
                OnSelectedItemChangedHandler(value);
            }
            }
        }
        /// <summary>
        /// 选中项改变
        /// </summary>
        public event Action<object> OnSelectedItemChangedHandler;
        /// <summary>
        /// 加载动画可见性
        /// </summary>
        private bool _LoadingVisible;
        /// <summary>
        /// 加载动画可见性
        /// </summary>
        public bool LoadingVisible
        {
            get 
            {
                return _LoadingVisible;
            }
            set 
            {
                _LoadingVisible = value; 
                Notify("LoadingVisible");
            }
        }
    }

    /// <summary>
    /// 生成预览任务
    /// </summary>
    public class ExportExcelEmptyTask
    {
        /// <summary>
        /// Raised on the UI thread for each token the exporter reports, with the token as the
        /// second argument.
        /// </summary>
        public event Action<object, object> OnProgressChanged;

        public event Action<object, object> OnRunWorkerCompleted;
        /// <summary>
        /// 保存路径
        /// </summary>
        private string _SaveFolder;
        /// <summary>
        ///保存路径
        /// </summary>
        public string SaveFolder
        {
            get { return _SaveFolder; }
            set { _SaveFolder = value; }
        }

        private List<string> _ExcelFiles;
        /// <summary>
        /// 生成的Excel文件
        /// </summary>
        public List<string> ExcelFiles
        {
            get { return _ExcelFiles; }
            set { _ExcelFiles = value; }
        }


        private IList _PrintItem;
        /// <summary>
        /// 要打印的项
        /// </summary>
        public IList PrintItem
        {
            get { return _PrintItem; }
            set { _PrintItem = value; }
        }

        /// <summary>
        /// Created once per task object in the constructor. Begin is therefore single-use per
        /// instance, and a second call throws ThreadStateException from Thread.Start.
        /// </summary>
        System.Threading.Thread STAThread;

        public ExportExcelEmptyTask()
        {
            STAThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(DoWork));
        }

        public void Begin(IList printItem)
        {
            PrintItem = printItem;
            // A fresh list is made on each Begin; DoWork fills it and passes that same list to the
            // completion event.
            ExcelFiles = new List<string>();

            // The flag is cleared before the thread starts, so a CancelAsync made after Begin is
            // seen by the first token check.
            CancellationPending = 0;

            STAThread.Start();
        }
        private int CancellationPending;
        public void CancelAsync()
        {
            System.Threading.Interlocked.Exchange(ref CancellationPending, 1);
            // The flag is read by the token handler, which sets token.Cancel so the exporter
            // stops on its own and DoWork still reports completion.
        }
        /// <summary>
        /// 报告进度
        /// </summary>
        private void ProgressChanged(Object userState)
        {           
           if (OnProgressChanged != null)
           {
               // Invoke blocks the worker thread until the handler has run on the application's
               // dispatcher, so progress events arrive in order.
               System.Windows.Application.Current.Dispatcher.Invoke(
                new Action(() =>
                {
                    OnProgressChanged(this, userState);
                }));
           } 
        }
        /// <summary>
        /// 任务完成
        /// </summary>
        private void RunWorkerCompleted(Object userState)
        {   
            if (OnRunWorkerCompleted != null)
            {
                // Runs the completion handler on the UI thread and blocks the worker until it
                // returns, so the viewer is updated before the thread ends.
                System.Windows.Application.Current.Dispatcher.Invoke(
                new Action(() =>
                {
                    OnRunWorkerCompleted(this, userState);
                }));
            }
        }
        /// <summary>
        /// 生成预览Excel
        /// </summary>
        private void DoWork(object args)
        {
          
            // Called on the worker thread for each token the exporter reports. It copies the flag
            // into token.Cancel before reporting progress, so the exporter can read the cancel as
            // soon as this callback returns.
            Action<ExcelSpliterToken> handler = delegate(ExcelSpliterToken token)
            {
                token.Cancel = CancellationPending == 1;

                ProgressChanged(token);
            };

            IxvoLia.View.bbdy.ExportExcelEmpty.ExportExcelEmptyBase.Load(IxvoLia.Configuration.UserContext.Instance.CurrentYear);

            List<ExcelAfterSplitItem> result = null;
            // Only one branch runs, chosen by the list type that Begin received; if none matches,
            // result stays null and no file is listed.
            if (PrintItem is List<PrintItem<ModelZBInfo>>)
            {
                result = View.bbdy.ExportExcelEmpty.ExportExcelEmptyZb.ExportExcel(SaveFolder, this.PrintItem, handler);
                
            }
            else if (PrintItem is List<PrintItem<ModelGLBInfo>>)
            {
                result = View.bbdy.ExportExcelEmpty.ExportExcelEmptyGlb.ExportExcel(SaveFolder, this.PrintItem, handler);
            }
            else if (PrintItem is List<PrintItem<ModelFXBInfo>>)
            {
                result = View.bbdy.ExportExcelEmpty.ExportExcelEmptyFxb.ExportExcel(SaveFolder, this.PrintItem, handler);
            }
            else if (PrintItem is List<PrintItem<string>>)
            {
                result = View.bbdy.ExportExcelEmpty.ExportExcelEmptyCoverJB.ExportExcel(SaveFolder, this.PrintItem, handler);
            }  

            if (result != null)
            {
                foreach (var item in result)
                {
                    ExcelFiles.Add(item.FilePath);
                }
            }
            // Raised whenever DoWork returns normally, including after a cancel or when no
            // exporter matched, with whatever paths were collected.
            RunWorkerCompleted(ExcelFiles); 
        }
    }
}
