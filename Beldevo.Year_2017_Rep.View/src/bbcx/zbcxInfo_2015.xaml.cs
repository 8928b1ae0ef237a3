/*
 * Hosts a WPF user control that edits a query entry, built on one view model it creates and binds
 * as its DataContext. The host pushes selections from side panels into the view model through the
 * SetData methods. The view model reports back through its own callbacks, and the control
 * re-raises each one as a public event. Those callbacks are attached in Loaded and detached in
 * Unloaded, so events reach the host only while the control is loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Model;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;
using WPF.MDI;
using IxvoLia.Configuration;

namespace Beldevo.Year_2017_Rep.View.bbcx
{
    /// <summary>
    /// zbcxInfo.xaml 的交互逻辑
    /// </summary>
    public partial class zbcxInfo_2015 : UserControl
    {
        #region 变量

        /// <summary>
        /// Created in the constructor and never replaced, so every SetData call and every forwarded
        /// callback goes through this one instance.
        /// </summary>
        public zbcxInfoViewModel_2015 ViewModel;

        #endregion

        #region 构造函数

        public zbcxInfo_2015()
        {
            InitializeComponent();
            ViewModel = new zbcxInfoViewModel_2015();
            // Without a logged-in account the view model keeps its own default region code. With
            // an account, that account's DQDM becomes the starting region.
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                ViewModel.DefaultDQDM = UserContext.Instance.Account.DQDM;
            }

            // Set after DefaultDQDM is assigned, so the first binding pass already sees the
            // account's region code.
            this.DataContext = ViewModel;
        }
        #endregion

        #region 回调命令


        /// <summary>
        /// 调用读取省市或高校列表
        /// </summary>
        public event Action<string> AreaListCommdHandler;

        /// <summary>
        /// 需要返回的委派
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        /// <summary>
        /// 从左侧指标面板中调用选择指标的命令
        /// </summary>
        public event Action ZBSelectCommdHandler;

        /// <summary>
        /// 完成信息提交的回调
        /// </summary>
        public event Action<string, string, string, double, string> ZBCXInforOKCommdHandler;

        /// <summary>
        /// 中断的回调
        /// </summary>
        public event Action ZBCXInforNoCommdHandler;

        public event Action<double> ZBCXMoneyCommdHandler;

        public MdiContainer Container { get; set; }

        /// <summary>
        /// 得到上年库Info
        /// </summary>
        public IxvoLia.Model.ModelComparedSetting LastYearDatabaseInfo
        {
            get
            {
                // Reads the selection live from the combo box on each access, so the result
                // follows whatever the user picked last.
                return this.cboLastYearAccount.SelectedComparedSetting;
            }
        }

        /// <summary>
        /// Defaults to Collapsed, so the last-year account picker stays hidden unless the host sets
        /// this property.
        /// </summary>
        public Visibility SelectLastYearAccountVisible
        {
            get { return (Visibility)GetValue(SelectLastYearAccountVisibleProperty); }
            set { SetValue(SelectLastYearAccountVisibleProperty, value); }
        }

        // Using a DependencyProperty as the backing store for SelectLastYearAccountVisible.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SelectLastYearAccountVisibleProperty =
            DependencyProperty.Register("SelectLastYearAccountVisible", typeof(Visibility), typeof(zbcxInfo_2015), new UIPropertyMetadata(System.Windows.Visibility.Collapsed));

        /// <summary>
        /// Defaults to true, unlike the two Visibility properties beside it, which are typed
        /// Visibility.
        /// </summary>
        public bool ShowSchooldmorOrnameVisible
        {
            get { return (bool)GetValue(ShowSchooldmorOrnameVisibleProperty); }
            set { SetValue(ShowSchooldmorOrnameVisibleProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ShowSchooldmorOrnameVisible.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ShowSchooldmorOrnameVisibleProperty =
            DependencyProperty.Register("ShowSchooldmorOrnameVisible", typeof(bool), typeof(zbcxInfo_2015), new UIPropertyMetadata(true));

        /// <summary>
        /// Defaults to Visible, so the two-decimal option shows unless the host hides it.
        /// </summary>
        public Visibility RetainTwoDecimalVisible
        {
            get { return (Visibility)GetValue(RetainTwoDecimalVisibleProperty); }
            set { SetValue(RetainTwoDecimalVisibleProperty, value); }
        }

        // Using a DependencyProperty as the backing store for RetainTwoDecimalVisible.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RetainTwoDecimalVisibleProperty =
            DependencyProperty.Register("RetainTwoDecimalVisible", typeof(Visibility), typeof(zbcxInfo_2015), new PropertyMetadata(Visibility.Visible));

        #endregion

        #region 方法

        /// <summary>
        /// Lets the host run the view model's confirm step from outside the control.
        /// </summary>
        public void OnOK()
        {
            this.ViewModel.OnOKCmd();
        }

        /// <summary>
        /// 根据左侧列表传入的指标显示指标数据
        /// </summary>
        public void SetDataByZBInfo(object ob, ModelZBInfo zbInfo)
        {
            // Null input and non-leaf nodes both leave the current selection untouched, so only a
            // concrete leaf indicator can be chosen.
            if (zbInfo == null)
                return;

            if (zbInfo.IsLeafNode == false)
                return;

            ViewModel.ZBSelectData = zbInfo.ZBBH;
            ViewModel.ZBMC = zbInfo.biaoti1;//报表标题1

            //新建的资金表不是输入类资金表，需要适应该业务
            ViewModel.TableName = zbInfo.TableName;
            // Runs after TableName is assigned, because the check reads the table name that was
            // just set.
            ViewModel.CheckTableName();
        }

        /// <summary>
        /// 根据左侧列表传入的指标地区显示地区数据
        /// </summary>
        public void SetDataByRegionInfo(object ob, ModelRegionInfo zbInfo)
        {
            if (zbInfo == null)
                return;

            // Only the region code and name are copied. The rest of the region record is not used.
            ViewModel.DQDM = zbInfo.DQDM;
            ViewModel.DQMC = zbInfo.DQMC;
        }

        /// <summary>
        /// 根据左侧列表传入的指标学校显示学校数据
        /// </summary>
        public void SetDataBySchoolinfo(object ob, ModelSchoolInfo zbSchoolInfo)
        {
            if (zbSchoolInfo == null)
                return;
            ViewModel.XXDM = zbSchoolInfo.XXDM;
            ViewModel.XXMC = zbSchoolInfo.XXMC;
        }

        public void InitData()
        {
            ViewModel.InitData();
        }

        #endregion

        #region 事件


        /// <summary>
        /// Removing before adding keeps a repeated Loaded from attaching a second copy of the
        /// area-list and string-arg handlers. Delegate removal matches on target and method, so a
        /// new delegate instance still removes the earlier one.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.AreaListCmdHandler -= new Action<string>(ViewModel_AreaListCmdHandler);
            ViewModel.AreaListCmdHandler += new Action<string>(ViewModel_AreaListCmdHandler);

            //显示左面板中的命令               
            this.ViewModel.ZBSelectCmdHandler += new Action(ViewModel_ZBSelectCmdHandler);

            //确定信息填入的命令
            this.ViewModel.ZBCXInforOKCmdHandler += new Action<string, string, string, double, string>(ViewModel_ZBCXInforOKCmdHandler);
            this.ViewModel.ZBCXInforNoCmdHandler += new Action(ViewModel_ZBCXInforNoCmdHandler);

            //计算稿的金额输入
            this.ViewModel.ZBCXMoneyCmdHandler += new Action<double>(ViewModel_ZBCXMoneyCmdHandler);

            ViewModel.StringArgCommandHandler -= new Action<string>(ViewModel_StringArgCommandHandler);
            ViewModel.StringArgCommandHandler += new Action<string>(ViewModel_StringArgCommandHandler);
        }

        private void ViewModel_StringArgCommandHandler(string obj)
        {
            if (this.StringArgCommandHandler != null)
            {
                // Passes on the view model's current region code to the host, not the string the
                // view model raised.
                this.StringArgCommandHandler(ViewModel.DQDM);
            }
        }

        /// <summary>
        /// 计算稿金额输入的命令缓存
        /// </summary>
        /// <param name="Moneychange"></param>
        void ViewModel_ZBCXMoneyCmdHandler(double Moneychange)
        {
            if (ZBCXMoneyCommdHandler != null)
            {
                // Like every forwarder here, this drops the callback silently when the host has
                // not subscribed to the matching public event.
                ZBCXMoneyCommdHandler(Moneychange);
            }
        }

        /// <summary>
        /// All five values are passed on unchanged. When the view model raises without a unit code,
        /// dwdm arrives as null.
        /// </summary>
        private void ViewModel_ZBCXInforOKCmdHandler(string dqdm, string lsjbdm, string DBName, double Moneychange, string dwdm = null)
        {
            if (ZBCXInforOKCommdHandler != null)
            {
                ZBCXInforOKCommdHandler(dqdm, lsjbdm, DBName, Moneychange, dwdm);
            }
        }

        private void ViewModel_ZBCXInforNoCmdHandler()
        {
            if (ZBCXInforNoCommdHandler != null)
            {
                ZBCXInforNoCommdHandler();
            }
        }

        private void ViewModel_AreaListCmdHandler(string dqdm)
        {
            if (this.AreaListCommdHandler != null)
            {
                AreaListCommdHandler(dqdm);
            }
        }

        private void ViewModel_ZBSelectCmdHandler()
        {
            if (this.ZBSelectCommdHandler != null)
            {
                ZBSelectCommdHandler();
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches each of the six handlers attached in Loaded. While the control is unloaded,
            // view model callbacks no longer reach the host, and a later Loaded attaches them
            // again.
            ViewModel.AreaListCmdHandler -= new Action<string>(ViewModel_AreaListCmdHandler);
            ViewModel.ZBSelectCmdHandler -= new Action(ViewModel_ZBSelectCmdHandler);
            ViewModel.StringArgCommandHandler -= new Action<string>(ViewModel_StringArgCommandHandler);
            ViewModel.ZBCXInforOKCmdHandler -= new Action<string, string, string, double, String>(ViewModel_ZBCXInforOKCmdHandler);
            ViewModel.ZBCXInforNoCmdHandler -= new Action(ViewModel_ZBCXInforNoCmdHandler);
            ViewModel.ZBCXMoneyCmdHandler -= new Action<double>(ViewModel_ZBCXMoneyCmdHandler);
        }


        #endregion
    }
}
