/*
 * Previews one printable item at a time as Excel pages. Show gives the view model a list and
 * selects its first entry. Each selection change replaces the current ExportExcelEmptyTask with a
 * new one that writes to the temp folder, and that task's completion hands the produced files to
 * the viewer. The loading flag is raised while a task runs or a page renders. It is cleared on
 * completion, on the end of a render, or on the "cancel" command, which unloading also sends.
 * ParamEnableConverter binds one element of a bool array, chosen by the binding parameter.
 */
using Beldevo.DataAccess;
using Beldevo.ExcelSpliter;
using Beldevo.Formula;
using Beldevo.Model._2015;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GemBox.Spreadsheet;
using IxvoLia.Unity;

using WPF.MDI;
using IxvoLia.Model;

namespace Beldevo.Module2015.bbdy
{
    /// <summary>
    /// Holds the list shown to the user, the selected entry and the loading flag. Setting
    /// SelectedItem notifies and then calls the subscribed handler synchronously, even when the
    /// value is unchanged.
    /// </summary>
    public class BBDYEmptyPreviewerViewModel_2015 : ViewModelBaseWithCommand
    {
        private Action<object> _OnSelectedItemChanged;

        public event Action<object> OnSelectedItemChangedHandler
        {
            add
            {
                _OnSelectedItemChanged += value;
            }
            remove
            {
                _OnSelectedItemChanged -= value;
            }
        }

        private System.Collections.IList _Source;

        public System.Collections.IList Source
        {
            get { return _Source; }
            set { _Source = value; Notify("Source"); }
        }

        private object _SelectedItem;

        public object SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                Notify("SelectedItem");
                if (_OnSelectedItemChanged != null)
                    _OnSelectedItemChanged(value);
            }
        }

        private bool _LoadingVisible;

        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set { _LoadingVisible = value; Notify("LoadingVisible"); }
        }
    }

    /// <summary>
    /// BBDYEmptyPreviewer.xaml 的交互逻辑
    /// </summary>
    public partial class BBDYEmptyPreviewer_2015 : MdiChild
    {
        private BBDYEmptyPreviewerViewModel_2015 viewModel;
        /// <summary>
        /// The one export task whose result may update the viewer; it is replaced on every
        /// selection change.
        /// </summary>
        private ExportExcelEmptyTask task;
        public BBDYEmptyPreviewer_2015()
        {
            InitializeComponent();
            Init();
        }

        #region 初始化
        private void Init()
        {
            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            // Unloading sends "cancel", so a running export is cancelled when the window goes
            // away.
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
            viewModel = new BBDYEmptyPreviewerViewModel_2015();
            viewModel.OnSelectedItemChangedHandler += new Action<object>(viewModel_OnSelectedItemChangedHandler);
            viewModel.StringArgCommandHandler += new Action<string>(viewModel_StringArgCommandHandler);
            DataContext = viewModel;
            viewer.OnPageRenderBeginHandler += new Action<object, string>(viewer_OnPageRenderBeginHandler);
            viewer.OnPageRenderCompletedHandler += new Action<object, string>(viewer_OnPageRenderCompletedHandler);
            viewer.MouseEnter += viewer_MouseEnter;
        }

        void viewer_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as FrameworkElement).Focus();
        }

        void viewer_OnPageRenderBeginHandler(object arg1, string arg2)
        {
            // Render callbacks change the flag through the window's dispatcher, so the update runs
            // on the UI thread.
            Dispatcher.BeginInvoke(new Action(() =>
                {
                    viewModel.LoadingVisible = true;
                }));
        }

        /// <summary>
        /// Only "cancel" is handled: it cancels the current task, if any, and hides the loading
        /// flag. Other strings are ignored.
        /// </summary>
        void viewModel_StringArgCommandHandler(string obj)
        {
            switch (obj)
            {
                case "cancel":
                    if (task != null)
                        task.CancelAsync();
                    viewModel.LoadingVisible = false;
                    break;
            }
        }
        void viewer_OnPageRenderCompletedHandler(object arg1, string arg2)
        {
            Dispatcher.BeginInvoke(new Action(() =>
                {
                    viewModel.LoadingVisible = false;
                }));
        }

        void viewModel_OnSelectedItemChangedHandler(object obj)
        {
            if (obj == null)
                return;
            // The earlier task is unhooked and cancelled, so its late completion cannot replace
            // the pages of this one.
            if (task != null)
            {
                task.OnRunWorkerCompleted -= new Action<object, object>(task_OnRunWorkerCompleted);
                task.CancelAsync();
            }
            task = new ExportExcelEmptyTask();
            task.SaveFolder = System.IO.Path.GetTempPath();
            task.OnRunWorkerCompleted += new Action<object, object>(task_OnRunWorkerCompleted);
            // Each supported PrintItem element type is wrapped in a one-element list of its own
            // type, so Begin receives a list with the matching element type.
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
            viewModel.LoadingVisible = true;
        }

        void task_OnRunWorkerCompleted(object arg1, object arg2)
        {
            // The task comes from the first argument, not the field, and its ExcelFiles become the
            // viewer's pages.
            ExportExcelEmptyTask task = arg1 as ExportExcelEmptyTask;
            viewer.SourcePaths = task.ExcelFiles;
            viewModel.LoadingVisible = false;
        }
        #endregion

        #region 外部接口

        /// <summary>
        /// Selecting the first entry starts its export at once, so an empty list fails when its
        /// first element is read.
        /// </summary>
        public void Show(System.Collections.IList list)
        {
            viewModel.Source = list;
            viewModel.SelectedItem = list[0];
        }
        #endregion

        #region 事件

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "集中预览";
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            viewModel_StringArgCommandHandler("cancel");
        }

        #endregion

    }

    /// <summary>
    /// Convert returns the array element at the index given by the parameter; for example,
    /// parameter "2" reads element 2. It keeps the array so ConvertBack can write the edited bool
    /// into that same array and return it. ConvertBack therefore relies on Convert having run first
    /// on this instance.
    /// </summary>
    public class ParamEnableConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Shared by every binding that uses the same converter instance; the array from the last
        /// Convert call wins.
        /// </summary>
        bool[] selectedEach;

        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return false;
            selectedEach = value as bool[];
            return selectedEach[System.Convert.ToInt32(parameter)];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return selectedEach;
            selectedEach[System.Convert.ToInt32(parameter)] = System.Convert.ToBoolean(value);
            return selectedEach;
        }

        #endregion
    }
}
