/*
 * Runs the base-table entry and query window. A JblrViewModel_2015 holds a JTableSetting
 * (DWSetting) with the chosen region, school, affiliation and school category, and raises string
 * commands that this class handles. Each picker command opens a modal selector in the MDI
 * container; its OK or double-click callback writes into DWSetting and closes the selector. "Ok"
 * checks a copy of the setting with JTableSettingHelper.CheckSetting and, if it passes, shows a
 * JblrTree. Picking a node there builds a JTableControl for that node's region or school code and
 * renders it inside the tree.
 */
using System;
using System.Windows;
using Beldevo.Configuration;
using Beldevo.Model;
using Beldevo.Module2015.Region;
using Beldevo.Module2015.jblr;
using Beldevo.Module2015.AffiliationCode;
using Beldevo.Module2015.SchoolCode;
using Beldevo.Module2015.SchoolCategoryCode;
using IxvoLia.JTableLibUnity.Model;
using WPF.MDI;
using Beldevo.Model._2015;
using IxvoLia.Model;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;
using ModelSchoolInfo = Beldevo.Model._2015.ModelSchoolInfo;

namespace Beldevo.Module2015.jblr
{
    /// <summary>
    /// Interaction logic for jblr_2015.xaml
    /// </summary>
    public partial class jblr_2015 : MdiChild
    {
        JblrViewModel_2015 viewModel;
        public jblr_2015()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            HideMaxMinBox();

            viewModel = new JblrViewModel_2015();
            //登陆账号地区代码
            viewModel.DefaultDQDM = UserContext.Instance.Account.DQDM; 
            // Starts from a new JTableSetting; the pickers and the school-account branch on load
            // fill it in.
            viewModel.DWSetting = new JTableSetting();
            this.DataContext = viewModel;

            this.Loaded += new RoutedEventHandler(UserControl_Loaded);
            this.Unloaded += new RoutedEventHandler(UserControl_Unloaded);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription when Loaded fires more than
            // once.
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            this.Title = "基表录入与查询";
            //如果本账号对应于学校，则初始化设置学校的设置代码
            if (Configuration.UserContext.Instance.AccountSchoolInfo != null)
            {
                ModelSchoolInfo modelSchool = Configuration.UserContext.Instance.AccountSchoolInfo;
                viewModel.DWSetting.DQDM = modelSchool.DQDM;  //地区代码
                viewModel.DWSetting.DQMC = modelSchool.DQMC;
                viewModel.DWSetting.DWDM = modelSchool.XXDM; //单位代码
                viewModel.DWSetting.DWMC = modelSchool.XXMC;
                viewModel.DWSetting.LSGXDM = modelSchool.LSGXDM;   //隶属关系代码
                viewModel.DWSetting.LSGXMC = modelSchool.LSGXMC;
                viewModel.DWSetting.XXLBDM = modelSchool.XXLBDM; //学校类别代码
                viewModel.DWSetting.XXLBMC = modelSchool.XXLBMC;
                viewModel.DWSetting.CXFLDM = modelSchool.CXFLDM; //层次分类代码
                viewModel.DWSetting.CXFLMC = modelSchool.CXFLMC;
                viewModel.DWSetting.JGS =  (int)modelSchool.JGS;
                viewModel.IsSchoolAccount = true;
            }
        }

        void OnStringArgCommandHandler(string args)
        {
            // Picker commands are lower case ("dqdm", "xxdm", "lsgx", "xxlb") while "Ok" and
            // "Cancel" are capitalized; matching is case-sensitive and unknown strings are
            // ignored. There is no catch here, so exceptions go back to the view model's caller.
            switch (args)
            {
                case "dqdm":   //选择地区代码
                    string dqdm = string.Empty;
                    // With no region chosen yet, the selector opens at the account's region.
                    if (string.IsNullOrEmpty(viewModel.DWSetting.DQDM) && Configuration.UserContext.Instance.AccountRegionInfo.DQDM != "00")
                    {
                        dqdm = Configuration.UserContext.Instance.AccountRegionInfo.DQDM;
                    }
                    // A region already in the setting wins over the account region. "00" is never
                    // passed on, so an account at "00" with nothing chosen opens the selector with
                    // an empty code.
                    if (!string.IsNullOrEmpty(viewModel.DWSetting.DQDM) && viewModel.DWSetting.DQDM != "00")
                    {
                        dqdm = viewModel.DWSetting.DQDM;
                    }

                    // Only DQDM is copied from the chosen region; DQMC in the setting is not
                    // updated.
                    Action<object, ModelRegionInfo> okCallback = (obj, model) =>
                    {
                        if (model != null)
                        {
                            viewModel.DWSetting.DQDM = model.DQDM;
                        }
                        (obj as MdiChild).Close();
                    };

                    RegionSelectDialog dqdmDialoge_2015 = new RegionSelectDialog();
                    dqdmDialoge_2015.BottomCtrlVisible = true;
                    dqdmDialoge_2015.LoadData(dqdm, false);
                    dqdmDialoge_2015.IsModal = true;
                    // Double-click and OK share one callback, so both set the region and close the
                    // selector.
                    dqdmDialoge_2015.OnMouseDoubleClickHandler += okCallback;
                    dqdmDialoge_2015.OnOKHandler += okCallback;

                    this.Container.Children.Add(dqdmDialoge_2015);

                    break;
                case "xxdm":   //选择学校代码
                    string dqdmStr = string.Empty;
                    // The school filter region is the chosen region if one is set; otherwise it is
                    // the first two characters of the account region, e.g. "123456" gives "12". An
                    // account code shorter than two characters makes Substring throw.
                    if (!string.IsNullOrEmpty(viewModel.DWSetting.DQDM) && viewModel.DWSetting.DQDM != "00")
                    {
                        dqdmStr = viewModel.DWSetting.DQDM;
                    }
                    else
                    {
                        string AccountDqdm = Configuration.UserContext.Instance.AccountRegionInfo.DQDM;
                        if (AccountDqdm != "00")
                        {
                            dqdmStr = AccountDqdm.Substring(0, 2);
                        }
                    }

                    // A chosen school also overwrites affiliation, category and region in the
                    // setting, so they match that school; DWMC is not set here.
                    Action<object, ModelSchoolInfo> okCallback1 = (obj, model) =>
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

                    // Each filter is passed as a one-element array, or as null when unset: an
                    // empty region string, or a code of 0 for affiliation and category.
                    string[] dqdmArray = null;
                    if (!string.IsNullOrEmpty(dqdmStr))
                    {
                        dqdmArray = new string[] { dqdmStr };
                    }

                    short[] lsgxdmArray = null;
                    if (viewModel.DWSetting.LSGXDM != 0)
                    {
                        lsgxdmArray = new short[] { viewModel.DWSetting.LSGXDM };
                    }

                    short[] xxlbdmArray = null;
                    if (viewModel.DWSetting.XXLBDM != 0)
                    {
                        xxlbdmArray = new short[] { viewModel.DWSetting.XXLBDM };
                    }

                    SchoolCodeSingleDialog xxdmsingle_2015 = new SchoolCodeSingleDialog();

                    xxdmsingle_2015.LoadData(dqdmArray, false, lsgxdmArray, xxlbdmArray);

                    xxdmsingle_2015.IsModal = true;
                    xxdmsingle_2015.OnMouseDoubleClickHandler += okCallback1;
                    xxdmsingle_2015.OnOKHandler += okCallback1;

                    this.Container.Children.Add(xxdmsingle_2015);
                    break;
                case "lsgx":    //选择隶属关系
                    Action<object, ModelLsgxdmInfo> okCallback2 = (obj, model) =>
                    {
                        if (model != null)
                        {
                            viewModel.DWSetting.LSGXDM = model.LSGXDM;
                            // Changing the affiliation clears the chosen school, so a school
                            // picked earlier is not kept with the new affiliation.
                            viewModel.DWSetting.DWDM = string.Empty;
                        }
                        (obj as MdiChild).Close();
                    };
                    lsgxdmSingle_2015 lsgxdmDialoge_2015 = new lsgxdmSingle_2015();
                    lsgxdmDialoge_2015.BottomCtrlVisible = true;
                    lsgxdmDialoge_2015.IsModal = true;
                    lsgxdmDialoge_2015.OnMouseDoubleClickHandler += okCallback2;
                    lsgxdmDialoge_2015.OnOKHandler += okCallback2;

                    lsgxdmDialoge_2015.LoadLsgxdmData();
                    this.Container.Children.Add(lsgxdmDialoge_2015);
                    break;
                case "xxlb":   //选择学校类别
                    Action<object, ModelXxlbdmInfo> okCallback3 = (obj, model) =>
                    {
                        if (model != null)
                        {
                            viewModel.DWSetting.XXLBDM = model.XXLBDM;
                            // Changing the category clears the chosen school in the same way as
                            // the affiliation picker does.
                            viewModel.DWSetting.DWDM = string.Empty;
                        }
                        (obj as MdiChild).Close();
                    };

                    SchoolCategoryCode.SchoolTypeSingleWindow xxlbdmDialoge_2015 = new SchoolCategoryCode.SchoolTypeSingleWindow();
                    xxlbdmDialoge_2015.BottomCtrlVisible = true;
                    xxlbdmDialoge_2015.IsModal = true;
                    xxlbdmDialoge_2015.OnMouseDoubleClickHandler += okCallback3;
                    xxlbdmDialoge_2015.OnOKHandler += okCallback3;

                    xxlbdmDialoge_2015.LoadXxlbdmData();
                    this.Container.Children.Add(xxlbdmDialoge_2015);
                    break;
                case "Ok":

                    // Changes and the permission check work on a clone, so DWSetting itself is not
                    // changed by this step.
                    JTableSetting st = (JTableSetting)viewModel.DWSetting.Clone();
                    // With no school, affiliation or category chosen, the region is checked as the
                    // unit: DQDM "12" with an empty DWDM gives DWDM "12" in the copy.
                    if (string.IsNullOrEmpty(st.DWDM) &&
                        st.LSGXDM == 0 &&
                        st.XXLBDM == 0)
                    {
                        st.DWDM = st.DQDM;
                        st.DWMC = st.DQMC;
                    }

                    // 集表录入权限的判断
                    bool bResult = JTableSettingHelper.CheckSetting(st);
                    if (bResult)
                    {
                        JblrTree layout = new JblrTree();
                        layout.OnDWSelectedHandler += tree_OnDWSelectedHandler;
                        // The tree is shown from the live DWSetting, not the checked copy. When
                        // DWDM equals DQDM, an empty unit code is passed, and an empty DWDM is
                        // passed as it is, so in both cases the tree starts from the region alone.
                        layout.Show(viewModel.DWSetting.DQDM, viewModel.DWSetting.DQDM == viewModel.DWSetting.DWDM ? "" : viewModel.DWSetting.DWDM);
                        // The tree is sized to fill the container's child area.
                        layout.Width = Container.ChildContainerWidth;
                        layout.Height = Container.ChildContainerHeight;

                        this.Container.Children.Add(layout);
                    }
                    break;
                case "Cancel":
                    this.Close();
                    break;
                default:
                    break;
            }
        }

        private void tree_OnDWSelectedHandler(object arg1, JblrTreeNode obj)
        {
            JblrTree tree = arg1 as JblrTree;
            // Region nodes build the control from the region code and school nodes from the school
            // code. When Create returns null, RenderView still receives null and the settings
            // below are skipped.
            JTableControl ctrl = JTableControl.Create(obj.IsRegion ? obj.Region.DQDM : obj.School.XXDM);
            if (ctrl == null)
            {
                tree.RenderView(ctrl);
                return;
            }

            // The control renders inside the tree instead of as its own MDI window, and takes this
            // window's container as its owner container.
            ctrl.NotMdiWindow = true;
            ctrl.OwnerContainer = this.Container;
            tree.RenderView(ctrl);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (viewModel == null) return;

            // Detaching before Unload stops the handler from being called once the window is gone;
            // Loaded attaches it again.
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.Unload();
        }
    }
}
