/*
 * Exports report tables from the database into dBASE-style .dbf files in a folder the user picks.
 * The window has five tabs, and each tab's grid is filled at startup with rows that can be ticked.
 * The export button reads the ticked rows of the selected tab and builds one DataTable per table,
 * using SQL, data-access helpers or generator helpers. It then starts a background task that
 * passes each table to WriteDBFfile. Every export task reads the shared cts field between tables
 * so it can stop early, and it touches the button, the ctsLoading overlay and the dialogs only
 * through the UI dispatcher. The header tick box, the row tick boxes and the isAllChecked flags
 * are kept in step by CheckAll_Click and IsCheckAll_Click.
 */
using Beldevo.Common;
using Beldevo.Configuration;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.DataAccess.GlbInfo;
using Beldevo.DataAccess.JTable;
using Beldevo.DataAccess.Zbinfor;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model;
using Beldevo.Model._2015;
using Beldevo.Module2015.SingleTableReport;
using Beldevo.Module2015.Region;
using IxvoLia.Unity;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using log4net;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WPF.MDI;
using FileHelper = IxvoLia.Common.FileHelper;

namespace Beldevo.Module2015.DbfExport
{
    public partial class DbfExportWindow : MdiChild
    {
        /// <summary>
        /// Serves as the window's DataContext. Its DistrictCode is the region code that the ZB,
        /// FXB, GLB and DMB exports pass on or filter by, and it is reset from the account on every
        /// Loaded event.
        /// </summary>
        private DistrictViewModel2015 _DbfsjdcViewModel_2015 = new DistrictViewModel2015();
        /// <summary>
        /// The logger is keyed by the DistrictViewModel2015 type rather than this window, so export
        /// failures are logged under that logger's name.
        /// </summary>
        protected static ILog log = LogManager.GetLogger(typeof(DistrictViewModel2015));

        /// <summary>
        /// 文件存储路径
        /// </summary>
        readonly string m_DBFBaseDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DBF");

        private const string strSourceField = "IColumnSource";
        private const string strDBFField = "DBFColumnName";
        private List<string> lstStrTableNames;

        /// <summary>
        /// Holds the cancellation source of the most recent export. It stays null until the export
        /// button is first clicked. Every export loop polls it between tables, and every task is
        /// started with its token.
        /// </summary>
        CancellationTokenSource cts;
        /// <summary>
        /// There is one flag per tab, and each starts true because every grid is first filled with
        /// unticked rows. IsCheckAll_Click recomputes a flag from the rows whenever a single row is
        /// ticked.
        /// </summary>
        bool isAllCheckedJB = true;
        bool isAllCheckedZB = true;
        bool isAllCheckedFXB = true;
        bool isAllCheckedGLB = true;
        bool isAllCheckedDMB = true;

        /// <summary>
        /// ExportJB stores the SQL list and the DBF file-name list of the last JB export here.
        /// JBlstJBPrefix is assigned the same file-name list object as JBlstDBFTableNames.
        /// </summary>
        private List<string> JBlstSqls;
        private List<string> JBlstDBFTableNames;
        private List<string> JBlstJBPrefix;
        private List<string> _ZBTableName;
        private List<string> ZBlstDBFTableNames;
        /// <summary>
        /// ExportZB records the number of ticked ZB rows here. The FXB and GLB counts below are set
        /// the same way by their export methods.
        /// </summary>
        private int ZBTotal;
        private List<string> _FXBTableName;
        private List<string> FXBlstDBFTableNames;
        private int FXBTotal;
        private List<string> _GLBTableName;
        private List<string> GLBlstDBFTableNames;
        private int GLBTotal;
        /// <summary>
        /// Holds the level codes of the ticked GLB rows, by index in step with _GLBTableName.
        /// ExportGLB sets it on each run.
        /// </summary>
        private List<string> _GLBLevel;
        private List<string> _DMBTableName;
        private List<string> DMBlstDBFTableNames;
        private int DMBTotal;
        private List<string> _DMBTableNo;

        /// <summary>
        /// InitializeComponent must run first, because Init reads txtSavePath and assigns
        /// ItemsSource on the grids that it creates.
        /// </summary>
        public DbfExportWindow()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Row model for the JB grid. Only IsChecked raises a change notification, so a tick made
        /// through code shows in the bound checkbox, while the three text properties must be set
        /// before the row is displayed.
        /// </summary>
        public class JBClass : ViewModelBase
        {
            private bool _isChecked;
            public bool IsChecked
            {
                get
                {
                    return _isChecked;
                }
                set
                {
                    _isChecked = value;
                    RaisePropertyChanged("IsChecked");
                }
            }

            /// <summary>
            /// 基表代码
            /// </summary>
            public string JBDM { get; set; }
            /// <summary>
            /// 基表名称
            /// </summary>
            public string JBMC { get; set; }
            /// <summary>
            /// 基表编号
            /// </summary>
            public string JBBH { get; set; }
        }
        /// <summary>
        /// Row model for the ZB grid. FillInZBGrid fills only ZBBH, TableName and biaoti1, and
        /// ExportZB passes TableName both to the table generator and as the output file name.
        /// </summary>
        public class ZBClass : ViewModelBase
        {
            private bool _isChecked;
            /// <summary>
            /// 是否被选中 
            /// </summary>
            public bool IsChecked
            {
                get
                {
                    return _isChecked;
                }
                set
                {
                    _isChecked = value;
                    RaisePropertyChanged("IsChecked");
                }
            }
            /// <summary>
            /// 宗表编号
            /// </summary>
            public string ZBBH { get; set; }
            /// <summary>
            /// 英文表名
            /// </summary>
            public string TableName { get; set; }
            /// <summary>
            /// 中文表名
            /// </summary>
            public string TableNameEx { get; set; }
            /// <summary>
            /// 标题1
            /// </summary>
            public string biaoti1 { get; set; }
            /// <summary>
            /// 标题2
            /// </summary>
            public string biaoti2 { get; set; }

        }
        /// <summary>
        /// Row model for the FXB grid. ExportFXBDBF uses TableName as the generator's table
        /// argument, and TableNameEx both as a generator argument and as the output file name.
        /// </summary>
        public class FXBClass : ViewModelBase
        {
            private bool _isChecked;
            /// <summary>
            /// 是否被选中 
            /// </summary>
            public bool IsChecked
            {
                get
                {
                    return _isChecked;
                }
                set
                {
                    _isChecked = value;
                    RaisePropertyChanged("IsChecked");
                }
            }
            /// <summary>
            /// 分析表编号
            /// </summary>
            public string FXBBH { get; set; }
            /// <summary>
            /// 英文表名
            /// </summary>
            public string TableName { get; set; }
            /// <summary>
            /// 中文表名
            /// </summary>
            public string TableNameEx { get; set; }
            /// <summary>
            /// 标题1
            /// </summary>
            public string biaoti1 { get; set; }
            /// <summary>
            /// 标题2
            /// </summary>
            public string biaoti2 { get; set; }

        }

        /// <summary>
        /// Row model for the DMB grid. BH must equal one of the Code values in the query list built
        /// by ExportDMBDBF, and MC becomes the output file name.
        /// </summary>
        public class DMBClass : ViewModelBase
        {
            private bool _isChecked;
            /// <summary>
            /// 是否被选中 
            /// </summary>
            public bool IsChecked
            {
                get
                {
                    return _isChecked;
                }
                set
                {
                    _isChecked = value;
                    RaisePropertyChanged("IsChecked");
                }
            }
            /// <summary>
            /// 代码表编号
            /// </summary>
            public string BH { get; set; }
            /// <summary>
            /// 代码表名称
            /// </summary>
            public string MC { get; set; }

        }

        /// <summary>
        /// Row model for the GLB grid. ExportGLBDBF passes TableNameEx to the data access call and
        /// lsjbdm parsed as an integer, and names the output file from TableName.
        /// </summary>
        public class GLBClass : ViewModelBase
        {
            private bool _isChecked;
            /// <summary>
            /// 是否被选中 
            /// </summary>
            public bool IsChecked
            {
                get
                {
                    return _isChecked;
                }
                set
                {
                    _isChecked = value;
                    RaisePropertyChanged("IsChecked");
                }
            }

            /// <summary>
            /// 编号
            /// </summary>
            public string ZBBH { get; set; }
            /// <summary>
            /// 英文表名
            /// </summary>
            public string TableName { get; set; }
            /// <summary>
            /// 中文表名
            /// </summary>
            public string TableNameEx { get; set; }
            /// <summary>
            /// 标题1
            /// </summary>
            public string biaoti1 { get; set; }
            /// <summary>
            /// 标题2
            /// </summary>
            public string biaoti2 { get; set; }
            /// <summary>
            /// 级别代码
            /// </summary>
            public string lsjbdm { get; set; }
        }
        
        /// <summary>
        /// Init assigns this a RelayCommand that calls RaiseCancelAsyncTask, so executing it
        /// cancels the current export the same way the cancel-export button does.
        /// </summary>
        public System.Windows.Input.ICommand OnCancelAsyncTaskCmd
        {
            get;
            set;
        }

        /// <summary>
        /// The order of steps is: set the data context, hook the load events, create the cancel
        /// command, ensure the DBF folder exists, restore the last save path, then fill all five
        /// grids with unticked rows.
        /// </summary>
        private void Init()
        {
            DataContext = _DbfsjdcViewModel_2015;

            // 其他初始化
            this.Loaded += MdiChild_Loaded;
            this.Unloaded += MdiChild_Unloaded;

            //取消异步操作
            OnCancelAsyncTaskCmd = new RelayCommand<object>(RaiseCancelAsyncTask);

            // The DBF folder beside the executable is created if it is missing. Exports write to
            // the folder typed in txtSavePath, which need not be this one.
            if (!Directory.Exists(m_DBFBaseDirectory))
            {
                Directory.CreateDirectory(m_DBFBaseDirectory);
            }

            //默认加载上次的位置
            string strPathFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");
            // Restores the folder chosen last time from defaultpath_dcdbf.ini beside the
            // executable. btnSavePath_Click rewrites this file whenever a folder is picked.
            txtSavePath.Text = FileHelper.GetTxtFileContent(strPathFile);

            lstStrTableNames = new List<string>();

            // Filling every grid unticked matches the initial true value of each isAllChecked
            // flag, so the first header click ticks all rows.
            FillInJBGrid(false);
            FillInZBGrid(false);
            FillInFXBGrid(false);
            FillInDMBGrid(false);
            FillInGLBGrid(false);
        }

        /// <summary>
        /// Cancel only sets the token. A running loop notices it at the start of its next
        /// iteration, and a task that has not yet started is not run at all.
        /// </summary>
        private void RaiseCancelAsyncTask(object obj)
        {
            // This has the same precondition: cts exists only after an export has started.
            cts.Cancel();
        }

        void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // 在绑定事件之前一定要先解绑，防止多次触发
            _DbfsjdcViewModel_2015.CommandOnSelectDQDMHandler -= OnCommandOnSelectDQDMHandler;
            _DbfsjdcViewModel_2015.CommandOnSelectDQDMHandler += OnCommandOnSelectDQDMHandler;
            // The region is reset to the signed-in account's code on each Loaded event, so a
            // region chosen earlier is replaced whenever the window is loaded again.
            _DbfsjdcViewModel_2015.DistrictCode = Beldevo.Configuration.UserContext.Instance.Account.DQDM;
            this.Title = "DBF数据导出";
        }

        #region 页面初始化事件
        /// <summary>
        /// 处理地区选择命令
        /// </summary>
        private void OnCommandOnSelectDQDMHandler(string args)
        {
            try
            {
                // The command string selects the action. "Input" does nothing, "Cancel" closes the
                // window, "SelectDQDM" opens the region picker, and any other string is ignored.
                switch (args)
                {
                    case "Input":
                        break;
                    case "Cancel":
                        this.Close();
                        break;
                    case "SelectDQDM":
                        // The picker is shown as a modal child of the MDI container, with a fixed
                        // size of 1000 by 600. It is loaded with the account's own region code and
                        // the flag false.
                        MutiSelectDqdm_2015 mutiSelectDqdm_2015 = new MutiSelectDqdm_2015();
                        mutiSelectDqdm_2015.IsModal = true;
                        mutiSelectDqdm_2015.Width = 1000;
                        mutiSelectDqdm_2015.Height = 600;
                        
                        string selectDQDM = UserContext.Instance.Account.DQDM.ToString();
                        mutiSelectDqdm_2015.LoadData(selectDQDM, false);
                        // The handler is removed before it is added, so each picker instance calls
                        // OnOKSelectMultiDQDMHandler only once per OK.
                        mutiSelectDqdm_2015.OnOKHandler -= OnOKSelectMultiDQDMHandler;
                        mutiSelectDqdm_2015.OnOKHandler += OnOKSelectMultiDQDMHandler;
                        Container.Children.Add(mutiSelectDqdm_2015);
                        // The current codes and names are saved before the picker opens. The OK
                        // handler then clears the code list.
                        _DbfsjdcViewModel_2015.ExistingDQDMS = _DbfsjdcViewModel_2015.DistrictCode;
                        _DbfsjdcViewModel_2015.ExistingDQMCS = _DbfsjdcViewModel_2015.DistrictName;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the picker is reported with the full
                // exception text, and the window stays open.
                MessageBox.Show("获取地区代码时窗体时出错，错误提示为" + ex, "警告", MessageBoxButton.OK);
            }
        }

        void OnOKSelectMultiDQDMHandler(object obj, System.Collections.IList arg2)
        {
            _DbfsjdcViewModel_2015.ExistingDQDMS = string.Empty;
            // An empty or null selection leaves the region box as it was.
            if (arg2 == null || arg2.Count == 0)
            {
                return;
            }

            // Each picked item is copied into the IxvoLia.Model.ModelRegionInfo type with only
            // DQDM and DQMC, because txtRegionDM.SetInfos takes that type.
            List<ModelRegionInfo> lstEntities = new List<ModelRegionInfo>();
            foreach (var item in arg2)
            {
                // Items that are not ModelRegionInfo are added as null.
                lstEntities.Add(item as ModelRegionInfo);
            }
            // Only the region box is updated here. DistrictCode is not assigned in this handler,
            // and the exports read their region code from DistrictCode.
            txtRegionDM.SetInfos(lstEntities.ConvertAll(r => new IxvoLia.Model.ModelRegionInfo { DQDM = r.DQDM, DQMC = r.DQMC }));
        }

        //卸载事件
        void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        #region 浏览存储路径按钮事件
        /// <summary>
        /// 浏览存储路径路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSavePath_Click(object sender, RoutedEventArgs e)
        {
            // The same ini file that Init reads is used here, so that the dialog opens at the last
            // folder that was picked.
            string strPathFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            string strPath = FileHelper.GetTxtFileContent(strPathFile);
            // This assumes GetTxtFileContent returns a non-null string when the file is missing.
            if (strPath.Length > 0)
            {
                dlg.SelectedPath = strPath;
            }
            // The WinForms FolderBrowserDialog is used for folder picking. Choosing Cancel leaves
            // both the text box and the ini file unchanged.
            System.Windows.Forms.DialogResult result = dlg.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                txtSavePath.Text = dlg.SelectedPath;
                // The chosen folder is saved so that the next window opens with it in the path
                // box.
                FileHelper.SetTxtFileContent(strPathFile, dlg.SelectedPath);
            }
        }
        #endregion

        #region 将数据填到基表表格
        /// <summary>
        /// Builds the six fixed JB rows in a new collection each time, so any earlier individual
        /// ticks are lost. The JBDM values "j1" to "j5" and "jb" are exactly the codes that
        /// ExportJB switches on.
        /// </summary>
        private void FillInJBGrid(bool isChecked)
        {
           
            ObservableCollection<JBClass> oc = new ObservableCollection<JBClass>();
            //通过代码实现固定行添加。
            oc.Add(new JBClass()
            {
                IsChecked = isChecked,
                JBBH = "教财基1表",
                JBDM = "j1",
                JBMC = "高等学校教育经费统计报表基表"
            });
            oc.Add(new JBClass()
            {
                IsChecked = isChecked,
                JBBH = "教财基2表",
                JBDM = "j2",
                JBMC = "教育经费统计报表基表（高校以外）"
            });
            oc.Add(new JBClass()
            {
                IsChecked = isChecked,
                JBBH = "教财基3表",
                JBDM = "j3",
                JBMC = "县（市、区、旗）基本情况表"
            });
            oc.Add(new JBClass()
            {
                IsChecked = isChecked,
                JBBH = "教财基4表",
                JBDM = "j4",
                JBMC = "地（市、州、盟）基本情况表"
            });
            oc.Add(new JBClass()
            {
                IsChecked = isChecked,
                JBBH = "教财基5表",
                JBDM = "j5",
                JBMC = "省（自治区、直辖市）基本情况表"
            });
            oc.Add(new JBClass()
            {
                IsChecked = isChecked,
                JBBH = "教财基补1表",
                JBDM = "jb",
                JBMC = "公共财政预算安排的其他属于教育性支出情况表"
            });
            
            // Replacing ItemsSource rebuilds the grid rows. A header CheckBox found earlier by
            // FindChild may belong to the old visual tree.
            dgJB.ItemsSource = oc;
        }

        #endregion

        #region 将数据填到宗表表格
        /// <summary>
        /// 将数据填到宗表表格
        /// </summary>
        private void FillInZBGrid(bool isChecked)
        {
            // Loads the ZB rows from GetTableZBInfo. Any exception, such as a missing column name
            // in the DataRow indexer, is caught and shown in a warning box, and the grid keeps its
            // earlier rows.
            try
            {
                ObservableCollection<ZBClass> oc = new ObservableCollection<ZBClass>();
                IDALZb dalZb = DALResolver.Instance.Resolve<IDALZb>();
                DataTable dt = null;
                dt = GetTableZBInfo();
                // With no rows, ItemsSource is left unchanged, so an old list stays on screen.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Each database row becomes one ZBClass row in query order, with values
                    // converted to text by GetString.
                    for (int i = 0, n = dt.Rows.Count; i < n; i++)
                    {
                        oc.Add(
                            new ZBClass()
                            {
                                IsChecked = isChecked,
                                ZBBH = GetString(dt.Rows[i]["ZBBH"]),
                                TableName = GetString(dt.Rows[i]["TableName"]),
                                biaoti1 = GetString(dt.Rows[i]["biaoti1"])
                            }
                            );
                    }
                    dgZB.ItemsSource = oc;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("加载宗表信息时出错，错误提示为：" + ex, "警告", MessageBoxButton.OK);
            }
        }
        #endregion

        #region 将数据填到过录表表格
        /// <summary>
        /// 将数据填到过录表表格
        /// </summary>
        private void FillInGLBGrid(bool isChecked)
        {
            // Same flow as FillInZBGrid, but the source columns are crossed over.
            // GLBClass.TableName comes from the "TableNameG" column, and TableNameEx comes from
            // the "TableName" column.
            try
            {
                ObservableCollection<GLBClass> oc = new ObservableCollection<GLBClass>();
                DataTable dt = null;
                dt = GetTableGLBInfo();
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0, n = dt.Rows.Count; i < n; i++)
                    {
                        oc.Add(
                            new GLBClass()
                            {
                                IsChecked = isChecked,
                                ZBBH = GetString(dt.Rows[i]["ZBBH"]),
                                TableName = GetString(dt.Rows[i]["TableNameG"]),
                                TableNameEx = GetString(dt.Rows[i]["TableName"]),
                                biaoti1 = GetString(dt.Rows[i]["biaoti1"]),
                                biaoti2 = GetString(dt.Rows[i]["biaoti2"]),
                                lsjbdm = GetString(dt.Rows[i]["LSJBDM"])
                            }
                            );
                    }
                    // With no rows returned, this assignment is skipped and the previous GLB list
                    // stays on screen.
                    dgGLB.ItemsSource = oc;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("加载宗表信息时出错，错误提示为：" + ex, "警告", MessageBoxButton.OK);
            }
        }
        #endregion

        #region 将数据填到分析表表格
        /// <summary>
        /// 将数据填到分析表表格
        /// </summary>
        private void FillInFXBGrid(bool isChecked)
        {
            try
            {

                // Same flow as FillInZBGrid, using the FXB query and also reading the biaoti2 and
                // TableNameEx columns.
                ObservableCollection<FXBClass> oc = new ObservableCollection<FXBClass>();

                DataTable dt = null;
                dt = GetTableFXBInfo();
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0, n = dt.Rows.Count; i < n; i++)
                    {
                        oc.Add(
                            new FXBClass()
                            {
                                IsChecked = isChecked,
                                FXBBH = GetString(dt.Rows[i]["FXBBH"]),
                                TableName = GetString(dt.Rows[i]["TableName"]),
                                biaoti1 = GetString(dt.Rows[i]["biaoti1"]),
                                biaoti2 = GetString(dt.Rows[i]["biaoti2"]),
                                TableNameEx = GetString(dt.Rows[i]["TableNameEx"])
                            }
                            );
                    }
                    dgFXB.ItemsSource = oc;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("加载分析表信息时出错，错误提示为：" + ex, "警告", MessageBoxButton.OK);
            }
        }
        #endregion

        #region 将数据填到代码表表格
        /// <summary>
        /// 将数据填到代码表表格
        /// </summary>
        private void FillInDMBGrid(bool isChecked)
        {

            // Builds the five fixed DMB rows. Each BH here must have a matching Code in the
            // dmQueress list in ExportDMBDBF, because that lookup uses First().
            ObservableCollection<DMBClass> oc = new ObservableCollection<DMBClass>();
            //通过代码实现固定行添加。
            oc.Add(new DMBClass()
            {
                IsChecked = isChecked,
                BH = "XXDM",
                MC = "学校代码表"
            });
            oc.Add(new DMBClass()
            {
                IsChecked = isChecked,
                BH = "DQDM",
                MC = "地区代码表"
            });
            oc.Add(new DMBClass()
            {
                IsChecked = isChecked,
                BH = "LSGXDM",
                MC = "隶属关系代码表"
            });
            oc.Add(new DMBClass()
            {
                IsChecked = isChecked,
                BH = "XXLBDM",
                MC = "学校类别代码表"
            });
            oc.Add(new DMBClass()
            {
                IsChecked = isChecked,
                BH = "DMPPGXB",
                MC = "代码匹配关系表"
            });

            // As with the JB grid, a new collection is assigned, so every row takes the single
            // isChecked value passed in.
            dgDMB.ItemsSource = oc;
        }

        #endregion

        #region 获取数据库查询数据
        /// <summary>
        /// 将DataTable中任意字段类型转为string
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private string GetString(object obj)
        {
            // A database null arrives as DBNull.Value, which is not null. Its ToString gives "",
            // so both cases end up as an empty string.
            if (obj != null)
            {
                return obj.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 转义SQL字符串常量中的特殊字符
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Null and empty strings are returned unchanged. Otherwise each backslash is doubled
            // and then each single quote is doubled. For example, the input a'b\c becomes a''b\\c.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Runs any SQL text through IDALJTable.SelectTableInfo. ExportJBDBF uses it for the
        /// mapping queries and ExportDMBDBF for the code-table queries.
        /// </summary>
        private DataTable GetDataTableJB(string strSql)
        {
            IDALJTable dal = DALResolver.Instance.Resolve<IDALJTable>();
            return dal.SelectTableInfo(strSql);
        }

        /// <summary>
        /// Each of these three getters resolves its DAL from DALResolver on every call and returns
        /// the listing table that fills a grid.
        /// </summary>
        private DataTable GetTableFXBInfo()
        {
            IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
            return dal.GetTableFXBInfo();
        }

        private DataTable GetTableZBInfo()
        {
            IDALZb dal = DALResolver.Instance.Resolve<IDALZb>();
            return dal.GetTableZBInfo();
        }

        private DataTable GetTableGLBInfo()
        {
            IDALGlbInfo dal = DALResolver.Instance.Resolve<IDALGlbInfo>();
            return dal.GetTableGLBInfo();
        }
        #endregion

        #region 导出数据
        /// <summary>
        /// Writes one .dbf file in three passes over dt. The first pass measures column widths, the
        /// second writes the 32-byte header with one 32-byte descriptor per column, and the third
        /// writes fixed-width records. columnNames must list dt's columns in the same order,
        /// because types and names are looked up by position. Any dictionary passed as nametype is
        /// replaced by ConvertColumnType's result.
        /// </summary>
        private bool WriteDBFfile(string filepath, DataTable dt, List<string> columnNames, string tableName, Dictionary<string, char> nametype = null)
        {
            //获取字段的类型
            nametype = ConvertColumnType(dt, tableName);
            FileStream fs = null;
            BinaryWriter bw = null;
            try
            {
                int rowcount = dt.Rows.Count;
                int columncount = dt.Columns.Count;
                // FileMode.Create replaces any existing file of the same name, so a re-export
                // overwrites earlier output without asking.
                fs = new FileStream(filepath, FileMode.Create, FileAccess.Write);
                bw = new BinaryWriter(fs);

                //定义各字段长度
                int[] columnwidth = new int[columncount];
                int strlen = 0;
                //获取字段类型
                for (int i = 0; i < columncount; i++)
                {
                    // Each column's longest cell text is found first. The character count measured
                    // here is later doubled to give a byte width.
                    strlen = 0;
                    for (int die = 0; die < rowcount; die++)
                    {
                        // ToString on DBNull gives an empty string, so null cells do not widen the
                        // column.
                        if (dt.Rows[die][i].ToString() != null && !dt.Rows[die][i].ToString().Equals("") && dt.Rows[die][i].ToString().Length > strlen)
                        {
                            strlen = dt.Rows[die][i].ToString().Length;
                        }
                    }
                    char type = 'C';
                    // Type lookup is by the lower-cased column name, matching how
                    // ConvertColumnType keys the dictionary. Unknown names default to 'C'.
                    if (nametype.ContainsKey(columnNames[i].ToLower()))
                    {
                        //根据字段名，查询类型，如果是数值型，则设为固定长度
                        type = nametype[columnNames[i].ToLower()];
                    }
                    //表名以F开头的情况
                    if (tableName.StartsWith("F") && type == 'N')
                    {
                        // In tables whose name starts with "F", numeric columns get a width of 8*2
                        // = 16 bytes. This ignores the measured text length.
                        strlen = 8;
                    }
                    else if (type == 'N')
                    {
                        // Other numeric columns use 1, so after the floor they are always 13 bytes
                        // wide, whatever their data length.
                        strlen = 1;
                    }
                    // Column width is twice the longest text in the column, with a floor of 13
                    // bytes. Example: a longest value of 5 characters gives 10, which is raised to
                    // 13; a longest value of 9 characters gives 18.
                    columnwidth[i] = strlen * 2 < 13 ? 13 : Math.Min(strlen * 2, 255);
                    // Date columns hold the yyyyMMdd text written in the record loop, so they are
                    // fixed at 8 bytes whatever the width calculation gave.
                    if (type == 'D')
                    {
                        columnwidth[i] = 8;
                    }
                }
                //2.开始写入--->
                byte num = 3;
                // The first header byte, 3, is the file-type marker. It is followed by the update
                // date, the record count, the header size and the record size, in that order.
                bw.Write(num);//1 写 dbf 标示
                byte[] date = new byte[3];//2 写 日期
                // The DBF date stores the year as an offset from 1900 in one byte, followed by the
                // month and day.
                int nDete = System.DateTime.Now.Year - 1900;
                date[0] = Convert.ToByte(nDete);
                date[1] = Convert.ToByte(System.DateTime.Now.Month);
                date[2] = Convert.ToByte(System.DateTime.Now.Day);
                bw.Write(date);
                // The row count is written as a 4-byte int. BinaryWriter writes it little-endian,
                // as the DBF header expects.
                bw.Write(rowcount);//3 写 数据总数
                // The header is 32 bytes of fixed header plus 32 bytes per field descriptor plus
                // the 1-byte terminator (13) written after the descriptors. Example: 10 columns
                // give 33 + 320 = 353.
                int headlength = 33 + columncount * 32;
                bw.Write((short)headlength);//4 写 表头大小
                //计算一行数据的长度，
                headlength = 1;
                // The record length starts at 1 for the leading flag byte of each record, and each
                // column width is added to it. For example, widths 13, 13 and 8 give 1 + 34 = 35.
                for (int i = 0; i < columncount; i++)
                {
                    headlength += columnwidth[i];
                }
                // The header and record lengths are written as 16-bit values. Widths whose sum
                // exceeds short.MaxValue would wrap here.
                bw.Write((short)headlength);//5 写 一行数据的长度
                // Twenty zero bytes complete the fixed header: 1 + 3 + 4 + 2 + 2 + 20 = 32 bytes.
                date = new byte[20];//6 写 20个保留字节
                bw.Write(date);
                //7 写 字段信息：名称、类型、保留字节、字段长度、小数位数及其余保留字节
                string columnName;
                // One 32-byte descriptor is written per column, in column order, and this order
                // must match the order of values in the records.
                for (int i = 0; i < columncount; i++)
                {
                    columnName = columnNames[i];
                    // The name slot is 11 bytes of gb2312 without space padding. Shorter names end
                    // in zero bytes, and longer ones are cut off. The renames in
                    // ConvertStringToBytes apply here, so a column named originaldqdm appears as
                    // org_dqdm.
                    date = ConvertStringToBytes(columnName, 11);//field name --10 + 1  = 11 最后一个字符为 \0
                    bw.Write(date);
                    char type = 'C';
                    //根据字段名，查询类型
                    if (nametype.ContainsKey(columnName.ToLower()))
                    {
                        type = nametype[columnName.ToLower()];
                    }
                    // The type letter ('C', 'N' or 'D') is stored as its single ASCII byte.
                    num = (byte)type;//type ==> Character
                    bw.Write(num);
                    // Four zero bytes fill the field's data address slot.
                    date = new byte[4];
                    bw.Write(date);
                    strlen = columnwidth[i];
                    // The field length is stored in a single byte; column widths are capped at 255
                    // above so the header matches the data.
                    num = (byte)(strlen);//length
                    bw.Write(num);
                    // Of these 15 bytes, the first is the decimal count and the rest stay zero.
                    // That makes each descriptor 11 + 1 + 4 + 1 + 15 = 32 bytes.
                    date = new byte[15];
                    //F开头表中以z开头的数值字段，小数位数设为2
                    if (tableName.StartsWith("F") && type == 'N' && columnName.StartsWith("z"))
                    {
                        date[0] = 2;
                    }
                    bw.Write(date);
                }
                //写数据
                num = 13;
                // The terminator byte 13 closes the descriptor list. It is the extra byte counted
                // in the header size of 33 + 32 per column.
                bw.Write(num);
                object tempObj;
                double resultDouble;
                for (int rid = 0; rid < rowcount; rid++)
                {
                    //start
                    num = 32;
                    // Each record begins with a space byte, the not-deleted marker. This is the
                    // extra 1 counted in the record length.
                    bw.Write(num);
                    for (int cid = 0; cid < columncount; cid++)
                    {
                        tempObj = dt.Rows[rid][cid];
                        if (tempObj != null)
                        {
                            // A DateTime is turned into invariant yyyyMMdd text before the numeric
                            // check, so date cells never depend on the current culture.
                            if (tempObj is DateTime)
                            {
                                tempObj = ((DateTime)tempObj).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                            }
                            // Numbers are written as their ToString text, left-justified and
                            // padded with trailing spaces like any other field. The parse is done
                            // only to spot the -999999 marker.
                            if (double.TryParse(tempObj.ToString(), out resultDouble))
                            {
                                // The value -999999 is written as blank text, so it appears empty
                                // in the DBF. This check uses the parsed double, so "-999999.0"
                                // matches too.
                                if (Equals(resultDouble, -999999d))
                                {
                                    tempObj = "";
                                }
                            }
                            // Cell text is truncated or space-padded to exactly the column width,
                            // so every record has the length declared in the header.
                            date = ConvertStringToBytes(tempObj.ToString(), columnwidth[cid], true);
                            bw.Write(date);
                        }
                        else
                        {
                            date = ConvertStringToBytes("", columnwidth[cid], true);
                            bw.Write(date);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops writing this file and is shown in a message box. It is not
                // rethrown, and the streams are still closed in finally.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (bw != null)
                {
                    bw.Close();
                    bw.Dispose();
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                // The type dictionary is built again on every call, so clearing it here has no
                // effect on later files.
                nametype.Clear();
            }
            // Success is judged only by the file existing. The file is created before writing, so
            // a write that fails partway still counts as success.
            return File.Exists(filepath);
        }

        /// <summary>
        /// 转字段 类型
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private Dictionary<string, char> ConvertColumnType(string tableName)
        {
            // Returns null for every table name. WriteDBFfile calls the DataTable overload below
            // instead.
            return null;
        }

        /// <summary>
        /// 超过最大长度截取，不够最大长度，补空格
        /// </summary>
        /// <param name="tempStr"></param>
        /// <param name="limitLength"></param>
        /// <returns></returns>
        private byte[] ConvertStringToBytes(string tempStr, int limitLength, bool needAppendWhiteSpace = false)
        {
            // Returns a byte array of exactly limitLength in gb2312. For example, "abc" with a
            // limit of 5 gives 61 62 63 20 20 when padding is requested, or 61 62 63 00 00 when it
            // is not. Three fixed words are renamed first, and the rename applies to any string
            // passed in, so a cell whose whole text is one of these words is renamed too.
            try
            {
                switch (tempStr)
                {
                    //为了避免字段名和表头字段问题
                    case "originaldqdm":
                        tempStr = "org_dqdm";
                        break;
                    case "sourcelsgxdm":
                        tempStr = "src_lsgxdm";
                        break;
                    case "sourcelsgxmc":
                        tempStr = "src_lsgxmc";
                        break;
                }
                // Length limits are counted in gb2312 bytes, not characters. A Chinese character
                // takes 2 bytes, and truncation can split one in half.
                byte[] result = System.Text.Encoding.GetEncoding("gb2312").GetBytes(tempStr);
                byte[] tempR = null;
                // When the length already matches, the encoded array is returned as it is, without
                // copying.
                if (result.Length == limitLength)
                {
                    tempR = result;
                }
                else if (result.Length > limitLength)
                {
                    tempR = new byte[limitLength];
                    for (int arryIn = 0; arryIn < limitLength; arryIn++)
                    {
                        tempR[arryIn] = result[arryIn];
                    }

                }
                else if (result.Length < limitLength)
                {
                    //补空格
                    tempR = new byte[limitLength];
                    for (int arryIn = 0; arryIn < result.Length; arryIn++)
                    {
                        tempR[arryIn] = result[arryIn];
                    }
                    // Without padding, the tail stays as zero bytes. This is how field names get
                    // their NUL termination in the 11-byte name slot.
                    if (needAppendWhiteSpace)
                    {
                        for (int i = result.Length; i < limitLength; i++)
                        {
                            // 32 is the space byte used for padding.
                            tempR[i] = byte.Parse("32");//补空格
                        }
                    }

                }
                return tempR;
            }
            catch (Exception ex)
            {
                // The error box is shown from whichever thread called this method, which during an
                // export is the worker thread.
                MessageBox.Show(ex.Message);
                // On failure this returns null, and BinaryWriter.Write(byte[]) then throws inside
                // WriteDBFfile.
                return null;
            }

        }

        /// <summary>
        /// 根据 数据表 转字段 类型
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private Dictionary<string, char> ConvertColumnType(DataTable dt, string tableName)
        {
            //获取字段的类型
            Dictionary<string, char> result = new Dictionary<string, char>();
            string columnName;
            string columnTypeString;
            char columnType;
            foreach (DataColumn column in dt.Columns)
            {
                columnName = column.ColumnName;
                columnTypeString = column.DataType.ToString();
                columnType = 'C';
                switch (columnTypeString)
                {
                    case "System.Int32":
                    case "System.Int64":
                    case "System.Double":
                    case "System.Decimal":
                    case "System.UInt16":
                    case "System.UInt32":
                    case "System.UInt64":
                    case "System.Byte":
                    case "System.SByte":
                        columnType = 'N';
                        break;
                    case "System.DateTime":
                        columnType = 'D';
                        break;
                    // Int16 columns are exported as character fields, not numeric ones.
                    case "System.Int16":
                    case "System.String":
                        columnType = 'C';
                        break;
                    default:
                        columnType = 'C';
                        break;
                }
                // Column names that differ only in case keep the type of the first one found.
                if (!result.ContainsKey(columnName.ToLower()))
                {
                    result.Add(columnName.ToLower(), columnType);
                }
            }
            return result;
        }


        /// <summary>
        /// 执行任务 页面UI线程
        /// </summary>
        /// <param name="act"></param>
        private void InvokeTask(Action act)
        {
            // Dispatcher.Invoke blocks the worker until the UI thread has run act. Overlay updates
            // and dialogs therefore happen in step with the loop, and a UI exception surfaces in
            // the worker.
            Dispatcher.Invoke(act);
        }

        private void ShowMsgDlg(string msg)
        {
            // Shows a plain information box with the title "提示". The export tasks call it only
            // from inside InvokeTask, so it runs on the UI thread.
            MessageBox.Show(msg, "提示");
        }


        #region 辅助方法
        /// <summary>
        /// 获取数据表名
        /// </summary>
        /// <returns></returns>
        private DataTable GetTableName()
        {
            string strSQL = "SELECT ";
            IDALJTable dal = DALResolver.Instance.Resolve<IDALJTable>();
            return dal.SelectTableInfo(strSQL);
        }

        /// <summary>
        /// 获取字段名
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<string> GetDataTableColumnNames(DataTable dt)
        {
            //获取字段名
            List<string> columnNames = new List<string>();
            // Returns the column names in column order. A null table or one with no columns gives
            // an empty list rather than null.
            if (dt != null && dt.Columns.Count > 0)
            {
                for (int i = 0, n = dt.Columns.Count; i < n; i++)
                {
                    columnNames.Add(dt.Columns[i].ColumnName);
                }
            }
            return columnNames;
        }
#endregion

        #region 导出基表
        /// <summary>
        /// 导出基表
        /// </summary>
        private Task ExportJB()
        {
            //1、选中的基表代码（j1/j2/j3/j4/j5/jb）
            List<string> lstDBFTableJB = (from JBClass t in dgJB.Items where t.IsChecked == true select t.JBDM).ToList();
            //2、根据基表代码得到对应的基附表编码
            List<string> lstLSTables = new List<string>();
            // Expands each ticked JB code into its table codes. For example, ticking j2 and j3
            // gives seven codes: j2_1, j2_2, j2_2f, j2_3, j2_3f, j2_4 and j3. A code not listed in
            // the switch adds nothing.
            for (int i = 0; i < lstDBFTableJB.Count; i++)
            {
                string daima = lstDBFTableJB[i];
                switch (daima)
                {
                    //基表编码为“j1”时，对应的基附表编码为：j1_1,j1_2,j1_2f1,j1_2f2,j1_3,j1_3f1,j1_3f2,j1_4;
                    case "j1":
                        lstLSTables.Add("j1_1");
                        lstLSTables.Add("j1_2");
                        lstLSTables.Add("j1_2f1");
                        lstLSTables.Add("j1_2f2");
                        lstLSTables.Add("j1_3");
                        lstLSTables.Add("j1_3f1");
                        lstLSTables.Add("j1_3f2");
                        lstLSTables.Add("j1_4");
                        break;
                    //基表编码为“j2”时，对应的基附表编码为：j2_1,j2_2,j2_2f,j2_3,j2_3f,j2_4;
                    case "j2":
                        lstLSTables.Add("j2_1");
                        lstLSTables.Add("j2_2");
                        lstLSTables.Add("j2_2f");
                        lstLSTables.Add("j2_3");
                        lstLSTables.Add("j2_3f");
                        lstLSTables.Add("j2_4");
                        break;
                    //基表编码为“j3”时，对应的表编码为：j3;
                    case "j3":
                        lstLSTables.Add("j3");
                        break;
                    //基表编码为“j4”时，对应的表编码为：j4;
                    case "j4":
                        lstLSTables.Add("j4");
                        break;
                    //基表编码为“j5”时，对应的表编码为：j5;
                    case "j5":
                        lstLSTables.Add("j5");
                        break;
                    //基表编码为“jb”时，对应的表编码为：jb;
                    case "jb":
                        lstLSTables.Add("jb");
                        break;
                }
            }

            List<string> lstDBFTableNameFull = null;
            // Returns the SQL list and, through the out parameter, a file-name list in step with
            // it by index. One table code can produce several pairs.
            List<string> lstSqls = GetJBSelectString_2015(lstLSTables, out lstDBFTableNameFull);

            // With no SQL, no task is started and the caller gets null. The export button is still
            // re-enabled by its finally block.
            if ((lstSqls == null || lstSqls.Count <= 0))
            {
                return null;
            }
            // JBlstJBPrefix receives the file-name list, while the export call below passes the
            // ticked codes (lstDBFTableJB) as its prefix argument.
            JBlstSqls = lstSqls;
            JBlstDBFTableNames = lstDBFTableNameFull;
            JBlstJBPrefix = lstDBFTableNameFull;
            return ExportJBDBF(lstSqls, lstDBFTableNameFull, lstDBFTableJB);
        }

        /// <summary>
        /// 解析xml代码-得到查询sql语句
        /// </summary>
        /// <returns></returns>
        private List<string> GetJBSelectString_2015(List<string> tablename, out List<string> lstDBFTableNames)
        {
            // Builds the SQL list and the file-name list in lockstep, adding one entry to each for
            // every key/value pair produced by the mapping. Key1 is the file name and Key2 the
            // query.
            List<string> lstSqls = new List<string>();
            List<string> lstTableNames = new List<string>();
            lstSqls.Clear();
            for (int i = 0; i < tablename.Count; i++)
            {
                // Mappings are looked up by the current year and the sub-table code. A single
                // missing mapping aborts the whole batch with null.
                ModelJTableMapping mapping = IxvoLia.JTableLibUnity.ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, tablename[i].ToString());
                if (mapping == null)
                {
                    lstDBFTableNames = lstTableNames;
                    return null;
                }
                // CreateDBFSelectSql turns one mapping into one or more name and query pairs, so
                // the output lists can be longer than the tablename list.
                List<GenericKV<string, string>> lstKVSql = IxvoLia.JTableLibUnity.ReporterConfigratrue.CreateDBFSelectSql(mapping);
                foreach (GenericKV<string, string> item in lstKVSql)
                {
                    lstTableNames.Add(item.Key1);
                    lstSqls.Add(item.Key2);
                }
            }
            lstDBFTableNames = lstTableNames;

            return lstSqls;
        }

        /// <summary>
        /// The total counts only file names whose first two characters are among the codes passed
        /// in lstJBPrefix. A name such as jb_x counts when "jb" is ticked, and any name whose
        /// prefix is not among them is still exported but is left out of the total.
        /// </summary>
        private Task ExportJBDBF(List<string> lstSqls, List<string> lstDBFTableNames, List<string> lstJBPrefix, Action ctsExportCompleted = null)
        {
            string strFolderPath = txtSavePath.Text.Trim();
            if (!Directory.Exists(strFolderPath))
            {
                Directory.CreateDirectory(strFolderPath);
            }
            //界面数据
            var selectedJB = lstJBPrefix.ToArray();
            // The total counts names whose first two characters match a selected base-table code.
            // For example, "j1_2f1" counts when "j1" is selected.
            int total = (from t in lstDBFTableNames where selectedJB.Contains(t.Substring(0, 2)) select t).Count();
            // StartNew runs the loop on a thread-pool thread. If the token is already cancelled
            // when the task is scheduled, the body never runs and no summary is shown.
            return Task.Factory.StartNew(() =>
                {
                    // The button is disabled and the overlay shown from inside the task, so they
                    // change only once the task has actually started.
                    InvokeTask(() =>
                    {
                        btnDaoChu.IsEnabled = false;
                        ctsLoading.Visibility = Visibility.Visible;
                    });
                    int cntFaild = 0, cntSuccess = 0;
                    // lstSqls and lstDBFTableNames are read by the same index, so the two lists
                    // must have the same length and order.
                    for (int i = 0; i < lstDBFTableNames.Count; i++)
                    {
                        // Cancellation is checked only between tables, so the current table always
                        // finishes writing before the loop stops.
                        if (cts.IsCancellationRequested)
                        {
                            break;
                        }
                        //得到指定表的可以导出的字段
                        DataTable dt = GetDataTableJB(lstSqls[i]);

                        //表名后缀转换
                        ChangeTableNameInfo(lstDBFTableNames);
                        // The list was just renamed in place by ChangeTableNameInfo. Only the
                        // first call changes anything, because the new _1 to _6 endings are not
                        // matched again. For example, an entry abc_b is written as abc_2.dbf.
                        dt.TableName = lstDBFTableNames[i];
                        InvokeTask(() =>
                        {
                            ctsLoading.TipContent = string.Format("开始导出文件：{0}", Path.Combine(strFolderPath, (dt.TableName + ".dbf")));
                        });
                        // The file goes directly into the chosen folder as TableName.dbf, so two
                        // tables with the same final name would overwrite each other.
                        bool exportSuccess = WriteDBFfile(Path.Combine(strFolderPath, (dt.TableName + ".dbf")), dt, GetDataTableColumnNames(dt), dt.TableName);
                        if (!exportSuccess)
                        {
                            // Failures are counted and logged, and the loop goes on to the next
                            // table rather than stopping.
                            log.Error(string.Format("->导出表{0}失败！", (dt.TableName)));
                            cntFaild++;
                        }
                        else
                        {
                            cntSuccess++;
                        }
                        // The table is cleared and disposed before the UI message below runs. That
                        // message only reads TableName, which is still available.
                        dt.Clear();
                        dt.Dispose();
                        InvokeTask(() =>
                        {
                            ctsLoading.TipContent = string.Format("导出文件{0}：{1}", (exportSuccess ? "成功" : "失败"), Path.Combine(strFolderPath, (dt.TableName + ".dbf")));
                        });
                        // A forced collection runs after each table to release large DataTables
                        // between files.
                        GC.Collect();
                        GC.Collect(1);
                    }
                    // When a completion action is passed, it replaces the normal finish entirely,
                    // and the button, the overlay and the summary are left to that action.
                    InvokeTask(() =>
                    {
                        if (ctsExportCompleted != null)
                        {
                            ctsExportCompleted();
                        }
                        else
                        {
                            btnDaoChu.IsEnabled = true;
                            ctsLoading.Visibility = Visibility.Collapsed;
                            // When the loop ended early through cancellation, the shortfall is
                            // reported as tables that were not run.
                            if (total > cntSuccess + cntFaild)
                            {
                                // For example, a total of 10 with 4 successes and 1 failure
                                // reports 5 tables as cancelled and not run.
                                ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
                                btnDaoChu.IsEnabled = true;
                            }
                            else
                            {
                                ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
                                btnDaoChu.IsEnabled = true;
                            }
                        }
                    });
                }, cts.Token);
        }

        /// <summary>
        /// 改变表名称
        /// </summary>
        /// <param name="lstDBFTableNames"></param>
        /// <returns></returns>
        private void ChangeTableNameInfo(List<string> lstDBFTableNames)
        {
            // Rewrites the list in place. A name ending in _a to _f gets the digits _1 to _6
            // instead, so abc_c becomes abc_3, and other endings stay unchanged. Every name must
            // be at least two characters long, or Substring throws.
            for (int i = 0; i < lstDBFTableNames.Count; i++)
            {
                //判断lstDBFTableNames[i]中最后两个字符
                string biaozhu;
                string daima = lstDBFTableNames[i];
                biaozhu = daima.Substring(daima.Length - 2, 2);
                switch (biaozhu)
                {
                    case "_a":
                    
                        lstDBFTableNames[i] = lstDBFTableNames[i].Substring(0, lstDBFTableNames[i].Length - 2) + "_1";
                        break;
                    case "_b":
                        lstDBFTableNames[i] = lstDBFTableNames[i].Substring(0, lstDBFTableNames[i].Length - 2) + "_2";
                        break;
                    case "_c":
                        lstDBFTableNames[i] = lstDBFTableNames[i].Substring(0, lstDBFTableNames[i].Length - 2) + "_3";
                        break;
                    case "_d":
                        lstDBFTableNames[i] = lstDBFTableNames[i].Substring(0, lstDBFTableNames[i].Length - 2) + "_4";
                        break;
                    case "_e":
                        lstDBFTableNames[i] = lstDBFTableNames[i].Substring(0, lstDBFTableNames[i].Length - 2) + "_5";
                        break;
                    case "_f":
                        lstDBFTableNames[i] = lstDBFTableNames[i].Substring(0, lstDBFTableNames[i].Length - 2) + "_6";
                        break;
                }
            }
        }

        #endregion

        #region 导出宗表
        /// <summary>
        /// 导出宗表
        /// </summary>
        private Task ExportZB()
        {
            // The file-name list is the same list object as ZBTableName, so the total is simply
            // the number of ticked rows, duplicates included.
            List<string> ZBTableName = (from ZBClass t in dgZB.Items where t.IsChecked == true select t.TableName).ToList();
            List<string> lstDBFTableNames = null;
            lstDBFTableNames = ZBTableName;
            string[] selectedZB = ZBTableName.ToArray();
            int total = (from t in lstDBFTableNames where selectedZB.Contains(t) select t).Count();
            // The region code is read once, when the export starts, so changing the region during
            // an export does not affect that run.
            string strDQDM = _DbfsjdcViewModel_2015.DistrictCode;
            _ZBTableName = ZBTableName;
            ZBlstDBFTableNames = lstDBFTableNames;
            ZBTotal = total;
            return ExportZBDBF(ZBTableName, strDQDM, lstDBFTableNames, total);
        }

        /// <summary>
        /// Same flow as ExportJBDBF, except that each table is built by ZongBiaoTableGenerateHelper
        /// for the given region, and the total comes from the caller.
        /// </summary>
        private Task ExportZBDBF(List<string> ZBTableName, string DQDM, List<string> lstDBFTableNames, int total, Action ctsExportCompleted = null)
        {
            string strFolderPath = txtSavePath.Text.Trim();
            if (!Directory.Exists(strFolderPath))
            {
                Directory.CreateDirectory(strFolderPath);
            }

            return Task.Factory.StartNew(() =>
                {
                    InvokeTask(() =>
                    {
                        btnDaoChu.IsEnabled = false;
                        ctsLoading.Visibility = Visibility.Visible;
                    });
                    int cntFaild = 0, cntSuccess = 0;
                    // ZBTableName and lstDBFTableNames are read by the same index. ExportZB passes
                    // the same list for both.
                    for (int i = 0; i < lstDBFTableNames.Count; i++)
                    {
                        if (cts.IsCancellationRequested)
                        {
                            break;
                        }
                        //得到指定表的可以导出的字段
                        var result = ZongBiaoTableGenerateHelper.GenerateZongBiaoDataTable(DQDM, ZBTableName[i]);

                        // A result that is not a DataTable becomes null with the as cast, and the
                        // next line then throws. That faults the task, and the error appears
                        // through ObserveExportTask.
                        DataTable dt = result as DataTable;

                        dt.TableName = lstDBFTableNames[i];
                        InvokeTask(() =>
                        {
                            ctsLoading.TipContent = string.Format("开始导出文件：{0}", Path.Combine(strFolderPath, (dt.TableName + ".dbf")));
                        });
                        bool exportSuccess = WriteDBFfile(Path.Combine(strFolderPath, (dt.TableName + ".dbf")), dt, GetDataTableColumnNames(dt), dt.TableName);
                        if (!exportSuccess)
                        {
                            log.Error(string.Format("->导出表{0}失败！", (dt.TableName)));
                            cntFaild++;
                        }
                        else
                        {
                            cntSuccess++;
                        }
                        dt.Clear();
                        dt.Dispose();
                        InvokeTask(() =>
                        {
                            ctsLoading.TipContent = string.Format("导出文件{0}：{1}", (exportSuccess ? "成功" : "失败"), Path.Combine(strFolderPath, (dt.TableName + ".dbf")));
                        });
                        GC.Collect();
                        GC.Collect(1);
                    }

                    // The summary dialog and the re-enabled button appear only after every table
                    // has run or the loop has stopped because of cancellation.
                    InvokeTask(() =>
                    {
                        if (ctsExportCompleted != null)
                        {
                            ctsExportCompleted();
                        }
                        else
                        {
                            btnDaoChu.IsEnabled = true;
                            ctsLoading.Visibility = Visibility.Collapsed;
                            if (total > cntSuccess + cntFaild)
                            {
                                ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
                            }
                            else
                            {
                                ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
                            }
                        }
                    });
                }, cts.Token);
        }


        #endregion

        #region 导出分析表
        /// <summary>
        /// 导出分析表
        /// </summary>
        private Task ExportFXB()
        {
            // Both lists are taken from the same ticked rows in the same order, so index i in each
            // refers to the same grid row.
            List<string> FXBTableName = (from FXBClass t in dgFXB.Items where t.IsChecked == true select t.TableName).ToList();

            List<string> TableNameEx = (from FXBClass t in dgFXB.Items where t.IsChecked == true select t.TableNameEx).ToList();

            // The list used for names and the one used for the total are the same list, so the
            // total is the number of selected tables.
            List<string> lstDBFTableNames = FXBTableName;
            string[] selectedFXB = FXBTableName.ToArray();
            int total = (from t in lstDBFTableNames where selectedFXB.Contains(t) select t).Count();
            string strDQDM = _DbfsjdcViewModel_2015.DistrictCode;
            _FXBTableName = FXBTableName;
            FXBlstDBFTableNames = lstDBFTableNames;
            FXBTotal = total;
            return ExportFXBDBF(FXBTableName, strDQDM, lstDBFTableNames, total, TableNameEx);
        }


        /// <summary>
        /// Same flow as ExportZBDBF, with FenXiBiaoTableGenerateHelper building each table from the
        /// region code, the table name and the export name.
        /// </summary>
        private Task ExportFXBDBF(List<string> FXBTableName, string DQDM, List<string> lstDBFTableNames, int total, List<string> TableNameEx, Action ctsExportCompleted = null)
        {
            string strFolderPath = txtSavePath.Text.Trim();
            if (!Directory.Exists(strFolderPath))
            {
                Directory.CreateDirectory(strFolderPath);
            }

            return Task.Factory.StartNew(() =>
            {
                InvokeTask(() =>
                {
                    btnDaoChu.IsEnabled = false;
                    ctsLoading.Visibility = Visibility.Visible;
                });
                int cntFaild = 0, cntSuccess = 0;
                for (int i = 0; i < lstDBFTableNames.Count; i++)
                {
                    if (cts.IsCancellationRequested)
                    {
                        break;
                    }
                    //得到指定表的可以导出的字段
                    var result = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoDataTable(DQDM, FXBTableName[i], TableNameEx[i]);

                    // As in the ZB export, a result that is not a DataTable becomes null and
                    // faults the task on the next line.
                    DataTable dt = result as DataTable;

                    // Analysis tables are written under their export name (TableNameEx), not their
                    // table name.
                    dt.TableName = TableNameEx[i];
                    InvokeTask(() =>
                        {
                            ctsLoading.TipContent = string.Format("开始导出文件：{0}", Path.Combine(strFolderPath, (dt.TableName + ".dbf")));
                        });
                    bool exportSuccess = WriteDBFfile(Path.Combine(strFolderPath, (dt.TableName + ".dbf")), dt, GetDataTableColumnNames(dt), dt.TableName);
                    if (!exportSuccess)
                    {
                        log.Error(string.Format("->导出表{0}失败！", (dt.TableName)));
                        cntFaild++;
                    }
                    else
                    {
                        cntSuccess++;
                    }
                    dt.Clear();
                    dt.Dispose();
                    InvokeTask(() =>
                    {
                        ctsLoading.TipContent = string.Format("导出文件{0}：{1}", (exportSuccess ? "成功" : "失败"), Path.Combine(strFolderPath, (dt.TableName + ".dbf")));
                    });
                    GC.Collect();
                    GC.Collect(1);
                }

                InvokeTask(() =>
                {
                    if (ctsExportCompleted != null)
                    {
                        ctsExportCompleted();
                    }
                    else
                    {
                        btnDaoChu.IsEnabled = true;
                        ctsLoading.Visibility = Visibility.Collapsed;
                        if (total > cntSuccess + cntFaild)
                        {
                            ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
                        }
                        else
                        {
                            ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
                        }
                    }
                });
            }, cts.Token);
        }
        #endregion

        #region 导出过录表

        /// <summary>
        /// 导出过录表
        /// </summary> 
        private Task ExportGLB()
        {
            // Three lists are built in step from the ticked GLB rows: display names for the files,
            // names for the query, and level codes.
            List<string> GLBTableName = (from GLBClass t in dgGLB.Items where t.IsChecked == true select t.TableName).ToList();

            List<string> GLBTableNameEx = (from GLBClass t in dgGLB.Items where t.IsChecked == true select t.TableNameEx).ToList();

            List<string> GLBLevel = (from GLBClass t in dgGLB.Items where t.IsChecked == true select t.lsjbdm).ToList();

            List<string> lstDBFTableNames = GLBTableName;
            string[] selectedGLB = GLBTableName.ToArray();
            int total = (from t in lstDBFTableNames where selectedGLB.Contains(t) select t).Count();
            string strDQDM = _DbfsjdcViewModel_2015.DistrictCode;
            _GLBTableName = GLBTableName;
            GLBlstDBFTableNames = lstDBFTableNames;
            GLBTotal = total;
            _GLBLevel = GLBLevel;
            return ExportGLBDBF(GLBTableName, GLBTableNameEx, GLBLevel, strDQDM, lstDBFTableNames, total); 
        }

        /// <summary>
        /// The try and catch here cover only creating the folder and scheduling the task.
        /// Exceptions thrown inside the task body fault the returned task instead, and
        /// ObserveExportTask reports them.
        /// </summary>
        private Task ExportGLBDBF(List<string> GLBTableName, List<string> GLBTableNameEx, List<string> GLBLevel, string DQDM, List<string> lstDBFTableNames, int total, Action ctsExportCompleted = null)
        {
            string strFolderPath = txtSavePath.Text.Trim();
            if (!Directory.Exists(strFolderPath))
            {
                Directory.CreateDirectory(strFolderPath);
            }
            try
            {
                return Task.Factory.StartNew(() =>
                    {
                        InvokeTask(() =>
                        {
                            btnDaoChu.IsEnabled = false;
                            ctsLoading.Visibility = Visibility.Visible;
                        });
                        int cntFaild = 0, cntSuccess = 0;
                        // Because ExportGLB passes the same list for both parameters, every entry
                        // passes the name check below, as long as it has at least two characters
                        // for Substring.
                        for (int i = 0; i < lstDBFTableNames.Count; i++)
                        {
                            if (cts.IsCancellationRequested)
                            {
                                break;
                            }
                            // A row is exported only if its name, or its first two characters, is
                            // among the selected names.
                            if (!GLBTableName.Any(t => t == lstDBFTableNames[i].Substring(0, 2)) && !GLBTableName.Any(t => t == lstDBFTableNames[i]))
                            {
                                continue;
                            }
                            // This creates the MySQL implementation directly instead of going
                            // through DALResolver.
                            IDALGlbInfo dalGlbInfo = new MySqlDALGlbInfo();
                            // lsjbdm must parse as an integer, or Convert.ToInt32 throws inside
                            // the task.
                            DataTable dt = dalGlbInfo.SelectDataTableForDBF(GLBTableNameEx[i], DQDM, Convert.ToInt32(GLBLevel[i]));
                            // A null result is treated as a missing table, and the loop stops at
                            // the first one. Tables exported before it stay on disk, and no
                            // summary is shown.
                            if (dt == null)
                            {
                                MessageBox.Show("导出表" + lstDBFTableNames[i] + "不存在！", "警告", MessageBoxButton.OK);
                                InvokeTask(() =>
                                {
                                    btnDaoChu.IsEnabled = true;
                                });
                                log.Error(string.Format("->导出表{0}不存在！", (lstDBFTableNames[i])));
                                // A missing table cancels the shared token and ends the task
                                // without the summary dialog. The message box is shown from the
                                // worker thread.
                                cts.Cancel();
                                InvokeTask(() =>
                                {
                                    ctsLoading.Visibility = Visibility.Collapsed;
                                });
                                // This return leaves the rest of the list unexported.
                                return;
                            }
                            // The file is named after the grid's TableName value, while the query
                            // used TableNameEx and the numeric level.
                            dt.TableName = lstDBFTableNames[i];
                            InvokeTask(() =>
                            {
                                ctsLoading.TipContent = string.Format("开始导出文件：{0}", Path.Combine(strFolderPath, (dt.TableName + ".dbf")));
                            });
                            bool exportSuccess = WriteDBFfile(Path.Combine(strFolderPath, (dt.TableName + ".dbf")), dt, GetDataTableColumnNames(dt), dt.TableName);
                            if (!exportSuccess)
                            {
                                log.Error(string.Format("->导出表{0}失败！", (dt.TableName)));
                                cntFaild++;
                            }
                            else
                            {
                                cntSuccess++;
                            }
                            dt.Clear();
                            dt.Dispose();
                            InvokeTask(() =>
                            {
                                ctsLoading.TipContent = string.Format("导出文件{0}：{1}", (exportSuccess ? "成功" : "失败"), Path.Combine(strFolderPath, (dt.TableName + ".dbf")));
                            });
                            GC.Collect();
                            GC.Collect(1);
                        }

                        // This runs only when the loop finished or was cancelled. The
                        // missing-table path above returns before reaching it.
                        InvokeTask(() =>
                        {
                            if (ctsExportCompleted != null)
                            {
                                ctsExportCompleted();
                            }
                            else
                            {
                                btnDaoChu.IsEnabled = true;
                                ctsLoading.Visibility = Visibility.Collapsed;
                                if (total > cntSuccess + cntFaild)
                                {
                                    ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
                                }
                                else
                                {
                                    ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
                                }
                            }
                        });
                    }, cts.Token);
            }
            catch (Exception)
            {
                MessageBox.Show("ddddf");
                cts.Cancel();
                ctsLoading.Visibility = Visibility.Collapsed;
                throw;
            }
        }
        private DataTable GetTableInfo(string tablename, string DQDM, string lsjbdm)
        {
            IDALGlbInfo dal = DALResolver.Instance.Resolve<IDALGlbInfo>();
            return null;
        }

        #endregion

        #region 导出代码表
        /// <summary>
        /// 导出代码表
        /// </summary> 
        private Task ExportDMB()
        {
            // MC, the display text, becomes the file name, and BH selects the query, so the two
            // lists must stay in step by index.
            List<string> DMBTableName = (from DMBClass t in dgDMB.Items where t.IsChecked == true select t.MC).ToList();

            List<string> DMBTableNo = (from DMBClass t in dgDMB.Items where t.IsChecked == true select t.BH).ToList();

            List<string> lstDBFTableNames = DMBTableName;
            // DMBTableNo.Any() does not depend on t, so the total equals the selected count
            // whenever anything is selected.
            int total = (from t in DMBTableName where DMBTableNo.Any() select t).Count();
            string strDQDM = _DbfsjdcViewModel_2015.DistrictCode;
            return ExportDMBDBF(DMBTableName, DMBTableNo, strDQDM, lstDBFTableNames, total);
        }


        /// <summary>
        /// The queries are built on the UI thread before the task starts. They read DistrictCode
        /// directly instead of the DQDM argument. For example, a code of 3201 yields select * from
        /// schoolinfo  where dqdm like '3201%' order by DQDM ASC, while "00" yields the bare select
        /// with no filter and no ordering.
        /// </summary>
        private Task ExportDMBDBF(List<string> DMBTableName, List<string> DMBTableNo, string DQDM, List<string> lstDBFTableNames, int total, Action ctsExportCompleted = null)
        {
            string strFolderPath = txtSavePath.Text.Trim();
            if (!Directory.Exists(strFolderPath))
            {
                Directory.CreateDirectory(strFolderPath);
            }

            // Region code "00" exports every row. Any other code filters by the code as a LIKE
            // prefix, with quotes and backslashes escaped.
            List<DMDetailClass> dmQueress = new List<DMDetailClass>() {
                new DMDetailClass{Code= "XXDM",SqlQuery = string.Format("select * from schoolinfo {0}",(_DbfsjdcViewModel_2015.DistrictCode=="00"?"":" where dqdm like '"+EscapeSqlLiteral(_DbfsjdcViewModel_2015.DistrictCode)+"%' order by DQDM ASC")),TableName="schoolinfo"},
                new DMDetailClass{Code= "DQDM",SqlQuery = string.Format("select * from regioninfo {0}",(_DbfsjdcViewModel_2015.DistrictCode=="00"?"":" where dqdm like '"+EscapeSqlLiteral(_DbfsjdcViewModel_2015.DistrictCode)+"%'")),TableName="regioninfo"},
                new DMDetailClass{Code= "LSGXDM",SqlQuery = "select * from " +SqlHelper.DBMainName+".lsgxdminfo",TableName="lsgxdminfo"},
                new DMDetailClass{Code= "XXLBDM",SqlQuery = "select * from " +SqlHelper.DBMainName+".xxlbdminfo order by substring(xxlbdm,1)",TableName="xxlbdminfo"},
                new DMDetailClass{Code= "DMPPGXB",SqlQuery = "select * from " +SqlHelper.DBMainName+".codematching",TableName="codematching"}
            };
            // The task body has the same shape as the other exports: disable the UI, loop with a
            // cancellation check, write each file, then show a summary.
            return Task.Factory.StartNew(() =>
                    {
                        InvokeTask(() =>
                        {
                            btnDaoChu.IsEnabled = false;
                            ctsLoading.Visibility = Visibility.Visible;
                        });
                        int cntFaild = 0, cntSuccess = 0;
                        // i advances only at the end of the body, so any continue added inside
                        // would repeat the same row without end.
                        for (int i = 0; i < lstDBFTableNames.Count; )
                        {
                            if (cts.IsCancellationRequested)
                            {
                                break;
                            }
                            // First() throws if a selected code has no entry here, so the codes in
                            // FillInDMBGrid and in this list must match.
                            DMDetailClass dmDetail = dmQueress.Where(t => t.Code == DMBTableNo[i]).First();
                            // A null table from the query faults the task at the next line, and
                            // the remaining code tables are not exported.
                            DataTable dt = GetDataTableJB(dmDetail.SqlQuery);
                            dt.TableName = lstDBFTableNames[i];
                            InvokeTask(() =>
                            {
                                ctsLoading.TipContent = string.Format("开始导出文件：{0}", Path.Combine(strFolderPath, (dt.TableName + ".dbf")));
                            });
                            bool exportSuccess = WriteDBFfile(Path.Combine(strFolderPath, (dt.TableName + ".dbf")), dt, GetDataTableColumnNames(dt), dt.TableName);
                            if (!exportSuccess)
                            {
                                log.Error(string.Format("->导出表{0}失败！", (dt.TableName)));
                                cntFaild++;
                            }
                            else
                            {
                                cntSuccess++;
                            }
                            dt.Clear();
                            dt.Dispose();
                            InvokeTask(() =>
                            {
                                ctsLoading.TipContent = string.Format("导出文件{0}：{1}", (exportSuccess ? "成功" : "失败"), Path.Combine(strFolderPath, (dt.TableName + ".dbf")));
                            });
                            GC.Collect();
                            GC.Collect(1);

                            // The index moves on only after the file has been written and the
                            // progress message sent.
                            i++;
                        }

                        InvokeTask(() =>
                        {
                            if (ctsExportCompleted != null)
                            {
                                ctsExportCompleted();
                            }
                            else
                            {
                                btnDaoChu.IsEnabled = true;
                                ctsLoading.Visibility = Visibility.Collapsed;
                                if (total > cntSuccess + cntFaild)
                                {
                                    ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
                                }
                                else
                                {
                                    ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
                                }
                            }
                        });
                    }, cts.Token);
        }
        #endregion


        #endregion

        #region 导出按钮
        /// <summary>
        /// 按当前选中的页签导出对应的报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDaoChu_Click(object sender, RoutedEventArgs e)
        {
            // Starts the export for the selected tab. The button is disabled here and disabled
            // again inside the task, with the finally block re-enabling it in between.
            try
            {
                btnDaoChu.IsEnabled = false;
                // A new token source is created for each export. Cancel buttons act on the most
                // recent one.
                cts = new CancellationTokenSource();
                // This returns before any task starts, and the finally block re-enables the
                // button.
                if (txtSavePath.Text.Trim().Length == 0)
                {
                    // An empty path stops the export before any tab is read. The token source
                    // created just above is left unused.
                    MessageBox.Show("请选择【存储路径】。", "提示");
                    return;
                }
                // The tab order must match the case numbers below: base, summary, analysis,
                // transcript, code.
                switch (tabDBF.SelectedIndex)
                {
                    // ExportJB can return null when no SQL was produced. ObserveExportTask ignores
                    // a null task, so nothing runs and no summary appears.
                    case 0:
                        ObserveExportTask(ExportJB());
                        break;
                    case 1:
                        ObserveExportTask(ExportZB());
                        break;
                    case 2:
                        ObserveExportTask(ExportFXB());
                        break;
                    case 3:
                        ObserveExportTask(ExportGLB());
                        break;
                    case 4:
                        ObserveExportTask(ExportDMB());
                        break;
                }
            }
            catch (Exception ex)
            {
                // This catch sees only exceptions thrown while building or scheduling a task, such
                // as an error while reading the grids.
                cts.Cancel();
                ctsLoading.Visibility = Visibility.Collapsed;
                MessageBox.Show("导出时出错，错误提示为：" + ex, "警告", MessageBoxButton.OK);
            }
            finally
            {
                // The button is re-enabled as soon as the task is queued. Each task disables it
                // again from the UI thread, so there is a short window in which it can be clicked.
                btnDaoChu.IsEnabled = true;
            }
        }

        /// <summary>
        /// Attaches a continuation that runs only when the task faults. It runs on the
        /// synchronization context captured here, which is the UI thread when called from the click
        /// handler, so it can touch controls directly.
        /// </summary>
        private void ObserveExportTask(Task task)
        {
            if (task == null)
            {
                return;
            }
            task.ContinueWith(t =>
            {
                // GetBaseException unwraps the AggregateException to the innermost cause, which is
                // the exception that is logged and shown.
                Exception ex = t.Exception.GetBaseException();
                log.Error("导出时出错", ex);
                btnDaoChu.IsEnabled = true;
                ctsLoading.Visibility = Visibility.Collapsed;
                MessageBox.Show("导出时出错，错误提示为：" + ex, "警告", MessageBoxButton.OK);
            }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
        }
        #endregion

        #region 取消按钮
        /// <summary>
        /// 取消：取消正在执行的导出并关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Unlike btnCancelExport_Click, this checks for null, so the window can be closed
            // before any export has been run.
            if (cts != null)
            {
                cts.Cancel();
            }
            this.Close();
        }
        #endregion

        #region 地区输入框Input事件
        private void tbdqdm_KeyUp(object sender, KeyEventArgs e)
        {
        }
        #endregion

        #region 全选、不选切换
        private void CheckAll_Click(object sender, RoutedEventArgs e)
        {
            // The selected tab index chooses which grid and which flag to toggle, using the same
            // index order as btnDaoChu_Click.
            switch (tabDBF.SelectedIndex)
            {
                case 0:
                    // The flag holds the next action: true means the next header click checks all
                    // rows. The grid is rebuilt, which drops any individual ticks.
                    if (isAllCheckedJB)
                    {
                        FillInJBGrid(true);
                        isAllCheckedJB = false;
                    }
                    else
                    {
                        FillInJBGrid(false);
                        isAllCheckedJB = true;
                    }
                    break;
                case 1:
                    if (isAllCheckedZB)
                    {
                        // Rebuilding reloads the rows from the database.
                        FillInZBGrid(true);
                        isAllCheckedZB = false;
                    }
                    else
                    {
                        FillInZBGrid(false);
                        isAllCheckedZB = true;
                    }
                    break;
                case 2:
                    if (isAllCheckedFXB)
                    {
                        FillInFXBGrid(true);
                        isAllCheckedFXB = false;
                    }
                    else
                    {
                        FillInFXBGrid(false);
                        isAllCheckedFXB = true;
                    }
                    break;
                case 3:
                    if (isAllCheckedGLB)
                    {
                        FillInGLBGrid(true);
                        isAllCheckedGLB = false;
                    }
                    else
                    {
                        FillInGLBGrid(false);
                        isAllCheckedGLB = true;
                    }
                    break;
                case 4:
                    if (isAllCheckedDMB)
                    {
                        FillInDMBGrid(true);
                        isAllCheckedDMB = false;
                    }
                    else
                    {
                        FillInDMBGrid(false);
                        isAllCheckedDMB = true;
                    }
                    break;
            }
        }
        private void btnCancelExport_Click(object sender, RoutedEventArgs e)
        {
            // This throws if no export has run yet, because cts is only created by the export
            // button.
            cts.Cancel();
        }

        /// <summary>
        /// 勾选单行时，同步表头全选CheckBox的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IsCheckAll_Click(object sender, RoutedEventArgs e)
        {
            // Syncs the header box with the rows of the selected tab. It counts ticked rows
            // against all rows, so an empty grid counts as fully ticked, since 0 equals 0.
            switch (tabDBF.SelectedIndex)
            {
                case 0:
                    // The header CheckBox is found by name in the visual tree. It is null until
                    // the grid is rendered, and setting IsChecked on null would throw.
                    CheckBox checkbox1 = FindChild<CheckBox>(dgJB, "CheckAll");
                    // The count reads dgJB.Items, which are the JBClass objects whose IsChecked is
                    // bound to the row checkboxes.
                    int cc1 = (from JBClass t in dgJB.Items where t.IsChecked == true select t).Count();//已被选中的这一列的个数
                    int dd1 = dgJB.Items.Count;//item项目的总个数
                    // When every row is ticked, the header shows checked and the next header click
                    // clears all rows. The same holds in the other tabs.
                    if (cc1 == dd1) //全部被选中
                    {
                        checkbox1.IsChecked = true;
                        isAllCheckedJB = false;
                    }
                    else
                    {
                        checkbox1.IsChecked = false;
                        isAllCheckedJB = true;
                    }
                    break;

                case 1:
                    // The header box is looked up by the name "CheckAll" in each grid, so every
                    // grid template must use that same name.
                    CheckBox checkbox = FindChild<CheckBox>(dgZB, "CheckAll");
                    int cc = (from ZBClass t in dgZB.Items where t.IsChecked == true select t).Count();
                    int dd = dgZB.Items.Count;
                    if (cc == dd) //全部被选中
                    {
                        checkbox.IsChecked = true;
                        isAllCheckedZB = false;
                    }
                    else
                    {
                        checkbox.IsChecked = false;
                        isAllCheckedZB = true;
                    }
                    break;

                case 2:
                    CheckBox checkbox2 = FindChild<CheckBox>(dgFXB, "CheckAll");
                    int cc2 = (from FXBClass t in dgFXB.Items where t.IsChecked == true select t).Count();
                    int dd2 = dgFXB.Items.Count;
                    if (cc2 == dd2) //全部被选中
                    {
                        checkbox2.IsChecked = true;
                        isAllCheckedFXB = false;
                    }
                    else
                    {
                        checkbox2.IsChecked = false;
                        isAllCheckedFXB = true;
                    }
                    break;
                case 3:
                    CheckBox checkbox3 = FindChild<CheckBox>(dgGLB, "CheckAll");
                    int cc3 = (from GLBClass t in dgGLB.Items where t.IsChecked == true select t).Count();
                    int dd3 = dgGLB.Items.Count;
                    if (cc3 == dd3) //全部被选中
                    {
                        checkbox3.IsChecked = true;
                        isAllCheckedGLB = false;
                    }
                    else
                    {
                        checkbox3.IsChecked = false;
                        isAllCheckedGLB = true;
                    }
                    break;
                case 4:
                    CheckBox checkbox4 = FindChild<CheckBox>(dgDMB, "CheckAll");
                    int cc4 = (from DMBClass t in dgDMB.Items where t.IsChecked == true select t).Count();
                    int dd4 = dgDMB.Items.Count;
                    if (cc4 == dd4) //全部被选中
                    {
                        checkbox4.IsChecked = true;
                        isAllCheckedDMB = false;
                    }
                    else
                    {
                        checkbox4.IsChecked = false;
                        isAllCheckedDMB = true;
                    }
                    break;
            }
        }

        //递归查找指定名称的子元素
        public static T FindChild<T>(DependencyObject root, string name) where T : DependencyObject
        {
            // Searches the visual tree depth-first for the first element of type T with the given
            // name. A null root returns null, and so does a tree with no match.
            if (root == null)
            {
                return null;
            }
            T t = null;
            // VisualTreeHelper sees only realized elements, so rows or templates that have not
            // been rendered yet cannot be found.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(root); i++)
            {
                var v = VisualTreeHelper.GetChild(root, i);
                var f = v as T;
                // An element of the wrong type or the wrong name is searched recursively. A
                // matching element ends the search with the first hit in depth-first order.
                if (f == null || (v is FrameworkElement && (v as FrameworkElement).Name != name))
                {
                    t = FindChild<T>(v, name);
                    if (t == null)
                    {
                        continue;
                    }

                    break;
                }

                // An element of type T that is not a FrameworkElement is accepted without a name
                // check, because only a FrameworkElement has a Name to compare.
                t = f;
                break;
            }
            return t;
        }
        #endregion

        /// <summary>
        /// 代码表导出查询信息
        /// </summary>
        public struct DMDetailClass
        {
            /// <summary>
            /// 代码
            /// </summary>
            public string Code { get; set; }
            /// <summary>
            /// 查询语句
            /// </summary>
            public string SqlQuery { set; get; }
            /// <summary>
            /// Each query entry has this set, but the export loop names its files from the ticked
            /// rows' MC values, not from this property.
            /// </summary>
            public string TableName { get; set; }

        }
    }
}
