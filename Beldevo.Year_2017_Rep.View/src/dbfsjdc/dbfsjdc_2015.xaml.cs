/*
 * Lets a user pick report tables on five tabs (the JB, ZB, FXB, GLB and DMB grids), a region code
 * and a folder, then writes each chosen table as a dBASE (.dbf) file. The grids are filled either
 * from fixed lists or from data-access interfaces resolved through DALResolver. The export button
 * reads tabDBF.SelectedIndex, gathers the checked rows and starts one background task. That task
 * loops over the tables, fetches a DataTable or a DbDataReader for each, and passes it to one of
 * two WriteDBFfile overloads, which build the header, field descriptors and fixed-width gb2312
 * text records themselves. Progress reaches the UI through Dispatcher.Invoke, and every export and
 * cancel path shares the cts token source that btnDaoChu_Click creates.
 */
using IxvoLia.BusinessRelatedControl;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using IxvoLia.CustomControl;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Code;
using Beldevo.Year_2017_Rep.DataAccess.GlbInfo;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.dqdm;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using DialogResult = System.Windows.Forms.DialogResult;

using Beldevo.Year_2017_Rep.View.dbsc;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using System.Text;
namespace Beldevo.Year_2017_Rep.View.dbfsjdc
{
    /// <summary>
    /// dbfsjdc_2015.xaml 的交互逻辑
    /// </summary>
    public partial class dbfsjdc_2015 : WPF.MDI.MdiChild
    {
        #region 私有成员
        /// <summary>
        /// Class-wide logger; export loops log failed files here by their table name.
        /// </summary>
        protected static ILog log = LogManager.GetLogger(typeof(DbfsjdcViewModel_2015));
        /// <summary>
        /// View model bound as DataContext in Init; its DQDM is the region code that every export
        /// reads, seeded from the logged-in account when the window loads.
        /// </summary>
        private DbfsjdcViewModel_2015 _DbfsjdcViewModel_2015 = new DbfsjdcViewModel_2015();
        //教财基表
        public class JBClass : ViewModelBase
        {
            /// <summary>
            /// Row model for the JB grid; only IsChecked raises change notification, so toggling a
            /// checkbox updates the binding while the code fields stay as FillInJBGrid built them.
            /// </summary>
            private bool _isChecked;
            public bool IsChecked
            {
                get { return _isChecked; }
                set
                {
                    _isChecked = value;
                    // Notifying here lets the grid checkbox follow IsChecked whether it was set by
                    // the user or by a rebuilt row list.
                    RaisePropertyChanged("IsChecked");
                }
            }

            /// <summary>
            /// Code such as j1 that ExportJB expands into mapping signs; JBBH and JBMC are only
            /// display text.
            /// </summary>
            public string JBDM { get; set; }

            public string JBMC { get; set; }

            public string JBBH { get; set; }
        }
        //综表
        public class ZBClass : ViewModelBase
        {
            /// <summary>
            /// ZB grid row; ExportZB uses TableName both as the view to generate and as the output
            /// file name, and FillInZBGrid fills only ZBBH, TableName and biaoti1.
            /// </summary>
            private bool _isChecked;
            public bool IsChecked
            {
                get { return _isChecked; }
                set
                {
                    _isChecked = value;
                    RaisePropertyChanged("IsChecked");
                }
            }
            public string ZBBH { get; set; }
            public string TableName { get; set; }

            public string TableNameEx { get; set; }

            public string biaoti1 { get; set; }

            public string biaoti2 { get; set; }
        }
        /// <summary>
        /// 分析表
        /// </summary>
        public class FXBClass : ViewModelBase
        {
            /// <summary>
            /// FXB grid row; ExportFXB generates data from TableName and names the DBF file after
            /// TableNameEx.
            /// </summary>
            private bool _isChecked;
            public bool IsChecked
            {
                get { return _isChecked; }
                set
                {
                    _isChecked = value;
                    RaisePropertyChanged("IsChecked");
                }
            }

            public string FXBBH { get; set; }

            public string TableName { get; set; }

            public string TableNameEx { get; set; }

            public string biaoti1 { get; set; }

            public string biaoti2 { get; set; }
        }
        //代码表
        public class DMBClass : ViewModelBase
        {
            /// <summary>
            /// DMB grid row; BH is the code that GetCodeTable receives, and MC becomes the DBF file
            /// name.
            /// </summary>
            private bool _isChecked;
            public bool IsChecked
            {
                get { return _isChecked; }
                set
                {
                    _isChecked = value;
                    RaisePropertyChanged("IsChecked");
                }
            }

            public string BH { get; set; }

            public string MC { get; set; }
        }

        public class GLBClass : ViewModelBase
        {
            /// <summary>
            /// GLB grid row filled by FillInGLBGrid: TableName comes from the TableNameG column and
            /// names the output, TableNameEx comes from the TableName column and is what the data
            /// query receives, and biaoti2ex is appended to the file name.
            /// </summary>
            private bool _isChecked;
            public bool IsChecked
            {
                get { return _isChecked; }
                set
                {
                    _isChecked = value;
                    RaisePropertyChanged("IsChecked");
                }
            }

            public string ZBBH { get; set; }

            public string TableName { get; set; }

            public string TableNameEx { get; set; }

            public string biaoti1 { get; set; }

            public string biaoti2 { get; set; }

            public string biaoti2ex { get; set; }

            public string lsjbdm { get; set; }
        }

        const string strSourceField = "IColumnSource";//字段来源
        const string strDBFField = "DBFColumnName";//dbf中字段名称

        //dbf目录
        private readonly string m_DBFBaseDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DBF");//基础目录
        /// <summary>
        /// Each flag means the next CheckAll click on that tab checks every row; they start true
        /// because Init fills all grids unchecked. CheckAll_Click flips a flag after rebuilding its
        /// grid, and IsCheckAll_Click resets it from the actual row states.
        /// </summary>
        private bool isAllCheckedJB = true;
        private bool isAllCheckedZB = true;
        private bool isAllCheckedFXB = true;
        private bool isAllCheckedGLB = true;
        private bool isAllCheckedDMB = true;

        //表名
        private List<string> lstStrTableNames;
        //取消令牌
        private CancellationTokenSource cts;

        /// <summary>
        /// This field and the other lstDBFTableNames and Total fields keep the selection of the
        /// last export from each tab; ExportZB, ExportFXB and ExportGLB assign theirs just before
        /// starting the task.
        /// </summary>
        private List<string> _ZBTableName;//存储选择的ZB表
        private List<string> ZBlstDBFTableNames;//存储要导出的DBF表名
        private int ZBTotal;//用户存储要导出的DBF表的个数
        private List<string> _FXBTableName;//存储选择的FXB表
        private List<string> FXBlstDBFTableNames;//存储要导出的DBF表名
        private int FXBTotal;//用户存储要导出的DBF表的个数
        private List<string> _GLBTableName;//存储选择的GLB表
        private List<string> GLBlstDBFTableNames;//存储要导出的DBF表名
        private int GLBTotal;//用户存储要导出的DBF表的个数
        /// <summary>
        /// The lsjbdm values of the checked GLB rows, in grid order, as set by ExportGLB.
        /// </summary>
        private List<string> _GLBLevel;//存储GLB表的级别

        private List<string> _DMBTableName;//存储选择的DMB表
        private List<string> DMBlstDBFTableNames;//存储要导出的DBF表名
        private int DMBTotal;//用户存储要导出的DBF表的个数
        private List<string> _DMBTableNo;//存储选择的DMB表编号
        #endregion
        #region 构造函数
        /// <summary>
        /// InitializeComponent has to run before Init, because Init reads txtSavePath and assigns
        /// the grids' ItemsSource.
        /// </summary>
        public dbfsjdc_2015()
        {
            InitializeComponent();
            Init();
        }
        #endregion

        #region 事件
        /// <summary>
        /// Bound cancel command; it calls cts.Cancel, so it only acts once an export click has
        /// created cts.
        /// </summary>
        public ICommand OnCancelAsyncTaskCmd { get; set; }
        /// <summary>
        /// Wires the view model, the load and unload handlers and the cancel command. It then makes
        /// sure the DBF folder under the program directory exists, restores the last save path from
        /// defaultpath_dcdbf.ini and fills all five grids unchecked.
        /// </summary>
        private void Init()
        {
            //年度和地区代码
            DataContext = _DbfsjdcViewModel_2015;
            //MdiChild加载和卸载
            this.Loaded += MdiChild_Loaded;
            this.Unloaded += MdiChild_Unloaded;
            //取消操作
            OnCancelAsyncTaskCmd = new GalaSoft.MvvmLight.Command.RelayCommand<object>(RaiseCancelAsyncTask);
            //如果路径不存在，则创建
            if (!Directory.Exists(m_DBFBaseDirectory))
            {
                Directory.CreateDirectory(m_DBFBaseDirectory);
            }
            //从ini文件中读取默认的存储路径
            string iniPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");
            // The ini file holds only the folder text last written by btnSavePath_Click.
            txtSavePath.Text = IxvoLia.Common.FileHelper.GetTxtFileContent(iniPath);
            lstStrTableNames = new List<string> { };

            // All grids start unchecked, which matches every isAllChecked flag starting as true.
            FillInJBGrid(false);
            FillInZBGrid(false);
            FillInFXBGrid(false);
            FillInDMBGrid(false);
            FillInGLBGrid(false);
        }


        /// <summary>
        /// 取消之前的操作
        /// </summary>
        /// <param name="obj"></param>
        private void RaiseCancelAsyncTask(object obj)
        {
            // cts is replaced on each export click and is null before the first one.
            cts.Cancel();
        }
        /// <summary>
        /// 子窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler before adding it keeps a single subscription even when Loaded
            // fires more than once, as it can when the MDI child is shown again.
            _DbfsjdcViewModel_2015.CommandOnSelectDQDMHandler -= OnCommandOnSelectDQDMHandler;
            _DbfsjdcViewModel_2015.CommandOnSelectDQDMHandler += OnCommandOnSelectDQDMHandler;

            // The default region is the account's own code; every export tab reads DQDM from here.
            _DbfsjdcViewModel_2015.DQDM = UserContext.Instance.Account.DQDM;

            this.Title = "DBF数据导出";
        }

        #region 地区代码
        /// <summary>
        /// 选择地区代码命令Handler
        /// </summary>
        /// <param name="args"></param>
        private void OnCommandOnSelectDQDMHandler(string args)
        {
            try
            {
                // The view model raises commands as strings. Input does nothing here, Cancel
                // closes the window, and SelectDQDM opens the multi-select region picker.
                switch (args)
                {
                    case "Input":
                        {
                            break;
                        }
                    case "Cancel":
                        {
                            this.Close();
                            break;
                        }
                    case "SelectDQDM":
                        {
                            var child = new MutiSelectDqdm_2015();
                            // Shown as a modal child inside this MDI container rather than as a
                            // separate window.
                            child.IsModal = true;
                            child.Width = 1000;
                            child.Height = 600;

                            var strDQDM = UserContext.Instance.Account.DQDM.ToString();
                            // The picker is loaded with the account's region code, not with the
                            // view model's current DQDM.
                            child.LoadData(strDQDM, false);

                            // Unsubscribing first keeps one OK handler on the child.
                            child.OnOKHandler -= OnOKSelectMultiDQDMHandler;
                            child.OnOKHandler += OnOKSelectMultiDQDMHandler;
                            // Adding the child to the container is what displays it; this handler
                            // then carries on without waiting for OK.
                            this.Container.Children.Add(child);

                            // The current code and name are copied into the Existing fields when
                            // the picker opens; OnOKSelectMultiDQDMHandler clears ExistingDQDMS
                            // again when the user confirms.
                            _DbfsjdcViewModel_2015.ExistingDQDMS = _DbfsjdcViewModel_2015.DQDM;
                            _DbfsjdcViewModel_2015.ExistingDQMCS = _DbfsjdcViewModel_2015.DQMC;
                            break;
                        };
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"获取地区代码时窗体时出错，错误提示为" + ex, "警告", MessageBoxButton.OK);
            }
        }
        /// <summary>
        /// OK按钮选择地区代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="obj"></param>
        private void OnOKSelectMultiDQDMHandler(object sender, System.Collections.IList obj)
        {
            // ExistingDQDMS is cleared even when nothing was picked; the region box is updated
            // only when at least one item came back.
            _DbfsjdcViewModel_2015.ExistingDQDMS = string.Empty;
            if (obj == null || obj.Count == 0) { return; }
            var infos = new List<ModelRegionInfo>();
            foreach (var item in obj)
            {
                // An item that is not a ModelRegionInfo is added as null by the as cast.
                infos.Add(item as ModelRegionInfo);
            }
            // The region box receives every picked region in the order the picker returned them.
            txtRegionDM.SetInfos(infos);
        }
        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// 存储路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSavePath_Click(object sender, RoutedEventArgs e)
        {
            //从ini文件中读取默认的存储路径
            string iniPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");
            // The folder dialog opens at the remembered folder when the ini file has text.
            // Choosing OK both shows the folder and writes it back to the ini file for the next
            // session.
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            var txtContent = IxvoLia.Common.FileHelper.GetTxtFileContent(iniPath);
            if (txtContent.Length > 0)
            {
                dialog.SelectedPath = txtContent;
            }
            DialogResult dir = dialog.ShowDialog();
            if (dir == DialogResult.OK)
            {
                txtSavePath.Text = dialog.SelectedPath;
                //存储选中路径默认值
                IxvoLia.Common.FileHelper.SetTxtFileContent(iniPath, dialog.SelectedPath);

            }
        }
        #endregion
        #region 绑定数据-教财基表信息
        /// <summary>
        /// Builds the six fixed JB rows, all with the given check state. Calling it again replaces
        /// the whole source, which is how CheckAll_Click checks or clears every row.
        /// </summary>
        private void FillInJBGrid(bool isChecked)
        {
            var _dgJBsource = new ObservableCollection<JBClass>
            {
                new JBClass() { IsChecked = isChecked, JBBH = "教财基1表", JBDM = "j1", JBMC = "高等学校教育经费统计报表基表" },
                new JBClass() { IsChecked = isChecked, JBBH = "教财基2表", JBDM = "j2", JBMC = "教育经费统计报表基表（高校以外）" },
                new JBClass() { IsChecked = isChecked, JBBH = "教财基3表", JBDM = "j3", JBMC = "县（市、区、旗）基本情况表"},
                new JBClass() { IsChecked = isChecked, JBBH = "教财基4表", JBDM = "j4", JBMC = "地（市、州、盟）基本情况表" },
                new JBClass() { IsChecked = isChecked, JBBH = "教财基5表", JBDM = "j5", JBMC = "省（自治区、直辖市）基本情况表" },
                new JBClass() { IsChecked = isChecked, JBBH = "教财基补1表", JBDM = "jb", JBMC = "公共财政预算安排的其他属于教育性支出情况表" },
            };
            // Assigning a new collection discards any checks the user made on the old rows.
            dgJB.ItemsSource = _dgJBsource;
        }
        #endregion
        #region 绑定数据-综表信息
        /// <summary>
        /// Rebuilds the ZB grid from the data layer's table list, with one grid row per DataTable
        /// row. When the query returns no rows the grid keeps whatever source it had, and any
        /// exception is shown in a message box instead of being thrown.
        /// </summary>
        private void FillInZBGrid(bool isChecked)
        {
            try
            {
                var _dgZBsource = new ObservableCollection<ZBClass>();
                var dalZb = DALResolver.Instance.Resolve<IDALZb>();
                DataTable dt = null;
                dt = GetTableZBInfo();
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0, length = dt.Rows.Count; i < length; i++)
                    {
                        _dgZBsource.Add(new ZBClass()
                        {
                            IsChecked = isChecked,
                            ZBBH = GetString(dt.Rows[i]["ZBBH"]),
                            TableName = GetString(dt.Rows[i]["TableName"]),
                            biaoti1 = GetString(dt.Rows[i]["biaoti1"]),

                        });
                    }
                    dgZB.ItemsSource = _dgZBsource;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"加载宗表信息时出错，错误提示为：" + ex, "警告", MessageBoxButton.OK);
            }
        }
        #endregion
        #region 绑定数据-过录表信息
        /// <summary>
        /// Works like FillInZBGrid, but a row whose TableName repeats one already added is skipped,
        /// so the first row for each TableNameG value wins. For example, rows with TableNameG
        /// values A, A and B give two grid rows.
        /// </summary>
        private void FillInGLBGrid(bool isChecked)
        {
            try
            {
                var _dgGLBsource = new ObservableCollection<GLBClass>();
                DataTable dt = null;
                dt = GetTableGLBInfo();
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0, length = dt.Rows.Count; i < length; i++)
                    {
                        var newGLB = new GLBClass()
                        {
                            IsChecked = isChecked,
                            ZBBH = GetString(dt.Rows[i]["ZBBH"]),
                            TableName = GetString(dt.Rows[i]["TableNameG"]),
                            TableNameEx = GetString(dt.Rows[i]["TableName"]),
                            biaoti1 = GetString(dt.Rows[i]["biaoti1"]),
                            biaoti2 = GetString(dt.Rows[i]["biaoti2"]),
                            biaoti2ex = GetString(dt.Rows[i]["biaoti2ex"]),
                            lsjbdm = GetString(dt.Rows[i]["LSJBDM"])
                        };
                        if (_dgGLBsource.Any(e => e.TableName == newGLB.TableName))
                        {
                            continue;
                        }
                        _dgGLBsource.Add(newGLB);
                    }
                    dgGLB.ItemsSource = _dgGLBsource;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"加载宗表信息时出错，错误提示为：" + ex, "警告", MessageBoxButton.OK);
            }
        }
        #endregion

        #region 绑定数据-分析表信息
        /// <summary>
        /// Rebuilds the FXB grid from GetTableFXBInfo with no de-duplication; an empty result
        /// leaves the previous source in place, and errors are shown rather than thrown.
        /// </summary>
        private void FillInFXBGrid(bool isChecked)
        {
            try
            {
                var _dgFXBsource = new ObservableCollection<FXBClass>();
                DataTable dt = null;
                dt = GetTableFXBInfo();
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0, length = dt.Rows.Count; i < length; i++)
                    {
                        _dgFXBsource.Add(new FXBClass()
                        {
                            IsChecked = isChecked,
                            FXBBH = GetString(dt.Rows[i]["FXBBH"]),
                            TableName = GetString(dt.Rows[i]["TableName"]),
                            biaoti1 = GetString(dt.Rows[i]["biaoti1"]),
                            biaoti2 = GetString(dt.Rows[i]["biaoti2"]),
                            TableNameEx = GetString(dt.Rows[i]["TableNameEx"])
                        });
                    }
                    dgFXB.ItemsSource = _dgFXBsource;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"加载分析表信息时出错，错误提示为：" + ex, "警告", MessageBoxButton.OK);
            }
        }
        #endregion
        #region 绑定数据-代码表信息
        /// <summary>
        /// Five fixed code tables; BH is the key that the data layer's GetCodeTable receives during
        /// export.
        /// </summary>
        private void FillInDMBGrid(bool isChecked)
        {
            var _dgDMBsource = new ObservableCollection<DMBClass>
            {
                new DMBClass() { IsChecked = isChecked, BH = "XXDM", MC = "学校代码表" },
                new DMBClass() { IsChecked = isChecked, BH = "DQDM", MC = "地区代码表" },
                new DMBClass() { IsChecked = isChecked, BH = "LSGXDM", MC = "隶属关系代码表" },
                new DMBClass() { IsChecked = isChecked, BH = "XXLBDM", MC = "学校类别代码表" },
                new DMBClass() { IsChecked = isChecked, BH = "DMPPGXB", MC = "代码匹配关系表" },
            };
            dgDMB.ItemsSource = _dgDMBsource;

        }
        #endregion
        #region 获取表信息
        /// <summary>
        /// Null becomes an empty string; DBNull goes through ToString, which also yields an empty
        /// string.
        /// </summary>
        private string GetString(object obj)
        {
            if (obj != null)
            {
                return obj.ToString();
            }
            return "";
        }

        /// <summary>
        /// Runs the given select text through the JTable data layer and returns its DataTable.
        /// </summary>
        private DataTable GetDataTableJB(string strSql)
        {
            var jLibAccess = DALResolver.Instance.Resolve<IDALJTable>();
            return jLibAccess.SelectTableInfo(strSql);
        }

        /// <summary>
        /// Each Get*Info method resolves its data-access interface on every call and returns that
        /// grid's catalog of tables.
        /// </summary>
        private DataTable GetTableFXBInfo()
        {
            var dalFxb = DALResolver.Instance.Resolve<IDALFxb>();
            return dalFxb.GetTableFXBInfo();
        }

        private DataTable GetTableZBInfo()
        {
            var dalZb = DALResolver.Instance.Resolve<IDALZb>();
            return dalZb.GetTableZBInfo();
        }

        private DataTable GetTableGLBInfo()
        {
            var dalGlb = DALResolver.Instance.Resolve<IDALGlbInfo>();
            return dalGlb.GetTableGLBInfo();
        }
        #endregion

        #region DBF文件生成(Oracle/SQL Server)

        #region 教财基表

        /// <summary>
        /// Dispatcher.Invoke runs the action on the UI thread and blocks the worker until it
        /// finishes, so progress text and button state are set before the worker moves to its next
        /// step.
        /// </summary>
        private void InvokeTask(Action act)
        {
            Dispatcher.Invoke(act, null);
        }

        /// <summary>
        /// Called from inside InvokeTask, so the box appears on the UI thread.
        /// </summary>
        private void ShowMsgDlg(string msg)
        {
            MessageBox.Show(msg, "提示");
        }

        /// <summary>
        /// 获取数据列名
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<string> GetDataTableColumnNames(DataTable dt)
        {
            // Returns the column names in DataTable order. Both writers index this list in
            // parallel with dt.Columns, and the reader overload also uses the same index as the
            // reader ordinal, so the order must match. A null table or one with no columns gives
            // an empty list.
            List<string> lst = new List<string>();
            if (dt != null && dt.Columns.Count > 0)
            {
                for (int i = 0, length = dt.Columns.Count; i < length; i++)
                {
                    lst.Add(dt.Columns[i].ColumnName);
                }
            }
            return lst;
        }
        /// <summary>
        /// Expands each checked JB code into its mapping signs in grid order: j1 gives eight signs,
        /// j2 six, and j3, j4, j5 and jb one each, named like the code. Checking j1 and j3
        /// therefore yields nine signs, which ExportJBDBF exports under the view model's region
        /// code.
        /// </summary>
        private Task ExportJB()
        {
            //选中的JB表
            List<string> JBTableName = dgJB.Items.Cast<JBClass>().Where(t => t.IsChecked).Select(t => t.JBDM).ToList();
            List<string> jbTableName = new List<string> { };
            for (int i = 0; i < JBTableName.Count; i++)
            {
                //教财基表对应的映射表
                if (JBTableName[i] == "j1")
                {
                    jbTableName.Add("j1_1");
                    jbTableName.Add("j1_2");
                    jbTableName.Add("j1_2f1");
                    jbTableName.Add("j1_2f2");
                    jbTableName.Add("j1_3");
                    jbTableName.Add("j1_3f1");
                    jbTableName.Add("j1_3f2");
                    jbTableName.Add("j1_4");
                }

                if (JBTableName[i] == "j2")
                {
                    jbTableName.Add("j2_1");
                    jbTableName.Add("j2_2");
                    jbTableName.Add("j2_2f");
                    jbTableName.Add("j2_3");
                    jbTableName.Add("j2_3f");
                    jbTableName.Add("j2_4");
                }

                if (JBTableName[i] == "j3")
                {
                    jbTableName.Add("j3");
                }

                if (JBTableName[i] == "j4")
                {
                    jbTableName.Add("j4");
                }
                if (JBTableName[i] == "j5")
                {
                    jbTableName.Add("j5");
                }
                if (JBTableName[i] == "jb")
                {
                    jbTableName.Add("jb");
                }
            }

            var dqdm = _DbfsjdcViewModel_2015.DQDM;
            return ExportJBDBF(dqdm, jbTableName);
        }

        /// <summary>
        /// 获取JB表的查询语句
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="dqdm"></param>
        /// <param name="lstDBFTableNames"></param>
        /// <returns></returns>
        private List<string> GetJBSelectString_2015(List<string> tablename, string dqdm, out List<string> lstDBFTableNames)
        {
            // For each sign it loads that year's mapping and asks CreateDBFSelectSql for one query
            // per output table, collecting table keys and SQL texts in two parallel lists. If any
            // sign has no mapping it returns null, and the out list holds only the names gathered
            // up to that point.
            var sqls = new List<string>();
            var dbnames = new List<string>();
            for (int i = 0; i < tablename.Count; i++)
            {
                // Mappings are keyed by the current year and the sign strings that ExportJB
                // produces.
                var mapping = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, tablename[i].ToString());
                if (mapping == null)
                {
                    lstDBFTableNames = dbnames;
                    return null;
                }
                //创建自定义查询Sql
                var sql_keys = CreateDBFSelectSql(dqdm, mapping);
                foreach (var sql_key in sql_keys)//分表会有子项
                {
                    // Key1 is the DBF table key and Key2 the finished SQL; the out list and the
                    // returned list stay index-aligned.
                    dbnames.Add(sql_key.Key1);
                    sqls.Add(sql_key.Key2);
                }
            }

            lstDBFTableNames = dbnames;
            return sqls;
        }

        /// <summary>
        /// 为教财基表创建动态查询sql(分表),如果不分表只有1项
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="mapping">映射关系</param>
        /// <returns></returns>
        public static List<GenericKV<string, string>> CreateDBFSelectSql(string dqdm, ModelJTableMapping mapping)
        {
            // Single quotes are doubled because dqdm is pasted into a like '...' literal, so ab'c
            // becomes ab''c.
            dqdm = dqdm == null ? null : dqdm.Replace("'", "''");
            var sqls = new List<GenericKV<string, string>>();
            var items = mapping.Items;
            //获取每个分表的所有映射
            var tabs = items.Select(itor => itor.DBFDB).Distinct().ToArray();
            var dict_tab_columns_define = new Dictionary<string, List<string>>();
            foreach (var tab in tabs)
            {
                // Every target gets an entry, even one with no readable columns, so the lookups
                // below always find a known DBFDB.
                dict_tab_columns_define.Add(tab, new List<string>());
            }

            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i];
                // Only the three read options and WriteConstant add a column; every other option
                // is left out of the select list.
                switch (item.DataOption)
                {
                    case ReadWriteOptions.ReadWrite:
                    case ReadWriteOptions.ReadOrUpdate:
                    case ReadWriteOptions.ReadOrWriteFromSum:
                        {
                            //流水号列
                            if (item.DataColumnName.Contains('_') && !FenColumnConfigHelper.IsFenColumn(item.DataColumnName,
                                    mapping.DataTableName))
                            {
                                // Underscored columns that are not fen columns are divided by 100
                                // as a floating value, so a stored 12345 is exported as 123.45.
                                // The third format argument writes the literal text {0} in front
                                // of the column, a placeholder that a later string.Format replaces
                                // with the table alias.
                                dict_tab_columns_define[item.DBFDB].Add(
                               string.Format(" {2}.{0}*1.0/100.0 as {1} ", item.DataColumnName, item.DBFColumn, "{0}"));
                                break;
                            }
                            else
                            {
                                // Other readable columns are copied unchanged under their DBF
                                // name, again prefixed with the {0} alias placeholder.
                                dict_tab_columns_define[item.DBFDB].Add(
                string.Format(" {2}.{0} as {1} ", item.DataColumnName, item.DBFColumn, "{0}"));
                                break;
                            }
                        }
                    case ReadWriteOptions.WriteConstant:
                        {
                            // WriteConstant columns have no source value and are exported as a constant
                            // 0.
                            dict_tab_columns_define[item.DBFDB].Add(string.Format(" 0 as {1} ", item.DataColumnName, item.DBFColumn));
                            break;
                        }
                    default:
                        break;
                }
            }
            //单表
            if (tabs.Length == 1)
            {
                // Signs starting with j1 or j2 join schoolinfo on xxdm for the unit name and sort
                // by region, school and affiliation codes; other signs join regioninfo on dqdm.
                // Both filter by region prefix, so dqdm 12 also matches 1201.
                if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
                {
                    List<string> columns = dict_tab_columns_define[tabs[0]];
                    StringBuilder selectSqlStringBuilder = new StringBuilder();
                    selectSqlStringBuilder.Append("select s.xxmc as dwmc,");
                    selectSqlStringBuilder.Append(string.Join(",", columns));
                    // AppendFormat fills in the data table, alias and region only in its own
                    // format string. The {0} placeholders appended earlier with the columns are
                    // left alone and are filled by the string.Format below, which gives each
                    // column the DBFDB name as alias.
                    selectSqlStringBuilder.AppendFormat(" from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc",
                        mapping.DataTableName, tabs[0], dqdm);
                    // GenericKV pairs the table key with the SQL whose {0} placeholders now hold
                    // the alias.
                    sqls.Add(new GenericKV<string, string>(tabs[0], string.Format(selectSqlStringBuilder.ToString(), tabs[0])));
                }
                else
                {
                    List<string> columns = dict_tab_columns_define[tabs[0]];
                    StringBuilder selectSqlStringBuilder = new StringBuilder();
                    selectSqlStringBuilder.Append("select s.dqmc as dwmc,");
                    selectSqlStringBuilder.Append(string.Join(",", columns));
                    selectSqlStringBuilder.AppendFormat(" from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc",
                        mapping.DataTableName, tabs[0], dqdm);
                    sqls.Add(new GenericKV<string, string>(tabs[0], string.Format(selectSqlStringBuilder.ToString(), tabs[0])));
                }

            }
            else//分表
            {
                //包含附属表
                string[] noFenShuAndHasFenShu = Array.FindAll(tabs, itor => !itor.EndsWith("_a")
                    && !itor.EndsWith("_b")
                        && !itor.EndsWith("_c")
                            && !itor.EndsWith("_d")
                                && !itor.EndsWith("_e")
                                    && !itor.EndsWith("_f"));
                // Split case: tables whose names do not end in _a through _f hold the shared
                // columns, and the first of them is taken as the base. This branch needs at least
                // one such unsuffixed table, otherwise indexing [0] throws.
                List<string> firstColumns = dict_tab_columns_define[noFenShuAndHasFenShu[0]];
                // Only the suffixed tables get a query each; the base table never gets one of its
                // own.
                string[] hasFenShu = Array.FindAll(tabs, itor => itor.EndsWith("_a")
                    || itor.EndsWith("_b")
                        || itor.EndsWith("_c")
                            || itor.EndsWith("_d")
                                || itor.EndsWith("_e")
                                    || itor.EndsWith("_f"));
                if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
                {
                    // Each query lists the base columns and then that suffixed table's columns.
                    // Targets T, T_a and T_b give two entries keyed T_a and T_b, both starting
                    // with T's columns, and both read mapping.DataTableName under the suffixed
                    // alias.
                    for (int i = 0; i < hasFenShu.Length; i++)
                    {
                        List<string> columns = dict_tab_columns_define[hasFenShu[i]];
                        StringBuilder selectSqlStringBuilder = new StringBuilder();
                        selectSqlStringBuilder.Append("select s.xxmc as dwmc,");
                        selectSqlStringBuilder.Append(string.Join(",", firstColumns));
                        selectSqlStringBuilder.Append(" , ");
                        selectSqlStringBuilder.Append(string.Join(",", columns));
                        selectSqlStringBuilder.AppendFormat(" from {0} as {1}  join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc",
                            mapping.DataTableName, hasFenShu[i], dqdm);
                        sqls.Add(new GenericKV<string, string>(hasFenShu[i], string.Format(selectSqlStringBuilder.ToString(), hasFenShu[i])));
                    }
                }
                else
                {
                    for (int i = 0; i < hasFenShu.Length; i++)
                    {
                        List<string> columns = dict_tab_columns_define[hasFenShu[i]];
                        StringBuilder selectSqlStringBuilder = new StringBuilder();
                        selectSqlStringBuilder.Append("select s.dqmc as dwmc,");
                        selectSqlStringBuilder.Append(string.Join(",", firstColumns));
                        selectSqlStringBuilder.Append(" , ");
                        selectSqlStringBuilder.Append(string.Join(",", columns));
                        selectSqlStringBuilder.AppendFormat(" from {0} as {1}  join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc",
                            mapping.DataTableName, hasFenShu[i], dqdm);
                        sqls.Add(new GenericKV<string, string>(hasFenShu[i], string.Format(selectSqlStringBuilder.ToString(), hasFenShu[i])));
                    }
                }
            }
            return sqls;
        }
        /// <summary>
        /// 导出教财基表操作
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="jtableNames">教财基表名称（相对流水号的第一个表名）</param>
        /// <param name="ctsExportCompleted"></param>
        /// <returns></returns>
        private Task ExportJBDBF(string dqdm, List<string> jtableNames, Action ctsExportCompleted = null)
        {
            // Creates the target folder on the calling thread, then runs the per-sign loop on a
            // task bound to cts.Token. Cancelling before the task starts leaves it cancelled
            // without running; cancelling during the loop stops it before the next sign.
            string folder = txtSavePath.Text.Trim();
            if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }

            // StartNew runs the body on the thread pool, so every control access inside goes
            // through InvokeTask.
            return Task.Factory.StartNew(() =>
            {

                #region 1~N次导出文件操作
                InvokeTask(() =>
                {
                    btnDaoChu.IsEnabled = false;
                    ctsLoading.Visibility = Visibility.Visible;
                });
                int total = 0;
                int cntSuccess = 0;
                int cntFaild = 0;
                // jtableNames order decides the order in which files are written.
                for (int i = 0; i < jtableNames.Count; i++)
                {
                    #region 操作逻辑，单个jtable的子表分析
                    // Cancellation is checked once per sign, so every sub table of the sign in
                    // progress is still written.
                    if (cts.Token.IsCancellationRequested) { break; }
                    string sign = jtableNames[i];
                    var jLibAccess = DALResolver.Instance.Resolve<IDALJTable>();
                    // The mapping is looked up again for each sign; a sign with no mapping makes
                    // mapping.Items throw, which ends the task with an exception that
                    // btnDaoChu_Click's continuation reports.
                    var mapping = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, sign);
                    // When a mapping targets several DBF tables, the one named exactly like the
                    // sign is removed, matching the split queries where only suffixed tables are
                    // exported. A single-target mapping keeps its only table.
                    var dbNames = mapping.Items.Select(e => e.DBFDB).Distinct().ToList();
                    if (dbNames.Count > 1)
                    {
                        dbNames.Remove(sign);
                    }
                    foreach (var dbName in dbNames)//分表特殊处理
                    {
                        DbDataReader dbDataReader;
                        int lenMax;
                        // Returns a DataTable used for its schema plus an open reader for the
                        // rows; lenMax is what the writer stores as the header's record count. The
                        // using block closes the reader once the file for that table is written.
                        var dt = jLibAccess.GetDBFTableAndReader(dqdm, dbName, mapping, out dbDataReader, out lenMax);
                        using (dbDataReader)
                        {
                            // Suffixes _a to _f become _1 to _6 in the file name, so T_b is
                            // written as T_2.dbf.
                            dt.TableName = ChangeDBFTableName(dbName);
                            InvokeTask(() => { ctsLoading.TipContent = string.Format(@"开始导出文件：{0}", Path.Combine(folder, dt.TableName + ".dbf")); });
                            log.Debug(dt.TableName);
                            // Passing the mapping makes string and date column widths come from
                            // the database definitions of mapping.DataTableName.
                            bool exportSuccess = WriteDBFfile(lenMax, dbDataReader, mapping, Path.Combine(folder, dt.TableName + ".dbf"), dt, GetDataTableColumnNames(dt), dt.TableName);
                            if (!exportSuccess)
                            {
                                log.Error(string.Format("->导出表{0}失败！", dt.TableName));
                                cntFaild++;
                            }
                            else
                            {
                                cntSuccess++;
                            }
                            total++;
                            InvokeTask(() => { ctsLoading.TipContent = string.Format(@"导出文件{0}：{1}", exportSuccess ? "成功" : "失败", Path.Combine(folder, dt.TableName + ".dbf")); });
                        }
                        //清空缓存
                        dt.Clear();
                        dt.Dispose();
                        // After each file the table is cleared and disposed, and a full and a
                        // generation-1 collection are forced before the next table is fetched.
                        GC.Collect();
                        GC.Collect(1);
                    }
                    #endregion
                }
                // Final UI step: a given completion callback replaces the button reset and the
                // summary. Otherwise the summary counts files, and here total grows by one for
                // every file written.
                InvokeTask(() =>
                {
                    if (ctsExportCompleted != null)
                    {
                        ctsExportCompleted();
                        return;
                    }
                    btnDaoChu.IsEnabled = true;
                    ctsLoading.Visibility = Visibility.Hidden;
                    if (total > cntSuccess + cntFaild)
                    {
                        ShowMsgDlg(string.Format(@"总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
                    }
                    else
                    {
                        ShowMsgDlg(string.Format(@"总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
                    }
                });
                #endregion
            }, cts.Token);
        }

        /// <summary>
        /// DBF表名转换
        /// </summary>
        /// <param name="dbfName"></param>
        /// <returns></returns>
        private string ChangeDBFTableName(string dbfName)
        {
            // Only the last two characters are examined. A name shorter than two characters makes
            // Substring throw, and any ending other than _a to _f is returned unchanged, so j3
            // stays j3.
            string preSuffix = dbfName.Substring(dbfName.Length - 2, 2);//后2位
            string suffix = null;
            switch (preSuffix)
            {
                case "_a":
                    suffix = "_1";
                    break;
                case "_b":
                    suffix = "_2";
                    break;
                case "_c":
                    suffix = "_3";
                    break;
                case "_d":
                    suffix = "_4";
                    break;
                case "_e":
                    suffix = "_5";
                    break;
                case "_f":
                    suffix = "_6";
                    break;
            }
            if (suffix != null)
            {
                return dbfName.Substring(0, dbfName.Length - 2) + suffix;
            }
            return dbfName;
        }
        #endregion

        #region ZB表
        private Task ExportZB()
        {
            //选中的ZB表
            List<string> ZBTableName = dgZB.Items.Cast<ZBClass>().Where(t => t.IsChecked).Select(t => t.TableName).ToList();

            // Each checked TableName serves as both the view to generate and the DBF file name.
            // total counts names found in an array built from the same list, so it equals the
            // number of checked rows; three checked rows give total 3.
            List<string> lstDBFTableNames = null;
            lstDBFTableNames = ZBTableName;
            string[] selectedZB = ZBTableName.ToArray();
            int total = ZBTableName.Where(t => selectedZB.Contains(t)).Count();

            string dqdm = _DbfsjdcViewModel_2015.DQDM;

            _ZBTableName = ZBTableName;
            ZBlstDBFTableNames = lstDBFTableNames;
            ZBTotal = total;

            return ExportZBDBF(ZBTableName, dqdm, lstDBFTableNames, total);
        }


        private Task ExportZBDBF(List<string> ZBTableName, string DQDM, List<string> lstDBFTableNames, int total, Action ctsExportCompleted = null)
        {

            // The name lists are read with the same index i and the loop is bounded by
            // lstDBFTableNames, so ZBTableName must be at least as long.
            string folder = txtSavePath.Text.Trim();

            if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }

            // The body runs on a pool thread; UI updates go through InvokeTask and the token is
            // checked once per table.
            return Task.Factory.StartNew(() =>
            {
                #region 1~N次运行，每次运行独自生成一个DBF文件
                InvokeTask(() =>
                {
                    btnDaoChu.IsEnabled = false;
                    ctsLoading.Visibility = Visibility.Visible;
                });
                int cntFaild = 0;
                int cntSuccess = 0;
                for (int i = 0; i < lstDBFTableNames.Count; i++)
                {
                    #region 1~N次运行，每次运行独自生成一个DBF文件
                    if (cts.Token.IsCancellationRequested) { break; }
                    var arView = ZBTableName[i];

                    // The helper builds the whole result for one table in memory before the file
                    // is written.
                    var dt = ZongBiaoTableGenerateHelper.GenerateZongBiaoDataTable(DQDM, arView);
                    // The file name comes from lstDBFTableNames, not from whatever name the helper
                    // gave the table.
                    dt.TableName = lstDBFTableNames[i];
                    InvokeTask(() =>
                    {
                        ctsLoading.TipContent = string.Format(@"开始导出文件：{0}", Path.Combine(folder, dt.TableName + ".dbf"));
                    });
                    //输出arView结果
                    bool exportSuccess = WriteDBFfile(Path.Combine(folder, dt.TableName + ".dbf"), dt, GetDataTableColumnNames(dt), dt.TableName);
                    if (!exportSuccess)
                    {
                        log.Error(string.Format("->导出表{0}失败！", dt.TableName));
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
                        ctsLoading.TipContent = string.Format(@"导出文件{0}：{1}", exportSuccess ? "成功" : "失败", Path.Combine(folder, dt.TableName + ".dbf"));
                    });
                    GC.Collect();
                    GC.Collect(1);
                    #endregion
                }
                InvokeTask(() =>
                {
                    if (ctsExportCompleted != null)
                    {
                        ctsExportCompleted();
                        return;
                    }
                    btnDaoChu.IsEnabled = true;
                    ctsLoading.Visibility = Visibility.Hidden;
                    // If the loop stopped on cancellation, fewer files were counted than total and
                    // the difference is reported as not run; total 5 with 2 written and none
                    // failed reports 3 cancelled.
                    if (total > cntSuccess + cntFaild)
                    {
                        ShowMsgDlg(string.Format(@"总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
                    }
                    else
                    {
                        ShowMsgDlg(string.Format(@"总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
                    }
                });
                #endregion
            }, cts.Token);
        }
        #endregion

        #region FXB表
        private Task ExportFXB()
        {
            //选中的FXB表
            List<string> FXBTableName = dgFXB.Items.Cast<FXBClass>().Where(t => t.IsChecked).Select(t => t.TableName).ToList();
            //变更名称
            List<string> FXBTableNameEx = dgFXB.Items.Cast<FXBClass>().Where(t => t.IsChecked).Select(t => t.TableNameEx).ToList();

            // TableName and TableNameEx come from the same filtered, ordered rows, so index i
            // refers to one row in both lists; TableNameEx is passed to the generator and later
            // names the file.
            List<string> lstDBFTableNames = null;
            lstDBFTableNames = FXBTableName;
            string[] selectedFXB = FXBTableName.ToArray();
            int total = FXBTableName.Where(t => selectedFXB.Contains(t)).Count();

            string dqdm = _DbfsjdcViewModel_2015.DQDM;

            _FXBTableName = FXBTableName;
            FXBlstDBFTableNames = lstDBFTableNames;
            FXBTotal = total;

            return ExportFXBDBF(FXBTableName, dqdm, lstDBFTableNames, total, FXBTableNameEx);

        }

        private Task ExportFXBDBF(List<string> FXBTableName, string DQDM, List<string> lstDBFTableNames, int total, List<string> TableNameEx, Action ctsExportCompleted = null)
        {
            // The try only covers scheduling the task. Exceptions inside the task do not reach
            // this catch; they end the returned task with an exception instead. The finally
            // re-enables the button as soon as the task is queued.
            try
            {
                string folder = txtSavePath.Text.Trim();
                if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }
                return Task.Factory.StartNew(() =>
                {
                    #region 1~N次运行，每次运行独自生成一个DBF文件
                    InvokeTask(() =>
                    {
                        btnDaoChu.IsEnabled = false;
                        ctsLoading.Visibility = Visibility.Visible;
                    });
                    int cntFaild = 0;
                    int cntSuccess = 0;
                    for (int i = 0; i < lstDBFTableNames.Count; i++)
                    {
                        #region 操作逻辑，单个dt
                        if (cts.Token.IsCancellationRequested) { break; }
                        var arView = FXBTableName[i];
                        // A null result stops the whole FXB export: the token is cancelled, the
                        // loader is hidden and the button enabled, and the task returns without
                        // the summary dialog.
                        var dt = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoDataTable(DQDM, arView, TableNameEx[i]);
                        if (dt == null)
                        {
                            cts.Cancel();
                            InvokeTask(() =>
                            {
                                ctsLoading.Visibility = Visibility.Hidden;
                                btnDaoChu.IsEnabled = true;
                            });
                            return;
                        }
                        // TableNameEx, not TableName, becomes the FXB file name.
                        dt.TableName = TableNameEx[i];
                        InvokeTask(() =>
                        {
                            ctsLoading.TipContent = string.Format(@"开始导出文件：{0}", Path.Combine(folder, dt.TableName + ".dbf"));
                        });
                        bool exportSuccess = WriteDBFfile(Path.Combine(folder, dt.TableName + ".dbf"), dt, GetDataTableColumnNames(dt), dt.TableName);
                        if (!exportSuccess)
                        {
                            log.Error(string.Format("->导出表{0}失败！", dt.TableName));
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
                            ctsLoading.TipContent = string.Format(@"导出文件{0}：{1}", exportSuccess ? "成功" : "失败", Path.Combine(folder, dt.TableName + ".dbf"));
                        });
                        GC.Collect();
                        GC.Collect(1);
                        #endregion
                    }
                    InvokeTask(() =>
                    {
                        if (ctsExportCompleted != null)
                        {
                            ctsExportCompleted();
                            return;
                        }
                        btnDaoChu.IsEnabled = true;
                        ctsLoading.Visibility = Visibility.Hidden;
                        if (total > cntSuccess + cntFaild)
                        {
                            ShowMsgDlg(string.Format(@"总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
                        }
                        else
                        {
                            ShowMsgDlg(string.Format(@"总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
                        }
                    });
                    #endregion
                }, cts.Token);
            }
            catch (Exception ex)
            {
                // When scheduling fails the caller receives null, so btnDaoChu_Click attaches no
                // error continuation.
                System.Windows.MessageBox.Show("导出分析表失败！错误提示为：" + ex, "警告", MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
                return null;
            }
            finally
            {
                this.btnDaoChu.IsEnabled = true;
            }
        }
        #endregion

        #region GLB表
        private Task ExportGLB()
        {
            //选中的GLB表
            List<string> GLBTableName = dgGLB.Items.Cast<GLBClass>().Where(t => t.IsChecked).Select(t => t.TableName).ToList();
            // Four lists come from the same checked rows in grid order, so ExportGLBDBF finds
            // name, query table, level and name suffix at the same index.
            List<string> GLBTableNameEx = dgGLB.Items.Cast<GLBClass>().Where(t => t.IsChecked).Select(t => t.TableNameEx).ToList();
            List<string> GLBLevel = dgGLB.Items.Cast<GLBClass>().Where(t => t.IsChecked).Select(t => t.lsjbdm).ToList();
            List<string> GLBLsjbmc = dgGLB.Items.Cast<GLBClass>().Where(t => t.IsChecked).Select(t => t.biaoti2ex).ToList();

            List<string> lstDBFTableNames = null;
            lstDBFTableNames = GLBTableName;
            string[] selectedGLB = GLBTableName.ToArray();
            int total = GLBTableName.Where(t => selectedGLB.Contains(t)).Count();

            string dqdm = _DbfsjdcViewModel_2015.DQDM;

            _GLBTableName = GLBTableName;
            GLBlstDBFTableNames = lstDBFTableNames;
            GLBTotal = total;
            _GLBLevel = GLBLevel;
            return ExportGLBDBF(GLBTableName, GLBTableNameEx, GLBLevel, dqdm, lstDBFTableNames, total, GLBLsjbmc);
        }



        private Task ExportGLBDBF(List<string> GLBTableName, List<string> GLBTableNameEx, List<string> GLBLevel, string DQDM, List<string> lstDBFTableNames, int total, List<string> GLBLsjbmc, Action ctsExportCompleted = null)
        {
            //添加文件夹
            string folder = txtSavePath.Text.Trim();

            // The folder is created on the UI thread before the task starts.
            if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }

            // As in the FXB variant, this catch sees only failures in creating the task; it
            // cancels, hides the loader and rethrows to btnDaoChu_Click's catch.
            try
            {
                return Task.Factory.StartNew(() =>
                {
                    #region 1~N次运行，每次运行独自生成一个DBF文件

                    InvokeTask(() =>
                    {
                        btnDaoChu.IsEnabled = false;
                        ctsLoading.Visibility = Visibility.Visible;
                        ctsLoading.TipContent = @"正在导出文件。";
                    });
                    int cntFaild = 0;
                    int cntSuccess = 0;
                    // The loop is bounded by lstDBFTableNames, while GLBTableNameEx and GLBLsjbmc
                    // are read at the same index.
                    for (int i = 0; i < lstDBFTableNames.Count; i++)
                    {
                        #region 操作逻辑，单个glb
                        if (cts.Token.IsCancellationRequested) { break; }
                        // An entry is kept when its first two characters or its full name appear
                        // in GLBTableName; ExportGLB passes the same list for both, so each
                        // checked entry is kept.
                        if (!GLBTableName.Any(t => t == lstDBFTableNames[i].Substring(0, 2)) && !GLBTableName.Any(t => t == lstDBFTableNames[i]))
                        {
                            continue;
                        }
                        var dalGlb = DALResolver.Instance.Resolve<IDALGlbInfo>();
                        DbDataReader dbDataReader;
                        int lenMax;
                        // Queries by TableNameEx and region; the reader stays open through the
                        // write and is closed by the using block.
                        var dt = dalGlb.SelectDataTableAndDbDataReaderForDBF(GLBTableNameEx[i], DQDM, out dbDataReader, out lenMax);
                        using (dbDataReader)
                        {
                            // A missing table stops the whole GLB export: a warning is shown, the
                            // token is cancelled, the loader is hidden and the task returns
                            // without a summary.
                            if (dt == null)
                            {
                                MessageBox.Show("导出表" + lstDBFTableNames[i] + "不存在！", "警告");
                                InvokeTask(() => { btnDaoChu.IsEnabled = true; });
                                log.Error(string.Format("->导出表{0}不存在！", lstDBFTableNames[i]));
                                cts.Cancel();
                                InvokeTask(() => { this.ctsLoading.Visibility = Visibility.Hidden; });
                                return;
                            }
                            // The DataTable is named after TableName; the file name adds biaoti2ex
                            // below.
                            dt.TableName = lstDBFTableNames[i];
                            InvokeTask(() =>
                            {
                                ctsLoading.TipContent = string.Format(@"开始导出文件：{0}", Path.Combine(folder, dt.TableName + ".dbf"));
                            });
                            // No mapping is passed, so string and date widths come from the dqmc
                            // rule or the default of 9 in the writer. The file is the trimmed
                            // TableName plus the row's biaoti2ex, so TableName G1 and biaoti2ex X
                            // give G1X.dbf; the progress text after the write shows the name
                            // without the suffix.
                            bool exportSuccess = WriteDBFfile(lenMax, dbDataReader, null, Path.Combine(folder, dt.TableName.Trim() + GLBLsjbmc[i].ToString() + ".dbf"), dt, GetDataTableColumnNames(dt), dt.TableName.Trim() + GLBLsjbmc[i].ToString());
                            if (!exportSuccess)
                            {
                                log.Error(string.Format("->导出表{0}失败！", dt.TableName));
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
                                ctsLoading.TipContent = string.Format(@"导出文件{0}：{1}", exportSuccess ? "成功" : "失败", Path.Combine(folder, dt.TableName + ".dbf"));
                            });
                        }
                        GC.Collect();
                        GC.Collect(1);
                        #endregion
                    }
                    InvokeTask(() =>
                    {
                        if (ctsExportCompleted != null)
                        {
                            ctsExportCompleted();
                            return;
                        }
                        btnDaoChu.IsEnabled = true;
                        ctsLoading.Visibility = Visibility.Hidden;
                        if (total > cntSuccess + cntFaild)
                        {
                            ShowMsgDlg(string.Format(@"总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
                        }
                        else
                        {
                            ShowMsgDlg(string.Format(@"总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
                        }
                    });
                    #endregion
                }, cts.Token);
            }
            catch (Exception)
            {
                MessageBox.Show("ddddf");
                this.cts.Cancel();
                this.ctsLoading.Visibility = Visibility.Hidden;
                throw;
            }

        }

        /// <summary>
        /// 获取过录表数据
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="DQDM"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        private DataTable GetTableInfo(string tablename, string DQDM, string lsjbdm)
        {
            var dalGlb = DALResolver.Instance.Resolve<IDALGlbInfo>();
            return null;
        }


        #endregion

        #region DMB方法
        private Task ExportDMB()
        {
            //选中的DMB表
            List<string> DMBTableName = dgDMB.Items.Cast<DMBClass>().Where(t => t.IsChecked).Select(t => t.MC).ToList();
            List<string> DMBTableNo = dgDMB.Items.Cast<DMBClass>().Where(t => t.IsChecked).Select(t => t.BH).ToList();

            // MC, the display name, becomes the file name and BH the code sent to GetCodeTable,
            // index-aligned. total counts every name whenever the array is non-empty, so it equals
            // the number of checked rows.
            List<string> lstDBFTableNames = null;
            lstDBFTableNames = DMBTableName;
            string[] selectDMB = DMBTableName.ToArray();
            int total = DMBTableName.Where(t => selectDMB.Any()).Count();

            string dqdm = _DbfsjdcViewModel_2015.DQDM;

            return ExportDMBDBF(DMBTableName, DMBTableNo, dqdm, lstDBFTableNames, total);
        }

        private Task ExportDMBDBF(List<string> DMBTableName, List<string> DMBTableNo, string DQDM, List<string> lstDBFTableNames, int total, Action ctsExportCompleted = null)
        {
            string folder = txtSavePath.Text.Trim();

            if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }
            return Task.Factory.StartNew(() =>
            {
                InvokeTask(() =>
                {
                    btnDaoChu.IsEnabled = false;
                    ctsLoading.Visibility = Visibility.Visible;
                });
                int cntFaild = 0;
                int cntSuccess = 0;
                #region 1~N次运行，每次运行独自生成一个DBF文件
                // Writes one file per checked code table, in grid order.
                for (int i = 0; i < lstDBFTableNames.Count; i++)
                {
                    #region 操作逻辑，单个dt

                    if (cts.Token.IsCancellationRequested) { break; }
                    //获取数据
                    var dalDMB = DALResolver.Instance.Resolve<IDALCode>();
                    // Reads the view model's DQDM at this point rather than the DQDM argument
                    // captured when the export started.
                    System.Data.DataTable dt = dalDMB.GetCodeTable(DMBTableNo[i], _DbfsjdcViewModel_2015.DQDM);
                    // The table and file are named after MC. Because those names start with none
                    // of F, Z or j, the numeric code columns fall under the width-13 rule in the
                    // writer.
                    dt.TableName = lstDBFTableNames[i];
                    InvokeTask(() =>
                    {
                        ctsLoading.TipContent = string.Format(@"开始导出文件：{0}", Path.Combine(folder, dt.TableName + ".dbf"));
                    });
                    bool exportSuccess = WriteDBFfile(Path.Combine(folder, dt.TableName + ".dbf"), dt, GetDataTableColumnNames(dt), dt.TableName);
                    if (!exportSuccess)
                    {
                        log.Error(string.Format("->导出表{0}失败！", dt.TableName));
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
                        ctsLoading.TipContent = string.Format(@"导出文件{0}：{1}", exportSuccess ? "成功" : "失败", Path.Combine(folder, dt.TableName + ".dbf"));
                    });
                    GC.Collect();
                    GC.Collect(1);
                }
                #endregion
                InvokeTask(() =>
                    {
                        if (ctsExportCompleted != null)
                        {
                            ctsExportCompleted();
                            return;
                        }
                        btnDaoChu.IsEnabled = true;
                        ctsLoading.Visibility = Visibility.Hidden;
                        if (total > cntSuccess + cntFaild)
                        {
                            ShowMsgDlg(string.Format(@"总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
                        }
                        else
                        {
                            ShowMsgDlg(string.Format(@"总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
                        }
                    });
                #endregion
            }, cts.Token);
        }
        #endregion

        #region 类型转换

        private Dictionary<string, char> ConvertColumnType(string tableName)
        {
            return null;
        }

        /// <summary>
        /// 将字符串按gb2312编码转换为定长字节数组
        /// </summary>
        /// <param name="tempStr"></param>
        /// <param name="limitLength"></param>
        /// <param name="needAppendWhiteSpace"></param>
        /// <returns></returns>
        private byte[] ConvertStringToBytes(string tempStr, int limitLength, bool needAppendWhiteSpace = false)
        {
            // Produces exactly limitLength gb2312 bytes: longer input is cut, and shorter input is
            // copied with the rest filled by spaces when needAppendWhiteSpace is set, or by zero
            // bytes otherwise. With limit 11 the name abc becomes three letter bytes and eight
            // zeros; with limit 13 and padding, 12 becomes two digit bytes and eleven spaces.
            // Encoding errors show a message and give null.
            byte[] temp_bytes = null;
            try
            {
                // Three long names are replaced by shorter ones before encoding; the match applies
                // to any string passed here, field names and cell text alike.
                switch (tempStr)
                {
                    case "originaldqdm":
                        tempStr = "org_dqdm";
                        break;
                    case "sourcelsgxmc":
                        tempStr = "src_lsgxmc";
                        break;
                    case "sourcelsgxdm":
                        tempStr = "src_lsgxdm";
                        break;

                }
                // gb2312 stores each Chinese character in two bytes, so a five-character Chinese
                // name takes 10 bytes; every limit here is a byte count.
                byte[] sourceBytes = System.Text.Encoding.GetEncoding("gb2312").GetBytes(tempStr);
                byte[] targetBytes = null;
                if (sourceBytes.Length == limitLength)
                {
                    targetBytes = sourceBytes;
                }
                else if (sourceBytes.Length > limitLength)
                {
                    targetBytes = new byte[limitLength];
                    for (int i = 0; i < limitLength; i++)
                    {
                        targetBytes[i] = sourceBytes[i];
                    }
                }
                else if (sourceBytes.Length < limitLength)
                {
                    targetBytes = new byte[limitLength];
                    //为了保证转换不去除字符串内部的空格需要读取编码后的字节数目
                    for (int i = 0; i < sourceBytes.Length; i++)
                    {
                        targetBytes[i] = sourceBytes[i];
                    }
                    if (needAppendWhiteSpace)
                    {
                        for (int i = sourceBytes.Length; i < limitLength; i++)
                        {
                            // Byte 32 is the ASCII space, so short data values are left-aligned
                            // and space-filled.
                            targetBytes[i] = 32;
                        }
                    }
                }
                else
                {
                    targetBytes = null;
                }
                temp_bytes = targetBytes;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                temp_bytes = null;
            }
            return temp_bytes;
        }


        /// <summary>
        /// 重写评估类型函数，增加字段类型判断
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private Dictionary<string, char> ConvertColumnType(DataTable dt, string tableName)
        {
            // Maps each column's .NET type to a dBASE type letter: integer, floating and decimal
            // types give N, DateTime gives D, and everything else, Int16 included, gives C. Keys
            // are lower-cased, so two columns that differ only in case share the first column's
            // entry.
            var dict = new Dictionary<string, char>();
            foreach (DataColumn dr in dt.Columns)
            {
                var colName = dr.ColumnName;//列名
                var colType = dr.DataType.ToString();//列类型

                // Starting at C means any type not listed below is written as text.
                char colDbildcType = 'C';

                switch (colType)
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
                        colDbildcType = 'N';
                        break;
                    case "System.DateTime":
                        // Dates become D fields, written as 8-byte yyyyMMdd text.
                        colDbildcType = 'D';
                        break;
                    case "System.Int16":
                    case "System.String":
                    default:
                        colDbildcType = 'C';
                        break;
                }

                if (!dict.ContainsKey(colName.ToLower()))
                {
                    dict.Add(colName.ToLower(), colDbildcType);
                }
            }
            return dict;
        }
        #endregion

        #endregion
        #region 导出DBF
        /// <summary>
        /// 从DbDataReader读取数据导出DBF文件
        /// </summary>
        /// <param name="count">写入文件头的记录数</param>
        /// <param name="DbDataReaderdr">数据读取器</param>
        /// <param name="mapping">映射关系</param>
        /// <param name="filepath">DBF文件路径</param>
        /// <param name="dt">该文件对应的数据表结构</param>
        /// <param name="columnNames">列名</param>
        /// <param name="tableName">表名</param>
        /// <param name="nametype">列类型</param>
        private bool WriteDBFfile(int count, DbDataReader DbDataReaderdr, ModelJTableMapping mapping, string filepath, DataTable dt, List<string> columnNames, string tableName, Dictionary<string, char> nametype = null)
        {
            //为当前表添加nametype列转换
            nametype = ConvertColumnType(dt, tableName);

            // Streams rows from the reader into a new dBASE III file. The header's record count is
            // the count argument, not a tally of rows read, and every column width is fixed before
            // any row is seen. Any nametype argument is replaced by ConvertColumnType at the
            // start, and success is judged only by the file existing afterwards.
            FileStream objFileStream = null;
            BinaryWriter objBinaryWriter = null;

            try
            {
                int rows = count;
                int columns = dt.Columns.Count;
                // FileMode.Create replaces an existing file of the same name.
                objFileStream = new FileStream(filepath, FileMode.Create, FileAccess.Write);
                objBinaryWriter = new BinaryWriter(objFileStream);
                byte[] temp_bytes;
                byte byte_temp;

                #region dbf格式头定义
                //dbf格式定义
                //0 Version
                //1 Date of last update
                //2 Number of records in data file
                //3 Length of header structure
                //4 Length of each record
                //5-7 Reserved; fill with zeros
                //8 Flag indicating incomplete transaction
                //9 Encryption flag
                //10-11 Reserved for dBASE in a multiuser environment
                //12 Production .MDX flag; 01H if a .MDX file exists, 00H if not
                //13 Language driver ID
                //14-15 Reserved; fill with zeros
                //16－n Field subrecords; the number of fields determines the number of field subrecords
                //n+1 End of field terminator
                #endregion

                #region 计算数据字段长度
                int[] columnWidth = new int[columns];
                int Length = 0;
                for (int i = 0; i < columns; i++)
                {
                    Length = 0;
                    // Only string and date columns get a length here; other columns start at 0 and
                    // are set by the rules below.
                    if (dt.Columns[i].DataType.ToString() == "System.String" || dt.Columns[i].DataType.ToString() == "System.DateTime")
                    {
                        if (mapping != null)
                        {
                            var tableName1 = mapping.DataTableName;
                            var columnName = columnNames[i];
                            //得到列的长度
                            var jLibAccess = DALResolver.Instance.Resolve<IDALJTable>();
                            // With a mapping, the length is the database definition of the column
                            // in mapping.DataTableName.
                            Length = jLibAccess.GetColumnLength(tableName1, columnName);
                        }
                        else if (columnNames[i] == "dqmc")
                        {
                            var columnName = columnNames[i];
                            //得到列的长度
                            var jLibAccess = DALResolver.Instance.Resolve<IDALJTable>();
                            // A region name column looks up its length without a table name.
                            Length = jLibAccess.GetColumnLength(null, columnName);
                        }
                        else
                        {
                            // Other string or date columns default to 9 characters, which becomes
                            // width 18 after doubling.
                            Length = 9;
                        }
                    }
                    //val: Field Name (10 bytes)
                    //char:Field Type (1 byte)
                    //byte:Field Length (1 byte)
                    //byte:Field Decimal Count (1 byte)
                    //byte*14:Reserved bytes (version < 7 )

                    char ditType = 'C';
                    // Lookups use the lower-cased name, matching how ConvertColumnType stored its
                    // keys.
                    if (nametype.ContainsKey(columnNames[i].ToLower()))
                    {
                        ditType = (char)nametype[columnNames[i].ToLower()];
                    }
                    //分值列长度固定为8
                    if (tableName.StartsWith("F") && ditType == 'N')
                    {
                        Length = 8;
                    }
                    //JB表Decimal型数字字段，采用Decimal型写入数据可以修正格式为小数型数据，如果为浮点型会提示：Attempt to set invalid precision in double
                    else if (tableName.StartsWith("j") && dt.Columns[columnNames[i]].DataType.Name == "Decimal")
                    {
                        // Decimal columns of j tables also get length 8, whatever their database
                        // length.
                        Length = 8;
                    }
                    else if (ditType == 'N')
                    {
                        // Numeric columns not caught by the rules above get length 1, which the
                        // minimum then turns into width 13.
                        Length = 1;
                    }
                    // Width is twice the length, with a floor of 13: length 1 gives 13, 8 gives
                    // 16, 9 gives 18 and 200 gives 255.
                    columnWidth[i] = Length * 2 < 13 ? 13 : Math.Min(Length * 2, 255); //加boolean * 2 for Double width          
                }
                #endregion

                #region DBF头区域
                //Version
                byte_temp = (byte)0x3; objBinaryWriter.Write(byte_temp);
                //Date of last update
                temp_bytes = new byte[3];
                // The last-update date takes three bytes: the year minus 1900, then the month and
                // the day.
                int year = DateTime.Now.Year - 1900; temp_bytes[0] = Convert.ToByte(year);
                temp_bytes[1] = Convert.ToByte(DateTime.Now.Month);
                temp_bytes[2] = (byte)DateTime.Now.Day;
                objBinaryWriter.Write(temp_bytes);
                //Number of records in data file
                objBinaryWriter.Write(rows);
                //Length of header structure
                year = 32 + 1 + columns * 32;
                // Header length is 32 fixed bytes, 32 per field descriptor and one terminator
                // byte, so five columns give 32 + 160 + 1 = 193. The variable year is only reused
                // here as a scratch integer.
                objBinaryWriter.Write((Int16)year);
                // Date columns are forced to width 8 to hold yyyyMMdd, overriding the doubled
                // length.
                for (int i = 0; i < columns; i++)
                {
                    if (nametype.ContainsKey(columnNames[i].ToLower()) && nametype[columnNames[i].ToLower()] == 'D')
                    {
                        columnWidth[i] = 8;
                    }
                }
                // Record length starts at 1 for the deletion-flag byte; widths 13, 16 and 8 give 1
                // + 37 = 38.
                year = 1;
                for (int i = 0; i < columns; i++)
                {
                    year = year + columnWidth[i];
                }
                //Length of each record
                objBinaryWriter.Write((Int16)year);
                // Together with the version, date, record count and the two lengths (1 + 3 + 4 + 2
                // + 2 bytes), these 20 zero bytes complete the 32-byte fixed header.
                temp_bytes = new byte[20];
                //Reserved; fill with zeros
                objBinaryWriter.Write(temp_bytes);
                #endregion

                #region DBF列定义区域
                for (int i = 0; i < columns; i++)
                {
                    string val = columnNames[i];
                    // Each descriptor is 32 bytes: an 11-byte zero-padded name, the type letter, 4
                    // zero bytes, the length byte, and 15 bytes whose first is the decimal count.
                    // Names longer than 11 gb2312 bytes are cut.
                    temp_bytes = ConvertStringToBytes(val, 11);
                    objBinaryWriter.Write(temp_bytes);
                    char ditType = 'C';
                    if (nametype.ContainsKey(val.ToLower()))
                    {
                        ditType = (char)nametype[val.ToLower()];
                    }
                    // The type letter is written as its single ASCII byte.
                    byte_temp = (byte)ditType;//type  
                    objBinaryWriter.Write(byte_temp);
                    temp_bytes = new byte[4];
                    objBinaryWriter.Write(temp_bytes);//All zero
                    Length = columnWidth[i];
                    // The field length is a single byte; columnWidth is capped at 255 above.
                    byte_temp = (byte)Length;
                    objBinaryWriter.Write(byte_temp);//Field Length			
                    //字段小数位数 ：如果DbType为N，则修改容纳小数位数的标记为2位+字符'.'，这样不会影响到“分值字段”的特殊处理
                    temp_bytes = new byte[15];//All zero
                    //处理分值字段
                    if (tableName.StartsWith("F") && ditType == 'N' && val.StartsWith("z"))
                    {
                        // In F and G tables, numeric columns whose names start with z get 2
                        // decimals, as do Decimal columns of j tables; every other column keeps a
                        // decimal count of 0.
                        temp_bytes[0] = 0x2;
                    }
                    if (tableName.StartsWith("G") && ditType == 'N' && val.StartsWith("z"))
                    {
                        temp_bytes[0] = 0x2;
                    }
                    //JB表Decimal型数字字段，采用Decimal型写入数据可以修正格式为小数型数据，如果为浮点型会提示：Attempt to set invalid precision in double
                    if (tableName.StartsWith("j") && dt.Columns[val].DataType.Name == "Decimal")
                    {
                        temp_bytes[0] = 0x2;
                    }

                    objBinaryWriter.Write(temp_bytes);
                }
                //数据头结束标志         
                byte_temp = (byte)13; objBinaryWriter.Write(byte_temp);
                #endregion

                #region DBF数据
                //Fields
                {
                    // Each row writes the flag byte and then every column as text fitted to its
                    // width. Ordinal i assumes the reader's columns come in the same order as
                    // dt's.
                    while (DbDataReaderdr.Read())
                    {
                        byte_temp = (byte)32; objBinaryWriter.Write(byte_temp);//0x20:有效记录	
                        for (int i = 0; i < columns; i++)
                        {
                            var temp = DbDataReaderdr.GetValue(i);
                            if (temp != null)
                            {
                                double temp_double;
                                // Values whose text parses as -999999 are written as blanks,
                                // whether they are the number -999999 or the text -999999.
                                if (double.TryParse(temp.ToString(), out temp_double) && Equals(temp_double, -999999d))
                                {
                                    temp = "";
                                }
                                if (temp is DateTime)
                                {
                                    // Dates become eight digits, year then two-digit month and
                                    // day, in the invariant culture.
                                    temp = ((DateTime)temp).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                                }
                                // Every value is fitted to exactly its column width, so each
                                // record matches the record length written in the header.
                                temp_bytes = ConvertStringToBytes(temp.ToString(), columnWidth[i], true);
                                objBinaryWriter.Write(temp_bytes);
                            }
                            else
                            {
                                // A null value becomes a field of spaces; DBNull takes the branch
                                // above and also yields spaces, because its text is empty.
                                temp_bytes = ConvertStringToBytes("", columnWidth[i], true);
                                objBinaryWriter.Write(temp_bytes);
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors are shown but not rethrown; the caller learns the outcome only through
                // the file-existence check below.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (objBinaryWriter != null)
                {
                    objBinaryWriter.Close();
                    objBinaryWriter.Dispose();
                }

                if (objFileStream != null)
                {
                    objFileStream.Close();
                    objFileStream.Dispose();
                }
                nametype.Clear();
            }

            // Success is judged only by the file existing, which holds from the moment the stream
            // was opened.
            return File.Exists(filepath);
        }


        /// <summary>
        /// 将DataTable导出为DBF文件
        /// </summary>
        /// <param name="filepath">DBF文件路径</param>
        /// <param name="dt">该文件对应的数据</param>
        /// <param name="columnNames">列名</param>
        /// <param name="tableName">表名</param>
        /// <param name="nametype">列类型</param>
        private bool WriteDBFfile(string filepath, DataTable dt, List<string> columnNames, string tableName, Dictionary<string, char> nametype = null)
        {
            //为当前表添加nametype列转换
            nametype = ConvertColumnType(dt, tableName);

            // Writes the same file layout as the reader overload, but the record count is
            // dt.Rows.Count and each column's length is the longest value text found in that
            // column.
            FileStream objFileStream = null;
            BinaryWriter objBinaryWriter = null;

            try
            {
                int rows = dt.Rows.Count;
                int columns = dt.Columns.Count;
                objFileStream = new FileStream(filepath, FileMode.Create, FileAccess.Write);
                objBinaryWriter = new BinaryWriter(objFileStream);
                byte[] temp_bytes;
                byte byte_temp;

                #region dbf格式头定义
                //dbf格式定义
                //0 Version
                //1 Date of last update
                //2 Number of records in data file
                //3 Length of header structure
                //4 Length of each record
                //5-7 Reserved; fill with zeros
                //8 Flag indicating incomplete transaction
                //9 Encryption flag
                //10-11 Reserved for dBASE in a multiuser environment
                //12 Production .MDX flag; 01H if a .MDX file exists, 00H if not
                //13 Language driver ID
                //14-15 Reserved; fill with zeros
                //16－n Field subrecords; the number of fields determines the number of field subrecords
                //n+1 End of field terminator
                #endregion

                #region 计算数据字段长度
                int[] columnWidth = new int[columns];
                int Length = 0;
                for (int j = 0; j < columns; j++)
                {
                    Length = 0;
                    // Lengths are counted in characters of ToString, not gb2312 bytes, so a column
                    // whose longest value has 7 characters gets width 14.
                    for (int i = 0; i < rows; i++)
                    {
                        //获取（i,j）单元格的值
                        if (dt.Rows[i][j].ToString() != null && dt.Rows[i][j].ToString() != "" && dt.Rows[i][j].ToString().Length > Length)
                            Length = dt.Rows[i][j].ToString().Length;
                    }

                    //val: Field Name (10 bytes)
                    //char:Field Type (1 byte)
                    //byte:Field Length (1 byte)
                    //byte:Field Decimal Count (1 byte)
                    //byte*14:Reserved bytes (version < 7 )

                    char ditType = 'C';
                    if (nametype.ContainsKey(columnNames[j].ToLower()))
                    {
                        ditType = (char)nametype[columnNames[j].ToLower()];
                    }
                    #region 分值列处理
                    //分值列输出类型修改为double型，并指定小数为占2位
                    if (tableName.StartsWith("F") || tableName.StartsWith("Z"))
                    {
                        // F and Z tables put numeric columns at length 8, or width 16; their
                        // non-numeric columns skip the rules below and keep the measured length.
                        if (ditType == 'N')
                        {
                            Length = 8;
                        }
                    }
                    #endregion
                    //JB表Decimal型数字字段，采用Decimal型写入数据可以修正格式为小数型数据，如果为浮点型会提示：Attempt to set invalid precision in double
                    else if (tableName.StartsWith("j") && dt.Columns[columnNames[j]].DataType.Name == "Decimal")
                    {
                        Length = 8;
                    }
                    else if (ditType == 'N')
                    {
                        // Other numeric columns drop the measured length and get length 1, which
                        // means width 13.
                        Length = 1;
                    }
                    columnWidth[j] = Length * 2 < 13 ? 13 : Math.Min(Length * 2, 255); //加boolean * 2 for Double width    
                }
                #endregion

                #region DBF头区域
                //Version
                byte_temp = (byte)0x3; objBinaryWriter.Write(byte_temp);
                //Date of last update
                temp_bytes = new byte[3];
                int year = DateTime.Now.Year - 1900; temp_bytes[0] = Convert.ToByte(year);
                temp_bytes[1] = Convert.ToByte(DateTime.Now.Month);
                temp_bytes[2] = (byte)DateTime.Now.Day;
                objBinaryWriter.Write(temp_bytes);
                //Number of records in data file
                objBinaryWriter.Write(rows);
                //Length of header structure
                year = 32 + 1 + columns * 32;
                objBinaryWriter.Write((Int16)year);
                for (int i = 0; i < columns; i++)
                {
                    if (nametype.ContainsKey(columnNames[i].ToLower()) && nametype[columnNames[i].ToLower()] == 'D')
                    {
                        // Date widths are reset to 8 after measuring, so a longer measured date
                        // text still gets a field of 8.
                        columnWidth[i] = 8;
                    }
                }
                year = 1;
                for (int i = 0; i < columns; i++)
                {
                    year = year + columnWidth[i];
                }
                //Length of each record
                objBinaryWriter.Write((Int16)year);
                temp_bytes = new byte[20];
                //Reserved; fill with zeros
                objBinaryWriter.Write(temp_bytes);
                #endregion

                #region DBF列定义区域
                for (int i = 0; i < columns; i++)
                {
                    string val = columnNames[i];
                    // Field names are cut and zero-padded to 11 bytes, as in the reader overload.
                    temp_bytes = ConvertStringToBytes(val, 11);
                    objBinaryWriter.Write(temp_bytes);
                    char ditType = 'C';
                    if (nametype.ContainsKey(val.ToLower()))
                    {
                        ditType = (char)nametype[val.ToLower()];
                    }
                    byte_temp = (byte)ditType;//type  
                    objBinaryWriter.Write(byte_temp);
                    temp_bytes = new byte[4];
                    objBinaryWriter.Write(temp_bytes);//All zero
                    Length = columnWidth[i];
                    byte_temp = (byte)Length;
                    objBinaryWriter.Write(byte_temp);//Field Length			
                    //字段小数位数 ：如果DbType为N，则修改容纳小数位数的标记为2位+字符'.'，这样不会影响到“分值字段”的特殊处理
                    temp_bytes = new byte[15];//All zero
                    //处理分值字段
                    if (tableName.StartsWith("F") && ditType == 'N' && val.StartsWith("f"))
                    {
                        // Here F tables give 2 decimals to numeric columns starting with f and Z
                        // tables to those starting with z; Decimal columns of j tables also get 2.
                        temp_bytes[0] = 0x2;
                    }
                    if (tableName.StartsWith("Z") && ditType == 'N' && val.StartsWith("z"))
                    {
                        temp_bytes[0] = 0x2;
                    }
                    //JB表Decimal型数字字段，采用Decimal型写入数据可以修正格式为小数型数据，如果为浮点型会提示：Attempt to set invalid precision in double
                    if (tableName.StartsWith("j") && dt.Columns[val].DataType.Name == "Decimal")
                    {
                        temp_bytes[0] = 0x2;
                    }

                    objBinaryWriter.Write(temp_bytes);
                }
                //数据头结束标志         
                byte_temp = (byte)13; objBinaryWriter.Write(byte_temp);
                #endregion

                #region DBF数据
                //Fields
                {
                    int i;
                    object temp;
                    // Rows are written in DataTable order, each as the 0x20 flag byte followed by
                    // the column texts at their fixed widths.
                    for (i = 0; i < rows; i++)
                    {
                        byte_temp = (byte)32; objBinaryWriter.Write(byte_temp);//0x20:有效记录	
                        for (int j = 0; j < columns; j++)
                        {
                            // Missing cells arrive as DBNull, whose empty text becomes a field of
                            // spaces.
                            temp = dt.Rows[i][j];
                            if (temp != null)
                            {
                                double temp_double;
                                if (double.TryParse(temp.ToString(), out temp_double) && Equals(temp_double, -999999d))
                                {
                                    temp = "";
                                }
                                if (temp is DateTime)
                                {
                                    temp = ((DateTime)temp).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                                }
                                temp_bytes = ConvertStringToBytes(temp.ToString(), columnWidth[j], true);
                                objBinaryWriter.Write(temp_bytes);
                            }
                            else
                            {
                                temp_bytes = ConvertStringToBytes("", columnWidth[j], true);
                                objBinaryWriter.Write(temp_bytes);
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // As in the reader overload, the error is shown and the method falls through to
                // the existence check.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (objBinaryWriter != null)
                {
                    objBinaryWriter.Close();
                    objBinaryWriter.Dispose();
                }

                if (objFileStream != null)
                {
                    objFileStream.Close();
                    objFileStream.Dispose();
                }
                nametype.Clear();
            }

            // Uses the same existence-based success test as the reader overload.
            return File.Exists(filepath);
        }
        #endregion
        #region 导出DBF格式的相关辅助
        /*数据字段类型
         * C 字符型（字节长度为1~254）。
         * N 数值型（字节长度为1~20）。
         * D 日历型（字节长度为8）。
         * L 逻辑型（字节长度为1）。
         * M 内存型（字节长度为10）。
         * “其他”，包括G，P和二进制型，不常用。
        */
        #endregion

        #region CanExecute
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDaoChu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnDaoChu.IsEnabled = false;
                // A new token source is made on each click; every export task and cancel handler
                // reads this field, so starting a new export points later cancels at the new run.
                cts = new CancellationTokenSource();
                // An empty save path stops before any task is created; the finally block still
                // re-enables the button.
                if (txtSavePath.Text.Trim().Length == 0)
                {
                    MessageBox.Show(@"请选择【存储路径】。", @"提示");
                    return;
                }
                Task task = null;
                // The tab index chooses the export: 0 JB, 1 ZB, 2 FXB, 3 GLB, 4 DMB. Any other
                // index leaves task null.
                switch (tabDBF.SelectedIndex)
                {
                    case 0:
                        {
                            task = ExportJB();
                            break;
                        }
                    case 1:
                        {
                            task = ExportZB();
                            break;
                        }
                    case 2:
                        {
                            task = ExportFXB();
                            break;
                        }
                    case 3:
                        {
                            task = ExportGLB();
                            break;
                        }
                    case 4:
                        {
                            task = ExportDMB();
                            break;
                        }
                }
                if (task != null)
                {
                    // Only tasks that end with an exception reach this continuation; cancelled or
                    // completed tasks are handled by the task's own final UI step. t.Exception is
                    // an AggregateException, and GetBaseException returns its inner cause.
                    task.ContinueWith(t =>
                    {
                        InvokeTask(() =>
                        {
                            btnDaoChu.IsEnabled = true;
                            ctsLoading.Visibility = Visibility.Hidden;
                            MessageBox.Show(@"导出时出错，错误提示为：" + t.Exception.GetBaseException(), @"警告", MessageBoxButton.OK);
                        });
                    }, TaskContinuationOptions.OnlyOnFaulted);
                }
            }
            catch (Exception ex)
            {
                cts.Cancel();
                this.ctsLoading.Visibility = Visibility.Hidden;
                MessageBox.Show(@"导出时出错，错误提示为：" + ex, @"警告", MessageBoxButton.OK);
                return;
            }
            finally
            {
                // This runs right after the task is scheduled; the task's first UI step disables
                // the button again while it works.
                this.btnDaoChu.IsEnabled = true;
            }
        }
        #endregion
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Any running export is cancelled before closing; cts is null until the first export
            // click.
            if (cts != null)
            {
                cts.Cancel();
            }
            this.Close();
        }

        private void tbdqdm_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void CheckAll_Click(object sender, RoutedEventArgs e)
        {
            // Header checkbox on the current tab: the grid is rebuilt with every row checked or
            // unchecked and the tab's flag is flipped. For ZB, FXB and GLB the rebuild queries the
            // data layer again, so the row list is refreshed as well.
            switch (tabDBF.SelectedIndex)
            {
                case 0:
                    {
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
                    }
                case 1:
                    {
                        if (isAllCheckedZB)
                        {
                            FillInZBGrid(true);
                            isAllCheckedZB = false;
                        }
                        else
                        {
                            FillInZBGrid(false);
                            isAllCheckedZB = true;
                        }
                        break;
                    }
                case 2:
                    {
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
                    }
                case 3:
                    {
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
                    }
                case 4:
                    {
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
        }

        private void btnCancelExport_Click(object sender, RoutedEventArgs e)
        {
            // The running export stops at its next per-table check.
            cts.Cancel();
        }


        /// <summary>
        /// Runs after a row checkbox changes. It finds the tab's CheckAll header checkbox, checks
        /// it only when every row is checked, and sets the flag so the next header click does the
        /// opposite: with 5 of 5 rows checked, the next click clears all; with 4 of 5, the header
        /// is cleared and the next click checks all.
        /// </summary>
        private void IsCheckAll_Click(object sender, RoutedEventArgs e)
        {
            switch (tabDBF.SelectedIndex)
            {
                case 0:
                    {
                        var cb = FindChild<System.Windows.Controls.CheckBox>(dgJB, "CheckAll");
                        var cntJBIsChecked = dgJB.Items.Cast<JBClass>().Where(t => t.IsChecked).Count();
                        var length = dgJB.Items.Count;
                        if (cntJBIsChecked == length)
                        {
                            cb.IsChecked = true;
                            isAllCheckedJB = false;
                        }
                        else
                        {

                            cb.IsChecked = false;
                            isAllCheckedJB = true;
                        }

                        break;
                    }
                case 1:
                    {
                        var cb1 = FindChild<System.Windows.Controls.CheckBox>(dgZB, "CheckAll");
                        var cntZBIsChecked = dgZB.Items.Cast<ZBClass>().Where(t => t.IsChecked).Count();
                        var length = dgZB.Items.Count;
                        if (cntZBIsChecked == length)
                        {
                            cb1.IsChecked = true;
                            isAllCheckedZB = false;
                        }
                        else
                        {

                            cb1.IsChecked = false;
                            isAllCheckedZB = true;
                        }

                        break;
                    }
                case 2:
                    {
                        var cb2 = FindChild<System.Windows.Controls.CheckBox>(dgFXB, "CheckAll");
                        var cntFXBIsChecked = dgFXB.Items.Cast<FXBClass>().Where(t => t.IsChecked).Count();
                        var length = dgFXB.Items.Count;
                        if (cntFXBIsChecked == length)
                        {
                            cb2.IsChecked = true;
                            isAllCheckedFXB = false;
                        }
                        else
                        {

                            cb2.IsChecked = false;
                            isAllCheckedFXB = true;
                        }

                        break;
                    }
                case 3:
                    {
                        var cb3 = FindChild<System.Windows.Controls.CheckBox>(dgGLB, "CheckAll");
                        var cntGLBIsChecked = dgGLB.Items.Cast<GLBClass>().Where(t => t.IsChecked).Count();
                        var length = dgGLB.Items.Count;
                        if (cntGLBIsChecked == length)
                        {
                            cb3.IsChecked = true;
                            isAllCheckedGLB = false;
                        }
                        else
                        {

                            cb3.IsChecked = false;
                            isAllCheckedGLB = true;
                        }
                        break;
                    }
                case 4:
                    {
                        var cb4 = FindChild<System.Windows.Controls.CheckBox>(dgDMB, "CheckAll");
                        var cntDMBIsChecked = dgDMB.Items.Cast<DMBClass>().Where(t => t.IsChecked).Count();
                        var length = dgDMB.Items.Count;
                        if (cntDMBIsChecked == length)
                        {
                            cb4.IsChecked = true;
                            isAllCheckedDMB = false;
                        }
                        else
                        {

                            cb4.IsChecked = false;
                            isAllCheckedDMB = true;
                        }
                        break;
                    }
            }
        }
        /// <summary>     
        /// 查找子元素     
        /// </summary>     
        /// <typeparam name="T">子元素的类型</typeparam>     
        /// <param name="root">父元素</param>     
        /// <param name="name">需要查找子元素的名称</param>     
        /// <returns>子元素</returns>     
        public static T FindChild<T>(DependencyObject root, string name) where T : DependencyObject
        {
            // Depth-first search of the visual tree, children in index order. A child of type T is
            // returned when it is not a FrameworkElement or when its Name equals name; otherwise
            // its subtree is searched, and the first hit stops the loop. A null root or no match
            // gives null.
            if (root == null) return null;
            T ret = null;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(root); i++)
            {
                DependencyObject obj = VisualTreeHelper.GetChild(root, i);
                T t = obj as T;
                // A T whose Name differs is not returned, but its own children are still searched.
                if (t == null || (obj is FrameworkElement && (obj as FrameworkElement).Name != name))
                {
                    ret = FindChild<T>(obj, name);
                    if (ret != null)
                        break;
                }
                else
                {
                    ret = t;
                    break;
                }
            }
            return ret;
        }
    }
}
