/*
 * Shows one table per checked indicator for a set of comma-separated region codes inside an MDI
 * child, through the uc_glbpresent control. Callers set GLBInfo, GLBIndicators and RegionCodes,
 * and may set FaxxInfo, InfoCodes and InfoCategoryCodes, before calling ShowXZHZGLBPresent. The
 * Loaded handler hands the indicators and a renamed copy of GLBInfo to the control.
 * ShowXZHZGLBPresent queries one table per checked indicator and puts a 合计 total row at the top of
 * each. It then keeps the table list and a supplementary table in fields, so ChangeUnit can redraw
 * later without querying again.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows;
using System.Collections.ObjectModel;
using IxvoLia.Model;
using IxvoLia.Common;
using IxvoLia.DataAccess.GlbInfo;
using IxvoLia.DataAccess;

namespace IxvoLia.View.Summary
{
    public partial class SummaryGlbPresent : WPF.MDI.MdiChild
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(SummaryGlbPresent));
        /// <summary>
        /// Tables from the last ShowXZHZGLBPresent whose GenerateGuoLuoTable call returned, reused
        /// by ChangeUnit; null until then.
        /// </summary>
        private List<DataTableEx> _GuoLuDataTableExList;
        /// <summary>
        /// Filled by a checked indicator with xuhao 0. It is reset to null at each
        /// ShowXZHZGLBPresent before the loop, so it stays null when no checked indicator has xuhao
        /// 0.
        /// </summary>
        private DataTable _xzhzBuChongZiLiaoDataTable;
        private ObservableCollection<ModelGLBIndicator> _GLBIndicators;
        public ObservableCollection<ModelGLBIndicator> GLBIndicators
        {
            get { return _GLBIndicators; }
            set { _GLBIndicators = value; }
        }
        private ModelGLBInfo _GLBInfo;
        public ModelGLBInfo GLBInfo
        {
            get { return _GLBInfo; }
            set { _GLBInfo = value; }
        }
        private ModelFaxxInfo _FaxxInfo;
        public ModelFaxxInfo FaxxInfo
        {
            get { return _FaxxInfo; }
            set { _FaxxInfo = value; }
        }
        private string _DQDMS;
        /// <summary>
        /// 地区代码
        /// </summary>
        public string RegionCodes
        {
            get { return _DQDMS; }
            set { _DQDMS = value; }
        }
        /// <summary>
        /// 学校代码
        /// </summary>
        public string InfoCodes { get; set; }
        /// <summary>
        /// 学校类别代码
        /// </summary>
        public string InfoCategoryCodes { get; set; }

        public SummaryGlbPresent()
        {
            this.InitializeComponent();
            // ChangeUnit is subscribed once per instance, so each unit switch in the control
            // redraws from the cached fields.
            this.uc_glbpresent.OnChangeUnitHandler += new Action<RoutedEventArgs>(ChangeUnit);  //切换单位
        }

        /// <summary>
        /// Loaded
        /// </summary>      
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.uc_glbpresent.GLBIndicatorList = this.GLBIndicators;
            if (this._GLBInfo != null)
            {
                // The control gets a deep copy carrying the _xzhz suffix, while _GLBInfo keeps the
                // plain TableName that ShowXZHZGLBPresent lowercases and suffixes on its own.
                ModelGLBInfo GLBInfoTemp = this._GLBInfo.DeepClone();
                GLBInfoTemp.TableName += "_xzhz";
                this.uc_glbpresent.SelectedGlbInfo = GLBInfoTemp;
            }
            if (this.GLBInfo != null)
            {
                this.Title += "_" + this.GLBInfo.biaoti1 + this.GLBInfo.biaoti2;
            }
            if (this.FaxxInfo != null)
            {
                this.Title += "_方案名称：" + this.FaxxInfo.FAMC;
            }
        }

        /// <summary>
        /// 切换单位处理
        /// </summary>
        /// <param name="e"></param>
        private void ChangeUnit(RoutedEventArgs e)
        {
            try
            {
                if (this._GLBInfo == null)
                {
                    return;
                }
                //重新产生DataTable，并显示出来
                this.uc_glbpresent.GenerateGuoLuoTable(this._GuoLuDataTableExList, this._xzhzBuChongZiLiaoDataTable);
            }
            catch (Exception exp)
            {
                MessageBox.Show(Application.Current.MainWindow, "切换单位出错!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("切换单位出错", exp);
            }
        }

        /// <summary>
        /// 查询过录表内容并展示
        /// </summary>
        public void ShowXZHZGLBPresent()
        {
            try
            {
                if (String.IsNullOrEmpty(this.RegionCodes))
                {
                    return;
                }
                string[] dqdmArray = this.RegionCodes.Trim().Split(',');
                if (this.GLBInfo == null || dqdmArray == null || dqdmArray.Length == 0)
                {
                    return;
                }
                // The query uses the stored LSJBDM, except that a GB1 table uses -1. The Theme2
                // switch below still reads _GLBInfo.LSJBDM, so a GB1 table with LSJBDM 1 queries
                // with -1 but gets the 中央 title.
                int LSJBDM = this._GLBInfo.LSJBDM;
                if (this._GLBInfo.TableNameG.ToUpper() == "GB1")
                {
                    LSJBDM = -1; //-1表示本年汇总数
                }
                DataTableEx dataTableEx = null;
                string tableName = this._GLBInfo.TableName.ToLower() + "_xzhz";
                List<DataTableEx> glbDataTableExList = new List<DataTableEx>(); //所有过录表数据
                IDALGlbInfo dalGlbInfo = DALResolver.Instance.Resolve<IDALGlbInfo>(); //过录表
                this._xzhzBuChongZiLiaoDataTable = null;
                foreach (ModelGLBIndicator item in this._GLBIndicators)  //过录表指标
                {
                    if (item == null || !item.IsChecked)
                    {
                        continue;
                    }
                    dataTableEx = new DataTableEx();
                    dataTableEx.Indicator = item.zhibiao;
                    dataTableEx.TableIndex = this._GLBInfo.ZBBH;
                    dataTableEx.Theme1 = this._GLBInfo.biaoti1;
                    // The indicator gets its DataTableEx even when nothing is added to the list,
                    // so a xuhao-0 indicator or a null query result leaves it with a DataTableEx
                    // that has no DataTable.
                    item.DataTableEx = dataTableEx;
                    if (item.xuhao == 0)
                    {
                        // Each checked xuhao-0 indicator overwrites this field, so the last one
                        // wins, and its table is never added to glbDataTableExList.
                        this._xzhzBuChongZiLiaoDataTable = dalGlbInfo.GetXZHZBuChongZiLiao(tableName, dqdmArray, LSJBDM, this.InfoCodes, this.InfoCategoryCodes);
                        this.AddXZHZHeJiRow(this._xzhzBuChongZiLiaoDataTable); //补充资料
                    }
                    else
                    {
                        DataTable dt = dalGlbInfo.SelectDataTableForXZHZ(tableName, dqdmArray, item.xuhao, LSJBDM, this.InfoCodes, this.InfoCategoryCodes);
                        if (dt != null)
                        {
                            this.AddXZHZHeJiRow(dt);
                            dataTableEx.DataTable = dt;
                            if (!String.IsNullOrEmpty(this._GLBInfo.biaoti2))
                            {
                                // For example, a biaoti2 of "地方表" becomes "合计表" with LSJBDM 0 and
                                // "中央表" with 1, and any other value keeps "地方表". An empty biaoti2
                                // leaves Theme2 unset.
                                switch (this._GLBInfo.LSJBDM)
                                {
                                    case 0:
                                        dataTableEx.Theme2 = this._GLBInfo.biaoti2.Replace("地方", "合计");
                                        break;
                                    case 1:
                                        dataTableEx.Theme2 = this._GLBInfo.biaoti2.Replace("地方", "中央");
                                        break;
                                    default:
                                        dataTableEx.Theme2 = this._GLBInfo.biaoti2;
                                        break;
                                }
                            }                          
                            glbDataTableExList.Add(dataTableEx);
                        }
                    }
                }
                //产生一个包含GlbInfo的实体集合（DataTableEx）
                this.uc_glbpresent.GenerateGuoLuoTable(glbDataTableExList, this._xzhzBuChongZiLiaoDataTable);
                // Stored only after GenerateGuoLuoTable returns, so if it throws, ChangeUnit keeps
                // using the previous list.
                this._GuoLuDataTableExList = glbDataTableExList;               
            }
            catch (Exception exp)
            {
                MessageBox.Show(Application.Current.MainWindow, "显示过录表数据失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("显示过录表数据失败！", exp);
            }
        }

        /// <summary>
        /// 为其添加合计行
        /// </summary>
        private void AddXZHZHeJiRow(DataTable dataTable)
        {
            // Needs a non-null table that has a dqmc column. An empty table gets no total row.
            if (dataTable.Rows.Count == 0)
            {
                return;
            }
            // School mode is on when either InfoCodes or InfoCategoryCodes is non-empty.
            bool IsXueXiaoXiangMu = (String.IsNullOrEmpty(this.InfoCodes) && String.IsNullOrEmpty(this.InfoCategoryCodes)) ? false : true;
            DataRow drHeJi = dataTable.NewRow();
            drHeJi["dqmc"] = "合计";
            foreach (var item in dataTable.Columns)
            {
                string field = item.ToString();
                // Only columns whose name starts with "z" (any case) are totalled, as Int64. Other
                // cells stay empty apart from dqmc. A DBNull cell is skipped. For example, z1
                // values 3, 5 and 7 give 15.
                if (!String.IsNullOrEmpty(field) && field.ToLower().StartsWith("z"))
                {
                    Int64 result = 0;
                    if (IsXueXiaoXiangMu)//学校
                    {
                        // In school mode only rows with levelnum 4 are summed. For rows (levelnum
                        // 3, z1 10), (4, 4) and (4, 6), school mode gives 10, while the other
                        // branch gives 20.
                        DataRow[] rows = dataTable.Select("levelnum=4"); //学校
                        if (rows != null)
                        {
                            foreach (var row in rows)
                            {
                                if (row.IsNull(field))
                                {
                                    continue;
                                }
                                result += Convert.ToInt64(row[field]);
                            }
                        }
                    }
                    else
                    {
                        foreach (DataRow item1 in dataTable.Rows)
                        {
                            if (item1.IsNull(field))
                            {
                                continue;
                            }
                            result += Convert.ToInt64(item1[field]);
                        }
                    }
                    drHeJi[field] = result;
                }
            }

            // The row is inserted only after all sums are done, so it never counts itself, and
            // index 0 puts it above the data rows.
            dataTable.Rows.InsertAt(drHeJi, 0);
        }
    }
}
