/*
 * Shows a chosen set of indicator tables for a list of area codes in an MDI child window. The
 * caller sets GLBInfo, GLBIndicators, DQDMS and the filter properties, and then calls
 * ShowXZHZGLBPresent. That method queries one DataTable per checked indicator through IDALGlbInfo,
 * puts a 合计 total row on top of each and hands them, with a supplementary table, to uc_glbpresent.
 * The built tables are kept in two fields, so ChangeUnit, raised by the control, can redraw from
 * them without querying again. On load the window gives the control the indicators and a copy of
 * GLBInfo renamed with an _xzhz suffix, and extends its title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Data;
using System.Collections.ObjectModel;

using WPF.MDI;
using IxvoLia.SSXML.Config;
using IxvoLia.Configuration;
using IxvoLia.CustomControl;
using IxvoLia.BusinessRelatedControl;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.GlbInfo;
using Beldevo.Year_2017_Rep.View.glbcx;
using DataTableEx = IxvoLia.Common.DataTableEx;

namespace Beldevo.Year_2017_Rep.View.xzhz
{
    /// <summary>
    /// xzhzGLBPresent.xaml 的交互逻辑
    /// </summary>
    public partial class xzhzGLBPresent_2015 : MdiChild
    {
        /// <summary>
        /// Holds the tables from the last successful ShowXZHZGLBPresent, one for each checked
        /// indicator that returned data; ChangeUnit redraws from these and from the next field.
        /// </summary>
        private List<DataTableEx> _GuoLuDataTableExList;
        /// <summary>
        /// Holds the supplementary table, fetched for an indicator with xuhao 0. It is replaced
        /// only when such an indicator is checked; otherwise the table from an earlier call is
        /// passed on again.
        /// </summary>
        private DataTable _xzhzBuChongZiLiaoDataTable;
        private ObservableCollection<IxvoLia.Model.ModelGLBIndicator> _GLBIndicators;
        private IxvoLia.Model.ModelGLBInfo _GLBInfo;
        private IxvoLia.Model.ModelFaxxInfo _FaxxInfo;
        private string _DQDMS;
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(xzhzGLBPresent_2015));
        public ObservableCollection<IxvoLia.Model.ModelGLBIndicator> GLBIndicators
        {
            get { return _GLBIndicators; }
            set { _GLBIndicators = value; }
        }
        public IxvoLia.Model.ModelGLBInfo GLBInfo
        {
            get { return _GLBInfo; }
            set { _GLBInfo = value; }
        }
        public IxvoLia.Model.ModelFaxxInfo FaxxInfo
        {
            get { return _FaxxInfo; }
            set { _FaxxInfo = value; }
        }
        /// <summary>
        /// Holds a comma-separated list of area codes that ShowXZHZGLBPresent splits; when it is
        /// null or empty, that method does nothing.
        /// </summary>
        public string DQDMS
        {
            get { return _DQDMS; }
            set { _DQDMS = value; }
        }

        /// <summary>
        /// 选择的信息大类代码
        /// </summary>
        public string XXDMS { get; set; }
        /// <summary>
        /// 选择的信息类别代码
        /// </summary>
        public string XXLBDMS { get; set; }

        /// <summary>
        /// 过录集次号
        /// </summary>
        public int GuoLuJiCi { get; set; }
        /// <summary>
        /// 行政区划
        /// </summary>
        public string XZQH { get; set; }
        /// <summary>
        /// 省市自治州
        /// </summary>
        public string SXMZ { get; set; }
        /// <summary>
        /// 各盟旗
        /// </summary>
        public string GMLQ { get; set; }
        /// <summary>
        /// 编建属性
        /// </summary>
        public string BJSX { get; set; }
        /// <summary>
        /// 经济属性
        /// </summary>
        public string JJSX { get; set; }
        /// <summary>
        /// 乱填统开
        /// </summary>
        public string LPTK { get; set; }


        public xzhzGLBPresent_2015()
        {
            InitializeComponent();
            // ChangeUnit is hooked up once here, so it runs on every unit change for the life of
            // the window.
            uc_glbpresent.OnChangeUnitHandler += new Action<RoutedEventArgs>(ChangeUnit);
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            uc_glbpresent.GLBIndicatorList = GLBIndicators;
            // The _xzhz suffix goes on the object DeepClone returns, which is the one the control
            // gets; ShowXZHZGLBPresent adds the same suffix itself when it builds its query name
            // from _GLBInfo.TableName.
            IxvoLia.Model.ModelGLBInfo gLBInfoClone = _GLBInfo.DeepClone();
            gLBInfoClone.TableName = gLBInfoClone.TableName + "_xzhz";
            uc_glbpresent.SelectedGlbInfo = gLBInfoClone;

            if (GLBInfo != null)
            {
                this.Title += "_" + GLBInfo.biaoti1 + GLBInfo.biaoti2;
            }
            if (FaxxInfo != null)
            {
                this.Title +=  "_方案名称：" + FaxxInfo.FAMC;
            }
        }

        private void ChangeUnit(RoutedEventArgs e)
        {
            try
            {
                // Only _GLBInfo is checked; before ShowXZHZGLBPresent has run, the two cached
                // tables are still null when they are passed on.
                if (_GLBInfo == null)
                {
                    return;
                }
                uc_glbpresent.GenerateGuoLuoTable(_GuoLuDataTableExList, _xzhzBuChongZiLiaoDataTable);
            }
            catch (Exception ex)
            {
                // On failure a message box opens over the main window and the error is logged; the
                // window stays open.
                MessageBox.Show(System.Windows.Application.Current.MainWindow, "切换单位出错!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                log.Error("切换单位出错", ex);
            }
        }

        /// <summary>
        /// 显示选择汇总过录表
        /// </summary>
        public void ShowXZHZGLBPresent()
        {
            try
            {
                if (String.IsNullOrEmpty(DQDMS))
                {
                    return;
                }
                // For example, " 11,12 " becomes 11 and 12. Only the outer blanks are trimmed, so
                // "11, 12" keeps a leading space on the second code.
                string[] dqdms = DQDMS.Trim().Split(new char[] { ',' });
                if (GLBInfo == null || dqdms == null || dqdms.Length == 0)
                {
                    return;
                }
                // The queries get LSJBDM as the level code, except for table GB1 (any case), which
                // is queried with -1.
                int xzhz = _GLBInfo.LSJBDM;
                if (_GLBInfo.TableNameG.ToUpper() == "GB1")
                {
                    xzhz = -1;
                }
                DataTableEx dataTableEx = null;
                // The queries use the lower-cased name plus _xzhz; for example, GB1 becomes
                // gb1_xzhz.
                string TableName = _GLBInfo.TableName.ToLower() + "_xzhz";
                List<DataTableEx> list = new List<DataTableEx>();
                IDALGlbInfo dalGlbInfo = DALResolver.Instance.Resolve<IDALGlbInfo>();
                foreach (IxvoLia.Model.ModelGLBIndicator indicator in _GLBIndicators)
                {
                    // Null and unchecked indicators get no table and keep whatever DataTableEx
                    // they already had.
                    if (indicator == null || !indicator.IsChecked)
                    {
                        continue;
                    }
                    dataTableEx = new DataTableEx();
                    dataTableEx.Indicator = indicator.zhibiao;
                    dataTableEx.TableIndex = _GLBInfo.ZBBH;
                    dataTableEx.Theme1 = _GLBInfo.biaoti1;
                    // Each checked indicator gets its new DataTableEx even when no data comes back
                    // for it below.
                    indicator.DataTableEx = dataTableEx;
                    // For xuhao 0 the supplementary table is fetched into the shared field instead
                    // of the list; if several such indicators are checked, the last one's table is
                    // kept.
                    if (indicator.xuhao == 0)
                    {
                        _xzhzBuChongZiLiaoDataTable = dalGlbInfo.GetXZHZBuChongZiLiao(TableName, dqdms, xzhz, XXDMS, XXLBDMS, GuoLuJiCi,
                            XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK);
                        AddXzhzHeJiRow(_xzhzBuChongZiLiaoDataTable);
                    }
                    else
                    {
                        DataTable dataTable = dalGlbInfo.SelectDataTableForXZHZ(TableName, dqdms, (int)indicator.xuhao, xzhz, XXDMS, XXLBDMS, GuoLuJiCi, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK);
                        // A null table leaves this indicator out of the list.
                        if (dataTable != null)
                        {
                            AddXzhzHeJiRow(dataTable);
                            dataTableEx.DataTable = dataTable;
                            // Theme2 stays unset when biaoti2 is empty. For LSJBDM 0 each 地方 in
                            // biaoti2 becomes 合计, for 1 it becomes 中央, and any other code keeps
                            // biaoti2 unchanged.
                            if (!string.IsNullOrEmpty(_GLBInfo.biaoti2))
                            {
                                switch (_GLBInfo.LSJBDM)
                                {
                                    case 0:
                                        dataTableEx.Theme2 = _GLBInfo.biaoti2.Replace("地方", "合计");
                                        break;
                                    case 1:
                                        dataTableEx.Theme2 = _GLBInfo.biaoti2.Replace("地方", "中央");
                                        break;
                                    default:
                                        dataTableEx.Theme2 = _GLBInfo.biaoti2;
                                        break;
                                }
                            }
                            list.Add(dataTableEx);
                        }
                    }
                }
                uc_glbpresent.GenerateGuoLuoTable(list, _xzhzBuChongZiLiaoDataTable);
                // The list is cached only after the control has drawn it, so if drawing throws,
                // ChangeUnit keeps using the previous list.
                _GuoLuDataTableExList = list;
            }
            catch (Exception ex)
            {
                // Any failure while querying or drawing shows this message and is logged; nothing
                // is cached from the failed call.
                MessageBox.Show(System.Windows.Application.Current.MainWindow, "显示过录表数据失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                log.Error("显示过录表数据失败！", ex);
            }
        }

        /// <summary>
        /// 汇总层级等于4，添加汇总行
        /// </summary>
        /// <param name="dataTable"></param>
        private void AddXZHZHeJiRow(DataTable dataTable)
        {
            if (dataTable.Rows.Count == 0)
            {
                return;
            }
            bool isFX = !string.IsNullOrEmpty(XXDMS) || !string.IsNullOrEmpty(XXLBDMS);
            DataRow dataRowTotal = dataTable.NewRow();
            dataRowTotal["dqmc"] = "合计";
            foreach (var item in dataTable.Columns)
            {
                string colName = item.ToString();
                if (string.IsNullOrEmpty(colName) || !colName.ToLower().StartsWith("z"))
                {
                    continue;
                }

                long k = 0;
                if (isFX)
                {
                    DataRow[] dataRows = dataTable.Select("levelnum=4");
                    if (dataRows != null)
                    {
                        foreach (DataRow row in dataRows)
                        {
                            k += Convert.ToInt64(row[colName]);
                        }
                    }
                }
                else
                {
                    foreach (DataRow row in dataTable.Rows)
                    {
                        k += Convert.ToInt64(row[colName]);
                    }
                }
                dataRowTotal[colName] = k;
            }
            dataTable.Rows.InsertAt(dataRowTotal, 0);//添加行
        }

        /// <summary>
        /// 添加全国合计行
        /// </summary>
        private void AddXzhzHeJiRow(DataTable dataTable)
        {
            // An empty table gets no total row.
            if (dataTable.Rows.Count == 0)
            {
                return;
            }
            // Only rows at the smallest levelnum are summed. For example, two levelnum 1 rows with
            // z1 equal to 3 and 4 and one levelnum 2 row with z1 equal to 5 give a total z1 of 7.
            int levelnum = Convert.ToInt16(dataTable.Compute("Min(levelnum)", null));
            DataRow[] dataRows = dataTable.Select(string.Format("levelnum={0}", levelnum));
            DataRow dataRowTotal = dataTable.NewRow();
            dataRowTotal["dqmc"] = "合计";
            foreach (var item in dataTable.Columns)
            {
                string colName = item.ToString();
                // Only columns whose names start with z or Z are summed; apart from dqmc, the
                // total row's other columns, levelnum among them, stay empty.
                if (string.IsNullOrEmpty(colName) || !colName.ToLower().StartsWith("z"))
                {
                    continue;
                }
                long z = 0;
                if (dataRows != null && dataRows.Length > 0)
                {
                    foreach (DataRow row in dataRows)
                    {
                        // Null cells are skipped, so a column with no values totals 0.
                        if (row.IsNull(colName))
                        {
                            continue;
                        }
                        z += Convert.ToInt64(row[colName]);
                    }
                }
                dataRowTotal[colName] = z;
            }
            // The total is inserted at index 0, so it shows as the first row; the table must have
            // dqmc and levelnum columns.
            dataTable.Rows.InsertAt(dataRowTotal, 0);//添加行
        }
    }
}
