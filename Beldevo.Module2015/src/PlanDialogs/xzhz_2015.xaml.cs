/*
 * Runs the "选择汇总" MDI child window, using one XzhzViewModel_2015 as the state that all handlers
 * read and write. On Loaded it sets the view-model's container and subscribes to its string
 * commands. It then builds three two-level trees (ZB, GLB, FXB) from DAL lookups and binds them to
 * the tree lists. Commands from the view-model go through one switch: it opens picker dialogs,
 * runs generation or export, and saves or applies a plan (ModelFaxxInfo). Picker OK handlers write
 * the picked codes back into text box controls or view-model fields, and clear XXDMS whenever an
 * upstream filter changes. Double-clicking a GLB leaf opens an indicator dialog whose OK handler
 * opens a presentation window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Beldevo.Model._2015;
using IxvoLia.Model;
using WPF.MDI;
using GalaSoft.MvvmLight.Command;
using Beldevo.Common;
using Beldevo.ExcelSpliter;
using Beldevo.Formula;
using Beldevo.DataAccess.Faxx;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.DataAccess.GlbInfo;
using System.Windows.Media;

using Beldevo.DataAccess;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;
using ModelSchoolInfo = Beldevo.Model._2015.ModelSchoolInfo;

namespace Beldevo.Module2015.PlanDialogs
{
    /// <summary>
    /// xzhz_2015.xaml 的交互逻辑
    /// </summary>
    public partial class xzhz_2015 : MdiChild
    {
        /// <summary>
        /// Logger shared by every handler in the window. Load failures and command failures are
        /// written here as well as, in most cases, shown in a message box.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(xzhz_2015));
        /// <summary>
        /// The single view-model, created in the constructor and set as DataContext. Every handler
        /// reads and writes filter codes, selections and tree sources through it, so there is no
        /// per-dialog copy of state.
        /// </summary>
        private XzhzViewModel_2015 _XZHZViemModel;
        /// <summary>
        /// Top-level FXB category nodes, created once in the constructor. LoadFXBSource attaches
        /// matching tables as their children and binds them as the FXB tree roots.
        /// </summary>
        private ObservableCollection<IxvoLia.Model.ModelFXBInfo> _fxbFenLeiList;
        public xzhz_2015()
        {
            InitializeComponent();
            // The view-model must exist before the double-click command is attached and before
            // DataContext is set, so that bindings resolve against the same instance the handlers
            // use.
            _XZHZViemModel = new XzhzViewModel_2015();
            _XZHZViemModel.OnMouseDoubleClickGLBTableListCommand = 
                new RelayCommand<MouseButtonEventArgs>(OnMouseDoubleClickGLBTableListExecute);
            this.DataContext = _XZHZViemModel;
            
            // The category list is allocated before InitFxbFenLeiList fills it. LoadFXBSource, run
            // later on Loaded, depends on these nodes being present.
            _fxbFenLeiList = new ObservableCollection<ModelFXBInfo>();
            InitFxbFenLeiList();
        }

        #region 过录表

        /// <summary>
        /// 双击过录表表名称列表生成结果
        /// </summary>
        /// <param name="e"></param>
        private void OnMouseDoubleClickGLBTableListExecute(MouseButtonEventArgs e)
        {
            // Only leaf nodes stand for a concrete table. A double-click with nothing selected, or
            // on a grouping node of the GLB tree, returns without opening anything.
            if (_XZHZViemModel.SelectedGlbInfo == null || !_XZHZViemModel.SelectedGlbInfo.IsLeafNode)
            {
                return;   
            }

            // DQDM is required before any result can be produced. Without it the user is told to
            // set it and no dialog opens.
            if (string.IsNullOrEmpty(_XZHZViemModel.DQDM))
            {
                MessageBox.Show(Application.Current.MainWindow, "地区代码不能为空，请设置！", "提示",
                   MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Seeds SavedDQDMS from the current DQDM only when it is still empty. A value recorded
            // earlier by "okfxb" or "okzb" is kept as is.
            if (string.IsNullOrEmpty(_XZHZViemModel.SavedDQDMS))
            {
                _XZHZViemModel.SavedDQDMS = _XZHZViemModel.DQDM;
            }
            // A fresh indicator dialog is built on every double-click and given the selected GLB
            // table to list indicators for.
            Beldevo.Module2015.GlbTableNameList.glbSelectIndicatorsWindowDialog_2015 glbIndicatorWindow =
                new Beldevo.Module2015.GlbTableNameList.glbSelectIndicatorsWindowDialog_2015();
            glbIndicatorWindow.GLBInfo = _XZHZViemModel.SelectedGlbInfo;
            glbIndicatorWindow.IsModal = true;

            // On a newly created window the removal finds nothing to remove, so after the next
            // statement exactly one OK handler is attached.
            glbIndicatorWindow.OnOkHandler -= new Action<
                    System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.ModelGLBIndicator>,
                    IxvoLia.Model.ModelGLBInfo>(glbIndicatorWindow_OnOkHandler);
            glbIndicatorWindow.OnOkHandler += new Action<
                    System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.ModelGLBIndicator>,
                    IxvoLia.Model.ModelGLBInfo>(glbIndicatorWindow_OnOkHandler);
            // Adding the dialog to the MDI container is what shows it. The result arrives later
            // through glbIndicatorWindow_OnOkHandler, not as a return value.
            this.Container.Children.Add(glbIndicatorWindow);

        }

        /// <summary>
        /// 查询指标，生成结果
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        void glbIndicatorWindow_OnOkHandler(ObservableCollection<ModelGLBIndicator> arg1, ModelGLBInfo arg2)
        {
            // Called with the indicators chosen in the dialog (arg1) and the GLB table they belong
            // to (arg2). Any exception while building the presentation is only logged; no message
            // is shown.
            try
            {
                // DQDM is checked again because it can change while the indicator dialog is open.
                if (string.IsNullOrEmpty(_XZHZViemModel.DQDM))
                {
                    MessageBox.Show("地区代码为空!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                SelectionSummaryCarryOverPresent presentWindow = new SelectionSummaryCarryOverPresent();
                presentWindow.GLBInfo = arg2;
                presentWindow.GLBIndicators = arg1;
                // The presentation gets the current DQDM, not SavedDQDMS, so it uses whatever is
                // in the field when OK is pressed.
                presentWindow.DQDMS = _XZHZViemModel.DQDM;
                presentWindow.Height = 800;
                presentWindow.Width = 1200;
                // The selected plan goes along with the table and indicators. It may be null if no
                // plan was ever chosen or saved.
                presentWindow.FaxxInfo = _XZHZViemModel.SelectedFangAn; //设置过录表汇总方案
                // The window is added to the container before ShowXZHZGLBPresent is called, so it
                // is already hosted when it starts showing results.
                this.Container.Children.Add(presentWindow);
                presentWindow.ShowXZHZGLBPresent();
            }
            catch (Exception e)
            {
                log.Error("显示过录表展现窗体", e);
            }
        }
        /// <summary>
        /// 获取双击行
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private DataGridRow GetDataGridRow(MouseButtonEventArgs e)
        {
            // Resolves the clicked DataGridRow from a mouse event. It returns null when the event
            // source is not a DataGrid or the hit element has no DataGridRow ancestor.
            DataGrid dataGrid = e.Source as DataGrid;
            if (dataGrid == null)
            {
                return null;
            }

            // The point is taken relative to the grid, so InputHitTest returns the innermost
            // element under the cursor, such as a cell's text, rather than the row itself.
            Point pt = e.GetPosition(dataGrid);
            System.Windows.IInputElement element2 = dataGrid.InputHitTest(pt);
            DependencyObject current = element2 as DependencyObject;
            // Walks up the visual tree from the hit element until a DataGridRow is met. If the top
            // of the tree is reached first, current becomes null.
            while (current != null)
            {
                if (current is DataGridRow)
                {
                    break;
                }
                current = VisualTreeHelper.GetParent(current);
            }

            if (current == null)
            {
                return null;
            }

            return current as DataGridRow;
        }

        #endregion 过录表

        #region 文本框文本变化事件
        /// <summary>
        /// 输入地区代码时的文本状态改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbdqdm_KeyUp(object sender, KeyEventArgs e)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }

            // Typing in the DQDM box snapshots the current DQDM and DQMC into the Existing fields.
            // It also clears XXDMS, because picked schools may no longer match the edited DQDM.
            _XZHZViemModel.ExistingDQDMS = _XZHZViemModel.DQDM;
            _XZHZViemModel.ExistingDQMCS = _XZHZViemModel.DQMC;
            _XZHZViemModel.XXDMS = string.Empty ;
        }
        /// <summary>
        /// 输入学校类别代码时的文本状态改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxxlbdm_KeyUp(object sender, KeyEventArgs e)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }

            // A change to the XXLB filter clears XXDMS, for the same reason as DQDM: previously
            // chosen schools may fall outside the new filter.
            _XZHZViemModel.XXDMS = string.Empty;
        }
        /// <summary>
        /// 输入隶属关系代码时的文本改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblsgxdm_KeyUp(object sender, KeyEventArgs e)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }

            // Same rule for the LSGX filter: editing it drops the chosen XXDMS.
            _XZHZViemModel.XXDMS = string.Empty;
        }
        /// <summary>
        /// 输入学校代码时的文本改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxxdm_KeyUp(object sender, KeyEventArgs e)
        {

        }

        #endregion

        #region MdiChild事件处理
        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The container must be handed to the view-model before the loads and commands run,
            // since dialogs opened from the view-model side need a host.
            _XZHZViemModel.Container = base.Container;

            // Order of the three tree loads: ZB, then GLB, then FXB. Each catches its own
            // exceptions, so a failure in one still lets the next one load.
            LoadZBSource();
            LoadGLBSource();
            LoadFXBSource();
            // Removing before adding keeps exactly one subscription when Loaded fires more than
            // once, for example after the window is re-hosted. Without it each command would run
            // several times.
            _XZHZViemModel.StringArgCommandHandler -= new Action<string>(_XZHZViemModel_StringArgCommandHandler);
            _XZHZViemModel.StringArgCommandHandler += new Action<string>(_XZHZViemModel_StringArgCommandHandler);

            // Each combo box gets its item list straight from the view-model. The selected values
            // XZQH, SXMZ and the others stay in the view-model through bindings, and the plan
            // handlers copy them.
            cbXZQH.ItemsSource = _XZHZViemModel.XZQHItems;
            cbSXMZ.ItemsSource = _XZHZViemModel.SXMZItems;
            cbGMLQ.ItemsSource = _XZHZViemModel.GMLQItems;
            cbBJSX.ItemsSource = _XZHZViemModel.BJSXItems;
            cbJJSX.ItemsSource = _XZHZViemModel.JJSXItems;
            cbLPTK.ItemsSource = _XZHZViemModel.LPTKItems;

            Title = "选择汇总";
        }

        /// <summary>
        /// 界面传递过来的消息
        /// </summary>
        /// <param name="args"></param>
        void _XZHZViemModel_StringArgCommandHandler(string args)
        {
            try
            {
                // Dispatches on the command string raised by the view-model. Unknown strings fall
                // to default and do nothing. Any exception in a case is logged and shown with its
                // message, and the window stays open.
                switch (args)
                {
                    #region 地区代码
                    case "dqdm":
                        {
                            Beldevo.Module2015.Region.MutiSelectDqdm_2015 jwindow = new Beldevo.Module2015.Region.MutiSelectDqdm_2015();
                            jwindow.IsModal = true;
                            jwindow.Width = 1000;
                            jwindow.Height = 600;

                            // The DQDM picker is loaded from the logged-in account's DQDM with a
                            // false flag before it is shown. Its OK result goes to
                            // OnOKSelectMultiDQDMHandler.
                            jwindow.LoadData(Beldevo.Configuration.UserContext.Instance.Account.DQDM, false);
                            jwindow.OnOKHandler -= new Action<object, System.Collections.IList>(OnOKSelectMultiDQDMHandler);
                            jwindow.OnOKHandler += new Action<object, System.Collections.IList>(OnOKSelectMultiDQDMHandler);
                            this.Container.Children.Add(jwindow);

                            // Snapshots the current DQDM and DQMC into the Existing fields after
                            // the picker is opened. OnOKSelectMultiDQDMHandler later clears
                            // ExistingDQDMS when a selection is confirmed.
                            _XZHZViemModel.ExistingDQDMS = _XZHZViemModel.DQDM;
                            _XZHZViemModel.ExistingDQMCS = _XZHZViemModel.DQMC;
                        }
                        break;
                    #endregion

                    #region 学校类别代码
                    case "xxlb":
                        {
                            Beldevo.Module2015.SchoolCategoryCode.xxlbdm_2015 jwindow = new Beldevo.Module2015.SchoolCategoryCode.xxlbdm_2015();
                            jwindow.IsModal = true;
                            jwindow.BottomCtrlVisible = true;
                            jwindow.Width = 600;
                            jwindow.Height = 400;

                            jwindow.OnOKHandler -= new Action<object, List<ModelXxlbdmInfo>>(OnOKSelectXxlbdmHandler);
                            jwindow.OnOKHandler += new Action<object, List<ModelXxlbdmInfo>>(OnOKSelectXxlbdmHandler);

                            // Here data is loaded before the window is added to the container, the
                            // same order as the DQDM and LSGX pickers. The XXDM picker does it the
                            // other way round.
                            jwindow.LoadXxlbdmData();
                            this.Container.Children.Add(jwindow);

                            // Keeps the current XXLB codes and names as the Existing values.
                            // OnOKSelectXxlbdmHandler clears ExistingXXLBDMS when the pick is
                            // confirmed.
                            _XZHZViemModel.ExistingXXLBDMS = _XZHZViemModel.XXLBDMS;
                            _XZHZViemModel.ExistingXXLBMCS = _XZHZViemModel.XXLBMCS;
                        }
                        break;
                    #endregion

                    #region 隶属关系代码
                    case "lsgx":
                        {
                            Beldevo.Module2015.AffiliationCode.AffiliationCodeWindow jwindow = new Beldevo.Module2015.AffiliationCode.AffiliationCodeWindow();
                            jwindow.IsModal = true;
                            jwindow.Width = 600;
                            jwindow.Height = 400;
                            jwindow.BottomCtrlVisible = true;
                            jwindow.OnOKHandler -= new Action<object, List<ModelLsgxdmInfo>>(OnOkSelectLsgxdmHandler);
                            jwindow.OnOKHandler += new Action<object, List<ModelLsgxdmInfo>>(OnOkSelectLsgxdmHandler);
                            jwindow.LoadLsgxdmData();
                            this.Container.Children.Add(jwindow);

                            // Keeps the current LSGX codes and names as the Existing values.
                            // OnOkSelectLsgxdmHandler clears ExistingLSGXDMS on OK.
                            _XZHZViemModel.ExistingLSGXDMS = _XZHZViemModel.LSGXDMS;
                            _XZHZViemModel.ExistingLSGXMCS = _XZHZViemModel.LSGXMCS;
                        }
                        break;
                    #endregion

                    #region 学校代码
                    case "xxdm":
                        {
                            // For the XXDM picker the snapshot is taken before the window is
                            // created, unlike the other three pickers.
                            _XZHZViemModel.ExistingXXDMS = _XZHZViemModel.XXDMS;
                            _XZHZViemModel.ExistingXXMCS = _XZHZViemModel.XXMCS;
                            Beldevo.Module2015.SchoolCode.xxdmMulti_2015 jwindow = new Beldevo.Module2015.SchoolCode.xxdmMulti_2015();
                            jwindow.IsModal = true;
                            jwindow.BottomCtrlVisible = true;
                            jwindow.Width = 1000;
                            jwindow.Height = 600;
                            // The method takes an IList, and ObservableCollection<ModelSchoolInfo>
                            // implements IList, so it can be used where an Action over the
                            // collection type is expected.
                            jwindow.OnOKHandler -= new Action<object, ObservableCollection<ModelSchoolInfo>>(SchoolInfoListOnOkHandler);
                            jwindow.OnOKHandler += new Action<object, ObservableCollection<ModelSchoolInfo>>(SchoolInfoListOnOkHandler);

                            // The school list is narrowed by the current DQDM, XXLB and LSGX
                            // filters, converted by the view-model into a string list and two
                            // short arrays. The last LoadData argument is passed as null.
                            List<string> dqdms = _XZHZViemModel.GetFilterDQDMS();
                            short[] lbdms = _XZHZViemModel.GetXXLBDMShortList();
                            short[] lsgxdms = _XZHZViemModel.GetLSGXShortList();
                            this.Container.Children.Add(jwindow);
                            jwindow.LoadData(dqdms.ToArray(), false, lsgxdms, lbdms, null);
                        }
                        break;
                    #endregion

                    #region 确认分析表
                    case "okfxb":
                        {
                            // Generation needs DQDM. With it empty the user is asked to enter or
                            // pick one and nothing is generated.
                            if (string.IsNullOrEmpty(_XZHZViemModel.DQDM))
                            {
                                MessageBox.Show("地区代码为空，请输入或选择地区代码！",
                                    "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                return;
                            }

                            _XZHZViemModel.GenerateXZHZFXB();
                            // After a successful generation the DQDM it used is stored as
                            // SavedDQDMS. If GenerateXZHZFXB throws, SavedDQDMS is left unchanged
                            // and the outer catch reports the error.
                            _XZHZViemModel.SavedDQDMS = _XZHZViemModel.DQDM;
                        }
                        break;
                    #endregion

                    #region 确认综表
                    case "okzb":
                        {
                            if (string.IsNullOrEmpty(_XZHZViemModel.DQDM))
                            {
                                MessageBox.Show("地区代码为空，请输入或选择地区代码！",
                                    "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                return;
                            }

                            _XZHZViemModel.GenerateXZHZZB();
                            // Same as the FXB case: SavedDQDMS is updated only after
                            // GenerateXZHZZB returns normally.
                            _XZHZViemModel.SavedDQDMS = _XZHZViemModel.DQDM;
                        }
                        break;
                    #endregion

                    #region 保存方案
                    case "SaveFangAn":
                        {
                            // A selected plan whose FAMC is not the placeholder text "选择汇总方案" is
                            // treated as an existing record. It is updated in place, and no name
                            // is asked for.
                            if (_XZHZViemModel.SelectedFangAn != null &&
                                _XZHZViemModel.SelectedFangAn.FAMC != "选择汇总方案") //说明已经选择或者保存过一个具体方案
                            {
                                IDALFaxx dalFaxx = DALResolver.Instance.Resolve<IDALFaxx>();

                                // If no IDALFaxx implementation is resolved, the save is dropped
                                // silently with no message.
                                if (dalFaxx == null)
                                {
                                    return;
                                }
                                // Copies the current filter fields into the selected plan in this
                                // mapping: DQDM, XXDMS→XXDM, XXLBDMS→XXLBDM, LSGXDMS→LSGXDM, then
                                // the six combo values. ChangeSelectedFangAn reads them back in
                                // the reverse direction.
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
                                dalFaxx.Update(_XZHZViemModel.SelectedFangAn);

                                MessageBox.Show("保存选择汇总方案成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                return;
                            }
                            else
                            {
                                // With no real plan selected, a name dialog opens.
                                // fangAnWindow_OnOkHandler then inserts a new plan under the
                                // entered name.
                                SavePlanDialog fangAnWindow = new SavePlanDialog();
                                fangAnWindow.OnOkHandler -= new Action<string>(fangAnWindow_OnOkHandler);
                                fangAnWindow.OnOkHandler += new Action<string>(fangAnWindow_OnOkHandler);
                                fangAnWindow.IsModal = true;
                                fangAnWindow.Resizable = false;
                                this.Container.Children.Add(fangAnWindow);
                            }
                        }
                        break;
                    #endregion 

                    #region 选择方案
                    case "SelectFangAn":
                        {
                            UpdateBySelectedFangAn();
                        }
                        break;
                    #endregion 

                    #region 删除方案
                    case "DeleteFangAn":
                        {
                            DeleteFangAn();
                        }
                        break;
                    #endregion

                    #region 导出EXCEL
                    case "ExportAllExcel":
                        {
                            _XZHZViemModel.ExportAllExcel(); 
                        }
                        break;
                    #endregion

                    #region 显示单位换算
                    case "ChangeUnit":
                        {
                            ChangeUnitContent();
                        }
                        break;
                    #endregion

                    #region 自编方案管理
                    case "FangAnManage":
                        {
                            // Each "FangAnManage" command creates a new list dialog. Attaching the
                            // handler once per instance means a double-click applies the plan
                            // exactly once.
                            SummaryPlanListDialog fangAnWindow = new SummaryPlanListDialog();
                            fangAnWindow.IsModal = true;
                            fangAnWindow.OnMouseDoubleClickFangAnListHandler += new Action<ModelFaxxInfo>(ChangeSelectedFangAn);
                            this.Container.Children.Add(fangAnWindow);
                        }
                        break;
                    #endregion

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                log.Error("处理选择汇总操作出错", ex);
                // The message is parented to the application's main window and includes the
                // exception text after "操作失败！".
                MessageBox.Show(Application.Current.MainWindow, "操作失败！" + ex.Message, "提示",
                       MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 双击列表，改变选择的方案
        /// </summary>
        /// <param name="fangAnInfo"></param>
        private void ChangeSelectedFangAn(ModelFaxxInfo fangAnInfo)
        {
            if (_XZHZViemModel == null)
                return;

            // Makes the double-clicked plan current, so a later "SaveFangAn" updates this plan
            // instead of asking for a new name.
            _XZHZViemModel.SelectedFangAn = fangAnInfo;  //设置选择的方案

            //设置文本框的一些初始值
            _XZHZViemModel.DQDM = fangAnInfo.DQDM;
            // Restores the filter fields from the plan using the reverse of the save mapping:
            // XXDM→XXDMS, XXLBDM→XXLBDMS, LSGXDM→LSGXDMS, then the six combo values.
            _XZHZViemModel.XXDMS = fangAnInfo.XXDM;
            _XZHZViemModel.XXLBDMS = fangAnInfo.XXLBDM;
            _XZHZViemModel.LSGXDMS = fangAnInfo.LSGXDM;
            _XZHZViemModel.XZQH = fangAnInfo.XZQH;
            _XZHZViemModel.SXMZ = fangAnInfo.SXMZ;
            _XZHZViemModel.GMLQ = fangAnInfo.GMLQ;
            _XZHZViemModel.BJSX = fangAnInfo.BJSX;
            _XZHZViemModel.JJSX = fangAnInfo.JJSX;
            _XZHZViemModel.LPTK = fangAnInfo.LPTK;
        }
        /// <summary>
        /// 显示单位换算
        /// </summary>
        private void ChangeUnitContent()
        {
            if (_XZHZViemModel == null)
                return;

            // Cycles the display unit one step: 元→千元→万元→亿元→元. For example, four presses starting
            // from "元" return to "元". Any other value is left as it is.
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
                default:
                    break;
            }
        }

        /// <summary>
        /// 删除方案
        /// </summary>
        private void DeleteFangAn()
        { }
        /// <summary>
        /// 根据选择的方案更新界面
        /// </summary>
        private void UpdateBySelectedFangAn()
        { }
        /// <summary>
        /// 保存方案事件
        /// </summary>
        /// <param name="fangAnName"></param>
        void fangAnWindow_OnOkHandler(string fangAnName)
        {
            // Inserts a new plan named by the save dialog, built from the current filter fields
            // with the same mapping as the in-place update in "SaveFangAn".
            if (_XZHZViemModel == null)
                return;
            try
            {
                IDALFaxx dalFaxx = DALResolver.Instance.Resolve<IDALFaxx>();

                if (dalFaxx == null)
                {
                    return;
                }
                ModelFaxxInfo faxxInfo = new ModelFaxxInfo();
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

                // Only after Insert returns does the new plan become SelectedFangAn. If Insert
                // throws, the previous selection stays and the failure message is shown instead.
                dalFaxx.Insert(faxxInfo);
                _XZHZViemModel.SelectedFangAn = faxxInfo;  //设置选择的方案
                
                MessageBox.Show("保存选择汇总方案成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception e)
            {
                MessageBox.Show("保存选择汇总方案失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        /// <summary>
        /// 选择投入总表的学校事件
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        void SchoolInfoListOnOkHandler(object arg1, System.Collections.IList arg2)
        {
            // An empty or null selection returns at once, so the current XXDM text and the derived
            // filter fields are left untouched.
            if (arg2 == null || arg2.Count == 0)
            {
                return;
            }
            // A confirmed school pick replaces the previous one, so the stored snapshot of earlier
            // XXDMS is cleared.
            _XZHZViemModel.ExistingXXDMS = string.Empty;
            ModelSchoolInfo[] arrSchoolInfo = new ModelSchoolInfo[arg2.Count];
            // The untyped IList is copied into a typed array so the schools can be handled as a
            // List of the 2015 ModelSchoolInfo, which is the type the alias at the top selects.
            arg2.CopyTo(arrSchoolInfo, 0);

            List<ModelSchoolInfo> schoolList = new List<ModelSchoolInfo>(arrSchoolInfo);

            if (schoolList == null)
            {
                return;
            }

            // The text box expects IxvoLia.Model.ModelSchoolInfo, so each picked school is
            // projected to that type with just XXDM and XXMC.
            tbxxdm.SetInfos(schoolList.ConvertAll(s => new IxvoLia.Model.ModelSchoolInfo { XXDM = s.XXDM, XXMC = s.XXMC }));
            // After the school text box is filled, the DQDM, LSGX and XXLB filters are rewritten
            // to match the picked schools.
            SetDqdmLsgxdmXxlbdm(schoolList);
        }

        /// <summary>
        /// 根据选取的学校填写地区代码，隶属关系代码，学校类别
        /// </summary>
        /// <param name="schoolList"></param>
        private void SetDqdmLsgxdmXxlbdm(List<ModelSchoolInfo> schoolList)
        {
            // Derives the three filter strings from the picked schools, keeping each distinct
            // value once in first-seen order.
            if (schoolList == null || schoolList.Count == 0)
            {
                return;
            }

            ObservableCollection<string> dqdmList = new ObservableCollection<string>();
            ObservableCollection<string> lsgxList = new ObservableCollection<string>();
            ObservableCollection<string> xxlbList = new ObservableCollection<string>();

            try
            {
                string dqdmS;
                string lsgxS;
                string xxlbS;

                foreach (ModelSchoolInfo sInfo in schoolList)
                {
                    dqdmS = sInfo.DQDM;
                    // LSGXDM and XXLBDM are turned to text with ToString so they can be
                    // deduplicated and joined the same way as the string DQDM.
                    lsgxS = sInfo.LSGXDM.ToString();
                    xxlbS = sInfo.XXLBDM.ToString();

                    // Contains checks keep each value once. For example, schools with DQDM "11",
                    // "11", "12" give the list ["11","12"], and later the string "11,12".
                    if (!dqdmList.Contains(dqdmS))
                    {
                        dqdmList.Add(dqdmS);
                    }
                    if (!lsgxList.Contains(lsgxS))
                    {
                        lsgxList.Add(lsgxS);
                    }
                    if (!xxlbList.Contains(xxlbS))
                    {
                        xxlbList.Add(xxlbS);
                    }
                }

                // All three view-model fields are assigned only after the loop ends. An exception
                // inside the loop is swallowed by the empty catch and leaves all three unchanged.
                _XZHZViemModel.DQDM = GetFormatString(dqdmList);
                _XZHZViemModel.LSGXDMS = GetFormatString(lsgxList);
                _XZHZViemModel.XXLBDMS = GetFormatString(xxlbList);
            }
            catch
            { }
        }

        /// <summary>
        /// 将列表拼接为逗号分隔的字符串
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private string GetFormatString(ObservableCollection<string> list)
        {
            // Joins the items with commas and no spaces. ["a","b","c"] gives "a,b,c", ["a"] gives
            // "a", and a null or empty list gives an empty string.
            if (list == null || list.Count == 0)
            {
                return string.Empty;
            }

            string formatString = string.Empty;
            for (int i = 0; i < list.Count; i++)
            {
                // Every item except the last is followed by a comma, so the result never ends with
                // a separator.
                if (i != list.Count - 1)
                {
                    formatString += (list[i] + ",");
                }
                else
                {
                    formatString += list[i];
                }
            }

            return formatString;
        }

        /// <summary>
        /// 获取已有的学校列表信息
        /// </summary>
        /// <returns></returns>
        List<ModelSchoolInfo> GetExistingXXDMInfo()
        {
            return null;
        }
        /// <summary>
        /// 选择地区代码
        /// </summary>
        /// <param name="obj"></param>
        void OnOKSelectMultiDQDMHandler(object obj, System.Collections.IList arg2)
        {
            // Both fields are cleared before the empty check. Even an empty confirmation therefore
            // drops the earlier DQDM snapshot and any picked schools.
            _XZHZViemModel.ExistingDQDMS = string.Empty;
            _XZHZViemModel.XXDMS = string.Empty;

            if (arg2 == null || arg2.Count == 0)
            {
                return;
            }
            List<ModelRegionInfo> multiDqdms = new List<ModelRegionInfo>();
            foreach (object o in arg2)
            {
                // Each picked object is cast with as to the 2015 ModelRegionInfo, the type the
                // alias at the top selects.
                multiDqdms.Add(o as ModelRegionInfo);
            }
            // SetInfos takes IxvoLia.Model.ModelRegionInfo, so each region is projected to that
            // type with only DQDM and DQMC.
            tbdqdm.SetInfos(multiDqdms.ConvertAll(r => new IxvoLia.Model.ModelRegionInfo { DQDM = r.DQDM, DQMC = r.DQMC }));
        }
        /// <summary>
        /// 获取已有的地区代码列表
        /// </summary>
        /// <returns></returns>
        List<ModelRegionInfo> GetExistingDQDMInfo()
        {
            return null;
        }

        /// <summary>
        /// 选择隶属关系代码
        /// </summary>
        /// <param name="obj"></param>
        void OnOkSelectLsgxdmHandler(object obj, List<ModelLsgxdmInfo> arg2)
        {
            // A new LSGX pick invalidates the earlier snapshot and any picked schools. The list is
            // then passed to the text box without conversion.
            _XZHZViemModel.ExistingLSGXDMS = string.Empty;
            _XZHZViemModel.XXDMS = string.Empty;
            tblsgxdm.SetInfos(arg2);
        }

        /// <summary>
        /// 获取已有的隶属关系代码列表
        /// </summary>
        /// <returns></returns>
        List<ModelLsgxdmInfo> GetExistingLSGXDMInfo()
        {
            return null;
        }

        /// <summary>
        /// 选择学校类别代码
        /// </summary>
        /// <param name="obj"></param>
        void OnOKSelectXxlbdmHandler(object obj, List<ModelXxlbdmInfo> arg2)
        {
            // Same rule as the LSGX pick: the snapshot and XXDMS are cleared, then the picked XXLB
            // list goes straight to the text box.
            _XZHZViemModel.ExistingXXLBDMS = string.Empty;
            _XZHZViemModel.XXDMS = string.Empty;

            tbxxlbdm.SetInfos(arg2);
        }
        /// <summary>
        /// 获取已有的学校类别列表
        /// </summary>
        /// <returns></returns>
        List<ModelXxlbdmInfo> GetExistXXLBDMInfo()
        {
            return null;
        }
        
        /// <summary>
        /// 窗口卸载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }
            // Unsubscribes the command handler that Loaded added, so a window that is gone no
            // longer reacts to view-model commands. The view-model's own Unload follows.
            _XZHZViemModel.StringArgCommandHandler -= new Action<string>(_XZHZViemModel_StringArgCommandHandler);
            _XZHZViemModel.Unload();
        }

        #endregion

        #region 分析表

        /// <summary>
        /// 分析表分类
        /// </summary>
        private void InitFxbFenLeiList()
        {
            // The list is normally already created by the constructor. The null check only matters
            // if this method runs first.
            if (_fxbFenLeiList == null)
            {
                _fxbFenLeiList = new ObservableCollection<ModelFXBInfo>();
            }

            ModelFXBInfo modelFxbInfo=null;

            //项目费分析表分类
            modelFxbInfo = new ModelFXBInfo();
            // Nine categories follow, FXBBH "教财分析1" to "教财分析9" with TableName "F1" to "F9". The
            // TableName is the prefix that LoadFXBSource matches tables against. All are non-leaf,
            // so they only group tables.
            modelFxbInfo.FXBBH = "教财分析1";
            modelFxbInfo.TableName = "F1";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析2";
            modelFxbInfo.TableName = "F2";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析3";
            modelFxbInfo.TableName = "F3";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析4";
            modelFxbInfo.TableName = "F4";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析5";
            modelFxbInfo.TableName = "F5";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析6";
            modelFxbInfo.TableName = "F6";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析7";
            modelFxbInfo.TableName = "F7";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析8";
            modelFxbInfo.TableName = "F8";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);

            modelFxbInfo = new ModelFXBInfo();
            modelFxbInfo.FXBBH = "教财分析9";
            modelFxbInfo.TableName = "F9";
            modelFxbInfo.IsLeafNode = false;
            _fxbFenLeiList.Add(modelFxbInfo);
        }

        /// <summary>
        /// 从分析表数据表中读取分析表项目列表
        /// </summary>
        private void LoadFXBSource()
        {
            try
            {
                if (_XZHZViemModel == null)
                {
                    return;
                }
                // Clears the old list before replacing it. Anything else still holding that
                // collection sees it empty.
                if (_XZHZViemModel.FXBSource != null)
                {
                    _XZHZViemModel.FXBSource.Clear();
                }

                IDALFxb dalFxb = DALResolver.Instance.Resolve<IDALFxb>();

                // Every FXB table is loaded, then placed under a category when its TableName
                // starts with the category's TableName.
                _XZHZViemModel.FXBSource = dalFxb.SelectAll();
                // A throwaway root node collects the categories, and only its Children are bound,
                // so the tree shows the categories at the top level.
                ModelFXBInfo modelFxbRoot = new ModelFXBInfo();
                modelFxbRoot.IsLeafNode = false;

                for (int i = 0; i < this._fxbFenLeiList.Count; i++)
                {
                    ModelFXBInfo tempModelFxbinfo = this._fxbFenLeiList[i];
                    string tempFlag = tempModelFxbinfo.TableName;
                    for (int j = 0; j < _XZHZViemModel.FXBSource.Count; j++)
                    {
                        ModelFXBInfo tableModel = _XZHZViemModel.FXBSource[j];
                        string fxbTableName = tableModel.TableName;
                        // This is a plain prefix test. A table named "F3_x" goes under category
                        // "F3", and a table is added to every category whose prefix it starts
                        // with.
                        if (fxbTableName.StartsWith(tempFlag))
                        {
                            tempModelFxbinfo.Children.Add(tableModel);
                        }
                    }
                    modelFxbRoot.Children.Add(tempModelFxbinfo);
                }
                 
                // Binding replaces the tree's items in one step. If anything above throws, the
                // catch shows a message and the tree keeps its previous items.
                _listFxb.ItemsSource = modelFxbRoot.Children;
                 
            }
            catch (Exception ex)
            {
                MessageBox.Show(Application.Current.MainWindow, "加载分析表表项出错！", "提示",
                       MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("加载分析表表项出错", ex);
            }
        }

        /// <summary>
        /// 改变选择的分析表指标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _listFxb_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }

            // A selected item that is not a ModelFXBInfo sets SelectedFxbInfo to null.
            _XZHZViemModel.SelectedFxbInfo = _listFxb.SelectedItem as ModelFXBInfo;
        }

        #endregion 分析表

        #region 综表

        /// <summary>
        /// 综表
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
                {
                    // Clears the previous ZB collection before it is replaced. A missing IDALZb
                    // implementation returns before the tree is rebuilt.
                    _XZHZViemModel.ZBSource.Clear();
                }

                IDALZb dalZb = DALResolver.Instance.Resolve<IDALZb>();

                if (dalZb == null)
                {
                    return;
                }

                _XZHZViemModel.ZBSource = dalZb.SelectAll();
                ModelZBInfo modelZBInfo = new ModelZBInfo();
                modelZBInfo.IsLeafNode = false;
                // SelectDBSC supplies the group rows. SelectAll, stored as ZBSource, supplies the
                // tables placed under them.
                ObservableCollection<ModelZBInfo> oc = dalZb.SelectDBSC();
                for (int i = 0; i < oc.Count; i++)
                {
                    // The "综8-2" group row is skipped, and "综8-1" is shown as "综8". The result is
                    // one "综8" group, filled only by tables matching the "综8-1" row's prefix.
                    if (oc[i].ZBBH == "综8-2")
                    {
                        continue;
                    }
                    ModelZBInfo modelZBInfos = new ModelZBInfo();
                    modelZBInfos.IsLeafNode = false;
                    modelZBInfos.ZBBH = oc[i].ZBBH;
                    if (modelZBInfos.ZBBH == "综8-1")
                    {
                        modelZBInfos.ZBBH = "综8";
                    }
                    // A group's key is the part of its TableName before the first underscore.
                    string[] strArray = oc[i].TableName.Split('_');

                    for (int j = 0; j < _XZHZViemModel.ZBSource.Count; j++)
                    {
                        ModelZBInfo tableModel = _XZHZViemModel.ZBSource[j];
                        string[] strArray2 = tableModel.TableName.Split('_');
                        // A table joins the group when its first TableName segment equals the
                        // group's key, or equals the key plus "F". For key "Z1", "Z1_a" and
                        // "Z1F_b" match but "Z10_c" does not.
                        if (strArray[0] == strArray2[0] || strArray[0] + "F" == strArray2[0])
                        {
                            modelZBInfos.Children.Add(tableModel);
                        }
                    }
                    modelZBInfo.Children.Add(modelZBInfos);
                }
                // Only the groups are bound as roots. The groups are built as non-leaf nodes and
                // hold the tables as children.
                _listZb.ItemsSource = modelZBInfo.Children;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Application.Current.MainWindow, "加载综表表项出错！", "提示",
                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("加载综表表项出错!", ex);
            }
        }
        /// <summary>
        /// 改变选择的综表指标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _listZb_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }

            _XZHZViemModel.SelectedZbInfo = _listZb.SelectedItem as ModelZBInfo;
        }
        #endregion 综表

        #region 过录表（读取数据库）

        /// <summary>
        /// 过录表
        /// </summary>
        public void LoadGLBSource()
        {        
            try
            {
                if (_XZHZViemModel == null)
                {
                    return;
                }

                // Same replace-then-rebuild pattern as the ZB tree: the old GLB collection is
                // cleared first, then reassigned from the DAL.
                if (_XZHZViemModel.GLBSource != null)
                {
                    _XZHZViemModel.GLBSource.Clear();
                }

                IDALGlbInfo dalGlb = DALResolver.Instance.Resolve<IDALGlbInfo>();

                //读取栏目定义表指标
			    ObservableCollection<ModelGLBInfo> modelZB = dalGlb.SelectGlbHeJiZhuBiao();

                // GLBSource is assigned before the group list is checked. Even when the method
                // then stops with a message, the view-model already holds the new table list.
                _XZHZViemModel.GLBSource = dalGlb.GetGLBNames();

                // With no group rows there is nothing to build. The user sees a failure message
                // and the tree keeps whatever it showed before.
                if(modelZB == null || modelZB.Count == 0)
                {
                    MessageBox.Show("获取过录表名称列表失败！", "提示", 
                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                ModelGLBInfo modelGLB = new ModelGLBInfo();
                modelGLB.IsLeafNode = false;
                for (int i = 0; i < modelZB.Count; i++)
                {
                    ModelGLBInfo newModelGLB = new ModelGLBInfo();
                    newModelGLB.IsLeafNode = false;
                    newModelGLB.ZBBH = modelZB[i].ZBBH;

                    // Groups are keyed by the part of TableName before the first underscore, and
                    // matched on that key or the key plus "F", exactly as in the ZB tree.
                    string[] strArray = modelZB[i].TableName.Split('_');
                    for (int j = 0; j < _XZHZViemModel.GLBSource.Count; j++)
                    {
                        ModelGLBInfo tableModel = _XZHZViemModel.GLBSource[j];
                        if (tableModel != null)
                        {
                            string[] strArray2 = tableModel.TableName.Split('_');
                            if (strArray[0] == strArray2[0] || strArray[0] + "F" == strArray2[0])
                            {
                                // Each matched table is copied into a new node, so the title edits
                                // below change only the tree item and not the entry in GLBSource.
                                ModelGLBInfo tempGlbInfo = new ModelGLBInfo();
                                tempGlbInfo.ZBBH = tableModel.ZBBH;
                                tempGlbInfo.TableNameG = tableModel.TableNameG;
                                tempGlbInfo.TableName = tableModel.TableName;
                                // The full-width "（过录）" marker is removed from the first title. If
                                // biaoti1 is null this throws, and the outer catch reports a load
                                // error.
                                tempGlbInfo.biaoti1 = tableModel.biaoti1.Replace("（过录）", "");
                                tempGlbInfo.biaoti2 = tableModel.biaoti2;
                                tempGlbInfo.biaoti2ex = tableModel.biaoti2ex;
                                tempGlbInfo.LSJBMC = tableModel.LSJBMC;
                                tempGlbInfo.LSJBDM = tableModel.LSJBDM;

                                string tempStr = string.Empty;
                                // biaoti3 is the cleaned biaoti1 plus a space plus biaoti2ex with
                                // the half-width "(合计)", "(中央)" and "(地方)" markers removed. For
                                // example, "A（过录）" with "B(合计)" gives "A B". An empty biaoti2ex
                                // leaves a trailing space: "A ".
                                if (!string.IsNullOrEmpty(tableModel.biaoti2ex))
                                {
                                    tempStr = tableModel.biaoti2ex.Replace("(合计)", "");
                                    tempStr = tempStr.Replace("(中央)", "");
                                    tempStr = tempStr.Replace("(地方)", "");
                                }
                                tempGlbInfo.biaoti3 = tempGlbInfo.biaoti1 + " " + tempStr;
                                newModelGLB.Children.Add(tempGlbInfo);
                            }
                        }
                    }
                    modelGLB.Children.Add(newModelGLB);
                }

                // Only the group nodes are bound as roots. Leaf selection then reaches
                // SelectedGlbInfo, which the double-click handler checks for IsLeafNode.
                _listGlb.ItemsSource = modelGLB.Children;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Application.Current.MainWindow, "加载过录表表项出错！", "提示", 
                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("加载过录表表项出错", ex);
            }
        }

        /// <summary>
        /// 改变选择的过录表指标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _listGlb_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_XZHZViemModel == null)
            {
                return;
            }

            // A selected item that is not a ModelGLBInfo sets SelectedGlbInfo to null, and the
            // double-click handler then ignores the click.
            _XZHZViemModel.SelectedGlbInfo = _listGlb.SelectedItem as ModelGLBInfo;
        }

        #endregion 过录表
    }
}
