/*
 * Extends the base table view model with tool bar flags, selections and data helpers. Most setters
 * call Notify so bindings refresh, and two setters also derive a visibility from their new value.
 * The view model listens to its own PropertyChanged so that a new SelectedSettingItem recomputes
 * GJCFBtnVisible. Spliter breaks a DataSet into one-row tables. AchieveItems picks those that
 * belong to a setting item and its Child chain. AchieveDataSet merges the base's AchieveData
 * tables back into one DataSet by table name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.JTableLib.Common;
using System.Windows.Controls;
using IxvoLia.JTableLibUnity.Model;
using System.Data;
using IxvoLia.Model.Enums;
using IxvoLia.Model;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Windows;
using System.ComponentModel;

namespace IxvoLia.JTableLib
{
    /// <summary>
    /// The IxvoLia edition's copy of the Beldevo view model (018), with the visibility flags of
    /// the IxvoLia tool bar (final-accounts import, last-year check, tooltip, comparison).
    /// </summary>
    public class JTableViewViewModel : JTableViewModelBase
    {
        /// <summary>
        /// The subscription lets the base class's notifications drive GJCFBtnVisibleChange.
        /// GJCFXXLBS starts as an empty collection rather than null.
        /// </summary>
        public JTableViewViewModel(Panel jTableOuter)
            : base(jTableOuter)
        {
            this.PropertyChanged += new PropertyChangedEventHandler(JTableViewViewModel_PropertyChanged);
            GJCFXXLBS = new ObservableCollection<short>();
        }

        void JTableViewViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the exact name "SelectedSettingItem" is handled; every other notification is
            // ignored.
            switch (e.PropertyName)
            {
                case "SelectedSettingItem":
                    GJCFBtnVisibleChange();
                    break;
            }
        }

        #region 参数定义

        private ObservableCollection<short> _GJCFXXLBS;
        /// <summary>
        /// 国家采风的XXLB值
        /// </summary>
        public ObservableCollection<short> GJCFXXLBS
        {
            // These plain properties raise no notification. Bindings see a replaced value only
            // when they read it again, and setting AccountTypeOption does not recompute
            // GJCFBtnVisible.
            get { return _GJCFXXLBS; }
            set { _GJCFXXLBS = value; }
        }

        private AccountTypeOptions _AccountTypeOption;
        /// <summary>
        /// 账套类型
        /// </summary>
        public AccountTypeOptions AccountTypeOption
        {
            get { return _AccountTypeOption; }
            set { _AccountTypeOption = value; }
        }

        private RelayCommand<string> _CommandStringArg;
        /// <summary>
        /// 执行命令
        /// </summary>
        public RelayCommand<string> CommandStringArg
        {
            get { return _CommandStringArg; }
            set { _CommandStringArg = value; }
        }

        private JTableSettingItem _SelectedSettingItem2;
        /// <summary>
        /// 选中的JTable配置2
        /// </summary>
        public JTableSettingItem SelectedSettingItem2
        {
            get { return _SelectedSettingItem2; }
            // The setter notifies first and then updates the derived visibility.
            set
            {
                _SelectedSettingItem2 = value;
                this.Notify("SelectedSettingItem2");

                // The view is shown only when both SourceDQDM and SourceLSGXMC are non-empty; a
                // null item or either empty value collapses it.
                if (value != null && !string.IsNullOrEmpty(value.SourceDQDM) && !string.IsNullOrEmpty(value.SourceLSGXMC))
                {
                    SelectedSettingItem2Visible = Visibility.Visible;
                }
                else
                {
                    SelectedSettingItem2Visible = Visibility.Collapsed;
                }
            }
        }

        private JTable _SelectedJTable;
        /// <summary>
        /// 当前选中的表
        /// </summary>
        public JTable SelectedJTable
        {
            get { return _SelectedJTable; }
            set { _SelectedJTable = value; }
        }

        /// <summary>
        /// The enum default is Visible, the value 0, so this reads Visible until
        /// SelectedSettingItem2 is first set.
        /// </summary>
        private Visibility _SelectedSettingItem2Visible;
        /// <summary>
        /// 源数据视图可见性
        /// </summary>
        public Visibility SelectedSettingItem2Visible
        {
            get { return _SelectedSettingItem2Visible; }
            set
            {
                _SelectedSettingItem2Visible = value;
                this.Notify("SelectedSettingItem2Visible");
            }
        }
        private ModelJTableCompareData _JTableCompareData;
        /// <summary>
        /// JTable对比数据项
        /// </summary>
        public ModelJTableCompareData JTableCompareData
        {
            get { return _JTableCompareData; }
            set
            {
                _JTableCompareData = value;
                this.Notify("JTableCompareData");

                // A null comparison item hides the comparison view; any other value shows it.
                if (value == null)
                {
                    this.JTableCompareDataVisiable = Visibility.Collapsed;
                }
                else
                {
                    this.JTableCompareDataVisiable = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Starts collapsed so that it matches the initial null JTableCompareData.
        /// </summary>
        private Visibility _JTableCompareDataVisiable = Visibility.Collapsed;
        /// <summary>
        /// JTable对比数据项 可视性
        /// </summary>
        public Visibility JTableCompareDataVisiable
        {
            get { return _JTableCompareDataVisiable; }
            set
            {
                _JTableCompareDataVisiable = value;
                this.Notify("JTableCompareDataVisiable");
            }
        }


        private bool _ReadOnly;
        /// <summary>
        /// 表格是否可写
        /// </summary>
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                _ReadOnly = value;
                this.Notify("ReadOnly");
            }
        }

        private string _CellProperty;
        /// <summary>
        /// 单元格属性
        /// </summary>
        public string CellProperty
        {
            get { return _CellProperty; }
            set
            {
                _CellProperty = value;
                this.Notify("CellProperty");
            }
        }
        //界面表格内容字体颜色
        private Brush _CellPropertyFontGround = CellPropertyFontGroundBlack;
        /// <summary>
        /// 表格属性字体颜色显示
        /// </summary>
        public Brush CellPropertyFontGround
        {
            get { return _CellPropertyFontGround; }
            set
            {
                _CellPropertyFontGround = value;
                this.Notify("CellPropertyFontGround");
            }
        }

        /// <summary>
        /// Static initializers run before any instance is built, so each new view model's font
        /// brush starts as this black brush. Every instance shares these same brush objects.
        /// </summary>
        public static Brush CellPropertyFontGroundBlack = new SolidColorBrush(Colors.Black);
        public static Brush CellPropertyFontGroundRed = new SolidColorBrush(Colors.Red);

        /// <summary>
        /// Starts true and changes only through GJCFBtnVisibleChange.
        /// </summary>
        private bool _GJCFBtnVisible = true;
        /// <summary>
        /// 国际采风按关闭钮是否显示
        /// </summary>
        public bool GJCFBtnVisible
        {
            get { return _GJCFBtnVisible; }
            set
            {
                _GJCFBtnVisible = value;
                this.Notify("GJCFBtnVisible");
            }
        }


        /// <summary>
        /// This and the following tool bar flags start false, so their controls stay hidden until
        /// the flag is set.
        /// </summary>
        private bool _JSDRVisible;
        /// <summary>
        /// 决算导入按钮是否显示
        /// </summary>
        public bool JSDRVisible
        {
            get { return _JSDRVisible; }
            set
            {
                _JSDRVisible = value;
                this.Notify("JSDRVisible");
            }
        }

        private bool _YZSNSVisible;
        /// <summary>
        /// 与上年数比对按钮是否显示
        /// </summary>
        public bool YZSNSVisible
        {
            get { return _YZSNSVisible; }
            set
            {
                _YZSNSVisible = value;
                this.Notify("YZSNSVisible");
            }
        }

        private bool _OpenToolTipVisible;
        /// <summary>
        /// 鼠标悬浮提示勾选框是否显示
        /// </summary>
        public bool OpenToolTipVisible
        {
            get { return _OpenToolTipVisible; }
            set
            {
                _OpenToolTipVisible = value;
                this.Notify("OpenToolTipVisible");
            }
        }

        private bool _OpenContrastVisible;
        /// <summary>
        /// 对比勾选框是否显示
        /// </summary>
        public bool OpenContrastVisible
        {
            get { return _OpenContrastVisible; }
            set
            {
                _OpenContrastVisible = value;
                this.Notify("OpenContrastVisible");
            }
        }

        private bool _FinalAccountsVisible;
        /// <summary>
        /// 决算为零勾选框是否显示
        /// </summary>
        public bool FinalAccountsVisible
        {
            get { return _FinalAccountsVisible; }
            set
            {
                _FinalAccountsVisible = value;
                this.Notify("FinalAccountsVisible");
            }
        }

        /// <summary>
        /// 关闭按钮事件控制
        /// </summary>
        private void GJCFBtnVisibleChange()
        {
            // Recomputed only for Zx accounts with a selected item; otherwise the flag keeps its
            // last value. For example, a Zx account with a read-only item gives false.
            if (AccountTypeOption == AccountTypeOptions.Zx && SelectedSettingItem != null)
            {
                GJCFBtnVisible = !SelectedSettingItem.ReadOnly;
            }
        }
        #endregion

        #region 表格数据拆分
        /// <summary>
        /// 对数据集合进行拆分
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public List<DataTable> Spliter(DataSet ds)
        {
            // Null input returns null, not an empty list.
            if (ds == null)
            {
                return null;
            }
            List<DataTable> resultBody = new List<DataTable>();
            // Each row becomes its own table with the source schema. A DataSet with table A of 3
            // rows and table B of 2 rows gives 5 tables, three of them named A.
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                DataTable table = ds.Tables[i];
                for (int k = 0; k < table.Rows.Count; k++)
                {
                    DataTable t = table.Clone();
                    t.TableName = table.TableName;
                    // With acceptChanges false, the copied row is left in the Added state.
                    t.LoadDataRow(table.Rows[k].ItemArray, false);
                    resultBody.Add(t);
                }
            }
            return resultBody;
        }

        /// <summary>
        /// Returns the one-row tables that belong to item. A table matches when its name equals
        /// DataTableName, ignoring case, and its row 0 zxxcfxxlb and reserved values equal the
        /// item's. item must not be null.
        /// </summary>
        public DataTable[] AchieveItems(List<DataTable> tables, JTableSettingItem item)
        {
            if (tables == null)
            {
                return null;
            }
            //查找当前组件匹配的DataTable
            List<DataTable> subTables = tables.FindAll(
                itor =>
                {
                    // Row 0 is read, which is the only row in tables produced by Spliter.
                    return (string.Compare(itor.TableName, item.DataTableName, true) == 0) 
                        && (itor.Achieve<int>(0, "zxxcfxxlb") == item.zxxcfxxlb)
                        && (itor.Achieve<int>(0, "reserved") == item.Reserved);
                }
            );

            //递归子组件
            if (item.Child != null)
            {
                // The recursion walks the Child chain, so the item's own tables come first and its
                // descendants' follow. The recursive call never gets a null list, so it never
                // returns null to AddRange.
                subTables.AddRange(AchieveItems(tables, item.Child));
            }

            return subTables.ToArray();
        }

        /// <summary>
        /// Merges by table name. The first table with a name supplies the schema, and later tables
        /// with that name append their rows by position, so they need the same column order. The
        /// tables A(1 row), B(1), A(1) give A with 2 rows and B with 1.
        /// </summary>
        public DataSet AchieveDataSet()
        {
            DataTable[] dt = this.AchieveData();
            DataSet ds = new DataSet();

            DataRow row = null;

            DataTable t = null;
            for (int i = 0; i < dt.Length; i++)
            {
                t = dt[i];
                if (ds.Tables.Contains(t.TableName))
                {
                    for (int k = 0; k < t.Rows.Count; k++)
                    {
                        row = t.Rows[k];
                        ds.Tables[t.TableName].LoadDataRow(row.ItemArray, false);
                    }
                }
                else
                {
                    // Clone copies only the schema; the rows are loaded into the copy one by one.
                    DataTable tnew = t.Clone();
                    for (int k = 0; k < t.Rows.Count; k++)
                    {
                        row = t.Rows[k];
                        tnew.LoadDataRow(row.ItemArray, false);
                    }
                    ds.Tables.Add(tnew);
                }
            }
            return ds;
        }
        #endregion

        private ModelJTableDataState _DataState;
        /// <summary>
        /// JTable数据状态
        /// </summary>
        public ModelJTableDataState DataState
        {
            get { return _DataState; }
            // Raises DataState so that bindings on the data state refresh.
            set {
                _DataState = value;
                this.Notify("DataState");
            }
        }
    }
}
