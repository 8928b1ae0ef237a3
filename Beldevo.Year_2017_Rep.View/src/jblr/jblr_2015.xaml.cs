/*
 * An MDI child window for entering and querying base tables. Init builds a view model seeded with
 * the account's region code and an empty JTableSetting and binds it as DataContext. On load the
 * window subscribes to the view model's string commands and, for a school account, prefills the
 * setting from that school. The picker commands open modal windows that write the choice back into
 * DWSetting and close themselves. "Ok" checks a copy of the setting and opens a JblrTree; picking
 * a node there renders a JTableControl inside the tree, and unloading detaches the handler and
 * unloads the view model.
 */
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Configuration;
using IxvoLia.CustomControl;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.View.dqdm;
using Beldevo.Year_2017_Rep.View.lsgxdm;
using Beldevo.Year_2017_Rep.View.xxdm;
using Beldevo.Year_2017_Rep.View.xxlbdm;
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    /// <summary>
    /// jblr_2015.xaml 的交互逻辑
    /// </summary>
    public partial class jblr_2015 : MdiChild
    {
        /// <summary>
        /// Created in Init and used as DataContext, so every picker and the "Ok" step read and
        /// write the same DWSetting instance.
        /// </summary>
        JblrViewModel_2015 viewModel;

        public jblr_2015()
        {
            this.InitializeComponent();
            this.Init();
        }

        void Init()
        {
            base.HideMaxMinBox();

            viewModel = new JblrViewModel_2015();
            // The account's region is handed to the view model as its default region code.
            viewModel.DefaultDQDM = UserContext.Instance.Account.DQDM;
            viewModel.DWSetting = new IxvoLia.JTableLibUnity.Model.JTableSetting();

            this.DataContext = viewModel;

            this.Loaded += UserControl_Loaded;
            this.Unloaded += UserControl_Unloaded;
        }

        /// <summary>
        /// 自已的处理参数回调
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription, since WPF can raise Loaded
            // more than once for the same control.
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            base.Title = "基表录入与查询";

            //学校账户，可以直接定位到学校
            if (UserContext.Instance.AccountSchoolInfo != null)
            {
                // Every unit field of the setting is copied from the account's school, so such a
                // user starts with the unit already chosen.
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

        /// <summary>
        /// Each command string selects one action; a string matching no case is ignored.
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            switch (args)
            {
                case "dqdm":
                    {
                        //当前地区代码
                        string current_dqdm = string.Empty;
                        // With no region chosen yet, the picker opens at the account's region.
                        if (string.IsNullOrEmpty(viewModel.DWSetting.DQDM) && UserContext.Instance.AccountRegionInfo.DQDM != "00")
                        {
                            current_dqdm = UserContext.Instance.AccountRegionInfo.DQDM;
                        }
                        // A chosen region other than "00" overrides the account's region; "00" is
                        // treated like no choice. For example, an empty setting with account
                        // region "3201" opens at "3201", while a setting of "00" opens with an
                        // empty string.
                        if (!string.IsNullOrEmpty(viewModel.DWSetting.DQDM) && viewModel.DWSetting.DQDM != "00")
                        {
                            current_dqdm = viewModel.DWSetting.DQDM;
                        }

                        // One callback serves both double-click and OK; a null model leaves the
                        // setting unchanged, but the picker sender is still closed.
                        Action<object, ModelRegionInfo> action = (obj, model) =>
                        {
                            if (model != null)
                            {
                                viewModel.DWSetting.DQDM = model.DQDM;
                            }
                            (obj as WPF.MDI.MdiChild).Close();
                        };
                        dqdm_2015 control = new dqdm.dqdm_2015();
                        control.BottomCtrlVisible = true;
                        control.LoadData(current_dqdm, false);
                        control.IsModal = true;
                        control.OnMouseDoubleClickHandler += action;
                        control.OnOKHandler += action;
                        base.Container.Children.Add(control);
                    }                    
                    break;
                // Builds the region, lsgx and xxlb filters for the school picker from the current
                // setting.
                case "xxdm":
                    {
                        //就是要这个地区代码
                        string per_dqdm = string.Empty;
                        if (string.IsNullOrEmpty(viewModel.DWSetting.DQDM))
                        {
                            string my_dqdm = UserContext.Instance.AccountRegionInfo.DQDM;
                            if (my_dqdm != "00")
                            {
                                // Only the first two characters of the account's region are used,
                                // e.g. "3201" becomes "32", whereas a region already in the
                                // setting is passed whole.
                                per_dqdm = my_dqdm.Substring(0, 2) ;
                            }
                        }
                        else
                        {
                            if (viewModel.DWSetting.DQDM != "00")
                            {
                                per_dqdm = viewModel.DWSetting.DQDM;
                            }
                        }
                        // Choosing a school overwrites lsgx, xxlb, unit and region together, so
                        // they all describe that school.
                        Action<object, ModelSchoolInfo> action = (obj, model) =>
                        {
                            if (model != null)
                            {
                                viewModel.DWSetting.LSGXDM = model.LSGXDM;
                                viewModel.DWSetting.XXLBDM = model.XXLBDM;
                                viewModel.DWSetting.DWDM = model.XXDM;
                                viewModel.DWSetting.DQDM = model.DQDM;
                            }
                            (obj as WPF.MDI.MdiChild).Close();
                        };

                        // A null array passes no filter for that field; a filter is built only
                        // when a value was chosen.
                        string[] dqdm = null;
                        if (!string.IsNullOrEmpty(per_dqdm))
                        {
                            dqdm = new string[] { per_dqdm };
                        }
                        short[] lsgxdm = null;
                        // Zero, the default short, counts as unset, so an LSGXDM of 0 leaves
                        // lsgxdm null.
                        if (viewModel.DWSetting.LSGXDM != default(short))
                        {
                            lsgxdm = new short[] { viewModel.DWSetting.LSGXDM };
                        }
                        short[] xxlbdm = null;
                        if (viewModel.DWSetting.XXLBDM != default(short))
                        {
                            xxlbdm = new short[] { viewModel.DWSetting.XXLBDM };
                        }

                        xxdmsingle_2015 xxdmsingle = new xxdm.xxdmsingle_2015();
                        xxdmsingle.LoadData(dqdm, false, lsgxdm, xxlbdm, null);
                        xxdmsingle.IsModal = true;
                        xxdmsingle.OnMouseDoubleClickHandler += action;
                        xxdmsingle.OnOKHandler += action;
                        base.Container.Children.Add(xxdmsingle);
                    }
                    break;
                case "lsgx":
                    {
                        Action<object, ModelLsgxdmInfo> action = (obj, model) =>
                        {
                            if (model != null)
                            {
                                viewModel.DWSetting.LSGXDM = model.LSGXDM;
                                // The unit code is cleared whenever a new lsgx is chosen, so a
                                // school picked under the earlier value is dropped.
                                viewModel.DWSetting.DWDM = string.Empty;
                            }
                            (obj as WPF.MDI.MdiChild).Close();
                        };
                        lsgxdmSingle_2015 control = new lsgxdmSingle_2015();
                        control.BottomCtrlVisible = true;
                        control.IsModal = true;
                        control.OnMouseDoubleClickHandler += action;
                        control.OnOKHandler += action;
                        control.LoadLsgxdmData();
                        base.Container.Children.Add(control);
                    }
                    break;
                case "xxlb":
                    {
                        Action<object, ModelXxlbdmInfo> action = (obj, model) =>
                        {
                            if (model != null)
                            {
                                viewModel.DWSetting.XXLBDM = model.XXLBDM;
                                // As with lsgx, a new xxlb choice clears the unit code.
                                viewModel.DWSetting.DWDM = string.Empty;
                            }
                            (obj as WPF.MDI.MdiChild).Close();
                        };
                        xxlbdmSingle_2015 control = new xxlbdmSingle_2015();
                        control.BottomCtrlVisible = true;
                        control.IsModal = true;
                        control.OnMouseDoubleClickHandler += action;
                        control.OnOKHandler += action;
                        control.LoadXxlbdmData();
                        base.Container.Children.Add(control);
                    }
                    break;
                case "Ok":
                    {
                        // The substitution below is made on a clone, so the bound setting keeps
                        // its empty unit code.
                        IxvoLia.JTableLibUnity.Model.JTableSetting setting = (IxvoLia.JTableLibUnity.Model.JTableSetting)viewModel.DWSetting.Clone();
                        // With no school, lsgx or xxlb chosen, the region itself is checked as the
                        // unit, taking its code and name.
                        if(string.IsNullOrEmpty(setting.DWDM) && setting.LSGXDM ==0 && setting.XXLBDM == 0)
                        {
                            setting.DWDM = setting.DQDM;
                            setting.DWMC = setting.DQMC;
                        }
                        bool flag = JTableSettingHelper.CheckSetting(setting);
                        // If the check fails, no tree is opened.
                        if (!flag) return;
                        
                        JblrTree tree = new JblrTree();
                        tree.OnDWSelectedHandler += tree_OnDWSelectedHandler;
                        // The tree gets the live setting's region; the unit argument is empty when
                        // the unit code equals the region code, otherwise it is the unit code.
                        tree.Show(viewModel.DWSetting.DQDM, viewModel.DWSetting.DQDM == viewModel.DWSetting.DWDM ? "" : viewModel.DWSetting.DWDM);
                        // The tree is sized to fill this window's MDI child area.
                        tree.Width = base.Container.ChildContainerWidth;
                        tree.Height = base.Container.ChildContainerHeight;
                        this.Container.Children.Add(tree);
                    }
                    break;
                case "Cancel":
                    {
                        base.Close();
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles a node chosen in the tree that the "Ok" command opened; the sender is that tree.
        /// </summary>
        void tree_OnDWSelectedHandler(object arg1, JblrTreeNode obj)
        {
            JblrTree tree = arg1 as JblrTree;

            // A region node is looked up by its region code and a school node by its school code.
            JTableControl control = JTableControl.Create(obj.IsRegion ? obj.Region.DQDM : obj.School.XXDM);
            if (control == null)
            {
                // A null control is still passed to the tree, but the property assignments below
                // are skipped.
                tree.RenderView(control);
                return;
            }

            // The table is shown inside the tree instead of as its own MDI window, and it gets
            // this window's container as its owner.
            control.NotMdiWindow = true;
            control.OwnerContainer = this.Container;
            tree.RenderView(control);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Nothing to release if Init never assigned the view model.
            if (viewModel == null)
            {
                return;
            }

            // Detaching here pairs with the subscription in UserControl_Loaded, so a reload
            // subscribes again cleanly.
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.Unload();
        }
    }
}
