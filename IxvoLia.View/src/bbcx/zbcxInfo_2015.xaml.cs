/*
 * Hosts the query panel for a summary table and relays its outcome to the caller.
 * zbcxInfoViewModel_2015 holds the chosen region, school and table. The host fills it through the
 * SetDataBy methods, often straight from list controls' selection events, and can trigger
 * confirmation with OnOK. The view model reports back through its own actions, which
 * UserControl_Loaded wires to private handlers that re-raise them as this control's public events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Configuration;
using IxvoLia.Model;
using IxvoLia.View.Properties;
using WPF.MDI;
using Beldevo.Model._2015;
using ModelRegionInfo = IxvoLia.Model.ModelRegionInfo;
using ModelSchoolInfo = IxvoLia.Model.ModelSchoolInfo;


namespace IxvoLia.View.bbcx
{
    /// <summary>
    /// zbcxInfo.xaml 的交互逻辑
    /// </summary>
    public partial class zbcxInfo_2015 : UserControl
    {
        /// <summary>
        /// Public so hosts can read the chosen values directly; it is also the DataContext set in
        /// the constructor.
        /// </summary>
        public zbcxInfoViewModel_2015 ViewModel;
        public event Action<string> AreaListCommdHandler;

        public event Action<string> StringArgCommandHandler;

        public event Action ZBSelectCommdHandler;

        /// <summary>
        /// Carries dqdm, lsjbdm, DBName, the money factor and dwdm, in that order, from the view
        /// model's OK action.
        /// </summary>
        public event Action<string, string, string, double, string> ZBCXInforOKCommdHandler;
        public event Action ZBCXInforNoCommdHandler;
        public event Action<double> ZBCXMoneyCommdHandler;

        public MdiContainer Container { get; set; }

        public zbcxInfo_2015()
        {
            InitializeComponent();
            ViewModel = new zbcxInfoViewModel_2015();

            // Either UserContext.Instance or its Account may be null, and then DefaultDQDM keeps
            // whatever the view model gave it.
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                ViewModel.DefaultDQDM = UserContext.Instance.Account.DQDM;
            }

            DataContext = ViewModel;
        }

        public ModelComparedSetting LastYearDatabaseInfo
        {
            get
            {
                // Reads the last-year combo's current choice on every access; nothing is cached.
                return cboLastYearAccount.SelectedComparedSetting;
            }
        }

        public static readonly DependencyProperty SelectLastYearAccountVisibleProperty =
            DependencyProperty.Register("SelectLastYearAccountVisible", typeof(Visibility), typeof(zbcxInfo_2015),
            new UIPropertyMetadata(Visibility.Collapsed));
        /// <summary>
        /// 选择上年度账套部分是否可见，默认不可见
        /// </summary>
        public Visibility SelectLastYearAccountVisible
        {
            get { return (Visibility)GetValue(SelectLastYearAccountVisibleProperty); }
            set { SetValue(SelectLastYearAccountVisibleProperty, value); }
        }

        /// <summary>
        /// Defaults to true; unlike SelectLastYearAccountVisible, it is a bool rather than a
        /// Visibility.
        /// </summary>
        public static readonly DependencyProperty ShowSchooldmorOrnameVisibleProperty =
           DependencyProperty.Register("ShowSchooldmorOrnameVisible", typeof(bool), typeof(zbcxInfo_2015),
           new UIPropertyMetadata(true));

        public bool ShowSchooldmorOrnameVisible
        {
            get { return (bool)GetValue(ShowSchooldmorOrnameVisibleProperty); }
            set { SetValue(ShowSchooldmorOrnameVisibleProperty, value); }
        }


        public void OnOK()
        {
            ViewModel.OnOKCmd();
        }

        /// <summary>
        /// Its signature fits zbTableList_2015.SelectedChangedHandler. Null and non-leaf group
        /// nodes are ignored, so choosing a group keeps the previous table. CheckTableName runs
        /// only after TableName has been assigned.
        /// </summary>
        public void SetDataByZBInfo(object ob, ModelZBInfo zbInfo)
        {
            if (zbInfo == null) return;
            if (!zbInfo.IsLeafNode) return;

            ViewModel.ZBSelectData = zbInfo.ZBBH;
            ViewModel.ZBMC = zbInfo.biaoti1;
            ViewModel.TableName = zbInfo.TableName;

            ViewModel.CheckTableName();

        }

        /// <summary>
        /// Copies only the code and name; a null region leaves the previous values in place.
        /// </summary>
        public void SetDataByRegionInfo(object ob, ModelRegionInfo zbInfo)
        {
            if (zbInfo == null) return;

            ViewModel.DQDM = zbInfo.DQDM;
            ViewModel.DQMC = zbInfo.DQMC;
        }

        public void SetDataBySchoolinfo(object ob, ModelSchoolInfo zbSchoolInfo)
        {
            if (zbSchoolInfo == null) return;
            ViewModel.XXDM = zbSchoolInfo.XXDM;
            ViewModel.XXMC = zbSchoolInfo.XXMC;
        }

        public void InitData()
        {
            ViewModel.InitData();
        }

        #region Event Handler

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Remove-then-add keeps a single subscription for these two actions if Loaded fires
            // repeatedly.
            ViewModel.AreaListCmdHandler -= new Action<string>(ViewModel_AreaListCmdHandler);
            ViewModel.AreaListCmdHandler += new Action<string>(ViewModel_AreaListCmdHandler);

            ViewModel.ZBSelectCmdHandler += new Action(ViewModel_ZBSelectCmdHandler);

            ViewModel.ZBCXInforOKCmdHandler += new Action<string, string, string, double, string>(ViewModel_ZBCXInforOKCmdHandler);

            ViewModel.ZBCXInforNoCmdHandler += new Action(ViewModel_ZBCXInforNoCmdHandler);

            ViewModel.ZBCXMoneyCmdHandler += new Action<double>(ViewModel_ZBCXMoneyCmdHandler);

            ViewModel.StringArgCommandHandler -= new Action<string>(ViewModel_StringArgCommandHandler);
            ViewModel.StringArgCommandHandler += new Action<string>(ViewModel_StringArgCommandHandler);
        }

        /// <summary>
        /// The incoming string is not passed on; subscribers receive the view model's current DQDM
        /// instead.
        /// </summary>
        private void ViewModel_StringArgCommandHandler(string obj)
        {
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(ViewModel.DQDM);
            }
        }

        private void ViewModel_ZBCXMoneyCmdHandler(double Moneychange)
        {
            if (ZBCXMoneyCommdHandler != null)
            {
                ZBCXMoneyCommdHandler(Moneychange);
            }
        }

        /// <summary>
        /// dwdm defaults to null when the view model omits it, and all five values pass through
        /// unchanged.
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
            if (AreaListCommdHandler != null)
            {
                AreaListCommdHandler(dqdm);
            }
        }

        private void ViewModel_ZBSelectCmdHandler()
        {
            if (ZBSelectCommdHandler != null)
            {
                ZBSelectCommdHandler();
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Each new delegate equals the one attached in Loaded because it names the same method
            // on the same instance.
            ViewModel.AreaListCmdHandler -= new Action<string>(ViewModel_AreaListCmdHandler);
            ViewModel.ZBSelectCmdHandler -= new Action(ViewModel_ZBSelectCmdHandler);
            ViewModel.StringArgCommandHandler -= new Action<string>(ViewModel_StringArgCommandHandler);

            ViewModel.ZBCXInforOKCmdHandler -= new Action<string, string, string, double, string>(ViewModel_ZBCXInforOKCmdHandler);
            ViewModel.ZBCXInforNoCmdHandler -= new Action(ViewModel_ZBCXInforNoCmdHandler);
        }

        #endregion


    }
}
