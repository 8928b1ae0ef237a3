/*
 * Holds the settings of a selection-summary dialog and turns them into background generation jobs
 * and Excel exports. The settings are region, affiliation, school-category and school code lists,
 * each typed as a comma-separated string, plus six classification filters. GenerateXZHZZB and
 * GenerateXZHZFXB filter the region codes and then run a single BackgroundWorker at a time. Its
 * DoWork handler drives ZbDataBuildXzhz once per region code, or FXBDataBuild_xzhz once for the
 * whole list, and reports through UpdatePro into the bound progress properties. CancelXZHZ, which
 * Unload also calls, stops work by clearing DataBuild.CanGenerateData and setting Cancelsign.
 * Double-clicking a leaf row opens a modal MDI window, and ExportAllExcel writes ZB, GLB and FXB
 * workbooks from parallel tasks that build their spreadsheet controls through the application
 * dispatcher.
 */
using Beldevo.Common;
using Beldevo.DataAccess.GlbInfo;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using IxvoLia.Model;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using log4net;
using WPF.MDI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Beldevo.Module2015.buildforms;
using DataTableEx = IxvoLia.Common.DataTableEx;
using GemSpreadSheetHelper = Beldevo.Year_2017_Rep.Common.GemSpreadSheetHelper;

namespace Beldevo.Module2015.PlanDialogs
{
    public class XzhzViewModel_2015 : ViewModelBase
    {
        #region 字段
        /// <summary>
        /// Logger shared by the cancel, generation and export paths; each failure is logged here
        /// and also shown to the user in a message box.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(typeof(XzhzViewModel_2015));

        /// <summary>
        /// Each code tooltip starts with only the comma-separator hint. The DQDM, LSGXDMS, XXLBDMS
        /// and XXDMS setters replace it with the same hint followed by the value just set.
        /// </summary>
        string _DQDMToolTip = "多个地区代码以英文字符逗号分开;";
        /// <summary>
        /// The name tooltips start empty and only get text once the matching name property is set,
        /// which then prefixes a fixed label.
        /// </summary>
        string _DQMCToolTip = string.Empty;
        string _LSGXDMToolTip = "多个隶属关系代码以英文字符逗号分开;";
        string _LSGXMCToolTip = string.Empty;
        string _XXLBDMToolTip = "多个学校类别代码以英文字符逗号分开;";
        string _XXLBMCToolTip = string.Empty;
        string _XXDMToolTip = "多个学校代码以英文字符逗号分开;";
        string _XXMCToolTip = string.Empty;

        /// <summary>
        /// The six classification filters start empty and are copied as they stand onto every
        /// ZbDataBuildXzhz in RunningWorker_DoWork. Their intended values are the dictionary values
        /// built by the Init methods, such as "sxq".
        /// </summary>
        private string _XZQH = string.Empty;
        private string _SXMZ = string.Empty;
        private string _GMLQ = string.Empty;
        private string _LPTK = string.Empty;
        private string _JJSX = string.Empty;
        private string _BJSX = string.Empty;
        #endregion

        #region 构造函数
        /// <summary>
        /// Wires the commands, fills the six option dictionaries before any binding can read them,
        /// and preselects the account's region code.
        /// </summary>
        public XzhzViewModel_2015()
        {
            // Only four commands are created here: StringArgCommand, the ZB and FXB double-click
            // commands, and CancelXZHZCmd.
            this.StringArgCommand = new RelayCommand<string>(this.StringArgCommandExecute);
            this.OnMouseDoubleClickZBTableListCommand = new RelayCommand<MouseButtonEventArgs>(this.OnMouseDoubleClickZBTableListExecute);
            this.OnMouseDoubleClickFXBTableListCommand = new RelayCommand<MouseButtonEventArgs>(this.OnMouseDoubleClickFXBTableListExecute);
            this.CancelXZHZCmd = new RelayCommand<object>(this.CancelXZHZ);

            // Each Init method returns at once if its dictionary already exists, so calling them
            // again never re-adds keys. Dictionary.Add would throw on a duplicate key.
            this.InitXZQHItems();
            this.InitSXMZItems();
            this.InitGMLQItems();
            this.InitBJSXItems();
            this.InitJJSXItems();
            this.InitLPTKItems();
            // An account code of "00" leaves DefaulfDQDM null. That code is refused by the FXB
            // paths and makes GetFilterDQDMS keep only "00".
            if (Beldevo.Configuration.UserContext.Instance.Account.DQDM != "00")
            {
                DefaulfDQDM = Beldevo.Configuration.UserContext.Instance.Account.DQDM;
            }
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// Keys are the labels shown to the user and values are the short codes that end up in
        /// XZQH. The order of the Add calls gives the display order when a control enumerates the
        /// dictionary.
        /// </summary>
        private void InitXZQHItems()
        {
            if (XZQHItems != null)
            {
                return;
            }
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
        /// <summary>
        /// Two options. SXMZItems raises no change notification, so the list has to exist before a
        /// view binds to it, which the constructor ensures.
        /// </summary>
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
        /// <summary>
        /// Two options feeding GMLQ. Like SXMZItems, the property raises no change notification, so
        /// it is filled once here.
        /// </summary>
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
        /// <summary>
        /// Two options feeding BJSX, built once by the same null-guarded pattern as the other Init
        /// methods.
        /// </summary>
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
        /// <summary>
        /// Three options feeding JJSX. The label is the key, so labels must stay unique or Add
        /// throws.
        /// </summary>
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

        /// <summary>
        /// The largest option set, feeding LPTK. The first entry is the "not in any area" choice,
        /// and each of the others maps a named area to its short code.
        /// </summary>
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

        #endregion

        #region 属性
        /// <summary>
        /// MDI host that both double-click handlers add their modal windows to. It must be assigned
        /// before a double-click, because Container.Children is read without a null check.
        /// </summary>
        public MdiContainer Container
        {
            get { return _MdiContainer; }
            set { _MdiContainer = value; }
        }

        /// <summary>
        /// Table list for the ZB side. ExportAllExcel returns at once while it is null, and
        /// ExportZBExcel turns each entry into one sheet.
        /// </summary>
        public ObservableCollection<ModelZBInfo> ZBSource
        {
            get { return this._ZBSource; }
            set
            {
                this._ZBSource = value;
                RaisePropertyChanged("ZBSource");
            }
        }

        /// <summary>
        /// Bound row of the ZB list; the ZB double-click handler opens a window only when this row
        /// is a leaf node.
        /// </summary>
        public ModelZBInfo SelectedZbInfo
        {
            get { return this._SelectedZbInfo; }
            set
            {
                this._SelectedZbInfo = value;
                RaisePropertyChanged("SelectedZbInfo");
            }
        }

        /// <summary>
        /// Table list for the GLB export. ExportGLBExcel does nothing while it is null, and it
        /// writes one sheet per non-null entry.
        /// </summary>
        public ObservableCollection<ModelGLBInfo> GLBSource
        {
            get { return this._GLBSource; }
            set
            {
                this._GLBSource = value;
                RaisePropertyChanged("GLBSource");
            }
        }

        public ModelGLBInfo SelectedGlbInfo
        {
            get { return this._SelectedGlbInfo; }
            set
            {
                this._SelectedGlbInfo = value;
                RaisePropertyChanged("SelectedGlbInfo");
            }
        }

        /// <summary>
        /// Table list for the FXB side; ExportFXBExcel writes one sheet per entry into each
        /// region's workbook.
        /// </summary>
        public ObservableCollection<ModelFXBInfo> FXBSource
        {
            get { return this._FXBSource; }
            set
            {
                this._FXBSource = value;
                RaisePropertyChanged("FXBSource");
            }
        }

        /// <summary>
        /// Bound row of the FXB list; it is read once at the start of the double-click handler and
        /// that copy is used from then on.
        /// </summary>
        public ModelFXBInfo SelectedFxbInfo
        {
            get { return this._SelectedFxbInfo; }
            set
            {
                this._SelectedFxbInfo = value;
                RaisePropertyChanged("SelectedFxbInfo");
            }
        }

        /// <summary>
        /// Chosen plan, passed unchanged as FaxxInfo to both windows opened by the double-click
        /// handlers.
        /// </summary>
        public ModelFaxxInfo SelectedFangAn
        {
            get { return this._SelectedFangAn; }
            set
            {
                this._SelectedFangAn = value;
                RaisePropertyChanged("SelectedFangAn");
            }
        }

        /// <summary>
        /// Unlike the five dictionaries below, this property raises a change notification when
        /// replaced.
        /// </summary>
        public Dictionary<string, object> XZQHItems
        {
            get { return _xzqhItems; }
            set
            {
                _xzqhItems = value;
                RaisePropertyChanged("XZQHItems");
            }
        }

        public Dictionary<string, object> SXMZItems
        {
            get
            {
                return _sxmzItems;
            }
            set
            {
                _sxmzItems = value;
            }
        }
        public Dictionary<string, object> GMLQItems
        {
            get
            {
                return _gmlqItems;
            }
            set
            {
                _gmlqItems = value;
            }
        }
        public Dictionary<string, object> BJSXItems
        {
            get
            {
                return _bjsxItems;
            }
            set
            {
                _bjsxItems = value;
            }
        }
        public Dictionary<string, object> JJSXItems
        {
            get
            {
                return _jjsxItems;
            }
            set
            {
                _jjsxItems = value;
            }
        }
        public Dictionary<string, object> LPTKItems
        {
            get { return _lptkItems; }
            set
            {
                _lptkItems = value;
            }
        }
        
        /// <summary>
        /// Preselected region code. The constructor fills it from the account unless the account
        /// code is "00".
        /// </summary>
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

        private string _DefaulfDQDM;


        /// <summary>
        /// Comma-separated region codes and the main input of every generation and export path.
        /// Only the whole string is trimmed, so "11, 12" splits into "11" and " 12", and the
        /// three-character " 12" then fails the equal-length test in SameLevel.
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
                RaisePropertyChanged("DQDM");
                DQDMToolTip = "多个地区代码以英文字符逗号分开;当前选择的地区代码：" + this._DQDM;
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
                RaisePropertyChanged("DQDMToolTip");
            }
        }

        /// <summary>
        /// Region names that go with DQDM. Setting it only rewrites DQMCToolTip; no code in this
        /// class reads the names back.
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
                RaisePropertyChanged("DQMC");

                DQMCToolTip = "当前选择的地区名称：" + this._DQMC;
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
                RaisePropertyChanged("DQMCToolTip");
            }
        }

        public string ExistingDQDMS
        {
            get;
            set;
        }

        public string ExistingDQMCS
        {
            get;
            set;
        }

        /// <summary>
        /// Raises no notification. The double-click handlers fill it from DQDM only while it is
        /// empty, and ExportAllExcel prefers it over DQDM, so once set it keeps earlier codes even
        /// after DQDM changes.
        /// </summary>
        public string SavedDQDMS
        {
            get { return _SavedDQDMS; }
            set
            {
                _SavedDQDMS = value;
            }
        }

        /// <summary>
        /// Comma-separated affiliation codes, split by GetLSGXList for the ZB builder and by
        /// GetLSGXShortList for numeric callers.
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
                RaisePropertyChanged("LSGXDMS");

                LSGXDMToolTip = "多个隶属关系代码以英文字符逗号分开;当前选择的隶属关系代码：" + this._LSGXDMS;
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
                RaisePropertyChanged("LSGXDMToolTip");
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
                RaisePropertyChanged("LSGXMCS");

                LSGXMCToolTip = "当前选择的隶属关系名称：" + this._LSGXMCS;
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
                RaisePropertyChanged("LSGXMCToolTip");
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

        /// <summary>
        /// Comma-separated school-category codes; GetXXLBDMList and GetXXLBDMShortList parse it the
        /// same way as the affiliation list.
        /// </summary>
        public string XXLBDMS
        {
            get
            {
                return this._XXLBDMS;
            }
            set
            {
                this._XXLBDMS = value;
                RaisePropertyChanged("XXLBDMS");

                XXLBDMToolTip = "多个学校类别代码以英文字符逗号分开;当前选择的学校类别代码：" + this._XXLBDMS;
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
                RaisePropertyChanged("XXLBDMToolTip");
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
                RaisePropertyChanged("XXLBMCS");

                XXLBMCToolTip = "当前选择的学校类别名称：" + this._XXLBMCS;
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
                RaisePropertyChanged("XXLBMCToolTip");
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

        /// <summary>
        /// Comma-separated school codes, split by GetXXDMList and passed to each ZbDataBuildXzhz as
        /// XxdmsXzhz.
        /// </summary>
        public string XXDMS
        {
            get
            {
                return this._XXDMS;
            }
            set
            {
                this._XXDMS = value;
                RaisePropertyChanged("XXDMS");

                XXDMToolTip = "多个学校代码以英文字符逗号分开;当前选择的学校代码：" + this._XXDMS;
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
                RaisePropertyChanged("XXDMToolTip");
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
                RaisePropertyChanged("XXMCS");

                XXMCToolTip = "当前选择的学校名称：" + this._XXMCS;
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
                RaisePropertyChanged("XXMCToolTip");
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
        /// The chosen XZQH option value. It stays an empty string until bound and is passed through
        /// unchanged to the ZB builder.
        /// </summary>
        public string XZQH
        {
            get { return this._XZQH; }
            set
            {
                this._XZQH = value;
                RaisePropertyChanged("XZQH");
            }
        }

        public string SXMZ
        {
            get { return this._SXMZ; }
            set
            {
                this._SXMZ = value;
                RaisePropertyChanged("SXMZ");
            }
        }

        public string GMLQ
        {
            get { return this._GMLQ; }
            set
            {
                this._GMLQ = value;
                RaisePropertyChanged("GMLQ");
            }
        }

        public string LPTK
        {
            get { return this._LPTK; }
            set
            {
                this._LPTK = value;
                RaisePropertyChanged("LPTK");
            }
        }

        public string JJSX
        {
            get { return this._JJSX; }
            set
            {
                this._JJSX = value;
                RaisePropertyChanged("JJSX");
            }
        }

        public string BJSX
        {
            get { return this._BJSX; }
            set
            {
                this._BJSX = value;
                RaisePropertyChanged("BJSX");
            }
        }
        /// <summary>
        /// 进度条可见性
        /// </summary>
        public bool IsProgressBarVisible
        {
            // The two Generate methods set this to true, and ExportAllExcel sets it to false. No
            // code in this class sets it back after generation.
            get
            {
                return this._IsProgressBarVisible;
            }
            set
            {
                this._IsProgressBarVisible = value;
                RaisePropertyChanged("IsProgressBarVisible");
            }
        }
        /// <summary>
        /// 区域忙可见性
        /// </summary>
        public bool IsLoadingZBVisible
        {
            // Busy indicator shown by generation and export. The setter below resets the busy text
            // each time it turns on.
            get
            {
                return this._IsLoadingZBVisible;
            }
            set
            {
                this._IsLoadingZBVisible = value;
                RaisePropertyChanged("IsLoadingZBVisible");

                // Showing the indicator always restores the default busy text, so any text written
                // to LoadingWaitZBContent earlier is lost when the next job starts.
                if (value)
                {
                    LoadingWaitZBContent = "正在处理...";
                }
            }
        }

        public string LoadingWaitZBContent
        {
            get
            {
                return _LoadingWaitZBContent;
            }
            set
            {
                _LoadingWaitZBContent = value;
                RaisePropertyChanged("LoadingWaitZBContent");
            }
        }

        /// <summary>
        /// Progress text. UpdatePro writes it as "done/total" followed by the builder's message,
        /// for example "3/12" plus the text.
        /// </summary>
        public string Propresscontent
        {
            get { return _Propresscontent; }
            set { _Propresscontent = value;

            RaisePropertyChanged("Propresscontent");
            }
        }	

        /// <summary>
        /// Progress on a 0–100 scale: UpdatePro multiplies the fraction it receives by 100, so 0.25
        /// shows as 25. It is reset to 0 after each code and at cancel.
        /// </summary>
        public double Propressbarvalue
        {
            get { return _Propressbarvalue; }
            set { _Propressbarvalue = value;
            this.RaisePropertyChanged("Propressbarvalue");
            }

        }

        /// <summary>
        /// Display unit read by ExportAllExcel. The default "元", or any text other than the three
        /// larger units, keeps the scale factor at 1.
        /// </summary>
        public string Unit
        {
            get { return _Unit; }
            set
            {
                _Unit = value;
                RaisePropertyChanged("Unit");
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// Raised by StringArgCommand with the command parameter, so the view can react to string
        /// commands without this class knowing which one was sent.
        /// </summary>
        public event Action<string> StringArgCommandHandler;
        #endregion

        #region 命令
        /// <summary>
        /// The GLB double-click command has a property but is not assigned in the constructor, so
        /// it stays null unless set from outside.
        /// </summary>
        public RelayCommand<string> StringArgCommand { get { return _StringArgCommand; } set { _StringArgCommand = value; } }
        public RelayCommand<MouseButtonEventArgs> OnMouseDoubleClickZBTableListCommand { get { return _OnMouseDoubleClickZBTableListCommand; } set { _OnMouseDoubleClickZBTableListCommand = value; } }
        public RelayCommand<MouseButtonEventArgs> OnMouseDoubleClickGLBTableListCommand { get { return _OnMouseDoubleClickGLBTableListCommand; } set { _OnMouseDoubleClickGLBTableListCommand = value; } }
        public RelayCommand<MouseButtonEventArgs> OnMouseDoubleClickFXBTableListCommand { get { return _OnMouseDoubleClickFXBTableListCommand; } set { _OnMouseDoubleClickFXBTableListCommand = value; } }
        public RelayCommand<object> CancelXZHZCmd { get { return _CancelXZHZCmd; } set { _CancelXZHZCmd = value; } }
        #endregion

        /// <summary>
        /// Builder for the region code being processed in RunningWorker_DoWork. It is set to null
        /// after each BuildData call returns.
        /// </summary>
        Beldevo.Module2015.buildforms.ZbDataBuildXzhz signzb;

        /// <summary>
        /// Set by CancelXZHZ and reset to false at the start of RunningWorker_DoWork. The ZB loop
        /// checks it before each code and again before showing the completion message.
        /// </summary>
        bool Cancelsign = false;

        /// <summary>
        /// Filtered region codes stored by both Generate methods just before the worker starts.
        /// RunningWorker_DoWork loops over them.
        /// </summary>
        List<string> dqdms;

        /// <summary>
        /// One worker shared by ZB and FXB generation. A busy worker makes both Generate methods
        /// return, and each completion handler clears the field so the next job can start.
        /// </summary>
        private BackgroundWorker RunningWorker;

        /// <summary>
        /// Cancelling works through the two flags that RunningWorker_DoWork reads between regions.
        /// CancelAsync only sets CancellationPending, which no handler here reads. A busy worker is
        /// released by its own completion handler, so a new job cannot start until the cancelled
        /// one has ended; the busy and progress display is reset without waiting for it.
        /// </summary>
        private void CancelXZHZ(object obj)
        {
            try
            {
                // Static flag that RunningWorker_DoWork checks before each region code and again
                // before the completion message; RunningWorker_GenerateFXB checks it only before
                // its completion message.
                DataBuild.CanGenerateData = false;

                Cancelsign = true;

                if (RunningWorker != null)
                {
                    // Allowed only because both Generate methods set WorkerSupportsCancellation;
                    // without it BackgroundWorker.CancelAsync throws InvalidOperationException.
                    RunningWorker.CancelAsync();
                    if (!RunningWorker.IsBusy)
                    {
                        // Unhooks the ZB handlers only. If the idle worker belongs to an FXB job,
                        // its FXB handlers stay attached until the worker is released.
                        RunningWorker.RunWorkerCompleted -= RunningWorker_RunWorkerCompleted;
                        RunningWorker.DoWork -= RunningWorker_DoWork;
                        RunningWorker.Dispose();
                        RunningWorker = null;
                    }

                    // The display is reset only when a worker exists. A cancel with no job leaves
                    // the busy and progress properties untouched.
                    this.IsLoadingZBVisible = false;
                    this.Propresscontent = string.Empty;
                    this.Propressbarvalue = 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception during cancel, such as one from Dispose, is shown and logged here
                // and not rethrown to the command.
                MessageBox.Show("取消选择汇总出错", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("取消选择汇总出错", ex);
            }
        }

        /// <summary>
        /// Opens the ZB view window for the selected table, using the saved region codes and the
        /// chosen plan.
        /// </summary>
        private void OnMouseDoubleClickZBTableListExecute(MouseButtonEventArgs e)
        {
            // Rows that are not leaf nodes are ignored, so double-clicking a grouping row does
            // nothing.
            if (SelectedZbInfo == null || !SelectedZbInfo.IsLeafNode)
            {
                return;
            }
            if (string.IsNullOrEmpty(DQDM))
            {
                MessageBox.Show(Application.Current.MainWindow, "地区代码不能为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // The first successful double-click freezes the current DQDM into SavedDQDMS, and
            // later windows and exports reuse that value.
            if (string.IsNullOrEmpty(SavedDQDMS))
            {
                SavedDQDMS = DQDM;
            }
            // The window is given fixed 1200×800 dimensions and opened as modal inside the MDI
            // container, not as a separate OS window.
            xzhzZBPresent_2015 present = new xzhzZBPresent_2015();
            present.Width = 1200;
            present.Height = 800;
            present.IsModal = true;

            present.ZBInfo = SelectedZbInfo;
            present.FaxxInfo = SelectedFangAn;
            present.DQDMS = SavedDQDMS;
            Container.Children.Add(present);
        }

        /// <summary>
        /// Checks the region codes in steps, each with its own message, before opening the FXB view
        /// window for the selected leaf table.
        /// </summary>
        private void OnMouseDoubleClickFXBTableListExecute(MouseButtonEventArgs e)
        {
            ModelFXBInfo fxbInfo = SelectedFxbInfo;

            if (fxbInfo == null || !fxbInfo.IsLeafNode)
            {
                return;
            }
            if (string.IsNullOrEmpty(DQDM))
            {
                MessageBox.Show(Application.Current.MainWindow, "地区代码不能为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Split always returns at least one element, so an empty segment from input such as
            // "11," shows up as an empty code; the length test in SameLevel then refuses it.
            List<string> list = DQDM.Trim().Split(',').ToList();
            if (list == null || list.Count == 0)
            {
                MessageBox.Show("所选地区代码不正确！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // Any "00" entry stops the handler here, before the level tests run.
            if (list.Contains("00"))
            {
                MessageBox.Show("所选地区不能包含全国！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if (!SameLevel(list))
            {
                MessageBox.Show("地区代码需为同一等级！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // The view level comes only from the first code's length. SameLevel has already
            // ensured that every code has that same length.
            int fxbLevelNum = GetFXBLevelNum(list);
            if (fxbLevelNum == -1)
            {
                MessageBox.Show("地区代码设置不正确，无法查看生成的分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if (string.IsNullOrEmpty(SavedDQDMS))
            {
                SavedDQDMS = DQDM;
            }
            SelectionSummaryAnalysisPresent fxbpresent = new SelectionSummaryAnalysisPresent();
            fxbpresent.Width = 1200;
            fxbpresent.Height = 800;
            fxbpresent.IsModal = true;

            fxbpresent.FaxxInfo = this.SelectedFangAn;
            fxbpresent.FxbInfo = fxbInfo;

            Container.Children.Add(fxbpresent);
            // PresentData is called after the window is added to the container, with the table
            // name, the second title, the level number and the unfiltered code list.
            fxbpresent.PresentData(fxbInfo.TableName, fxbInfo.BIAOTI2, fxbLevelNum, list);
        }

        /// <summary>
        /// Returns true when every code has the same length. Nine-character codes must also all be
        /// province-form or all be city-form. For example, "110000000,120000000" passes,
        /// "110101000,110102000" fails, and null, empty or null-element input returns false.
        /// </summary>
        private bool SameLevel(List<string> dqdms)
        {
            bool same = true;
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
                // The first code's length is the reference, and every other code is compared
                // against it; one mismatch ends the loop.
                int dqdmLen = dqdms[0].Length;
                for (int i = 1; i < dqdms.Count; i++)
                {
                    if (dqdmLen != dqdms[i].Length)
                    {
                        same = false;
                        break;
                    }
                }
                if (same)
                {
                    // Only nine-character codes get the extra form test; lists of 2, 4 or
                    // 6-character codes pass on equal length alone.
                    if (dqdmLen == 9)
                    {
                        // Mixed forms fail. For "110000000,110100000" the first code fails the
                        // city test and the second fails the province test, so same becomes false.
                        if (!SameShengBenJi(dqdms) && !SameShiBenJi(dqdms))
                        {
                            same = false;
                        }
                    }
                }
                return same;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True only if every code ends in seven zeros, such as "110000000". An empty or null list
        /// returns false.
        /// </summary>
        private bool SameShengBenJi(List<string> dqdms)
        {
            bool same = true;
            if (dqdms == null || dqdms.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < dqdms.Count; i++)
            {
                if (!dqdms[i].EndsWith("0000000"))
                {
                    same = false;
                    break;
                }
            }
            return same;
        }

        /// <summary>
        /// True only if every code ends in five zeros and its third and fourth characters are not
        /// "00". For example, "110100000" passes, while "110000000" fails because those characters
        /// are "00".
        /// </summary>
        private bool SameShiBenJi(List<string> dqdms)
        {
            bool same = true;
            if (dqdms == null || dqdms.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < dqdms.Count; i++)
            {
                // Substring(2, 2) takes the characters at positions 2 and 3. A code shorter than
                // four characters would throw, but this method is only reached with nine-character
                // codes.
                if (!dqdms[i].EndsWith("00000") || dqdms[i].Substring(2, 2) == "00")
                {
                    same = false;
                    break;
                }
            }
            return same;
        }

        /// <summary>
        /// 0：省级
        /// 1：市级
        /// 2：县级
        /// </summary>
        /// <param name="dqdms"></param>
        /// <returns></returns>
        private int GetFXBLevelNum(List<string> dqdms)
        {
            // -1 means no level. It is returned for null or empty input, for a first code of "00",
            // for any unlisted length, and for any exception.
            int ret = -1;
            try
            {
                if (dqdms == null || dqdms.Count == 0 || dqdms[0] == "00")
                {
                    return ret;
                }
                string batchDQDM = dqdms[0];
                // Nine-character codes map to the same level as six-character codes. Their finer
                // split is computed separately by GetFXBXianJiLevelNum.
                switch (batchDQDM.Length)
                {
                    case 2:
                        ret = 0;
                        break;
                    case 4:
                        ret = 1;
                        break;
                    case 6:
                        ret = 2;
                        break;
                    case 9:
                        ret = 2;
                        break;
                    default:
                        break;
                }
                return ret;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Sub-level for FXB generation from one code: six characters give 2, a nine-character code
        /// ending in seven zeros gives 0, any other nine-character code gives 1, and all else gives
        /// -1. For example, "110100000" gives 1 and "11" gives -1.
        /// </summary>
        private int GetFXBXianJiLevelNum(string dqdm)
        {
            int ret = -1;
            try
            {
                if (string.IsNullOrEmpty(dqdm))
                {
                    return ret;
                }
                if (dqdm.Length == 6)
                {
                    ret = 2;
                }
                else if (dqdm.Length == 9)
                {
                    if (dqdm.EndsWith("0000000"))
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = 1;
                    }
                }
                return ret;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Copies the event to a local check before raising it; with no subscribers the command
        /// does nothing.
        /// </summary>
        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }

        /// <summary>
        /// Returns null when DQDM is empty. Otherwise it returns the split codes with nested codes
        /// removed, so a region is not processed twice through a parent code.
        /// </summary>
        public List<string> GetFilterDQDMS()
        {
            if (string.IsNullOrEmpty(DQDM))
            {
                return null;
            }
            List<string> ret = DQDM.Trim().Split(',').ToList();
            if (ret.Contains("00"))
            {
                // Any "00" makes every other code drop out. For example, "00,11,1101" becomes
                // ["00"], and a repeated "00" is kept twice.
                ret.RemoveAll(t => { return t != "00"; });
            }
            else
            {
                // Province filtering runs first, then city filtering. For example,
                // "11,1101,110101" becomes ["11"], and "1101,110101,1201" becomes ["1101","1201"].
                FiltProviceDQDM(ret);
                FiltCityDQDM(ret);
            }
            return ret;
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
            // The outer loop walks a copy because the inner loop removes items from the live list;
            // walking the live list would shift indexes under the outer loop.
            string[] ListDQDMS = new string[listDQDMS.Count];
            listDQDMS.CopyTo(ListDQDMS);
            try
            {
                string tempProvinceDQDM = string.Empty;
                for (int i = 0; i < ListDQDMS.Length; i++)
                {
                    tempProvinceDQDM = ListDQDMS[i];

                    // Only codes of one or two characters act as parents. Longer codes are skipped
                    // as parents but can still be removed as children.
                    if (string.IsNullOrEmpty(tempProvinceDQDM) || tempProvinceDQDM.Length > 2)
                    {
                        continue;
                    }
                    for (int j = 0; j < listDQDMS.Count; j++)
                    {
                        if (string.IsNullOrEmpty(listDQDMS[j]))
                        {
                            continue;
                        }
                        else
                        {
                            if (listDQDMS[j].StartsWith(tempProvinceDQDM))
                            {
                                // The length test keeps the parent itself and any other
                                // two-character duplicate of it, so "11,11" stays as it is.
                                if (listDQDMS[j].Length > 2)
                                {
                                    listDQDMS.RemoveAt(j);
                                    // Stepping back after RemoveAt keeps the element that moved
                                    // into slot j from being skipped.
                                    j--;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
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
                // Same snapshot approach as the province filter. Codes longer than four characters
                // are dropped when they start with a kept code of up to four characters.
                string[] ListDQDMS = new string[listDQDMS.Count];
                listDQDMS.CopyTo(ListDQDMS);
                string tempCityDQDM = string.Empty;
                for (int i = 0; i < ListDQDMS.Length; i++)
                {
                    tempCityDQDM = ListDQDMS[i];

                    // A two-character code left by the province step also qualifies as a parent
                    // here. Its children were already removed, so nothing more changes for it.
                    if (string.IsNullOrEmpty(tempCityDQDM) || tempCityDQDM.Length > 4)
                    {
                        continue;
                    }
                    for (int j = 0; j < listDQDMS.Count; j++)
                    {
                        if (string.IsNullOrEmpty(listDQDMS[j]))
                        {
                            continue;
                        }
                        else
                        {
                            if (listDQDMS[j].StartsWith(tempCityDQDM))
                            {
                                if (listDQDMS[j].Length > 4)
                                {
                                    listDQDMS.RemoveAt(j);
                                    j--;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 返回隶属关系List
        /// </summary>
        /// <returns></returns>
        public List<string> GetLSGXList()
        {
            // Returns null for an empty LSGXDMS. Otherwise entries are returned as typed: there is
            // no per-entry trimming, and empty entries are kept.
            if (string.IsNullOrEmpty(this.LSGXDMS))
            {
                return null;
            }

            List<string> list = this.LSGXDMS.Trim().Split(',').ToList();

            return list;
        }
        /// <summary>
        /// Numeric form of the affiliation codes: "1,2" gives [1,2].
        /// </summary>
        public short[] GetLSGXShortList()
        {
            if (string.IsNullOrEmpty(this.LSGXDMS))
            {
                return null;
            }

            string[] temp = this.LSGXDMS.Trim().Split(',');
            if (temp == null || temp.Length == 0)
            {
                return null;
            }
            short[] arr = new short[temp.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                // Convert.ToInt16 throws FormatException for an empty or non-numeric entry such as
                // the trailing piece of "1,", and OverflowException for values outside the short
                // range; the exception reaches the caller.
                arr[i] = Convert.ToInt16(temp[i]);
            }
            return arr;
        }

        /// <summary>
        /// 返回学校类别List
        /// </summary>
        /// <returns></returns>
        public List<string> GetXXLBDMList()
        {
            if (string.IsNullOrEmpty(this.XXLBDMS))
            {
                return null;
            }

            List<string> list = this.XXLBDMS.Trim().Split(',').ToList();

            return list;
        }

        /// <summary>
        /// Same parsing as GetLSGXShortList, applied to XXLBDMS, with the same exceptions for
        /// empty, non-numeric or out-of-range entries.
        /// </summary>
        public short[] GetXXLBDMShortList()
        {
            if (string.IsNullOrEmpty(this.XXLBDMS))
            {
                return null;
            }

            string[] temp = this.XXLBDMS.Trim().Split(',');
            if (temp == null || temp.Length == 0)
            {
                return null;
            }
            short[] arr = new short[temp.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                arr[i] = Convert.ToInt16(temp[i]);
            }
            return arr;
        }

        /// <summary>
        /// 返回学校List
        /// </summary>
        /// <returns></returns>
        public List<string> GetXXDMList()
        {
            // Returns null for an empty XXDMS. Otherwise it returns the raw split pieces, which
            // RunningWorker_DoWork hands to every builder.
            if (string.IsNullOrEmpty(this.XXDMS))
            {
                return null;
            }

            List<string> list = this.XXDMS.Trim().Split(',').ToList();

            return list;
        }

        #region 后台worker生成综表数据

        /// <summary>
        /// Runs when an FXB job ends. It unhooks the FXB handlers and clears RunningWorker so
        /// either Generate method can start a new job.
        /// </summary>
        private void RunningWorker_RunWorkerCompletedFXB(object sender, RunWorkerCompletedEventArgs e)
        {
            if (RunningWorker != null)
            {
                RunningWorker.RunWorkerCompleted -= RunningWorker_RunWorkerCompletedFXB;
                RunningWorker.DoWork -= RunningWorker_GenerateFXB;
                RunningWorker.Dispose();
                RunningWorker = null;
            }
        }

        /// <summary>
        /// ZB counterpart of the handler above. This release is what lets a job that was cancelled
        /// while still busy free the worker.
        /// </summary>
        private void RunningWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (RunningWorker != null)
            {
                RunningWorker.RunWorkerCompleted -= RunningWorker_RunWorkerCompleted;
                RunningWorker.DoWork -= RunningWorker_DoWork;
                RunningWorker.Dispose();
                RunningWorker = null;
            }
        }

        /// <summary>
        /// Runs on the worker thread and builds ZB data for each filtered region code in order. It
        /// shows a message when all codes finish without a cancel.
        /// </summary>
        private void RunningWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Both flags are reset at the start, so a cancel from an earlier job does not stop
                // this one.
                Cancelsign = false;
                DataBuild.CanGenerateData = true;

                // The three code lists are parsed once and the same list objects are shared by
                // every builder in the loop.
                List<string> LSGXList = GetLSGXList();
                List<string> XXLBDMList = GetXXLBDMList();
                List<string> XXDMList = GetXXDMList();
                if (!Cancelsign)
                {
                    for (int i = 0; i < dqdms.Count; i++)
                    {
                        // Cancel takes effect between region codes. A code whose BuildData has
                        // already started runs until it returns.
                        if (!DataBuild.CanGenerateData || Cancelsign)
                        {
                            break;
                        }
                        // A new builder is created per code, and the six filters are copied onto
                        // it each time.
                        signzb = new ZbDataBuildXzhz();

                        signzb.BJSX = this.BJSX;
                        signzb.GMLQ = this.GMLQ;
                        signzb.JJSX = this.JJSX;
                        signzb.LPTK = this.LPTK;
                        signzb.SXMZ = this.SXMZ;
                        signzb.XZQH = this.XZQH;

                        signzb.XxdmsXzhz = XXDMList;
                        signzb.XxlbdmsXzhz = XXLBDMList;
                        signzb.LsgxdmsXZHZ = LSGXList;
                        // Progress is wired before BuildData and unwired right after, so only the
                        // builder that is running updates the display.
                        signzb.updatepro += UpdatePro;
                        signzb.CanClearTable = false;
                        // Only the first code's builder gets CanClearTable set to true; every
                        // later code runs with it false.
                        if (i == 0)
                        {
                            signzb.CanClearTable = true;
                        }
                        signzb.BuildData(dqdms[i], null);
                        if (signzb != null)
                        {
                            signzb.updatepro -= UpdatePro;
                            signzb = null;
                        }
                        this.Propresscontent = string.Empty;
                        this.Propressbarvalue = 0;
                    }
                    // The completion message appears only if neither flag was cleared during the
                    // loop, so a cancelled run ends without it.
                    if (!Cancelsign && DataBuild.CanGenerateData)
                    {
                        MessageBox.Show("综表生成完成", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    // The busy indicator is hidden here on the normal path and in the catch block
                    // on failure.
                    this.IsLoadingZBVisible = false;
                }

            }
            catch (Exception ex)
            {
                // On failure the display is reset before logging and reporting, and the exception
                // is not passed to RunWorkerCompleted.
                this.IsLoadingZBVisible = false;
                this.Propresscontent = string.Empty;
                this.Propressbarvalue = 0;

                log.Error("综表生成失败", ex);
                MessageBox.Show("综表生成失败", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It checks DQDM again, then builds FXB data once for the whole
        /// code list. The finally block resets the busy and progress display on every exit,
        /// including early returns.
        /// </summary>
        private void RunningWorker_GenerateFXB(object sender, DoWorkEventArgs e)
        {
            try
            {
                IsLoadingZBVisible = true;
                // Works from the unfiltered DQDM, not from the dqdms list that GenerateXZHZFXB
                // stored.
                List<string> list = DQDM.Trim().Split(',').ToList();
                if (list == null || list.Count == 0)
                {
                    MessageBox.Show("所选地区代码不正确，无法生成分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                if (list.Contains("00"))
                {
                    MessageBox.Show("所选地区包含全国，无法生成分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                if (!SameLevel(list))
                {
                    MessageBox.Show("所选地区代码不是同一等级，无法生成分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                // A level of -1 returns without a message; the finally block still clears the
                // display.
                int fxbLevelNum = GetFXBLevelNum(list);
                if (fxbLevelNum == -1)
                {
                    return;
                }
                // The flag is set only after validation, so a cancel before this point is
                // overwritten.
                DataBuild.CanGenerateData = true;
                // The level comes from the first code only. For example, "110100000,120100000"
                // gives level 2 and sub-level 1, while "11,12" gives level 0 and sub-level -1.
                int fxzLevel = GetFXBXianJiLevelNum(list[0]);
                FXBDataBuild_xzhz filler = new FXBDataBuild_xzhz();
                filler.SetGLLevel(fxbLevelNum.ToString());
                filler.XianJiLevel = fxzLevel;
                filler.DqdmList = list;
                filler.updatepro += UpdatePro;
                // One BuildData call handles the whole list: the first code is the argument, and
                // the full list goes through DqdmList.
                filler.BuildData(list[0], null);

                if (!Cancelsign && DataBuild.CanGenerateData)
                {
                    MessageBox.Show("分析表生成完成", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

            }
            catch (Exception ex)
            {
                log.Error("分析表生成失败", ex);
                MessageBox.Show("分析表生成失败", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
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
        /// Starts an FXB job unless the shared worker is busy; it returns without a message when
        /// filtering leaves no region codes.
        /// </summary>
        public void GenerateXZHZFXB()
        {
            if (RunningWorker != null && RunningWorker.IsBusy)
            {
                return;
            }

            if (DataExist_FXB())
            {
                if (MessageBox.Show("数据已存在，是否继续？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                }
            }
            // Stores the filtered codes and uses their presence only as a gate. The FXB handler
            // reads DQDM itself.
            dqdms = GetFilterDQDMS();
            if (dqdms == null || dqdms.Count == 0)
            {
                return;
            }
            this.IsLoadingZBVisible = true;
            IsProgressBarVisible = true;

            RunningWorker = new BackgroundWorker();
            // Cancellation support must be enabled, or CancelXZHZ's call to CancelAsync throws.
            RunningWorker.WorkerSupportsCancellation = true;
            RunningWorker.DoWork += new DoWorkEventHandler(RunningWorker_GenerateFXB);
            RunningWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunningWorker_RunWorkerCompletedFXB);
            RunningWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Starts a ZB job on the shared worker. It returns without a message when the worker is
        /// busy or filtering leaves no codes.
        /// </summary>
        public void GenerateXZHZZB()
        {
            if (RunningWorker != null && RunningWorker.IsBusy)
            {
                return;
            }

            if (DataExist())
            {
                if (MessageBox.Show("数据已存在，是否继续？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return;
                }
            }
            dqdms = GetFilterDQDMS();
            if (dqdms == null || dqdms.Count == 0)
            {
                return;
            }
            this.IsLoadingZBVisible = true;
            IsProgressBarVisible = true;

            // A new worker is made for each job, and the completion handler disposes it and clears
            // the field.
            RunningWorker = new BackgroundWorker();
            RunningWorker.WorkerSupportsCancellation = true;
            RunningWorker.DoWork += new DoWorkEventHandler(RunningWorker_DoWork);
            RunningWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunningWorker_RunWorkerCompleted);
            RunningWorker.RunWorkerAsync();
        }
        #endregion
        private bool DataExist()
        {
            return false;
        }

        private bool DataExist_FXB()
        {
            return false;
        }

        /// <summary>
        /// Builders call this with a message, a fraction done, and a current count and total. For
        /// ("x", 0.25, 3, 12) the bar shows 25 and the text becomes "3/12x".
        /// </summary>
        private void UpdatePro(string arg1, double arg2, double arg3, double arg4)
        {
            this.Propresscontent = arg1;
            this.Propressbarvalue = arg2 * 100;
            this.Propresscontent = arg3 + "/" + arg4 + this.Propresscontent;
        }

        /// <summary>
        /// Closing the dialog goes through the same cancel path as the cancel button.
        /// </summary>
        public void Unload()
        {
            CancelXZHZ(null);
        }

 
        #region 导出excel
        /// <summary>
        /// 导出所有excel
        /// </summary>
        public void ExportAllExcel()
        {
            // With no ZB table list nothing is exported and no message is shown.
            if (this.ZBSource == null)
            {
                return;
            }
            // SavedDQDMS takes priority, so an export repeats the codes of the last opened window
            // and not an edited DQDM.
            string savedDQDMS = string.Empty;
            if (!string.IsNullOrEmpty(SavedDQDMS))
            {
                savedDQDMS = SavedDQDMS;
            }
            else
            {
                savedDQDMS = DQDM;
            }
            if (string.IsNullOrEmpty(savedDQDMS))
            {
                MessageBox.Show("地区代码为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // The saved codes are used unfiltered, one ZB and one FXB workbook per code, so
            // "11,1101" exports both separately.
            List<string> savedDQDMSList = savedDQDMS.Trim().Split(',').ToList();
            if (savedDQDMSList == null || savedDQDMSList.Count == 0)
            {
                return;
            }
            // The folder dialog is modal; cancelling it returns before any busy state is shown.
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.Description = "请选择文件路径";
            System.Windows.Forms.DialogResult dialogResult = folderBrowserDialog.ShowDialog();
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            //导出路径
            string foldPath = folderBrowserDialog.SelectedPath;

            // The progress bar is hidden for exports, and only the busy indicator is shown.
            IsLoadingZBVisible = true;
            IsProgressBarVisible = false;


            // The ZB factor is one over the size of the unit in yuan: 千元 gives 0.001, 万元 gives
            // 0.0001 and 亿元 gives 0.00000001. The GLB export gets the matching JiSuanUnit instead.
            double zbUnit = 1;
            JiSuanUnit glbUnit = JiSuanUnit.Yuan;
            switch (Unit)
            {
                case "千元":
                    zbUnit = 0.001; glbUnit = JiSuanUnit.QianYuan;
                    break;
                case "万元":
                    zbUnit = 0.0001; glbUnit = JiSuanUnit.WanYuan;
                    break;
                case "亿元":
                    zbUnit = 0.00000001; glbUnit = JiSuanUnit.YiYuan;
                    break;
            }


            try
            {
                // The whole export runs on a background thread, so the dialog keeps responding
                // while the tasks wait.
                ThreadStart ts = new ThreadStart(() =>
                {
                    List<Task> AllTaskList = new List<Task>();
                    for (int i = 0; i < savedDQDMSList.Count; i++)
                    {
                        // Per-iteration copies give each task its own folder, code and factor; the
                        // lambdas do not read the loop variable.
                        string loopfoldPath = foldPath;
                        string loopdqdm = savedDQDMSList[i];

                        double dZBDanWei = zbUnit;

                        AllTaskList.Add(Task.Factory.StartNew(() =>
                            {
                                bool zbExcelResult = ExportZBExcel(loopfoldPath, loopdqdm, dZBDanWei);
                                if (!zbExcelResult)
                                {
                                    MessageBox.Show("批量导出综表Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                }
                            }));
                        // A single GLB task covers all codes together and is queued with the first
                        // code. With three codes, seven tasks run.
                        if (i == 0)
                        {
                            AllTaskList.Add(Task.Factory.StartNew(() =>
                                {
                                    ExportGLBExcel(foldPath, savedDQDMSList.ToArray(), glbUnit);
                                }));
                        }
                        AllTaskList.Add(Task.Factory.StartNew(() =>
                            {
                                bool fxbExcelResult = ExportFXBExcel(loopfoldPath, loopdqdm);
                                if (!fxbExcelResult)
                                {
                                    log.Error("批量导出Excel中分析表导出失败！***** 位置：XZHZViewModel_2015中1669行！***");
                                }
                            }));
                    }
                    try
                    {
                        // WaitAll throws if any task faulted. A ZB result of false only shows its
                        // own message, and an FXB result of false only logs, so neither faults its
                        // task.
                        Task.WaitAll(AllTaskList.ToArray());
                    }
                    catch (Exception ex)
                    {
                        IsLoadingZBVisible = false;
                        log.Error("批量导出Excel失败", ex);
                        MessageBox.Show("批量导出Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    IsLoadingZBVisible = false;
                    MessageBox.Show("批量导出Excel完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                });
                // A background thread does not keep the process alive, so closing the application
                // ends an unfinished export.
                Thread thread = new Thread(ts) { IsBackground = true };
                thread.Start();
            }
            catch (Exception ex)
            {
                // Reached only if creating or starting the thread fails; errors inside the thread
                // are handled by its own catch.
                IsLoadingZBVisible = false;
                log.Error("批量导出Excel失败", ex);
                MessageBox.Show("批量导出Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }


        //导出综表excel
        private bool ExportZBExcel(string foldPath, string dqdm, double zbUnit)
        {
            // Builds one workbook for one region code, with a sheet per ZB table that loads
            // successfully. It returns false for missing arguments or when no sheet was produced.
            if (string.IsNullOrEmpty(foldPath) || string.IsNullOrEmpty(dqdm))
            {
                return false;
            }

            Workbook excelWorkBook = null;
            // The GrapeCity Workbook is created through the application dispatcher, on the UI
            // thread, while this method runs on a task.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                excelWorkBook = new Workbook();
            }));
            string excelFileName = string.Format("综表[{0}].xls", dqdm);
            string excelFilePath = Path.Combine(foldPath, excelFileName);

            ModelZBInfo zbInfo = null;
            for (int i = 0; i < this.ZBSource.Count; i++)
            {
                zbInfo = this.ZBSource[i];
                // Sheet names come from the table name: "Z", "J" and "F" are replaced in that
                // order, and the inserted text contains none of the later letters. For example,
                // "Z01J" becomes "教财综01简", with LSJBMC appended when present.
                string excelSheetName = zbInfo.TableName.Replace("Z", "教财综") + "";
                excelSheetName = excelSheetName.Replace("J", "简");
                excelSheetName = excelSheetName.Replace("F", "附");
                if (!string.IsNullOrEmpty(zbInfo.LSJBMC))
                {
                    excelSheetName += zbInfo.LSJBMC;
                }

                ZbForExcel zbForExcel = new ZbForExcel();
                // Each table loads through its own ZbForExcel with the region code, table name,
                // level code and unit factor. A table that fails to load is skipped without a
                // message.
                bool zbForExcelResult = zbForExcel.LoadPrint(dqdm, zbInfo.TableName, zbInfo.LSJBDM.ToString(), zbUnit, true, true);

                if (zbForExcelResult)
                {
                    Workbook wb = zbForExcel.GetExcelWorkBook();
                    if (wb != null)
                    {
                        Worksheet sheet = wb.ActiveSheet;
                        sheet.Name = excelSheetName;
                        // Only the active sheet of each loaded workbook is taken, renamed and
                        // added to the combined workbook.
                        excelWorkBook.Sheets.Add(sheet);
                    }
                }
            }

            if (excelWorkBook.Sheets.Count != 0)
            {
                // FileMode.Create overwrites an existing "综表[code].xls" in the folder.
                using (System.IO.FileStream fs = new System.IO.FileStream(excelFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    excelWorkBook.SaveExcel(fs, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLS, ExcelSaveFlags.UseOOXMLFormats | ExcelSaveFlags.SaveAsShown);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        //导出过录表excel
        private void ExportGLBExcel(string foldPath, string[] dqdmList, JiSuanUnit glbUnit)
        {
            // Writes one or more GLB workbooks that cover all region codes together, with each GLB
            // table becoming one sheet. The output is split into numbered files every 50 tables.
            if (string.IsNullOrEmpty(foldPath) || dqdmList == null || dqdmList.Length == 0 || GLBSource == null)
            {
                return;
            }
            // The GemBox license call is made before any ExcelFile is created.
            SpreadsheetInfo.SetLicense(GemSpreadSheetHelper.License);
            ExcelFile excelFile = new ExcelFile();

            IDALGlbInfo glbinfoDAL = Beldevo.DataAccess.DALResolver.Instance.Resolve<IDALGlbInfo>();
            for (int i = 0; i < this.GLBSource.Count; i++)
            {
                ModelGLBInfo glbInfo = this.GLBSource[i];



                if (glbInfo == null)
                {
                    continue;
                }
                // After a batch file is saved, excelFile is set to null, and the next table starts
                // a new workbook here.
                if (excelFile == null)
                {
                    excelFile = new ExcelFile();
                }
                bool couldAdd = false;

                List<DataTableEx> dataTableList = new List<DataTableEx>();
                DataTableEx dataTableEx = null;
                // Data comes from the lower-case table name with the "_xzhz" suffix.
                string tablename = glbInfo.TableName.ToLower() + "_xzhz";
                // 过录表多个指标

                ObservableCollection<ModelGLBIndicator> datasindicator = glbinfoDAL.SelectIndicators(glbInfo.TableName);

                foreach (var dt_indicator in datasindicator)
                {
                    if (dt_indicator != null )
                    {
                        if (dt_indicator.xuhao == 0)// 补充资料表
                        {
                            couldAdd = true;
                        }
                        else
                        {
                            // Each indicator with a non-zero xuhao gets its own data table for all
                            // region codes at the table's level code.
                            var dt = glbinfoDAL.SelectDataTableForXZHZ(tablename, dqdmList, dt_indicator.xuhao, glbInfo.LSJBDM);

                            if (dt != null)
                            {


                                if (dt.Rows.Count > 0)
                                {
                                    // The total row is built from NewRow, which is not yet part of
                                    // Rows, so the sums below cover only the fetched rows. For
                                    // example, a column "z1" holding 3 and 5 gets a total of 8.
                                    DataRow drHeJi = dt.NewRow();
                                    drHeJi["dqmc"] = "合计";
                                    foreach (var item in dt.Columns)
                                    {
                                        string columnName = item.ToString();
                                        if (!string.IsNullOrEmpty(columnName) && columnName.ToLower().StartsWith("z"))
                                        {
                                            long z = 0;
                                            foreach (DataRow dr in dt.Rows)
                                            {
                                                z += Convert.ToInt64(dr[columnName]);
                                            }
                                            drHeJi[columnName] = z;
                                        }
                                    }
                                    // Inserted at index 0, so the total appears above the region
                                    // rows. Columns not starting with "z" stay empty except dqmc.
                                    dt.Rows.InsertAt(drHeJi, 0);
                                }

                                dataTableEx = new IxvoLia.Common.DataTableEx();
                                dataTableEx.Indicator = dt_indicator.zhibiao;
                                dataTableEx.DataTable = dt;
                                dataTableEx.TableIndex = glbInfo.ZBBH;
                                dataTableEx.Theme1 = glbInfo.biaoti1;
                                if (!string.IsNullOrEmpty(glbInfo.biaoti2ex))
                                {
                                    // Level code 0 replaces "地方" with "合计" in the second title, 1
                                    // replaces it with "中央", and other codes keep the title
                                    // unchanged.
                                    switch (glbInfo.LSJBDM)
                                    {
                                        case 0:
                                            dataTableEx.Theme2 = glbInfo.biaoti2ex.Replace("地方", "合计");
                                            break;
                                        case 1:
                                            dataTableEx.Theme2 = glbInfo.biaoti2ex.Replace("地方", "中央");
                                            break;
                                        default:
                                            dataTableEx.Theme2 = glbInfo.biaoti2ex;
                                            break;
                                    }
                                }
                                dataTableList.Add(dataTableEx);
                            }
                        }
                    }
                }
                // 导出成excel 表格过录表excel
                DataTable xzhzBuChongZiLiaoDataTable = null;
                if (couldAdd)
                {
                    // The supplementary data is fetched once per table when any indicator had
                    // xuhao 0, and gets the same kind of total row.
                    xzhzBuChongZiLiaoDataTable = glbinfoDAL.GetXZHZBuChongZiLiao(tablename, dqdmList, glbInfo.LSJBDM);
                    AddXZHZBuChongZiLiaoHeJiRow(xzhzBuChongZiLiaoDataTable);
                }

                ExcelFile feglbef = null;
                Action action = null;
                using (MemoryStream ms = new MemoryStream())
                {
                    // 在主线程上执行
                    Dispatcher dispatcher = Application.Current.Dispatcher;
                    if (action == null)
                    {
                        // The spreadsheet control is created and filled inside the dispatcher
                        // action, on the UI thread, and saved as XLSX into the shared memory
                        // stream.
                        action = (new Action(() =>
                        {
                            GcSpreadSheet feglbsp = new GcSpreadSheet();
                            Beldevo.Module2015.GlbTableNameList.GuoLuTableGenerateHelper.GenerateGuoLuTable(feglbsp, dataTableList, xzhzBuChongZiLiaoDataTable, null);
                            if (feglbsp != null)
                            {
                                feglbsp.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX);
                            }
                        }));
                    }
                    // Invoke blocks until the UI thread has finished writing the stream, so the
                    // length check below sees the whole file.
                    dispatcher.Invoke(action);

                    if (ms.Length != 0)
                    {
                        ms.Position = 0L;
                        // The stream is rewound before GemBox reads it back; only its first
                        // worksheet is copied into the batch workbook.
                        feglbef = GemBox.Spreadsheet.ExcelFile.Load(ms, GemBox.Spreadsheet.LoadOptions.XlsxDefault);
                    }
                    if (feglbef != null)
                    {
                        ExcelWorksheet Worksheet = feglbef.Worksheets[0];

                        string excelSheetName = glbInfo.ZBBH + "_" + glbInfo.biaoti2;
                        // The sheet name is the table number and second title joined by "_".
                        excelFile.Worksheets.AddCopy(excelSheetName, Worksheet);

                        feglbef = null;
                        Worksheet = null;

                    }

                }

                // A file is written when the index reaches a multiple of 50 or the last entry.
                // With 120 tables, files _1, _2 and _3 hold entries 0–50, 51–100 and 101–119.
                if (i > 0)
                {
                    if (i % 50 == 0)
                    {
                        // The batch number is i / 50, and the file name repeats every region code
                        // joined by commas.
                        string excelFileName = string.Format("过录表[{0}]_{1}.xls", string.Join(",", dqdmList), (i / 50));
                        string excelFilePath = Path.Combine(foldPath, excelFileName);

                        using (System.IO.FileStream fs = new System.IO.FileStream(excelFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                        {
                            excelFile.Save(fs, GemBox.Spreadsheet.SaveOptions.XlsDefault);

                            // 设置成Empty. 再做点内存优化.
                            excelFile = null;
                            fs.Close();
                        }
                    }
                    else if (i == this.GLBSource.Count - 1)
                    {
                        // The last batch is numbered one past i / 50. If the last index is itself
                        // a multiple of 50, the branch above handles it.
                        string excelFileName = string.Format("过录表[{0}]_{1}.xls", string.Join(",", dqdmList), (i / 50 + 1));
                        string excelFilePath = Path.Combine(foldPath, excelFileName);

                        using (System.IO.FileStream fs = new System.IO.FileStream(excelFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                        {
                            excelFile.Save(fs, GemBox.Spreadsheet.SaveOptions.XlsDefault);

                            // 设置成Empty. 再做点内存优化.
                            excelFile = null;
                            fs.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 导出分析表
        /// </summary>
        /// <param name="foldPath"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        private bool ExportFXBExcel(string foldPath, string dqdm)
        {
            // Builds one workbook for one region code with a sheet per FXB table. Any exception is
            // logged and turned into a false result.
            try
            {
                // Sets the GemBox license before the ExcelFile below is created.
                SpreadsheetInfo.SetLicense("EQU2-1000-0000-000U");
                ExcelFile main = new ExcelFile();

                if (string.IsNullOrEmpty(foldPath) || string.IsNullOrEmpty(dqdm))
                {
                    return false;
                }
                Workbook excelWorkBook = null;
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    excelWorkBook = new Workbook();
                }));

                // The output is "分析表[code].xls" in the chosen folder, overwritten by the final
                // save.
                string excelFilePath = Path.Combine(foldPath, string.Format("分析表[{0}].xls", dqdm));

                bool shengji = false;
                bool shiji = false;
                bool xianji = false;

                ModelFXBInfo fxbInfo = null;
                for (int i = 0; i < this.FXBSource.Count; i++)
                {
                    ExcelFile feglbef2 = null;
                    string tableName = string.Empty;

                    fxbInfo = this.FXBSource[i];
                    tableName = fxbInfo.FXBBH;
                    // The level depends only on the length of dqdm, so every table in this
                    // workbook gets the same three flags. The default branch matches the Sheng
                    // case.
                    GuoLu guoLuJiCi = GetGuoLuJiCi(dqdm);
                    switch (guoLuJiCi)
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
                    // When lsjbdm is present it is appended to the table number to form the sheet
                    // name.
                    if (!string.IsNullOrEmpty(fxbInfo.lsjbdm))
                    {
                        tableName += fxbInfo.lsjbdm;
                    }

                    Action actionfxb = null;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        Dispatcher dispatcher = Application.Current.Dispatcher;
                        if (actionfxb == null)
                        {
                            actionfxb = (new Action(() =>
                            {
                                // The spreadsheet is generated, exported and copied into the main
                                // workbook entirely inside the dispatcher action on the UI thread.
                                GcSpreadSheet gcfxb = Beldevo.Module2015.SingleTableReport.FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoSpreadSheetXZHZ(dqdm, fxbInfo, shengji, shiji, xianji);

                                if (gcfxb != null)
                                {
                                    gcfxb.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.XLSX, GrapeCity.Windows.SpreadSheet.Data.ExcelSaveFlags.UseOOXMLFormats | ExcelSaveFlags.SaveAsShown);
                                    if (ms.Length != 0)
                                    {
                                        ms.Position = 0L;
                                        feglbef2 = ExcelFile.Load(ms, LoadOptions.XlsxDefault);
                                        // Hyphens in the sheet name become underscores before the
                                        // sheet is copied under that name.
                                        feglbef2.Worksheets.ActiveWorksheet.Name = tableName.Replace('-', '_');
                                        Console.WriteLine(feglbef2.Worksheets.ActiveWorksheet.Name+"====================");
                                        main.Worksheets.AddCopy(feglbef2.Worksheets.ActiveWorksheet.Name, feglbef2.Worksheets.ActiveWorksheet);
                                    }
                                }
                            }));
                        }
                        dispatcher.Invoke(actionfxb);

                    }
                }
                // The file is saved even if no sheet was added.
                main.Save(excelFilePath, GemBox.Spreadsheet.SaveOptions.XlsDefault);

                return true;
            }
            catch (Exception ex)
            {
                log.Error("导出分析表Excel出错", ex);
                return false;
            }
        }


        /// <summary>
        /// Maps a region code length to a level: 2 gives Sheng, 4 gives Shi, and 6 or any other
        /// length gives Xian. A null code throws.
        /// </summary>
        private GuoLu GetGuoLuJiCi(string dqdm)
        {
            GuoLu ret = GuoLu.Xian;
            int len = dqdm.Length;
            switch (len)
            {
                case 2:
                    ret = GuoLu.Sheng;
                    break;
                case 4:
                    ret = GuoLu.Shi;
                    break;
                case 6:
                    ret = GuoLu.Xian;
                    break;
                default:
                    break;
            }
            return ret;
        }

        #endregion
        /// <summary>
        /// Result type of GetGuoLuJiCi. ExportFXBExcel turns each value into one of its three level
        /// flags.
        /// </summary>
        public enum GuoLu
        {
            // 省级
            Sheng = 0,
            // 市级
            Shi = 1,
            // 县级
            Xian = 2
        }
        #region

        /// <summary>
        /// Starting from the element under the mouse, walks up the visual tree to the enclosing
        /// DataGridRow. Returns null when the event source is not a DataGrid or no row is hit, such
        /// as a click on the header.
        /// </summary>
        private System.Windows.Controls.DataGridRow GetDataGridRow(MouseButtonEventArgs e)
        {
            System.Windows.Controls.DataGrid dataGrid = e.Source as System.Windows.Controls.DataGrid;

            if (dataGrid == null) return null;

            var point = e.GetPosition(dataGrid);

            IInputElement element = dataGrid.InputHitTest(point);

            DependencyObject obj = element as DependencyObject;

            while (obj != null)
            {
                if (obj is System.Windows.Controls.DataGridRow)
                {
                    break;
                }

                obj = VisualTreeHelper.GetParent(obj);
            }
            if (obj == null)
            {
                return null;
            }
            return (System.Windows.Controls.DataGridRow)obj;
        }

        /// <summary>
        /// Inserts a total row labelled in dqmc at the top of the supplementary table, summing
        /// every column whose name starts with "z" in either case.
        /// </summary>
        private void AddXZHZBuChongZiLiaoHeJiRow(DataTable xzhzBuChongZiLiaoDataTable)
        {
            if (xzhzBuChongZiLiaoDataTable == null)
            {
                return;
            }
            try
            {
                // NewRow creates a row outside the table, so the sums below do not count it.
                DataRow drHeJi = xzhzBuChongZiLiaoDataTable.NewRow();
                drHeJi["dqmc"] = "合计";
                foreach (var item in xzhzBuChongZiLiaoDataTable.Columns)
                {
                    string columnName = item.ToString();
                    if (!string.IsNullOrEmpty(columnName) && columnName.ToLower().StartsWith("z"))
                    {
                        long z = 0;
                        foreach (DataRow dr in xzhzBuChongZiLiaoDataTable.Rows)
                        {
                            z += Convert.ToInt64(dr[columnName]);
                        }
                        drHeJi[columnName] = z;
                    }
                }
                // Index 0 puts the total first, matching the total rows built for the indicator
                // tables in ExportGLBExcel.
                xzhzBuChongZiLiaoDataTable.Rows.InsertAt(drHeJi, 0);
            }
            catch (Exception ex)
            {
                // A missing dqmc column or a value that cannot be converted to long lands here.
                // The table is then returned without a total row and the export continues.
                MessageBox.Show("添加选择汇总中过录表补充资料合计行出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("添加选择汇总中过录表补充资料合计行出错", ex);
            }
        }
        #endregion
        #region 字段
        private WPF.MDI.MdiContainer _MdiContainer;

        private ObservableCollection<ModelZBInfo> _ZBSource;
        private ModelZBInfo _SelectedZbInfo;
        private ObservableCollection<ModelGLBInfo> _GLBSource;
        private ModelGLBInfo _SelectedGlbInfo;
        private ObservableCollection<ModelFXBInfo> _FXBSource;
        private ModelFXBInfo _SelectedFxbInfo;
        private ModelFaxxInfo _SelectedFangAn;
        private Dictionary<string, object> _xzqhItems;
        private Dictionary<string, object> _sxmzItems;
        private Dictionary<string, object> _gmlqItems;
        private Dictionary<string, object> _bjsxItems;
        private Dictionary<string, object> _jjsxItems;
        private Dictionary<string, object> _lptkItems;

        private string _DQDM;
        private string _DQMC;
        private string _SavedDQDMS;

        private string _LSGXDMS;
        private string _LSGXMCS;

        private string _XXLBDMS;
        private string _XXLBMCS;

        private string _XXDMS;
        private string _XXMCS;

        private bool _IsProgressBarVisible;

        private bool _IsLoadingZBVisible;
        /// <summary>
        /// Default busy text; IsLoadingZBVisible restores this text each time it becomes true.
        /// </summary>
        private string _LoadingWaitZBContent = "正在处理...";

        private string _Propresscontent = string.Empty;
        private double _Propressbarvalue = 0.000;

        // 单位
        private string _Unit = "元";
        #endregion

        /// <summary>
        /// Backing fields of the command properties; only four are assigned by the constructor.
        /// </summary>
        private RelayCommand<string> _StringArgCommand;
        private RelayCommand<MouseButtonEventArgs> _OnMouseDoubleClickZBTableListCommand;
        private RelayCommand<MouseButtonEventArgs> _OnMouseDoubleClickGLBTableListCommand;
        private RelayCommand<MouseButtonEventArgs> _OnMouseDoubleClickFXBTableListCommand;
        private RelayCommand<object> _CancelXZHZCmd;
    }
}
