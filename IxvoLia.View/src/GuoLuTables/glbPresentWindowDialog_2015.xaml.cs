/*
 * Shows the query result for one table: the caller sets GLBInfo and GLBIndicators, which are also
 * passed to the uc_glbpresent control, and then calls ShowGLBPresent. That method loads one data
 * table for each checked indicator. A checked indicator whose xuhao is 0 instead triggers one
 * supplementary-data query, and both results go to the control for rendering. The last level, type
 * and ZhongYangQiTaShouRu flag are kept, so a unit change raised by the control can rerun the same
 * query. The shared unit setting in GuoLuTableGenerateHelper is reset to Yuan when the window
 * loads and again when it closes.
 */
using IxvoLia.Common;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.GlbInfo;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using System.Windows.Threading;

namespace IxvoLia.View.GuoLuTables
{
    /// <summary>
    /// 过录表查询结果
    /// </summary>
    public partial class glbPresentWindowDialog_2015
    {
        #region private

        private bool _bContainsBuChongZiLiao;
        /// <summary>
        /// Holds the wrappers passed to the control by the last successful run; it is released when
        /// the window closes.
        /// </summary>
        private List<Common.DataTableEx> _GuoLuDataTableExList = null;
        private bool _IsAddZhongYangQiTaShouRu;
        private ObservableCollection<ModelGLBIndicator> _GLBIndicators;
        private ModelGLBInfo _GLBInfo;

        #endregion

        #region public

        /// <summary>
        /// 选中的过录表指标
        /// </summary>
        public ObservableCollection<ModelGLBIndicator> GLBIndicators
        {
            get { return _GLBIndicators; }
            set
            {
                _GLBIndicators = value;
                // Passed to the control at once, so the control holds the same collection instance
                // that ShowGLBPresent iterates.
                uc_glbpresent.GLBIndicatorList = _GLBIndicators;
            }
        }

        /// <summary>
        /// 选中的过录表
        /// </summary>
        public ModelGLBInfo GLBInfo
        {
            get { return _GLBInfo; }
            set
            {
                _GLBInfo = value;
                uc_glbpresent.SelectedGlbInfo = _GLBInfo;
            }
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public glbPresentWindowDialog_2015()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗口加载完成时事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single ChangeUnit subscription even if Loaded is
            // raised more than once.
            uc_glbpresent.OnChangeUnitHandler -= new Action<RoutedEventArgs>(ChangeUnit);
            uc_glbpresent.OnChangeUnitHandler += new Action<RoutedEventArgs>(ChangeUnit);

            // The unit is a static setting shared through the helper type, so each window starts
            // from Yuan instead of keeping another window's choice.
            GuoLuTableGenerateHelper.JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.Yuan;
        }

        /// <summary>
        /// Both stay -1 until a ShowGLBPresent run gets past its early returns; ChangeUnit replays
        /// them, so a unit change before that passes -1 for both.
        /// </summary>
        private int _GuoLuJiCi = -1;
        private int _QuShuLeiXing = -1;

        private void ChangeUnit(RoutedEventArgs e)
        {
            ShowGLBPresent(_GuoLuJiCi, _QuShuLeiXing, _IsAddZhongYangQiTaShouRu);
        }

        /// <summary>
        /// 显示选中的指标列表的值
        /// </summary>
        public void ShowGLBPresent(int GuoLuJiBie, int QuShuLeiXing, bool AddZhongYangQiTaShouRu)
        {
            // The wait indicator is shown now and the work is queued at Background priority, so
            // the indicator can appear before the queries block the UI thread; the finally block
            // hides it on every path, including the early returns.
            ucLoadwait.Visibility = Visibility.Visible;

            Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (_GLBInfo == null)
                        return;

                    //数据层
                    IDALGlbInfo dalGLBInfo = DALResolver.Instance.Resolve<IDALGlbInfo>();
                    if (dalGLBInfo == null)
                        return;

                    // Parameters are stored only after the data layer resolves, so an early return
                    // keeps the previous run's values for ChangeUnit.
                    _GuoLuJiCi = GuoLuJiBie;
                    _QuShuLeiXing = QuShuLeiXing;
                    _IsAddZhongYangQiTaShouRu = AddZhongYangQiTaShouRu;

                    _bContainsBuChongZiLiao = false;
                    DataTableEx dataTableEx = null;
                    // This lower-cased name is what every query and helper below receives.
                    string tableName = _GLBInfo.TableName.ToLower();

                    List<DataTableEx> dataTableExs = new List<DataTableEx>();

                    //遍历选中的过录表指标 
                    for (int i = 0; i < _GLBIndicators.Count; i++)
                    {
                        var gLBIndicator = _GLBIndicators[i];
                        if (gLBIndicator == null)
                            continue;

                        //只要有一个补充资料指标被选择，就打上_bContainsBuChongZiLiao为true的标记
                        if (gLBIndicator.IsChecked)
                        {
                            if (gLBIndicator.xuhao == 0) //xuhao为0则是选中了补充资料
                            {
                                _bContainsBuChongZiLiao = true;
                            }           //else是其它的非补充资料的指标
                            else
                            {
                                //从数据库取出表结构
                                System.Data.DataTable dataTable = dalGLBInfo.SelectDataTable(tableName, _GLBInfo.DQDM, (int)gLBIndicator.xuhao, GuoLuJiBie, QuShuLeiXing);

                                // Indicators whose query returns no table are dropped without a
                                // message, so the result can have fewer tables than there are
                                // checked indicators.
                                if (dataTable != null)
                                {
                                    #region 教育部划转留存

                                    // The helper runs before wrapping, so whatever it does to the
                                    // table is what the control renders and the cached list holds.
                                    if (_IsAddZhongYangQiTaShouRu)  //是否添加教育部划转的收入
                                    {
                                        JyblrHelper.AddJiaoYuBuLuRu(dataTable, tableName, QuShuLeiXing.ToString(), _GLBInfo.DQDM);
                                    }

                                    #endregion 教育部划转留存

                                    dataTableEx = new DataTableEx();
                                    dataTableEx.Indicator = gLBIndicator.zhibiao;
                                    dataTableEx.DataTable = dataTable;
                                    dataTableEx.TableIndex = _GLBInfo.ZBBH;
                                    dataTableEx.Theme1 = _GLBInfo.biaoti1;
                                    // Theme2 is derived only when biaoti2 has text. The two
                                    // category words that do not match the type are replaced by
                                    // the one that does; for example, type 1 turns both "地方" and
                                    // "合计" into "中央". A type other than 0, 1 or 2 leaves Theme2
                                    // unset.
                                    if (!string.IsNullOrEmpty(_GLBInfo.biaoti2))
                                    {
                                        switch (QuShuLeiXing)
                                        {
                                            case 0:
                                                dataTableEx.Theme2 = _GLBInfo.biaoti2.Replace("地方", "合计");
                                                dataTableEx.Theme2 = dataTableEx.Theme2.Replace("中央", "合计");
                                                break;
                                            case 1:
                                                dataTableEx.Theme2 = _GLBInfo.biaoti2.Replace("地方", "中央");
                                                dataTableEx.Theme2 = dataTableEx.Theme2.Replace("合计", "中央");
                                                break;
                                            case 2:
                                                dataTableEx.Theme2 = _GLBInfo.biaoti2.Replace("合计", "地方");
                                                dataTableEx.Theme2 = dataTableEx.Theme2.Replace("中央", "地方");
                                                break;
                                        }
                                    }

                                    dataTableExs.Add(dataTableEx);
                                }
                            }
                        }
                    }

                    //如果包含补充资料，则另外查出补充资料
                    DataTable table = _bContainsBuChongZiLiao ? dalGLBInfo.GetBuChongZiLiao(tableName, _GLBInfo.DQDM, GuoLuJiBie, QuShuLeiXing) : null;
                    // The supplementary table is fetched once for the whole run, not per
                    // indicator, and is null when no indicator with xuhao 0 is checked.
                    uc_glbpresent.GenerateGuoLuoTable(dataTableExs, table);
                    _GuoLuDataTableExList = dataTableExs;

                    // The control's type and level are updated after generation, from the values
                    // stored for this run.
                    uc_glbpresent.QuShuLeiXing = _QuShuLeiXing;
                    uc_glbpresent.GuoLuJiBie = _GuoLuJiCi;

                }
                catch (Exception ex)
                {
                    // Any exception from the queries or rendering is reported with its full text,
                    // and the window stays open.
                    MessageBox.Show("显示过录表失败：" + ex.ToString(), "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                finally
                {
                    ucLoadwait.Visibility = Visibility.Collapsed;
                }
            }), DispatcherPriority.Background);
        }


        /// <summary>
        /// 窗口关闭时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Reset again on close, so the static unit does not carry this window's last choice
            // into the next query window.
            GuoLuTableGenerateHelper.JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.Yuan;

            if (_GuoLuDataTableExList == null)
                return;

            // Clearing drops the references to the loaded tables; nulling the field makes a second
            // Closed return early.
            _GuoLuDataTableExList.Clear();
            _GuoLuDataTableExList = null;
        }
    }
}
