/*
 * Runs the base-table entry and query child window. The view model raises string commands, and the
 * handler opens region, school, affiliation or school-category pickers that write their choice
 * back into the shared DWSetting, or on "Ok" opens a tree whose node selection renders a table
 * control. For school accounts the settings are filled from the account's own school on load. The
 * handler is attached on load and detached on unload, where the view model is also unloaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using IxvoLia.Formula;
using IxvoLia.JTableLib;
using IxvoLia.Model;
using IxvoLia.View.lsgxdm;
using IxvoLia.View.SchoolCode;
using IxvoLia.View.xxlbdm;
using WPF.MDI;
using IxvoLia.Configuration;
using Beldevo.Model._2015;
using IxvoLia.View.dqdm;
using ModelSchoolInfo = IxvoLia.Model.ModelSchoolInfo;
using ModelRegionInfo = IxvoLia.Model.ModelRegionInfo;

namespace IxvoLia.View.jblr
{
    /// <summary>
    /// jblr_2015.xaml 的交互逻辑
    /// </summary>
    public partial class jblr_2015 : MdiChild
    {
        JblrViewModel_2015 viewModel;

        public jblr_2015()
        {
            InitializeComponent();
            Init();
        }

        void Init()
        {
            this.HideMaxMinBox();
            viewModel = new JblrViewModel_2015();
            // The default region comes from the logged-in account, and DWSetting starts as a fresh
            // setting object that the pickers below fill in.
            viewModel.DefaultDQDM = UserContext.Instance.Account.DQDM;//地方基表录入设置默认地区

            viewModel.DWSetting = new JTableLibUnity.Model.JTableSetting();
            this.DataContext = viewModel;

            this.Loaded += UserControl_Loaded;
            this.Unloaded += UserControl_Unloaded;
        }

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription if the window is loaded more
            // than once, so a command is not handled twice.
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            this.Title = "基表录入与查询";

            // A school account gets its region, unit, affiliation, category and remaining code
            // fields copied from its own school, and IsSchoolAccount is set on the view model.
            if (UserContext.Instance.AccountSchoolInfo != null)//是学校用户
            {
               
                ModelSchoolInfo school = UserContext.Instance.AccountSchoolInfo;
                viewModel.DWSetting.DQDM = school.DQDM;
                viewModel.DWSetting.DQMC = school.DQMC;
                viewModel.DWSetting.DWDM = school.XXDM;
                viewModel.DWSetting.DWMC = school.XXMC;

                viewModel.DWSetting.LSGXDM = school.LSGXDM;
                viewModel.DWSetting.LSGXMC = school.LSGXMC;
                viewModel.DWSetting.XXLBDM = school.XXLBDM;
                viewModel.DWSetting.XXLBMC = school.XXLBMC;
                viewModel.DWSetting.CXFLDM = school.CXFLDM;
                viewModel.DWSetting.CXFLMC = school.CXFLMC;
               
                viewModel.DWSetting.JGS = (int)school.JGS;
                viewModel.IsSchoolAccount = true;
            }
        }

        void OnStringArgCommandHandler(string args)
        {
            switch (args)
            {
                //地区
                case "dqdm":
                    var dqdm = string.Empty;
                    if (string.IsNullOrEmpty(viewModel.DWSetting.DQDM))
                    {
                        // With no region chosen yet, the dialog opens at the account's region.
                        var accountRegion = UserContext.Instance.AccountRegionInfo.DQDM;
                        // An account region of "00" is not used, so the dialog then gets an empty
                        // code.
                        if (accountRegion != "00")
                        {
                            dqdm = accountRegion;
                        }
                    }
                    // A region already chosen overrides the account region unless it is "00"; e.g.
                    // DQDM "00" skips the first block and fails this test, so dqdm stays empty.
                    if (!string.IsNullOrEmpty(viewModel.DWSetting.DQDM) && viewModel.DWSetting.DQDM != "00")
                    {
                        dqdm = viewModel.DWSetting.DQDM;
                    }
                    var reg = new RegionCodeDialog();
                    reg.BottomCtrlVisible = true;
                    reg.LoadData(dqdm, false);
                    reg.IsModal = true;
                    // One callback serves both double-click and OK; it writes DQDM only when a
                    // region is returned, and closes the dialog either way.
                    Action<object, ModelRegionInfo> action = (obj, model) =>
                    {
                        if (model != null)
                        {
                            viewModel.DWSetting.DQDM = model.DQDM;
                        }
                        (obj as MdiChild).Close();
                    };
                    reg.OnMouseDoubleClickHandler += action;
                    reg.OnOKHandler += action;
                    Container.Children.Add(reg);
                    break;
                //学校
                case "xxdm":
                    // A chosen region is passed in full, but the account-region fallback keeps
                    // only its first two characters; e.g. account region "3701" gives "37".
                    var region = string.Empty;
                    
                    if (!string.IsNullOrEmpty(viewModel.DWSetting.DQDM))
                    {
                        if (viewModel.DWSetting.DQDM != "00")
                        {
                            region = viewModel.DWSetting.DQDM;
                        }
                    }
                    else
                    {
                        var regionAll = UserContext.Instance.AccountRegionInfo.DQDM;
                        if (regionAll != "00")
                        {
                            region = regionAll.Substring(0,2);
                        }
                    }

                    // Picking a school takes affiliation, category, unit and region all from the
                    // chosen school.
                    Action<object, ModelSchoolInfo> action1 = (obj, model) =>
                    {
                        if (model != null)
                        {
                            viewModel.DWSetting.LSGXDM = model.LSGXDM;
                            viewModel.DWSetting.XXLBDM = model.XXLBDM;
                            viewModel.DWSetting.DWDM = model.XXDM;
                            viewModel.DWSetting.DQDM = model.DQDM;
                        }
                        (obj as MdiChild).Close();
                    };

                    // Each filter is passed as null rather than an array when unset, meaning an
                    // empty region or a code of 0.
                    string[] dqlevelStr=null;
                    if (!string.IsNullOrEmpty(region))
                    {
                        dqlevelStr = new string[] { region };
                    }
                    short[] lsgxLevel=null;
                    if (viewModel.DWSetting.LSGXDM != 0)
                    {
                        lsgxLevel = new short[] { viewModel.DWSetting.LSGXDM };
                    }
                    short[] xxlbLevel = null;
                    if (viewModel.DWSetting.XXLBDM != 0)
                    {
                        xxlbLevel = new short[] { viewModel.DWSetting.XXLBDM };
                    }

                    var xxdm = new xxdmsingle_2015();
                    xxdm.LoadData(dqlevelStr, false, lsgxLevel, xxlbLevel, null);

                    xxdm.IsModal = true;
                    xxdm.OnMouseDoubleClickHandler += action1;
                    xxdm.OnOKHandler += action1;
                    Container.Children.Add(xxdm);
                    break;

                //隶属关系
                case "lsgx":

                    // Changing affiliation clears the chosen unit code, so a school picked under
                    // the old affiliation is not kept.
                    Action<object, ModelLsgxdmInfo> action2 = (obj, model) =>
                    {
                        if (model != null)
                        {
                            viewModel.DWSetting.LSGXDM = model.LSGXDM;
                            viewModel.DWSetting.DWDM = string.Empty;
                        }
                        (obj as MdiChild).Close();
                    };
                    var xxdm1 = new lsgxdmSingle_2015();
                    xxdm1.BottomCtrlVisible = true;
                    xxdm1.IsModal = true;
                    xxdm1.OnMouseDoubleClickHandler += action2;
                    xxdm1.OnOKHandler += action2;
                    xxdm1.LoadLsgxdmData();
                    Container.Children.Add(xxdm1);

                    break;

                //学校类别
                case "xxlb":

                    // As with affiliation, a new school category clears DWDM.
                    Action<object, ModelXxlbdmInfo> action3 = (obj, model) =>
                    {
                        if (model != null)
                        {
                            viewModel.DWSetting.XXLBDM = model.XXLBDM;
                            viewModel.DWSetting.DWDM = string.Empty;
                        }
                        (obj as MdiChild).Close();
                    };
                    var xxlbdm = new xxlbdmSingle_2015();
                    xxlbdm.BottomCtrlVisible = true;
                    xxlbdm.IsModal = true;
                    xxlbdm.OnMouseDoubleClickHandler += action3;
                    xxlbdm.OnOKHandler += action3;
                    xxlbdm.LoadXxlbdmData();
                    Container.Children.Add(xxlbdm);

                    break;

                //确定
                case "Ok":
                    // The check runs on a clone, so the fallback below does not change the
                    // settings bound to the window.
                    var tmp = (JTableLibUnity.Model.JTableSetting)viewModel.DWSetting.Clone();
                    // With no unit, affiliation or category chosen, the region stands in as the
                    // unit; e.g. DQDM "37", empty DWDM, LSGXDM 0 and XXLBDM 0 give a clone with
                    // DWDM "37".
                    if (string.IsNullOrEmpty(tmp.DWDM) && tmp.LSGXDM == 0 && tmp.XXLBDM == 0)
                    {
                        tmp.DWDM = tmp.DQDM;
                        tmp.DWMC = tmp.DQMC;
                    }
                    if (JTableSettingHelper.CheckSetting(tmp))
                    {
                        var tree = new JblrTree();
                        tree.OnDWSelectedHandler += tree_OnDWSelectedHandler;
                        // The tree gets the live settings, not the clone, and an empty unit when
                        // the unit code equals the region code.
                        tree.Show(viewModel.DWSetting.DQDM, viewModel.DWSetting.DQDM == viewModel.DWSetting.DWDM ? "" : viewModel.DWSetting.DWDM);
                        // The tree is sized to the container's child area before it is added.
                        tree.Width = Container.ChildContainerWidth;
                        tree.Height = Container.ChildContainerHeight;
                        Container.Children.Add(tree);
                    }
                    break;
                //取消
                case "Cancel":
                    Close();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a table control keyed by the region code for a region node or the school code
        /// otherwise, then hands it to the tree. A null control is still passed to RenderView; only
        /// the settings below are skipped.
        /// </summary>
        void tree_OnDWSelectedHandler(object arg1, JblrTreeNode obj)
        {
            var tree = arg1 as JblrTree;
            var jtable = JTableControl.Create(obj.IsRegion ? obj.Region.DQDM : obj.School.XXDM);
            if (jtable == null)
            {
                tree.RenderView(jtable);
                return;
            }
            // The control is marked as not an MDI window and given this window's container as
            // owner before it is rendered.
            jtable.NotMdiWindow = true;
            jtable.OwnerContainer = this.Container;
            tree.RenderView(jtable);
        }

        void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaching here pairs with the attach in the loaded handler.
            if (viewModel == null) return;
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.Unload();
        }
    }
}
