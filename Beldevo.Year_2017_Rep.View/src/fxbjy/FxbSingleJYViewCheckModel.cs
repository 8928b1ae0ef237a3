/*
 * Loads a single indicator's check view into a spreadsheet control. It opens a spreadsheet
 * template and an optional XML mapping from byte buffers, queries comparison rows for one area and
 * one indicator column, relabels the national summary rows, and writes each row into the sheet
 * with a number format chosen by table name. LoadFXB is the entry point: it starts a background
 * thread that sends sheet work to the sheet's dispatcher, runs the query on that thread, and then
 * fills the sheet on the UI thread. The current area code, table name, indicator, query result and
 * sheet reference are shared fields; LoadFXB or the public query overload sets them and Init
 * clears them. Cancel aborts a running load, and the export handler saves the filled sheet to an
 * Excel file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using IxvoLia.CustomControl;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using Beldevo.Year_2017_Rep.DataAccess.Fxbjy;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using Beldevo.Year_2017_Rep.FormulaService;
using IxvoLia.JTableLib;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using IxvoLia.SSXML.Config;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.fxbjy.Model;
using GalaSoft.MvvmLight.Command;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using log4net;
using System.IO.Compression;
using Beldevo.Year_2017_Rep.View.buildforms;
using Beldevo.Year_2017_Rep.View.bbdy;
using System.Text.RegularExpressions;
using IxvoLia.Module;
using Microsoft.Win32;
using System.IO;




namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    class FxbSingleJYViewCheckModel : ViewModelBaseWithCommand
    {
        #region fields
        /// <summary>
        /// Logger used by Cancel, the load thread and export to record exceptions next to the
        /// message boxes they show.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(FxbSingleJYViewModel));

        public bool ExportHasZY = true;

        /// <summary>
        /// Holds the background thread started by LoadFXB. While it is alive, another LoadFXB call
        /// is refused, and Cancel aborts it.
        /// </summary>
        private Thread ThreadLoad = null;

        private Thread ThreadSave = null;

        /// <summary>
        /// Errors that setNextError and getErrorMessge look up by cell. FillFXBSpreadSheet replaces
        /// it with a new empty list on every fill.
        /// </summary>
        private List<ErrorModel> errorList = new List<ErrorModel>();

        public List<FXBInfoModel> _FxbInfoModelList = new List<FXBInfoModel>();
        private GeneralFormatter _InputSnfxbValueFormatter;

        /// <summary>
        /// Check settings fetched for the current area code at the start of each fill.
        /// </summary>
        private List<GenericKV<string, string, string, string, string, string, string, string, string>> jyList;

        /// <summary>
        /// Lower and upper filter bounds, passed unchanged with ChangeTypeModel to
        /// SelectDataByZhiBiao on every query.
        /// </summary>
        public string _FromValue = "";
        public string _ToValue = "";

        /// <summary>
        /// Change-type options in fixed order: All, Increase, Decrease, Same, NotComparable.
        /// handleChangeType maps stored ids back to names through this list.
        /// </summary>
        public List<ChangeType> _ChangTypeList = new List<ChangeType>();
        private ChangeType _ChangeTypeModel = new ChangeType();


        public List<FXBInfoModel> _FxbZhibiaoInfoModelList = new List<FXBInfoModel>();


        public FXBInfoModel _SelectedFxbInfoModel = new FXBInfoModel();
        public FXBInfoModel _SelectedFxbZhibiaoInfoModel = new FXBInfoModel();

        /// <summary>
        /// Rows returned by the last query. SetQGZY renames or removes rows in it before
        /// FillFXBSpreadSheet writes them out.
        /// </summary>
        private DataTable ReadDatatable;
        private DataTable SortReadDataTable;

        private string TableNameLastYear = string.Empty;
        private string SelectValue = string.Empty;
        private string TableDBName = string.Empty;
        /// <summary>
        /// Level of the current area code, refreshed from the data layer each time DQDM is set. It
        /// starts at -2, which matches no branch in the DQDM setter.
        /// </summary>
        private int DQLevel = -2;
        private string Biaoti2 = string.Empty;
        private string Scholdif = string.Empty;

        #endregion

        #region properties
        public List<FXBInfoModel> FxbInfoModelList
        {
            get { return _FxbInfoModelList; }
            set
            {
                _FxbInfoModelList = value;
                RaisePropertyChanged("FxbInfoModelList");
            }
        }

        public string FromValue
        {
            get { return _FromValue; }
            set
            {
                _FromValue = value;
                RaisePropertyChanged("FromValue");
            }
        }

        public string ToValue
        {
            get { return _ToValue; }
            set
            {
                _ToValue = value;
                RaisePropertyChanged("ToValue");
            }
        }

        public List<ChangeType> ChangTypeList
        {
            get { return _ChangTypeList; }
            set
            {
                _ChangTypeList = value;
                RaisePropertyChanged("ChangTypeList");
            }
        }

        public ChangeType ChangeTypeModel
        {
            get { return _ChangeTypeModel; }
            set
            {
                _ChangeTypeModel = value;
                RaisePropertyChanged("ChangeTypeModel");
            }
        }



        public List<FXBInfoModel> FxbZhibiaoInfoModelList
        {
            get { return _FxbZhibiaoInfoModelList; }
            set
            {
                _FxbZhibiaoInfoModelList = value;
                RaisePropertyChanged("FxbZhibiaoInfoModelList");
            }
        }

        public FXBInfoModel SelectedFxbInfoModel
        {
            get { return _SelectedFxbInfoModel; }
            set
            {
                _SelectedFxbInfoModel = value;
                RaisePropertyChanged("SelectedFxbInfoModel");
            }
        }
        public FXBInfoModel SelectedFxbZhibiaoInfoModel
        {
            get { return _SelectedFxbZhibiaoInfoModel; }
            set
            {
                _SelectedFxbZhibiaoInfoModel = value;
                RaisePropertyChanged("SelectedFxbZhibiaoInfoModel");
            }
        }

        bool _Writesheet = false;


        private string TianBaoDanWei = string.Empty;//获取的指标所在表的填报单位范围

        /// <summary>
        /// Level from the last query, reset to -1 by Init.
        /// </summary>
        private int DQDMlevelnum = -1;
        /// <summary>
        /// Passed to the query as-is. Init resets it to -1 and no shown code changes it.
        /// </summary>
        private int FxbSelectNum = -1;

        public bool IsAddZhongYangQiTaShouRu { get; set; }

        public bool IsEmptyGC = true;

        public bool IsJiaoYans { get; set; }

        public string CurrentZhiBiao { get; set; }

        /// <summary>
        /// Writesheet and Readsheet must hold opposite values, otherwise Init refuses to reset.
        /// LoadFXB sets them as a pair from its FXBwrite argument.
        /// </summary>
        public bool Writesheet
        {
            get { return _Writesheet; }
            set
            {
                _Writesheet = value;
                RaisePropertyChanged("Writesheet");
            }
        }

        /// <summary>
        /// 权限
        /// </summary>
        private bool _Readsheet = true;
        /// <summary>
        /// 读取excel
        /// </summary>
        public bool Readsheet
        {
            get { return _Readsheet; }
            set
            {
                _Readsheet = value;
                RaisePropertyChanged("Readsheet");
            }
        }
        public RelayCommand AreaListCmd { get; set; }

        public int XzhzLevelNum { get; set; }

        private bool _IsLoadingFXBVisible;

        /// <summary>
        /// Setting this to true also resets the waiting text, so a caller that changed the text
        /// gets the default text back on each show.
        /// </summary>
        public bool IsLoadingFXBVisible
        {
            get { return _IsLoadingFXBVisible; }
            set
            {
                _IsLoadingFXBVisible = value;
                RaisePropertyChanged("IsLoadingFXBVisible");

                if (value)
                {
                    LoadingWaitFXBContent = "正在处理...";
                }
            }
        }

        public Action<double, String> SetFXBProBar;//一个存放指向方法的引用变量
        private String _LoadingWaitFXBContent = "正在处理...";

        public String LoadingWaitFXBContent
        {
            get { return _LoadingWaitFXBContent; }
            set
            {
                _LoadingWaitFXBContent = value;
                RaisePropertyChanged("LoadingWaitFXBContent");
            }
        }

        public Action<bool> LoadingFXB;//一个存放指向方法的引用变量

        /// <summary>
        /// Invoked on the sheet's dispatcher when the load thread is aborted, so the view can undo
        /// its loading state.
        /// </summary>
        public Action LoadCancel;

        private string _DefaultDQDM;
        public string DefaultDQDM
        {
            get { return _DefaultDQDM; }
            set
            {
                _DefaultDQDM = value;
                RaisePropertyChanged("DefaultDQDM");
            }
        }




        private string _currentName = string.Empty;
        public string currentName
        {
            get { return _currentName; }
            set
            {
                _currentName = value;
                if (!string.IsNullOrEmpty(value))
                {
                    int num = DQLevel;
                }
            }
        }

        private string _DQDM;
        /// <summary>
        /// Setting the area code queries its level and sets which of the province, city and county
        /// levels can be chosen and which is checked. Queries and the county-only overload read
        /// these check flags, so set this before the flags you want to keep.
        /// </summary>
        public string DQDM
        {
            get { return _DQDM; }

            set
            {
                _DQDM = value;
                // Each set of this property calls the data layer, so assigning the same code again
                // still costs a lookup.
                this.DQLevel = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(this.DQDM);

                // Level 0 or -1 enables all three levels and checks only province.
                if (this.DQLevel ==0 || this.DQLevel == -1)
                {
                    this.ShengjiEnable = true;
                    this.ShijiEnable = true;
                    this.XianjiEnable = true;

                    this.ShengjiCheck = true;
                    this.ShijiCheck = false;
                    this.XianjiCheck = false;
                }
                else if (this.DQLevel == 1 || Regex.IsMatch(_DQDM, "[1-9]0{7}$"))
                {
                    // Reached for level 1, or for a code ending in a nonzero digit followed by
                    // exactly seven zeros, such as "110000000". Province is disabled and city is
                    // checked.
                    this.ShengjiEnable = false;
                    this.ShijiEnable = true;
                    this.XianjiEnable = true;

                    this.ShengjiCheck = false;
                    this.ShijiCheck = true;
                    this.XianjiCheck = false;
                }
                else if (this.DQLevel == 2 || Regex.IsMatch(_DQDM, "[1-9]0{4}$"))
                {
                    // Reached for level 2, or for a code with exactly four trailing zeros after a
                    // nonzero digit, such as "123450000". A code with seven trailing zeros has
                    // already matched above, because its eighth-to-last character is nonzero. Only
                    // county stays enabled and checked.
                    this.ShengjiEnable = false;
                    this.ShijiEnable = false;
                    this.XianjiEnable = true;

                    this.ShengjiCheck = false;
                    this.ShijiCheck = false;
                    this.XianjiCheck = true;
                }
                else
                {
                    // Any other level, for example a code with three trailing zeros at level 3,
                    // disables and unchecks all three levels.
                    this.ShengjiEnable = false;
                    this.ShijiEnable = false;
                    this.XianjiEnable = false;

                    this.ShengjiCheck = false;
                    this.ShijiCheck = false;
                    this.XianjiCheck = false;
                }
                

                // Raised after the six flag properties, so observers of DQDM see the flags already
                // updated.
                RaisePropertyChanged("DQDM");
            }

        }

        private string _DQMC;
        public string DQMC
        {
            get { return _DQMC; }

            set
            {
                _DQMC = value;
                RaisePropertyChanged("DQMC");
            }
        }

        private bool _ShengjiEnable = false;
        public bool ShengjiEnable
        {
            get { return _ShengjiEnable; }
            set
            {
                _ShengjiEnable = value;
                RaisePropertyChanged("ShengjiEnable");
            }
        }

        private bool _ShijiEnable = false;
        public bool ShijiEnable
        {
            get { return _ShijiEnable; }
            set
            {
                _ShijiEnable = value;
                RaisePropertyChanged("ShijiEnable");
            }
        }

        private bool _XianjiEnable = false;
        public bool XianjiEnable
        {
            get { return _XianjiEnable; }
            set
            {
                _XianjiEnable = value;
                RaisePropertyChanged("XianjiEnable");
            }
        }


        private bool _ShengjiCheck = false;
        public bool ShengjiCheck
        {
            get { return _ShengjiCheck; }
            set
            {
                _ShengjiCheck = value;
                RaisePropertyChanged("ShengjiCheck");
            }
        }


        private bool _ShijiCheck = false;
        public bool ShijiCheck
        {
            get { return _ShijiCheck; }
            set
            {
                _ShijiCheck = value;
                RaisePropertyChanged("ShijiCheck");
            }
        }


        private bool _XianjiCheck = false;
        public bool XianjiCheck
        {
            get { return _XianjiCheck; }
            set
            {
                _XianjiCheck = value;
                RaisePropertyChanged("XianjiCheck");
            }
        }

        public GuoLuJiCiOption GuoLuJiCiOption;

        private bool ShengJ = false;
        private bool ShiJ = false;
        private bool XianJ = false;

        public ExcelMapping Mapping { get; private set; }

        /// <summary>
        /// Mapping entries keyed by database name, case-insensitive. When names repeat, the first
        /// entry is kept.
        /// </summary>
        public Dictionary<string, ExcelOrgDBNameMapping> MappingDic { get; private set; }

        /// <summary>
        /// Mapping entries keyed by the ExcelRange elements at index 4 and 2 joined by a comma,
        /// case-insensitive, first entry kept.
        /// </summary>
        public Dictionary<string, ExcelOrgDBNameMapping> MappingRowColumnDic { get; private set; }
        #endregion

        #region event

        /// <summary>
        /// Raised by the close command. Init runs only when something has subscribed.
        /// </summary>
        public event Action CloseexcelCmdHandler;
        private GcSpreadSheet SpreadSheet;

        #endregion

        #region commad

        private RelayCommand<System.Windows.RoutedEventArgs> _CloseexcelCmd;
        /// <summary>
        /// 关闭excel文件
        /// </summary>
        /// <value></value>
        public RelayCommand<System.Windows.RoutedEventArgs> CloseexcelCmd
        {
            get
            {
                return _CloseexcelCmd;
            }
            set
            {
                _CloseexcelCmd = value;

                RaisePropertyChanged("CloseexcelCmd");
            }
        }

        /// <summary>
        /// Notifies the view first and then resets all loaded state through Init. Without a
        /// subscriber neither step runs.
        /// </summary>
        private void CloseexcelCmdExcute(RoutedEventArgs obj)
        {
            if (this.CloseexcelCmdHandler != null)
            {
                this.CloseexcelCmdHandler();
                // Init reports an error and resets nothing unless exactly one of Writesheet and
                // Readsheet is true.
                Init();
            }
        }

        #endregion


        #region ctor

        /// <summary>
        /// Enables all three level options, loads the list of main tables and fills the change-type
        /// options. The constructor calls the data layer, so creating the model needs the DAL
        /// resolver to be ready.
        /// </summary>
        public FxbSingleJYViewCheckModel()
        {
            this.ShengjiEnable = true;
            this.ShijiEnable = true;
            this.XianjiEnable = true;

            this.IsJiaoYans = true;


            AreaListCmd = new RelayCommand(AreaListCmdExecute);

            CloseexcelCmd = new RelayCommand<RoutedEventArgs>(CloseexcelCmdExcute);
            _InputSnfxbValueFormatter = new GeneralFormatter(FormatMode.StandardNumericMode, "n");

            IDALFxb dalfxbinfor = DALResolver.Instance.Resolve<IDALFxb>();
            dalfxbinfor.Select();

            // Only main tables (argument 1) are listed. Each entry takes TableNameEX as TableName,
            // FXBBH as DisplayName and TableName as tablenamereal.
            List<ModelFXBInfo> list = DALResolver.Instance.Resolve<IDALFxb>().SelectByIsZhuBiao(1);
            if (list != null)
            {
                FXBInfoModel model;
                foreach (var item in list)
                {
                    model = new FXBInfoModel();
                    model.TableName = item.TableNameEX;
                    model.DisplayName = item.FXBBH;
                    model.tablenamereal = item.TableName;
                    this.FxbInfoModelList.Add(model);
                }
            }

            // The order here fixes the index used by the default selection below and the order
            // handleChangeType searches.
            ChangTypeList.Add(ChangeType.All);
            ChangTypeList.Add(ChangeType.Increase);
            ChangTypeList.Add(ChangeType.Decrease);
            ChangTypeList.Add(ChangeType.Same);
            ChangTypeList.Add(ChangeType.NotComparable);
            // Defaults the filter to All, the first option added.
            this.ChangeTypeModel = this.ChangTypeList[0];


        }

        /// <summary>
        /// Aborts the load or save thread if it is alive. The abort raises ThreadAbortException
        /// inside that thread, where LoadFXB's handler runs LoadCancel.
        /// </summary>
        public void Cancel()
        {
            try
            {
                if (ThreadLoad != null && ThreadLoad.IsAlive)
                {
                    // The state must equal Background or Running exactly, so other states leave
                    // the thread running.
                    if (ThreadLoad.ThreadState == System.Threading.ThreadState.Background || ThreadLoad.ThreadState == System.Threading.ThreadState.Running)
                    {
                        // The field is cleared right after the abort, so a following LoadFXB call
                        // can start a new thread at once.
                        ThreadLoad.Abort();
                        ThreadLoad = null;
                        if (LoadingFXB != null)
                            SpreadSheet.Dispatcher.Invoke(new Action(() => { LoadingFXB(false); }));
                    }
                }
                if (ThreadSave != null && ThreadSave.IsAlive)
                {
                    if (ThreadSave.ThreadState == System.Threading.ThreadState.Background || ThreadSave.ThreadState == System.Threading.ThreadState.Running)
                    {
                        ThreadSave.Abort();
                        ThreadSave = null;
                        if (LoadingFXB != null)
                            SpreadSheet.Dispatcher.Invoke(new Action(() => { LoadingFXB(false); }));
                    }
                }
            }
            catch (Exception exp)
            {
                // Any failure while cancelling is shown and logged rather than thrown to the
                // caller.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "分析表取消出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
                log.Error("分析表取消出错！", exp);
            }
        }

        #endregion

        /// <summary>
        /// Resets per-load state: query tables, table names, sheet reference and mappings. The
        /// constructor leaves Readsheet true and Writesheet false, so a fresh instance passes the
        /// check below.
        /// </summary>
        public void Init()
        {
            // Both flags false or both true is treated as an invalid mode: a message is shown and
            // nothing is reset.
            if ((Writesheet == false && Readsheet == false) || (Writesheet == true && Readsheet == true))
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "初始化出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
                return;
            }

            IsEmptyGC = true;

            IsLoadingFXBVisible = false;

            TableNameLastYear = string.Empty;
            SelectValue = string.Empty;

            FxbSelectNum = -1;
            DQDMlevelnum = -1;

            Biaoti2 = string.Empty;
            Scholdif = string.Empty;

            // Tables are cleared before the references are dropped, so other holders of the same
            // DataTable also see it empty.
            if (this.SortReadDataTable != null)
            {
                SortReadDataTable.Clear();
                SortReadDataTable = null;
            }

            TableDBName = string.Empty;

            if (this.ReadDatatable != null)
            {
                ReadDatatable.Clear();
                ReadDatatable = null;
            }

            // After this the sheet is unknown, so Cancel, setNextError and export must not run
            // until LoadFXB sets it again.
            this.SpreadSheet = null;
            this.Mapping = null;

            if (this.MappingDic != null)
            {
                MappingDic.Clear();
                MappingDic = null;
            }

            if (this.MappingRowColumnDic != null)
            {
                MappingRowColumnDic.Clear();
                MappingRowColumnDic = null;
            }

        }

        /// <summary>
        /// Runs the parameterless reset. The table and indicator names are not read.
        /// </summary>
        public void Init(string tablename, string zhibiaoname)
        {
            Init();
        }


        /// <summary>
        /// 加载分析表主体
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="DBName"></param>
        /// <param name="SSXMLBuffer"></param>
        /// <param name="MappingBuffer"></param>
        /// <param name="gssheet"></param>
        /// <param name="zibiao"></param>
        /// <param name="FXBwrite"></param>
        public void LoadFXB(string biaoti2, GcSpreadSheet gssheet, string zibiao, string dqdm, string DBName, byte[] SSXMLBuffer, byte[] MappingBuffer, bool FXBwrite = false, string tablenamereal = "")
        {
            // Stored before the busy check, so a refused call still replaces the indicator that
            // the running load will use when it builds its query.
            this.CurrentZhiBiao = zibiao;
            // Only one load may run at a time. A second call while the thread is alive shows a
            // notice and returns.
            if (ThreadLoad != null && ThreadLoad.IsAlive)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "正在加载！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
                return;
            }


            // Everything below runs on a background thread. Sheet operations are sent to the
            // sheet's dispatcher, and the database query runs on this thread.
            ThreadLoad = new Thread(() =>
            {
                try
                {
                    // Setting the flags as a pair keeps exactly one true, which Init requires.
                    this.Writesheet = FXBwrite;
                    this.Readsheet = !FXBwrite;

                    // A code already set, for example by the public query overload, is kept, and
                    // the dqdm argument is ignored.
                    if (string.IsNullOrEmpty(DQDM))
                    {
                        DQDM = dqdm;
                    }

                    this.TableDBName = tablenamereal;
                    this.Biaoti2 = biaoti2;
                    this.SpreadSheet = gssheet;

                    // The loading indicator is switched on the UI thread. When no callback is set,
                    // the load runs without one.
                    if (LoadingFXB != null)
                        SpreadSheet.Dispatcher.Invoke(new Action(() => { LoadingFXB(true); }));

                    // Opens the template, applies the mapping, queries and fills the sheet. Any
                    // exception skips the switch-off call below, and the finally block only resets
                    // the flag.
                    LoadFXBSSXMLAndMappingAsync(SSXMLBuffer, MappingBuffer);

                    if (LoadingFXB != null)
                        SpreadSheet.Dispatcher.Invoke(new Action(() => { LoadingFXB(false); }));

                }
                catch (ThreadAbortException exp)
                {
                    // Reached when Cancel aborts this thread. The view is notified instead of
                    // shown an error.
                    if (LoadCancel != null)
                        SpreadSheet.Dispatcher.Invoke(new Action(() => { LoadCancel(); }));
                    log.Error("数据加载出错", exp);
                }
                catch (Exception exp)
                {
                    // Every other failure is shown and logged, and the thread ends normally.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "数据加载出错!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }));
                    log.Error("数据加载出错!", exp);
                }
                finally
                {
                    // Runs on success, abort and failure alike.
                    this.IsLoadingFXBVisible = false;
                }
            });
            // As a background thread it does not keep the process alive when the application
            // closes.
            ThreadLoad.IsBackground = true;
            ThreadLoad.Start();
        }

        /// <summary>
        /// 将指定字节流加载如SpreadSheet和映射文件中
        /// </summary>
        /// <param name="SSXMLBuffer"></param>
        /// <param name="MappingBuffer"></param>
        private void LoadFXBSSXMLAndMappingAsync(byte[] SSXMLBuffer, byte[] MappingBuffer)
        {
            // Blocks the load thread until the sheet is opened and locked on the UI thread. The
            // query that follows needs the opened sheet.
            this.SpreadSheet.Dispatcher.Invoke(new Action(() =>
            {
                // Opening the template replaces the sheet contents, so the settings below must
                // come after it or they would be lost.
                LoadSSXML(SSXMLBuffer);
                // Mappings are read after the sheet is opened. A null buffer leaves the previous
                // mapping fields as they were.
                LoadMapping(MappingBuffer);

                this.SpreadSheet.TabStripVisibility = Visibility.Collapsed;
                this.SpreadSheet.Protect = true;
                this.SpreadSheet.AutoClipboard = true;
                this.SpreadSheet.ClipBoardOptions = ClipboardPasteOptions.Values;
                this.SpreadSheet.CanUserDragDrop = false;
                this.SpreadSheet.CanUserDragFill = false;
                this.SpreadSheet.CanUserEditFormula = false;
                this.SpreadSheet.ShowDragDropTip = false;
                this.SpreadSheet.ShowDragFillTip = false;
                this.SpreadSheet.TabStripEditable = false;
                this.SpreadSheet.TabStripInsertTab = false;
                this.SpreadSheet.TabStripVisibility = Visibility.Collapsed;//隐藏sheet标签

                // Locks the active sheet as well as the control, so users can read and copy values
                // but cannot edit them.
                this.SpreadSheet.ActiveSheet.Protect = true;

                // Cells are written one by one in FillFXBSpreadSheet, so columns must not be
                // generated from bound data.
                this.SpreadSheet.ActiveSheet.AutoGenerateColumns = false;

            }));

            //加载分析表数据和临时存储数据中的一个
            LoadFXBDataOrTemporaryData();
        }


        /// <summary>
        /// 加载分析表数据或者临时数据
        /// </summary>
        private void LoadFXBDataOrTemporaryData()
        {
            {
                // Runs the query on the load thread, using the area, table and indicator set
                // earlier by LoadFXB.
                ReadDatatable = LoadFXBDataTableFromFXB();


                //一条数据都没有
                if (ReadDatatable.Rows.Count <= 0)
                {
                    // Shown without an owner window from the load thread. The sheet keeps the bare
                    // template and no data is filled.
                    MessageBox.Show("没有数据！");
                    return;
                }
                // Summary rows are renamed before the fill so that their new names appear in the
                // first column.
                SetQGZY();
                //因为这个方法需要在UI线程中执行，就专门放到一个方法中然后在这个方法中使用了UI线程进行操作
                this.SpreadSheet.Dispatcher.Invoke(new Action(() =>
                {
                    // Every cell write must happen on the UI thread, so the whole fill runs inside
                    // one dispatcher call.
                    FillFXBSpreadSheet();
                }));
            }
        }

        /// <summary>
        /// Runs a query without opening a sheet: it stores the area, table and school filter, then
        /// forces the county level. The check flags are set after DQDM, because the DQDM setter
        /// overwrites them.
        /// </summary>
        public DataTable LoadFXBDataTableFromFXB(string dqdm, string fenXiBiaoMingCheng, string schooldif)
        {
            this.DQDM = dqdm;
            TableDBName = fenXiBiaoMingCheng;
            Scholdif = schooldif;

            this.ShengjiCheck = false;
            this.ShijiCheck = false;
            this.XianjiCheck = true;//指标校验这个都是强制显示到县级

            // The caller gets the raw table. SetQGZY and the sheet fill do not run on this path.
            return LoadFXBDataTableFromFXB();
        }

        /// <summary>
        /// 读取根据条件组装从对应的FXB表中读取数据,并发到view表格中
        /// </summary>
        /// <returns></returns>
        private DataTable LoadFXBDataTableFromFXB()
        {
            // The level is read again here rather than taken from DQLevel, and is kept for later
            // use in DQDMlevelnum.
            IDALZb dalZb = DALResolver.Instance.Resolve<IDALZb>();
            int level = dalZb.GetLevelNum(this.DQDM);
            DQDMlevelnum = level;

            // CurrentZhiBiao must be set, and its last underscore-separated part must be an F
            // followed by digits. For example, "x_F12" gives "12", then 12.
            string[] zhibiao = CurrentZhiBiao.Split('_');

            // Replace removes every F after upper-casing, so a lower-case "f12" also gives "12".
            string zhibiaofname = zhibiao[zhibiao.Length - 1].ToUpper().Replace("F", "");
            // A part that is not numeric once the Fs are removed makes Convert.ToInt32 throw,
            // which ends the load with an error.
            int xuhao = System.Convert.ToInt32(zhibiaofname);
            // Two columns in front of the indicator are compared. For 12, cc is "f.f11" and dd is
            // "f.f10".
            String cc = getColumnName(xuhao-1);
            String dd = getColumnName(xuhao - 2);
            IDALFxbjy fxbjyinfoBll = DALResolver.Instance.Resolve<IDALFxbjy>();
            // The query receives the earlier column first, then the later one, the raw indicator
            // part, the table, the three level flags, the area and its level, and the range and
            // change-type filters.
            return fxbjyinfoBll.SelectDataByZhiBiao(
                dd,
                cc,
                zhibiao[zhibiao.Length - 1],
                TableDBName,
                ShengjiCheck, ShijiCheck, XianjiCheck,this.DQDM, level, FxbSelectNum,
                this.FromValue, this.ToValue, this.ChangeTypeModel);

        }

        /// <summary>
        /// Builds a qualified column name, padding one-digit numbers to two digits. For example, 3
        /// gives "f.f03" and 15 gives "f.f15".
        /// </summary>
        private string getColumnName(int xuhao)
        {
            string result = string.Empty;
            if (xuhao < 10 && xuhao >= 0)
            {
                result = "f." + string.Format("f0{0}", xuhao);
            }
            else
            {
                result = "f." + string.Format("f{0}", xuhao);
            }
            return result;
        }

        /// <summary>
        /// 加载SSXML到Spreadsheet
        /// </summary>
        /// <param name="buffer"></param>
        private void LoadSSXML(byte[] buffer)
        {
            // The buffer must hold the spreadsheet's XML format. A null buffer makes the
            // MemoryStream constructor throw, and the load ends with an error.
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                SpreadSheet.OpenXml(ms);
            }
        }

        /// <summary>
        /// 加载指定映射文件信息，如果映射文件数据为空或者长度未0则不加载
        /// </summary>
        /// <param name="buffer"></param>
        private void LoadMapping(byte[] buffer)
        {
            // With no mapping buffer, the mapping fields keep whatever they held before.
            if (buffer == null)
            {
                return;
            }

            string content = string.Empty;

            using (MemoryStream ms = new MemoryStream(buffer))
            {
                using (StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8))
                {
                    content = sr.ReadToEnd();
                }
            }

            // The content is read as UTF-8 and deserialized. Both dictionaries are rebuilt only if
            // the result has a mapping list.
            this.Mapping = IxvoLia.Unity.XmlSerializerHelper.XmlToObject<ExcelMapping>(content);

            if (this.Mapping != null && this.Mapping.Mappings != null)
            {
                // Both dictionaries use case-insensitive keys, so "F01" and "f01" count as the
                // same entry.
                MappingDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                MappingRowColumnDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);

                this.Mapping.Mappings.ForEach((item) =>
                {
                    // On duplicate names the first mapping wins, and later ones are silently
                    // skipped.
                    if (!MappingDic.ContainsKey(item.DBName))
                    {
                        MappingDic.Add(item.DBName, item);
                    }

                    // ExcelRange must have at least five elements, or indexing element 4 throws.
                    string key = item.ExcelRange[4] + @"," + item.ExcelRange[2];

                    if (!MappingRowColumnDic.ContainsKey(key))
                    {
                        MappingRowColumnDic.Add(key, item);
                    }
                });
            }
        }

        /// <summary>
        /// 将地方分析表表格数据填充到Spreadsheet
        /// </summary>
        private void FillFXBSpreadSheet()
        {
            // Check settings are fetched on the UI thread, since this whole method runs inside a
            // dispatcher call.
            jyList = jblr.JTableSettingHelper.Instance.getFxbJYInfoList(DQDM);

            {
                
                IDALFxbjy dalFxbjy = DALResolver.Instance.Resolve<IDALFxbjy>();

                // Starting a new list means setNextError and getErrorMessge never see errors from
                // a previous fill.
                errorList = new List<ErrorModel>();

                Worksheet worksheet = SpreadSheet.ActiveSheet;

                // When in write mode the sheet is locked again here as well.
                if (Writesheet)
                {
                    worksheet.Protect = true;
                }
                bool isFuBiao = false;
                // Table names ending in "f" set this flag, which is then passed to every value
                // cell handler.
                if (TableDBName.ToLower().EndsWith("f"))
                {
                    isFuBiao = true;
                }
                Cell cell = null;
                int i = -1; ;
                int j = -1;
                int len = 0;


                // Header cells: the selected table's display name goes to the top-left cell and
                // the indicator name to row 2, column 2.
                worksheet.Cells[0, 0].Value = this.SelectedFxbInfoModel.DisplayName;

                worksheet.Cells[1, 2].Value = "xxxxxxxxxxxxEEEEEEEEEEEEEEEEEEEEEEEEEEExxxxxxxxxxxxxx";
                worksheet.Cells[0, 2].Value = "xxxxddddddddddddxxxxxxxxxxxxxxxxxxxxxx";
                worksheet.Cells[2, 2].Value = this.SelectedFxbZhibiaoInfoModel.ZhibiaoName;

                System.Windows.Media.FontFamily fontfamily = new System.Windows.Media.FontFamily("宋体");
               

                len = ReadDatatable.Rows.Count + 6;//此处判断行数，若不足则增加行数

                // Rows 0 to 5 belong to the template header and styled template rows. Data starts
                // at row 6.
                int count_defaults_rows = 6;
                int count_total = 0;

                // Rows.Count is never negative, so len is at least 6 and this block runs for every
                // table that reaches the fill.
                if (len >= count_defaults_rows)
                {
                    count_total = len;
                    // Inserts one row per data record at index 6. For example, 4 records give
                    // template rows 0–5 followed by new rows 6–9.
                    worksheet.AddRows(6, ReadDatatable.Rows.Count);
                    // Row 5, the last template row, supplies the height and font that each
                    // inserted row copies.
                    double default_height = worksheet.Rows[count_defaults_rows-1].Height;
                    double default_fonsize = worksheet.Rows[count_defaults_rows-1].FontSize;
                    FontStyle default_fontstyle = worksheet.Rows[count_defaults_rows-1].FontStyle;
                    fontfamily = worksheet.Rows[count_defaults_rows-1].FontFamily;
                    FontStretch default_fontstretch = worksheet.Rows[count_defaults_rows - 1].FontStretch;
                    FontWeight default_fontweight = worksheet.Rows[count_defaults_rows - 1].FontWeight;

                    for (int rowsindex = count_defaults_rows; rowsindex < count_total; rowsindex++)
                    {
                        worksheet.Rows[rowsindex].Height = default_height;
                        // A font size of -1 from the template row is replaced by 13.
                        worksheet.Rows[rowsindex].FontSize = default_fonsize == -1 ? 13 : default_fonsize;
                        worksheet.Rows[rowsindex].FontStyle = default_fontstyle;
                        if(fontfamily!=null)
                            worksheet.Rows[rowsindex].FontFamily = fontfamily;
                        worksheet.Rows[rowsindex].FontStretch = default_fontstretch;
                        worksheet.Rows[rowsindex].FontWeight = default_fontweight;
                    }

                    // The CellRange arguments are start row, start column, row count and column
                    // count, so the thin black border covers exactly the inserted data rows.
                    worksheet.SetBorder(new CellRange(6, 0, ReadDatatable.Rows.Count, worksheet.ColumnCount), new BorderLine(System.Windows.Media.Colors.Black, BorderLineStyle.Thin),
                                SetBorderOptions.All);

                    // Every row from 6 to the end gets a white left edge and a black right edge.
                    for (int k = 6; k < worksheet.RowCount; k++)
                    {
                        worksheet.Cells[k, 0].BorderLeft = new BorderLine(System.Windows.Media.Colors.White, BorderLineStyle.Thin);
                        worksheet.Cells[k, worksheet.ColumnCount - 1].BorderRight = new BorderLine(System.Windows.Media.Colors.Black, BorderLineStyle.Thin);
                    }
                }
                String strname = string.Empty;
                j = 0;
               
                // j counts records from 1, so record m goes to sheet row 5 + m + 1. Record 0 lands
                // on row 6, the first inserted row.
                int rowOffset = 5;
                int col = 0;
                for (int m = 0; m < ReadDatatable.Rows.Count; m++)
                {
                    j++;

                    // j is incremented before this test and starts at 0, so the test always
                    // passes.
                    if (j > 0)
                    {
                        i = rowOffset + j;
                        col = 0;

                        strname = ReadDatatable.Rows[m]["dqmc"].ToString();
                        cell = worksheet.Cells[i, col];
                        
                        if (strname != null && strname.Trim().Length > 0)
                        {
                            string tmpdq = ReadDatatable.Rows[m]["dqdm"].ToString();

                            // The area name is indented by code length: six or more characters get
                            // six spaces, four get four, two get two. Code "00" and other lengths
                            // get none.
                            if (tmpdq != "00")
                            {
                                if (tmpdq.Trim().Length >= 6)
                                {
                                    strname = "      " + strname;
                                }
                                else if (tmpdq.Trim().Length == 4)
                                {
                                    strname = "    " + strname;
                                }
                                else if (tmpdq.Trim().Length == 2)
                                {
                                    strname = "  " + strname;
                                }
                            }

                            cell.Value = strname;
                            cell.HorizontalAlignment = CellHorizontalAlignment.Left;
                            cell.FontFamily = fontfamily;
                        }

                        col++;

                        // Column 1 holds the running record number j, starting at 1.
                        cell = worksheet.Cells[i, col];
                        cell.Value = j;
                        cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                        cell.FontFamily = fontfamily;
                        col++;

                        cell = worksheet.Cells[i, col];

                        // Columns 2 and 3 take result columns 4 and 5, which the query selects
                        // positionally, so their order in the SELECT must not change.
                        handleData(cell, ReadDatatable.Rows[m].ItemArray[4].ToString(), isFuBiao, TableDBName);
                        cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                        cell.FontFamily = fontfamily;
                        col++;

                        cell = worksheet.Cells[i, col];

                        handleData(cell, ReadDatatable.Rows[m].ItemArray[5].ToString(), isFuBiao, TableDBName);
                        cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                        cell.FontFamily = fontfamily;
                        col++;
                        cell = worksheet.Cells[i, col];

                        // Column 4 takes result column 6 and uses the change formatter, which
                        // handles excluded values differently from handleData.
                        handleZengJian(cell, ReadDatatable.Rows[m].ItemArray[6].ToString(), isFuBiao, TableDBName);
                        cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                        cell.FontFamily = fontfamily;
                        col++;


                        cell = worksheet.Cells[i, col];

                        // Column 5 shows the change-type name for the id in result column 7.
                        // DBNull passes this null test and becomes an empty string, which
                        // handleChangeType skips.
                        if (ReadDatatable.Rows[m].ItemArray[7] != null)
                        {
                            handleChangeType(cell, ReadDatatable.Rows[m].ItemArray[7].ToString());
                        }
                        cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                        cell.FontFamily = fontfamily;
                        col++;


                        cell = worksheet.Cells[i, col];

                        // Columns 6 and 7 copy result columns 8 and 9 as-is, with no formatting.
                        cell.Value = ReadDatatable.Rows[m].ItemArray[8];
                        cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                        cell.FontFamily = fontfamily;
                        col++;


                        cell = worksheet.Cells[i, col];
                        cell.Value = ReadDatatable.Rows[m].ItemArray[9];
                        cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                        cell.FontFamily = fontfamily;

                        // The last data column gets its own black right border, in addition to the
                        // border pass above.
                        cell.BorderRight = new BorderLine(System.Windows.Media.Colors.Black, BorderLineStyle.Thin);
                    }
                }
            }
        }


        /// <summary>
        /// 设置特殊全国的值
        /// </summary>
        private void SetQGZY(bool iszy = true)
        {
            // Only a result whose first row has area code "00" is relabelled. Any other result is
            // left unchanged.
            if (ReadDatatable != null && ReadDatatable.Rows!=null && ReadDatatable.Rows.Count > 0)
            {
                // This method is called only with its default, so the true branch is the one that
                // runs here.
                if (ReadDatatable.Rows[0]["dqdm"].ToString() == "00")
                {
                    if (iszy)
                    {
                        // Select returns an array of the matching rows, so renaming through it
                        // changes ReadDatatable itself.
                        var result = ReadDatatable.Select("levelnum = -1");
                        // Per-row labels need at least three level -1 rows, an lsjbdm column, and
                        // non-blank lsjbdm values in the first three of those rows. If any of
                        // these is missing, only the first row is renamed.
                        if (result.Length > 2 && ReadDatatable.Columns.Contains("lsjbdm") && !string.IsNullOrWhiteSpace(result[0]["lsjbdm"].ToString()) && !string.IsNullOrWhiteSpace(result[1]["lsjbdm"].ToString()) && !string.IsNullOrWhiteSpace(result[2]["lsjbdm"].ToString()))
                        {
                            for (int i = 0; i < result.Length; i++)
                            {
                                // lsjbdm 1 gives "中央", 2 gives "地方合计", and any other value gives
                                // "全国". For example, values 1, 2, 3 give those three labels in
                                // order.
                                if (Convert.ToInt32(result[i]["lsjbdm"]) == 1)
                                {
                                    result[i]["dqmc"] = "中央";
                                }
                                else if (Convert.ToInt32(result[i]["lsjbdm"]) == 2)
                                {
                                    result[i]["dqmc"] = "地方合计";
                                }
                                else
                                {
                                    result[i]["dqmc"] = "全国";
                                }
                            }
                        }
                        else
                        {
                            // Fallback label "合计" for the first level -1 row only. Any other
                            // summary rows keep their query names.
                            result[0]["dqmc"] = "合计";
                        }
                    }
                    else
                    {
                        // Same test as above, but only the row with lsjbdm 2 is kept and renamed.
                        // Every other level -1 row is removed from the table.
                        var result = ReadDatatable.Select("levelnum = -1");
                        if (result.Length > 2 && ReadDatatable.Columns.Contains("lsjbdm") && !string.IsNullOrWhiteSpace(result[0]["lsjbdm"].ToString()) && !string.IsNullOrWhiteSpace(result[1]["lsjbdm"].ToString()) && !string.IsNullOrWhiteSpace(result[2]["lsjbdm"].ToString()))
                        {
                            for (int i = 0; i < result.Length; i++)
                            {
                                if (Convert.ToInt32(result[i]["lsjbdm"]) == 2)
                                {
                                    result[i]["dqmc"] = "地方合计";
                                }
                                else
                                {
                                    // The rows come from a separate array, so removing them from
                                    // the table does not disturb this loop's indexes.
                                    ReadDatatable.Rows.Remove(result[i]);
                                }
                            }
                        }
                        else
                        {
                            result[0]["dqmc"] = "合计";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the name of every change type whose Id equals the parsed id. If several match,
        /// the last one wins. A non-numeric id makes int.Parse throw.
        /// </summary>
        private void handleChangeType(Cell cell, string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return;
            }
            else
            {
                foreach (ChangeType type in ChangTypeList)
                {
                    if (type.Id == int.Parse(id))
                    {
                        cell.Value = type.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Parses the text as a double. A blank or non-numeric string makes double.Parse throw out
        /// of this method. Values equal to any of the four excluded numbers get a format but no
        /// value.
        /// </summary>
        private void handleData(Cell cell, String zznum, bool isFubiao, string TableDBName)
        {
            if (double.Parse(zznum) != -99999d && double.Parse(zznum) != -1 && double.Parse(zznum) != DataBuild.DEF_DATA && double.Parse(zznum) != -999999d)
            {
                cell.Formatter = new GeneralFormatter("###,##0.00");

                // Rounded half away from zero to two places. For example, "1234.567" shows as
                // "1,234.57".
                cell.Value = Math.Round(double.Parse(zznum), 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                // For excluded values the format depends on the table name, compared lower-case:
                // plain names in the lists below and names ending in "f" get a format, and any
                // other table gets none.
                if (TableDBName.ToLower() == "f1")
                {
                    cell.Formatter = new GeneralFormatter("0.00");
                    return;
                }
                // The listed main table names get two decimals.
                if (TableDBName.ToLower() == "f1x1" || TableDBName.ToLower() == "f1x2" || TableDBName.ToLower() == "f5" || TableDBName.ToLower() == "f7" || TableDBName.ToLower() == "f9" || TableDBName.ToLower() == "f2_2" || TableDBName.ToLower() == "f4" || TableDBName.ToLower() == "f6_1" || TableDBName.ToLower() == "f6_2" || TableDBName.ToLower() == "f8_1" || TableDBName.ToLower() == "f8_2" || TableDBName.ToLower() == "f10" || TableDBName.ToLower() == "f3_1" || TableDBName.ToLower() == "f3_2")
                {
                    cell.Formatter = new GeneralFormatter("0.00");
                    return;
                }
                // For names ending in "f", the listed ones get two decimals and every other one
                // gets a whole-number format.
                if (TableDBName.ToLower().EndsWith("f"))
                {
                    if (TableDBName.ToLower() == "f3_1f" || TableDBName.ToLower() == "f7f" || TableDBName.ToLower() == "f9f" || TableDBName.ToLower() == "f2_2f" || TableDBName.ToLower() == "f4f" || TableDBName.ToLower() == "f6_1f" || TableDBName.ToLower() == "f6_2f" || TableDBName.ToLower() == "f8_1f" || TableDBName.ToLower() == "f8_2f" || TableDBName.ToLower() == "f10f" || TableDBName.ToLower() == "f5f" || TableDBName.ToLower() == "f3_2f")
                    {
                        cell.Formatter = new GeneralFormatter("0.00");
                        return;
                    }
                    cell.Formatter = new GeneralFormatter("0");
                }
            }
        }

        /// <summary>
        /// Formats a change value. A normal value is rounded to two decimals, -99999 is written
        /// back as its raw text, and the other excluded values leave the cell empty.
        /// </summary>
        private void handleZengJian(Cell cell, String zznum, bool isFubiao, string TableDBName)
        {
            // For example, "-3.456" becomes -3.46, shown as "-3.46".
            if (double.Parse(zznum) != -99999d && double.Parse(zznum) != -1 && double.Parse(zznum) != DataBuild.DEF_DATA && double.Parse(zznum) != -999999d)
            {
                cell.Formatter = new GeneralFormatter("0.00");
                cell.Value = Math.Round(Convert.ToDouble(zznum), 2, MidpointRounding.AwayFromZero);
            }
            else if (double.Parse(zznum) != -99999d)
            {
                // Reached for -1, -999999 or DataBuild.DEF_DATA: the cell gets an empty string and
                // no formatter.
                cell.Value = "";
            }
            else
            {
                // Reached only for -99999: the original text is stored as the cell value, not a
                // parsed number.
                cell.Formatter = new GeneralFormatter("0.00");
                cell.Value = zznum;
            }
        }

        #region 错误信息的一些处理
        /// <summary>
        /// Error last selected by setNextError, which uses it to find the next entry.
        /// </summary>
        private ErrorModel currentErrorModel;

        /// <summary>
        /// The first call selects the first error in errorList. Each later call moves to the entry
        /// after the current one and activates its row and column in the sheet.
        /// </summary>
        public void setNextError()
        {
            if (currentErrorModel == null)
            {
                if (errorList.Count > 0)
                {
                    currentErrorModel = errorList[0];
                }
            }
            else
            {
                // IndexOf never equals Count, so this branch never runs. After the last error, num
                // + 1 goes past the end of the list. With an empty list and no current error, no
                // cell is selected.
                if (errorList.IndexOf(currentErrorModel) == errorList.Count)
                {
                    currentErrorModel = errorList[0];
                }
                else
                {
                    int num = errorList.IndexOf(currentErrorModel);
                    currentErrorModel = errorList[num + 1];
                }
            }
            if (currentErrorModel == null)
            {
                return;
            }
            // Needs the sheet set by LoadFXB. After Init has cleared it, this line throws.
            SpreadSheet.ActiveSheet.SetActiveCell(currentErrorModel.Row, currentErrorModel.Column);
        }
        #endregion

        #region 区划选择
        public event Action<string> AreaListCmdHandler;
        /// <summary>
        /// Passes the logged-in account's area code, not the currently shown DQDM, to the
        /// subscriber.
        /// </summary>
        private void AreaListCmdExecute()
        {
            if (AreaListCmdHandler != null)
            {
                AreaListCmdHandler(UserContext.Instance.Account.DQDM);
            }
        }
        #endregion

        #region 错误信息
        /// <summary>
        /// Linear search. Returns the message of the first error at that cell, or an empty string
        /// when none matches.
        /// </summary>
        public string getErrorMessge(int row, int column)
        {
            foreach (ErrorModel model in errorList)
            {
                if (model.Row == row && model.Column == column)
                {
                    return model.ErrorMessage;
                }
            }
            return "";
        }
        #endregion

        #region  导出
        /// <summary>
        /// Saves the visible sheet to a file the user picks, then reports success or failure in a
        /// message box.
        /// </summary>
        public void ExportexcelCmdHandler()
        {
            try
            {
                // Export is allowed only after a load has set the sheet, the control is
                // initialized, and the first sheet is active. Otherwise the handler reports
                // failure.
                if (SpreadSheet != null && SpreadSheet.IsInitialized && SpreadSheet.ActiveSheetIndex == 0)
                {
                    // The default name joins the area code, table display name and indicator name.
                    // No overwrite prompt is shown.
                    Microsoft.Win32.SaveFileDialog sf = new Microsoft.Win32.SaveFileDialog
                    {
                        Filter = "Excel Files (*.xlsx)|*.xlsx|Excel Files (*.xls)|*.xls",
                        FilterIndex = 1,
                        CreatePrompt = false,
                        OverwritePrompt = false,
                        FileName = "2017_" + DQDM + "_" + SelectedFxbInfoModel.DisplayName + "_" + SelectedFxbZhibiaoInfoModel.ZhibiaoName + "_指标校验信息"
                    };

                    if (sf.ShowDialog() == true)
                    {
                        // OpenFile creates or truncates the chosen file before saving starts.
                        Stream stream = sf.OpenFile();

                        string filename = sf.SafeFileName;
                        GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat format = ExcelFileFormat.XLS;
                        // The format follows the chosen extension: ".xlsx" gives XLSX and anything
                        // else gives XLS.
                        if (filename.EndsWith(".xlsx"))
                        {
                            format = ExcelFileFormat.XLSX;
                        }
                        else
                        {
                            format = ExcelFileFormat.XLS;
                        }

                        // Values are saved as they appear on screen, without formulas.
                        this.SpreadSheet.SaveExcel(stream, format, ExcelSaveFlags.SaveAsViewed |
                            ExcelSaveFlags.NoFormulas);
                        stream.Close();

                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            MessageBox.Show(Application.Current.MainWindow, "导出成功!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }));
                    }
                }
                else
                {
                    // Reached when there is no loaded sheet or another sheet is active. No dialog
                    // is shown.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "导出失败!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }));
                }
            }
            catch (Exception e)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "导出失败!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
                log.Error("导出失败!", e);
            }
        }

        #endregion

        #region Key Info

        /// <summary>
        /// Captures a digits-underscore-digits run. For example, "a12_34b" yields "12_34".
        /// </summary>
        static Regex schooldifRegex = new Regex(@"(\d+_\d+)");

        #endregion

    }
}
