/*
 * Runs the selective-aggregation screen. It holds the filter inputs: region, affiliation,
 * city-rural, school-category and school codes, plus the county-type and identifier options. It
 * tracks which summary, transcript or analysis tables are selected or ticked, and it runs
 * generation and export jobs off the UI thread. Setting DQDM validates the codes, recomputes which
 * aggregation levels are allowed and decides whether analysis generation is shown; GuoLuJiCi and
 * GetJiCi then turn the level check boxes into numbers for the builders. GenerateXZHZZB and
 * GenerateXZHZFXB start one BackgroundWorker kept in RunningWorker and share dqdms, ZBDBName and
 * the cancel flags that CancelXZHZ sets. Container must be set before a table window is opened,
 * and the exports prefer SavedDQDMS to DQDM.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;

using GalaSoft.MvvmLight.Command;
using System.Windows;
using Beldevo.Year_2017_Rep.Common.Validation;
using System.ComponentModel;
using Beldevo.Year_2017_Rep.View.jbjyzt;
using IxvoLia.Model;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;
using IxvoLia.CustomControl;
using log4net;
using Beldevo.Year_2017_Rep.View.buildforms;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.DataAccess;
using WPF.MDI;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.UI;
using IxvoLia.Configuration;
using System.IO;
using System.Data;
using System.Linq;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using Beldevo.Year_2017_Rep.View.dbsc;
using GrapeCity.Windows.SpreadSheet.Data.ExcelConverter;
using Beldevo.Year_2017_Rep.DataAccess.School;
using GrapeCity.Windows.SpreadSheet.Data;
using Beldevo.Year_2017_Rep.View.glbcx;

namespace Beldevo.Year_2017_Rep.View.xzhz
{
    /// <summary>
    /// RaisePropertyChanged, SetDataError and ClearDataError come from ViewModelBase. Most setters
    /// below store the value and then raise a notification under the property's own name, so a
    /// renamed property needs its string changed as well.
    /// </summary>
    public class XzhzViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// A single logger for the class. Failures in filtering, generation and export are written
        /// here, and in most of those paths a message box is shown too.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(XzhzViewModel_2015));

        /// <summary>
        /// 报表生成页面的提示信息
        /// </summary>
        string DBSCTooptip = "选择相应报表进行生成";
        /// <summary>
        /// 报表页面的提示信息
        /// </summary>
        private string _TabControlToopTip = "双击列表项查看相应报表";
        /// <summary>
        /// TabControl中的提示信息
        /// </summary>
        public string TabControlToopTip
        {
            // LoadPageIndex switches this between the viewing hint, shown on pages 0-2, and
            // DBSCTooptip, the generation hint, shown on pages 3-5.
            get { return _TabControlToopTip; }
            set
            {
                _TabControlToopTip = value;
                RaisePropertyChanged("TabControlToopTip");
            }
        }
        /// <summary>
        /// 是否允许操作
        /// </summary>
        private bool _IsFenXiBiaoHuiZongEnabled = true;
        /// <summary>
        /// 是否允许操作
        /// </summary>
        public bool IsFenXiBiaoHuiZongEnabled
        {
            // LoadPageIndex turns this off on pages 3 and 4 and on for pages 0-2 and 5. It is
            // separate from IsFenXiBiaoHuiZongVisible, which follows the region codes.
            get { return _IsFenXiBiaoHuiZongEnabled; }
            set
            {
                _IsFenXiBiaoHuiZongEnabled = value;
                RaisePropertyChanged("IsFenXiBiaoHuiZongEnabled");
            }
        }
        /// <summary>
        /// 是否允许操作
        /// </summary>
        private bool _IsZongBiaoHuiZongEnabled = true;
        /// <summary>
        /// 是否允许操作
        /// </summary>
        public bool IsZongBiaoHuiZongEnabled
        {
            // LoadPageIndex turns this off only on the analysis page (5). Every other page it
            // handles leaves summary generation enabled, and the initial value is true.
            get { return _IsZongBiaoHuiZongEnabled; }
            set
            {
                _IsZongBiaoHuiZongEnabled = value;
                RaisePropertyChanged("IsZongBiaoHuiZongEnabled");
            }
        }

        /// <summary>
        /// 选中的综表位置索引
        /// </summary>
        private int _SelectedZBPos = -1;
        /// <summary>
        /// 选中的综表位置索引
        /// </summary>
        public int SelectedZBPos
        {
            get { return _SelectedZBPos; }
            // The three position indexes are mutually exclusive: a real selection in one list
            // resets the other two, and -1 never resets anything.
            set
            {
                _SelectedZBPos = value;
                // Resetting another index calls its setter with -1, and that setter skips its own
                // reset block. The three setters therefore go at most one level deep into each
                // other and never loop.
                if (value != -1)
                {
                    if (SelectedGLBPos != -1)
                    {
                        SelectedGLBPos = -1;
                    }
                    if (SelectedFXBPos != -1)
                    {
                        SelectedFXBPos = -1;
                    }
                }
                RaisePropertyChanged("SelectedZBPos");
            }
        }

        /// <summary>
        /// 选中的过录表位置索引
        /// </summary>
        private int _SelectedGLBPos = -1;
        /// <summary>
        /// 选中的过录表位置索引
        /// </summary>
        public int SelectedGLBPos
        {
            get { return _SelectedGLBPos; }
            set
            {
                _SelectedGLBPos = value;
                // Same rule as SelectedZBPos, applied to the transcript list: a real index clears
                // the summary and analysis indexes.
                if (value != -1)
                {
                    if (SelectedZBPos != -1)
                    {
                        SelectedZBPos = -1;
                    }
                    if (SelectedFXBPos != -1)
                    {
                        SelectedFXBPos = -1;
                    }
                }
                RaisePropertyChanged("SelectedGLBPos");
            }
        }

        /// <summary>
        /// 选中的分析表位置索引
        /// </summary>
        private int _SelectedFXBPos = -1;
        /// <summary>
        /// 选中的分析表位置索引
        /// </summary>
        public int SelectedFXBPos
        {
            get { return _SelectedFXBPos; }
            set
            {
                _SelectedFXBPos = value;
                // Same rule for the analysis list: a real index clears the summary and transcript
                // indexes, and -1 leaves them alone.
                if (value != -1)
                {
                    if (SelectedZBPos != -1)
                    {
                        SelectedZBPos = -1;
                    }
                    if (SelectedGLBPos != -1)
                    {
                        SelectedGLBPos = -1;
                    }
                }
                RaisePropertyChanged("SelectedFXBPos");
            }
        }

        /// <summary>
        /// 选中的综表项
        /// </summary>
        private ModelZBInfo _SelectedZBinfor;

        /// <summary>
        /// 选中的综表项
        /// </summary>
        public ModelZBInfo SelectedZBinfor
        {
            get { return _SelectedZBinfor; }
            set
            {
                _SelectedZBinfor = value;
                // Mirrors the position rule with objects. A non-null item clears the other two
                // selected items, and null clears nothing. Setting the others to null re-enters
                // their setters once, and there null skips the reset, so this does not recurse.
                if (value != null)
                {
                    if (SelectedGLBinfor != null)
                    {
                        SelectedGLBinfor = null;
                    }
                    if (SelectedFXBinfor != null)
                    {
                        SelectedFXBinfor = null;
                    }
                }
                RaisePropertyChanged("SelectedZBinfor");
            }
        }

        /// <summary>
        /// 选中的过录表项
        /// </summary>
        private ModelGLBInfo _SelectedGLBinfor;

        /// <summary>
        /// 选中的过录表项
        /// </summary>
        public ModelGLBInfo SelectedGLBinfor
        {
            get { return _SelectedGLBinfor; }
            set
            {
                _SelectedGLBinfor = value;
                // Transcript counterpart of SelectedZBinfor: a non-null item clears the summary
                // and analysis items.
                if (value != null)
                {
                    if (SelectedZBinfor != null)
                    {
                        SelectedZBinfor = null;
                    }
                    if (SelectedFXBinfor != null)
                    {
                        SelectedFXBinfor = null;
                    }
                }
                RaisePropertyChanged("SelectedGLBinfor");
            }
        }

        /// <summary>
        /// 选中的分析表项
        /// </summary>
        private ModelFXBInfo _SelectedFXBinfor;

        /// <summary>
        /// 选中的分析表项
        /// </summary>
        public ModelFXBInfo SelectedFXBinfor
        {
            get { return _SelectedFXBinfor; }
            set
            {
                _SelectedFXBinfor = value;
                // Analysis counterpart: a non-null item clears the summary and transcript items,
                // and null clears nothing.
                if (value != null)
                {
                    if (SelectedZBinfor != null)
                    {
                        SelectedZBinfor = null;
                    }
                    if (SelectedGLBinfor != null)
                    {
                        SelectedGLBinfor = null;
                    }
                }
                RaisePropertyChanged("SelectedFXBinfor");
            }
        }
         
        /// <summary>
        /// 选中的综表
        /// </summary>
        private ObservableCollection<ModelZBInfo> _ZBSigleSource;

        /// <summary>
        /// 选中的综表
        /// </summary>
        public ObservableCollection<ModelZBInfo> ZBSigleSource
        {
            // Holds the summary tables offered for ticking on page 3. LoadPageIndex,
            // ClearSelectedItem, GenerateZongBiao and the selection commands all read Count, so
            // the list has to be assigned before any of them runs.
            get { return _ZBSigleSource; }
            set
            {
                _ZBSigleSource = value;
                RaisePropertyChanged("ZBSigleSource");
            }
        }

        /// <summary>
        /// 选中的过录表
        /// </summary>
        private ObservableCollection<ModelGLBInfo> _GLBSigleSource;

        /// <summary>
        /// 选中的过录表
        /// </summary>
        public ObservableCollection<ModelGLBInfo> GLBSigleSource
        {
            // Holds the transcript tables ticked on page 4. LoadPageIndex (page 4),
            // ClearSelectedItem and all three selection handlers walk it, so it must be non-null
            // by then.
            get { return _GLBSigleSource; }
            set
            {
                _GLBSigleSource = value;
                RaisePropertyChanged("GLBSigleSource");
            }
        }

        /// <summary>
        /// 页码
        /// </summary>
        private int _LoadPageIndex;

        /// <summary>
        /// 页码
        /// </summary>
        public int LoadPageIndex
        {
            get { return _LoadPageIndex; }
            set
            {
                // Every page change drops all selections and ticked tables so that a generation
                // run cannot use ticks from another page.
                _LoadPageIndex = value;
                // Each reset goes through the setters above, and there -1 and null trigger no
                // further resets, so only notifications follow.
                SelectedZBPos = -1;
                SelectedFXBPos = -1;
                SelectedGLBPos = -1;
                SelectedZBinfor = null;
                SelectedGLBinfor = null;
                SelectedFXBinfor = null;

                // Pages 0-2 are for viewing; pages 3-5 are for choosing which summary, transcript
                // or analysis tables to build.
                if (LoadPageIndex == 0 || LoadPageIndex == 1 || LoadPageIndex == 2)
                {
                    // ClearSelectedItem repeats these resets and also unticks every table in all
                    // three lists, so returning to a viewing page forgets every tick. It needs
                    // ZBSigleSource, FXBSource and GLBSigleSource to be non-null.
                    ClearSelectedItem();

                    IsZongBiaoHuiZongEnabled = true;
                    IsFenXiBiaoHuiZongEnabled = true;
                    TabControlToopTip = "双击列表项查看相应报表";
                }
                else if (LoadPageIndex == 3)
                {
                    IsFenXiBiaoHuiZongEnabled = false;
                    IsZongBiaoHuiZongEnabled = true;

                    TabControlToopTip = DBSCTooptip;

                    // Only the list for this page is unticked, so arriving at page 3 always starts
                    // with no summary table ticked, whatever was ticked on an earlier visit.
                    for (int i = 0; i < ZBSigleSource.Count; i++)
                    {
                        ZBSigleSource[i].ZBSingleChecked = false;
                    }
                }
                else if (LoadPageIndex == 4)
                {
                    IsZongBiaoHuiZongEnabled = true;
                    IsFenXiBiaoHuiZongEnabled = false;

                    TabControlToopTip = DBSCTooptip;

                    // Arriving at the transcript page starts with every transcript table unticked.
                    for (int i = 0; i < GLBSigleSource.Count; i++)
                    {
                        GLBSigleSource[i].GLBSingleChecked = false;
                    }
                }
                else if (LoadPageIndex == 5)
                {
                    IsFenXiBiaoHuiZongEnabled = true;
                    IsZongBiaoHuiZongEnabled = false;

                    TabControlToopTip = DBSCTooptip;
                    // Arriving at the analysis page starts with every analysis table unticked.
                    // FXBSource must already be assigned.
                    for (int i = 0; i < FXBSource.Count; i++)
                    {
                        FXBSource[i].FXBSingleChecked = false;
                    }
                }
                // The list is emptied in place rather than replaced, so any code holding the same
                // instance sees it cleared too. Page indexes above 5 skip every branch above but
                // still reach this step.
                if (ZBDBName != null)
                {
                    ZBDBName.Clear();
                }

                RaisePropertyChanged("LoadPageIndex");
            }
        }
        /// <summary>
        /// 选中的报表库表名称
        /// </summary>
        private List<string> _ZBDBName;

        /// <summary>
        /// 选中的报表库表名称
        /// </summary>
        public List<string> ZBDBName
        {
            // Lower-cased table names collected for one build. GenerateZongBiao and
            // RunningWorker_GenerateFXB refill it before each BuildData call, and the selection
            // handlers and page changes clear it. Unlike most properties here, it raises no change
            // notification.
            get { return _ZBDBName; }
            set { _ZBDBName = value; }
        }

        /// <summary>
        /// 综表选择改变事件SelectMultipleTable
        /// </summary>
        public RelayCommand<RoutedEventArgs> SelectionZBChangedCmd
        {
            // The handler takes the event source as a DataGridExtend and ignores any other source.
            // It then ticks summary tables according to SelectZBModel.
            get;
            set;
        }

        /// <summary>
        /// 分析表选择改变事件SelectMultipleTable
        /// </summary>
        public RelayCommand<RoutedEventArgs> SelectionFXBChangedCmd
        {
            get;
            set;
        }

        /// <summary>
        /// 过录表选择改变事件SelectMultipleTable
        /// </summary>
        public RelayCommand<RoutedEventArgs> SelectionGLBChangedCmd
        {
            get;
            set;
        }

        /// <summary>
        /// 综表选择模式
        /// </summary>
        private DataGridSelectionMode _SelectZBModel = DataGridSelectionMode.Extended;
        /// <summary>
        /// 综表选择模式
        /// </summary>
        public DataGridSelectionMode SelectZBModel
        {
            // Decides how SelectionZBChangedCmdExecute treats the grid selection. Extended toggles
            // each selected row's tick, and Single clears all ticks and then ticks the selected
            // row. Any other mode leaves every tick unchanged.
            get { return _SelectZBModel; }
            set
            {
                _SelectZBModel = value;
                RaisePropertyChanged("SelectZBModel");
            }
        }

        /// <summary>
        /// 分析表选择模式
        /// </summary>
        private DataGridSelectionMode _SelectFXBModel = DataGridSelectionMode.Extended;
        /// <summary>
        /// 分析表选择模式
        /// </summary>
        public DataGridSelectionMode SelectFXBModel
        {
            // Same role as SelectZBModel for the analysis grid handled by
            // SelectionFXBChangedCmdExecute.
            get { return _SelectFXBModel; }
            set
            {
                _SelectFXBModel = value;
                RaisePropertyChanged("SelectFXBModel");
            }
        }

        /// <summary>
        /// 过录表选择模式
        /// </summary>
        private DataGridSelectionMode _SelectGLBModel = DataGridSelectionMode.Extended;
        /// <summary>
        /// 过录表选择模式
        /// </summary>
        public DataGridSelectionMode SelectGLBModel
        {
            // Same role for the transcript grid handled by SelectionGLBChangedCmdExecute.
            get { return _SelectGLBModel; }
            set
            {
                _SelectGLBModel = value;
                RaisePropertyChanged("SelectGLBModel");
            }
        }

        /// <summary>
        /// Mdi容器
        /// </summary>
        private MdiContainer _MdiContainer;

        /// <summary>
        /// Mdi容器
        /// </summary>
        public MdiContainer Container
        {
            // The double-click handlers add the presentation windows to this container, and both
            // Generate entry points pass it to jbjyztHelper.HasTempData. It has to be set by the
            // owner before a table is opened.
            get { return _MdiContainer; }
            set { _MdiContainer = value; }
        }


        /// <summary>
        /// 选择汇总综表列表
        /// </summary>
        private ObservableCollection<ModelZBInfo> _ZBSource;

        /// <summary>
        /// 选择汇总综表列表
        /// </summary>
        public ObservableCollection<ModelZBInfo> ZBSource
        {
            // The full summary-table list. ExportZongBiaoExcel tries every entry in it, and both
            // ExportZongBiaoExcel and ExportFenXiBiaoExcel return without doing anything while it
            // is null.
            get { return _ZBSource; }
            set
            {
                _ZBSource = value;
                RaisePropertyChanged("ZBSource");
            }
        }

        /// <summary>
        /// 选择的综表
        /// </summary>
        private ModelZBInfo _SelectedZbInfo;

        /// <summary>
        /// 选择的综表
        /// </summary>
        public ModelZBInfo SelectedZbInfo
        {
            // Separate from SelectedZBinfor: this is the item that the summary double-click opens,
            // and only leaf entries open a window.
            get { return _SelectedZbInfo; }
            set
            {
                _SelectedZbInfo = value;
                RaisePropertyChanged("SelectedZbInfo");
            }
        }

        /// <summary>
        /// 选择汇总过录表列表
        /// </summary>
        private ObservableCollection<ModelGLBInfo> _GLBSource;

        /// <summary>
        /// 选择汇总过录表列表
        /// </summary>
        public ObservableCollection<ModelGLBInfo> GLBSource
        {
            // ExportGuoLuBiaoExcel writes one .xlsx file per entry in this list. A null list ends
            // that export before any table is read, although the output folder has already been
            // created by then.
            get { return _GLBSource; }
            set
            {
                _GLBSource = value;
                RaisePropertyChanged("GLBSource");
            }
        }

        /// <summary>
        /// 选择的过录表
        /// </summary>
        private ModelGLBInfo _SelectedGlbInfo;

        /// <summary>
        /// 选择的过录表
        /// </summary>
        public ModelGLBInfo SelectedGlbInfo
        {
            get { return _SelectedGlbInfo; }
            set
            {
                _SelectedGlbInfo = value;
                RaisePropertyChanged("SelectedGlbInfo");
            }
        }

        /// <summary>
        /// 选择汇总分析表列表
        /// </summary>
        private ObservableCollection<ModelFXBInfo> _FXBSource;

        /// <summary>
        /// 选择汇总分析表列表
        /// </summary>
        public ObservableCollection<ModelFXBInfo> FXBSource
        {
            // The analysis tables. Page-5 ticks are read from here, and ExportFXBExcel writes one
            // sheet per entry. It must be non-null for page 5, ClearSelectedItem and every
            // selection handler.
            get { return _FXBSource; }
            set
            {
                _FXBSource = value;
                RaisePropertyChanged("FXBSource");
            }
        }

        /// <summary>
        /// 选择的分析表
        /// </summary>
        private ModelFXBInfo _SelectedFxbInfo;

        /// <summary>
        /// 选择的分析表
        /// </summary>
        public ModelFXBInfo SelectedFxbInfo
        {
            // Read by the analysis double-click handler. Only leaf entries open a window, and the
            // handler keeps its own reference for the whole open.
            get { return _SelectedFxbInfo; }
            set
            {
                _SelectedFxbInfo = value;
                RaisePropertyChanged("SelectedFxbInfo");
            }
        }

        /// <summary>
        /// 选择的表指标方案
        /// </summary>
        private ModelFaxxInfo _SelectedFangAn;

        /// <summary>
        /// 选择的表指标方案
        /// </summary>
        public ModelFaxxInfo SelectedFangAn
        {
            // Passed unchanged as FaxxInfo to both presentation windows that a double click opens.
            get { return _SelectedFangAn; }
            set
            {
                _SelectedFangAn = value;
                RaisePropertyChanged("SelectedFangAn");
            }
        }
         
        /// <summary>
        /// 勾稽式样
        /// </summary>
        private ObservableCollection<object> _gxsxItems;

        /// <summary>
        /// 勾稽式样
        /// </summary>
        public ObservableCollection<object> GXSXItems
        {
            // Filled once by InitGXSXItems with five display strings. GetGXSXValue matches GXSX
            // against exactly these strings, so the two lists must change together.
            get { return _gxsxItems; }
            set
            {
                _gxsxItems = value;
                RaisePropertyChanged("GXSXItems");
            }
        }

        /// <summary>
        /// 行政区划
        /// </summary>
        private Dictionary<string, object> _xzqhItems;

        /// <summary>
        /// 行政区划
        /// </summary>
        public Dictionary<string, object> XZQHItems
        {
            // Maps display names to short codes; the selected value ends up in XZQH. The summary
            // builder receives null for an empty value or "全部", but the transcript export passes
            // XZQH unchanged to its queries.
            get { return _xzqhItems; }
            set
            {
                _xzqhItems = value;
                RaisePropertyChanged("XZQHItems");
            }
        }

        /// <summary>
        /// 少数民族
        /// </summary>
        private Dictionary<string, object> _sxmzItems;

        /// <summary>
        /// 少数民族
        /// </summary>
        public Dictionary<string, object> SXMZItems
        {
            // This and the following option dictionaries have plain setters that raise no change
            // notification, so replacing one after binding goes unseen by the view.
            get { return _sxmzItems; }
            set { _sxmzItems = value; }
        }

        /// <summary>
        /// 革命老区
        /// </summary>
        private Dictionary<string, object> _gmlqItems;

        /// <summary>
        /// 革命老区
        /// </summary>
        public Dictionary<string, object> GMLQItems
        {
            get { return _gmlqItems; }
            set { _gmlqItems = value; }
        }

        /// <summary>
        /// 边境市县
        /// </summary>
        private Dictionary<string, object> _bjsxItems;

        /// <summary>
        /// 边境市县
        /// </summary>
        public Dictionary<string, object> BJSXItems
        {
            get { return _bjsxItems; }
            set { _bjsxItems = value; }
        }

        /// <summary>
        /// 贫困县
        /// </summary>
        private Dictionary<string, object> _jjsxItems;

        /// <summary>
        /// 贫困县
        /// </summary>
        public Dictionary<string, object> JJSXItems
        {
            get { return _jjsxItems; }
            set { _jjsxItems = value; }
        }

        /// <summary>
        /// 连片特困区
        /// </summary>
        private Dictionary<string, object> _lptkItems;

        /// <summary>
        /// 连片特困区
        /// </summary>
        public Dictionary<string, object> LPTKItems
        {
            get { return _lptkItems; }
            set { _lptkItems = value; }
        }

        /// <summary>
        /// 学校标识
        /// </summary>
        private ObservableCollection<ModelTreeNode> _xxbsItems;

        /// <summary>
        /// 学校标识
        /// </summary>
        public ObservableCollection<ModelTreeNode> XXBSItems
        {
            get { return _xxbsItems; }
            set
            {
                _xxbsItems = value;
                RaisePropertyChanged("XXBSItems");
            }
        }

        /// <summary>
        /// 学校标识接收
        /// </summary>
        public ObservableCollection<ModelTreeNode> SelectedXxbsItems
        {
            // Holds the ticked leaf nodes of the school-identifier tree. GetProcessedXXBS turns
            // them into "parent:leaf;" text and returns null while this has never been assigned.
            get;
            set;
        }

        /// <summary>
        /// 地区标识
        /// </summary>
        private ObservableCollection<ModelTreeNode> _dqbsItems;

        /// <summary>
        /// 地区标识
        /// </summary>
        public ObservableCollection<ModelTreeNode> DQBSItems
        {
            get { return _dqbsItems; }
            set
            {
                _dqbsItems = value;
                RaisePropertyChanged("DQBSItems");
            }
        }

        /// <summary>
        /// 地区标识接收
        /// </summary>
        public ObservableCollection<ModelTreeNode> SelectedDqbsItems
        {
            // Ticked leaves of the region-identifier tree. GetProcessedDQBS turns them into text
            // the same way and returns null while this is unassigned.
            get;
            set;
        }

        /// <summary>
        /// 普惠性
        /// </summary>
        private Dictionary<string, object> _phxItems;

        /// <summary>
        /// 普惠性
        /// </summary>
        public Dictionary<string, object> PHXItems
        {
            get { return _phxItems; }
            set
            {
                _phxItems = value;
                RaisePropertyChanged("PHXItems");
            }
        }

        /// <summary>
        /// 民族学校
        /// </summary>
        private Dictionary<string, object> _mzxxItems;

        /// <summary>
        /// 民族学校
        /// </summary>
        public Dictionary<string, object> MZXXItems
        {
            get { return _mzxxItems; }
            set
            {
                _mzxxItems = value;
                RaisePropertyChanged("MZXXItems");
            }
        }

        /// <summary>
        /// 综合类高校
        /// </summary>
        private Dictionary<string, object> _zhlgItems;

        /// <summary>
        /// 综合类高校
        /// </summary>
        public Dictionary<string, object> ZHLGItems
        {
            get { return _zhlgItems; }
            set
            {
                _zhlgItems = value;
                RaisePropertyChanged("ZHLGItems");
            }
        }
         
        /// <summary>
        /// 省级选中
        /// </summary>
        private bool _ShengJiChecked;

        /// <summary>
        /// 省级选中
        /// </summary>
        public bool ShengJiChecked
        {
            // The five level flags are independent booleans. GuoLuJiCi, GetJiCi and the generators
            // each apply their own precedence among them, so more than one can be true at once.
            get { return _ShengJiChecked; }
            set
            {
                _ShengJiChecked = value;

                RaisePropertyChanged("ShengJiChecked");
            }
        }

        /// <summary>
        /// 省级单选按钮是否可用
        /// </summary>
        private bool _ShengJiRadioButtonEnabled;

        /// <summary>
        /// 省级单选按钮是否可用
        /// </summary>
        public bool ShengJiRadioButtonEnabled
        {
            // Starts false, like the city and county flags, until a valid DQDM runs
            // SetZongBiaoGenerateJiCiRadioButton. Township and school start enabled.
            get { return _ShengJiRadioButtonEnabled; }
            set
            {
                _ShengJiRadioButtonEnabled = value;
                RaisePropertyChanged("ShengJiRadioButtonEnabled");
            }
        }

        /// <summary>
        /// 市级选中
        /// </summary>
        private bool _ShiJiChecked;

        /// <summary>
        /// 市级选中
        /// </summary>
        public bool ShiJiChecked
        {
            get { return _ShiJiChecked; }
            set
            {
                _ShiJiChecked = value;

                RaisePropertyChanged("ShiJiChecked");
            }
        }

        /// <summary>
        /// 市级单选按钮是否可用
        /// </summary>
        private bool _ShiJiRadioButtonEnabled;

        /// <summary>
        /// 市级单选按钮是否可用
        /// </summary>
        public bool ShiJiRadioButtonEnabled
        {
            get { return _ShiJiRadioButtonEnabled; }
            set
            {
                _ShiJiRadioButtonEnabled = value;
                RaisePropertyChanged("ShiJiRadioButtonEnabled");
            }
        }

        /// <summary>
        /// 县级选中
        /// </summary>
        private bool _XianJiChecked;

        /// <summary>
        /// 县级选中
        /// </summary>
        public bool XianJiChecked
        {
            get { return _XianJiChecked; }
            set
            {
                _XianJiChecked = value;
                RaisePropertyChanged("XianJiChecked");
            }
        }

        /// <summary>
        /// 县级单选按钮是否可用
        /// </summary>
        private bool _XianJiRadioButtonEnabled;

        /// <summary>
        /// 县级单选按钮是否可用
        /// </summary>
        public bool XianJiRadioButtonEnabled
        {
            get { return _XianJiRadioButtonEnabled; }
            set
            {
                _XianJiRadioButtonEnabled = value;
                RaisePropertyChanged("XianJiRadioButtonEnabled");
            }
        }

        /// <summary>
        /// 乡级选中
        /// </summary>
        private bool _XiangJiChecked;

        /// <summary>
        /// 乡级选中
        /// </summary>
        public bool XiangJiChecked
        {
            get { return _XiangJiChecked; }
            set
            {
                _XiangJiChecked = value;
                RaisePropertyChanged("XiangJiChecked");
            }
        }

        /// <summary>
        /// 乡级单选按钮是否可用
        /// </summary>
        private bool _XiangJiRadioButtonEnabled = true;

        /// <summary>
        /// 乡级单选按钮是否可用
        /// </summary>
        public bool XiangJiRadioButtonEnabled
        {
            get { return _XiangJiRadioButtonEnabled; }
            set
            {
                _XiangJiRadioButtonEnabled = value;
                RaisePropertyChanged("XiangJiRadioButtonEnabled");
            }
        }

        /// <summary>
        /// 校级选中
        /// </summary>
        private bool _XiaoJiChecked;

        /// <summary>
        /// 校级选中
        /// </summary>
        public bool XiaoJiChecked
        {
            get { return _XiaoJiChecked; }
            set
            {
                _XiaoJiChecked = value;

                RaisePropertyChanged("XiaoJiChecked");
            }
        }

        /// <summary>
        /// 校级单选按钮是否可用
        /// </summary>
        private bool _XiaoJiRadioButtonEnabled = true;

        /// <summary>
        /// 校级单选按钮是否可用
        /// </summary>
        public bool XiaoJiRadioButtonEnabled
        {
            // SetZongBiaoGenerateJiCiRadioButton never changes this flag, so the school option
            // keeps its initial enabled state through every region change.
            get { return _XiaoJiRadioButtonEnabled; }
            set
            {
                _XiaoJiRadioButtonEnabled = value;
                RaisePropertyChanged("XiaoJiRadioButtonEnabled");
            }
        }

        /// <summary>
        /// Unset:-1;Sheng:0;Shi:1;Xian:2;Xiang:3;Xiao:4;
        /// </summary>
        private int _GuoLuJiCi = -1;

        /// <summary>
        /// 过录级次
        /// </summary>
        public int GuoLuJiCi
        {
            // The checkboxes are read from the finest level upward, so school beats township,
            // county, city and province. With none checked, the last computed value or -1 is
            // returned.
            get
            {
                if (XiaoJiChecked)
                {
                    _GuoLuJiCi = 4;
                }
                else if (XiangJiChecked)
                {
                    _GuoLuJiCi = 3;
                }
                else if (XianJiChecked)
                {
                    _GuoLuJiCi = 2;
                }
                else if (ShiJiChecked)
                {
                    _GuoLuJiCi = 1;
                }
                else if (ShengJiChecked)
                {
                    _GuoLuJiCi = 0;
                }
                // ExportGuoLuBiaoExcel passes this value to both transcript queries. Example: with
                // county and school both checked the result is 4; with only province checked it is
                // 0.
                return _GuoLuJiCi;
            }
        }

        /// <summary>
        /// 默认地区代码
        /// </summary>
        private string _DefaulfDQDM;

        /// <summary>
        /// 默认地区代码
        /// </summary>
        public string DefaulfDQDM
        {
            // The constructor sets this to the user's region code unless that code is "00"; for a
            // "00" user it stays null.
            get { return _DefaulfDQDM; }
            set
            {
                _DefaulfDQDM = value;
                RaisePropertyChanged("DefaulfDQDM");
            }
        }


        /// <summary>
        /// 地区代码
        /// </summary>
        private string _DQDM;

        /// <summary>
        /// Created on the first non-empty DQDM and reused for every later value, with its DQDM
        /// reset to the user's region each time.
        /// </summary>
        private MultiSelectedRegionCodeValidation dqdmValidation;
        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                // The tooltip is refreshed on every assignment, including an empty one, so it
                // always shows the current text.
                DQDMToolTip = "多个地区代码以英文字符逗号分开;当前选择的地区代码：" + _DQDM;
                // Validation, level setup and the aggregation options run only for a non-empty
                // value; clearing the field leaves the previous level settings in place.
                if (!string.IsNullOrEmpty(_DQDM))
                {
                    if (dqdmValidation == null)
                    {
                        dqdmValidation = new MultiSelectedRegionCodeValidation();
                    }
                    // The validator is checked against the logged-in user's own region code on
                    // every change.
                    dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    // On failure the error is recorded, and the level radio buttons and analysis
                    // visibility keep whatever state the last valid value produced.
                    if (!dqdmValidation.Validate(_DQDM))
                    {
                        SetDataError("DQDM", dqdmValidation.Message);
                    }
                    else
                    {
                        ClearDataError("DQDM");

                        SetFenXiBiaoHuiZongButtonVisible();

                        SetZongBiaoGenerateJiCiRadioButton();

                        // Has to run after SetZongBiaoGenerateJiCiRadioButton, which clears all
                        // level checks; this restores school level when school codes are entered.
                        XiaoJiChecked = string.IsNullOrEmpty(XXDMS) == false;
                    }
                }
                // Raised after the level setup, so the notifications for the level properties come
                // before the one for DQDM.
                RaisePropertyChanged("DQDM");
            }
        }

        /// <summary>
        /// 地区代码提示
        /// </summary>
        private string _DQDMToolTip = "多个地区代码以英文字符逗号分开;";

        /// <summary>
        /// 地区代码提示
        /// </summary>
        public string DQDMToolTip
        {
            get { return _DQDMToolTip; }
            set
            {
                _DQDMToolTip = value;
                RaisePropertyChanged("DQDMToolTip");
            }
        }

        /// <summary>
        /// 地区名称
        /// </summary>
        private string _DQMC;

        /// <summary>
        /// 地区名称
        /// </summary>
        public string DQMC
        {
            // Besides the tooltip, this name goes into the transcript export folder name and the
            // analysis export file name.
            get { return _DQMC; }
            set
            {
                _DQMC = value;
                RaisePropertyChanged("DQMC");
                DQMCToolTip = "当前选择的地区名称：" + _DQMC;
            }
        }

        /// <summary>
        /// 地区名称提示
        /// </summary>
        private string _DQMCToolTip = string.Empty;

        /// <summary>
        /// 地区名称提示
        /// </summary>
        public string DQMCToolTip
        {
            get { return _DQMCToolTip; }
            set
            {
                _DQMCToolTip = value;
                RaisePropertyChanged("DQMCToolTip");
            }
        }

        /// <summary>
        /// 已保存的地区代码
        /// </summary>
        private string _SavedDQDMS;

        /// <summary>
        /// 已保存的地区代码
        /// </summary>
        public string SavedDQDMS
        {
            // Within this class only the two double-click handlers set this, and only while it is
            // empty. The first region list viewed therefore stays in force for the exports.
            get { return _SavedDQDMS; }
            set
            {
                _SavedDQDMS = value;
            }
        }
        /// <summary>
        /// 隶属关系代码
        /// </summary>
        private string _LSGXDMS;

        /// <summary>
        /// 隶属关系代码
        /// </summary>
        public string LSGXDMS
        {
            // Comma-separated affiliation codes. GetLSGXList splits them on "," only, and
            // GetLSGXShortList converts each piece to short.
            get { return _LSGXDMS; }
            set
            {
                _LSGXDMS = value;
                RaisePropertyChanged("LSGXDMS");
                LSGXDMToolTip = "多个隶属关系代码以英文字符逗号分开;当前选择的隶属关系代码：" + _LSGXDMS;
            }
        }

        /// <summary>
        /// 隶属关系代码提示
        /// </summary>
        private string _LSGXDMToolTip = "多个隶属关系代码以英文字符逗号分开;";

        /// <summary>
        /// 隶属关系代码提示
        /// </summary>
        public string LSGXDMToolTip
        {
            get { return _LSGXDMToolTip; }
            set
            {
                _LSGXDMToolTip = value;
                RaisePropertyChanged("LSGXDMToolTip");
            }
        }

        /// <summary>
        /// 隶属关系名称
        /// </summary>
        private string _LSGXMCS;

        /// <summary>
        /// 隶属关系名称
        /// </summary>
        public string LSGXMCS
        {
            get { return _LSGXMCS; }
            set
            {
                _LSGXMCS = value;
                RaisePropertyChanged("LSGXMCS");
                LSGXMCToolTip = "当前选择的隶属关系名称：" + _LSGXMCS;
            }
        }

        /// <summary>
        /// 隶属关系名称提示
        /// </summary>
        private string _LSGXMCToolTip = string.Empty;

        /// <summary>
        /// 隶属关系名称提示
        /// </summary>
        public string LSGXMCToolTip
        {
            get { return _LSGXMCToolTip; }
            set
            {
                _LSGXMCToolTip = value;
                RaisePropertyChanged("LSGXMCToolTip");
            }
        }

        /// <summary>
        /// 城乡分类代码
        /// </summary>
        private string _CXFLDMS;

        /// <summary>
        /// 城乡分类代码
        /// </summary>
        public string CXFLDMS
        {
            // Comma- or semicolon-separated city-rural codes. GetCXFLDMList parses them more
            // leniently than the other code fields and accepts full-width separators.
            get { return _CXFLDMS; }
            set
            {
                _CXFLDMS = value;
                RaisePropertyChanged("CXFLDMS");
                CXFLDMToolTip = "多个城乡分类代码以英文字符逗号分开;当前选择的城乡分类代码：" + _CXFLDMS;
            }
        }

        /// <summary>
        /// 城乡分类代码提示
        /// </summary>
        private string _CXFLDMToolTip = "多个城乡分类代码以英文字符逗号分开;";

        /// <summary>
        /// 城乡分类代码提示
        /// </summary>
        public string CXFLDMToolTip
        {
            get { return _CXFLDMToolTip; }
            set
            {
                _CXFLDMToolTip = value;
                RaisePropertyChanged("CXFLDMToolTip");
            }
        }

        /// <summary>
        /// 城乡分类名称
        /// </summary>
        private string _CXFLMCS;

        /// <summary>
        /// 城乡分类名称
        /// </summary>
        public string CXFLMCS
        {
            get { return _CXFLMCS; }
            set
            {
                _CXFLMCS = value;
                RaisePropertyChanged("CXFLMCS");
                CXFLMCToolTip = "当前选择的城乡分类名称：" + _CXFLMCS;
            }
        }

        /// <summary>
        /// 城乡分类名称提示
        /// </summary>
        private string _CXFLMCToolTip = string.Empty;

        /// <summary>
        /// 城乡分类名称提示
        /// </summary>
        public string CXFLMCToolTip
        {
            get { return _CXFLMCToolTip; }
            set
            {
                _CXFLMCToolTip = value;
                RaisePropertyChanged("CXFLMCToolTip");
            }
        }

        /// <summary>
        /// 学校类别代码
        /// </summary>
        private string _XXLBDMS;

        /// <summary>
        /// 学校类别代码
        /// </summary>
        public string XXLBDMS
        {
            // Besides the builder filter, a non-empty value makes AddXZHZHeJiRow sum only
            // school-level rows, and the transcript queries receive it unchanged.
            get { return _XXLBDMS; }
            set
            {
                _XXLBDMS = value;
                RaisePropertyChanged("XXLBDMS");
                XXLBDMToolTip = "多个学校类别代码以英文字符逗号分开;当前选择的学校类别代码：" + _XXLBDMS;
            }
        }

        /// <summary>
        /// 学校类别代码提示
        /// </summary>
        private string _XXLBDMToolTip = "多个学校类别代码以英文字符逗号分开;";

        /// <summary>
        /// 学校类别代码提示
        /// </summary>
        public string XXLBDMToolTip
        {
            get { return _XXLBDMToolTip; }
            set
            {
                _XXLBDMToolTip = value;
                RaisePropertyChanged("XXLBDMToolTip");
            }
        }

        /// <summary>
        /// 学校类别名称
        /// </summary>
        private string _XXLBMCS;

        /// <summary>
        /// 学校类别名称
        /// </summary>
        public string XXLBMCS
        {
            get { return _XXLBMCS; }
            set
            {
                _XXLBMCS = value;
                RaisePropertyChanged("XXLBMCS");
                XXLBMCToolTip = "当前选择的学校类别名称：" + _XXLBMCS;
            }
        }

        /// <summary>
        /// 学校类别名称提示
        /// </summary>
        private string _XXLBMCToolTip = string.Empty;

        /// <summary>
        /// 学校类别名称提示
        /// </summary>
        public string XXLBMCToolTip
        {
            get { return _XXLBMCToolTip; }
            set
            {
                _XXLBMCToolTip = value;
                RaisePropertyChanged("XXLBMCToolTip");
            }
        }

        /// <summary>
        /// 学校代码
        /// </summary>
        private string _XXDMS;

        /// <summary>
        /// 学校代码
        /// </summary>
        public string XXDMS
        {
            get { return _XXDMS; }
            set
            {
                _XXDMS = value;
                RaisePropertyChanged("XXDMS");
                XXDMToolTip = "多个学校代码以英文字符逗号分开;当前选择的学校代码：" + _XXDMS;

                // Entering any school code forces school-level aggregation; clearing the codes
                // turns it off again.
                XiaoJiChecked = string.IsNullOrEmpty(value) == false;
            }
        }

        /// <summary>
        /// 学校代码提示
        /// </summary>
        private string _XXDMToolTip = "多个学校代码以英文字符逗号分开;";

        /// <summary>
        /// 学校代码提示
        /// </summary>
        public string XXDMToolTip
        {
            get { return _XXDMToolTip; }
            set
            {
                _XXDMToolTip = value;
                RaisePropertyChanged("XXDMToolTip");
            }
        }

        /// <summary>
        /// 学校名称
        /// </summary>
        private string _XXMCS;

        /// <summary>
        /// 学校名称
        /// </summary>
        public string XXMCS
        {
            get { return _XXMCS; }
            set
            {
                _XXMCS = value;
                RaisePropertyChanged("XXMCS");
                XXMCToolTip = "当前选择的学校名称：" + _XXMCS;
            }
        }

        /// <summary>
        /// 学校名称提示
        /// </summary>
        private string _XXMCToolTip = string.Empty;

        /// <summary>
        /// 学校名称提示
        /// </summary>
        public string XXMCToolTip
        {
            get { return _XXMCToolTip; }
            set
            {
                _XXMCToolTip = value;
                RaisePropertyChanged("XXMCToolTip");
            }
        }

        /// <summary>
        /// 勾稽式样
        /// </summary>
        private string _GXSX = string.Empty;

        /// <summary>
        /// 勾稽式样
        /// </summary>
        public string GXSX
        {
            // Holds one of the display strings from GXSXItems. Any other non-empty text makes
            // GetGXSXValue return an empty string, because its switch has no default case.
            get { return _GXSX; }
            set
            {
                _GXSX = value;
                RaisePropertyChanged("GXSX");
            }
        }

        /// <summary>
        /// 行政区划
        /// </summary>
        private string _XZQH = string.Empty;

        /// <summary>
        /// 行政区划
        /// </summary>
        public string XZQH
        {
            get { return _XZQH; }
            set
            {
                _XZQH = value;
                RaisePropertyChanged("XZQH");
            }
        }

        /// <summary>
        /// 少数民族
        /// </summary>
        private string _SXMZ = string.Empty;

        /// <summary>
        /// 少数民族
        /// </summary>
        public string SXMZ
        {
            get { return _SXMZ; }
            set
            {
                _SXMZ = value;
                RaisePropertyChanged("SXMZ");
            }
        }

        /// <summary>
        /// 革命老区
        /// </summary>
        private string _GMLQ = string.Empty;

        /// <summary>
        /// 革命老区
        /// </summary>
        public string GMLQ
        {
            get { return _GMLQ; }
            set
            {
                _GMLQ = value;
                RaisePropertyChanged("GMLQ");
            }
        }

        /// <summary>
        /// 连片特困区
        /// </summary>
        private string _LPTK = string.Empty;

        /// <summary>
        /// 连片特困区
        /// </summary>
        public string LPTK
        {
            get { return _LPTK; }
            set
            {
                _LPTK = value;
                RaisePropertyChanged("LPTK");
            }
        }

        /// <summary>
        /// 贫困县
        /// </summary>
        private string _JJSX = string.Empty;

        /// <summary>
        /// 贫困县
        /// </summary>
        public string JJSX
        {
            get { return _JJSX; }
            set
            {
                _JJSX = value;
                RaisePropertyChanged("JJSX");
            }
        }

        /// <summary>
        /// 边境市县
        /// </summary>
        private string _BJSX = string.Empty;

        /// <summary>
        /// 边境市县
        /// </summary>
        public string BJSX
        {
            get { return _BJSX; }
            set
            {
                _BJSX = value;
                RaisePropertyChanged("BJSX");
            }
        }

        /// <summary>
        /// 学校标识
        /// </summary>
        private string _XXBS = string.Empty;

        /// <summary>
        /// 学校标识
        /// </summary>
        public string XXBS
        {
            get { return _XXBS; }
            set
            {
                _XXBS = value;
                RaisePropertyChanged("XXBS");
            }
        }

        /// <summary>
        /// 地区标识
        /// </summary>
        private string _DQBS = string.Empty;

        /// <summary>
        /// 地区标识
        /// </summary>
        public string DQBS
        {
            get { return _DQBS; }
            set
            {
                _DQBS = value;
                RaisePropertyChanged("DQBS");
            }
        }

        /// <summary>
        /// 普惠性
        /// </summary>
        private string _PHX = string.Empty;

        /// <summary>
        /// 普惠性
        /// </summary>
        public string PHX
        {
            get { return _PHX; }
            set
            {
                _PHX = value;
                RaisePropertyChanged("PHX");
            }
        }

        /// <summary>
        /// 民族学校
        /// </summary>
        private string _MZXX = string.Empty;

        /// <summary>
        /// 民族学校
        /// </summary>
        public string MZXX
        {
            get { return _MZXX; }
            set
            {
                _MZXX = value;
                RaisePropertyChanged("MZXX");
            }
        }

        /// <summary>
        /// 综合类高校
        /// </summary>
        private string _ZHLG = string.Empty;

        /// <summary>
        /// 综合类高校
        /// </summary>
        public string ZHLG
        {
            get { return _ZHLG; }
            set
            {
                _ZHLG = value;
                RaisePropertyChanged("ZHLG");
            }
        }

        /// <summary>
        /// 是否显示分析表汇总按钮
        /// </summary>
        private bool _IsFenXiBiaoHuiZongVisible = true;

        /// <summary>
        /// 是否显示分析表汇总按钮
        /// </summary>
        public bool IsFenXiBiaoHuiZongVisible
        {
            // Set by SetFenXiBiaoHuiZongButtonVisible whenever a valid DQDM is entered. A code
            // that fails validation leaves it unchanged.
            get { return _IsFenXiBiaoHuiZongVisible; }
            set
            {
                _IsFenXiBiaoHuiZongVisible = value;
                RaisePropertyChanged("IsFenXiBiaoHuiZongVisible");
            }
        }

        /// <summary>
        /// 是否显示处理进度条
        /// </summary>
        private bool _IsProgressBarVisible;

        /// <summary>
        /// 是否显示处理进度条
        /// </summary>
        public bool IsProgressBarVisible
        {
            // The generators set this true and the exports set it false, so the percentage bar
            // shows during generation and only the busy text shows during export.
            get { return _IsProgressBarVisible; }
            set
            {
                _IsProgressBarVisible = value;
                RaisePropertyChanged("IsProgressBarVisible");
            }
        }

        /// <summary>
        /// 是否显示处理中图标
        /// </summary>
        private bool _IsLoadingZBVisible;

        /// <summary>
        /// 是否显示处理中图标
        /// </summary>
        public bool IsLoadingZBVisible
        {
            get { return _IsLoadingZBVisible; }
            set
            {
                _IsLoadingZBVisible = value;
                RaisePropertyChanged("IsLoadingZBVisible");
                // Showing the indicator also resets the message, so text left over from an earlier
                // export or generation does not reappear.
                if (value == true)
                {
                    LoadingWaitZBContent = "正在处理...";
                }
            }
        }

        /// <summary>
        /// 当前等待信息提示内容
        /// </summary>
        private string _LoadingWaitZBContent = "正在处理...";

        /// <summary>
        /// 当前等待信息提示内容
        /// </summary>
        public string LoadingWaitZBContent
        {
            // The exports overwrite this with the name of the item being processed and restore the
            // default text when they finish.
            get { return _LoadingWaitZBContent; }
            set
            {
                _LoadingWaitZBContent = value;
                RaisePropertyChanged("LoadingWaitZBContent");
            }
        }

        /// <summary>
        /// 显示进度条
        /// </summary>
        private string _Propresscontent = string.Empty;

        /// <summary>
        /// 显示进度条
        /// </summary>
        public string Propresscontent
        {
            get { return _Propresscontent; }
            set
            {
                _Propresscontent = value;
                RaisePropertyChanged("Propresscontent");
            }
        }

        /// <summary>
        /// 进度条值
        /// </summary>
        private double _Propressbarvalue;

        /// <summary>
        /// 进度条值
        /// </summary>
        public double Propressbarvalue
        {
            // A percentage from 0 to 100 fed by UpdatePro. It goes back to 0 after each region, on
            // errors and on cancel.
            get { return _Propressbarvalue; }
            set
            {
                _Propressbarvalue = value;
                RaisePropertyChanged("Propressbarvalue");
            }
        }

        /// <summary>
        /// 单位
        /// </summary>
        private string _Unit = "元";

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            // Read only by ExportZongBiaoExcel. Values other than the three handled units keep the
            // factor 1, so amounts stay in yuan.
            get { return _Unit; }
            set
            {
                _Unit = value;
                RaisePropertyChanged("Unit");
            }
        }

        /// <summary>
        /// Raised with the command parameter each time StringArgCommand executes. With no
        /// subscriber, executing the command has no effect.
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        #region  字符串参数传递的命令
        public RelayCommand<string> StringArgCommand
        {
            get;
            set;
        }
        #endregion

        #region  综表双击命令
        /// <summary>
        /// The mouse event arguments are not used; the handler works from SelectedZbInfo and the
        /// region fields.
        /// </summary>
        public RelayCommand<MouseButtonEventArgs> OnMouseDoubleClickZBTableListCommand
        {
            get;
            set;
        }
        #endregion

        #region  过录表双击命令
        public RelayCommand<MouseButtonEventArgs> OnMouseDoubleClickGLBTableListCommand
        {
            get;
            set;
        }
        #endregion

        #region  分析表双击命令
        public RelayCommand<MouseButtonEventArgs> OnMouseDoubleClickFXBTableListCommand
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// 终止选择汇总操作
        /// </summary>
        public RelayCommand<object> CancelXZHZCmd
        {
            // Unload reaches the same handler, so closing the screen cancels a running job in
            // exactly the same way as the cancel button.
            get;
            set;
        }

        public XzhzViewModel_2015()
        {
            // The commands are created before the option lists, so they exist even if a tree
            // loader below throws.
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            OnMouseDoubleClickZBTableListCommand = new RelayCommand<MouseButtonEventArgs>(OnMouseDoubleClickZBTableListExecute);
            OnMouseDoubleClickFXBTableListCommand = new RelayCommand<MouseButtonEventArgs>(OnMouseDoubleClickFXBTableListExecute);
            CancelXZHZCmd = new RelayCommand<object>(this.CancelXZHZ);
            SelectionZBChangedCmd = new RelayCommand<RoutedEventArgs>(SelectionZBChangedCmdExecute);
            SelectionFXBChangedCmd = new RelayCommand<RoutedEventArgs>(SelectionFXBChangedCmdExecute);
            SelectionGLBChangedCmd = new RelayCommand<RoutedEventArgs>(SelectionGLBChangedCmdExecute);

            // Each Init method returns at once when its list already exists, so running them again
            // keeps the existing lists and their selections.
            InitXZQHItems();

            InitSXMZItems();

            InitGMLQItems();

            InitBJSXItems();

            InitJJSXItems();

            InitLPTKItems();

            InitPHXItems();

            InitMZXXItems();

            InitGXSXItems();

            // InitDQBSItems and InitXXBSItems call the data layer through DALResolver and build
            // trees from the logged-in user's region; the other Init methods fill fixed lists.
            InitDQBSItems();

            InitXXBSItems();

            InitZHLGItems();

            //设置默认地区代码为登录用户所属地区
            if (UserContext.Instance.Account.DQDM != "00")
            {
                DefaulfDQDM = UserContext.Instance.Account.DQDM;
            }
        }

        /// <summary>
        /// The display strings here must match GetGXSXValue's cases character for character,
        /// because that switch matches on text, not on position.
        /// </summary>
        private void InitGXSXItems()
        {
            if (GXSXItems != null)
            {
                return;
            }

            GXSXItems = new ObservableCollection<object>();
            GXSXItems.Add("非“211”学校或“985”学校");
            GXSXItems.Add("“211”学校");
            GXSXItems.Add("“985”学校");
            GXSXItems.Add("既是“211”学校又同时是“985”学校");
            GXSXItems.Add("全部高校");
        }

        private void InitXZQHItems()
        {
            if (XZQHItems != null)
            {
                return;
            }

            // Dictionary.Add throws on a duplicate key, so every display name must be unique
            // within its list; the same holds for the other dictionaries below.
            XZQHItems = new Dictionary<string, object>();
            XZQHItems.Add("市辖区", "sxq");
            XZQHItems.Add("县级市", "xjs");
            XZQHItems.Add("非少数民族县", "fssmzx");
            XZQHItems.Add("少数民族自治县", "ssmzzzx");
            XZQHItems.Add("非少数民族自治旗", "fssmzzzq");
            XZQHItems.Add("少数民族自治旗", "ssmzzzq");
            XZQHItems.Add("特区", "tq");
            XZQHItems.Add("农场", "nc");
        }

        private void InitSXMZItems()
        {
            if (SXMZItems != null)
            {
                return;
            }

            SXMZItems = new Dictionary<string, object>();
            SXMZItems.Add("少小民族县", "sxmzx");
            SXMZItems.Add("非少小民族县", "fsxmzx");
        }

        private void InitGMLQItems()
        {
            if (GMLQItems != null)
            {
                return;
            }

            GMLQItems = new Dictionary<string, object>();
            GMLQItems.Add("革命老区", "gmlq");
            GMLQItems.Add("非革命老区", "fgmlq");
        }

        private void InitBJSXItems()
        {
            if (BJSXItems != null)
            {
                return;
            }

            BJSXItems = new Dictionary<string, object>();
            BJSXItems.Add("陆地边境县", "ldbjx");
            BJSXItems.Add("非陆地边境县", "fldbjx");
        }

        private void InitJJSXItems()
        {
            if (JJSXItems != null)
            {
                return;
            }

            JJSXItems = new Dictionary<string, object>();
            JJSXItems.Add("非贫困县", "fpkx");
            JJSXItems.Add("省级贫困县", "sjpkx");
            JJSXItems.Add("国家级贫困县", "gjjpkx");
        }

        private void InitLPTKItems()
        {
            if (LPTKItems != null)
            {
                return;
            }

            LPTKItems = new Dictionary<string, object>();
            LPTKItems.Add("非集中连片特殊困难县", "fjzlptsknx");
            LPTKItems.Add("六盘山区", "lpsq");
            LPTKItems.Add("秦巴山区", "qbsq");
            LPTKItems.Add("武陵山区", "wlsq");
            LPTKItems.Add("乌蒙山区", "wmsq");
            LPTKItems.Add("滇桂黔石漠化区", "dgqsmhq");
            LPTKItems.Add("滇西边境山区", "dxbjsq");
            LPTKItems.Add("大兴安岭南麓山区", "dxalnlsq");
            LPTKItems.Add("燕山-太行山区", "ysthsq");
            LPTKItems.Add("吕梁山区", "llsq");
            LPTKItems.Add("大别山区", "dbsq");
            LPTKItems.Add("罗霄山区", "lxsq");
            LPTKItems.Add("西藏区", "xzq");
            LPTKItems.Add("四省藏区", "sszq");
            LPTKItems.Add("新疆南疆三地州", "xjnjsdz");
        }

        private void InitXXBSItems()
        {
            if (XXBSItems != null)
            {
                return;
            }
            XXBSItems = new ObservableCollection<ModelTreeNode>();
            // If the school data layer cannot be resolved, the tree stays as the empty collection
            // just created, and the guard above stops any later retry.
            IDALSchool dalSchool = DALResolver.Instance.Resolve<IDALSchool>();
            if (dalSchool == null)
            {
                return;
            }
            var dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            // The tree contains only the identifiers visible from the logged-in user's region and
            // level.
            int currLevel = dalRegion.GetLevelNum(UserContext.Instance.Account.DQDM, false);
            // A null table also leaves XXBSItems as the empty collection created above.
            DataTable table = dalSchool.SelectXXBS(UserContext.Instance.Account.DQDM, currLevel);
            if (table != null)
            {
                // root only holds the branches. The view receives root.Children, the four fixed
                // level branches, and root itself is not exposed.
                ModelTreeNode root = new ModelTreeNode();
                //教育部
                ModelTreeNode child = new ModelTreeNode();
                child.Name = "教育部学校标识";
                child.ParentTreeNode = root;

                //省级
                ModelTreeNode child1 = new ModelTreeNode();
                child1.Name = "省级学校标识";
                child1.ParentTreeNode = root;

                //市级
                ModelTreeNode child2 = new ModelTreeNode();
                child2.Name = "市级学校标识";
                child2.ParentTreeNode = root;

                //县级
                ModelTreeNode child3 = new ModelTreeNode();
                child3.Name = "县级学校标识";
                child3.ParentTreeNode = root;

                root.Children.Add(child);
                root.Children.Add(child1);
                root.Children.Add(child2);
                root.Children.Add(child3);

                ModelTreeNode result = null;
                // Rows are handled in table order. Each row's entries go under the branch chosen
                // by its levelnum, with -1, 0, 1 and 2 mapping to the four fixed branches in that
                // order.
                foreach (DataRow row in table.Rows)
                {
                    string _qhlevel = row["classification"].ToString();
                    if (string.IsNullOrEmpty(_qhlevel))
                    {
                        continue;
                    }
                    // One row can hold several entries separated by half- or full-width
                    // semicolons.
                    var strQHArray = _qhlevel.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                    // Convert.ToInt16 throws for a DBNull or non-numeric levelnum. Nothing here
                    // catches that, so the exception leaves the constructor.
                    int levelnum = Convert.ToInt16(row["levelnum"]);
                    // A levelnum outside -1..2 keeps the node chosen for the previous row, or null
                    // on the first row, which AddTreeNode ignores.
                    if (levelnum == -1)
                    {
                        result = child;
                    }
                    else if (levelnum == 0)
                    {
                        result = child1;
                    }
                    else if (levelnum == 1)
                    {
                        result = child2;
                    }
                    else if (levelnum == 2)
                    {
                        result = child3;
                    }
                    AddTreeNode(strQHArray, result);
                }
                // The whole tree is built before it is assigned, so the setter raises a single
                // notification with the finished branches.
                XXBSItems = root.Children;
            }
        }

        /// <summary>
        /// Built the same way as the school tree, from region identifiers. The query is filtered by
        /// the user's region code alone, without a level.
        /// </summary>
        private void InitDQBSItems()
        {
            if (DQBSItems != null)
            {
                return;
            }
            DQBSItems = new ObservableCollection<ModelTreeNode>();
            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            if (dalRegion == null)
            {
                return;
            }
            DataTable table = dalRegion.SelectDQBS(UserContext.Instance.Account.DQDM);
            if (table != null)
            {
                ModelTreeNode root = new ModelTreeNode();
                //教育部
                ModelTreeNode child = new ModelTreeNode();
                child.Name = "教育部地区标识";
                child.ParentTreeNode = root;

                //省级
                ModelTreeNode child1 = new ModelTreeNode();
                child1.Name = "省级地区标识";
                child1.ParentTreeNode = root;

                //市级
                ModelTreeNode child2 = new ModelTreeNode();
                child2.Name = "市级地区标识";
                child2.ParentTreeNode = root;

                //县级
                ModelTreeNode child3 = new ModelTreeNode();
                child3.Name = "县级地区标识";
                child3.ParentTreeNode = root;

                root.Children.Add(child);
                root.Children.Add(child1);
                root.Children.Add(child2);
                root.Children.Add(child3);

                ModelTreeNode result = null;
                foreach (DataRow row in table.Rows)
                {
                    string pram = row["classification"].ToString();
                    if (string.IsNullOrEmpty(pram))
                    {
                        continue;
                    }
                    // Same split as the school tree: one row can carry several entries, separated
                    // by half- or full-width semicolons.
                    var str = pram.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                    int levelnum = Convert.ToInt16(row["levelnum"]);
                    if (levelnum == -1)
                    {
                        result = child;
                    }
                    else if (levelnum == 0)
                    {
                        result = child1;
                    }
                    else if (levelnum == 1)
                    {
                        result = child2;
                    }
                    else if (levelnum == 2)
                    {
                        result = child3;
                    }
                    AddTreeNode(str, result);
                }
                DQBSItems = root.Children;
            }
        }

        /// <summary>
        /// Builds two levels under the given branch. Example: "A:x,y" under a branch with no "A"
        /// adds A with leaves x and y, while a later "A:z" is dropped whole. A null branch, such as
        /// the one from a first row with an unknown levelnum, adds nothing.
        /// </summary>
        private void AddTreeNode(string[] classArray, ModelTreeNode root)
        {
            if (classArray == null || root == null)
            {
                return;
            }
            for (int i = 0; i < classArray.Length; i++)
            {
                #region  加载规则
                // Each entry is "category:leaf,leaf"; full-width separators are accepted as well.
                // The first part becomes a branch node and the rest become checkable leaves.
                string[] array = classArray[i].Split(new char[] { ':', '：', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (array != null)
                {
                    // A category that already exists at this level is skipped with all its leaves,
                    // so a later row cannot add new leaves to it.
                    if (root.Children.Count == 0 || root.Children.FirstOrDefault(item => item.Name == array[0]) == null)
                    {
                        ModelTreeNode adicChild = new ModelTreeNode();
                        adicChild.Name = array[0];
                        adicChild.ParentTreeNode = root;
                        root.Children.Add(adicChild);

                        // Leaves start at index 1, so an entry without any separator becomes a
                        // category with no leaves.
                        for (int j = 1; j < array.Length; j++)
                        {
                            // A repeated leaf name within one entry is added once. Example:
                            // "A:x,x" gives A with a single leaf x.
                            if (adicChild.Children.Count != 0 && adicChild.Children.FirstOrDefault(item => item.Name == array[j]) != null)
                            {
                                continue;
                            }

                            ModelTreeNode rvTeam = new ModelTreeNode();
                            rvTeam.Name = array[j];
                            // Only leaves are marked as leaf nodes with a visible check box;
                            // category nodes get neither.
                            rvTeam.IsLeafNode = true;
                            rvTeam.CheckBoxVisibility = System.Windows.Visibility.Visible;
                            rvTeam.ParentTreeNode = adicChild;
                            adicChild.Children.Add(rvTeam);
                        }
                    }
                }
                #endregion
            }

        }

        private void InitPHXItems()
        {
            if (PHXItems != null)
            {
                return;
            }

            PHXItems = new Dictionary<string, object>();
            PHXItems.Add("普惠性幼儿园", "phxyey");
            PHXItems.Add("非普惠性幼儿园", "fphxyey");
        }

        private void InitMZXXItems()
        {
            if (MZXXItems != null)
            {
                return;
            }

            MZXXItems = new Dictionary<string, object>();
            MZXXItems.Add("民族学校", "mzxx");
            MZXXItems.Add("非民族学校", "fmzxx");
        }

        private void InitZHLGItems()
        {
            if (ZHLGItems != null)
            {
                return;
            }

            ZHLGItems = new Dictionary<string, object>();
            ZHLGItems.Add("非普通高校", "fptgx");
            ZHLGItems.Add("综合大学", "zhdx");
            ZHLGItems.Add("理工院校", "lgyx");
            ZHLGItems.Add("农业院校", "nyyx");
            ZHLGItems.Add("林业院校", "lyyx");
            ZHLGItems.Add("医药院校", "yyyx");
            ZHLGItems.Add("师范院校", "sfyx");
            ZHLGItems.Add("语文院校", "ywyx");
            ZHLGItems.Add("财经院校", "cjyx");
            ZHLGItems.Add("政法院校", "zfyx");
            ZHLGItems.Add("体育院校", "tyyx");
            ZHLGItems.Add("艺术院校", "ysyx");
            ZHLGItems.Add("民族院校", "mzyx");
            ZHLGItems.Add("其他院校", "qtyx");
        }

        /// <summary>
        /// Cancelling sets shared flags that the build loops check between regions; a region that
        /// is already being built runs to the end.
        /// </summary>
        private void CancelXZHZ(object obj)
        {
            try
            {
                // DataBuild.CanGenerateData is shared by both generation paths. Clearing it stops
                // GenerateZongBiao's region loop and suppresses the completion messages of both
                // jobs.
                DataBuild.CanGenerateData = false;
                Cancelsign = true;

                // With no worker only the two flags change, and the progress display is left as it
                // is.
                if (RunningWorker != null)
                {
                    // CancelAsync only records a cancellation request. The DoWork handlers here
                    // never read it, so the actual stop depends on the two flags above.
                    RunningWorker.CancelAsync();
                    // A busy worker is released by its own completion handler, so a new job cannot
                    // start until the cancelled one has ended.
                    if (!RunningWorker.IsBusy)
                    {
                        RunningWorker.RunWorkerCompleted -= RunningWorker_RunWorkerCompleted;
                        RunningWorker.DoWork -= RunningWorker_DoWork;
                        RunningWorker.Dispose();
                        RunningWorker = null;
                    }

                    // The busy indicator and progress are cleared at once, even while the worker
                    // is still finishing its current region.
                    IsLoadingZBVisible = false;
                    Propresscontent = string.Empty;
                    Propressbarvalue = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Application.Current.MainWindow, "取消选择汇总出错", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                log.Error("取消选择汇总出错", ex);
            }
        }

        /// <summary>
        /// 填报报表中双击
        /// </summary>
        /// <param name="e"></param>
        private void OnMouseDoubleClickZBTableListExecute(MouseButtonEventArgs e)
        {
            // Branch entries of the list are ignored, so double-clicking a group heading does
            // nothing.
            if (SelectedZbInfo == null || !SelectedZbInfo.IsLeafNode)
            {
                return;
            }
            if (string.IsNullOrEmpty(DQDM))
            {
                MessageBox.Show(Application.Current.MainWindow, "地区代码不能为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The first region list opened is remembered for the exports; later opens keep it even
            // if DQDM has changed since.
            if (string.IsNullOrEmpty(SavedDQDMS))
            {
                SavedDQDMS = DQDM;
            }

            // The modal window is 1200 by 800. It receives the table, the indicator scheme and the
            // raw DQDM text, not the filtered region list.
            xzhzZBPresent_2015 xzhzZBPresent = new xzhzZBPresent_2015();
            xzhzZBPresent.Width = 1200;
            xzhzZBPresent.Height = 800;
            xzhzZBPresent.IsModal = true;
            xzhzZBPresent.ZBInfo = SelectedZbInfo;
            xzhzZBPresent.FaxxInfo = SelectedFangAn;
            xzhzZBPresent.DQDMS = DQDM;

            Container.Children.Add(xzhzZBPresent);
        }

        /// <summary>
        /// 分析表中双击
        /// </summary>
        /// <param name="e"></param>
        private void OnMouseDoubleClickFXBTableListExecute(MouseButtonEventArgs e)
        {
            ModelFXBInfo model = SelectedFxbInfo;
            if (model == null || !model.IsLeafNode)
            {
                return;
            }
            if (string.IsNullOrEmpty(DQDM))
            {
                MessageBox.Show(Application.Current.MainWindow, "地区代码不能为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Splitting on "," alone keeps spaces and empty items, which then fail the level
            // checks.
            List<string> dqdms = DQDM.Trim().Split(new char[] { ',' }).ToList();
            if (dqdms == null || dqdms.Count == 0)
            {
                MessageBox.Show(Application.Current.MainWindow, "所选地区代码不正确！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The nationwide code cannot be part of an analysis table; "00" anywhere in the list
            // blocks the open.
            if (dqdms.Contains("00"))
            {
                MessageBox.Show(Application.Current.MainWindow, "所选地区不能包含全国！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if ( !SameLevel(dqdms))
            {
                MessageBox.Show(Application.Current.MainWindow, "地区代码需为同一等级！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // This runs after the region tests, so a bad region list is reported before a level
            // problem.
            if (XiangJiChecked || XiaoJiChecked)
            {
                MessageBox.Show(Application.Current.MainWindow, "分析表的过录级次不能为校级或乡级！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Example: "11,12" gives 0, "1101" gives 1, and a 6- or 9-character first code gives
            // 2. Any other length gives -1, and the open is refused.
            int levelnum = GetFXBLevelNum(dqdms);
            if (levelnum == -1)
            {
                MessageBox.Show(Application.Current.MainWindow, "地区代码设置不正确，无法查看生成的分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The first region list used to open a table is remembered, and the exports use it in
            // preference to the text box.
            if (string.IsNullOrEmpty(SavedDQDMS))
            {
                SavedDQDMS = DQDM;
            }

            // Only the city and province checks change the value here, since township and school
            // were rejected above; county gives "2".
            string jici = GetJiCi();

            xzhzFXBPresent_2015 xzhzFXBPresent = new xzhzFXBPresent_2015();
            xzhzFXBPresent.Width = 1200;
            xzhzFXBPresent.Height = 800;
            xzhzFXBPresent.IsModal = true;
            xzhzFXBPresent.FaxxInfo = SelectedFangAn;
            xzhzFXBPresent.FxbInfo = model;

            Container.Children.Add(xzhzFXBPresent);

            // PresentData is called after the window is added to the container, so the data loads
            // into a window that is already hosted.
            xzhzFXBPresent.PresentData(model.TableNameEX, model.BIAOTI2, Convert.ToInt16(jici), dqdms);

        }

        //是否是同一级行政区划地区代码
        private bool SameLevel(List<string> dqdms)
        {
            // Codes count as the same level when they all have the same length. At 9 characters
            // they must also be either all province-level (ending "0000000") or all city-level
            // (ending "00000" with characters 3-4 not "00").
            bool sameLevel = true;
            // An empty list is never the same level, and a single code always is.
            if (dqdms == null || dqdms.Count == 0)
            {
                return false;
            }
            if (dqdms.Count == 1)
            {
                return true;
            }
            try
            {
                // Example: "1101,1102" passes on length. "110100000,120000000" have equal length
                // 9, but one is city level and one is province level, so the pair fails.
                int len = dqdms[0].Length;
                for (int i = 1; i < dqdms.Count; i++)
                {
                    if (len != dqdms[i].Length)
                    {
                        sameLevel = false;
                        break;
                    }
                }

                // The extra test applies only at length 9. Codes of length 2, 4 or 6 need only
                // equal length.
                if (sameLevel && len == 9)
                {
                    if (!SameShengBenJi(dqdms) && !SameShiBenJi(dqdms))
                    {
                        sameLevel = false;
                    }
                }
                return sameLevel;
            }
            catch
            {
                // Any exception, such as the one SameShiBenJi raises for a code shorter than 4
                // characters, counts as not the same level.
                return false;
            }
        }

        /// <summary>
        /// True only when every code ends in seven zeros; a null or empty list is false.
        /// </summary>
        private bool SameShengBenJi(List<string> dqdms)
        {
            bool result = true;
            if (dqdms == null || dqdms.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < dqdms.Count; i++)
            {
                if (!dqdms[i].EndsWith("0000000"))
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Example: "110100000" passes, because it ends in five zeros and characters 3-4 are "01".
        /// "110000000" fails, because characters 3-4 are "00".
        /// </summary>
        private bool SameShiBenJi(List<string> dqdms)
        {
            bool result = true;
            if (dqdms == null || dqdms.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < dqdms.Count; i++)
            {
                // Substring(2, 2) needs at least 4 characters; shorter codes throw, and
                // SameLevel's catch turns that into "not the same level".
                if (!dqdms[i].EndsWith("00000") || dqdms[i].Substring(2, 2) == "00")
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取分析表层级
        /// </summary>
        /// <param name="dqdms"></param>
        /// <returns></returns>
        private int GetFXBLevelNum(List<string> dqdms)
        {
            //Sheng:0;Shi:1;Xian:2;
            int fxbLevel = -1;
            try
            {
                // The level comes from the first code alone. Both callers run SameLevel first, so
                // the other codes have the same length.
                if (dqdms == null || dqdms.Count == 0 || dqdms[0] == "00")
                {
                    return fxbLevel;
                }
                string dqdm = dqdms[0];
                switch (dqdm.Length)
                {
                    case 2:
                        fxbLevel = 0;
                        break;
                    case 4:
                        fxbLevel = 1;
                        break;
                    // A 9-character code counts as county level here whatever its trailing zeros
                    // are; GetFXBXianJiLevelNum refines that case.
                    case 6:
                    case 9:
                        fxbLevel = 2;
                        break;
                }
                return fxbLevel;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 当分析表按照县级设置功能统计时需要使用该方法返回县级的等级，如果所选地区是省级或市级并省市不勾稽时使用，为hjfx存储过程的等级参数传值使用
        /// </summary>
        /// <param name="dqdm">按照县级统计的地区代码</param>
        /// <returns>Sheng:0;Shi:1;Xian:2;</returns>
        private int GetFXBXianJiLevelNum(string dqdm)
        {
            //Sheng:0;Shi:1;Xian:2;Xiang:3;
            int fxbLevel = -1;
            try
            {
                if (string.IsNullOrEmpty(dqdm))
                {
                    return fxbLevel;
                }
                // Example: "110105" gives 2, "110000000" gives 0 and "110100000" gives 1. Codes of
                // 2 or 4 characters, and any other length, give -1.
                if (dqdm.Length == 6)
                {
                    return 2;
                }
                else if (dqdm.Length == 9)
                {
                    // A 9-character code ending in "0000000" counts as province level; any other
                    // 9-character code counts as city level.
                    if (dqdm.EndsWith("0000000"))
                    {
                        fxbLevel = 0;
                    }
                    else
                    {
                        fxbLevel = 1;
                    }
                }
                return fxbLevel;
            }
            catch
            {
                return -1;
            }
        }

        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }

        /// <summary>
        /// 地区代码排重处理
        /// </summary>
        public List<string> GetFilterDQDMS()
        {
            // Returns null for an empty DQDM; both callers treat null and an empty list alike.
            if (string.IsNullOrEmpty(DQDM))
            {
                return null;
            }
            // Nationwide "00" absorbs every other code. Otherwise a 2- or 4-character code removes
            // longer codes that start with it; for example, "11,1101,110105" becomes "11".
            var dqdms = DQDM.Trim().Split(new char[] { ',' }).ToList();
            if (dqdms.Contains("00"))
            {
                dqdms.RemoveAll(t => t != "00");
            }
            else
            {
                // Example: "1101,110105,12" becomes "1101,12". The province pass removes nothing,
                // because no code is 2 characters long, and the city pass then drops the county
                // code.
                FiltProviceDQDM(dqdms);
                FiltCityDQDM(dqdms);
            }
            return dqdms;
        }

        /// <summary>
        /// 过滤省级地区代码
        /// </summary>
        /// <param name="listDQDMS"></param>
        private void FiltProviceDQDM(List<string> listDQDMS)
        {
            if (listDQDMS == null || listDQDMS.Count == 0)
            {
                return;
            }
            // The prefixes come from a copy because the live list shrinks during the inner loop;
            // j-- keeps the index on the element that moved into the removed slot.
            string[] _listdqdmsArray = new string[listDQDMS.Count];
            listDQDMS.CopyTo(_listdqdmsArray);

            try
            {
                string temp = string.Empty;
                for (int i = 0; i < _listdqdmsArray.Length; i++)
                {
                    temp = _listdqdmsArray[i];
                    // Only codes of at most 2 characters act as prefixes here, and only strictly
                    // longer codes are removed, so a repeated "11" stays in the list twice.
                    if (!string.IsNullOrEmpty(temp) && temp.Length <= 2)
                    {
                        for (int j = 0; j < listDQDMS.Count; j++)
                        {
                            if (!string.IsNullOrEmpty(listDQDMS[j]) && (listDQDMS[j].StartsWith(temp)) && listDQDMS[j].Length > 2)
                            {
                                listDQDMS.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, and the caller gets the list as far as it was
                // filtered.
                log.Error(ex);
            }
        }

        /// <summary>
        /// 过滤市级地区代码
        /// </summary>
        /// <param name="listDQDMS"></param>
        private void FiltCityDQDM(List<string> listDQDMS)
        {
            if (listDQDMS == null || listDQDMS.Count == 0)
            {
                return;
            }

            try
            {
                string[] _listDQDMSArray = new string[listDQDMS.Count];
                listDQDMS.CopyTo(_listDQDMSArray);

                string temp = string.Empty;
                for (int i = 0; i < _listDQDMSArray.Length; i++)
                {
                    temp = _listDQDMSArray[i];
                    // Codes up to 4 characters act as prefixes, so 2-character codes are applied
                    // again after the province pass, with nothing left to remove.
                    if (!string.IsNullOrEmpty(temp) && temp.Length <= 4)
                    {
                        for (int j = 0; j < listDQDMS.Count; j++)
                        {
                            if (!string.IsNullOrEmpty(listDQDMS[j]) && (listDQDMS[j].StartsWith(temp)) && listDQDMS[j].Length > 4)
                            {
                                listDQDMS.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the province pass, an error is logged and the partly filtered list is
                // kept.
                log.Error(ex);
            }
        }

        /// <summary>
        /// 获取隶属关系选择列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetLSGXList()
        {
            // Items are not trimmed one by one, so "1, 2" yields "1" and " 2"; only the whole
            // string is trimmed.
            if (string.IsNullOrEmpty(LSGXDMS))
            {
                return null;
            }

            return LSGXDMS.Trim().Split(new char[] { ',' }).ToList();
        }

        public short[] GetLSGXShortList()
        {
            if (string.IsNullOrEmpty(LSGXDMS))
            {
                return null;
            }
            string[] tempArray = LSGXDMS.Trim().Split(new char[] { ',' });
            if (tempArray == null || tempArray.Length == 0)
            {
                return null;
            }
            short[] lsgxs = new short[tempArray.Length];
            for (int i = 0; i < tempArray.Length; i++)
            {
                // Convert.ToInt16 throws on a code that is not numeric or is out of range; an
                // empty item left by a trailing comma throws the same way.
                lsgxs[i] = Convert.ToInt16(tempArray[i]);
            }
            return lsgxs;
        }

        /// <summary>
        /// 获取城乡分类代码列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetCXFLDMList()
        {
            if (string.IsNullOrEmpty(CXFLDMS))
            {
                return null;
            }

            // City-rural codes accept half- or full-width commas and semicolons and drop empty
            // items, unlike the other code lists, which split on "," only.
            return CXFLDMS.Trim().Split(new char[] { ',', '，', ';', '；' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        public short[] GetCXFLDMShortList()
        {
            if (string.IsNullOrEmpty(CXFLDMS))
            {
                return null;
            }
            string[] tempArray = CXFLDMS.Trim().Split(new char[] { ',', '，', ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
            if (tempArray == null || tempArray.Length == 0)
            {
                return null;
            }
            short[] cxfldms = new short[tempArray.Length];
            for (int i = 0; i < tempArray.Length; i++)
            {
                // RemoveEmptyEntries keeps a trailing separator from reaching Convert.ToInt16,
                // unlike in the affiliation and category conversions.
                cxfldms[i] = Convert.ToInt16(tempArray[i]);
            }
            return cxfldms;
        }

        /// <summary>
        /// 获取学校类别代码列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetXXLBDMList()
        {
            if (string.IsNullOrEmpty(XXLBDMS))
            {
                return null;
            }

            // Same comma-only split as the affiliation list. The summary builder receives these
            // strings, while the transcript export uses XXLBDMS directly.
            return XXLBDMS.Trim().Split(new char[] { ',' }).ToList();
        }

        public short[] GetXXLBDMShortList()
        {
            if (string.IsNullOrEmpty(XXLBDMS))
            {
                return null;
            }

            string[] tempArray = XXLBDMS.Trim().Split(new char[] { ',' });
            if (tempArray == null || tempArray.Length == 0)
            {
                return null;
            }
            short[] xxlbdms = new short[tempArray.Length];
            for (int i = 0; i < tempArray.Length; i++)
            {
                xxlbdms[i] = Convert.ToInt16(tempArray[i]);
            }
            return xxlbdms;
        }

        /// <summary>
        /// 获取学校代码列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetXXDMList()
        {
            if (string.IsNullOrEmpty(XXDMS))
            {
                return null;
            }

            // School codes are only returned as strings. A non-empty XXDMS also forces school
            // level through its setter.
            return XXDMS.Trim().Split(new char[] { ',' }).ToList();
        }

        #region  地区级次汇总

        /// <summary>
        /// Set by CancelXZHZ and cleared at the start of GenerateZongBiao. It is checked between
        /// regions, after the summary step of the analysis job and before each completion message.
        /// </summary>
        bool Cancelsign;

        /// <summary>
        /// The filtered region list from GetFilterDQDMS. Both Generate entry points store it here,
        /// and GenerateZongBiao loops over it.
        /// </summary>
        List<string> dqdms;

        /// <summary>
        /// Holds at most one worker. Each completion handler detaches its own pair of handlers,
        /// disposes the worker and clears the field, so IsBusy checks see null once the job is
        /// over.
        /// </summary>
        BackgroundWorker RunningWorker;

        /// <summary>
        /// 分析表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RunningWorker_RunWorkerCompletedFXB(object sender, RunWorkerCompletedEventArgs e)
        {
            // The analysis job's handlers are removed here and the worker reference is cleared so
            // a new run can start.
            if (RunningWorker != null)
            {
                RunningWorker.RunWorkerCompleted -= RunningWorker_RunWorkerCompletedFXB;
                RunningWorker.DoWork -= RunningWorker_GenerateFXB;
                RunningWorker.Dispose();
                RunningWorker = null;
            }
        }

        /// <summary>
        /// Completion handler for summary generation. GenerateZongBiao catches its own exceptions,
        /// so e.Error and e.Cancelled are not examined here.
        /// </summary>
        void RunningWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (RunningWorker != null)
            {
                RunningWorker.RunWorkerCompleted -= RunningWorker_RunWorkerCompleted;
                RunningWorker.DoWork -= RunningWorker_DoWork;
                RunningWorker.Dispose();
                RunningWorker = null;
            }
        }

        void RunningWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            GenerateZongBiao();
        }

        /// <summary>
        /// Builds the summary tables once per region in dqdms. It runs on the BackgroundWorker
        /// thread, or inline from the analysis job with IsToolTip false.
        /// </summary>
        private void GenerateZongBiao(bool IsToolTip = true)
        {
            try
            {
                // Resetting both flags at the start means an earlier cancel does not block a new
                // run; setting either one afterwards stops the loop before the next region.
                Cancelsign = false;
                DataBuild.CanGenerateData = true;

                // The four code lists are parsed once per run and shared by the builder of every
                // region.
                List<string> sriList = GetLSGXList();
                List<string> xxlbdmList = GetXXLBDMList();
                List<string> xxdmList = GetXXDMList();
                List<string> cxfldmList = GetCXFLDMList();

                if (!Cancelsign)
                {
                    for (int i = 0; i < dqdms.Count; i++)
                    {
                        // Checked before each region, so a cancel takes effect between regions. A
                        // region already in BuildData finishes first.
                        if (!DataBuild.CanGenerateData || Cancelsign)
                        {
                            break;
                        }
                        // A new builder is made for each region and kept in the signzb field while
                        // it runs.
                        signzb = new ZBDataBuild_xzhz();
                        // An empty filter or "全部" becomes null, which means the filter is not
                        // applied.
                        signzb.BJSX = (string.IsNullOrEmpty(BJSX) || BJSX == "全部") ? null : BJSX;
                        signzb.GMLQ = (string.IsNullOrEmpty(GMLQ) || GMLQ == "全部") ? null : GMLQ;
                        signzb.JJSX = (string.IsNullOrEmpty(JJSX) || JJSX == "全部") ? null : JJSX;
                        signzb.LPTK = (string.IsNullOrEmpty(LPTK) || LPTK == "全部") ? null : LPTK;
                        signzb.SXMZ = (string.IsNullOrEmpty(SXMZ) || SXMZ == "全部") ? null : SXMZ;
                        signzb.XZQH = (string.IsNullOrEmpty(XZQH) || XZQH == "全部") ? null : XZQH;
                        signzb.PHX = (string.IsNullOrEmpty(PHX) || PHX == "全部") ? null : PHX;
                        signzb.MZXX = (string.IsNullOrEmpty(MZXX) || MZXX == "全部") ? null : MZXX;
                        signzb.ZHLG = (string.IsNullOrEmpty(ZHLG) || ZHLG == "全部") ? null : ZHLG;
                        // The identifier strings and the 211/985 value are recomputed for every
                        // region from the current selection.
                        signzb.DQBS = GetProcessedDQBS();
                        signzb.XXBS = GetProcessedXXBS();
                        signzb.GXSX = GetGXSXValue();
                        signzb.XxdmsXzhz = xxdmList;
                        signzb.XxlbdmsXzhz = xxlbdmList;
                        signzb.LsgxdmsXZHZ = sriList;
                        signzb.CxfldmsXZHZ = cxfldmList;
                        signzb.IsXZHZ = true;
                        // UpdatePro is attached to each builder and detached once BuildData
                        // returns, so progress from a finished builder no longer reaches the
                        // display.
                        signzb.updatepro += UpdatePro;
                        signzb.CanClearTable = false;
                        // Only the first region clears the target tables, so the following regions
                        // add to the same result instead of replacing it.
                        if (i == 0)
                        {
                            signzb.CanClearTable = true;
                        }
                        string tempDQDM = dqdms[i];

                        // Example: with city checked, jici is "1". With school checked it stays
                        // "2", and GenerateLevelNum3 and GenerateLevelNum4 are set below.
                        string jici = GetJiCi();
                        signzb.SetGLLevel(jici);
                        // Township level adds level-3 data; school level adds both level 3 and
                        // level 4.
                        if (XiangJiChecked)
                        {
                            signzb.GenerateLevelNum3 = true;
                        }
                        if (XiaoJiChecked)
                        {
                            signzb.GenerateLevelNum3 = true;
                            signzb.GenerateLevelNum4 = true;
                        }
                        // The name list is rebuilt for every region from the current ticks, so
                        // every region gets the same table set.
                        if (ZBDBName == null)
                        {
                            ZBDBName = new List<string>();
                        }
                        else
                        {
                            ZBDBName.Clear();
                        }

                        // On the summary page (3) and transcript page (4) only the ticked tables
                        // are built; elsewhere the name list stays empty and BuildData builds
                        // every table.
                        if (LoadPageIndex == 3)
                        {
                            for (int j = 0; j < ZBSigleSource.Count; j++)
                            {
                                if (ZBSigleSource[j].ZBSingleChecked)
                                {
                                    // Names are lower-cased before they reach BuildData, whatever
                                    // case the table list shows.
                                    ZBDBName.Add(ZBSigleSource[j].TableName.ToLower());
                                }
                            }
                        }
                        else if (LoadPageIndex == 4)
                        {
                            for (int j = 0; j < GLBSigleSource.Count; j++)
                            {
                                if (GLBSigleSource[j].GLBSingleChecked)
                                {
                                    ZBDBName.Add(GLBSigleSource[j].TableName.ToLower());
                                }
                            }
                        }

                        if (ZBDBName != null && ZBDBName.Count > 0)
                        {
                            signzb.BuildData(tempDQDM, ZBDBName);
                        }
                        else
                        {
                            signzb.BuildData(tempDQDM);
                        }

                        if (signzb != null)
                        {
                            signzb.updatepro -= UpdatePro;
                            signzb = null;
                        }
                        // Progress is cleared after each region, so the next region's bar starts
                        // at zero.
                        Propresscontent = string.Empty;
                        Propressbarvalue = 0;
                    }
                    // Property-change notifications from this worker thread are relied on to reach
                    // the bound view.
                    IsLoadingZBVisible = false;
                    if (!Cancelsign && DataBuild.CanGenerateData)
                    {
                        if (IsToolTip)
                        {
                            // Dispatcher.Invoke waits until the box is closed, so the worker stays
                            // busy, and new jobs stay blocked, until the user confirms.
                            Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "综表生成完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            }));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error hides the indicator and clears the progress, just as a normal end does,
                // and the error box is shown on the UI thread.
                IsLoadingZBVisible = false;
                Propresscontent = string.Empty;
                Propressbarvalue = 0;
                log.Error("综表生成失败", ex);
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "综表生成失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }));
            }
        }

        private string GetJiCi()
        {
            // Defaults to county level ("2") unless city or province is chosen; township and
            // school level also map to "2" here and are passed to the builder as separate flags.
            string jici = "2";
            // Example: city and province both checked gives "1", because city is tested first.
            if (ShiJiChecked)
            {
                jici = "1";
            }
            else if (ShengJiChecked)
            {
                jici = "0";
            }
            return jici;
        }

        /// <summary>
        /// Example: leaves x and y under category A give "A:x;A:y;". An empty selection gives an
        /// empty string, while a selection that was never assigned gives null.
        /// </summary>
        private string GetProcessedXXBS()
        {
            if (SelectedXxbsItems == null)
            {
                return null;
            }
            string result = string.Empty;
            foreach (ModelTreeNode item in SelectedXxbsItems)
            {
                // Produces "parent:leaf;" pairs, the same format that AddTreeNode parses.
                // ParentTreeNode must be set for every selected node.
                result += string.Format("{0}:{1};", item.ParentTreeNode.Name, item.Name);
            }
            return result;
        }

        private string GetProcessedDQBS()
        {
            if (SelectedDqbsItems == null)
            {
                return null;
            }
            string result = string.Empty;
            foreach (ModelTreeNode item in SelectedDqbsItems)
            {
                result += string.Format("{0}:{1};", item.ParentTreeNode.Name, item.Name);

            }
            return result;
        }

        /// <summary>
        /// 生成分析表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RunningWorker_GenerateFXB(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The region list is re-split from DQDM here and shadows the field, so the
                // filtered list built by GenerateXZHZFXB is not used; only dqdms[0] drives the
                // build below.
                List<string> dqdms = DQDM.Trim().Split(new char[] { ',' }).ToList();
                if (dqdms == null || dqdms.Count == 0)
                {
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "所选地区代码不正确，无法生成分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }));

                    return;
                }

                // Each rejection shows its message through the dispatcher and ends the job. The
                // finally block still resets the busy display, and the completion handler releases
                // the worker.
                if (dqdms.Contains("00"))
                {
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "所选地区包含全国，无法生成分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }));
                    return;
                }

                if (!SameLevel(dqdms))
                {
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "所选地区代码不是同一等级，无法生成分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }));
                    return;
                }

                if (XiangJiChecked || XiaoJiChecked)
                {
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "乡级或校级过录，无法生成分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }));
                    return;
                }
                // These confirmations run on the worker thread with no owner window; a "No" on the
                // first one ends the job, and the finally block still hides the busy indicator.
                if (MessageBox.Show("请确认已导入上年选择汇总中生成的分析表数据，若已导入请忽略该提示！是否继续？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                {
                    return;
                }

                if (MessageBox.Show("是否生成选择汇总综表？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                {
                    // The summary tables are built first on this same thread, with IsToolTip false
                    // so its own completion message is suppressed and only the analysis message
                    // appears at the end.
                    GenerateZongBiao(false);
                    // A cancel during the summary step ends the analysis job as well, before the
                    // analysis builder is created.
                    if (Cancelsign)
                    {
                        return;
                    }
                }

                // The indicator is shown again here, because GenerateZongBiao hides it when it
                // finishes.
                IsLoadingZBVisible = true;

                // -1 here means the first code is not 2, 4, 6 or 9 characters long; the job then
                // ends silently, because the earlier checks have already reported the known bad
                // cases.
                int levelnum = GetFXBLevelNum(dqdms);
                if (levelnum == -1)
                {
                    return;
                }

                DataBuild.CanGenerateData = true;
                // Example: "110000000" gives 0, "110100000" gives 1 and a 6-character code gives
                // 2. The builder also receives the whole list through DqdmList and the level from
                // GetJiCi.
                int xianjiLevel = GetFXBXianJiLevelNum(dqdms[0]);
                FXBDataBuild_xzhz fxbdb = new FXBDataBuild_xzhz();
                fxbdb.SetGLLevel(GetJiCi());
                fxbdb.XianJiLevel = xianjiLevel;
                fxbdb.DqdmList = dqdms;
                fxbdb.updatepro += UpdatePro;

                if (ZBDBName == null)
                {
                    ZBDBName = new List<string>();
                }
                else
                {
                    ZBDBName.Clear();
                }

                if (LoadPageIndex == 5)
                {
                    for (int i = 0; i < FXBSource.Count; i++)
                    {
                        if (FXBSource[i].FXBSingleChecked)
                        {
                            ZBDBName.Add(FXBSource[i].TableName.ToLower());
                        }
                    }
                }

                // On the analysis page at least one table must be ticked; on other pages an empty
                // name list means all analysis tables are built.
                if (LoadPageIndex == 5 && ZBDBName.Count == 0)
                {
                    // This message is shown from the worker thread without an owner, unlike the
                    // dispatched messages around it.
                    MessageBox.Show("分析表未选择！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                if (ZBDBName != null && ZBDBName.Count > 0)
                {
                    fxbdb.BuildData(dqdms[0], ZBDBName);
                }
                else
                {
                    fxbdb.BuildData(dqdms[0]);
                }

                if (!Cancelsign && DataBuild.CanGenerateData)
                {
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "分析表生成完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }));
                }
            }
            catch (Exception ex)
            {
                log.Error("分析表生成失败", ex);

                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "分析表生成失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }));
            }
            finally
            {
                IsLoadingZBVisible = false;
                Propresscontent = string.Empty;
                Propressbarvalue = 0;

                Propresscontent = string.Empty;
            }
        }

        /// <summary>
        /// Runs the guards on the UI thread, then moves all generation work to the worker. A
        /// request that arrives while the worker is busy is ignored.
        /// </summary>
        public void GenerateXZHZFXB()
        {
            // Only one background job runs at a time; a second request while the worker is busy is
            // ignored.
            if (RunningWorker != null && RunningWorker.IsBusy)
            {
                return;
            }

            // The filtered list is stored in the dqdms field, and GenerateZongBiao uses it when
            // the analysis job builds the summary tables first.
            dqdms = GetFilterDQDMS();
            if (dqdms == null || dqdms.Count == 0)
            {
                return;
            }

            // The run is stopped when HasTempData returns true for the container and region codes.
            if (jbjyztHelper.HasTempData(Container, DQDM))
            {
                return;
            }


            // Both indicators are set before the worker starts. The analysis completion handler
            // only releases the worker, and the job's finally block hides the busy indicator.
            IsLoadingZBVisible = true;
            IsProgressBarVisible = true;

            RunningWorker = new BackgroundWorker();
            RunningWorker.WorkerSupportsCancellation = true;
            RunningWorker.DoWork += RunningWorker_GenerateFXB;
            RunningWorker.RunWorkerCompleted += RunningWorker_RunWorkerCompletedFXB;
            RunningWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Same guards as GenerateXZHZFXB, but the worker runs GenerateZongBiao through
        /// RunningWorker_DoWork with its completion message enabled.
        /// </summary>
        public void GenerateXZHZZB()
        {
            if (RunningWorker != null && RunningWorker.IsBusy)
            {
                return;
            }

            dqdms = GetFilterDQDMS();
            if (dqdms == null || dqdms.Count == 0)
            {
                return;
            }

            if (jbjyztHelper.HasTempData(Container, DQDM))
            {
                return;
            }

            IsLoadingZBVisible = true;
            IsProgressBarVisible = true;

            RunningWorker = new BackgroundWorker();
            RunningWorker.WorkerSupportsCancellation = true;
            RunningWorker.DoWork += RunningWorker_DoWork;
            RunningWorker.RunWorkerCompleted += RunningWorker_RunWorkerCompleted;
            RunningWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The builder for the region currently being generated; it is null between regions.
        /// </summary>
        ZBDataBuild_xzhz signzb;

        /// <summary>
        /// 进度条数据
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <param name="arg3"></param>
        /// <param name="arg4"></param>
        private void UpdatePro(string arg1, double arg2, double arg3, double arg4)
        {
            Propresscontent = arg1;
            // arg2 is a fraction from 0 to 1 and is shown as a percentage; arg3/arg4 is put in
            // front of the message as a "current/total" counter.
            Propressbarvalue = arg2 * 100;
            // Example: UpdatePro("X", 0.25, 3, 10) sets the bar to 25 and the text to "3/10X".
            Propresscontent = arg3 + "/" + arg4 + Propresscontent;
        }

        public void Unload()
        {
            // Routes to CancelXZHZ with no argument, which that method ignores.
            CancelXZHZ(null);
        }
        #endregion

        #region 清空所选项

        /// <summary>
        /// 清空所选项
        /// </summary>
        public void ClearSelectedItem()
        {
            // The position and item resets go through their setters and raise notifications. The
            // tick loops need all three table lists to be non-null.
            SelectedZBPos = -1;
            SelectedFXBPos = -1;
            SelectedGLBPos = -1;

            SelectedZBinfor = null;
            SelectedGLBinfor = null;
            SelectedFXBinfor = null;

            for (int i = 0; i < ZBSigleSource.Count; i++)
            {
                ZBSigleSource[i].ZBSingleChecked = false;
            }
            for (int i = 0; i < FXBSource.Count; i++)
            {
                FXBSource[i].FXBSingleChecked = false;
            }
            for (int i = 0; i < GLBSigleSource.Count; i++)
            {
                GLBSigleSource[i].GLBSingleChecked = false;
            }
            if (ZBDBName != null)
            {
                ZBDBName.Clear();
            }

        }

        /// <summary>
        /// 综表选择SelectMultipleTable
        /// </summary>
        /// <param name="args"></param>
        private void SelectionZBChangedCmdExecute(RoutedEventArgs args)
        {
            // The source must be the DataGridExtend itself; events whose source is any other
            // element are ignored.
            DataGridExtend temp = args.Source as DataGridExtend;
            if (temp == null)
            {
                return;
            }

            if (SelectZBModel == DataGridSelectionMode.Extended)
            {
                // ZBDBName is emptied here but not refilled; the build methods collect names from
                // the ticks when they run.
                if (ZBDBName == null)
                {
                    ZBDBName = new List<string>();
                }
                else
                {
                    ZBDBName.Clear();
                }

                // Ticks on the other two lists are cleared, so ticks stay within the summary list.
                for (int j = 0; j < FXBSource.Count; j++)
                {
                    FXBSource[j].FXBSingleChecked = false;
                }
                for (int j = 0; j < GLBSigleSource.Count; j++)
                {
                    GLBSigleSource[j].GLBSingleChecked = false;
                }

                // In Extended mode each selected row's tick is toggled, not set, so selecting a
                // ticked row again unticks it.
                for (int i = 0; i < temp.SelectedItems.Count; i++)
                {
                    var item = temp.SelectedItems[i] as ModelZBInfo;
                    if (item != null)
                    {
                        if (!item.ZBSingleChecked)
                        {
                            item.ZBSingleChecked = true;
                        }
                        else
                        {
                            item.ZBSingleChecked = false;
                        }
                    }
                }
            }
            else if (SelectZBModel == DataGridSelectionMode.Single)
            {
                // Single mode clears this list as well, so only the selected row ends up ticked.
                for (int j = 0; j < ZBSigleSource.Count; j++)
                {
                    ZBSigleSource[j].ZBSingleChecked = false;
                }
                for (int j = 0; j < FXBSource.Count; j++)
                {
                    FXBSource[j].FXBSingleChecked = false;
                }
                for (int j = 0; j < GLBSigleSource.Count; j++)
                {
                    GLBSigleSource[j].GLBSingleChecked = false;
                }

                // In Single mode all ticks are cleared first, then the selected row is ticked; the
                // cast is not null-checked.
                for (int i = 0; i < temp.SelectedItems.Count; i++)
                {
                    var item = temp.SelectedItems[i] as ModelZBInfo;
                    item.ZBSingleChecked = true;
                }
            }
        }

        /// <summary>
        /// 分析表选择SelectMultipleTable
        /// </summary>
        /// <param name="args"></param>
        private void SelectionFXBChangedCmdExecute(RoutedEventArgs args)
        {
            DataGridExtend temp = args.Source as DataGridExtend;
            if (temp == null)
            {
                return;
            }

            // Same rules as the summary handler, applied to FXBSource, with the summary and
            // transcript ticks cleared first.
            if (SelectFXBModel == DataGridSelectionMode.Extended)
            {
                if (ZBDBName == null)
                {
                    ZBDBName = new List<string>();
                }
                else
                {
                    ZBDBName.Clear();
                }

                for (int j = 0; j < ZBSigleSource.Count; j++)
                {
                    ZBSigleSource[j].ZBSingleChecked = false;
                }
                for (int j = 0; j < GLBSigleSource.Count; j++)
                {
                    GLBSigleSource[j].GLBSingleChecked = false;
                }

                for (int i = 0; i < temp.SelectedItems.Count; i++)
                {
                    var item = temp.SelectedItems[i] as ModelFXBInfo;
                    if (item != null)
                    {
                        if (!item.FXBSingleChecked)
                        {
                            item.FXBSingleChecked = true;
                        }
                        else
                        {
                            item.FXBSingleChecked = false;
                        }
                    }
                }
            }
            else if (SelectFXBModel == DataGridSelectionMode.Single)
            {
                for (int j = 0; j < FXBSource.Count; j++)
                {
                    FXBSource[j].FXBSingleChecked = false;
                }
                for (int j = 0; j < ZBSigleSource.Count; j++)
                {
                    ZBSigleSource[j].ZBSingleChecked = false;
                }
                for (int j = 0; j < GLBSigleSource.Count; j++)
                {
                    GLBSigleSource[j].GLBSingleChecked = false;
                }

                for (int i = 0; i < temp.SelectedItems.Count; i++)
                {

                    var item = temp.SelectedItems[i] as ModelFXBInfo;
                    item.FXBSingleChecked = true;

                }
            }
        }

        /// <summary>
        /// 过录表选择SelectMultipleTable
        /// </summary>
        /// <param name="args"></param>
        private void SelectionGLBChangedCmdExecute(RoutedEventArgs args)
        {
            DataGridExtend temp = args.Source as DataGridExtend;
            if (temp == null)
            {
                return;
            }

            // Same rules for GLBSigleSource, with the summary and analysis ticks cleared first.
            if (SelectGLBModel == DataGridSelectionMode.Extended)
            {
                if (ZBDBName == null)
                {
                    ZBDBName = new List<string>();
                }
                else
                {
                    ZBDBName.Clear();
                }

                for (int j = 0; j < ZBSigleSource.Count; j++)
                {
                    ZBSigleSource[j].ZBSingleChecked = false;
                }
                for (int j = 0; j < FXBSource.Count; j++)
                {
                    FXBSource[j].FXBSingleChecked = false;
                }

                for (int i = 0; i < temp.SelectedItems.Count; i++)
                {
                    var item = temp.SelectedItems[i] as ModelGLBInfo;
                    if (item != null)
                    {
                        if (!item.GLBSingleChecked)
                        {
                            item.GLBSingleChecked = true;
                        }
                        else
                        {
                            item.GLBSingleChecked = false;
                        }
                    }
                }
            }
            else if (SelectGLBModel == DataGridSelectionMode.Single)
            {
                for (int j = 0; j < ZBSigleSource.Count; j++)
                {
                    ZBSigleSource[j].ZBSingleChecked = false;
                }
                for (int j = 0; j < FXBSource.Count; j++)
                {
                    FXBSource[j].FXBSingleChecked = false;
                }
                for (int j = 0; j < GLBSigleSource.Count; j++)
                {
                    GLBSigleSource[j].GLBSingleChecked = false;
                }

                for (int i = 0; i < temp.SelectedItems.Count; i++)
                {
                    var item = temp.SelectedItems[i] as ModelGLBInfo;
                    item.GLBSingleChecked = true;
                }
            }
        }

        #endregion

        #region  导出到Excel
        public void ExportZongBiaoExcel()
        {
            if (ZBSource == null)
            {
                return;
            }
            string dqdmTemp = string.Empty;
            // A saved region list takes precedence over the text box, so an export covers the
            // regions that were last opened, even if DQDM was changed afterwards.
            if (!string.IsNullOrEmpty(SavedDQDMS))
            {
                dqdmTemp = SavedDQDMS;
            }
            else
            {
                dqdmTemp = DQDM;
            }
            if (string.IsNullOrEmpty(dqdmTemp))
            {
                MessageBox.Show("地区代码为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // The split list is only checked here. The export itself hands the whole
            // comma-separated text to each table's loader.
            List<string> listDQDMS = dqdmTemp.Trim().Split(new char[] { ',' }).ToList();
            if (listDQDMS == null || listDQDMS.Count == 0)
            {
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel File (.xls)|*.xls";
            saveFileDialog.FilterIndex = 1;
            // The suggested file name combines the current year and the region codes, and the file
            // filter is .xls because the merged file is saved in XLS format.
            saveFileDialog.FileName = string.Format("{0}_综表[{1}]", UserContext.Instance.CurrentYear, dqdmTemp);
            bool? dialgResult = saveFileDialog.ShowDialog();
            if (dialgResult == false)
            {
                return;
            }

            // Only the busy text shows during export; the percentage bar is hidden.
            IsLoadingZBVisible = true;
            IsProgressBarVisible = false;

            // Multiplies amounts when converting from yuan. For example, 12,345,678 yuan at "万元"
            // becomes 1234.5678.
            double zbUnit = 1;//元
            switch (Unit)
            {
                case "千元":
                    zbUnit = 0.001;//千
                    break;
                case "万元":
                    zbUnit = 0.0001;//万
                    break;
                case "亿元":
                    zbUnit = 0.00000001;//亿
                    break;
                default:
                    break;
            }

            try
            {
                // The export runs on a background thread; the catch below only covers starting
                // that thread, and an exception inside the export is caught within it.
                ThreadStart ts = () =>
                    {
                        bool exported;
                        try
                        {
                            exported = ExportZongBiaoExcel(saveFileDialog.FileName, dqdmTemp, zbUnit);
                        }
                        catch (Exception ex)
                        {
                            IsLoadingZBVisible = false;
                            log.Error("批量导出Excel失败", ex);
                            MessageBox.Show("批量导出Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                        if (!exported)
                        {
                            // This failure message has no owner and is not marshalled to the
                            // dispatcher, unlike the success message below.
                            MessageBox.Show("批量导出综表Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        }

                        // The indicator is hidden after either outcome once the export method has
                        // returned.
                        IsLoadingZBVisible = false;

                        if (exported)
                        {
                            Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "批量导出Excel完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            }));
                        }
                    };

                // A background thread, so it does not keep the process alive if the application
                // closes during an export.
                Thread trd = new Thread(ts) { IsBackground = true };
                trd.Start();
            }
            catch (Exception ex)
            {
                IsLoadingZBVisible = false;
                log.Error("批量导出Excel失败", ex);
                MessageBox.Show("批量导出Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        public void ExportGuoLuBiaoExcel()
        {
            string dqdmTemp = string.Empty;
            if (!string.IsNullOrEmpty(SavedDQDMS))
            {
                dqdmTemp = SavedDQDMS;
            }
            else
            {
                dqdmTemp = DQDM;
            }
            if (string.IsNullOrEmpty(dqdmTemp))
            {
                MessageBox.Show("地区代码为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            List<string> savedDQDMSList = dqdmTemp.Trim().Split(new char[] { ',' }).ToList();
            if (savedDQDMSList == null || savedDQDMSList.Count == 0)
            {
                return;
            }

            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.Description = "请选择文件路径";
            // Cancelling the folder dialog ends the export before any folder is created.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // One subfolder per export, named from the year, region name and region codes; each
            // table becomes its own .xlsx file inside it.
            string folderPath = Path.Combine(dialog.SelectedPath, string.Format("{0}_{1}[{2}]_选择汇总过录表", UserContext.Instance.CurrentYear, DQMC, dqdmTemp));
            // A folder with the same name is reused if it already exists.
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            IsLoadingZBVisible = true;
            IsProgressBarVisible = false;
            try
            {
                ThreadStart ts = () =>
                {
                    try
                    {
                        // Any exception in the export is caught here; it hides the indicator and
                        // shows a message that has no owner.
                        ExportGuoLuBiaoExcel(folderPath, savedDQDMSList.ToArray());
                    }
                    catch (Exception ex)
                    {
                        IsLoadingZBVisible = false;
                        log.Error("批量导出过录表失败", ex);
                        MessageBox.Show("批量导出过录表失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                    IsLoadingZBVisible = false;

                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "批量导出过录表完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }));
                };

                Thread trd = new Thread(ts) { IsBackground = true };
                trd.Start();
            }
            catch (Exception ex)
            {
                IsLoadingZBVisible = false;
                log.Error("批量导出过录表失败", ex);
                MessageBox.Show("批量导出过录表失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        public void ExportFenXiBiaoExcel()
        {
            if (ZBSource == null)
            {
                return;
            }
            string dqdmTemp = string.Empty;
            if (!string.IsNullOrEmpty(SavedDQDMS))
            {
                dqdmTemp = SavedDQDMS;
            }
            else
            {
                dqdmTemp = DQDM;
            }
            if (string.IsNullOrEmpty(dqdmTemp))
            {
                MessageBox.Show("地区代码为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            List<string> savedDQDMSList = dqdmTemp.Trim().Split(new char[] { ',' }).ToList();
            if (savedDQDMSList == null || savedDQDMSList.Count == 0)
            {
                return;
            }
            // Analysis export rejects the nationwide code "00" and mixed-level region lists, the
            // same rules applied when the tables are generated.
            if (savedDQDMSList.Contains("00") || !SameLevel(savedDQDMSList))
            {
                MessageBox.Show("地区代码不是同一级别，无法导出分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel Files (*.xlsx)|*.xlsx";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.FileName = string.Format("{0}_{1}_{2}_分析表", UserContext.Instance.CurrentYear, DQMC, DQDM);
            bool? dialgResult = saveFileDialog.ShowDialog();
            if (dialgResult == false)
            {
                return;
            }

            IsLoadingZBVisible = true;
            IsProgressBarVisible = false;

            // ExportFXBExcel already turns its exceptions into false, so this thread reports both
            // outcomes through the dispatcher.
            new Thread(() =>
            {
                bool result = ExportFXBExcel(saveFileDialog.FileName, savedDQDMSList);

                IsLoadingZBVisible = false;

                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    if (!result)
                    {
                        MessageBox.Show(Application.Current.MainWindow, "批量导出分析表失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, "批量导出分析表完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }));
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// 批量导出Excel
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="dqdm"></param>
        /// <param name="zbUnit"></param>
        /// <returns></returns>
        private bool ExportZongBiaoExcel(string filePath, string dqdm, double zbUnit)
        {
            // Returns false when nothing could be exported. True means at least one sheet was
            // merged and the file was saved.
            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(dqdm))
            {
                return false;
            }
            SpreadsheetInfo.SetLicense(GemSpreadSheetHelper.License);
            // Each table is written to its own XLS file in the system temp folder, and these files
            // are merged after the loop.
            string tempPath = System.IO.Path.GetTempPath();
            List<string> tempPaths = new List<string>();
            ModelZBInfo zb = null;

            // ZBSource is read on the export thread, and every entry in it is tried in order.
            for (int i = 0; i < ZBSource.Count; i++)
            {
                zb = ZBSource[i];
                // The replacements run in this order so that "ZB" is rewritten before the single
                // "Z" rule can match its first letter. For example, "ZB1" becomes "教财综补1表".
                string sheetName = zb.TableName.Replace("ZB", "教财综补");
                sheetName = sheetName.Replace("Z", "教财综");
                sheetName = sheetName.Replace("J", "简");
                sheetName = sheetName.Replace("F", "附");
                sheetName = sheetName + "表";
                if (!string.IsNullOrEmpty(zb.LSJBMC))
                {
                    // Example: table "Z1" with LSJBMC "X" becomes "教财综1表(X)".
                    sheetName += string.Format("({0})", zb.LSJBMC);
                }


                ZbForExcel zbExcel = new ZbForExcel();
                // Load failures are skipped rather than reported; the export fails as a whole only
                // when no sheet at all was produced.
                bool yepan = zbExcel.LoadPrint(dqdm, zb.TableName, zb.LSJBDM.ToString(), zbUnit, true, true);
                if (yepan)
                {
                    GrapeCity.Windows.SpreadSheet.Data.Workbook book = zbExcel.GetExcelWorkBook();
                    if (book != null)
                    {
                        var worksheet = book.ActiveSheet;
                        worksheet.Name = sheetName;

                        // The busy text names the sheet, so the user sees which table is being
                        // processed.
                        LoadingWaitZBContent = string.Format("正在处理{0}", sheetName);

                        using (var ms = new MemoryStream())
                        {
                            // The GrapeCity workbook is saved to memory and reloaded with GemBox,
                            // because GemBox is used to merge the sheets into one file.
                            book.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLS, (GrapeCity.Windows.SpreadSheet.Data.ExcelSaveFlags)136, null);
                            // An empty stream skips the table; the using block still disposes the
                            // stream on continue.
                            if (ms.Length <= 0)
                            {
                                continue;
                            }

                            string fileName = string.Format("{0}.xls", sheetName);
                            // Each sheet goes to a temp file named after the sheet; tables that
                            // map to the same sheet name overwrite each other's file and are then
                            // added twice.
                            string savePath = Path.Combine(tempPath, fileName);
                            ms.Position = 0;

                            ExcelFile ef = ExcelFile.Load(ms, LoadOptions.XlsDefault);
                            ef.Save(savePath, SaveOptions.XlsDefault);
                            tempPaths.Add(savePath);

                        }
                    }
                }
            }

            if (tempPaths.Count > 0)
            {
                LoadingWaitZBContent = "正在保存...";

                // main starts with no sheets and receives one copy per temp file, in the order the
                // tables were processed.
                ExcelFile main = new ExcelFile();
                for (int i = 0; i < tempPaths.Count; i++)
                {
                    var x = ExcelFile.Load(tempPaths[i], LoadOptions.XlsDefault);
                    // Only the first worksheet of each temp file is copied into the combined
                    // workbook, which is saved once, after the loop.
                    main.Worksheets.AddCopy(x.Worksheets[0].Name, x.Worksheets[0]);
                }

                main.Save(filePath, SaveOptions.XlsDefault);
                LoadingWaitZBContent = "正在处理...";
                return true;
            }

            // The default busy text is restored on both outcomes.
            LoadingWaitZBContent = "正在处理...";
            return false;
        }

        /// <summary>
        /// 批量导出过录表
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="dqdmList"></param>
        private void ExportGuoLuBiaoExcel(string folderPath, string[] dqdmList)
        {
            // Returns quietly on missing input, which includes a null GLBSource after the caller
            // has already created the folder.
            if (string.IsNullOrEmpty(folderPath) || dqdmList == null || dqdmList.Length == 0 || GLBSource == null)
            {
                return;
            }

            SpreadsheetInfo.SetLicense(GemSpreadSheetHelper.License);

            // The data layer is resolved once for the whole export.
            var dalGlbInfo = DALResolver.Instance.Resolve<DataAccess.GlbInfo.IDALGlbInfo>();

            for (int i = 0; i < GLBSource.Count; i++)
            {
                var glbInfo = GLBSource[i];
                if (glbInfo == null)
                {
                    continue;
                }
                // Set when any indicator has xuhao 0, and reset for each transcript entry.
                bool tempchildrow = false;
                DataTableEx dTableEx = null;
                // Data is read from the selective-aggregation copy of each table, named as the
                // lower-cased table name followed by "_xzhz".
                string glbTableName = glbInfo.TableName.ToLower() + "_xzhz";
                List<DataTableEx> dTables = new List<DataTableEx>();

                // Indicators are looked up by the table's own name, while the data comes from its
                // _xzhz copy.
                var indicatorList = dalGlbInfo.SelectIndicators(glbInfo.TableName);
                for (int j = 0; j < indicatorList.Count; j++)
                {
                    var indicator = indicatorList[j];
                    if (indicator == null)
                    {
                        continue;
                    }
                    // An indicator whose xuhao is 0 is not a data table of its own; it only marks
                    // that the supplementary-data table must be loaded and attached below.
                    if (indicator.xuhao == 0)
                    {
                        tempchildrow = true;
                        continue;
                    }
                    // The query receives the raw filter fields, an empty or "全部" value included,
                    // together with the level from GuoLuJiCi.
                    var table = dalGlbInfo.SelectDataTableForXZHZ(glbTableName, dqdmList, (int)indicator.xuhao, (int)glbInfo.LSJBDM, XXDMS, XXLBDMS, GuoLuJiCi, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK);
                    if (table != null)
                    {
                        // The total row is inserted before the table is wrapped, so every
                        // indicator sheet starts with it.
                        AddXzhzHeJiRow(table);
                        dTableEx = new DataTableEx();
                        dTableEx.Indicator = indicator.zhibiao;
                        dTableEx.DataTable = table;
                        // The table number and titles come from the transcript entry, so all
                        // indicator tables of one entry share them.
                        dTableEx.TableIndex = glbInfo.ZBBH;
                        dTableEx.Theme1 = glbInfo.biaoti1;
                        if (!string.IsNullOrEmpty(glbInfo.biaoti2))
                        {
                            // For LSJBDM 0, "地方" in the second title becomes "合计"; for 1 it
                            // becomes "中央"; any other value keeps the title as it is.
                            switch (glbInfo.LSJBDM)
                            {
                                case 0:
                                    dTableEx.Theme2 = glbInfo.biaoti2.Replace("地方", "合计");
                                    break;
                                case 1:
                                    dTableEx.Theme2 = glbInfo.biaoti2.Replace("地方", "中央");
                                    break;
                                default:
                                    dTableEx.Theme2 = glbInfo.biaoti2;
                                    break;
                            }
                        }
                        dTables.Add(dTableEx);
                    }
                }
                // dTableEx holds the last indicator table that was added, or null if no table was
                // returned for this entry.
                LoadingWaitZBContent = string.Format("正在处理{0}_{1}", glbInfo.ZBBH, dTableEx != null ? dTableEx.Theme2 : string.Empty);

                DataTable tempChildTable = null;
                if (tempchildrow)
                {
                    tempChildTable = dalGlbInfo.GetXZHZBuChongZiLiao(glbTableName, dqdmList, (int)glbInfo.LSJBDM, XXDMS, XXLBDMS, GuoLuJiCi, XZQH, SXMZ, GMLQ,
                                     BJSX, JJSX, LPTK);
                    // The supplementary table gets its own total row in the same way.
                    AddXzhzHeJiRow(tempChildTable);
                }

                // One workbook is made per transcript entry from all its indicator tables plus the
                // optional supplementary table.
                var ef = GuoLuTableGenerateHelper.GenerateGuoLuTables(dTables, tempChildTable);
                if (ef != null)
                {
                    ExcelWorksheet sheet = ef.Worksheets[0];
                    // Example: ZBBH "G1" with second title "T" gives the sheet name "G1_T" and the
                    // file "G1_T.xlsx"; without a second title the name is just the number.
                    String sheetName = string.IsNullOrEmpty(glbInfo.biaoti2) ? glbInfo.ZBBH : glbInfo.ZBBH + "_" + glbInfo.biaoti2;
                    String fileName = string.Format("{0}.xlsx", sheetName);
                    String savePath = System.IO.Path.Combine(folderPath, fileName);
                    sheet.Name = sheetName;
                    ef.Save(savePath, SaveOptions.XlsxDefault);
                    if (dTableEx != null)
                    {
                        // Only the last indicator table is cleared explicitly, and the list itself
                        // is emptied right after.
                        dTableEx.DataTable.Clear();
                    }
                    dTables.Clear();
                    ef = null;
                }
            }

            // Restored once after all entries, not after each one.
            LoadingWaitZBContent = "正在处理...";
        }

        /// <summary>
        /// Inserts a "合计" row at the top that sums every column whose name starts with "z". Which
        /// rows are summed depends on the school filters, not on the lowest level.
        /// </summary>
        private void AddXZHZHeJiRow(DataTable dataTable)
        {
            if (dataTable.Rows.Count == 0)
            {
                return;
            }
            DataRow row = dataTable.NewRow();
            row["dqmc"] = "合计";
            foreach (object o in dataTable.Columns)
            {
                var zhibiao = o.ToString();
                if (zhibiao.StartsWith("z", StringComparison.CurrentCultureIgnoreCase))
                {
                    // When a school-category or school-code filter is set, only school-level rows
                    // (levelnum 4) are summed; otherwise every row is added in.
                    bool unusAllRow = !(string.IsNullOrEmpty(XXLBDMS) && string.IsNullOrEmpty(XXDMS));
                    long zHeji = 0;
                    if (unusAllRow)
                    {
                        DataRow[] rows = dataTable.Select("levelnum=4");
                        if (rows != null)
                        {
                            foreach (var temp in rows)
                            {
                                zHeji += Convert.ToInt64(temp[zhibiao]);
                            }
                        }
                    }
                    else
                    {
                        foreach (var temp in dataTable.Rows)
                        {
                            zHeji += Convert.ToInt64((temp as DataRow)[zhibiao]);
                        }
                    }
                    row[zhibiao] = zHeji;
                }
            }
            dataTable.Rows.InsertAt(row, 0);
        }

        private void AddXzhzHeJiRow(DataTable dataTable)
        {
            if (dataTable.Rows.Count == 0)
            {
                return;
            }
            // The total covers only the rows at the smallest levelnum present, so subtotals at
            // deeper levels are not counted twice. For example, with rows at levels 1, 2, 2 only
            // the level-1 row is summed.
            int levelnum = Convert.ToInt16(dataTable.Compute("Min(levelnum)", null));
            DataRow[] rows = dataTable.Select(string.Format("levelnum={0}", levelnum));
            DataRow row = dataTable.NewRow();
            // dqmc must exist as a column; the label is the only non-numeric value set in the new
            // row.
            row["dqmc"] = "合计";
            foreach (object o in dataTable.Columns)
            {
                var zhibiao = o.ToString();
                // Only columns whose names start with "z" (either case) are summed; every value is
                // converted with Convert.ToInt64, so a DBNull cell throws.
                if (zhibiao.StartsWith("z", StringComparison.CurrentCultureIgnoreCase))
                {
                    long zHeji = 0;
                    if (rows != null && rows.Length > 0)
                    {
                        foreach (var temp in rows)
                        {
                            zHeji += Convert.ToInt64(temp[zhibiao]);
                        }
                    }
                    row[zhibiao] = zHeji;
                }
            }
            // The total row is inserted at index 0 so that it appears above the region rows in the
            // generated sheet.
            dataTable.Rows.InsertAt(row, 0);
        }

        private bool ExportFXBExcel(string filePath, List<string> dqdms)
        {
            string dqdmString = null;
            try
            {
                if (dqdms == null || dqdms.Count == 0)
                {
                    return false;
                }
                // A 9-character code that ends in neither "0000000" nor "00000" is below county
                // level; no workbook is written in that case, yet the method still reports
                // success.
                if (dqdms[0].Length == 9 && !dqdms[0].EndsWith("0000000") && !dqdms[0].EndsWith("00000"))
                {
                    return true;
                }

                ExcelFile ef = null;
                SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");

                // One output workbook collects a sheet for each analysis table.
                ExcelFile main = new ExcelFile();

                GrapeCity.Windows.SpreadSheet.Data.Workbook excelWorkBook = null;
                // The GrapeCity workbook is created through the dispatcher so that it belongs to
                // the UI thread, like the sheets generated below.
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    excelWorkBook = new GrapeCity.Windows.SpreadSheet.Data.Workbook();
                }));

                ModelFXBInfo fxbInfo = null;
                for (int i = 0; i < FXBSource.Count; i++)
                {
                    fxbInfo = FXBSource[i];
                    dqdmString = fxbInfo.FXBBH;
                    // The level is recomputed from the first code on every pass. It depends only
                    // on the code's length, so a 9-character code maps to county.
                    GuoLu guolu = GetGuoLuJiCi(dqdms[0]);
                    bool shengji, shiji, xianji;
                    // Exactly one of the three flags is set, matching the level of the first code.
                    switch (guolu)
                    {
                        case GuoLu.Sheng:
                            shengji = true;
                            shiji = false;
                            xianji = false;
                            break;
                        case GuoLu.Shi:
                            shengji = false;
                            shiji = true;
                            xianji = false;
                            break;
                        case GuoLu.Xian:
                            shengji = false;
                            shiji = false;
                            xianji = true;
                            break;
                        default:
                            shengji = true;
                            shiji = false;
                            xianji = false;
                            break;
                    }
                    // The affiliation code, when present, is appended to the table number only for
                    // the busy text.
                    if (!string.IsNullOrEmpty(fxbInfo.lsjbdm))
                    {
                        dqdmString += fxbInfo.lsjbdm;
                    }
                    LoadingWaitZBContent = string.Format("正在处理{0}", dqdmString);
                    // The short pause gives the UI thread a chance to repaint the progress text
                    // before the next blocking dispatcher call.
                    Thread.Sleep(50);

                    Action action = null;

                    using (MemoryStream ms = new MemoryStream())
                    {
                        Dispatcher dispatcher = Application.Current.Dispatcher;
                        if (action == null)
                        {
                            // Generation, saving and the copy into the main workbook all run on
                            // the UI thread inside one Invoke, so the stream is still open when it
                            // is read; the using block disposes it only after Invoke returns.
                            action = () =>
                            {
                                var gspread = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheetXZHZ(dqdms, fxbInfo, shengji, shiji, xianji);
                                if (gspread != null)
                                {
                                    gspread.SaveExcel(ms, ExcelFileFormat.XLSX, (ExcelSaveFlags)136);
                                    if (ms.Length > 0)
                                    {
                                        ms.Position = 0;
                                        ef = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
                                        // Only the active sheet of each generated workbook is
                                        // copied, so each analysis table contributes exactly one
                                        // sheet to the output file.
                                        main.Worksheets.AddCopy(ef.Worksheets.ActiveWorksheet.Name, ef.Worksheets.ActiveWorksheet);
                                    }
                                }
                            };
                        }
                        // Invoke blocks this worker thread until the UI thread has finished the
                        // action, so the stream and the shared workbook are never used from two
                        // threads at once.
                        dispatcher.Invoke(action);
                    }
                }

                // The file is saved even when no sheet was copied, so an empty analysis list still
                // produces a file and the method returns true.
                main.Save(filePath, SaveOptions.XlsxDefault);

                return true;
            }
            catch (Exception ex)
            {
                log.Error("导出分析表Excel出错", ex);
                return false;
            }
            finally
            {
                // The busy text is reset on success, on failure and on the early returns alike.
                LoadingWaitZBContent = "正在处理...";
            }
        }
        #endregion

        /// <summary>
        /// Values follow the level numbers used elsewhere in the class: 0 province, 1 city, 2
        /// county.
        /// </summary>
        public enum GuoLu
        {
            Sheng = 0,
            Shi = 1,
            Xian = 2
        }

        /// <summary>
        /// 获取过录级次
        /// </summary>
        /// <returns></returns>
        private GuoLu GetGuoLuJiCi(string dqdm)
        {
            // Lengths other than 2, 4 and 6 fall back to county level.
            GuoLu guolu = GuoLu.Xian;
            // Example: "1101" gives Shi, while a 9-character code falls through to Xian.
            switch (dqdm.Length)
            {
                case 2:
                    guolu = GuoLu.Sheng;
                    break;
                case 4:
                    guolu = GuoLu.Shi;
                    break;
                case 6:
                    guolu = GuoLu.Xian;
                    break;
            }
            return guolu;
        }

        /// <summary>
        /// Returns the aggregation level for one code: "00" gives -1 (nationwide), lengths 2/4/6
        /// give 0/1/2, and 9-character codes give 2 when they end in "00000", otherwise 3. Lengths
        /// 3, 5 and all others keep the default 2.
        /// </summary>
        private int GetGuoLuJiCiByDqdm(string dqdm)
        {
            int result = 2;
            if (!string.IsNullOrEmpty(dqdm))
            {
                if (dqdm == "00")
                {
                    return -1;
                }
                switch (dqdm.Length)
                {
                    case 2:
                        result = 0;
                        break;
                    case 4:
                        result = 1;
                        break;
                    case 6:
                        result = 2;
                        break;
                    case 3:
                    case 5:
                        break;
                    case 9:
                        // Example: "110105000" gives 3 and "110100000" gives 2. Trimming applies
                        // only to this 9-character test.
                        if (dqdm.Trim().EndsWith("00000"))
                        {
                            result = 2;
                        }
                        else
                        {
                            result = 3;
                        }
                        break;
                }
            }
            return result;
        }


        private void SetFenXiBiaoHuiZongButtonVisible()
        {
            List<string> dqdms = GetFilterDQDMS();
            if (dqdms == null || dqdms.Count == 0)
            {
                return;
            }
            bool isvisible = true;
            // Example: "110105001" alone hides the button. "12,110105001" keeps it visible,
            // because "12" stops the loop first.
            foreach (var dqdm in dqdms)
            {
                // The loop stops at the first code that is not a sub-county 9-character code, so
                // the button is hidden only when the first code is sub-county and no earlier code
                // stopped the loop.
                if (dqdm.Length != 9 || dqdm.EndsWith("0000000") || dqdm.EndsWith("00000"))
                {
                    break;
                }
                isvisible = false;
            }
            IsFenXiBiaoHuiZongVisible = isvisible;
        }

        private void SetZongBiaoGenerateJiCiRadioButton()
        {

            if (string.IsNullOrEmpty(DQDM))
            {
                return;
            }
            // Splits on half- and full-width commas, unlike GetFilterDQDMS, which uses only the
            // half-width comma.
            List<string> dqdms = DQDM.Trim().Split(new char[] { ',', '，' }).ToList();
            if (dqdms == null || dqdms.Count == 0)
            {
                return;
            }

            // The deepest level among the selected codes decides which radio buttons stay enabled;
            // coarser levels are disabled so that a region is never summed above its own level.
            int guoluJiji = -1;
            int val;
            foreach (var item in dqdms)
            {
                // Example: "11,110105" gives levels 0 and 2. The deepest is 2, so only county and
                // township stay enabled, with county checked.
                val = GetGuoLuJiCiByDqdm(item);
                if (val > guoluJiji)
                {
                    guoluJiji = val;
                }
            }

            // Everything is cleared first so that each selection of regions starts from the same
            // state before the level is applied.
            XianJiChecked = false;
            ShiJiChecked = false;
            ShengJiChecked = false;
            XiangJiChecked = false;
            XiaoJiChecked = false;
            ShengJiRadioButtonEnabled = false;
            ShiJiRadioButtonEnabled = false;
            XianJiRadioButtonEnabled = false;
            XiangJiRadioButtonEnabled = false;

            // GetGuoLuJiCiByDqdm returns values from -1 to 3, so the switch covers every result; a
            // lone "00" gives -1 and enables every level.
            switch (guoluJiji)
            {
                //-1和0，可选择错误地区代码的勾稽
                case -1:
                case 0:
                    ShengJiRadioButtonEnabled = true;
                    ShiJiRadioButtonEnabled = true;
                    XianJiRadioButtonEnabled = true;
                    XiangJiRadioButtonEnabled = true;
                    break;
                case 1:
                    ShiJiRadioButtonEnabled = true;
                    XianJiRadioButtonEnabled = true;
                    XiangJiRadioButtonEnabled = true;
                    break;
                case 2:
                    XianJiRadioButtonEnabled = true;
                    XiangJiRadioButtonEnabled = true;
                    break;
                case 3:
                    XiangJiRadioButtonEnabled = true;
                    break;
                default:
                    break;
            }
            
            // County level is the default; township is chosen only when the deepest code is at
            // level 3. Afterwards the DQDM setter re-applies school level if school codes are set.
            XianJiChecked = guoluJiji < 3;

            XiangJiChecked = guoluJiji == 3;
        }

        private string GetGXSXValue()
        {
            // Returns null when nothing is chosen, so the summary builder receives no 211/985
            // value.
            if (string.IsNullOrEmpty(GXSX))
            {
                return null;
            }
            string jici = string.Empty;
            switch (GXSX)
            {
                case "非“211”学校或“985”学校":
                    jici = "0";
                    break;
                case "“211”学校":
                    // Schools that are both "211" and "985" carry flag 3, so they are included
                    // when either single type is chosen.
                    jici = "1;3";
                    break;
                case "“985”学校":
                    jici = "2;3";
                    break;
                case "既是“211”学校又同时是“985”学校":
                    jici = "3";
                    break;
                // Choosing every university returns the full list of flag values rather than null.
                case "全部高校":
                    jici = "0;1;2;3";
                    break;
            }
            return jici;
        }
    }
}
