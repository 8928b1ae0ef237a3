/*
 * MDI child window that hosts the 过录表 control uc_glbpresent and fills it with data. The caller
 * sets GLBInfo and GLBIndicators, and each setter passes the new value on to the control. It then
 * calls ShowGLBPresent with a level and a type. That method queries one DataTable for each checked
 * indicator whose xuhao is nonzero, and makes one supplementary query if any checked xuhao is 0.
 * When the control reports a unit change, ChangeUnit repeats the last query. The shared static
 * unit is set to Yuan when the window loads and when it closes.
 */
using Beldevo.Common;
using IxvoLia.CustomControl;
using Beldevo.DataAccess;
using Beldevo.DataAccess.GlbInfo;
using Beldevo.Model;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using IxvoLia.Model;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Windows;
using System.Windows.Threading;
using WPF.MDI;
using DataTableEx = IxvoLia.Common.DataTableEx;

namespace Beldevo.Module2015.GlbTableNameList
{
    /// <summary>
    /// 过录表显示对话框
    /// </summary>
    public partial class glbPresentWindowDialog_2015 : MdiChild
    {
        #region 构造函数和属性

        /// <summary>
        /// 该过录表是否依赖于非基础指标表。
        /// 通过2015年过录表ShowGLBPresetn方法来判断并执行
        /// </summary>
        private bool _bContainsBuChongZiLiao = false;

        /// <summary>
        /// 过录表数据列表集合，通过ShowGLBPresetn方法来判断并执行
        /// </summary>
        private List<DataTableEx> _GuoLuDataTableExList = null;

        /// <summary>
        /// 选择的过录表指标列表
        /// </summary>
        public ObservableCollection<ModelGLBIndicator> GLBIndicators
        {
            get { return _GLBIndicators; }
            set
            {
                _GLBIndicators = value;
                // Assigning only the field would leave the control printing with an out-of-date
                // list.
                uc_glbpresent.GLBIndicatorList = _GLBIndicators;
            }
        }

        /// <summary>
        /// 当前过录表信息
        /// </summary>
        public ModelGLBInfo GLBInfo
        {
            get { return _GLBInfo; }
            set
            {
                _GLBInfo = value;
                // The control reads DQDM and the table names from this object when it prints.
                uc_glbpresent.SelectedGlbInfo = _GLBInfo;
            }
        }

        /// <summary>
        /// 选择的过录表指标列表
        /// </summary>
        private ObservableCollection<ModelGLBIndicator> _GLBIndicators = null;

        /// <summary>
        /// 过录表信息
        /// </summary>
        private ModelGLBInfo _GLBInfo = null;



        /// <summary>
        /// 过录表构造函数
        /// </summary>
        public glbPresentWindowDialog_2015()
        {
            InitializeComponent();
        } 
        #endregion

        #region 事件



        /// <summary>
        /// 过录表加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing each handler before adding it means a repeated Loaded event cannot attach
            // the handler twice and trigger two rebuilds.
            uc_glbpresent.OnPrintHandeler -= PrintGuoLuBiao;
            uc_glbpresent.OnPrintHandeler += PrintGuoLuBiao;
            uc_glbpresent.OnChangeUnitHandler -= ChangeUnit;
            uc_glbpresent.OnChangeUnitHandler += ChangeUnit;

            // A new window starts in yuan, whatever unit another window left in the shared static
            // field.
            GuoLuTableGenerateHelper.JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.Yuan;
        }


        private void PrintGuoLuBiao()
        {
            try
            {
                ModelGLBInfo glbInfo = _GLBInfo.DeepClone();

                if (glbInfo == null) return;
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 计算单位转换事件
        /// </summary>
        /// <param name="e"></param>
        private void ChangeUnit(RoutedEventArgs e)
        {
            try
            {
                // This replays the level and type stored by the last ShowGLBPresent call. Both are
                // -1 until that call has passed its early null checks.
                ShowGLBPresent(_GuoLuJiCi,_QuShuLeiXing);
            }
            catch (Exception)
            {
            }
        } 

        #endregion

        /// <summary>
        /// Both values are written only inside ShowGLBPresent's queued work, after GLBInfo and the
        /// data access object are known to exist.
        /// </summary>
        private int _GuoLuJiCi=-1;
        private int _QuShuLeiXing=-1;
        #region 显示过录表

        /// <summary>
        /// 显示过录表
        /// </summary>
        /// <param name="GuoLuJiBie"></param>
        /// <param name="QuShuLeiXing"></param>
        public void ShowGLBPresent(int GuoLuJiBie, int QuShuLeiXing)
        {
            // The overlay is shown at once, and the work is queued at Background priority so the
            // overlay can render first. The finally block hides it again on every exit, including
            // the early returns.
            ucLoadwait.Visibility = Visibility.Visible;
            //主线程主导具体执行
            this.Dispatcher.BeginInvoke((Action)delegate
            {
                
                try
                {
                    if (_GLBInfo == null) return;

                    //导入数据访问模块
                    IDALGlbInfo _dalglbinfo = DALResolver.Instance.Resolve<IDALGlbInfo>();
                    if (_dalglbinfo == null) return;
                    // The values are stored before any query runs, so a later unit change replays
                    // this request even if it produces no table.
                    _GuoLuJiCi = GuoLuJiBie;
                    _QuShuLeiXing = QuShuLeiXing;

                    // The flag is reset on every run so an earlier run's supplementary indicator
                    // does not force the extra query.
                    _bContainsBuChongZiLiao = false;

                    DataTableEx indicatorDataTable = null;

                    //获取指标sql
                    string tableName = _GLBInfo.TableName.ToLower();

                    List<DataTableEx> datatableList = new List<DataTableEx>();
                    foreach (ModelGLBIndicator item in _GLBIndicators)
                    {
                        if (item == null || !item.IsChecked) continue;

                        // An indicator with xuhao 0 is not queried by itself. It only sets the
                        // flag, so a single supplementary query runs after the loop.
                        if (item.xuhao == 0)  //如果是非基础指标就不进行查询了.
                        {
                            _bContainsBuChongZiLiao = true;
                            continue;
                        }

                        // Each query uses the same lower-cased table name, region code, level and
                        // type, varying only the xuhao.
                        DataTable indicatorResultDataTable =
                            _dalglbinfo.SelectDataTable(tableName, _GLBInfo.DQDM, (int)item.xuhao, GuoLuJiBie, QuShuLeiXing);

                        // A null result is skipped, so that indicator is simply left out of the
                        // table.
                        if (indicatorResultDataTable == null) continue;

                        indicatorDataTable = new DataTableEx();
                        indicatorDataTable.Indicator = item.zhibiao;
                        indicatorDataTable.DataTable = indicatorResultDataTable;
                        indicatorDataTable.TableIndex = _GLBInfo.ZBBH;

                        indicatorDataTable.Theme1 = _GLBInfo.biaoti1;
                        // The type picks the word that the subtitle must contain: 0 becomes 合计, 1
                        // becomes 中央 and 2 becomes 地方. For example, with type 1 "…地方…" becomes
                        // "…中央…". Any other type leaves Theme2 unset.
                        if (!string.IsNullOrEmpty(_GLBInfo.biaoti2ex))
                        {
                            switch (QuShuLeiXing)
                            {
                                case 0:
                                    indicatorDataTable.Theme2 = _GLBInfo.biaoti2ex.Replace("地方", "合计");
                                    indicatorDataTable.Theme2 = indicatorDataTable.Theme2.Replace("中央", "合计");
                                    break;
                                case 1:
                                    indicatorDataTable.Theme2 = _GLBInfo.biaoti2ex.Replace("地方", "中央");
                                    indicatorDataTable.Theme2 = indicatorDataTable.Theme2.Replace("合计", "中央");
                                    break;
                                case 2:
                                    indicatorDataTable.Theme2 = _GLBInfo.biaoti2ex.Replace("合计", "地方");
                                    indicatorDataTable.Theme2 = indicatorDataTable.Theme2.Replace("中央", "地方");
                                    break;

                            }
                        }
                        datatableList.Add(indicatorDataTable);
                    }

                    // If no base indicator produced a table, the grid keeps its previous contents
                    // and no supplementary query is made, even when the flag is set.
                    if (datatableList.Count == 0) return;

                    // The supplementary table is fetched at most once per run and goes to the
                    // generator alongside the indicator tables.
                    DataTable buChongZiLiaoDataTable = _bContainsBuChongZiLiao ? _dalglbinfo.GetBuChongZiLiao(tableName, _GLBInfo.DQDM, GuoLuJiBie, QuShuLeiXing) : null;
                    uc_glbpresent.GenerateGuoLuoTable(datatableList, buChongZiLiaoDataTable);

                    // The list is kept so that Window_Closed can release it.
                    _GuoLuDataTableExList = datatableList;

                    // These are set only after the grid is generated, so the print button uses the
                    // level and type of the table that is shown.
                    uc_glbpresent.QuShuLeiXing = _QuShuLeiXing;
                    uc_glbpresent.GuoLuJiBie = _GuoLuJiCi;
                    
                }
                catch (Exception ex)
                {

                    // The full exception text, including the stack trace, is shown to the user.
                    MessageBox.Show("显示过录表失败：" + ex.ToString(), "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                finally
                {
                    ucLoadwait.Visibility = Visibility.Collapsed;
                }

            },System.Windows.Threading.DispatcherPriority.Background
            );
        }
        #endregion

        private void Window_Closed(object sender, EventArgs e)
        {
            // The static unit is reset so that this window's unit choice does not carry over to
            // other windows that share the helper.
            GuoLuTableGenerateHelper.JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.Yuan;
            if (_GuoLuDataTableExList != null)
            {
                _GuoLuDataTableExList.Clear();
                _GuoLuDataTableExList = null;
            }
        }


    }
}
