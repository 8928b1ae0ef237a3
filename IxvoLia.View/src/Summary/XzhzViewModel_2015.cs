/*
 * Sums school data over a chosen set of regions, with optional filters, and exports the results to
 * Excel. Comma-separated region codes are validated, reduced by GetFilterDQDMS and kept in dqdms
 * before one BackgroundWorker runs either GenerateZongBiao, which builds one ZBDataBuild_xzhz per
 * region, or RunningWorker_GenerateFXB, which runs that summary and then one FXBDataBuild_xzhz.
 * Cancelsign and DataBuild.CanGenerateData stop the loops between regions. Exports run on plain
 * background threads over ZBSource, GLBSource or FXBSource for SavedDQDMS, touch Spread workbooks
 * through the UI dispatcher and merge sheets with GemBox.
 */
using IxvoLia.Common.Validation;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.GlbInfo;
using IxvoLia.DataAccess.Region;

using IxvoLia.DataAccess.School;
using IxvoLia.FormulaService;
using IxvoLia.Model;
using IxvoLia.View.buildforms;
using IxvoLia.View.dbsc;
using IxvoLia.View.GuoLuTables;
using IxvoLia.View.jbjyzt;
using GalaSoft.MvvmLight.Command;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WPF.MDI;
using Beldevo.Model._2015;
using Beldevo.Year_2017_Rep.Common.Validation;

namespace IxvoLia.View.Summary
{
    /// <summary>
    /// View model for the selective-summary screen. It keeps the region, affiliation, school type
    /// and flag filters, runs summary or analysis generation on one background worker, and exports
    /// the results to Excel.
    /// </summary>
    public class XzhzViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// Builder for the region being summarised now. GenerateZongBiao makes a fresh one for each
        /// region and, once BuildData returns, detaches its progress handler and sets this back to
        /// null.
        /// </summary>
        private ZBDataBuild_xzhz signzb;

        /// <summary>
        /// Cancel request. CancelXZHZ sets it on the UI thread, GenerateZongBiao clears it on entry
        /// on the worker thread, and RunningWorker_GenerateFXB checks it after the summary pass to
        /// skip the analysis build.
        /// </summary>
        private bool Cancelsign;

        /// <summary>
        /// MDI host. Table windows opened by double-click are added to it, and both Generate
        /// methods pass it to jbjyztHelper.HasTempData.
        /// </summary>
        private MdiContainer _MdiContainer;

        /// <summary>
        /// Summary tables shown in the list. The summary exports walk it in order, and the export
        /// entry points return at once while it is null.
        /// </summary>
        private ObservableCollection<ModelZBInfo> _ZBSource;

        private ModelZBInfo _SelectedZbInfo;

        /// <summary>
        /// Tables read by the 过录表 exports; each entry's TableName, LSJBDM, ZBBH and title fields
        /// shape the queries and the sheet or file names.
        /// </summary>
        private ObservableCollection<ModelGLBInfo> _GLBSource;

        private ModelGLBInfo _SelectedGlbInfo;

        /// <summary>
        /// Analysis tables; ExportFXBExcel turns each entry into one sheet, in this order.
        /// </summary>
        private ObservableCollection<ModelFXBInfo> _FXBSource;

        private ModelFXBInfo _SelectedFxbInfo;

        /// <summary>
        /// This class only passes it on, as FaxxInfo, to the table windows it opens.
        /// </summary>
        private ModelFaxxInfo _SelectedFangAn;

        private ObservableCollection<object> _gxsxItems;

        /// <summary>
        /// Option lists keyed by display text with a short code as value. Each is filled once by
        /// its Init method, called from the constructor.
        /// </summary>
        private Dictionary<string, object> _xzqhItems;

        private Dictionary<string, object> _sxmzItems;

        private Dictionary<string, object> _gmlqItems;

        private Dictionary<string, object> _bjsxItems;

        private Dictionary<string, object> _jjsxItems;

        private Dictionary<string, object> _lptkItems;

        /// <summary>
        /// Tree of school flags: four group nodes hold categories, and the categories hold the
        /// selectable leaves.
        /// </summary>
        private ObservableCollection<ModelTreeNode> _xxbsItems;

        /// <summary>
        /// Tree of region flags with the same three-level shape as the school flag tree.
        /// </summary>
        private ObservableCollection<ModelTreeNode> _dqbsItems;

        private Dictionary<string, object> _jszItems;

        private Dictionary<string, object> _phxItems;

        private Dictionary<string, object> _mzxxItems;

        private string _DefaulfDQDM;

        /// <summary>
        /// Validator kept across edits; it is created on the first non-empty DQDM.
        /// </summary>
        private RegionCodeValidation dqdmValidation;

        /// <summary>
        /// Region codes exactly as entered, comma-separated. Generation, validation and table
        /// opening each re-split this text rather than sharing one parsed list.
        /// </summary>
        private string _DQDM;

        private string _DQMC;

        /// <summary>
        /// Region codes of the last generation, or of the first table opened before any generation.
        /// The three exports read it ahead of DQDM.
        /// </summary>
        private string _SavedDQDMS;

        /// <summary>
        /// Affiliation codes as comma-separated text; GetLSGXList splits it at the start of each
        /// generation.
        /// </summary>
        private string _LSGXDMS;

        private string _LSGXMCS;

        /// <summary>
        /// School category codes as comma-separated text; a non-empty value changes which rows
        /// AddXZHZHeJiRow adds into the total row.
        /// </summary>
        private string _XXLBDMS;

        private string _XXLBMCS;

        /// <summary>
        /// School codes as comma-separated text; like XXLBDMS, it reaches the 过录表 queries as raw
        /// text.
        /// </summary>
        private string _XXDMS;

        private string _XXMCS;

        /// <summary>
        /// Shown by generation; the exports set it false so only the loading text appears.
        /// </summary>
        private bool _IsProgressBarVisible;

        /// <summary>
        /// Busy indicator for generation and exports; the worker or export thread hides it when it
        /// ends.
        /// </summary>
        private bool _IsLoadingZBVisible;

        /// <summary>
        /// Bar position in percent, 0 to 100, set by UpdatePro.
        /// </summary>
        private double _Propressbarvalue;

        /// <summary>
        /// Commands are created once in the constructor; their property setters raise no change
        /// notification.
        /// </summary>
        private RelayCommand<string> _StringArgCommand;

        private RelayCommand<MouseButtonEventArgs> _OnMouseDoubleClickZBTableListCommand;

        private RelayCommand<MouseButtonEventArgs> _OnMouseDoubleClickGLBTableListCommand;

        private RelayCommand<MouseButtonEventArgs> _OnMouseDoubleClickFXBTableListCommand;

        /// <summary>
        /// Runs CancelXZHZ; the command argument is ignored.
        /// </summary>
        private RelayCommand<object> _CancelXZHZCmd;

        public MdiContainer Container
        {
            get
            {
                return this._MdiContainer;
            }
            set
            {
                this._MdiContainer = value;
            }
        }

        public ObservableCollection<ModelZBInfo> ZBSource
        {
            get
            {
                return this._ZBSource;
            }
            set
            {
                this._ZBSource = value;
                base.RaisePropertyChanged("ZBSource");
            }
        }

        /// <summary>
        /// The double-click handler opens whatever this holds, not the row under the mouse, since
        /// the event argument is not read.
        /// </summary>
        public ModelZBInfo SelectedZbInfo
        {
            get
            {
                return this._SelectedZbInfo;
            }
            set
            {
                this._SelectedZbInfo = value;
                base.RaisePropertyChanged("SelectedZbInfo");
            }
        }

        public ObservableCollection<ModelGLBInfo> GLBSource
        {
            get
            {
                return this._GLBSource;
            }
            set
            {
                this._GLBSource = value;
                base.RaisePropertyChanged("GLBSource");
            }
        }

        public ModelGLBInfo SelectedGlbInfo
        {
            get
            {
                return this._SelectedGlbInfo;
            }
            set
            {
                this._SelectedGlbInfo = value;
                base.RaisePropertyChanged("SelectedGlbInfo");
            }
        }

        public ObservableCollection<ModelFXBInfo> FXBSource
        {
            get
            {
                return _FXBSource;
            }
            set
            {
                _FXBSource = value;
                RaisePropertyChanged("FXBSource");
            }
        }

        public ModelFXBInfo SelectedFxbInfo
        {
            get
            {
                return _SelectedFxbInfo;
            }
            set
            {
                _SelectedFxbInfo = value;
                RaisePropertyChanged("SelectedFxbInfo");
            }
        }

        public ModelFaxxInfo SelectedFangAn
        {
            get
            {
                return _SelectedFangAn;
            }
            set
            {
                _SelectedFangAn = value;
                RaisePropertyChanged("SelectedFangAn");
            }
        }

        public ObservableCollection<object> GXSXItems
        {
            get
            {
                return this._gxsxItems;
            }
            set
            {
                this._gxsxItems = value;
                base.RaisePropertyChanged("GXSXItems");
            }
        }

        public Dictionary<string, object> XZQHItems
        {
            get
            {
                return this._xzqhItems;
            }
            set
            {
                this._xzqhItems = value;
                base.RaisePropertyChanged("XZQHItems");
            }
        }

        public Dictionary<string, object> SXMZItems
        {
            get
            {
                return this._sxmzItems;
            }
            set
            {
                // Unlike XZQHItems, no change notification is raised, so replacing the dictionary
                // after binding will not reach the view.
                this._sxmzItems = value;
            }
        }

        public Dictionary<string, object> GMLQItems
        {
            get
            {
                return this._gmlqItems;
            }
            set
            {
                this._gmlqItems = value;
            }
        }

        public Dictionary<string, object> BJSXItems
        {
            get
            {
                return this._bjsxItems;
            }
            set
            {
                this._bjsxItems = value;
            }
        }

        public Dictionary<string, object> JJSXItems
        {
            get
            {
                return this._jjsxItems;
            }
            set
            {
                this._jjsxItems = value;
            }
        }

        public Dictionary<string, object> LPTKItems
        {
            get
            {
                return this._lptkItems;
            }
            set
            {
                this._lptkItems = value;
            }
        }

        public ObservableCollection<ModelTreeNode> XXBSItems
        {
            get
            {
                return this._xxbsItems;
            }
            set
            {
                this._xxbsItems = value;
                base.RaisePropertyChanged("XXBSItems");
            }
        }
        /// <summary>
        /// This class only reads this list: GetProcessedXXBS writes one entry per node using the
        /// node's ParentTreeNode name, so each node needs a parent, as every leaf built by
        /// AddTreeNode has.
        /// </summary>
        public ObservableCollection<ModelTreeNode> SelectedXxbsItems { get; set; }

        public ObservableCollection<ModelTreeNode> DQBSItems
        {
            get
            {
                return this._dqbsItems;
            }
            set
            {
                this._dqbsItems = value;
                base.RaisePropertyChanged("DQBSItems");
            }
        }        
        /// <summary>
        /// Read by GetProcessedDQBS in the same way; while it is null no region flag string is
        /// built at all.
        /// </summary>
        public ObservableCollection<ModelTreeNode> SelectedDqbsItems { get; set; }

        public Dictionary<string, object> JSZItems
        {
            get
            {
                return this._jszItems;
            }
            set
            {
                this._jszItems = value;
                base.RaisePropertyChanged("JSZItems");
            }
        }

        public Dictionary<string, object> PHXItems
        {
            get
            {
                return this._phxItems;
            }
            set
            {
                this._phxItems = value;
                base.RaisePropertyChanged("PHXItems");
            }
        }

        public Dictionary<string, object> MZXXItems
        {
            get
            {
                return this._mzxxItems;
            }
            set
            {
                this._mzxxItems = value;
                base.RaisePropertyChanged("MZXXItems");
            }
        }

        public string DefaulfDQDM
        {
            get
            {
                return _DefaulfDQDM;
            }
            set
            {
                _DefaulfDQDM = value;
                RaisePropertyChanged("DefaulfDQDM");
            }
        }

        /// <summary>
        /// Setting it rebuilds the tooltip, validates non-empty text and, for a valid code, re-runs
        /// the analysis-button check.
        /// </summary>
        public string DQDM
        {
            get
            {
                return this._DQDM;
            }
            set
            {
                this._DQDM = value;
                // The tooltip is rebuilt on every set, even for empty or invalid text, so it
                // always shows what was typed.
                this.DQDMToolTip = "多个地区代码以英文字符逗号分开;" + "当前选择的地区代码：" + this._DQDM;
                // An empty code skips validation completely, so an earlier error and the button
                // visibility are left as they were.
                if(!string.IsNullOrEmpty(_DQDM))
                {
                    if(dqdmValidation==null)
                    {
                        dqdmValidation = new RegionCodeValidation();
                    }
                   
                    // Codes are checked against the logged-in account's own region code.
                    dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    if(!dqdmValidation.Validate(_DQDM))
                    {
                        // An invalid code is still stored and notified; the error only marks the
                        // DQDM property through SetDataError.
                        SetDataError("DQDM", dqdmValidation.Message);
                    }
                    else
                    {
                        ClearDataError("DQDM");
                        // Visibility is recomputed only for a code that passes validation.
                        SetFenXiBiaoHuiZongButtonVisible();
                    }
                }
                base.RaisePropertyChanged("DQDM");
            }
        }

        public string DQDMToolTip
        {
            get
            {
                return this._DQDMToolTip;
            }
            set
            {
                this._DQDMToolTip = value;
                base.RaisePropertyChanged("DQDMToolTip");
            }
        }

        /// <summary>
        /// Display name of the chosen region; it appears in the 过录表 folder name and the suggested
        /// analysis file name.
        /// </summary>
        public string DQMC
        {
            get
            {
                return this._DQMC;
            }
            set
            {
                this._DQMC = value;
                base.RaisePropertyChanged("DQMC");
                this.DQMCToolTip = "当前选择的地区名称：" + this._DQMC;
            }
        }

        public string DQMCToolTip
        {
            get
            {
                return this._DQMCToolTip;
            }
            set
            {
                this._DQMCToolTip = value;
                base.RaisePropertyChanged("DQMCToolTip");
            }
        }

        public string SavedDQDMS
        {
            get
            {
                return this._SavedDQDMS;
            }
            set
            {
                this._SavedDQDMS = value;
            }
        }

        /// <summary>
        /// Every set rebuilds the tooltip, so the tooltip follows the code text even when it is
        /// cleared.
        /// </summary>
        public string LSGXDMS
        {
            get
            {
                return this._LSGXDMS;
            }
            set
            {
                this._LSGXDMS = value;
                base.RaisePropertyChanged("LSGXDMS");
                this.LSGXDMToolTip = "多个隶属关系代码以英文字符逗号分开;" + "当前选择的隶属关系代码：" + this._LSGXDMS;
            }
        }

        public string LSGXDMToolTip
        {
            get
            {
                return this._LSGXDMToolTip;
            }
            set
            {
                this._LSGXDMToolTip = value;
                base.RaisePropertyChanged("LSGXDMToolTip");
            }
        }

        public string LSGXMCS
        {
            get
            {
                return this._LSGXMCS;
            }
            set
            {
                this._LSGXMCS = value;
                base.RaisePropertyChanged("LSGXMCS");
                this.LSGXMCToolTip = "当前选择的隶属关系名称：" + this._LSGXMCS;
            }
        }

        public string LSGXMCToolTip
        {
            get
            {
                return this._LSGXMCToolTip;
            }
            set
            {
                this._LSGXMCToolTip = value;
                base.RaisePropertyChanged("LSGXMCToolTip");
            }
        }

        public string ExistingLSGXDMS
        {
            get;
            set;
        }

        public string ExistingLSGXMCS
        {
            get;
            set;
        }

        public string XXLBDMS
        {
            get
            {
                return this._XXLBDMS;
            }
            set
            {
                this._XXLBDMS = value;
                base.RaisePropertyChanged("XXLBDMS");
                this.XXLBDMToolTip = "多个学校类别代码以英文字符逗号分开;" + "当前选择的学校类别代码：" + this._XXLBDMS;
            }
        }

        public string XXLBDMToolTip
        {
            get
            {
                return this._XXLBDMToolTip;
            }
            set
            {
                this._XXLBDMToolTip = value;
                base.RaisePropertyChanged("XXLBDMToolTip");
            }
        }

        public string XXLBMCS
        {
            get
            {
                return this._XXLBMCS;
            }
            set
            {
                this._XXLBMCS = value;
                base.RaisePropertyChanged("XXLBMCS");
                this.XXLBMCToolTip = "当前选择的学校类别名称：" + this._XXLBMCS;
            }
        }

        public string XXLBMCToolTip
        {
            get
            {
                return this._XXLBMCToolTip;
            }
            set
            {
                this._XXLBMCToolTip = value;
                base.RaisePropertyChanged("XXLBMCToolTip");
            }
        }

        public string ExistingXXLBDMS
        {
            get;
            set;
        }

        public string ExistingXXLBMCS
        {
            get;
            set;
        }

        public string XXDMS
        {
            get
            {
                return this._XXDMS;
            }
            set
            {
                this._XXDMS = value;
                base.RaisePropertyChanged("XXDMS");
                this.XXDMToolTip = "多个学校代码以英文字符逗号分开;" + "当前选择的学校代码：" + this._XXDMS;
            }
        }

        public string XXDMToolTip
        {
            get
            {
                return this._XXDMToolTip;
            }
            set
            {
                this._XXDMToolTip = value;
                base.RaisePropertyChanged("XXDMToolTip");
            }
        }

        public string XXMCS
        {
            get
            {
                return this._XXMCS;
            }
            set
            {
                this._XXMCS = value;
                base.RaisePropertyChanged("XXMCS");
                this.XXMCToolTip = "当前选择的学校名称：" + this._XXMCS;
            }
        }

        public string XXMCToolTip
        {
            get
            {
                return this._XXMCToolTip;
            }
            set
            {
                this._XXMCToolTip = value;
                base.RaisePropertyChanged("XXMCToolTip");
            }
        }

        public string ExistingXXDMS
        {
            get;
            set;
        }


        public string ExistingXXMCS
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the chosen display text, not a code; GetGXSXValue turns it into the code string
        /// handed to each builder.
        /// </summary>
        public string GXSX
        {
            get
            {
                return this._GXSX;
            }
            set
            {
                this._GXSX = value;
                base.RaisePropertyChanged("GXSX");
            }
        }

        public string XZQH
        {
            get
            {
                return this._XZQH;
            }
            set
            {
                this._XZQH = value;
                base.RaisePropertyChanged("XZQH");
            }
        }

        public string SXMZ
        {
            get
            {
                return this._SXMZ;
            }
            set
            {
                this._SXMZ = value;
                base.RaisePropertyChanged("SXMZ");
            }
        }

        public string GMLQ
        {
            get
            {
                return this._GMLQ;
            }
            set
            {
                this._GMLQ = value;
                base.RaisePropertyChanged("GMLQ");
            }
        }

        public string LPTK
        {
            get
            {
                return this._LPTK;
            }
            set
            {
                this._LPTK = value;
                base.RaisePropertyChanged("LPTK");
            }
        }

        public string JJSX
        {
            get
            {
                return this._JJSX;
            }
            set
            {
                this._JJSX = value;
                base.RaisePropertyChanged("JJSX");
            }
        }

        public string BJSX
        {
            get
            {
                return this._BJSX;
            }
            set
            {
                this._BJSX = value;
                base.RaisePropertyChanged("BJSX");
            }
        }

        public string XXBS
        {
            get
            {
                return this._XXBS;
            }
            set
            {
                this._XXBS = value;
                base.RaisePropertyChanged("XXBS");
            }
        }

        public string DQBS
        {
            get 
            {
                return _DQBS;
            }
            set
            {
                _DQBS = value;
                RaisePropertyChanged("DQBS");
            }
        }
        public string JSZ
        {
            get
            {
                return this._JSZ;
            }
            set
            {
                this._JSZ = value;
                base.RaisePropertyChanged("JSZ");
            }
        }

        public string PHX
        {
            get
            {
                return this._PHX;
            }
            set
            {
                this._PHX = value;
                base.RaisePropertyChanged("PHX");
            }
        }

        public string MZXX
        {
            get
            {
                return this._MZXX;
            }
            set
            {
                this._MZXX = value;
                base.RaisePropertyChanged("MZXX");
            }
        }

        /// <summary>
        /// Starts true and is changed only by SetFenXiBiaoHuiZongButtonVisible, which runs after a
        /// region code passes validation.
        /// </summary>
        public bool IsFenXiBiaoHuiZongVisible
        {
            get
            {
                return _IsFenXiBiaoHuiZongVisible;
            }
            set
            {
                _IsFenXiBiaoHuiZongVisible = value;
                RaisePropertyChanged("IsFenXiBiaoHuiZongVisible");
            }
        }

        /// <summary>
        /// Generation sets this true and the exports set it false, so a generation after an export
        /// shows the bar again.
        /// </summary>
        public bool IsProgressBarVisible
        {
            get
            {
                return this._IsProgressBarVisible;
            }
            set
            {
                this._IsProgressBarVisible = value;
                base.RaisePropertyChanged("IsProgressBarVisible");
            }
        }

        /// <summary>
        /// Set from the worker and export threads as well as the UI thread.
        /// </summary>
        public bool IsLoadingZBVisible
        {
            get
            {
                return this._IsLoadingZBVisible;
            }
            set
            {
                this._IsLoadingZBVisible = value;
                base.RaisePropertyChanged("IsLoadingZBVisible");
                // Showing the indicator resets its text, so a per-table message from an earlier
                // export doesn't linger.
                if(value)
                {
                    this.LoadingWaitZBContent = "正在处理...";
                }
            }
        }

        /// <summary>
        /// Text under the busy indicator; the export loops set it to the table being processed and
        /// put back "正在处理..." when they end.
        /// </summary>
        public string LoadingWaitZBContent
        {
            get
            {
                return this._LoadingWaitZBContent;
            }
            set
            {
                this._LoadingWaitZBContent = value;
                base.RaisePropertyChanged("LoadingWaitZBContent");
            }
        }

        /// <summary>
        /// Progress text built by UpdatePro as "done/total" followed by the builder's message.
        /// </summary>
        public string Propresscontent
        {
            get
            {
                return _Propresscontent;
            }

            set
            {
                _Propresscontent = value;
                RaisePropertyChanged("Propresscontent");
            }
        }


        public double Propressbarvalue
        {
            get { return _Propressbarvalue; }
            set
            {
                _Propressbarvalue = value;
                RaisePropertyChanged("Propressbarvalue");
            }
        }

        /// <summary>
        /// Display unit for exported summary figures. Only the summary export to one file turns it
        /// into a scale factor; the other exports don't read it.
        /// </summary>
        public string Unit
        {
            get
            {
                return _Unit;
            }
            set
            {
                _Unit = value;
                RaisePropertyChanged("Unit");
            }
        }

        /// <summary>
        /// Raised at the end of InitXXBSItems, also when the query returns no table, but not when
        /// the school data access object cannot be resolved.
        /// </summary>
        public event Action ResetXXBSItemsHandler;

        /// <summary>
        /// Raised at the end of InitDQBSItems on the same terms.
        /// </summary>
        public event Action ResetDQBSItemsHandler;

        /// <summary>
        /// Receives the argument of StringArgCommand unchanged; with no subscriber the command does
        /// nothing.
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        public RelayCommand<string> StringArgCommand
        {
            get
            {
                return this._StringArgCommand;
            }
            set
            {
                this._StringArgCommand = value;
            }
        }

        public RelayCommand<MouseButtonEventArgs> OnMouseDoubleClickZBTableListCommand
        {
            get
            {
                return this._OnMouseDoubleClickZBTableListCommand;
            }
            set
            {
                this._OnMouseDoubleClickZBTableListCommand = value;
            }
        }

        public RelayCommand<MouseButtonEventArgs> OnMouseDoubleClickGLBTableListCommand
        {
            get
            {
                return this._OnMouseDoubleClickGLBTableListCommand;
            }
            set
            {
                this._OnMouseDoubleClickGLBTableListCommand = value;
            }
        }

        public RelayCommand<MouseButtonEventArgs> OnMouseDoubleClickFXBTableListCommand
        {
            get
            {
                return this._OnMouseDoubleClickFXBTableListCommand;
            }
            set
            {
                this._OnMouseDoubleClickFXBTableListCommand = value;
            }
        }

        /// <summary>
        /// Bound to the cancel action; it runs CancelXZHZ, the same path Unload takes.
        /// </summary>
        public RelayCommand<object> CancelXZHZCmd
        {
            get
            {
                return this._CancelXZHZCmd;
            }
            set
            {
                this._CancelXZHZCmd = value;
            }
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(XzhzViewModel_2015));

        /// <summary>
        /// Code tooltips start with the instruction text alone; each setter rebuilds them with the
        /// current value appended.
        /// </summary>
        private string _DQDMToolTip = "多个地区代码以英文字符逗号分开;";

        private string _DQMCToolTip = string.Empty;

        private string _LSGXDMToolTip = "多个隶属关系代码以英文字符逗号分开;";

        private string _LSGXMCToolTip = string.Empty;

        private string _XXLBDMToolTip = "多个学校类别代码以英文字符逗号分开;";

        private string _XXLBMCToolTip = string.Empty;

        private string _XXDMToolTip = "多个学校代码以英文字符逗号分开;";

        private string _XXMCToolTip = string.Empty;

        private string _GXSX = string.Empty;

        private string _XZQH = string.Empty;

        private string _SXMZ = string.Empty;

        private string _GMLQ = string.Empty;

        private string _LPTK = string.Empty;

        private string _JJSX = string.Empty;

        private string _BJSX = string.Empty;

        private string _XXBS = string.Empty;

        private string _DQBS = string.Empty;

        private string _JSZ = string.Empty;

        private string _PHX = string.Empty;

        private string _MZXX = string.Empty;

        private bool _IsFenXiBiaoHuiZongVisible = true;

        private string _LoadingWaitZBContent = "正在处理...";

        private string _Propresscontent = string.Empty;

        private string _Unit = "元";

        /// <summary>
        /// The double-click commands are created before the item lists, and the trees query the
        /// data layer for the current account.
        /// </summary>
        public XzhzViewModel_2015()
        {
            this.StringArgCommand = new RelayCommand<string>(new Action<string>(this.StringArgCommandExecute));
            this.OnMouseDoubleClickZBTableListCommand = new RelayCommand<MouseButtonEventArgs>(new Action<MouseButtonEventArgs>(this.OnMouseDoubleClickZBTableListExecute));

            this.OnMouseDoubleClickFXBTableListCommand = new RelayCommand<MouseButtonEventArgs>(new Action<MouseButtonEventArgs>(this.OnMouseDoubleClickFXBTableListExecute));
            this.CancelXZHZCmd = new RelayCommand<object>(new Action<object>(this.CancelXZHZ));

             
            // The fixed option lists need no data access; only the two flag trees built after them
            // call the data layer and read UserContext.
            this.InitXZQHItems();
            this.InitSXMZItems();
            this.InitGMLQItems();
            this.InitBJSXItems();
            this.InitJJSXItems();
            this.InitLPTKItems();
            this.InitJSZItems();
            this.InitPHXItems();
            this.InitMZXXItems();
            this.InitGXSXItems();
            this.InitDQBSItems();
            this.InitXXBSItems();
            // Accounts at "00" get no default region code. All others default to their own.
            if (UserContext.Instance.Account.DQDM != "00")
            {
                DefaulfDQDM = UserContext.Instance.Account.DQDM;
            }
            
        }

        /// <summary>
        /// Guarded by the null check, so a second call keeps the existing items and the current
        /// selection.
        /// </summary>
        private void InitGXSXItems()
        {
            if (this.GXSXItems != null)
                return;

            this.GXSXItems = new ObservableCollection<object>();
            // These strings are matched word for word in GetGXSXValue.
            this.GXSXItems.Add("非“211”学校或“985”学校");
            this.GXSXItems.Add("“211”学校");
            this.GXSXItems.Add("“985”学校");
            this.GXSXItems.Add("既是“211”学校又同时是“985”学校");
            this.GXSXItems.Add("全部高校");

        }

        private void InitXZQHItems()
        {
            if (this.XZQHItems != null)
                return;
            // Keys are display text and values are short codes. Dictionary.Add throws on a
            // duplicate key.
            this.XZQHItems = new Dictionary<string, object>();
            this.XZQHItems.Add("市辖区", "sxq");
            this.XZQHItems.Add("县级市", "xjs");
            this.XZQHItems.Add("非少数民族县", "fssmzx");
            this.XZQHItems.Add("少数民族自治县", "ssmzzzx");
            this.XZQHItems.Add("非少数民族自治旗", "fssmzzzq");
            this.XZQHItems.Add("少数民族自治旗", "ssmzzzq");
            this.XZQHItems.Add("特区", "tq");
            this.XZQHItems.Add("农场", "nc");
        }

        /// <summary>
        /// Same build-once pattern. This setter raises no change notification, so the list is
        /// filled in the constructor before any binding reads it.
        /// </summary>
        private void InitSXMZItems()
        {
            if (this.SXMZItems != null) return;
            this.SXMZItems = new Dictionary<string, object>();
            this.SXMZItems.Add("少小民族县", "sxmzx");
            this.SXMZItems.Add("非少小民族县", "fsxmzx");
        }

        private void InitGMLQItems()
        {
            if (this.GMLQItems != null) return;
            this.GMLQItems = new Dictionary<string, object>();
            this.GMLQItems.Add("革命老区", "gmlq");
            this.GMLQItems.Add("非革命老区", "fgmlq");
        }

        private void InitBJSXItems()
        {
            if (this.BJSXItems != null) return;
            this.BJSXItems = new Dictionary<string, object>();
            this.BJSXItems.Add("陆地边境县", "ldbjx");
            this.BJSXItems.Add("非陆地边境县", "fldbjx");
        }

        private void InitJJSXItems()
        {
            if (this.JJSXItems != null) return;
            this.JJSXItems = new Dictionary<string, object>();
            this.JJSXItems.Add("非贫困县", "fpkx");
            this.JJSXItems.Add("省级贫困县", "sjpkx");
            this.JJSXItems.Add("国家级贫困县", "gjjpkx");
        }

        private void InitLPTKItems()
        {
            if (this.LPTKItems != null) return;
            this.LPTKItems = new Dictionary<string, object>();
            this.LPTKItems.Add("非集中连片特殊困难县", "fjzlptsknx");
            this.LPTKItems.Add("六盘山区", "lpsq");
            this.LPTKItems.Add("秦巴山区", "qbsq");
            this.LPTKItems.Add("武陵山区", "wlsq");
            this.LPTKItems.Add("乌蒙山区", "wmsq");
            this.LPTKItems.Add("滇桂黔石漠化区", "dgqsmhq");
            this.LPTKItems.Add("滇西边境山区", "dxbjsq");
            this.LPTKItems.Add("大兴安岭南麓山区", "dxalnlsq");
            this.LPTKItems.Add("燕山-太行山区", "ysthsq");
            this.LPTKItems.Add("吕梁山区", "llsq");
            this.LPTKItems.Add("大别山区", "dbsq");
            this.LPTKItems.Add("罗霄山区", "lxsq");
            this.LPTKItems.Add("西藏区", "xzq");
            this.LPTKItems.Add("四省藏区", "sszq");
            this.LPTKItems.Add("新疆南疆三地州", "xjnjsdz");
        }

        /// <summary>
        /// Builds the school flag tree for the logged-in account, narrowed by the account region's
        /// level, and then raises ResetXXBSItemsHandler.
        /// </summary>
        private void InitXXBSItems()
        {
            if (XXBSItems!=null)
            {
                return;
            }
            // The empty collection is assigned before the data access lookups. A failed or empty
            // load still blocks later calls through the null check above.
            XXBSItems = new ObservableCollection<ModelTreeNode>();

            // When no school data access object is registered, the tree stays empty and no reset
            // event is raised.
            IDALSchool dal = DALResolver.Instance.Resolve<IDALSchool>();
            if(dal == null)
            {
                return;
            }
            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            // The account region's level narrows which school flags SelectXXBS returns.
            int levelNum = dalRegion.GetLevelNum(UserContext.Instance.Account.DQDM, false);
            System.Data.DataTable dt = dal.SelectXXBS(UserContext.Instance.Account.DQDM, levelNum);
            if(dt!=null)
            {
                //创建树
                ModelTreeNode root = new ModelTreeNode();
                // All four group nodes are added even when no row falls in them, so the tree
                // always shows four groups in this order.
                ModelTreeNode childRootJyb = new ModelTreeNode(); childRootJyb.Name = "教育部学校标识"; childRootJyb.ParentTreeNode = root;
                ModelTreeNode childRootSheng = new ModelTreeNode(); childRootSheng.Name = "省级学校标识"; childRootSheng.ParentTreeNode = root;
                ModelTreeNode childRootShi = new ModelTreeNode(); childRootShi.Name = "市级学校标识"; childRootShi.ParentTreeNode = root;
                ModelTreeNode childRootXian = new ModelTreeNode(); childRootXian.Name = "县级学校标识"; childRootXian.ParentTreeNode = root;

                root.Children.Add(childRootJyb);
                root.Children.Add(childRootSheng);
                root.Children.Add(childRootShi);
                root.Children.Add(childRootXian);         
                ModelTreeNode childRoot = null;
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    // A DBNull classification gives an empty string here, so such rows are skipped
                    // like empty ones.
                    string strClassification = row["classification"].ToString();
                    if(string.IsNullOrEmpty(strClassification))
                    {
                        continue;
                    }

                    //1.用";"分割,得到每一个分类。
                    string[] classArray = strClassification.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                    // levelnum values -1, 0, 1 and 2 choose the Ministry, province, city or county
                    // group. Any other value keeps the previous row's group, or null on the first
                    // row, which AddTreeNode ignores. A DBNull levelnum throws.
                    int levelNumTemp = Convert.ToInt16(row["levelnum"]);
                        if (levelNumTemp==-1) //教育部
                    {
                        childRoot = childRootJyb;
                    }
                    else if (levelNumTemp==0) //省
                    {
                        childRoot = childRootSheng;
                    }
                    else if (levelNumTemp == 1) //市
                    {
                        childRoot = childRootShi;
                    }
                    else if (levelNumTemp == 2) //县
                    {
                        childRoot = childRootXian;
                    }                    
                    AddTreeNode(classArray, childRoot);
                }
                // The collection of the four groups replaces the empty placeholder set above; root
                // itself is not kept.
                XXBSItems = root.Children;
            }
            // Exceptions from the handler are swallowed. When called from the constructor no
            // handler can be attached yet.
            if(ResetXXBSItemsHandler!=null)
            {
                try
                {
                    ResetXXBSItemsHandler();
                }
                catch { }
            }
        }

        /// <summary>
        /// Builds the region flag tree the same way as the school one, but the query takes only the
        /// account's region code, with no level lookup.
        /// </summary>
        private void InitDQBSItems()
        {
            if(DQBSItems!=null)
            {
                return;
            }
            // Same early assignment as in InitXXBSItems, so this tree is built at most once per
            // instance.
            DQBSItems = new ObservableCollection<ModelTreeNode>();
            IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();
            if(dal==null)
            {
                return;
            }           
            System.Data.DataTable dt = dal.SelectDQBS(UserContext.Instance.Account.DQDM);
            if(dt!=null)
            {
                ModelTreeNode root = new ModelTreeNode();
                // Group names differ from the school tree only in the word 地区.
                ModelTreeNode childRootJyb = new ModelTreeNode(); childRootJyb.Name = "教育部地区标识";  childRootJyb.ParentTreeNode = root;
                ModelTreeNode childRootSheng = new ModelTreeNode(); childRootSheng.Name = "省级地区标识";  childRootSheng.ParentTreeNode = root;
                ModelTreeNode childRootShi = new ModelTreeNode(); childRootShi.Name = "市级地区标识";  childRootShi.ParentTreeNode = root;
                ModelTreeNode childRootXian = new ModelTreeNode(); childRootXian.Name = "县级地区标识"; childRootXian.ParentTreeNode = root;

                root.Children.Add(childRootJyb);
                root.Children.Add(childRootSheng);
                root.Children.Add(childRootShi);
                root.Children.Add(childRootXian);
                ModelTreeNode childRoot = null;
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    string strClassification = row["classification"].ToString();
                    if (string.IsNullOrEmpty(strClassification))
                    {
                        continue;
                    }

                    //1.用";"分割,得到每一个分类。
                    string[] classArray = strClassification.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                    // Same level mapping and DBNull behaviour as in InitXXBSItems.
                    int levelNumTemp = Convert.ToInt16(row["levelnum"]);
                    if(levelNumTemp == -1)//教育部
                    {
                        childRoot = childRootJyb;
                    }
                    else if (levelNumTemp == 0) //省
                    {
                        childRoot = childRootSheng;
                    }
                    else if (levelNumTemp == 1) //市
                    {
                        childRoot = childRootShi;
                    }
                    else if (levelNumTemp == 2) //县
                    {
                        childRoot = childRootXian;
                    }
                    AddTreeNode(classArray, childRoot);
                }

                DQBSItems = root.Children;
            }
            if(ResetDQBSItemsHandler!=null)
            {
                try
                {
                    ResetDQBSItemsHandler();
                }
                catch { }
            }
        }

        /// <summary>
        /// Adds the categories and leaves of one row under a group. The caller has already split on
        /// semicolons, so "A:x,y；B:z" arrives as "A:x,y" and "B:z", giving category A with leaves x
        /// and y, and category B with leaf z.
        /// </summary>
        private void AddTreeNode(string[]classArray,ModelTreeNode root)
        {
            if(classArray==null || root==null)
            {
                return;
            }
            for (int i = 0; i < classArray.Length; i++)
            {
                //当前分类
                string[] currArray = classArray[i].Split(new char[] { ':', '：', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (currArray != null)
                {
                    // A category whose name already exists under this group is skipped as a whole
                    // entry, including its leaf names. Leaves listed under a repeated category in
                    // a later row are therefore not merged.
                    if (root.Children.Count == 0 || (root.Children.FirstOrDefault(item => item.Name == currArray[0]) == null))
                    {
                        ModelTreeNode node = new ModelTreeNode();
                        node.Name = currArray[0];
                        node.ParentTreeNode = root;
                        root.Children.Add(node);

                        // Leaves start at index 1; a leaf repeated within one entry is added once,
                        // so "A:x,x" gives a single x.
                        for (int j = 1; j < currArray.Length; j++)
                        {
                            if (node.Children.Count == 0 || node.Children.FirstOrDefault(item => item.Name == currArray[j]) == null)
                            {
                                ModelTreeNode childNode = new ModelTreeNode();
                                childNode.Name = currArray[j];
                                // Only leaves get a visible checkbox, so only leaves can end up in
                                // SelectedXxbsItems or SelectedDqbsItems.
                                childNode.IsLeafNode = true;
                                childNode.CheckBoxVisibility = Visibility.Visible;
                                childNode.ParentTreeNode = node;
                                node.Children.Add(childNode);
                            }


                        }
                    }

                }

            }
        }

        private void InitJSZItems()
        {
            if (this.JSZItems != null) return;
            this.JSZItems = new Dictionary<string, object>();
            this.JSZItems.Add("寄宿制学校", "jszxx");
            this.JSZItems.Add("部分寄宿制学校", "bfjszxx");
            this.JSZItems.Add("非寄宿制学校", "fjszxx");
        }

        private void InitPHXItems()
        {
            if (this.PHXItems != null) return;
            this.PHXItems = new Dictionary<string, object>();
            this.PHXItems.Add("普惠性幼儿园", "phxyey");
            this.PHXItems.Add("非普惠性幼儿园", "fphxyey");
        }
        private void InitMZXXItems()
        {
            if (this.MZXXItems != null) return;
            this.MZXXItems = new Dictionary<string, object>();
            this.MZXXItems.Add("民族学校", "mzxx");
            this.MZXXItems.Add("非民族学校", "fmzxx");
        }

        /// <summary>
        /// Requests a stop of any running generation and, when the worker is already idle, releases
        /// it at once and resets the progress display.
        /// </summary>
        private void CancelXZHZ(object obj)
        {
            try
            {
                // The two flags are what stop the generation loops. CancelAsync only sets
                // CancellationPending, and none of the DoWork handlers here read it.
                DataBuild.CanGenerateData = false;
                // Set even when no worker exists, so a later GenerateZongBiao call still starts
                // clean because it resets this flag itself.
                Cancelsign = true;
                if (this.RunningWorker != null)
                {
                    this.RunningWorker.CancelAsync();
                    // A busy worker is released by its own completion handler, so a new job cannot
                    // start until the cancelled one has ended.
                    if (!this.RunningWorker.IsBusy)
                    {
                        this.RunningWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.RunningWorker_RunWorkerCompleted);
                        this.RunningWorker.DoWork -= new DoWorkEventHandler(this.RunningWorker_DoWork);
                        this.RunningWorker.Dispose();
                        this.RunningWorker = null;
                    }
                    // The indicators are reset only when a worker exists; with none, only the two
                    // flags change.
                    this.IsLoadingZBVisible = false;
                    this.Propresscontent = string.Empty;
                    this.Propressbarvalue = 0;
                }
            }
            catch (Exception ex)
            {
                // A failure here is reported and logged, and the flags set before it stay set.
                MessageBox.Show(Application.Current.MainWindow, "取消选择汇总出错", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("取消选择汇总出错", ex);
            }
            
        }

        /// <summary>
        /// Opens the chosen summary table in a modal MDI window for the current DQDM.
        /// </summary>
        private void OnMouseDoubleClickZBTableListExecute(MouseButtonEventArgs e)
        {
            // Only leaf entries open a table, and group rows are ignored.
            if(this.SelectedZbInfo == null || !this.SelectedZbInfo.IsLeafNode)
            {
                return;
            }
            if (string.IsNullOrEmpty(this.DQDM))
            {
                // The message box is owned by the main window, so it stays in front of it.
                MessageBox.Show(Application.Current.MainWindow, "地区代码不能为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // SavedDQDMS is filled here only when empty, from whatever DQDM holds at the first open;
            // each generation then sets it to the codes it runs with. Later opens pass the current
            // DQDM to the window but leave SavedDQDMS unchanged.
            if(string.IsNullOrEmpty(SavedDQDMS))
            {
                SavedDQDMS = DQDM;
            }

            // DQDMS gets the raw text, not the filtered list, so a window opened for "11,1101"
            // receives both codes.
            xzhzZBPresent_2015 zbPresent = new xzhzZBPresent_2015() { Width = 1200, Height = 800, IsModal = true, ZBInfo = this.SelectedZbInfo,FaxxInfo = SelectedFangAn,DQDMS = DQDM };

            // Container must be set before a table can be opened, because the window is added as
            // an MDI child.
            Container.Children.Add(zbPresent);
        }

        /// <summary>
        /// Opens the chosen analysis table after the same region checks used before analysis
        /// generation: no "00", one level, and a length GetFXBLevelNum can map.
        /// </summary>
        private void OnMouseDoubleClickFXBTableListExecute(MouseButtonEventArgs e)
        {
            // Read once, so a selection change during the checks cannot swap the table being
            // opened.
            ModelFXBInfo fxbInfo = SelectedFxbInfo;
            if (fxbInfo == null || !fxbInfo.IsLeafNode)
            {
                return;
            }
           
            if (string.IsNullOrEmpty(this.DQDM))
            {
                MessageBox.Show(Application.Current.MainWindow, "地区代码不能为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            //所选地区代码集合
            List<string> dqdmList = this.DQDM.Trim().Split(new char[] { ',' }).ToList();
            if(dqdmList==null||dqdmList.Count==0)
            {
                MessageBox.Show(Application.Current.MainWindow, "所选地区代码不正确！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if(dqdmList.Contains("00"))
            {
                MessageBox.Show(Application.Current.MainWindow, "所选地区不能包含全国！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if(!SameLevel(dqdmList))
            {
                MessageBox.Show(Application.Current.MainWindow, "地区代码需为同一等级！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // The level comes from the first code only; SameLevel has already made the others
            // match it in length.
            int levelnum = GetFXBLevelNum(dqdmList);
            if (levelnum == -1)
            {
                MessageBox.Show(Application.Current.MainWindow, "地区代码设置不正确，无法查看生成的分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if (string.IsNullOrEmpty(SavedDQDMS))
            {
                SavedDQDMS = DQDM;
            }

            // The window gets the selection first, and PresentData then loads it with TableNameEX,
            // BIAOTI2, the level and the full code list.
            SummaryFxbPresentWindow dataPaper = new SummaryFxbPresentWindow() { Width = 1200, Height = 800, IsModal = true, FaxxInfo = SelectedFangAn, FxbInfo = fxbInfo };
            Container.Children.Add(dataPaper);
            // Data is loaded after the window joins the container.
            dataPaper.PresentData(fxbInfo.TableNameEX, fxbInfo.BIAOTI2, levelnum, dqdmList);
        }

        /// <summary>
        /// Treats codes as one level when they share a length, with a stricter rule for
        /// nine-character codes. "11,12" and "1101,1201" pass, while "11,1101" fails on length.
        /// </summary>
        private bool SameLevel(List<string> dqdms)
        {
            bool returnVal = true;
            if (dqdms == null || dqdms.Count == 0)
            {
                return false;
            }
                
            // A single code always counts as one level, even a nine-digit county code that fails
            // both checks below.
            if(dqdms.Count == 1)
            {
                return true;
            }
            try
            {
                // The first code's length is the reference; one mismatch anywhere ends the scan.
                int baseLength = dqdms[0].Length;
                for (int i = 1; i < dqdms.Count; i++)
                {
                    if (baseLength != dqdms[i].Length)
                    {
                        returnVal = false;
                        break;
                    }
                }
                // Equal length is enough for 2-, 4- and 6-character codes. Nine-character codes
                // must also be all province-level, i.e. ending in 0000000, or all city-level.
                // "110000000,120000000" passes, while "110000000,110100000" and any two
                // county-level nine-digit codes fail.
                if (returnVal && baseLength == 9)
                {
                    if (!SameShengBenJi(dqdms) && !SameShiBenJi(dqdms))
                    {
                        returnVal = false;
                    }
                }
                return returnVal;
            }
            catch
            {
                return false;
            }            
        }

        /// <summary>
        /// True when every code ends in seven zeros, e.g. "110000000,120000000"; a null or empty
        /// list gives false.
        /// </summary>
        private bool SameShengBenJi(List<string> dqdms)
        {
            bool returnVal = true;
            if (dqdms == null || dqdms.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < dqdms.Count; i++)
            {
                if (!dqdms[i].EndsWith("0000000"))
                {
                    returnVal = false;
                    break;
                }
            }
            return returnVal;
        }

        private bool SameShiBenJi(List<string> dqdms)
        {
            bool returnVal = true;
            if (dqdms == null || dqdms.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < dqdms.Count; i++)
            {
                // Characters 3–4 are the city part. "110100000" passes as city-level, while
                // "110000000" fails because that part is "00". Only nine-character codes reach
                // here, so Substring cannot run short.
                if (!dqdms[i].EndsWith("00000") || dqdms[i].Substring(2, 2) == "00")
                {
                    returnVal = false;
                    break;
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Maps the first code's length to the analysis level; the other codes are not read.
        /// </summary>
        private int GetFXBLevelNum(List<string> dqdms)
        {
            int levelNum = -1;
            try
            {
                // A first code of "00" gives -1 even when it stands alone.
                if (dqdms == null || dqdms.Count == 0 || dqdms[0] == "00")
                {
                    return levelNum;
                }
                // Lengths 2, 4 and 6 map to levels 0, 1 and 2. Every nine-character code maps to
                // level 2 whatever its trailing zeros, and any other length gives -1.
                switch (dqdms[0].Length)
                {
                    case 2:
                        levelNum = 0;
                        break;
                    case 4:
                        levelNum = 1;
                        break;
                    case 6:
                    case 9:
                        levelNum = 2;
                        break;
                }
                return levelNum;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Splits nine-digit codes into province (0) and lower levels (1). Six-character codes give
        /// 2.
        /// </summary>
        private int GetFXBXianJiLevelNum(string dqdm)
        {
            int levelNum = -1;
            try
            {
                if (string.IsNullOrEmpty(dqdm))
                {
                    return levelNum;
                }
                // "110101" gives 2, "110000000" gives 0, and both "110100000" and "110101001" give
                // 1. Other lengths and empty input give -1.
                if (dqdm.Length == 6)
                {
                    levelNum = 2;
                }
                else if (dqdm.Length == 9)
                {
                    if (dqdm.EndsWith("0000000"))
                    {
                        levelNum = 0;
                    }
                    else
                    {
                        levelNum = 1;
                    }
                }
                return levelNum;
            }
            catch
            {
                return -1;
            }
        }

        private void StringArgCommandExecute(string args)
        {
            if(this.StringArgCommandHandler != null)
            {
                this.StringArgCommandHandler(args);
            }
        }

        /// <summary>
        /// Produces the region list that generation loops over and that
        /// SetFenXiBiaoHuiZongButtonVisible inspects. "11,1101,1201,120101" becomes "11,1201": the
        /// province pass drops "1101" and the city pass drops "120101".
        /// </summary>
        public List<string> GetFilterDQDMS()
        {
            if (string.IsNullOrEmpty(this.DQDM))
            {
                return null;
            }
            // Null for an empty DQDM. Otherwise the comma-separated codes, reduced to "00" alone
            // or with codes covered by a listed province or city removed.
            List<string> returnVal = this.DQDM.Trim().Split(new char[] { ',' }).ToList();
            if (returnVal.Contains("00"))
            {
                // Once "00" is present, only "00" entries are kept. "00,11,1101" becomes "00".
                returnVal.RemoveAll(t => t != "00");
                return returnVal;
            }          
            // The province filter runs before the city filter. Codes of up to two characters
            // survive both passes, and empty entries from doubled commas are left in place.
            FiltProviceDQDM(returnVal);
            FiltCityDQDM(returnVal);
            return returnVal;
        }      

        /// <summary>
        /// Removes codes that lie under a listed province. A one-character entry counts too, so
        /// "1,1101,2101" keeps "1" and "2101".
        /// </summary>
        private void FiltProviceDQDM(List<string> listDQDMS)
        {
            if(listDQDMS==null||listDQDMS.Count==0)
            {
                return;
            }
            // The outer loop runs over a snapshot, so removals from listDQDMS don't shift it.
            // Decrementing j after RemoveAt makes the same index be checked again.
            string[] arrDQDM = new string[listDQDMS.Count];
            listDQDMS.CopyTo(arrDQDM);
            // Exceptions are logged and swallowed, leaving whatever removals were already made.
            try
            {
                string strDQDM = string.Empty;
                for (int i = 0; i < arrDQDM.Length; i++)
                {
                    strDQDM = arrDQDM[i];
                    if(!string.IsNullOrEmpty(strDQDM)&& strDQDM.Length <= 2)
                    {
                        for (int j = 0; j < listDQDMS.Count; j++)
                        {
                            // Drops every longer code under a province code. "11,1101,110101,12"
                            // becomes "11,12".
                            if(!string.IsNullOrEmpty(listDQDMS[j])&&listDQDMS[j].StartsWith(strDQDM)&& listDQDMS[j].Length > 2)
                            {
                                //需要删除的项
                                listDQDMS.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                log.Error(ex);
            }
        }        

        /// <summary>
        /// Removes codes under any listed code of up to four characters, nine-digit codes included:
        /// "1101,110101001,120101" becomes "1101,120101".
        /// </summary>
        private void FiltCityDQDM(List<string> listDQDMS)
        {
            if (listDQDMS == null || listDQDMS.Count == 0)
            {
                return;
            }
            try
            {
                string[] arrDQDM = new string[listDQDMS.Count];
                listDQDMS.CopyTo(arrDQDM);
                string strDQDM = string.Empty;
                for (int i = 0; i < arrDQDM.Length; i++)
                {
                    strDQDM = arrDQDM[i];
                    if (!string.IsNullOrEmpty(strDQDM) && strDQDM.Length <= 4)
                    {
                        for (int j = 0; j < listDQDMS.Count; j++)
                        {
                            // Drops every longer code under a code of up to four characters.
                            // "1101,110101,12" becomes "1101,12".
                            if (!string.IsNullOrEmpty(listDQDMS[j]) && listDQDMS[j].StartsWith(strDQDM) && listDQDMS[j].Length > 4)
                            {
                                //需要删除的项
                                listDQDMS.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
               
        public List<string> GetLSGXList()
        {
            if (string.IsNullOrEmpty(this.LSGXDMS))
            {
                return null;
            }
            // Entries are not trimmed, so "1, 2" yields "1" and " 2", and empty entries are kept.
            return this.LSGXDMS.Trim().Split(new char[] { ',' }).ToList();
        }

        /// <summary>
        /// Null for empty text; otherwise one short per comma-separated entry, in input order.
        /// </summary>
        public short[] GetLSGXShortList()
        {
            if(string.IsNullOrEmpty(LSGXDMS))
            {
                return null;
            }
            string[] arrayLSGXDM = this.LSGXDMS.Trim().Split(new char[] { ',' });
            if(arrayLSGXDM==null||arrayLSGXDM.Length==0)
            {
                return null;
            }
            short[] shortLsgxdms = new short[arrayLSGXDM.Length];
            for (int i = 0; i < arrayLSGXDM.Length; i++)
            {
                // Convert.ToInt16 accepts surrounding spaces, so "1, 2" gives {1, 2}. An empty
                // entry throws FormatException, as in "1,,2", and a value above 32767 throws
                // OverflowException.
                shortLsgxdms[i] = Convert.ToInt16(arrayLSGXDM[i]);
            }
            return shortLsgxdms;
        }

        /// <summary>
        /// Keeps the category codes as strings; generation hands this list to each builder
        /// unchanged.
        /// </summary>
        public List<string> GetXXLBDMList()
        {
            if (string.IsNullOrEmpty(this.XXLBDMS))
            {
                return null;
            }
            return XXLBDMS.Trim().Split(new char[] { ',' }).ToList();
        }

        public short[] GetXXLBDMShortList()
        {
            if (string.IsNullOrEmpty(XXLBDMS))
            {
                return null;
            }
            string[] arrayXXLBDM = this.XXLBDMS.Trim().Split(new char[] { ',' });
            if (arrayXXLBDM == null || arrayXXLBDM.Length == 0)
            {
                return null;
            }
            short[] shortXXLBDMs = new short[arrayXXLBDM.Length];
            for (int i = 0; i < arrayXXLBDM.Length; i++)
            {
                // Same parsing rules as GetLSGXShortList.
                shortXXLBDMs[i] = Convert.ToInt16(arrayXXLBDM[i]);
            }
            return shortXXLBDMs;
        }

        /// <summary>
        /// School codes split on commas; null when none are entered, and generation passes that
        /// null on as it is.
        /// </summary>
        public List<string> GetXXDMList()
        {
            if(string.IsNullOrEmpty(this.XXDMS))
            {
                return null;
            }
            return XXDMS.Trim().Split(new char[] { ',' }).ToList();
        }

        /// <summary>
        /// Completion handler of analysis generation: detaches both handlers, disposes the worker
        /// and clears RunningWorker so the busy guard lets a new job start.
        /// </summary>
        private void RunningWorker_RunWorkerCompletedFXB(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.RunningWorker != null)
            {
                this.RunningWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.RunningWorker_RunWorkerCompletedFXB);
                this.RunningWorker.DoWork -= new DoWorkEventHandler(this.RunningWorker_GenerateFXB);
                this.RunningWorker.Dispose();
                this.RunningWorker = null;
            }
        }

        /// <summary>
        /// Same release for summary generation, detaching the summary DoWork handler instead.
        /// </summary>
        private void RunningWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.RunningWorker != null)
            {
                this.RunningWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.RunningWorker_RunWorkerCompleted);
                this.RunningWorker.DoWork -= new DoWorkEventHandler(this.RunningWorker_DoWork);
                this.RunningWorker.Dispose();
                this.RunningWorker = null;
            }
        }

        /// <summary>
        /// The summary DoWork passes no argument, so its completion message is shown.
        /// </summary>
        private void RunningWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.GenerateZongBiao();
        }

        /// <summary>
        /// 生成包括分析表汇总在内的综表汇总
        /// </summary>
        private void GenerateZongBiao(bool IsToolTip = true)
        {
            try
            {
                // Both flags are reset on entry. A cancel only stops this run if it is set after
                // this point.
                Cancelsign = false;
                DataBuild.CanGenerateData = true;
                //隶属关系
                List<string> listLsgxdm = GetLSGXList();
                //学校类别
                List<string> listXXLBDM = GetXXLBDMList();
                //学校代码
                List<string> listXXDM = GetXXDMList();
                // The three filter lists above are read once for the whole run, while the flag
                // filters below are re-read for each region.
                if (!Cancelsign)
                {
                    // Cancellation is checked only between regions. A BuildData call already under
                    // way finishes its current region before the loop notices the flags.
                    for (int i = 0; i < dqdms.Count; i++)
                    {
                        if (!DataBuild.CanGenerateData || Cancelsign)
                        {
                            break;
                        }
                        // A new builder per region keeps one region's level flags from carrying
                        // into the next.
                        this.signzb = new ZBDataBuild_xzhz();                       
                        // An empty filter and the text "全部" both become null, which the builder
                        // receives as no filter on that attribute.
                        this.signzb.BJSX = string.IsNullOrEmpty(this.BJSX)||this.BJSX=="全部"?null:this.BJSX;
                        this.signzb.GMLQ = string.IsNullOrEmpty(this.GMLQ) || this.GMLQ == "全部" ? null : this.GMLQ;
                        this.signzb.JJSX = string.IsNullOrEmpty(this.JJSX) || this.JJSX == "全部" ? null : this.JJSX;
                        this.signzb.LPTK = string.IsNullOrEmpty(this.LPTK) || this.LPTK == "全部" ? null : this.LPTK;
                        this.signzb.SXMZ = string.IsNullOrEmpty(this.SXMZ) || this.SXMZ == "全部" ? null : this.SXMZ;
                        this.signzb.XZQH = string.IsNullOrEmpty(this.XZQH) || this.XZQH == "全部" ? null : this.XZQH;
                        this.signzb.JSZ = string.IsNullOrEmpty(this.JSZ) || this.JSZ == "全部" ? null : this.JSZ;
                        this.signzb.PHX = string.IsNullOrEmpty(this.PHX) || this.PHX == "全部" ? null : this.PHX;
                        this.signzb.MZXX = string.IsNullOrEmpty(this.MZXX) || this.MZXX == "全部" ? null : this.MZXX;
                        // The tree selections become "category:leaf;" strings, or null while no
                        // selection list has been given.
                        this.signzb.DQBS = GetProcessedDQBS();
                        this.signzb.XXBS = GetProcessedXXBS();
                        this.signzb.GXSX = GetGXSXValue();
                        // The same list instances go to every builder of the run.
                        this.signzb.XxdmsXzhz = listXXDM;
                        this.signzb.XxlbdmsXzhz = listXXLBDM;
                        this.signzb.LsgxdmsXZHZ = listLsgxdm;
                        this.signzb.IsXZHZ = true;
                        // The progress handler is attached per builder and detached right after
                        // BuildData. Progress therefore comes only from the builder currently
                        // running.
                        this.signzb.updatepro += new Action<string, double, double, double>(UpdatePro);
                        this.signzb.CanClearTable = false;
                        // Only the first region's build may clear the summary tables, and every
                        // later region appends to them. Clearing on every pass, or moving the
                        // first region elsewhere in the loop, would leave only the last region's
                        // data.
                        if (i == 0)
                        {
                            signzb.CanClearTable = true;
                        }
                        string strDQDM = dqdms[i];
                        // A nine-digit code ending in neither seven nor five zeros, e.g.
                        // "110101001", also asks the builder for level-3 output. "110000000" and
                        // "110100000" do not.
                        if(strDQDM.Length==9 && !strDQDM.EndsWith("0000000")&& !strDQDM.EndsWith("00000"))
                        {
                            signzb.GenerateLevelNum3 = true;
                        }
                        // Any school-code or school-category filter switches on both levels 3 and
                        // 4, whatever the region code.
                        if(!string.IsNullOrEmpty(this.XXDMS)||!string.IsNullOrEmpty(this.XXLBDMS))
                        {
                            signzb.GenerateLevelNum3 = true;
                            signzb.GenerateLevelNum4 = true;
                        }
                        this.signzb.BuildData(strDQDM,null);
                        if(this.signzb!=null)
                        {
                            this.signzb.updatepro -= new Action<string, double, double, double>(UpdatePro);
                            this.signzb = null;
                        }
                        // The bar is reset after each region, so it restarts from zero for the
                        // next one.
                        this.Propresscontent = string.Empty;
                        this.Propressbarvalue = 0;
                    }
                   
                    // Hidden after the loop whether it ran to the end or broke on cancel. The
                    // completion message appears only when no cancel was requested.
                    this.IsLoadingZBVisible = false;
                    // Both conditions are tested because either cancel route may have ended the
                    // loop.
                    if(!Cancelsign&&DataBuild.CanGenerateData)
                    {
                        if (IsToolTip)
                        {
                            // MessageBox is marshalled to the UI thread because this method runs
                            // on the worker thread.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "综表生成完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }));
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // An exception in any region ends the whole run; regions already built stay as
                // they are and later regions are not built.
                log.Error("综表生成失败", ex);
                this.IsLoadingZBVisible = false;
                this.Propresscontent = string.Empty;
                this.Propressbarvalue = 0;
                // The failure message is shown through the dispatcher after the indicators are
                // reset.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "综表生成失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
            }
        }

        /// <summary>
        /// 经费来源（学校标识）
        /// </summary>
        private string GetProcessedXXBS()
        {
            if(SelectedXxbsItems==null)
            {
                return null;
            }
            string args = string.Empty;
            // Entries follow the order of SelectedXxbsItems, and a non-empty result always ends
            // with ";".
            foreach(ModelTreeNode node in SelectedXxbsItems)
            {
                // Each selected leaf is written as "category:leaf;". With leaves x and y under A
                // the result is "A:x;A:y;". An empty selection gives an empty string, and no
                // selection list gives null.
                args += string.Format("{0}:{1};", node.ParentTreeNode.Name, node.Name);
            }
            return args;
        }
        /// <summary>
        /// 经费去向(地区标识)
        /// </summary>
        private string GetProcessedDQBS()
        {
            if(SelectedDqbsItems==null)
            {
                return null;
            }
            string args = string.Empty;
            foreach(ModelTreeNode node in SelectedDqbsItems)
            {
                // Same "category:leaf;" format as GetProcessedXXBS.
                args += string.Format("{0}:{1};",node.ParentTreeNode.Name,node.Name);
            }
            return args;
        }

        /// <summary>
        /// Analysis DoWork: checks the raw region text, runs the summary without its own message,
        /// then builds all analysis tables once for the whole region set.
        /// </summary>
        private void RunningWorker_GenerateFXB(object sender, DoWorkEventArgs e)
        {
            try
            {                
                // These checks re-read DQDM exactly as typed, while the summary loop uses the
                // filtered dqdms list that GenerateXZHZFXB stored before starting the worker.
                List<string> listDQDM = this.DQDM.Trim().Split(new char[] { ',' }).ToList();
                // Each rejection returns before anything is built; the finally block still resets
                // the progress display.
                if (listDQDM == null || listDQDM.Count == 0)
                {
                    MessageBox.Show("所选地区代码不正确，无法生成分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                if(listDQDM.Contains("00"))
                {
                    MessageBox.Show("所选地区包含全国，无法生成分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                if (!SameLevel(listDQDM)) {
                    MessageBox.Show("所选地区代码不是同一等级，无法生成分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                //先汇总综表
                GenerateZongBiao(false);
                if (Cancelsign)
                {
                    return;
                }
                // Shown again because GenerateZongBiao hides the indicator when its loop ends.
                IsLoadingZBVisible = true;
                
                int levelNum = GetFXBLevelNum(listDQDM);
                // A first-code length other than 2, 4, 6 or 9 ends here without a message, after
                // the summary has already been built.
                if (levelNum == -1)
                {
                    return;
                }
                DataBuild.CanGenerateData = true;
                // The analysis tables are built once, keyed on the first code, and the whole list
                // goes in through RegionCodeList. With "110000000,120000000" both the level and
                // the county flag come from "110000000".
                int xianjiLevelNum = GetFXBXianJiLevelNum(listDQDM[0]);
                FXBDataBuild_xzhz buildFXB = new FXBDataBuild_xzhz();
                // The level goes in as text: "0", "1" or "2".
                buildFXB.SetGLLevel(levelNum.ToString());
                buildFXB.XianJiLevel = xianjiLevelNum;
                buildFXB.RegionCodeList = listDQDM;
                // Progress from this builder reaches the same UpdatePro as the summary builders.
                buildFXB.updatepro += UpdatePro;
                buildFXB.BuildData(listDQDM[0], null);
                if (!Cancelsign && DataBuild.CanGenerateData)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "分析表生成完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }));
                }
                return;
            }
            catch (Exception ex)
            {
                log.Error("分析表生成失败", ex);
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "分析表生成失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
            }
            finally
            {
                // Runs on every exit, the early rejections included.
                IsLoadingZBVisible = false;
                Propresscontent = string.Empty;
                Propressbarvalue = 0;
                Propresscontent = string.Empty; 
            }

        }

        List<string> dqdms;
        /// <summary>
        /// The single worker shared by both kinds of generation; the completion handlers or
        /// CancelXZHZ set it back to null.
        /// </summary>
        BackgroundWorker RunningWorker;

        /// <summary>
        /// 生成分析表
        /// </summary>
        public void GenerateXZHZFXB()
        {
            // One RunningWorker is shared by summary and analysis generation. A request made while
            // either is busy is ignored silently.
            if (this.RunningWorker != null && this.RunningWorker.IsBusy)
            {
                return;
            }
            // The dqdms field is written here on the UI thread before the worker starts, and
            // GenerateZongBiao reads it on the worker thread. It must not be reassigned while a
            // run is active.
            dqdms = GetFilterDQDMS();
            if (dqdms == null || dqdms.Count == 0)
            {             
                return;
            }

            if (jbjyztHelper.HasTempData(this.Container, this.DQDM))
            {
                return;
            }
            // The exports take the region set the tables are generated with.
            SavedDQDMS = DQDM;
           

            IsLoadingZBVisible = true;
            IsProgressBarVisible = true;

            this.RunningWorker = new BackgroundWorker();
            // CancelXZHZ relies on this: BackgroundWorker.CancelAsync throws
            // InvalidOperationException when WorkerSupportsCancellation is false.
            this.RunningWorker.WorkerSupportsCancellation = true;
            this.RunningWorker.DoWork += new DoWorkEventHandler(this.RunningWorker_GenerateFXB);
            // The completed handler releases the worker. For a worker started on the UI thread,
            // BackgroundWorker raises this event back on that thread.
            this.RunningWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RunningWorker_RunWorkerCompletedFXB);
            // RunWorkerAsync returns at once; the handlers attached above run the job and release
            // the worker.
            this.RunningWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 生成综表
        /// </summary>
        public void GenerateXZHZZB()
        {
            if (this.RunningWorker != null && this.RunningWorker.IsBusy)
            {
                return;
            }

            // Same filtering and busy guard as GenerateXZHZFXB. An empty or all-invalid DQDM
            // returns without any message.
            dqdms = GetFilterDQDMS();
            if (dqdms == null || dqdms.Count == 0)
            {
                return;
            }

            if (jbjyztHelper.HasTempData(this.Container, this.DQDM))
            {
                return;
            }
            // The exports take the region set the tables are generated with.
            SavedDQDMS = DQDM;

            IsLoadingZBVisible = true;
            IsProgressBarVisible = true;
            this.RunningWorker = new BackgroundWorker();
            this.RunningWorker.WorkerSupportsCancellation = true;
            // Summary-only DoWork, which calls GenerateZongBiao with its completion message on.
            this.RunningWorker.DoWork += new DoWorkEventHandler(this.RunningWorker_DoWork);
            this.RunningWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RunningWorker_RunWorkerCompleted);
            this.RunningWorker.RunWorkerAsync();
        }

        private void UpdatePro(string arg1, double arg2, double arg3, double arg4)
        {
            Propresscontent = arg1;
            // The builder reports a fraction, and the bar takes percent. UpdatePro("正在处理", 0.25,
            // 3, 10) gives a bar value of 25 and the text "3/10正在处理".
            this.Propressbarvalue = arg2 * 100;
            Propresscontent = arg3 + "/" + arg4 + Propresscontent;
        }

        /// <summary>
        /// Closing the screen cancels any generation in progress in the same way as the cancel
        /// command.
        /// </summary>
        public void Unload() 
        {
            CancelXZHZ(null);
        }

        /// <summary>
        /// 导出综表Excel
        /// </summary>
        public void ExportZongBiaoExcel()
        {
            if(ZBSource==null)
            {
                return;
            }
            string strDqdmTemp = string.Empty;
            // The region set of the last generation (or of the first table open, before any
            // generation) takes precedence over the current DQDM, which may have been edited since.
            if(!string.IsNullOrEmpty(SavedDQDMS))
            {
                strDqdmTemp = SavedDQDMS;
            }else
            {
                strDqdmTemp = DQDM;
            }
            if(string.IsNullOrEmpty(strDqdmTemp))
            {
                MessageBox.Show("地区代码为空，请设置！","提示",MessageBoxButton.OK,MessageBoxImage.Asterisk);
                return;
            }
            List<string> dqdmList = strDqdmTemp.Trim().Split(new char[] { ',' }).ToList();
            if (dqdmList == null || dqdmList.Count == 0)
            {
                return;
            }
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            // The filter offers .xls, matching the XLS format the private overload saves.
            dlg.Filter = "Excel File (.xls)|*.xls";
            dlg.FilterIndex = 1;
            // The suggested name carries the codes, e.g. "2016_综表[11,12]".
            dlg.FileName = string.Format("2016_综表[{0}]", strDqdmTemp);
            if (dlg.ShowDialog() == false)
            {
                return;
            }

            this.IsLoadingZBVisible = true;
            this.IsProgressBarVisible = false;

            // This factor scales every exported figure. 1,234,500 becomes 1,234.5 in 千元, 123.45 in
            // 万元 and 0.012345 in 亿元. Any other Unit text, "元" included, keeps 1.
            double zbUnit = 1;
            switch (Unit)
            {
                case "千元":
                    zbUnit = 0.001;
                    break;
                case "万元":
                    zbUnit = 0.0001;
                    break;
                case "亿元":
                    zbUnit = 0.00000001;
                    break;
                default:
                    break;
            }
            try
            {
                // Export runs on a background thread so the dialog returns at once. IsBackground
                // lets the application exit without waiting for it.
                System.Threading.Thread thread = new System.Threading.Thread(() =>
                {
                    try
                    {
                        // Calls the private overload, which returns false when no table produced a
                        // sheet.
                        if (!this.ExportZongBiaoExcel(dlg.FileName, strDqdmTemp,zbUnit))
                        {
                            MessageBox.Show("批量导出综表Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                    }
                    catch (Exception ex)
                    {
                        // On an exception the indicator is hidden and the completion message is
                        // skipped.
                        this.IsLoadingZBVisible = false;
                        log.Error("批量导出Excel失败", ex);
                        MessageBox.Show("批量导出Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    this.IsLoadingZBVisible = false;
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "批量导出Excel完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }));
                });
                thread.IsBackground = true;
                thread.Start();
            }
            catch (Exception ex)
            {
                this.IsLoadingZBVisible = false;
                log.Error("批量导出Excel失败", ex);
                MessageBox.Show("批量导出Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 导出过录表Excel
        /// </summary>
        public void ExportGuoLuBiaoExcel()
        {
            string strDQDM = string.Empty;
            if (!string.IsNullOrEmpty(SavedDQDMS))
            {
                strDQDM = SavedDQDMS;
            }
            else
            {
                strDQDM = DQDM;
            }
            if (string.IsNullOrEmpty(strDQDM))
            {
                MessageBox.Show("地区代码为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // The array form of this list is what the per-table queries receive.
            List<string> savedDQDMSList = strDQDM.Trim().Split(new char[] { ',' }).ToList();
            if (savedDQDMSList == null || savedDQDMSList.Count == 0)
            {
                return;
            }

            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.Description = "请选择文件路径";
            if (folderBrowserDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // One folder per export, named after DQMC and the codes, e.g. "2016_北京[11]_选择汇总过录表".
            // It is reused if it already exists, and the files in it are overwritten.
            string folderPath = Path.Combine(folderBrowserDialog.SelectedPath, string.Format("2016_{0}[{1}]_选择汇总过录表", DQMC, strDQDM));
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            this.IsLoadingZBVisible = true;
            this.IsProgressBarVisible = false;
            try
            {
                System.Threading.Thread thread = new System.Threading.Thread(() =>
                {
                    try
                    {
                        ExportGuoLuBiaoExcel(folderPath, savedDQDMSList.ToArray());
                    }
                    catch (Exception ex)
                    {
                        this.IsLoadingZBVisible = false;
                        log.Error("批量导出过录表失败", ex);
                        MessageBox.Show("批量导出过录表失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }

                    this.IsLoadingZBVisible = false;
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "批量导出过录表完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }));
                });
                thread.IsBackground = true;
                thread.Start();
            }
            catch (Exception ex)
            {
                this.IsLoadingZBVisible = false;
                log.Error("批量导出过录表失败", ex);
                MessageBox.Show("批量导出过录表失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 批量导出选择汇总的分析表
        /// </summary>
        public void ExportFenXiBiaoExcel()
        {
            if (ZBSource == null)
            {
                return;
            }
            string strDqdmTemp = string.Empty;
            if (!string.IsNullOrEmpty(SavedDQDMS))
            {
                strDqdmTemp = SavedDQDMS;
            }
            else
            {
                strDqdmTemp = DQDM;
            }
            if (string.IsNullOrEmpty(strDqdmTemp))
            {
                MessageBox.Show("地区代码为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            List<string> dqdmList = strDqdmTemp.Trim().Split(new char[] { ',' }).ToList();
            if (dqdmList == null || dqdmList.Count == 0)
            {
                return;
            }
            if (dqdmList.Contains("00") || !SameLevel(dqdmList))
            {
                MessageBox.Show("地区代码不是同一级别，无法导出分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            // The .xlsx filter matches the XlsxDefault save in ExportFXBExcel.
            dlg.Filter = "Execl files (*.xlsx)|*.xlsx";
            dlg.FilterIndex = 1;
            // The suggested name uses the current DQMC and DQDM, while the data are read for
            // strDqdmTemp.
            dlg.FileName = string.Format("2016_{0}_{1}_分析表",DQMC,DQDM);
            if (dlg.ShowDialog() == false)
            {
                return;
            }

            this.IsLoadingZBVisible = true;
            this.IsProgressBarVisible = false; 
                      
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
                // ExportFXBExcel catches its own exceptions and returns false instead, which this
                // thread turns into the failure message.
                bool isSuccess = ExportFXBExcel(dlg.FileName, dqdmList);
                this.IsLoadingZBVisible = false;
                Application.Current.Dispatcher.Invoke(new Action(() =>
               {
                   if (!isSuccess)
                   {
                       MessageBox.Show(Application.Current.MainWindow, "批量导出分析表失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                   }
                   else
                   {
                       MessageBox.Show(Application.Current.MainWindow, "批量导出分析表完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                   }                    
               }));
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Writes summary tables to two .xlsx files in a folder, one for the 综1–综4 groups and one
        /// for the rest. The first file is saved and released when the first table outside that
        /// group list is reached, so ZBSource must list all of that group before the others.
        /// </summary>
        private bool ExportZBExcel(string foldPath,string dqdm, double zbUnit)
        {
            if(string.IsNullOrEmpty(foldPath)||string.IsNullOrEmpty(dqdm))
            {
                return false;
            }
           
            Workbook excelWorkBook = null;
            Workbook xlsWorkBook = null;
            
            // Both Spread workbooks are created on the UI thread because they are WPF-side
            // objects.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                excelWorkBook = new Workbook();
                xlsWorkBook = new Workbook();
            }));

            ModelZBInfo zbInfo = null;
            // Tables whose GroupBH is in this list go into the 综1–综4 workbook, and all others go
            // into the 综5–综补 workbook.
            string[] nameArray = { "综1", "综2", "综3", "综3简", "综4", "综4A", "综4B", "综4C", "综4D", "综4简", "综4简A", "综4简B","综4简C","综4简D" };
            for (int i = 0; i < ZBSource.Count; i++)
            {
                zbInfo = ZBSource[i];
                // Uses the same table-name-to-sheet-name mapping as ExportZongBiaoExcel: ZB, then
                // Z, then J, then F are replaced, "表" is appended, and a non-empty LSJBMC is added
                // in parentheses.
                string sheetName = zbInfo.TableName.Replace("ZB", "教财综补");
                sheetName = sheetName.Replace("Z", "教财综");
                sheetName = sheetName.Replace("J", "简");
                sheetName = sheetName.Replace("F", "附");
                sheetName += "表";
                if (!string.IsNullOrEmpty(zbInfo.LSJBMC))
                {
                    sheetName += string.Format("({0})", zbInfo.LSJBMC);
                }

                // A table whose data fails to load, or yields no workbook, is left out of both
                // files.
                ZbForExcel zbService = new ZbForExcel();
                if (!zbService.LoadPrint(dqdm, zbInfo.TableName, zbInfo.LSJBDM.ToString(),zbUnit, true, true))
                {
                    continue;
                }
                Workbook excelWorkBookTemp = zbService.GetExcelWorkBook();
                if (excelWorkBookTemp == null)
                {
                    continue;
                }
                Worksheet sheet = excelWorkBookTemp.ActiveSheet;
                sheet.Name = sheetName;
                if (nameArray.Contains(zbInfo.GroupBH))
                {
                    LoadingWaitZBContent = string.Format("正在处理{0}", sheetName);
                    excelWorkBook.Sheets.Add(sheet);
                }
                else
                {
                    if(excelWorkBook!=null)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                       {
                           using (System.IO.FileStream fs = new System.IO.FileStream(Path.Combine(foldPath, string.Format("2016_综表(综1至综4系列)[{0}].xlsx", dqdm)), System.IO.FileMode.Create, System.IO.FileAccess.Write))
                           {
                               excelWorkBook.SaveExcel(fs, ExcelFileFormat.XLSX, ExcelSaveFlags.SaveAsViewed | ExcelSaveFlags.NoFormulas, null);
                               excelWorkBook = null;
                           }
                       }));
                    }
                    
                    LoadingWaitZBContent = string.Format("正在处理{0}", sheetName);
                    xlsWorkBook.Sheets.Add(sheet);
                }
            }
            // True only when the second workbook received at least one sheet.
            if (xlsWorkBook.Sheets.Count > 0)
            {              
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    using (System.IO.FileStream fs = new System.IO.FileStream(Path.Combine(foldPath, string.Format("2016_综表(综5至综补系列)[{0}].xlsx", dqdm)), System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    {
                        xlsWorkBook.SaveExcel(fs, ExcelFileFormat.XLSX, ExcelSaveFlags.SaveAsViewed | ExcelSaveFlags.NoFormulas, null);
                    }
                }));
                LoadingWaitZBContent = "正在处理...";
                return true;
            }
            LoadingWaitZBContent = "正在处理...";
            return false;
        }

        /// <summary>
        /// Writes every summary table to one .xls file at filePath by passing each sheet through a
        /// temp .xls file and merging the first sheet of each with GemBox; false when no table
        /// yielded a sheet.
        /// </summary>
        private bool ExportZongBiaoExcel(string filePath, string dqdm,double zbUnit)
        {
            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(dqdm))
            {
                return false;
            }
            // The GemBox license is set before the first ExcelFile is created in this method.
            SpreadsheetInfo.SetLicense(Common.GemSpreadSheetHelper.License);
            string tempPath = Path.GetTempPath();
            List<string> tempFilePathList = new List<string>();
            ModelZBInfo zbInfo = null;
            for (int i = 0; i < ZBSource.Count; i++)
            {
                zbInfo = ZBSource[i];
                // The "ZB" replacement has to run before the "Z" one. In this order "ZB3" becomes
                // "教财综补3表" and "Z4J" becomes "教财综4简表". Swapping the two would turn "ZB3" into
                // "教财综B3表", because the "ZB" pattern would no longer match.
                string sheetName = zbInfo.TableName.Replace("ZB", "教财综补");
                sheetName = sheetName.Replace("Z", "教财综");
                sheetName = sheetName.Replace("J", "简");
                sheetName = sheetName.Replace("F", "附");
                sheetName += "表";
                if (!string.IsNullOrEmpty(zbInfo.LSJBMC))
                {
                    sheetName += string.Format("({0})", zbInfo.LSJBMC);
                }

                ZbForExcel zbService = new ZbForExcel();
                // A load failure skips only that table, and the loop goes on with the rest.
                if (!zbService.LoadPrint(dqdm, zbInfo.TableName, zbInfo.LSJBDM.ToString(), zbUnit, true, true))
                {
                    continue;
                }
                Workbook excelWorkBookTemp = zbService.GetExcelWorkBook();
                if (excelWorkBookTemp == null)
                {
                    continue;
                }
                Worksheet sheet = excelWorkBookTemp.ActiveSheet;
                sheet.Name = sheetName;

                LoadingWaitZBContent = string.Format("正在处理{0}", sheetName);
              
                //重新生成表
                using(MemoryStream stream = new MemoryStream())
                {
                    // The Spread workbook is written as XLS to memory, reloaded with GemBox and
                    // saved to the system temp folder under the sheet name. Two tables whose
                    // derived sheet names match write to the same temp path.
                    excelWorkBookTemp.SaveExcel(stream,ExcelFileFormat.XLS,ExcelSaveFlags.SaveAsViewed | ExcelSaveFlags.NoFormulas,null);
                    if(stream.Length>0)
                    {
                        string tempFileName = string.Format("{0}.xls", sheetName);
                        string tempFilePath = Path.Combine(tempPath, tempFileName);
                        stream.Position = 0;
                        // The stream holds XLS bytes, so it is loaded with the XLS options.
                        ExcelFile tempEF = ExcelFile.Load(stream, LoadOptions.XlsDefault);
                        tempEF.Save(tempFilePath, SaveOptions.XlsDefault);
                        tempFilePathList.Add(tempFilePath);
                    }
                }
            }
            if(tempFilePathList.Count>0)
            {
                LoadingWaitZBContent = "正在保存...";
                ExcelFile mainEF = new ExcelFile();
                for (int i = 0; i < tempFilePathList.Count; i++)
                {
                    ExcelFile ef = ExcelFile.Load(tempFilePathList[i], LoadOptions.XlsDefault);
                    // Only the first worksheet of each temp file is copied, in ZBSource order, so
                    // the merged file keeps the table order of the list.
                    mainEF.Worksheets.AddCopy(ef.Worksheets[0].Name,ef.Worksheets[0]);
                }
                mainEF.Save(filePath, SaveOptions.XlsDefault);
                LoadingWaitZBContent = "正在处理...";
                return true;
            }
            LoadingWaitZBContent = "正在处理...";
            return false;
        }
    
        /// <summary>
        /// Writes 过录表 tables into numbered .xls batches in foldPath, each sheet built from one
        /// query per indicator plus optional supplementary data.
        /// </summary>
        private void ExportGLBExcel(string foldPath,string[]dqdmList)
        {
            if(string.IsNullOrEmpty(foldPath)||dqdmList==null||dqdmList.Length==0||GLBSource==null)
            {
                return;
            }
            SpreadsheetInfo.SetLicense(Common.GemSpreadSheetHelper.License);
            ExcelFile mainEF = new ExcelFile();
            IDALGlbInfo dalGlb = DALResolver.Instance.Resolve<IDALGlbInfo>();
            for (int i = 0; i < GLBSource.Count; i++)
            {
                ModelGLBInfo glbTable = GLBSource[i];
                if(glbTable==null)
                {
                    continue;
                }
                if(mainEF==null)
                {
                    mainEF = new ExcelFile();
                }
                bool containZLH = false;
                Common.DataTableEx dtex = null;
                string tableName = glbTable.TableName.ToLower() + "_xzhz";
                List<Common.DataTableEx> listdt = new List<Common.DataTableEx>();
                ObservableCollection<ModelGLBIndicator> indicatorList = dalGlb.SelectIndicators(glbTable.TableName);
                for (int j = 0; j < indicatorList.Count; j++)
                {
                    ModelGLBIndicator glbIndicator = indicatorList[j];
                    if(glbIndicator == null)
                    {
                        continue;
                    }
                    // An indicator with xuhao 0 marks supplementary data rather than an indicator
                    // table. It is fetched once through GetXZHZBuChongZiLiao after the loop.
                    if(glbIndicator.xuhao==0)
                    {
                        containZLH = true;
                        continue;
                    }
                    // XXDMS and XXLBDMS reach the query as raw comma-separated text.
                    DataTable dt = dalGlb.SelectDataTableForXZHZ(tableName, dqdmList, glbIndicator.xuhao, glbTable.LSJBDM, XXDMS, XXLBDMS);
                    if(dt==null)
                    {
                        continue;
                    }
                    // The total row is added before the table is wrapped, so it is the first row
                    // the sheet generator sees.
                    AddXZHZHeJiRow(dt);
                    dtex = new Common.DataTableEx();
                    dtex.Indicator = glbIndicator.zhibiao;
                    dtex.DataTable = dt;
                    dtex.TableIndex = glbTable.ZBBH;
                    dtex.Theme1 = glbTable.biaoti1;
                    // Theme2 stays null when biaoti2 is empty.
                    if (!string.IsNullOrEmpty(glbTable.biaoti2))
                    {
                        // LSJBDM 0 swaps "地方" in biaoti2 for "合计" and 1 swaps it for "中央". Any
                        // other value keeps the title as it is.
                        switch(glbTable.LSJBDM)
                        { 
                            case 0:
                                dtex.Theme2 = glbTable.biaoti2.Replace("地方", "合计");
                              
                                break;
                            case 1:
                                dtex.Theme2 = glbTable.biaoti2.Replace("地方", "中央");
                                break;
                            default:
                                dtex.Theme2 = glbTable.biaoti2;
                                break;
                        }
                    }
                    listdt.Add(dtex);                  
                }

                // The progress text uses the last indicator's Theme2, or nothing when no indicator
                // returned data.
                LoadingWaitZBContent = string.Format("正在处理{0}表_{1}", glbTable.ZBBH, dtex != null ? dtex.Theme2 : string.Empty);
                DataTable bcTable = null;
                if (containZLH)
                {
                    bcTable = dalGlb.GetXZHZBuChongZiLiao(tableName, dqdmList, glbTable.LSJBDM, XXDMS, XXLBDMS);
                    AddXZHZHeJiRow(bcTable);
                }
                // The supplementary table may be null and is passed as it is.
                ExcelFile ef = GuoLuTableGenerateHelper.GenerateGuoLuTables(listdt, bcTable, null);

                if (ef != null)
                {
                    ExcelWorksheet sheet = ef.Worksheets[0];
                    string sheetName = glbTable.ZBBH + "_" + glbTable.biaoti2;
                    mainEF.Worksheets.AddCopy(sheetName, sheet);                  
                }
                // Tables are written in batches. With 25 tables, file _1 holds tables 0–10, _2
                // holds 11–20 and _3 holds 21–24. After each save mainEF is recreated at the top
                // of the loop.
                if(i>0)
                {
                    if(i%10==0)
                    {
                        using (FileStream fs = new FileStream(Path.Combine(foldPath, string.Format("2016_过录表[{0}]_{1}.xls", string.Join(",",dqdmList), i/10)), FileMode.Create, FileAccess.ReadWrite))
                        {
                            fs.Position = 0;
                            mainEF.Save(fs, SaveOptions.XlsDefault);
                            mainEF = null;
                            fs.Flush();
                            fs.Close();
                        }
                    }
                    else if(i==GLBSource.Count-1)
                    {
                        using (FileStream fs = new FileStream(Path.Combine(foldPath, string.Format("2016_过录表[{0}]_{1}.xls",string.Join(",",dqdmList), i / 10 + 1)), FileMode.Create, FileAccess.ReadWrite))
                        {
                            fs.Position = 0;
                            mainEF.Save(fs, SaveOptions.XlsDefault);
                            mainEF = null;
                            fs.Flush();
                            fs.Close();
                        }
                    }
                }
            }
            LoadingWaitZBContent = "正在处理...";
        }

        /// <summary>
        /// 导出过录表，一张表一个文件
        /// </summary>
        private void ExportGuoLuBiaoExcel(string folderPath,string[] dqdmList)
        {
            if (string.IsNullOrEmpty(folderPath) || dqdmList == null || dqdmList.Length == 0 || GLBSource == null)
            {
                return;
            }
            SpreadsheetInfo.SetLicense(Common.GemSpreadSheetHelper.License);
            IDALGlbInfo dalGlb = DALResolver.Instance.Resolve<IDALGlbInfo>();
            for (int i = 0; i < GLBSource.Count; i++)
            {
                ModelGLBInfo glbTable = GLBSource[i];
                if (glbTable == null)
                {
                    continue;
                }
                bool containZLH = false;
                Common.DataTableEx dtex = null;
                // The data source name is the lower-cased TableName plus "_xzhz", so "ABC" reads
                // "abc_xzhz".
                string tableName = glbTable.TableName.ToLower() + "_xzhz";
                List<Common.DataTableEx> listdt = new List<Common.DataTableEx>();
                ObservableCollection<ModelGLBIndicator> indicatorList = dalGlb.SelectIndicators(glbTable.TableName);
                for (int j = 0; j < indicatorList.Count; j++)
                {
                    ModelGLBIndicator glbIndicator = indicatorList[j];
                    if (glbIndicator == null)
                    {
                        continue;
                    }
                    if (glbIndicator.xuhao == 0)
                    {
                        containZLH = true;
                        continue;
                    }
                    // Each data indicator becomes one DataTableEx, so a table with five data
                    // indicators gives listdt five entries.
                    DataTable dt = dalGlb.SelectDataTableForXZHZ(tableName, dqdmList, glbIndicator.xuhao, glbTable.LSJBDM, XXDMS,XXLBDMS);
                    if (dt == null)
                    {
                        continue;
                    }
                    AddXZHZHeJiRow(dt);
                    dtex = new Common.DataTableEx();
                    dtex.Indicator = glbIndicator.zhibiao;
                    dtex.DataTable = dt;
                    dtex.TableIndex = glbTable.ZBBH;
                    dtex.Theme1 = glbTable.biaoti1;
                    if (!string.IsNullOrEmpty(glbTable.biaoti2))
                    {
                        switch (glbTable.LSJBDM)
                        {
                            case 0:
                                dtex.Theme2 = glbTable.biaoti2.Replace("地方", "合计");

                                break;
                            case 1:
                                dtex.Theme2 = glbTable.biaoti2.Replace("地方", "中央");
                                break;
                            default:
                                dtex.Theme2 = glbTable.biaoti2;
                                break;
                        }
                    }
                    listdt.Add(dtex);
                }

                LoadingWaitZBContent = string.Format("正在处理{0}表_{1}", glbTable.ZBBH, dtex != null ? dtex.Theme2 : string.Empty);
                DataTable bcTable = null;
                if (containZLH)
                {
                    bcTable = dalGlb.GetXZHZBuChongZiLiao(tableName, dqdmList, glbTable.LSJBDM,XXDMS,XXLBDMS);
                    AddXZHZHeJiRow(bcTable);
                }
                ExcelFile ef = GuoLuTableGenerateHelper.GenerateGuoLuTables(listdt, bcTable, null);

                if (ef != null)
                {
                    ExcelWorksheet sheet = ef.Worksheets[0];

                    // Each table becomes its own .xlsx file named after ZBBH and, when present,
                    // biaoti2. A later table with the same name overwrites the earlier file.
                    string sheetName = string.IsNullOrEmpty(glbTable.biaoti2) ? glbTable.ZBBH + "表" : glbTable.ZBBH + "表_" + glbTable.biaoti2;
                    string fileName = string.Format("{0}.xlsx", sheetName);
                    string filePath = Path.Combine(folderPath, fileName);
                    // The sheet is renamed to match the file, e.g. "3表_地方" for ZBBH 3 with biaoti2
                    // 地方.
                    sheet.Name = sheetName;
                    ef.Save(filePath, SaveOptions.XlsxDefault);
                    // Only the last indicator's DataTable and the list are cleared once the file
                    // is written.
                    if (dtex != null)
                    {
                        dtex.DataTable.Clear();
                    }
                    listdt.Clear();
                    ef = null;
                }                
            }
            LoadingWaitZBContent = "正在处理...";
        }

        /// <summary>
        /// 方便计算合计行
        /// </summary>
        private void AddXZHZHeJiRow(DataTable dataTable)
        {
            // An empty table gets no 合计 row. A null table is not accepted here, because Rows is
            // read directly.
            if (dataTable.Rows.Count == 0)
            {
                return;
            }
            DataRow newRow = dataTable.NewRow();
            newRow["dqmc"] = "合计";
            foreach (object col in dataTable.Columns)
            {
                string colName = col.ToString();
                // Only columns whose name starts with "z" or "Z" are totalled. Every other column
                // of the 合计 row except dqmc stays DBNull.
                if (colName.StartsWith("z",StringComparison.CurrentCultureIgnoreCase))
                {
                    int indexnum = 0;
                    // indexnum is only a switch: 1 when any school-category or school-code filter
                    // is set.
                    if (string.IsNullOrEmpty(this.XXLBDMS)&& string.IsNullOrEmpty(XXDMS))
                    {
                        indexnum = 0;
                    }
                    else
                    {
                        indexnum = 1;
                    }                    
                    long total = 0;
                    // With a school-category or school-code filter, only rows with levelnum = 4
                    // are summed. Without one, every row is summed. The table must have the dqmc
                    // column, and also the levelnum column in the filtered case.
                    if(indexnum!=0) 
                    {
                        // With the filter on, rows at other levels are left out: a level-3 row of
                        // 10 and a level-4 row of 20 give 20.
                        DataRow[] arrayRow = dataTable.Select("levelnum=4");
                        if (arrayRow != null)
                        {
                            foreach (DataRow row in arrayRow)
                            {
                                // Convert.ToInt64 throws on DBNull and rounds fractions to the
                                // nearest even number, so 2.5 adds 2 and 3.5 adds 4.
                                total += Convert.ToInt64(row[colName]);
                            }
                        }                      
                    }else
                    {
                        foreach(DataRow row in dataTable.Rows)
                        {
                            total += Convert.ToInt64(row[colName]);
                        }
                    }                   
                    newRow[colName] = total;
                }
            }
            // The 合计 row goes to index 0 and is added after the totals are taken, so it never
            // counts itself. Rows of 10 and 20 give a first row of 30.
            dataTable.Rows.InsertAt(newRow, 0);
        }

        /// <summary>
        /// 导出汇总分析表excel所有表到一个文件中
        /// </summary>
        private bool ExportFXBExcel(string filePath, List<string> dqdms)
        {
            try
            {
                if (dqdms == null || dqdms.Count == 0)
                {
                    return false;
                }
                // A nine-digit first code below city level, e.g. "110101001", returns true without
                // writing a file. SetFenXiBiaoHuiZongButtonVisible and GenerateZongBiao use the
                // same test.
                if(dqdms[0].Length==9&& !dqdms[0].EndsWith("0000000")&&!dqdms[0].EndsWith("00000"))
                {
                    return true;
                }
                ExcelFile ef = null;
                SpreadsheetInfo.SetLicense("GEMBOX-LICENSE-KEY");
                // mainEF collects one copied sheet per analysis table and is saved once after the
                // loop.
                ExcelFile mainEF = new ExcelFile();
                Workbook excelWorkBook = null;

                // The Spread workbook and GcSpreadSheet are created and used through
                // Dispatcher.Invoke because WPF objects may be touched only on the thread that
                // owns them.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    excelWorkBook = new Workbook();
                }));

                bool sheng, shi, xian;
                ModelFXBInfo fxbInfo = null;
                for (int i = 0; i < FXBSource.Count; i++)
                {
                    fxbInfo = FXBSource[i];
                    string strDQDM = fxbInfo.FXBBH;
                    //这里判断是否是省，市还是县的汇总
                    GuoLu currGuoLu = GetGuoLuJiCi(dqdms[0]);
                    switch (currGuoLu)
                    {
                        case GuoLu.Sheng:
                            sheng = true;
                            shi = false;
                            xian = false;
                            break;
                        case GuoLu.Shi:
                            sheng = false;
                            shi = true;
                            xian = false;
                            break;
                        case GuoLu.Xian:
                            sheng = false;
                            shi = false;
                            xian = true;
                            break;
                        default:
                            sheng = true;
                            shi = false;
                            xian = false;
                            break;
                    }

                    // The lsjbdm suffix is only part of the progress text and is not passed to the
                    // sheet generator.
                    if (!string.IsNullOrEmpty(fxbInfo.lsjbdm))
                    {
                        strDQDM += fxbInfo.lsjbdm;
                    }                    
                    this.LoadingWaitZBContent = string.Format("正在处理{0}", strDQDM);
                    // The pause adds 50 ms per table, two seconds over 40 tables.
                    Thread.Sleep(50);

                    using (MemoryStream ms = new MemoryStream())
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            // The generator gets the whole region list and the level flags chosen
                            // above.
                            GcSpreadSheet gs = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheetXZHZ(dqdms, fxbInfo, sheng, shi, xian);
                            if (gs != null)
                            {
                                gs.SaveExcel(ms, ExcelFileFormat.XLSX, ExcelSaveFlags.SaveAsViewed | ExcelSaveFlags.NoFormulas);
                                if (ms.Length != 0)
                                {
                                    ms.Position = 0;
                                    // Each analysis sheet goes through an XLSX stream into GemBox,
                                    // and only its active worksheet is copied into mainEF in
                                    // FXBSource order.
                                    ef = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
                                    mainEF.Worksheets.AddCopy(ef.Worksheets.ActiveWorksheet.Name, ef.Worksheets.ActiveWorksheet);
                                }
                            }
                        }));
                    }                                       
                }
                mainEF.Save(filePath, SaveOptions.XlsxDefault);
                return true;
            }
            catch(Exception ex)
            {
                log.Error("导出分析表Excel出错",ex);
                return false;
            }
            finally
            {
                this.LoadingWaitZBContent = "正在处理...";
            }
        }

        private DataGridRow GetDataGridRow(MouseButtonEventArgs e)
        {
            // Only events whose Source is a DataGrid are handled; anything else gives null.
            DataGrid dg = e.Source as DataGrid;
            if(dg==null)
            {
                return null;
            }
            Point HitPos = e.GetPosition(dg);
            // Walks up from the hit-tested element to its DataGridRow. A click on a header or an
            // empty area returns null.
            DependencyObject element = dg.InputHitTest(HitPos) as DependencyObject;
            while(element!=null)
            {
                if(element is DataGridRow)
                {
                    break;
                }
                element = VisualTreeHelper.GetParent(element);
            }
            if(element == null)
            {
                return null;
            }
            return element as DataGridRow;
        }

        /// <summary>
        /// "11" gives Sheng, "1101" gives Shi, and both "110101" and "110000000" give Xian.
        /// </summary>
        private GuoLu GetGuoLuJiCi(string dqdm)
        {
            // Nine-character and unexpected lengths fall through to Xian.
            GuoLu guoLu = GuoLu.Xian;
            switch (dqdm.Length)
            {
                case 2:
                    guoLu = GuoLu.Sheng;
                    break;
                case 4:
                    guoLu = GuoLu.Shi;
                    break;
                case 6:
                    guoLu = GuoLu.Xian;
                    break;
            }
            return guoLu;
        }

        /// <summary>
        /// Region level for analysis sheets: province for 2-character codes, city for 4 and county
        /// otherwise.
        /// </summary>
        public enum GuoLu
        {
            Sheng,
            Shi,
            Xian
        }

        /// <summary>
        /// Shows the analysis-summary action unless the region set starts at county level in
        /// nine-digit form.
        /// </summary>
        private void SetFenXiBiaoHuiZongButtonVisible()
        {
            // Reads the filtered list, so codes dropped as covered by a province or city do not
            // affect the result.
            List<string> listDQDM = GetFilterDQDMS();
            if (listDQDM == null || listDQDM.Count == 0)
            {
                return;
            }         
            bool isVisible = true;
            foreach (string strdm in listDQDM)
            {
                // The flag becomes false when the filtered list starts with a nine-digit code
                // below city level. The loop stops at the first code that is not such a code.
                if (strdm.Length != 9 || strdm.EndsWith("0000000") || strdm.EndsWith("00000"))
                {
                    break;
                }
                isVisible = false;
            }
            // "110000000,110101001" gives true and "110101001,110000000" gives false; an empty
            // filtered list returns earlier and leaves the previous value.
            IsFenXiBiaoHuiZongVisible = isVisible;
        }

        private string GetGXSXValue()
        {
            // Null when nothing is chosen, like the other unset filters.
            if(string.IsNullOrEmpty(GXSX))
            {
                return null;
            }
            string value = string.Empty;
            // Matches the exact display strings added in InitGXSXItems, so both must change
            // together. "1;3" and "2;3" include code 3 because those schools are both. Text
            // outside the list gives an empty string, not null.
            switch (GXSX)
            {
                case "非“211”学校或“985”学校":
                    value = "0";
                    break;
                case "“211”学校":
                    value = "1;3";
                    break;
                case "“985”学校":
                    value = "2;3";
                    break;
                case "既是“211”学校又同时是“985”学校":
                        value = "3";
                    break;
                case "全部高校":
                    value = "0;1;2;3";
                    break;
            }
            return value;
        }
    }
}
