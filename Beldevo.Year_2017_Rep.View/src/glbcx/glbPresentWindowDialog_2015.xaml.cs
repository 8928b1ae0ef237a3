/*
 * Builds and shows a set of data tables for the checked indicators of one ModelGLBInfo. The caller
 * sets GLBInfo, GLBIndicators and IsKeepDecimal, then calls ShowGLBPresent. The two setters also
 * push their values into uc_glbpresent. Window_Loaded subscribes to the control's unit-change
 * event, which reruns ShowGLBPresent with the last saved level, type and flag. ShowGLBPresent
 * queues its work on the dispatcher, runs one IDALGlbInfo query per checked indicator and hands
 * the wrapped tables, plus an optional supplementary table, to uc_glbpresent. Loading and closing
 * both reset the static GuoLuTableGenerateHelper unit to Yuan.
 */
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.GlbInfo;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Module;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Threading;
using IxvoLia.BusinessRelatedControl;
using DataTableEx = IxvoLia.Common.DataTableEx;

namespace Beldevo.Year_2017_Rep.View.glbcx
{
    /// <summary>
    /// glbPresentWindowDialog_2015.xaml 的交互逻辑
    /// </summary>
    public partial class glbPresentWindowDialog_2015 : WPF.MDI.MdiChild
    {
        /// <summary>
        /// 包含补充资料
        /// </summary>
        private bool _bContainsBuChongZiLiao = false;

        /// <summary>
        /// 过录表数据
        /// </summary>
        private List<IxvoLia.Common.DataTableEx> _GuoLuDataTableExList;


        /// <summary>
        /// 加载中央其他收入
        /// </summary>
        private bool _IsAddZhongYangQiTaShouRu = false;

        #region Properties

        /// <summary>
        /// ShowGLBPresent reads Count on this field without a null check, so it must be set before
        /// that call; otherwise the exception ends up in its catch block and message box.
        /// </summary>
        private ObservableCollection<ModelGLBIndicator> _GLBIndicators;

        public ObservableCollection<ModelGLBIndicator> GLBIndicators
        {
            get { return _GLBIndicators; }
            set
            {
                _GLBIndicators = value;

                // Assign through this property rather than the field, because only the setter
                // keeps uc_glbpresent's indicator list in step with this window.
                uc_glbpresent.GLBIndicatorList = _GLBIndicators;
            }
        }

        private ModelGLBInfo _GLBInfo;

        public ModelGLBInfo GLBInfo
        {
            get { return _GLBInfo; }

            set
            {
                _GLBInfo = value;

                // Same pattern as GLBIndicators: the control gets the same reference that
                // ShowGLBPresent later reads for the table name, region code and titles.
                uc_glbpresent.SelectedGlbInfo = _GLBInfo;
            }
        }

        /// <summary>
        /// 保留小数
        /// </summary>
        public bool IsKeepDecimal { get; set; }

        #endregion

        /// <summary>
        /// 过录级别
        /// </summary>
        private int _GuoLuJiCi = -1;
        /// <summary>
        /// 取数类型
        /// </summary>
        private int _QuShuLeiXing = -1;


        public glbPresentWindowDialog_2015()
        {
            InitializeComponent();
        }

        #region OnLoaded

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding leaves exactly one subscription even if Loaded fires more
            // than once, so a unit change triggers one reload rather than several.
            uc_glbpresent.OnChangeUnitHandler -= new Action<RoutedEventArgs>(ChangeUnit);
            uc_glbpresent.OnChangeUnitHandler += new Action<RoutedEventArgs>(ChangeUnit);

            uc_glbpresent.IsKeepDecimal = this.IsKeepDecimal;
            // The unit is a static shared by every window that uses the helper, so each new window
            // starts from Yuan regardless of what an earlier window chose.
            GuoLuTableGenerateHelper.JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.Yuan;
        }

        private void ChangeUnit(RoutedEventArgs e)
        {
            // Replays the last saved arguments; if ShowGLBPresent has not yet got past its early
            // checks these are still -1, -1 and false.
            ShowGLBPresent(_GuoLuJiCi, _QuShuLeiXing, _IsAddZhongYangQiTaShouRu); ;
        }

        #endregion

        #region ShowGLBPresent

        /// <summary>
        /// 显示过录表
        /// </summary>
        /// <param name="AddZhongYangQiTaShouRu">加载中央其他收入</param>
        public void ShowGLBPresent(int GuoLuJiBie, int QuShuLeiXing, bool AddZhongYangQiTaShouRu)
        {
            // The spinner is shown at once, while the query is queued at Background priority on
            // the same UI thread, so the spinner can render first; the finally block hides it on
            // every path, early returns included.
            this.ucLoadwait.Visibility = Visibility.Visible;
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                #region

                try
                {
                    // Returning here still runs the finally block, but the saved level, type and
                    // flag keep their previous values.
                    if (this._GLBInfo == null)
                        return;

                    IDALGlbInfo dalGlbInfo = DALResolver.Instance.Resolve<IDALGlbInfo>();
                    if (dalGlbInfo == null)
                        return;

                    // The arguments are saved before any query runs, so ChangeUnit repeats this
                    // call even if the query below throws.
                    this._GuoLuJiCi = GuoLuJiBie;
                    this._QuShuLeiXing = QuShuLeiXing;
                    this._IsAddZhongYangQiTaShouRu = AddZhongYangQiTaShouRu;
                    this._bContainsBuChongZiLiao = false;

                    DataTableEx dataTableExTmp = null;
                    // The lower-cased name is passed unchanged to every query below and to
                    // JyblrHelper.
                    string strTableName = this._GLBInfo.TableName.ToLower();

                    List<DataTableEx> dataTableExTmpList = new List<DataTableEx>();

                    for (var i = 0; i < this._GLBIndicators.Count; i++)
                    {
                        var item = this._GLBIndicators[i];
                        if (item == null)
                            continue;

                        if (!item.IsChecked)
                            continue;

                        #region 补充资料
                        // A checked indicator with xuhao 0 is not queried as its own table; it
                        // only sets a flag so that GetBuChongZiLiao runs once after the loop.
                        if (item.xuhao == 0)
                        {
                            _bContainsBuChongZiLiao = true;
                            continue;
                        }

                        #endregion

                        // One query per checked indicator, keyed by table, region code DQDM, the
                        // indicator's xuhao, level and type; a null result leaves that indicator
                        // out of the list.
                        DataTable dataTable1 = dalGlbInfo.SelectDataTable(strTableName, _GLBInfo.DQDM,
                            (int)item.xuhao, GuoLuJiBie, QuShuLeiXing);
                        if (dataTable1 == null)
                            continue;

                        if (_IsAddZhongYangQiTaShouRu)
                        {
                            JyblrHelper.AddJiaoYuBuLuRu(dataTable1, strTableName, QuShuLeiXing.ToString(), this._GLBInfo.DQDM);
                        }

                        dataTableExTmp = new DataTableEx();
                        dataTableExTmp.Indicator = item.zhibiao;
                        dataTableExTmp.DataTable = dataTable1;
                        dataTableExTmp.TableIndex = this._GLBInfo.ZBBH;
                        dataTableExTmp.Theme1 = this._GLBInfo.biaoti1;
                        // Theme2 is rewritten so that whichever of the three labels biaoti2
                        // contains becomes the label for the chosen type. For example, type 1
                        // turns both "地方" and "合计" into "中央". For a type outside 0–2, Theme2 is
                        // left unset.
                        if (!string.IsNullOrEmpty(this._GLBInfo.biaoti2))
                        {
                            switch (QuShuLeiXing)
                            {
                                case 0:
                                    dataTableExTmp.Theme2 = this._GLBInfo.biaoti2.Replace("地方", "合计");
                                    dataTableExTmp.Theme2 = dataTableExTmp.Theme2.Replace("中央", "合计");
                                    break;
                                case 1:
                                    dataTableExTmp.Theme2 = this._GLBInfo.biaoti2.Replace("地方", "中央");
                                    dataTableExTmp.Theme2 = dataTableExTmp.Theme2.Replace("合计", "中央");
                                    break;
                                case 2:
                                    dataTableExTmp.Theme2 = this._GLBInfo.biaoti2.Replace("合计", "地方");
                                    dataTableExTmp.Theme2 = dataTableExTmp.Theme2.Replace("中央", "地方");
                                    break;
                            }
                        }

                        dataTableExTmpList.Add(dataTableExTmp);
                    }

                    // With indicators xuhao 0 and 5 checked, the loop queries only 5 and this line
                    // fetches the supplementary table; with xuhao 0 unchecked, null is passed.
                    DataTable dtBuChongZiLiao = _bContainsBuChongZiLiao ? dalGlbInfo.GetBuChongZiLiao(strTableName, _GLBInfo.DQDM, GuoLuJiBie, QuShuLeiXing) : null;

                    // Runs even when no indicator produced a table, so the control then receives
                    // an empty list.
                    uc_glbpresent.GenerateGuoLuoTable(dataTableExTmpList, dtBuChongZiLiao);

                    // The list is kept only so that Window_Closed can clear it.
                    this._GuoLuDataTableExList = dataTableExTmpList;

                    //追加过录表标题显示查询条件
                    uc_glbpresent.QuShuLeiXing = this._QuShuLeiXing;
                    uc_glbpresent.TransferLevel = this._GuoLuJiCi;

                }
                catch (System.Exception ex)
                {
                    System.Windows.MessageBox.Show("显示过录表失败：" + ex.ToString(), "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                }
                finally
                {
                    this.ucLoadwait.Visibility = Visibility.Collapsed;
                }
                #endregion

            }), System.Windows.Threading.DispatcherPriority.Background, null);
        }
        #endregion

        #region OnClosed

        private void Window_Closed(object sender, EventArgs e)
        {
            // Resets the shared static unit on close as well, so the next window of this kind sees
            // Yuan even before its own Loaded handler runs.
            GuoLuTableGenerateHelper.JiSuanUnit_GuoLuBiaoQuery = JiSuanUnit.Yuan;
            if (_GuoLuDataTableExList == null)
                return;

            _GuoLuDataTableExList.Clear();
            _GuoLuDataTableExList = null;
        }
        #endregion
    }
}
