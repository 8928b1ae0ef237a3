/*
 * Drives an MDI child window for the XZHZ reports. Users pick filter codes (DQDM, schools,
 * XXLBDMS, LSGXDMS, CXFL) through pop-up MDI dialogs, browse three table trees (ZB, GLB, FXB)
 * built from data-access results, and then generate, export or save the current filter set as a
 * named ModelFaxxInfo scheme. The constructor creates XzhzViewModel_2015, subscribes to its string
 * command event and seeds ten fixed FXB categories. UserControl_Loaded then shares the Container,
 * builds the trees and binds the combo sources. String commands raised by the view model are
 * dispatched in one switch, and each dialog reports back through an OK handler that writes into a
 * text box or the view model. Unloaded detaches the command handler and calls Unload on the view
 * model.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.Windows;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Faxx;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using Beldevo.Year_2017_Rep.DataAccess.GlbInfo;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using Beldevo.Year_2017_Rep.DataAccess.School;
using IxvoLia.Model;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;
using Beldevo.Year_2017_Rep.View.cxfldm;
using Beldevo.Year_2017_Rep.View.dqdm;
using Beldevo.Year_2017_Rep.View.glbcx;
using Beldevo.Year_2017_Rep.View.lsgxdm;
using Beldevo.Year_2017_Rep.View.xxdm;
using Beldevo.Year_2017_Rep.View.xxlbdm;
using GalaSoft.MvvmLight.Command;
using System;
using log4net;
using WPF.MDI;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Input;


namespace Beldevo.Year_2017_Rep.View.xzhz
{
    /// <summary>
    /// xzhz_2015.xaml 的交互逻辑
    /// </summary>
    public partial class xzhz_2015 : MdiChild
    {
        /// <summary>
        /// Receives errors caught in this window. Most catch blocks log here and some also show a
        /// message box.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(typeof (xzhz_2015));
        /// <summary>
        /// The only view model, also used as DataContext. Every handler reads and writes the shared
        /// filter state (DQDM, XXDMS, XXLBDMS, LSGXDMS, combo values, SelectedFangAn) through it.
        /// </summary>
        private readonly XzhzViewModel_2015 _XZHZViemModel;
        /// <summary>
        /// Holds the ten top-level FXB category nodes. InitFxbFenLeiList creates them once, and
        /// LoadFXBSource adds the matching FXB tables to each node's Children and shows the nodes
        /// as the tree's top level.
        /// </summary>
        private ObservableCollection<ModelFXBInfo> _fxbFenLeiList;

        public xzhz_2015()
        {
            // Must run first, because the named controls (Container, cbDQBS, tbxxdm and others)
            // only exist after the XAML is loaded.
            InitializeComponent();
            _XZHZViemModel = new XzhzViewModel_2015();
            _XZHZViemModel.StringArgCommandHandler += _XZHZViemModel_StringArgCommandHandler;
            // The view model holds the GLB double-click command, but its body is supplied here,
            // where the MDI Container and the dialog classes are reachable.
            _XZHZViemModel.OnMouseDoubleClickGLBTableListCommand = new RelayCommand<MouseButtonEventArgs>(OnMouseDoubleClickGLBTableListExecute);
            // DataContext is set after the command handler and command are attached, so bindings
            // that fire immediately already see them.
            DataContext = _XZHZViemModel;
            _fxbFenLeiList = new ObservableCollection<ModelFXBInfo>();
            // Appends F1 to F10 to the list just created. The list must be filled before
            // UserControl_Loaded calls LoadFXBSource, which walks it.
            InitFxbFenLeiList();
        }

        private void OnMouseDoubleClickGLBTableListExecute(MouseButtonEventArgs e)
        {
            // Only acts on a selected GLB node that is a leaf and only when DQDM is set. Category
            // nodes and an empty DQDM open no dialog.
            if (_XZHZViemModel.SelectedGlbInfo == null)
            {
                return; 
            }
            if (_XZHZViemModel.SelectedGlbInfo.IsLeafNode == false)
            {
                return;
            }

            if (string.IsNullOrEmpty(_XZHZViemModel.DQDM))
            {
                MessageBox.Show(Application.Current.MainWindow, "地区代码不能为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            //记录之前的地区代码
            if (string.IsNullOrEmpty(_XZHZViemModel.SavedDQDMS))
            {
                _XZHZViemModel.SavedDQDMS = _XZHZViemModel.DQDM;
            }

            var glbIndicatorWindow = new glbSelectIndicatorsWindowDialog_2015();
            glbIndicatorWindow.GLBInfo = _XZHZViemModel.SelectedGlbInfo;
            glbIndicatorWindow.IsModal = true;
            // Removing before adding keeps exactly one subscription. On this freshly created
            // dialog the removal has no effect.
            glbIndicatorWindow.OnOkHandler -= glbIndicatorWindow_OnOkHandler;
            glbIndicatorWindow.OnOkHandler += glbIndicatorWindow_OnOkHandler;
            // Adding the dialog to the MDI Container is what shows it. IsModal was set above, so
            // it blocks the other children until it closes.
            Container.Children.Add(glbIndicatorWindow);
        }

        /// <summary>
        /// Called when the indicator dialog confirms. arg1 holds the chosen indicators and arg2 the
        /// GLB node they belong to. DQDM is checked again because it can be edited while the dialog
        /// is open. The present window receives a snapshot of every current filter value, is added
        /// to the Container and only then told to show its data.
        /// </summary>
        private void glbIndicatorWindow_OnOkHandler(ObservableCollection<ModelGLBIndicator> arg1, ModelGLBInfo arg2)
        {
            try
            {
                if (string.IsNullOrEmpty(_XZHZViemModel.DQDM))
                {
                    MessageBox.Show(Application.Current.MainWindow, "地区代码为空!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                var glbPresentWindow = new xzhzGLBPresent_2015();
                glbPresentWindow.GLBInfo = arg2;
                glbPresentWindow.GLBIndicators = arg1;
                glbPresentWindow.DQDMS = _XZHZViemModel.DQDM;
                glbPresentWindow.Height = 800;
                glbPresentWindow.Width = 1200;
                glbPresentWindow.XXDMS = _XZHZViemModel.XXDMS;
                glbPresentWindow.XXLBDMS = _XZHZViemModel.XXLBDMS;
                glbPresentWindow.FaxxInfo = _XZHZViemModel.SelectedFangAn;
                glbPresentWindow.GuoLuJiCi = _XZHZViemModel.GuoLuJiCi;
                glbPresentWindow.XZQH = _XZHZViemModel.XZQH;
                glbPresentWindow.GMLQ = _XZHZViemModel.GMLQ;
                glbPresentWindow.BJSX = _XZHZViemModel.BJSX;
                glbPresentWindow.JJSX = _XZHZViemModel.JJSX;
                glbPresentWindow.SXMZ = _XZHZViemModel.SXMZ;
                glbPresentWindow.LPTK = _XZHZViemModel.LPTK;
                Container.Children.Add(glbPresentWindow);
                glbPresentWindow.ShowXZHZGLBPresent();
            }
            catch (Exception ex)
            {
                // A failure here is logged only. The user sees no message, and a window that was
                // already added stays in the Container.
                log.Error("显示过录表展现窗体", ex);
                return;
            }

        }

        /// <summary>
        /// 清空表项信息清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbdqdm_KeyUp(object sender, KeyEventArgs e)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }
            // Any edit of DQDM clears the chosen school codes. The school dialog (case "xxdm") is
            // filtered by DQDM, XXLBDMS and LSGXDMS, so schools picked under the old codes may no
            // longer belong.
            _XZHZViemModel.XXDMS = string.Empty;
        }

        /// <summary>
        /// 清空表项信息清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxxlbdm_KeyUp(object sender, KeyEventArgs e)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }
            // Same rule for XXLBDMS: changing the category codes discards the school selection
            // built on them.
            _XZHZViemModel.XXDMS = string.Empty;
        }

        /// <summary>
        /// 清空表项信息清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblsgxdm_KeyUp(object sender, KeyEventArgs e)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }
            // Same rule for LSGXDMS: the school list depends on it, so XXDMS is emptied.
            _XZHZViemModel.XXDMS = string.Empty;
        }
        /// <summary>
        /// Order matters here. The Container goes to the view model first, then the three trees are
        /// built, each catching its own errors, so one failing tree does not stop the others.
        /// InitSigleData has no try block, so an exception there leaves the combo ItemsSource
        /// assignments below undone.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            _XZHZViemModel.Container = Container;
            LoadZBSource();
            LoadGLBSource();
            LoadFXBSource();
            InitSigleData();
            cbXZQH.ItemsSource = _XZHZViemModel.XZQHItems;
            cbSXMZ.ItemsSource = _XZHZViemModel.SXMZItems;
            cbGMLQ.ItemsSource = _XZHZViemModel.GMLQItems;

            cbBJSX.ItemsSource = _XZHZViemModel.BJSXItems;
            cbJJSX.ItemsSource = _XZHZViemModel.JJSXItems;
            cbLPTK.ItemsSource = _XZHZViemModel.LPTKItems;
            cbPHX.ItemsSource = _XZHZViemModel.PHXItems;
            cbMZXX.ItemsSource = _XZHZViemModel.MZXXItems;
            cbXXBS.ItemsSource = _XZHZViemModel.XXBSItems;
            cbDQBS.ItemsSource = _XZHZViemModel.DQBSItems;
            cbGXSX.ItemsSource = _XZHZViemModel.GXSXItems;
            cbZHLG.ItemsSource = _XZHZViemModel.ZHLGItems;
        }

        private void _XZHZViemModel_StringArgCommandHandler(string args)
        {
            try
            {
                // Each case is a command name raised by the view model. An unknown name falls
                // through the switch and does nothing. Any exception from a case is logged and
                // swallowed.
                switch (args)
                {
                    case "dqdm":
                        #region 选择地区代码

                        // The account's own DQDM is the root handed to the region dialog. It also
                        // serves as the start selection when the view model's DQDM is null. An
                        // empty string is not null, so it stays empty and preselects nothing.
                        string dqdmOrg = UserContext.Instance.Account.DQDM;
                        string spliteStr = _XZHZViemModel.DQDM ?? dqdmOrg;
                        string dqdmSel = spliteStr;

                        var winSelectDqdm = new MutiSelectDqdm_2015();
                        winSelectDqdm.IsModal = true;
                        winSelectDqdm.Width = 1000;
                        winSelectDqdm.Height = 600;
                        // The current selection is split on ',' and ';' with empties dropped. For
                        // example, "A1,B2;" becomes ["A1", "B2"] and the trailing separator
                        // vanishes. Leading and trailing spaces are trimmed from the whole string
                        // only, not from each code.
                        winSelectDqdm.LoadData(dqdmOrg,
                            dqdmSel.Trim().Split(new char[] {',', ';'}, StringSplitOptions.RemoveEmptyEntries));
                        // Subscribing on a new dialog instance each time means the handler fires
                        // once per confirm.
                        winSelectDqdm.OnOKHandler += OnOKSelectMultiDQDMHandler;
                        Container.Children.Add(winSelectDqdm);

                        #endregion

                        break;
                    case "xxlb":
                        var xxlbWin = new xxlbdm_2015();
                        xxlbWin.IsModal = true;
                        xxlbWin.BottomCtrlVisible = true;
                        xxlbWin.Width = 600;
                        xxlbWin.Height = 400;
                        xxlbWin.OnOKHandler += OnOKSelectXxlbdmHandler;
                        // The XXLB data is loaded before the dialog joins the Container. For the
                        // school dialog below, the order is reversed.
                        xxlbWin.LoadXxlbdmData();
                        Container.Children.Add(xxlbWin);
                        break;
                    case "lsgx":
                        var lsgxWin = new lsgxdm_2015();
                        lsgxWin.IsModal = true;
                        lsgxWin.Width = 600;
                        lsgxWin.Height = 400;
                        lsgxWin.BottomCtrlVisible = true;
                        lsgxWin.OnOKHandler += OnOkSelectLsgxdmHandler;
                        lsgxWin.LoadLsgxdmData();
                        Container.Children.Add(lsgxWin);

                        break;
                    case "cxfl":
                        var multiSelectCxfldm = new MultiSelectCxfldm();
                        multiSelectCxfldm.IsModal = true;
                        multiSelectCxfldm.Width = 600;
                        multiSelectCxfldm.Height = 400;
                        multiSelectCxfldm.BottomCtrlVisible = true;
                        multiSelectCxfldm.OnOKHandler += OnOkSelectCxfldmHandler;
                        multiSelectCxfldm.LoadCxfldmData();
                        Container.Children.Add(multiSelectCxfldm);

                        break;

                    case "xxdm":

                        xxdmMulti_2015 xxdmMulti = new xxdmMulti_2015();
                        xxdmMulti.IsModal = true;
                        xxdmMulti.BottomCtrlVisible = true;
                        xxdmMulti.Width = 1000;
                        xxdmMulti.Height = 600;
                        xxdmMulti.OnOKHandler += SchoolInfoListOnOkHandler;
                        //加载地区地区列表
                        List<string> filterDqdmList = _XZHZViemModel.GetFilterDQDMS();
                        //加载学校类别代码短整型
                        short[] xxlbdmShortList = _XZHZViemModel.GetXXLBDMShortList();
                        //加载隶属关系
                        short[] lsgxShortList = _XZHZViemModel.GetLSGXShortList();

                        Container.Children.Add(xxdmMulti);
                        // LoadData runs after the dialog is added to the Container. The false and
                        // null arguments are passed as they stand.
                        xxdmMulti.LoadData(filterDqdmList.ToArray(), false, lsgxShortList, xxlbdmShortList, null);

                        break;
                    case "okfxb":
                        // Generation needs a DQDM. The early return leaves SavedDQDMS untouched.
                        if (string.IsNullOrEmpty(_XZHZViemModel.DQDM))
                        {
                            MessageBox.Show(Application.Current.MainWindow, "地区代码为空，请输入或选择地区代码！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            return;

                        }
                        // The DQBS and XXBS multi-select selections are pushed from the combo
                        // controls into the view model just before generating, so the generation
                        // sees the selections as they are at this moment.
                        _XZHZViemModel.SelectedDqbsItems = cbDQBS.SelectedItems;
                        _XZHZViemModel.SelectedXxbsItems = cbXXBS.SelectedItems;
                        _XZHZViemModel.GenerateXZHZFXB();
                        // After a generation, SavedDQDMS records the DQDM it was run with.
                        _XZHZViemModel.SavedDQDMS = _XZHZViemModel.DQDM;
                        break;
                    case "okzb":
                        if (string.IsNullOrEmpty(_XZHZViemModel.DQDM))
                        {
                            MessageBox.Show(Application.Current.MainWindow, "地区代码为空，请输入或选择地区代码！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            return;

                        }
                        // Same sequence as "okfxb", but it generates the ZB output instead of the
                        // FXB one.
                        _XZHZViemModel.SelectedDqbsItems = cbDQBS.SelectedItems;
                        _XZHZViemModel.SelectedXxbsItems = cbXXBS.SelectedItems;
                        _XZHZViemModel.GenerateXZHZZB();
                        _XZHZViemModel.SavedDQDMS = _XZHZViemModel.DQDM;
                        break;
                    case "SaveFangAn":
                        // Updates in place only when a scheme is selected, its FAMC is not the
                        // fixed "选择汇总方案" text, and a scheme of that name exists in storage. In
                        // every other case the name dialog opens so that a new scheme can be
                        // created.
                        if (_XZHZViemModel.SelectedFangAn != null&&_XZHZViemModel.SelectedFangAn.FAMC!="选择汇总方案")
                        {
                            IDALFaxx dalFAXX = DALResolver.Instance.Resolve<IDALFaxx>();
                            if (dalFAXX == null)
                            {
                                // If the data access cannot be resolved, nothing is saved and no
                                // message is shown.
                                return;
                            }
                            bool fangAnExist = dalFAXX.Exist(_XZHZViemModel.SelectedFangAn.FAMC);
                            if (fangAnExist)
                            {
                                // These sixteen fields are the full scheme content.
                                // ChangeSelectedFangAn reads the same set back, and
                                // fangAnWindow_OnOkHandler writes it for new schemes, so a new
                                // filter field has to be added in all three places.
                                _XZHZViemModel.SelectedFangAn.DQDM = _XZHZViemModel.DQDM;
                                _XZHZViemModel.SelectedFangAn.XXDM = _XZHZViemModel.XXDMS;
                                _XZHZViemModel.SelectedFangAn.XXLBDM = _XZHZViemModel.XXLBDMS;
                                _XZHZViemModel.SelectedFangAn.LSGXDM = _XZHZViemModel.LSGXDMS;
                                _XZHZViemModel.SelectedFangAn.XZQH = _XZHZViemModel.XZQH;
                                _XZHZViemModel.SelectedFangAn.SXMZ = _XZHZViemModel.SXMZ;
                                _XZHZViemModel.SelectedFangAn.GMLQ = _XZHZViemModel.GMLQ;
                                _XZHZViemModel.SelectedFangAn.BJSX = _XZHZViemModel.BJSX;
                                _XZHZViemModel.SelectedFangAn.JJSX = _XZHZViemModel.JJSX;
                                _XZHZViemModel.SelectedFangAn.LPTK = _XZHZViemModel.LPTK;
                                _XZHZViemModel.SelectedFangAn.XXBS = _XZHZViemModel.XXBS;
                                _XZHZViemModel.SelectedFangAn.DQBS = _XZHZViemModel.DQBS;
                                _XZHZViemModel.SelectedFangAn.PHX = _XZHZViemModel.PHX;
                                _XZHZViemModel.SelectedFangAn.MZXX = _XZHZViemModel.MZXX;
                                _XZHZViemModel.SelectedFangAn.ZHLG = _XZHZViemModel.ZHLG;
                                _XZHZViemModel.SelectedFangAn.CXFLDM = _XZHZViemModel.CXFLDMS;
                                // Update receives the same object that is selected in the view
                                // model, so the in-memory selection already matches what was
                                // stored.
                                dalFAXX.Update(_XZHZViemModel.SelectedFangAn);
                                MessageBox.Show(Application.Current.MainWindow, "保存选择汇总方案成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                            else
                            {
                                CreateNewHuiZongFangAn();
                            }

                        }
                        else
                        {
                            CreateNewHuiZongFangAn();
                        }
                        break;
                    case "SaveAsFangAn":
                        // "Save as" always asks for a new name and inserts, even when the selected
                        // scheme exists.
                        CreateNewHuiZongFangAn();
                        break;
                    case "ExportZongBiaoExcel":
                        _XZHZViemModel.ExportZongBiaoExcel();
                        break;
                    case "ExportGuoLuBiaoExcel":
                        _XZHZViemModel.ExportGuoLuBiaoExcel();
                        break;
                    case "ExportFenXiBiaoExcel":
                        _XZHZViemModel.ExportFenXiBiaoExcel();
                        break;

                    case "ChangeUnit":
                        // Steps the display unit one place in a fixed cycle, see
                        // ChangeUnitContent.
                        this.ChangeUnitContent();
                        break;

                    case "FangAnManage":
                        var xzhzHZFAListWindow = new xzhzHZFAListWindowDialog_2015();
                        xzhzHZFAListWindow.IsModal = true;
                        // Double-clicking a scheme in the list loads all its filter fields into
                        // the view model through ChangeSelectedFangAn.
                        xzhzHZFAListWindow.OnMouseDoubleClickFangAnListHandler += ChangeSelectedFangAn;
                        Container.Children.Add(xzhzHZFAListWindow);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from any command end up here and are logged without a message to the
                // user.
                this.log.Error(ex);
                return;
            }
        }
        /// <summary>
        /// 创建新的汇总方案
        /// </summary>
        private void CreateNewHuiZongFangAn()
        {
            // Only asks for the scheme name. The actual insert happens in fangAnWindow_OnOkHandler
            // once the dialog confirms, and a cancelled dialog saves nothing.
            var fangAnWindow = new xzhzBCFAWindowDialog_2015();
            fangAnWindow.OnOkHandler += fangAnWindow_OnOkHandler;
            fangAnWindow.IsModal = true;
            fangAnWindow.Resizable = false;
            Container.Children.Add(fangAnWindow);
        }

        /// <summary>
        /// 切换选中的汇总方案
        /// </summary>
        /// <param name="fangAnInfo"></param>
        private void ChangeSelectedFangAn(ModelFaxxInfo fangAnInfo)
        {
            // fangAnInfo is read without a null check, so the scheme list must pass a non-null
            // scheme. The sixteen fields mirror the ones written by SaveFangAn and
            // fangAnWindow_OnOkHandler.
            if (_XZHZViemModel == null)
            {
                return;
            }
            _XZHZViemModel.SelectedFangAn = fangAnInfo;
            _XZHZViemModel.DQDM = fangAnInfo.DQDM;
            _XZHZViemModel.XXDMS = fangAnInfo.XXDM;
            _XZHZViemModel.XXLBDMS = fangAnInfo.XXLBDM;
            _XZHZViemModel.LSGXDMS = fangAnInfo.LSGXDM;
            _XZHZViemModel.XZQH = fangAnInfo.XZQH;
            _XZHZViemModel.SXMZ = fangAnInfo.SXMZ;
            _XZHZViemModel.GMLQ = fangAnInfo.GMLQ;
            _XZHZViemModel.BJSX = fangAnInfo.BJSX;
            _XZHZViemModel.JJSX = fangAnInfo.JJSX;
            _XZHZViemModel.LPTK = fangAnInfo.LPTK;
            _XZHZViemModel.DQBS = fangAnInfo.DQBS;
            _XZHZViemModel.XXBS = fangAnInfo.XXBS;
            _XZHZViemModel.PHX = fangAnInfo.PHX;
            _XZHZViemModel.MZXX = fangAnInfo.MZXX;
            _XZHZViemModel.ZHLG = fangAnInfo.ZHLG;
            _XZHZViemModel.CXFLDMS = fangAnInfo.CXFLDM;
        }

        /// <summary>
        /// 改变显示单位
        /// </summary>
        private void ChangeUnitContent()
        {
            if (_XZHZViemModel == null)
            {
                return;
            }
            // The cycle runs 元 → 千元 → 万元 → 亿元 → 元. A Unit holding any other value, null included,
            // is left unchanged, so the button then has no effect.
            switch (_XZHZViemModel.Unit)
            {
                case "元":
                    _XZHZViemModel.Unit = "千元";
                    break;

                case "千元":
                    _XZHZViemModel.Unit = "万元";
                    break;
                case "万元":
                    _XZHZViemModel.Unit = "亿元";
                    break;
                case "亿元":
                    _XZHZViemModel.Unit = "元";
                    break;
            }
        }

        /// <summary>
        /// 汇总方案名称添加时响应事件
        /// </summary>
        /// <param name="fangAnName"></param>
        private void fangAnWindow_OnOkHandler(string fangAnName)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }
            // A failure while building or inserting the scheme shows a save-failed message and is
            // logged.
            try
            {
                IDALFaxx dalFAXX = DALResolver.Instance.Resolve<IDALFaxx>();
                if (dalFAXX == null)
                {
                    return;
                }
                // The new scheme is a snapshot of the current view model state under the given
                // name. No check for an existing FAMC is made here, so what happens with a
                // duplicate name depends on Insert.
                var faxxInfo = new ModelFaxxInfo();
                faxxInfo.FAMC = fangAnName;
                faxxInfo.DQDM = _XZHZViemModel.DQDM;
                faxxInfo.XXDM = _XZHZViemModel.XXDMS;
                faxxInfo.XXLBDM = _XZHZViemModel.XXLBDMS;
                faxxInfo.LSGXDM = _XZHZViemModel.LSGXDMS;
                faxxInfo.XZQH = _XZHZViemModel.XZQH;
                faxxInfo.SXMZ = _XZHZViemModel.SXMZ;
                faxxInfo.GMLQ = _XZHZViemModel.GMLQ;
                faxxInfo.BJSX = _XZHZViemModel.BJSX;
                faxxInfo.JJSX = _XZHZViemModel.JJSX;
                faxxInfo.LPTK = _XZHZViemModel.LPTK;
                faxxInfo.DQBS = _XZHZViemModel.DQBS;
                faxxInfo.XXBS = _XZHZViemModel.XXBS;
                faxxInfo.PHX = _XZHZViemModel.PHX;
                faxxInfo.MZXX = _XZHZViemModel.MZXX;
                faxxInfo.ZHLG = _XZHZViemModel.ZHLG;
                faxxInfo.CXFLDM = _XZHZViemModel.CXFLDMS;

                dalFAXX.Insert(faxxInfo);
                // Selecting the inserted scheme means a later SaveFangAn takes the update branch,
                // as long as Exist finds it by FAMC.
                _XZHZViemModel.SelectedFangAn = faxxInfo;
                MessageBox.Show(Application.Current.MainWindow, "保存选择汇总方案成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Application.Current.MainWindow, "保存选择汇总方案失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                this.log.Error(ex);
                return;
            }
        }

        /// <summary>
        /// 学校多选列表处理
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void SchoolInfoListOnOkHandler(object arg1, IList arg2)
        {
            // An empty or null selection changes nothing, so the earlier schools and codes stay in
            // place. The untyped list is copied into a ModelSchoolInfo array, so its elements are
            // expected to be ModelSchoolInfo.
            if (arg2 == null || arg2.Count == 0)
            {
                return;
            }
            ModelSchoolInfo[] array = new ModelSchoolInfo[arg2.Count];
            arg2.CopyTo(array, 0);
            List<ModelSchoolInfo> schoolList = new List<ModelSchoolInfo>(array);
            if (schoolList == null)
            {
                return;
            }
            // The school text box shows the chosen schools. After that, DQDM, LSGXDMS and XXLBDMS
            // are overwritten with the distinct values found among those schools, so the other
            // filters follow the school choice.
            tbxxdm.SetInfos(schoolList);
            SetDqdmLsgxdmXxlbdm(schoolList);
        }

        /// <summary>
        /// 设置学校地区代码，隶属关系代码，学校类别
        /// </summary>
        /// <param name="schoolList"></param>
        private void SetDqdmLsgxdmXxlbdm(List<ModelSchoolInfo> schoolList)
        {
            if (schoolList == null || schoolList.Count == 0)
            {
                return;
            }
            // Each list keeps distinct values in first-seen order. For example, schools with DQDM
            // A, B, A and LSGXDM 1, 1, 2 give DQDM "A,B" and LSGXDMS "1,2".
            ObservableCollection<string> dqdmList = new ObservableCollection<string>();
            ObservableCollection<string> lsgxList = new ObservableCollection<string>();
            ObservableCollection<string> xxlbList = new ObservableCollection<string>();
            // Any exception is swallowed silently. If it happens inside the loop, the three
            // view-model fields keep their previous values, because they are only assigned after
            // the loop completes.
            try
            {
                foreach (var schoolInfo in schoolList)
                {
                    string dqdm = schoolInfo.DQDM;
                    string lsgx = schoolInfo.LSGXDM.ToString();
                    string xxlb = schoolInfo.XXLBDM.ToString();
                    if (!dqdmList.Contains(dqdm))
                    {
                        dqdmList.Add(dqdm);
                    }

                    if (!lsgxList.Contains(lsgx))
                    {
                        lsgxList.Add(lsgx);
                    }

                    if (!xxlbList.Contains(xxlb))
                    {
                        xxlbList.Add(xxlb);
                    }
                }
                _XZHZViemModel.DQDM = GetFormatString(dqdmList);
                _XZHZViemModel.LSGXDMS = GetFormatString(lsgxList);
                _XZHZViemModel.XXLBDMS = GetFormatString(xxlbList);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 格式化字符串
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private string GetFormatString(ObservableCollection<string> list)
        {
            // Joins with single commas and no trailing comma, so ["A", "B", "C"] gives "A,B,C". A
            // null or empty list gives an empty string. The result is the same as string.Join(",",
            // list).
            if (list == null || list.Count == 0)
            {
                return string.Empty;
            }
            string formatStr = string.Empty;
            for (int i = 0; i < list.Count; i++)
            {
                if (i != list.Count - 1)
                {
                    formatStr += list[i] + ",";
                }
                else
                {
                    formatStr += list[i];
                }
            }
            return formatStr;
        }

        /// <summary>
        /// 地区选择
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="arg2"></param>
        private void OnOKSelectMultiDQDMHandler(object obj, IList arg2)
        {
            // XXDMS is cleared before the empty check, so even a confirm with nothing selected
            // drops the school selection. Items that are not ModelRegionInfo become null entries
            // through the as cast.
            _XZHZViemModel.XXDMS = string.Empty;
            if (arg2 == null || arg2.Count == 0)
            {
                return;
            }
            List<ModelRegionInfo> modelRegionInfos = new List<ModelRegionInfo>();
            foreach (object o in arg2)
            {
                modelRegionInfos.Add(o as ModelRegionInfo);
            }
            tbdqdm.SetInfos(modelRegionInfos);
        }

        /// <summary>
        /// 选择隶属关系
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="arg2"></param>
        private void OnOkSelectLsgxdmHandler(object obj, List<ModelLsgxdmInfo> arg2)
        {
            // Changing LSGXDMS invalidates the school selection, so XXDMS is cleared before the
            // text box is updated.
            _XZHZViemModel.XXDMS = string.Empty;
            tblsgxdm.SetInfos(arg2);
        }

        private void OnOkSelectCxfldmHandler(object obj, List<ModelCxfldmInfo> arg2)
        {
            // CXFL codes are not passed to the school dialog (see case "xxdm"), so this handler
            // leaves XXDMS alone, unlike the DQDM, XXLB and LSGX handlers.
            tbcxfldm.SetInfos(arg2);
        }

        private void OnOKSelectXxlbdmHandler(object obj, List<ModelXxlbdmInfo> arg2)
        {
            // XXLBDMS filters the school dialog, so the school selection is cleared here.
            _XZHZViemModel.XXDMS = string.Empty;
            tbxxlbdm.SetInfos(arg2);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }
            // The event is detached before Unload so that the view model cannot raise commands
            // into a window that is going away. The subscription is only made in the constructor.
            _XZHZViemModel.StringArgCommandHandler -= _XZHZViemModel_StringArgCommandHandler;
            _XZHZViemModel.Unload();
        }

        #region 加载分析表目录表

        private void InitFxbFenLeiList()
        {
            // The list is created here as well if it is null, so this method can run before or
            // after the constructor's own allocation.
            if (_fxbFenLeiList == null)
            {
                _fxbFenLeiList = new ObservableCollection<ModelFXBInfo>();
            }
            ModelFXBInfo modelFxbInfo = null;
            //教财分析1
            modelFxbInfo = new ModelFXBInfo();
            // Each category's TableName (F1 to F10) is the prefix LoadFXBSource uses to pick its
            // tables. FXBBH is the label, and IsLeafNode false marks it as a group. The order of
            // Add calls is the order shown in the tree.
            modelFxbInfo.FXBBH = "教财分析1";
            modelFxbInfo.TableName = "F1";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析2";
            modelFxbInfo.TableName = "F2";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            //教财分析3
            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析3";
            modelFxbInfo.TableName = "F3";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            //教财分析4
            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析4";
            modelFxbInfo.TableName = "F4";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            //教财分析5
            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析5";
            modelFxbInfo.TableName = "F5";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            //教财分析6
            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析6";
            modelFxbInfo.TableName = "F6";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            //教财分析7
            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析7";
            modelFxbInfo.TableName = "F7";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            //教财分析8
            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析8";
            modelFxbInfo.TableName = "F8";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            //教财分析9
            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析9";
            modelFxbInfo.TableName = "F9";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            //教财分析10
            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析10";
            modelFxbInfo.TableName = "F10";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);
        }

        /// <summary>
        /// 加载分析表数据源
        /// </summary>
        private void LoadFXBSource()
        {
            try
            {
                if (_XZHZViemModel == null)
                {
                    return;
                }
                // The old collection is emptied in place before the reference is replaced, so
                // anything still holding the old collection sees it empty.
                if (_XZHZViemModel.FXBSource != null)
                    _XZHZViemModel.FXBSource.Clear();
                // The resolver result is used without a null check. A null ends in the catch block
                // and its error message. LoadZBSource, by contrast, returns quietly in that case.
                IDALFxb tempDalFxb = DALResolver.Instance.Resolve<IDALFxb>();
                _XZHZViemModel.FXBSource = tempDalFxb.Select();
                ModelFXBInfo fxbRoot = new ModelFXBInfo();
                fxbRoot.IsLeafNode = false;
                for (int n = 0; n < _fxbFenLeiList.Count; n++)
                {
                    ModelFXBInfo MInfo = _fxbFenLeiList[n];
                    string tmpStr = MInfo.TableName;
                    // Every FXB table is tested against every category by name prefix. A table
                    // matching no prefix appears nowhere, and the source name is trimmed while the
                    // prefix is not.
                    for (int i = 0; i < _XZHZViemModel.FXBSource.Count; i++)
                    {
                        ModelFXBInfo modelInfo = _XZHZViemModel.FXBSource[i];
                        string name = modelInfo.TableName.Trim();
                        // "F1" is also a prefix of every F10 name. For "F10_x", the F1 pass skips
                        // it and the F10 pass adds it, so it appears only under 教财分析10.
                        if (name.StartsWith(tmpStr))
                        {
                            //去除“教财分析1 的插入问题”，为了在jc表1与jc表10表名重名问题
                            if (tmpStr == "F1" && name.StartsWith("F10"))
                            { }
                            else
                            { MInfo.Children.Add(modelInfo); }
                        }
                    }
                    fxbRoot.Children.Add(MInfo);
                }
                // The tree shows the root's Children, so the ten categories are the top level and
                // the root node itself is never displayed.
                _listFxb.ItemsSource = fxbRoot.Children;

            }
            catch (Exception ex)
            {
                MessageBox.Show(Application.Current.MainWindow, "加载分析表表项出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("加载分析表表项出错", ex);
                return;
            }

        }


        private void _listFxb_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }
            // Category nodes are ModelFXBInfo too, so selecting a category sets SelectedFxbInfo to
            // a node whose IsLeafNode is false. Any other item type yields null.
            _XZHZViemModel.SelectedFxbInfo = _listFxb.SelectedItem as ModelFXBInfo;
        }

        #endregion

        #region 加载综合表目录

        /// <summary>
        /// 载入综合表目录
        /// </summary>
        public void LoadZBSource()
        {
            try
            {
                if (_XZHZViemModel == null)
                {
                    return;
                }
                if (_XZHZViemModel.ZBSource != null)
                    _XZHZViemModel.ZBSource.Clear();
                IDALZb dalZb = DALResolver.Instance.Resolve<IDALZb>();
                if (dalZb == null)
                {
                    return;
                }
                // ZBSource holds every ZB table, and SelectDBSC supplies the group headers. Each
                // header becomes a new non-leaf node, not the returned object itself.
                _XZHZViemModel.ZBSource = dalZb.SelectAll();
                ModelZBInfo zbTabRoot = new ModelZBInfo();
                zbTabRoot.IsLeafNode = false;
                var compoundModelZBInfos = dalZb.SelectDBSC();
                for (int n = 0; n < compoundModelZBInfos.Count; n++)
                {
                    var mInfoStr = compoundModelZBInfos[n].ZBBH.TrimEnd();
                    //除去综8-2
                    if (mInfoStr == "综8-2")
                        continue;
                    ModelZBInfo MInfo = new ModelZBInfo();
                    MInfo.IsLeafNode = false;
                    MInfo.ZBBH = mInfoStr;
                    //经费中的综8-1只需要综8就可以了
                    if (MInfo.ZBBH == "综8-1")
                        MInfo.ZBBH = "综8";
                    // The match key is the part of TableName before the first '_'. For a header
                    // "T1_X" the key is "T1": "T1_A" and "T1F_B" match, "T12_C" does not. This is
                    // an exact comparison, unlike the prefix test in LoadFXBSource.
                    string[] arr1 = compoundModelZBInfos[n].TableName.TrimEnd().Split('_');
                    for (int i = 0; i < _XZHZViemModel.ZBSource.Count; i++)
                    {
                        ModelZBInfo modelInfo = _XZHZViemModel.ZBSource[i];
                        string[] arr2 = modelInfo.TableName.TrimEnd().Split('_');
                        if (arr1[0] == arr2[0] || arr1[0] + "F" == arr2[0])
                        {
                            MInfo.Children.Add(modelInfo);
                        }
                    }
                    zbTabRoot.Children.Add(MInfo);
                }
                _listZb.ItemsSource = zbTabRoot.Children;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Application.Current.MainWindow, "加载综表表项出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("加载综表表项出错!", ex);
                return;
            }
        }


        private void _listZb_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }
            // Group nodes are ModelZBInfo as well, so SelectedZbInfo can be a non-leaf group. A
            // selection of another type becomes null.
            _XZHZViemModel.SelectedZbInfo = _listZb.SelectedItem as ModelZBInfo;
        }
        #endregion

        #region   加载过录表目录
        /// <summary>
        /// 载入过录表源数据
        /// </summary>
        public void LoadGLBSource()
        {
            try
            {
                if (_XZHZViemModel == null)
                {
                    return;
                }
                if (_XZHZViemModel.GLBSource != null)
                    _XZHZViemModel.GLBSource.Clear();

                // The resolver result is used without a null check. A null ends in the catch block
                // and its error message.
                IDALGlbInfo dalGlb = DALResolver.Instance.Resolve<IDALGlbInfo>();

                var glbHejiBiao = dalGlb.SelectGlbHeJiZhuBiao();
                // GLBSource is replaced before the header list is checked, so it is already
                // updated even when the method returns on the failure message.
                _XZHZViemModel.GLBSource = dalGlb.GetGLBNames();
                if (glbHejiBiao == null || glbHejiBiao.Count == 0)
                {
                    MessageBox.Show(Application.Current.MainWindow, "获取过录表名称列表失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                ModelGLBInfo GLBTabRoot = new ModelGLBInfo();
                GLBTabRoot.IsLeafNode = false;
                for (int n = 0; n < glbHejiBiao.Count; n++)
                {
                    ModelGLBInfo MInfo = new ModelGLBInfo();
                    MInfo.IsLeafNode = false;
                    MInfo.ZBBH = glbHejiBiao[n].ZBBH;
                    // Same key rule as in LoadZBSource: the segment before the first '_' must
                    // equal the header's key or the key plus "F". Here the names are not trimmed
                    // first.
                    string[] arr1 = glbHejiBiao[n].TableName.Split('_');
                    for (int i = 0; i < _XZHZViemModel.GLBSource.Count; i++)
                    {
                        ModelGLBInfo modelInfo = _XZHZViemModel.GLBSource[i];
                        if (modelInfo != null)
                        {
                            string[] arr2 = modelInfo.TableName.Split('_');
                            if (arr1[0] == arr2[0] || arr1[0] + "F" == arr2[0])
                            {
                                // Children are fresh copies of selected fields, not the source
                                // objects. The GLBInfo later passed to dialogs is therefore this
                                // copy, and IsLeafNode is whatever ModelGLBInfo sets by default.
                                ModelGLBInfo childrenNode = new ModelGLBInfo();
                                childrenNode.ZBBH = modelInfo.ZBBH;
                                childrenNode.TableNameG = modelInfo.TableNameG;
                                childrenNode.TableName = modelInfo.TableName;
                                childrenNode.biaoti1 = modelInfo.biaoti1.Replace("(过录)", "");
                                childrenNode.biaoti2 = modelInfo.biaoti2;
                                childrenNode.biaoti2ex = modelInfo.biaoti2ex;
                                childrenNode.LSJBMC = modelInfo.LSJBMC;
                                childrenNode.LSJBDM = modelInfo.LSJBDM;
                                // biaoti3 is biaoti1 without "(过录)", a space, and biaoti2 without
                                // "(合计)", "(中央)" and "(地方)". For example, "X(过录)" and "Y(中央)" give
                                // "X Y". An empty biaoti2 leaves biaoti1 followed by a trailing
                                // space.
                                var biaoTi = string.Empty;
                                if (!string.IsNullOrEmpty(modelInfo.biaoti2))
                                {
                                    biaoTi = modelInfo.biaoti2.Replace("(合计)", "");
                                    biaoTi = biaoTi.Replace("(中央)", "");
                                    biaoTi = biaoTi.Replace("(地方)", "");
                                }
                                childrenNode.biaoti3 = childrenNode.biaoti1 + " " + biaoTi;
                                MInfo.Children.Add(childrenNode);
                            }
                        }
                    }
                    GLBTabRoot.Children.Add(MInfo);
                }
                _listGlb.ItemsSource = GLBTabRoot.Children;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Application.Current.MainWindow, "加载过录表表项出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("加载过录表表项出错", ex);
                return;
            }
        }


        private void _listGlb_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }
            // This selection is what OnMouseDoubleClickGLBTableListExecute checks. It is only
            // accepted there when the node is a leaf.
            this._XZHZViemModel.SelectedGlbInfo = this._listGlb.SelectedItem as ModelGLBInfo;
        }
        #endregion

        private void tbxxdm_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Runs when the school code box loses focus. An empty XXDMS skips all checks.
            if (string.IsNullOrEmpty(_XZHZViemModel.XXDMS))
            {
                return;
            }
            // The codes are split on ASCII commas only, and empty entries are kept. "A,,B"
            // therefore counts three codes, and the count check below must match that number.
            string[] xxdmArr = _XZHZViemModel.XXDMS.Trim().Split(new char[] { ',' });
            if (xxdmArr.Length == 0)
            {
                return;
            }
            IDALSchool dalSchool = DALResolver.Instance.Resolve<IDALSchool>();
            if (dalSchool == null)
            {
                return;
            }
            var schoolCodeList = dalSchool.SelectSchools(xxdmArr);
            // Every entered code must come back as a school. Any count mismatch, or a null result,
            // shows the message and returns focus to the box, and DQDM is left unchanged.
            if (schoolCodeList == null || schoolCodeList.Count != xxdmArr.Length)
            {
                MessageBox.Show(Application.Current.MainWindow, "请检查输入的学校代码是否属于当前账套地区！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                tbxxdm.Focus();
                return;
            }
            // Each school's DQDMAll that is not already in the view model's filter list is
            // appended to DQDM with a leading comma. When GetFilterDQDMS returns null, DQDM is
            // replaced with that school's DQDMAll instead.
            for (int j = 0; j < schoolCodeList.Count; j++)
            {
                string dqdmAll = schoolCodeList[j].DQDMAll;
                List<string> dqdmFilterList = _XZHZViemModel.GetFilterDQDMS();
                if (dqdmFilterList == null)
                {
                    _XZHZViemModel.DQDM = dqdmAll;
                    continue;
                }
                if (!dqdmFilterList.Contains(dqdmAll))
                {
                    _XZHZViemModel.DQDM += string.Format(",{0}", dqdmAll);
                }
            }
        }

        /// <summary>
        /// 输入框控制
        /// </summary>
        private void CheckInput(KeyEventArgs e, bool canInputZiMu = false)
        {
            if (e.Key >= Key.D0 && e.Key <= Key.D9)
            {
                e.Handled = false;
                return;
            }
            if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
            {
                e.Handled = false;
                return;
            }
            //控制不能连续输入逗号
            if ((e.OriginalSource as TextBox).Text.Trim().EndsWith(",") && e.Key == Key.OemComma)
            {
                e.Handled = true;
                return;
            }
            if (e.Key == Key.OemComma || e.Key == Key.Back)
            {
                e.Handled = false;
                return;
            }
            //控制输入字母
            if (e.Key >= Key.A && e.Key <= Key.Z)
            {
                if (canInputZiMu)
                {
                    e.Handled = false;
                    return;
                }
                else
                {
                    e.Handled = true;
                    return;
                }
            }

            e.Handled = true;
        }

        private void tbdqdm_KeyDown(object sender, KeyEventArgs e)
        {
            // DQDM entry also accepts letters. XXLB and LSGX entry accept only digits, commas and
            // backspace.
            this.CheckInput(e, true);
        }
        private void tbxxlbdm_KeyDown(object sender, KeyEventArgs e)
        {
            this.CheckInput(e);
        }
        private void tblsgxdm_KeyDown(object sender, KeyEventArgs e)
        {
            this.CheckInput(e);
        }

        /// <summary>
        /// Removes repeated DQDM entries when the box loses focus. The split accepts ASCII and
        /// full-width commas and semicolons and drops empty parts.
        /// </summary>
        private void tbdqdm_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(_XZHZViemModel.DQDM))
            {
                return;
            }
            List<string> dqList = _XZHZViemModel.DQDM.Split(new[] { ',', '，', ';', '；' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (dqList == null || dqList.Count == 0)
            {
                return;
            }
            bool hasDuplicate = false;
            Hashtable hashtable = new Hashtable();
            // Keeps the first occurrence of each code and removes later ones. Hashtable key
            // equality is case-sensitive, so "a" and "A" both stay. After RemoveAt, i-- re-checks
            // the element that shifted into the freed index. For example, "A,B;A" becomes A, B.
            for (int i = 0; i < dqList.Count; i++)
            {
                if (!hashtable.ContainsKey(dqList[i]))
                {
                    hashtable.Add(dqList[i], dqList[i]);
                    continue;
                }
                hasDuplicate = true;
                dqList.RemoveAt(i);
                i--;
            }
            // Without duplicates the text is left exactly as typed, mixed separators included.
            // Only when a duplicate was removed is DQDM rewritten with plain commas, such as
            // "A,B", after the message.
            if (!hasDuplicate)
            {
                return;
            }
            else
            {
                MessageBox.Show(Application.Current.MainWindow, "不能输入相同的地区代码！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                _XZHZViemModel.DQDM = string.Join(",", dqList);
            }
        }


        /// <summary>
        /// 现在改成初始化单表和全部表项
        /// </summary>
        private void InitSigleData()
        {
            // Repeats the SelectDBSC and SelectGlbHeJiZhuBiao queries used for the tree headers
            // and stores the results in the view model's single-table sources. Neither resolver
            // result is null-checked, and any exception propagates to UserControl_Loaded.
            _XZHZViemModel.ZBSigleSource = DALResolver.Instance.Resolve<IDALZb>().SelectDBSC();
            _XZHZViemModel.GLBSigleSource = DALResolver.Instance.Resolve<IDALGlbInfo>().SelectGlbHeJiZhuBiao(); ;
        }
    }
}
