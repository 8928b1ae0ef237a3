/*
 * A filter panel that owns a ConditionViewModel, uses it as its DataContext and lets the host push
 * selections into it: an indicator node, a region or a school. Commands raised by the view model
 * are re-raised as this control's own events, so a host window subscribes to the control rather
 * than to the view model. The area-list and string-argument forwards are attached on Loaded and
 * removed on Unloaded. Three dependency properties let the host show or hide parts of the panel.
 * The previous-year account choice is read back from a combo box.
 */
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Model;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;
using WPF.MDI;
using System;
using Beldevo.Year_2017_Rep.BusinessRelatedControl;

namespace Beldevo.Year_2017_Rep.View.sjdb
{
    /// <summary>
    /// Condition.xaml 的交互逻辑
    /// </summary>
    public partial class Condition : UserControl
    {
        /// <summary>
        /// Defaults to Collapsed, but the constructor sets it to Visible as a local value, so a new
        /// instance shows the selector unless the host changes it.
        /// </summary>
        public static readonly DependencyProperty SelectLastYearAccountVisibleProperty = DependencyProperty.Register("SelectLastYearAccountVisible",
            typeof(Visibility), typeof(Condition), new UIPropertyMetadata(Visibility.Collapsed));

        public static readonly DependencyProperty ShowSchooldmorOrnameVisibleProperty = DependencyProperty.Register("ShowSchooldmorOrnameVisible", typeof(bool), typeof(Condition),
            new UIPropertyMetadata(true));

        public static readonly DependencyProperty RetainTwoDecimalVisibleProperty = DependencyProperty.Register("RetainTwoDecimalVisible", 
            typeof(Visibility), typeof(Condition), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Created in the constructor and set as the DataContext there; assigning a different
        /// object to this field later would not rebind the view.
        /// </summary>
        public ConditionViewModel ViewModel;

        #region Delgate
        public event Action<string> AreaListCommdHandler;

        /// <summary>
        /// 多一个字符串参数的命令
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        public event Action ZBSelectCommdHandler;

        public event Action<string, string, string, double, string> ZBCXInforOKCommdHandler;

        public event Action ZBCXInforNoCommdHandler;

        public event Action<double> ZBCXMoneyCommdHandler;
        #endregion

        public MdiContainer Container { get; set; }

        #region constructor

        public Condition()
        {
            InitializeComponent();
            this.ViewModel = new ConditionViewModel();
            // DefaultDQDM is copied from the account only when both the context and its account
            // exist; otherwise the view model keeps its own value.
            if (Configuration.UserContext.Instance != null && Configuration.UserContext.Instance.Account != null)
            {
                this.ViewModel.DefaultDQDM = Configuration.UserContext.Instance.Account.DQDM;
            }

            this.DataContext = this.ViewModel;

            this.SelectLastYearAccountVisible = Visibility.Visible; 
        }
        #endregion

        public ModelComparedSetting LastYearDatabaseInfo
        {
            // Reads the selection straight from the cboLastYearAccount combo box, not from the
            // view model.
            get { return this.cboLastYearAccount.SelectedComparedSetting; }
        }

        public Visibility SelectLastYearAccountVisible
        {
            get
            {
                return (Visibility) GetValue(SelectLastYearAccountVisibleProperty);
            }
            set
            {
                SetValue(SelectLastYearAccountVisibleProperty, value);
            }
        }

        public bool ShowSchooldmorOrnameVisible
        {
            get
            {
                return (bool)GetValue(ShowSchooldmorOrnameVisibleProperty);
            }
            set
            {
                SetValue(ShowSchooldmorOrnameVisibleProperty, value);
            }
        }

        public Visibility RetainTwoDecimalVisible
        {
            get
            {
                return (Visibility)GetValue(RetainTwoDecimalVisibleProperty);
            }
            set
            {
                SetValue(RetainTwoDecimalVisibleProperty, value);
            }
        }

        #region method

        public void SetDataByZBInfo(object ob, ModelZBInfo zbInfo)
        {
            // Only leaf nodes fill the condition; a null or non-leaf node leaves the current name
            // and table unchanged.
            if (zbInfo == null || zbInfo.IsLeafNode == false)
            {
                return;
            }

            this.ViewModel.ZBMC = zbInfo.biaoti1;
            this.ViewModel.TableName = zbInfo.TableName;
        }

        public void SetDataByRegionInfo(object ob, ModelRegionInfo zbInfo)
        {
            // A null region leaves the current code and name unchanged.
            if (zbInfo == null)
            {
                return;
            }

            this.ViewModel.DQDM = zbInfo.DQDM;
            this.ViewModel.DQMC = zbInfo.DQMC;
        }

        public void SetDataBySchoolinfo(object ob, ModelSchoolInfo zbSchoolInfo)
        {
            if (zbSchoolInfo == null)
            {
                return;
            }

            this.ViewModel.XXDM = zbSchoolInfo.XXDM;
            this.ViewModel.XXMC = zbSchoolInfo.XXMC;
        }

        public void InitData()
        {
            this.ViewModel.InitData();
        }

        #endregion

        #region event
        /// <summary>
        /// 窗口Load事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription when Loaded fires more than
            // once, as it does when the control re-enters the visual tree.
            this.ViewModel.AreaListCmdHandler -= ViewModel_AreaListCmdHandler;
            this.ViewModel.AreaListCmdHandler += ViewModel_AreaListCmdHandler;

            this.ViewModel.StringArgCommandHandler -= ViewModel_StringArgCommandHandler;
            this.ViewModel.StringArgCommandHandler += ViewModel_StringArgCommandHandler;
        }

        private void ViewModel_StringArgCommandHandler(string obj)
        {
            // The incoming argument is not passed on; subscribers receive the view model's current
            // DQDM instead. With no subscriber the command is dropped.
            if (this.StringArgCommandHandler != null)
            {
                this.StringArgCommandHandler.Invoke(this.ViewModel.DQDM);
            }
        }

        private void ViewModel_ZBCXMoneyCmdHandler(double Moneychange)
        {
            if (this.ZBCXMoneyCommdHandler != null)
            {
                this.ZBCXMoneyCommdHandler(Moneychange);
            }
        }

        /// <summary>
        /// Passes all five values on unchanged; dwdm is optional and is null when the caller omits
        /// it.
        /// </summary>
        private void ViewModel_ZBCXInforOKCmdHandler(string dqdm, string lsjbdm, string DBName, double Moneychange, string dwdm = null)
        {
            if (this.ZBCXInforOKCommdHandler != null)
            {
                this.ZBCXInforOKCommdHandler(dqdm, lsjbdm, DBName, Moneychange, dwdm);
            }
        }

        private void ViewModel_ZBCXInforNoCmdHandler()
        {
            if (this.ZBCXInforNoCommdHandler != null)
            {
                this.ZBCXInforNoCommdHandler.Invoke();
            }
        }

        private void ViewModel_AreaListCmdHandler(string dqdm)
        {
            if (this.AreaListCommdHandler != null)
            {
                this.AreaListCommdHandler.Invoke(dqdm);
            }
        }

        private void ViewModel_ZBSelectCmdHandler()
        {
            if (this.ZBSelectCommdHandler != null)
            {
                this.ZBSelectCommdHandler.Invoke();
            }
        }

        //清空事件
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaching here stops the view model from calling into this control after it leaves
            // the tree; a later Loaded attaches both handlers again.
            this.ViewModel.AreaListCmdHandler -= ViewModel_AreaListCmdHandler;
            this.ViewModel.StringArgCommandHandler -= ViewModel_StringArgCommandHandler;
        }

        #endregion

    }
}
