/*
 * Hosts an indicator-query selection control that owns its own view model. It re-raises the view
 * model's five command events as its own events, so an outer screen never subscribes to the view
 * model directly. The outer screen feeds results back in: a picked indicator through
 * SetDataByZBInfo and a picked region through SetDataByRegionInfo. Both write onto the shared
 * ViewModel that the XAML binds to. Relays are attached on Loaded and detached on Unloaded, so
 * view model events only reach outer listeners while the control is loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Configuration;
using Beldevo.Model;
using Beldevo.Model._2015;
namespace Beldevo.Module2015.ReportQuery
{
    /// <summary>
    /// 指标查询批量选择界面
    /// </summary>
    public partial class zbcxInfo_2015 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// 界面绑定的视图模型
        /// </summary>
        public zbcxInfoViewModel_2015 ViewModel;
        #region 定义传输的数据-------------------------------------
        /// <summary>
        /// 点击选择查询区域按钮后的事件
        /// </summary>
        public event Action<string> AreaListCommdHandler;
        /// <summary>
        /// 点击选择指标按钮后的事件
        /// </summary>
        public event Action ZBSelectCommdHandler;
        /// <summary>
        /// 点击确定按钮后的事件
        /// </summary>
        public event Action<string, string, string, double> ZBCXInforOKCommdHandler;
        /// <summary>
        /// 点击取消按钮后的事件
        /// </summary>
        public event Action ZBCXInforNoCommdHandler;
        /// <summary>
        /// 计量单位改变后的事件
        /// </summary>
        public event Action<double> ZBCXMoneyCommdHandler;
        #endregion-------------------------------
        #region 构造函数，初始值
        /// <summary>
        /// 构造函数，初始化控件
        /// </summary>
        public zbcxInfo_2015()
        {
            // InitializeComponent must run first so the XAML elements exist before the view model
            // and data context are set.
            this.InitializeComponent();
            //绑定control
            ViewModel = new zbcxInfoViewModel_2015();
            //获取配置信息层,当前用户的地区代码
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                // The user's region code is copied only when both the context instance and its
                // account exist; otherwise DefaultDQDM keeps the view model's own value.
                this.ViewModel.DefaultDQDM = UserContext.Instance.Account.DQDM;
            }
            // Setting DataContext makes every binding in the XAML resolve against this ViewModel
            // instance.
            this.DataContext = this.ViewModel;
        }
        #endregion-------------------------
        /// <summary>
        /// 点击确定按钮
        /// </summary>
        public void OnOK()
        {
            // Confirmation is handled by the view model; its result comes back through
            // ZBCXInforOKCmdHandler and is relayed outward only while the control is loaded.
            this.ViewModel.OnOKCmd();
        }
        #region 接受传输的数据--------------------------------
        /// <summary>
        /// 获取指标选择树单机的根据指标属性信息，设置控件值
        /// </summary>
        /// <param name="zbInfo"></param>
        public void SetDataByZBInfo(object ob,ModelZBInfo zbInfo)
        {
            // Only leaf nodes of the indicator tree are accepted; a null or branch node leaves the
            // current selection unchanged.
            if (zbInfo == null || zbInfo.IsLeafNode == false)
            {
                return;
            }
            ViewModel.ZBSelectData = zbInfo.ZBBH;
            ViewModel.ZBMC = zbInfo.biaoti1;
            ViewModel.TableName = zbInfo.TableName;
            // Runs after the three assignments so the check sees the newly chosen table name.
            ViewModel.CheckTableName();
        }
        /// <summary>
        /// 根据区域树返回的地区信息，设置控件值
        /// </summary>
        /// <param name="zbInfo"></param>
        public void SetDataByRegionInfo(object ob,ModelRegionInfo zbInfo)
        {
            // A null region leaves the current region code and name as they were.
            if (zbInfo == null)//区域树没有返回数据
            {
                return;
            }
            this.ViewModel.DQDM = zbInfo.DQDM;
            this.ViewModel.DQMC = zbInfo.DQMC;
        }
        /// <summary>
        /// 打开选择时，调用装载数据
        /// </summary>
        public void InitData()
        {
            ViewModel.InitData();
        }
        #endregion--------------------------
        /// <summary>
        /// Subscribes the five relay methods. Each Loaded must be matched by an Unloaded, or a
        /// relay would be attached twice and outer events would fire twice.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //监听
            ViewModel.AreaListCmdHandler += new Action<string>(ViewModel_AreaListCmdHandler);
            ViewModel.ZBSelectCmdHandler += new Action(ViewModel_ZBSelectCmdHandler);
            ViewModel.ZBCXInforOKCmdHandler += new Action<string, string, string, double>(ViewModel_ZBCXInforOKCmdHandler);
            ViewModel.ZBCXInforNoCmdHandler += new Action(ViewModel_ZBCXInforNoCmdHandler);
            ViewModel.ZBCXMoneyCmdHandler+=new Action<double>(ViewModel_ZBCXMoneyCmdHandler);
        }

        /// <summary>
        /// Each relay checks for a null event first, because raising an event with no subscribers
        /// would throw NullReferenceException; the value passes through unchanged.
        /// </summary>
        void ViewModel_ZBCXMoneyCmdHandler(double Moneychange)
        {
            if (ZBCXMoneyCommdHandler != null)
            {
                ZBCXMoneyCommdHandler(Moneychange);//通知上层，传递到前台界面
            }
        }

        /// <summary>
        /// The four arguments are forwarded in the same order the view model supplied them.
        /// </summary>
        void ViewModel_ZBCXInforOKCmdHandler(string dqdm, string lsjbdm, string DBName, double Moneychange)
        {
            if (ZBCXInforOKCommdHandler != null)
            {
                ZBCXInforOKCommdHandler(dqdm, lsjbdm, DBName, Moneychange);//通知上层，传递到前台界面
            }
        }

        void ViewModel_ZBCXInforNoCmdHandler()
        {
            if (ZBCXInforNoCommdHandler != null)
            {
                ZBCXInforNoCommdHandler();//通知上层，传递到前台界面
            }
        }

        void ViewModel_AreaListCmdHandler(string dqdm)
        {
            if (AreaListCommdHandler != null)
            {
                AreaListCommdHandler(dqdm);//传递选择区域的树据代码
            }
        }
        void ViewModel_ZBSelectCmdHandler()
        {
            if (ZBSelectCommdHandler != null)
            {
                ZBSelectCommdHandler();//通知上层，打开指标选择
            }
        }

        /// <summary>
        /// Removing with a fresh delegate works because delegates compare equal when target and
        /// method match, so each relay added on Loaded is detached here.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            //取消监听
            ViewModel.AreaListCmdHandler -= new Action<string>(ViewModel_AreaListCmdHandler);
            ViewModel.ZBSelectCmdHandler -= new Action(ViewModel_ZBSelectCmdHandler);
            ViewModel.ZBCXInforOKCmdHandler -= new Action<string, string, string, double>(ViewModel_ZBCXInforOKCmdHandler);
            ViewModel.ZBCXInforNoCmdHandler -= new Action(ViewModel_ZBCXInforNoCmdHandler);
            ViewModel.ZBCXMoneyCmdHandler -= new Action<double>(ViewModel_ZBCXMoneyCmdHandler);
        }

    }
}
