/*
 * Implements the report printing MDI child window and the helper types its XAML binds to. The
 * window creates a BbdyViewModel_2015 as its DataContext and, once loaded, listens to the view
 * model's StringArgCommandHandler. It turns each command string into an action: picking a region,
 * exporting the selected items to a chosen folder, previewing, printing through the temp folder,
 * opening print settings, cancelling the running task or refreshing the core table. Export and
 * print follow one pattern: the task is stored in viewModel.Worker, its progress callback updates
 * or prints, and its completion callback hides the loading flag and clears Worker. The other
 * classes are binding converters between view-model values and check boxes or radio buttons, a
 * BackgroundWorker that picks an Excel exporter by item-list type, and the notifying PrintItem
 * model.
 */
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Common;
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.Model;
using IxvoLia.View.bbdy.ExportExcel;
using IxvoLia.View.dqdm;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Beldevo.Model._2015;
using ModelRegionInfo = IxvoLia.Model.ModelRegionInfo;

namespace IxvoLia.View.bbdy
{
    /// Function：菜单-报表打印
    public partial class Bbdy_2015 : WPF.MDI.MdiChild
    {
        /// <summary>
        /// Shared by the export failure path and the command handler's outer catch; that outer
        /// catch only logs, so the user sees nothing for those errors.
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(Bbdy_2015));

        /// <summary>
        /// Created once in Init and never replaced, so every handler, including the lambdas
        /// captured by running tasks, works on the same view model.
        /// </summary>
        BbdyViewModel_2015 viewModel;

        public Bbdy_2015()
        {
            // Must run first so that named elements such as txtJzdy exist before the constructor
            // writes to them.
            InitializeComponent();
            // Sets the DataContext and hooks Loaded and Unloaded; the command subscription itself
            // waits for Loaded.
            Init();

            //年度
            this.txtJzdy.Text = UserContext.Instance.CurrentYear + "年";
        }

        private void Init()
        {
            viewModel = new BbdyViewModel_2015();
            this.DataContext = viewModel;
            // Loaded and Unloaded are paired. Loaded subscribes to commands; Unloaded cancels any
            // worker, detaches the handler and unloads the view model. The window can therefore be
            // loaded again and will subscribe again.
            this.Loaded += OnMdiChildLoaded;
            this.Unloaded += OnMdiChildUnLoaded;


        }

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription even if Loaded fires more than
            // once; two subscriptions would run each command twice.
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            // Stored as the default region; the region dialog opened by the "Dqdm" command loads
            // its data from this value.
            viewModel.DefaulfDqdm = UserContext.Instance.Account.DQDM;
            this.Title = "报表打印";
            viewModel.LoadBiao();
            viewModel.SelectTabIndex = 0;
            // Read from the static intTabNum of ViewModelKuaiSuDaoHang, so whatever value that
            // field holds when this window loads selects the opening main tab.
            viewModel.SelectedMainTabIndex = IxvoLia.View.ksdh.ViewModelKuaiSuDaoHang.intTabNum;

            viewModel.SelectZBCoreTable();

            // A new BddyEmpty_2015 is built on every Loaded and replaces the previous child; it
            // receives this window's Container.
            BddyEmpty_2015 ctrl = new BddyEmpty_2015(this.Container);
            this.kongBiaoContainer.Child = ctrl;
        }

        /// <summary>
        /// Dispatches the command strings raised by the view model. A return inside a case leaves
        /// the whole handler. A synchronous exception is logged here and not shown, while failures
        /// inside a running task reach that task's completion callback. Strings that match no case
        /// are ignored.
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                switch (args)
                {

                    #region //地区代码
                    //地区代码
                    case "Dqdm":
                        #region //添加显示弹出 地区代码 窗体

                        // A double-click sets Dqdm and Dqmc and closes the dialog. The OK path
                        // below sets the same fields.
                        Action<object, ModelRegionInfo> onOKOkCalback = delegate (object obj, ModelRegionInfo model)
                        {
                            // A null model still closes the dialog and leaves Dqdm and Dqmc
                            // unchanged.
                            if (model != null)
                            {
                                viewModel.Dqdm = model.DQDM;
                                viewModel.Dqmc = model.DQMC;
                            }
                            (obj as WPF.MDI.MdiChild).Close();
                        };

                        // A modal dialog hosted in this window's MDI container. Unlike the
                        // double-click callback, OnDqdmDialogOKHandler does not call Close.
                        var dqdmDialog = new RegionCodeDialog() { IsModal = true, Width = 1000, Height = 600, BottomCtrlVisible = true };
                        dqdmDialog.OnMouseDoubleClickHandler += onOKOkCalback;
                        dqdmDialog.OnOKHandler -= OnDqdmDialogOKHandler;
                        dqdmDialog.OnOKHandler += OnDqdmDialogOKHandler;

                        // Loads from the account's default region, not the currently chosen Dqdm,
                        // so each opening starts from the same region.
                        dqdmDialog.LoadData(viewModel.DefaulfDqdm, false);
                        this.Container.Children.Add(dqdmDialog);
                        #endregion
                        break;
                    #endregion

                    #region //导出
                    case "Export":
                        {
                            // The folder dialog is created before the selection check but shown
                            // only when at least one item is selected.
                            System.Windows.Forms.FolderBrowserDialog dlg = new
                                System.Windows.Forms.FolderBrowserDialog();

                            // GetSelectedItems is called again when the task starts, so the
                            // selection at that moment is what gets exported.
                            if (viewModel.GetSelectedItems().Count == 0)
                            {
                                MessageBox.Show("请选择导出文件", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                return;
                            }

                            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                                return;

                            string saveFolder = dlg.SelectedPath;

                            try
                            {
                                // A static flag on ExportExcelBase. Here only the catch below
                                // resets it; a finished export leaves it true until the Print
                                // command sets it false.
                                ExportExcelBase.IsExport = true;

                                ExportExcelTask task = new ExportExcelTask();
                                // Storing the task in Worker is what lets the "cancel" command and
                                // OnMdiChildUnLoaded cancel it.
                                viewModel.Worker = task;
                                task.SaveFolder = saveFolder;

                                task.OnProgressChanged += (s, e) =>
                                   {
                                       // Reports whose state is not an ExcelSpliterToken are
                                       // ignored, so the tip text changes only for real items.
                                       ExcelSpliterToken token = e as ExcelSpliterToken;

                                       if (token == null)
                                       {
                                           return;
                                       }
                                       viewModel.TipContent = string.Format("正在处理 {0}", token.Item.ChineseName);
                                   };

                                // Completion first hides the loading overlay and clears Worker. It
                                // then reports in a fixed order: cancelled, success when
                                // InnerException is null, and otherwise the exception message.
                                task.OnRunWorkerCompleted += (s, e) =>
                                   {
                                       viewModel.LoadingVisible = false;
                                       viewModel.Worker = null;

                                       if (task.Canceled)
                                       {
                                           MessageBox.Show("导出取消", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                           return;
                                       }

                                       if (task.InnerException == null)
                                       {
                                           MessageBox.Show("导出完成", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                           return;
                                       }
                                       MessageBox.Show(task.InnerException.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                   };

                                // LoadingVisible is set after Begin; if Begin throws, the catch
                                // below resets LoadingVisible, Worker and IsExport.
                                task.Begin(viewModel, viewModel.GetSelectedItems());
                                viewModel.LoadingVisible = true;

                            }
                            catch (Exception ex)
                            {
                                // Undoes the state set above, so a failed start leaves no stale
                                // Worker for the "cancel" command to target.
                                viewModel.LoadingVisible = false;
                                viewModel.Worker = null;
                                ExportExcelBase.IsExport = false;
                                log.Error("集中打印导出错误", ex);
                                MessageBox.Show("导出失败", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            }


                            break;
                        }
                    #endregion

                    #region //预览
                    case "Preview":                                        
                        // The Preview path sets IsPrint false and the Print path sets it true, so
                        // the view model tells which of the two is running.
                        viewModel.IsPrint = false;
                        var p = new BBDYPreviewer_2015();
                        p.Show(viewModel, viewModel.GetSelectedItems());

                        // The previewer receives the current selection and is hosted as another
                        // child in this window's container.
                        this.Container.Children.Add(p);
                        break;
                    #endregion

                    #region //打印
                    case "Print":

                        // Without a global default printer name, printing stops before any task is
                        // created or any flag is touched.
                        if (string.IsNullOrEmpty(PrinterConfig.GlobalDefaultPrintName))
                        {
                            MessageBox.Show("请选择一个默认打印机", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }

                        // The reverse of the export path: IsExport is false, IsPrint is true, and
                        // files are written to the system temp folder and printed as each one is
                        // reported.
                        ExportExcelBase.IsExport = false;
                        viewModel.IsPrint = true;
                        ExportExcelTask taskPrint = new ExportExcelTask();
                        viewModel.Worker = taskPrint;
                        taskPrint.SaveFolder = System.IO.Path.GetTempPath();

                        taskPrint.OnProgressChanged += (s, e) =>
                           {
                               ExcelSpliterToken token = e as ExcelSpliterToken;

                               // A report without a token shows a message for that report only;
                               // the task keeps running.
                               if (token == null)
                               {
                                   MessageBox.Show("打印项为空", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                   return;
                               }
                               //检测打印方向
                               if (File.Exists(token.Item.FilePath))
                               {
                                   // Only files that exist are printed; a token whose FilePath is
                                   // missing is skipped without a message.
                                   PrinterConfig printConfig = null;
                                   // Orientation comes from the item name. A name starting with
                                   // "j" or "J" (for example "J1") uses VerticalPrintConfig; any
                                   // other name (for example "Z1") uses HorizontalPrintConfig.
                                   if (token.Item.Name.StartsWith("j", StringComparison.OrdinalIgnoreCase))
                                   {
                                       printConfig = PrintConfigManager.VerticalPrintConfig;
                                   }
                                   else
                                   {
                                       printConfig = PrintConfigManager.HorizontalPrintConfig;
                                   }
                                   // Each file is loaded with GemBox.Spreadsheet and printed at
                                   // once, so printing happens item by item during the run, not
                                   // after it.
                                   var excelFile = GemBox.Spreadsheet.ExcelFile.Load(token.Item.FilePath);
                                   PrinterHelper.Print(printConfig, excelFile);
                                   excelFile = null;
                               }

                           };

                        // Same order as the export completion: cancelled first, then the exception
                        // message, otherwise the completion message.
                        taskPrint.OnRunWorkerCompleted += (s, e) =>
                           {
                               viewModel.LoadingVisible = false;
                               viewModel.Worker = null;

                               if (taskPrint.Canceled)
                               {
                                   MessageBox.Show("打印取消", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                   return;
                               }

                               if (taskPrint.InnerException != null)
                               {
                                   MessageBox.Show(taskPrint.InnerException.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                   return;
                               }

                               MessageBox.Show("打印完成", "提示", MessageBoxButton.OK, MessageBoxImage.Information);

                           };
                        // Unlike export, this start has no local catch; an exception from Begin
                        // goes to the handler's outer catch, which logs it.
                        taskPrint.Begin(viewModel, viewModel.GetSelectedItems());
                        viewModel.LoadingVisible = true;
                        break;
                    #endregion

                    #region 打印配置

                    case "Setting":
                        // A modal WPF Window owned by the main window rather than an MDI child, so
                        // ShowDialog blocks this handler until the dialog closes.
                        Window printConfigDlg = new PrintConfigSeiingDialog();
                        printConfigDlg.Owner = Application.Current.MainWindow;
                        printConfigDlg.ShowDialog();
                        break;
                    #endregion

                    #region //取消
                    case "cancel":
                        // Worker is null before any start and after each completion, so in those
                        // states there is nothing to cancel.
                        if (viewModel.Worker == null)
                            return;

                        // Only requests cancellation; the completion callbacks above check
                        // Canceled to report it.
                        viewModel.Worker.CancelAsync();
                        break;
                    #endregion
                    #region  当单击主表时，显示右边核心表格
                    case "selectZBCore":
                        viewModel.SelectZBCoreTable();
                        break;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                log.Error("报表打印错误", ex);
            }
        }

        /// <summary>
        /// The OK path of the region dialog. A null selection leaves Dqdm and Dqmc unchanged, and
        /// this handler does not close the dialog.
        /// </summary>
        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            if (pModelRegionInfo == null)
            {
                return;
            }
            viewModel.Dqdm = pModelRegionInfo.DQDM;
            viewModel.Dqmc = pModelRegionInfo.DQMC;
        }

        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            if (viewModel == null)
                return;

            // Hides the overlay and requests cancellation of any running task. Detaching the
            // command handler stops commands reaching a window that is no longer shown; Loaded
            // attaches it again.
            viewModel.LoadingVisible = false;
            if (viewModel.Worker != null)
            {
                viewModel.Worker.CancelAsync();
            }
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.Unload();
        }
    }

    /// <summary>
    ///国路计次选项与，布尔的互转
    /// </summary>
    public class BooleanToGuoLuJiCiConverter : IValueConverter
    {
        /// <summary>
        /// Drives radio buttons: parameter names the option a button stands for. The bound value's
        /// text is parsed case-insensitively, so "shi" and "Shi" both give Shi, while a name not in
        /// GuoLuJiCiOption makes Enum.Parse throw. A null or unmatched parameter yields false.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter == null)
            {
                return false;
            }
            GuoLuJiCiOption modevalue = (GuoLuJiCiOption)Enum.Parse(typeof(GuoLuJiCiOption), value.ToString(), true);
            bool result = false;

            switch (parameter.ToString())
            {
                case "Sheng":
                    result = (modevalue == GuoLuJiCiOption.Sheng);
                    break;
                case "Shi":
                    result = (modevalue == GuoLuJiCiOption.Shi);
                    break;
                case "Xian":
                    result = (modevalue == GuoLuJiCiOption.Xian);
                    break;
                case "Xiang":
                    result = (modevalue == GuoLuJiCiOption.Xiang);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes back the option of the checked button; a null parameter gives Sheng.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter == null)
            {
                return GuoLuJiCiOption.Sheng;
            }
            bool result = System.Convert.ToBoolean(value);
            // Unchecking an option writes nothing back, so the option of the newly checked one stays.
            if (!result)
            {
                return Binding.DoNothing;
            }
            // Sheng is also the result when the parameter matches none of the four names.
            GuoLuJiCiOption modevalue = GuoLuJiCiOption.Sheng;

            switch (parameter.ToString())
            {
                case "Sheng":
                    if (result)
                        modevalue = (GuoLuJiCiOption.Sheng);
                    break;
                case "Shi":
                    if (result)
                        modevalue = (GuoLuJiCiOption.Shi);
                    break;
                case "Xian":
                    if (result)
                        modevalue = (GuoLuJiCiOption.Xian);
                    break;
                case "Xiang":
                    if (result)
                        modevalue = (GuoLuJiCiOption.Xiang);
                    break;
            }
            return modevalue;
        }
    }

    /// <summary>
    ///  布尔与 元换算布尔的互转
    /// </summary>
    public class BooleanToMoneyUnitConverter : IValueConverter
    {
        /// <summary>
        /// Compares the numeric value by exact double equality with the unit for the parameter. For
        /// example, 0.0001 gives true for "wanyuan" and false for "yuan". A null value returns 1.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return 1;
            }
            double modevalue = System.Convert.ToDouble(value);
            bool result = false;

            switch (parameter.ToString())
            {
                case "yuan":
                    result = (modevalue == 1);
                    break;
                case "qianyuan":
                    result = (modevalue == 0.001);
                    break;
                case "wanyuan":
                    result = (modevalue == 0.0001);
                    break;
                case "yiyuan":
                    result = (modevalue == 0.00000001);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes back the checked button's unit, and a null parameter gives 1. These are the same
        /// literals that Convert tests, so a written value makes the same button read true again.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter == null)
            {
                return 1;
            }
            bool result = System.Convert.ToBoolean(value);
            // Unchecking an option writes nothing back, so the unit of the newly checked one stays.
            if (!result)
            {
                return Binding.DoNothing;
            }
            // 1 is also the result when the parameter matches none of the four names.
            double modevalue = 1;

            switch (parameter.ToString())
            {
                case "yuan":
                    if (result)
                        modevalue = 1;
                    break;
                case "qianyuan":
                    if (result)
                        modevalue = 0.001;
                    break;
                case "wanyuan":
                    if (result)
                        modevalue = 0.0001;
                    break;
                case "yiyuan":
                    if (result)
                        modevalue = 0.00000001;
                    break;
            }
            return modevalue;
        }
    }
    /// <summary>
    /// 用于是否选择全部独立表格控件的 表格类型与程序间的转换
    /// </summary>
    public class BoolToTableTypeConverter : IValueConverter
    {
        /// <summary>
        /// Defaults to per-table mode with CurrentTableType None. Because HasFlag of a zero flag is
        /// always true, Convert returns true for any value until CurrentTableType is set.
        /// </summary>
        public BoolToTableTypeConverter()
        {
            this.IsSelectAll = false;
            this.CurrentTableType = TableType.None;
        }
        /// <summary>
        /// 是否作用于全部表
        /// </summary>
        public bool IsSelectAll
        {
            get;
            set;
        }

        /// <summary>
        /// 当前所指的表
        /// </summary>
        public TableType CurrentTableType
        {
            get;
            set;
        }

        /// <summary>
        /// The last TableType seen by Convert. ConvertBack edits this value instead of reading the
        /// source again, so Convert must run first, and each instance can serve only one binding.
        /// </summary>
        private TableType lastTableType;

        /// <summary>
        /// value must be a boxed TableType, or the cast throws. In select-all mode the result is
        /// true only when every bit of All is present.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TableType type = (TableType)value;
            lastTableType = type;
            if (this.IsSelectAll)
            {
                return type.HasFlag(TableType.All);
            }
            else
            {
                return type.HasFlag(CurrentTableType);
            }
        }

        /// <summary>
        /// 将视图值赋值给模型值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // In select-all mode the whole value becomes All or None. Otherwise only the
            // CurrentTableType bits change. Example: if lastTableType holds A|B and
            // CurrentTableType is B, checking keeps A|B and unchecking gives A.
            bool selected = (bool)value;
            if (this.IsSelectAll)
            {
                if (selected)
                {
                    return TableType.All;
                }
                else
                {
                    return TableType.None;
                }
            }
            else
            {
                //主表，附表，过路极次，地级表，县级表，乡级表
                if (selected)
                {
                    return lastTableType | CurrentTableType;
                }
                else
                {
                    return lastTableType & (~CurrentTableType);
                }
            }
        }
    }

    public class ExportExcelTaskComponent : BackgroundWorker
    {
        #region //构造函数
        /// <summary>
        /// Enables cancellation and progress, which DoWork needs: BackgroundWorker throws on
        /// ReportProgress when WorkerReportsProgress is false.
        /// </summary>
        public ExportExcelTaskComponent()
        {
            this.WorkerSupportsCancellation = true;
            this.WorkerReportsProgress = true;
            this.DoWork += new DoWorkEventHandler(ExportExcelTask_DoWork);
            this.ProgressChanged += new ProgressChangedEventHandler(ExportExcelTask_ProgressChanged);
        }

        /// <summary>
        /// Stores the inputs and a fresh ExcelFiles list before RunWorkerAsync, so each run starts
        /// with an empty list. SaveFolder must already be set, since DoWork reads it.
        /// RunWorkerAsync throws InvalidOperationException while a previous run is still busy.
        /// </summary>
        public void Begin(BbdyViewModel_2015 viewModel, IList printItem)
        {
            this.viewModel = viewModel;
            this.PrintItem = printItem;
            ExcelFiles = new List<string>();
            this.RunWorkerAsync();
        }

        #endregion

        #region //字段属性

        BbdyViewModel_2015 viewModel;

        private string _SaveFolder;
        private List<string> _ExcelFiles;
        private IList _PrintItem;

        public string SaveFolder
        {
            get { return _SaveFolder; }
            set
            {
                _SaveFolder = value;
            }
        }

        public List<string> ExcelFiles
        {
            get { return _ExcelFiles; }
            set
            {
                _ExcelFiles = value;
            }
        }

        public IList PrintItem
        {
            get { return _PrintItem; }
            set
            {
                _PrintItem = value;
            }
        }

        #endregion

        #region //事件集合
        private void ExportExcelTask_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void ExportExcelTask_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // Every exporter reports through this delegate. The token carries back whether
            // cancellation was requested and is passed to ReportProgress as its user state, with 0
            // percent.
            Action<ExcelSpliterToken> onProgressChanged = delegate (ExcelSpliterToken token)
            {
                token.Cancel = worker.CancellationPending;
                worker.ReportProgress(0, token);
            };

            ///提前读取公式数据，防止数据混乱
            ExportExcelBase.Load(UserContext.Instance.CurrentYear);

            // The exporter is chosen by the runtime type of the list; for example,
            // List<PrintItem<ModelGLBInfo>> goes to ExportExcelGlb. Any other list type leaves
            // itemList null and ExcelFiles empty.
            List<ExcelAfterSplitItem> itemList = null;
            if (PrintItem is List<PrintItem<ModelZBInfo>>)
            {
                itemList = ExportExcelZb.ExportExcel(viewModel, SaveFolder, PrintItem, onProgressChanged);
            }
            else if (PrintItem is List<PrintItem<ModelGLBInfo>>)
            {
                itemList = ExportExcelGlb.ExportExcel(viewModel, SaveFolder, PrintItem, onProgressChanged);
            }
            else if (PrintItem is List<PrintItem<ModelFXBInfo>>)
            {
                itemList = ExportExcelFxb.ExportExcel(viewModel, SaveFolder, PrintItem, onProgressChanged);
            }
            else if (PrintItem is List<PrintItem<string>>)
            {
                itemList = ExportExcelDj.ExportExcel(viewModel, SaveFolder, PrintItem, onProgressChanged);
            }
            // Collects the FilePath of each returned item into ExcelFiles.
            if (itemList != null)
            {
                foreach (var item in itemList)
                {
                    ExcelFiles.Add(item.FilePath);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// 用于打印项分组功能的转换器
    /// </summary>
    public class GroupItemConverter : DependencyObject, IValueConverter,IMultiValueConverter
    {
        /// <summary>
        /// Drives a group check box: the result is true only when the group has items and all of
        /// them are selected. For example, a group of three ZB items with one unselected gives
        /// false. The first item's type picks the cast for every item; if it is none of the three
        /// types, no loop runs and the result is true.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }

            CollectionViewGroup group = value as CollectionViewGroup;

            if (group != null)
            {
                if (group.ItemCount > 0 && group.Items != null)
                {
                    //类别只有三种，出现任一个不是选中的，则是  不选中
                    ReadOnlyObservableCollection<object> itemList = group.Items;
                    bool result = true;
                    if (itemList[0] is PrintItem<ModelZBInfo>)
                    {
                        var tmpList = itemList.ToList();
                        for (int i = 0; i < itemList.Count; i++)
                        {
                            if (!(itemList[i] as PrintItem<ModelZBInfo>).IsSelected)
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                    else if (itemList[0] is PrintItem<ModelGLBInfo>)
                    {
                        var tmpList = itemList.ToList();
                        for (int i = 0; i < itemList.Count; i++)
                        {
                            if (!(itemList[i] as PrintItem<ModelGLBInfo>).IsSelected)
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                    else if (itemList[0] is PrintItem<ModelFXBInfo>)
                    {
                        var tmpList = itemList.ToList();
                        for (int i = 0; i < itemList.Count; i++)
                        {
                            if (!(itemList[i] as PrintItem<ModelFXBInfo>).IsSelected)
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                    return result;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets IsSelected on every item of the group passed as the parameter, and each setter
        /// raises OnSelectedChangedHandler. The parameter is returned unchanged; with a null value
        /// or parameter, nothing changes.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return parameter;
            }

            bool selected = System.Convert.ToBoolean(value);

            CollectionViewGroup group = parameter as CollectionViewGroup;
            if (group != null)
            {
                if (group.ItemCount > 0 && group.Items != null)
                {
                    ReadOnlyObservableCollection<object> itemList = group.Items;
                    if (itemList[0] is PrintItem<ModelZBInfo>)
                    {
                        var tmpList = itemList.ToList();
                        for (int i = 0; i < itemList.Count; i++)
                        {
                            (itemList[i] as PrintItem<ModelZBInfo>).IsSelected = selected;
                        }
                    }
                    else if (itemList[0] is PrintItem<ModelGLBInfo>)
                    {
                        var tmpList = itemList.ToList();
                        for (int i = 0; i < itemList.Count; i++)
                        {
                            (itemList[i] as PrintItem<ModelGLBInfo>).IsSelected = selected;
                        }
                    }
                    else if (itemList[0] is PrintItem<ModelFXBInfo>)
                    {
                        var tmpList = itemList.ToList();
                        for (int i = 0; i < itemList.Count; i++)
                        {
                            (itemList[i] as PrintItem<ModelFXBInfo>).IsSelected = selected;
                        }
                    }
                }
            }
            return parameter;

        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {            
            // values[0] is the checked state and values[1] is the group; the group is what the
            // single-value Convert reads, and it is passed on as the parameter too.
            return Convert(values[1], targetType, values[1], culture);
        }

        /// <summary>
        /// Forwards the binding's ConverterParameter as the group, so items change only when the
        /// group is supplied there. The result is a one-element array.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { ConvertBack(value, targetTypes[0], parameter, culture) };
        }
    }

    public class ParamEnableConverter : IValueConverter
    {
        /// <summary>
        /// The array cached by the last Convert. ConvertBack changes it in place and returns the
        /// same instance, so it has no array until Convert has run.
        /// </summary>
        private bool[] selectedEach;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return false;

            selectedEach = value as bool[];
            // The parameter is an index; for example, "2" reads the third flag. A value that is
            // not a bool[] leaves selectedEach null.
            return selectedEach[System.Convert.ToInt32(parameter)];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value returns the cached array without changing it.
            if (value == null)
                return selectedEach;

            selectedEach[System.Convert.ToInt32(parameter)] = System.Convert.ToBoolean(value);
            return selectedEach;
        }
    }
    /// <summary>
    /// 打印项
    /// </summary>
    /// <typeparam name="T">打印项类型</typeparam>
    public class PrintItem<T> : IxvoLia.View.ModelBase where T : class
    {
        private T _TResult;
        private string _Sign;
        private string _Name;
        private TableType _Type;
        private bool _IsSelected;
        private string _GroupBH;
        private string _GroupName;

        /// <summary>
        /// Raised by the IsSelected setter after its notification on every set, even when the value
        /// does not change. GroupItemConverter's ConvertBack raises it once for each item.
        /// </summary>
        public event Action<PrintItem<T>> OnSelectedChangedHandler;

        public T TResult
        {
            get { return _TResult; }
            set
            {
                _TResult = value;
                this.Notify("TResult");
            }
        }

        public string Sign
        {
            get { return _Sign; }
            set
            {
                _Sign = value;
                this.Notify("Sign");
            }
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                this.Notify("Name");
            }
        }

        public TableType Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                this.Notify("Type");
            }
        }

        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                this.Notify("IsSelected");
                if (OnSelectedChangedHandler != null)
                {
                    OnSelectedChangedHandler(this);
                }
            }
        }

        public string GroupBH
        {
            get { return _GroupBH; }
            set
            {
                _GroupBH = value;
                this.Notify("GroupBH");
            }
        }

        public string GroupName
        {
            get { return _GroupName; }
            set
            {
                _GroupName = value;
                this.Notify("GroupName");
            }
        }

        private void SetType()
        {

        }
    }

    public class SelectedAllConverter : IValueConverter
    {
        /// <summary>
        /// Same caching rule as ParamEnableConverter: Convert stores the source array, and
        /// ConvertBack changes one element and returns that same array.
        /// </summary>
        private bool[] selectedEach;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return false;

            selectedEach = value as bool[];
            // The parameter is the element index; for example, "0" reads the first flag.
            return selectedEach[System.Convert.ToInt32(parameter)];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return selectedEach;

            selectedEach[System.Convert.ToInt32(parameter)] = System.Convert.ToBoolean(value);
            return selectedEach;
        }
    }
}
