/*
 * Builds and shows carry-over tables summed over a chosen set of region codes, with a total row on
 * top of each non-empty table. A caller sets GLBInfo, GLBIndicators and the comma-separated DQDMS,
 * then calls ShowXZHZGLBPresent. That method fetches one table per checked indicator through
 * IDALGlbInfo, treats the indicator with xuhao 0 as a separate supplementary table, and passes
 * everything to uc_glbpresent. When the control raises its change-unit event, ChangeUnit rebuilds
 * the tables through GetXZHZGLBPresent on a clone of GLBInfo. It then reuses the flag and lsjbdm
 * value that call leaves in shared fields.
 */
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.Module2015.GlbTableNameList;
using Beldevo.Common;
using Beldevo.DataAccess.GlbInfo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Beldevo.DataAccess;
using System.Collections.ObjectModel;
using System.Data;
using WPF.MDI;
using log4net;
using DataTableEx = IxvoLia.Common.DataTableEx;

namespace Beldevo.Module2015.PlanDialogs
{
    /// <summary>
    /// SelectionSummaryCarryOverPresent.xaml 的交互逻辑
    /// </summary>
    public partial class SelectionSummaryCarryOverPresent : MdiChild
    {
        #region 属性

        /// <summary>
        /// Set by whichever of ShowXZHZGLBPresent or GetXZHZGLBPresent ran last, and true when a
        /// checked indicator has xuhao 0. ChangeUnit reads it right after GetXZHZGLBPresent
        /// refreshes it.
        /// </summary>
        private bool _bContainsBuChongZiLiao; //包含补充资料标记
        /// <summary>
        /// Holds the indicator tables last built. ShowXZHZGLBPresent stores it only after
        /// GenerateGuoLuoTable returns, while ChangeUnit overwrites it with the result of
        /// GetXZHZGLBPresent, including a null result.
        /// </summary>
        private List<DataTableEx> _GuoLuDataTableExList; //过录表数据视图集合

        private ObservableCollection<ModelGLBIndicator> _GLBIndicators; //过录表指标视图集合

        public ObservableCollection<ModelGLBIndicator> GLBIndicators
        {
            get { return _GLBIndicators; }
            set { _GLBIndicators = value; }
        }

        private ModelGLBInfo _GLBInfo; //过录表基础信息

        public ModelGLBInfo GLBInfo
        {
            get { return _GLBInfo; }
            set { _GLBInfo = value; }
        }

        private ModelFaxxInfo _FaxxInfo; //方案信息

        public ModelFaxxInfo FaxxInfo
        {
            get { return _FaxxInfo; }
            set { _FaxxInfo = value; }
        }

        /// <summary>
        /// Comma-separated region codes. ShowXZHZGLBPresent does nothing when this is null or
        /// empty.
        /// </summary>
        private string _DQDMS;//val：地区代码s

        public string DQDMS
        {
            get { return _DQDMS; }
            set { _DQDMS = value; }
        }

        #endregion

        ILog log = log4net.LogManager.GetLogger(typeof(SelectionSummaryCarryOverPresent));
        private int _GuoLuJiCi = -1;
        /// <summary>
        /// Holds the lsjbdm value chosen by GetXZHZGLBPresent so ChangeUnit can query the
        /// supplementary table with the same value. It stays -1 until that method runs.
        /// </summary>
        private int _QuShuLeiXing = -1;

        public SelectionSummaryCarryOverPresent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 过录表展示界面加载
        /// </summary>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            //重绑定相关事件
            uc_glbpresent.OnPrintHandeler -= PrintGuoLuBiao;
            // Removing each handler before adding it keeps one subscription per handler when
            // Loaded fires more than once, so one event never prints or reloads twice.
            uc_glbpresent.OnPrintHandeler += PrintGuoLuBiao;

            uc_glbpresent.OnChangeUnitHandler -= ChangeUnit;
            uc_glbpresent.OnChangeUnitHandler += ChangeUnit;

            if (GLBInfo != null)
            {
                // Like the handlers, the title suffix is appended on every Loaded run, so GLBInfo
                // and FaxxInfo must be set before the window loads.
                this.Title = this.Title +"_"+ GLBInfo.biaoti1 + GLBInfo.biaoti2;
            }
            if (FaxxInfo != null)
            {
                this.Title = this.Title + "_方案名称：" + FaxxInfo.FAMC;
            }
        }

        /// <summary>
        /// 打印过录表数据报告
        /// </summary>
        private void PrintGuoLuBiao()
        {
            try
            {
                if (_GLBInfo == null)
                {
                    return;
                }
                _GLBInfo.DeepClone();
            }
            catch (Exception error)
            {          
                log.Error("打印过录表失败",error);
            }
        }

        /// <summary>
        /// 切换单位
        /// </summary>
        /// <param name="e"></param>
        private void ChangeUnit(RoutedEventArgs e)
        {
            try
            {
               if (_GLBInfo == null)
               {
                   return;
               }
               // Working on a clone means that assigning DQDMS to DQDM does not change the shared
               // _GLBInfo that ShowXZHZGLBPresent also uses.
               ModelGLBInfo newInfo = _GLBInfo.DeepClone();
               newInfo.DQDM = DQDMS;
               // This call must come first because it resets _bContainsBuChongZiLiao and sets
               // _QuShuLeiXing, and both are read below. It returns null when GLBIndicators is
               // null or a query fails, and then nothing is redrawn. For example, a null DQDMS
               // makes DQDM.Length throw inside it.
               _GuoLuDataTableExList = GetXZHZGLBPresent(newInfo);
               if (_GuoLuDataTableExList !=null)
               {
                   // The supplementary table is fetched again when it is checked. A null result
                   // leaves the current display as it is.
                   DataTable xzhzBuChongZiLiaoDataTable = null;
                   if (_bContainsBuChongZiLiao)
                   {
                       IDALGlbInfo glbInfoDAL = DALResolver.Instance.Resolve<IDALGlbInfo>();
                       xzhzBuChongZiLiaoDataTable = glbInfoDAL.GetXZHZBuChongZiLiao(newInfo.TableName.ToLower() + "_xzhz", newInfo.DQDM.Trim().Split(','), _QuShuLeiXing);
                       AddXZHZBuChongZiLiaoHeJiRow(xzhzBuChongZiLiaoDataTable);
                   }
                   uc_glbpresent.GenerateGuoLuoTable(_GuoLuDataTableExList, xzhzBuChongZiLiaoDataTable);
               }
            }
            catch (Exception error)
            {
                MessageBox.Show("切换单位出错!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("切换单位出错", error); 
            }
        }

        /// <summary>
        /// 显示选择汇总式的过录表数据
        /// </summary>
        public void ShowXZHZGLBPresent()
        {
            try
            {
                if (string.IsNullOrEmpty(DQDMS))
                {
                    return;
                }
                string[] dqdms = DQDMS.Trim().Split(',');
                // String.Split never returns null or an empty array, so in these checks only a
                // null GLBInfo can end the method.
                if (dqdms == null || dqdms.Length == 0)
                {
                    return;
                }
                if (GLBInfo == null || dqdms == null || dqdms.Length == 0)
                {
                    return;
                }

                int lsjbdm = _GLBInfo.LSJBDM;
                // For a TableNameG equal to GB1 (compared case-insensitively), the queries get -1
                // instead of LSJBDM. A null TableNameG throws here and ends in the message box
                // below.
                if (_GLBInfo.TableNameG.ToUpper() == "GB1")
                {
                    lsjbdm = -1;
                }

                // Reset before the loop so that a flag from an earlier run does not survive when
                // no checked indicator has xuhao 0.
                _bContainsBuChongZiLiao = false;

                DataTableEx guoLuDataTableEx = null;

                string tableName = _GLBInfo.TableName.ToLower() + "_xzhz";
                List<DataTableEx> guoLuDataTableExList = new List<DataTableEx>();//过录单表集合

                IDALGlbInfo glbInfo = DALResolver.Instance.Resolve<IDALGlbInfo>();
                // A null _GLBIndicators throws here and ends in the message box below. Null and
                // unchecked indicators are skipped.
                foreach (ModelGLBIndicator indicator in _GLBIndicators)
                {
                    if (indicator != null && indicator.IsChecked)//获取选中的指标数据
                    {
                        if (indicator.xuhao == 0)
                        {
                            _bContainsBuChongZiLiao = true;//补充资料单独显示
                            continue;
                        }
                        DataTable dataTable = glbInfo.SelectDataTableForXZHZ(tableName, dqdms, (int)indicator.xuhao, lsjbdm);
                        if (dataTable != null)
                        {
                            // An empty result gets no total row but is still added to the list and
                            // shown.
                            if (dataTable.Rows.Count > 0)
                            {
                                DataRow totalRow = dataTable.NewRow();
                                // The table needs a dqmc column; without it this assignment throws
                                // and the whole display fails.
                                totalRow["dqmc"] = "合计";
                                foreach (var itemColumn in dataTable.Columns)
                                {
                                    string sColumnName = itemColumn.ToString();
                                    // Only columns whose name starts with z or Z are summed. Apart
                                    // from dqmc, the other columns of the total row keep their
                                    // defaults.
                                    if (!string.IsNullOrEmpty(sColumnName) && sColumnName.ToLower().StartsWith("z"))
                                    {
                                        long total = 0;
                                        foreach (DataRow item in dataTable.Rows)
                                        {
                                            // Each cell is converted to a whole number before
                                            // adding. A DBNull cell is skipped; a non-numeric cell
                                            // throws, and the whole display falls to the catch
                                            // below. Example: z1 values 3 and 5 give a total of 8.
                                            if (item.IsNull(sColumnName))
                                            {
                                                continue;
                                            }
                                            total += Convert.ToInt64(item[sColumnName]);
                                        }
                                        totalRow[sColumnName] = total;
                                    }
                                }
                                // The sums are taken before the insert, so the total row never
                                // counts itself, and index 0 puts it above the region rows.
                                dataTable.Rows.InsertAt(totalRow, 0);
                            }
                            guoLuDataTableEx = new DataTableEx();
                            guoLuDataTableEx.Indicator = indicator.zhibiao;
                            guoLuDataTableEx.DataTable = dataTable;
                            guoLuDataTableEx.TableIndex = _GLBInfo.ZBBH;
                            guoLuDataTableEx.Theme1 = _GLBInfo.biaoti1;
                            if (!string.IsNullOrEmpty(_GLBInfo.biaoti2ex))
                            {
                                // When biaoti2ex is empty, Theme2 stays unset. Otherwise the
                                // unmodified LSJBDM picks the replacement, not the lsjbdm adjusted
                                // above, so a GB1 table still uses its own LSJBDM here.
                                switch (_GLBInfo.LSJBDM)
                                {
                                    case 0:
                                        guoLuDataTableEx.Theme2 = _GLBInfo.biaoti2ex.Replace("地方", "合计");
                                        break;
                                    case 1:
                                        guoLuDataTableEx.Theme2 = _GLBInfo.biaoti2ex.Replace("地方", "中央");
                                        break;
                                    default:
                                        guoLuDataTableEx.Theme2 = _GLBInfo.biaoti2ex;
                                        break;
                                }
                            }
                           
                            guoLuDataTableExList.Add(guoLuDataTableEx);
                        }
                    }
                }

                DataTable xzhzBuChongZiLiaoDataTable = null;
                if (_bContainsBuChongZiLiao)
                {
                    //汇总选中的地区补充资料集
                    xzhzBuChongZiLiaoDataTable = glbInfo.GetXZHZBuChongZiLiao(tableName, dqdms,lsjbdm);
                    AddXZHZBuChongZiLiaoHeJiRow(xzhzBuChongZiLiaoDataTable);
                }

                // _GuoLuDataTableExList is updated only after the control renders, so a failure
                // here leaves the previous list in place.
                uc_glbpresent.GenerateGuoLuoTable(guoLuDataTableExList, xzhzBuChongZiLiaoDataTable);
                _GuoLuDataTableExList = guoLuDataTableExList;
            }
            catch (Exception error)
            {
                MessageBox.Show("显示过录表数据失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("显示过录表数据失败！", error);
            }
        }

        /// <summary>
        /// Puts a total row at the top of the supplementary table, using the same z-column sums as
        /// the indicator tables. A null table is left alone. Any error is shown and logged here
        /// rather than thrown, so callers go on to display the table, possibly without its total
        /// row.
        /// </summary>
        private void AddXZHZBuChongZiLiaoHeJiRow(DataTable xzhzBuChongZiLiaoDataTable)
        {
            if (xzhzBuChongZiLiaoDataTable == null)
            {
                return;
            }
            try
            {
                DataRow totalRow = xzhzBuChongZiLiaoDataTable.NewRow();
                totalRow["dqmc"] = "合计";
                foreach (var itemColumn in xzhzBuChongZiLiaoDataTable.Columns)
                {
                    string sColumnName = itemColumn.ToString();
                    if (!string.IsNullOrEmpty(sColumnName) && sColumnName.ToLower().StartsWith("z"))
                    {
                        long total = 0;
                        foreach (DataRow item in xzhzBuChongZiLiaoDataTable.Rows)
                        {
                            if (item.IsNull(sColumnName))
                            {
                                continue;
                            }
                            total += Convert.ToInt64(item[sColumnName]);
                        }
                        totalRow[sColumnName] = total;
                    }
                }
                xzhzBuChongZiLiaoDataTable.Rows.InsertAt(totalRow,0);
            }
            catch (Exception error)
            {
                MessageBox.Show("添加选择汇总中过录表补充资料合计行出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("添加选择汇总中过录表补充资料合计行出错", error); 
            }
        }

        /// <summary>
        /// 获取选择汇总式过录表的数据显示信息
        /// </summary>
        /// <returns></returns>
        private List<IxvoLia.Common.DataTableEx> GetXZHZGLBPresent(ModelGLBInfo glbInfo)
        {
            // Returns null without querying when either input is null, and ChangeUnit then leaves
            // the display unchanged.
            if (glbInfo == null || GLBIndicators == null)
            {
                return null;
            }
            try
            {
                //设置过录级次
                int guoluJiCi = -1;
                int iLength = glbInfo.DQDM.Length;
                // Uses the length of the whole DQDM string, which here is the comma-joined DQDMS.
                // For example, "11" gives 0 and "1101" gives 1, while "11,12" has length 5 and
                // falls to the default of 2.
                switch (iLength)
                { 
                    case 2:
                        guoluJiCi = 0;
                        break;
                    case 4:
                        guoluJiCi = 1;
                        break;
                    case 6:
                        guoluJiCi = 2;
                        break;
                    default:
                        guoluJiCi = 2;
                        break;
                }
                _GuoLuJiCi = guoluJiCi;

                int lsjbdm = glbInfo.LSJBDM;
                // Here the -1 case is chosen by ZBBH rather than by TableNameG as in
                // ShowXZHZGLBPresent. The result is saved in _QuShuLeiXing for ChangeUnit's
                // supplementary query.
                if (glbInfo.ZBBH == "教财综过录补1")
                {
                    lsjbdm = -1;
                }
                _QuShuLeiXing = lsjbdm;

                _bContainsBuChongZiLiao = false;
                DataTableEx guoLuDataTableEx = null;
                // The table name keeps its case here, while ShowXZHZGLBPresent and ChangeUnit
                // lower-case it.
                string sTableName = glbInfo.TableName + "_xzhz";
                List<DataTableEx> guoLuDataTableExList = new List<DataTableEx>();//过录单表集合

                IDALGlbInfo glbInfoDAL = DALResolver.Instance.Resolve<IDALGlbInfo>();
                foreach (ModelGLBIndicator indicator in GLBIndicators)
                {
                    if (indicator != null && indicator.IsChecked)//获取选中的指标数据
                    {
                        if (indicator.xuhao == 0)
                        {
                            _bContainsBuChongZiLiao = true;//补充资料单独显示
                            continue;
                        }
                        // The codes are split without trimming, so spaces around DQDMS stay on the
                        // first and last codes.
                        DataTable dataTable = glbInfoDAL.SelectDataTableForXZHZ(sTableName, glbInfo.DQDM.Split(',').ToArray<string>(), (int)indicator.xuhao,lsjbdm);
                        if (dataTable != null)
                        {
                            if (dataTable.Rows.Count > 0)
                            {
                                DataRow totalRow = dataTable.NewRow();
                                totalRow["dqmc"] = "合计";
                                // Besides dqmc, the total row copies biaoti2 from the first region
                                // row, so this path also needs a biaoti2 column.
                                totalRow["biaoti2"] = dataTable.Rows[0]["biaoti2"];
                                foreach (var itemColumn in dataTable.Columns)
                                {
                                    string sColumnName = itemColumn.ToString();
                                    if (!string.IsNullOrEmpty(sColumnName) && sColumnName.ToLower().StartsWith("z"))
                                    {
                                        long total = 0;
                                        foreach (DataRow item in dataTable.Rows)
                                        {
                                            if (item.IsNull(sColumnName))
                                            {
                                                continue;
                                            }
                                            total += Convert.ToInt64(item[sColumnName]);
                                        }
                                        totalRow[sColumnName] = total;
                                    }
                                }
                                dataTable.Rows.InsertAt(totalRow, 0);
                            }

                            guoLuDataTableEx = new DataTableEx();
                            guoLuDataTableEx.Indicator = indicator.zhibiao;
                            guoLuDataTableEx.DataTable = dataTable;
                            guoLuDataTableEx.TableIndex = glbInfo.ZBBH;
                            guoLuDataTableEx.Theme1 = glbInfo.biaoti1;
                            // Theme2 takes biaoti2 directly, without the LSJBDM-based replacement
                            // that ShowXZHZGLBPresent applies.
                            guoLuDataTableEx.Theme2 = glbInfo.biaoti2;
                            guoLuDataTableExList.Add(guoLuDataTableEx);
                        }
                    }
                }
                return guoLuDataTableExList;
            }
            catch (Exception error)
            {
                // Errors are only logged here, and the null return makes ChangeUnit skip redrawing
                // without showing a message.
                log.Error("获取选择汇总过录表的显示信息", error);
                return null;
            }
        }
    }
}
