/*
 * A WPF user control that relays its view model's actions outward as its own events and lets a
 * host push a chosen report table or region back in. The constructor builds the view model and
 * makes it the data context. The Loaded handler links the four view-model actions to private relay
 * methods, and the Unloaded handler unlinks them. Host calls such as SetDataByFXBInfo and
 * SetDataByRegionInfo write straight into view-model properties, which the bound view reads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Model;
using Beldevo.Model._2015;
using IxvoLia.Model;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;

namespace Beldevo.Module2015.ReportQuery
{
    /// <summary>
    /// FxbQueryInfoControl.xaml 的交互逻辑
    /// </summary>
    public partial class FxbQueryInfoControl : UserControl
    {
        /// <summary>
        /// Assigned once in the constructor, and the Loaded and Unloaded handlers attach to
        /// whatever instance this holds at that moment.
        /// </summary>
        public FxbQueryInfoViewModel ViewModel;
        /// <summary>
        /// 首页行政区划列表按钮响应
        /// </summary>
        public event Action<string> AreaListCommdHandler;
        /// <summary>
        /// 报表信息界面表选择响应
        /// </summary>
        public event Action FXBSelectCommdHandler;
        /// <summary>
        /// 报表信息界面确定按钮
        /// </summary>
        public event Action<string, string, string, string,bool,bool,bool> FXBCXInforOKCommdHandler;
        /// <summary>
        /// 无需报表直接查询
        /// </summary>
        public event Action FXBCXInforNoCommdHandler;

        public FxbQueryInfoControl()
        {
            InitializeComponent();

            this.ViewModel = new FxbQueryInfoViewModel();

            //初始化默认数据
            if (Configuration.UserContext.Instance.Account != null)
            {
                // The default region code comes from the signed-in account, and with no account
                // DefaultDQDM keeps the view model's own starting value.
                this.ViewModel.DefaultDQDM = Configuration.UserContext.Instance.Account.DQDM;
            }
            this.DataContext = ViewModel;
        }

        void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription per handler even when Loaded
            // fires more than once. The freshly created delegate matches the earlier one because
            // delegate equality compares target and method.
            this.ViewModel.AreaListCmdHandler -= new Action<string>(ViewModel_AreaListCmdHandler);
            this.ViewModel.AreaListCmdHandler += new Action<string>(ViewModel_AreaListCmdHandler);
            this.ViewModel.FXBSelectCmdHandler -= new Action(ViewModel_FXBSelectCmdHandler);
            this.ViewModel.FXBSelectCmdHandler += new Action(ViewModel_FXBSelectCmdHandler);
            this.ViewModel.FXBCXInforOKCmdHandler -= new Action<string, string, string, string, bool, bool, bool>(ViewModel_FXBCXInforOKCmdHandler);
            this.ViewModel.FXBCXInforOKCmdHandler += new Action<string, string, string, string, bool, bool, bool>(ViewModel_FXBCXInforOKCmdHandler);
            this.ViewModel.FXBCXInforNoCmdHandler -= new Action(ViewModel_FXBCXInforNoCmdHandler);
            this.ViewModel.FXBCXInforNoCmdHandler += new Action(ViewModel_FXBCXInforNoCmdHandler);
        }

        /// <summary>
        /// 初始化公共数据
        /// </summary>
        public void InitData()
        {
            this.ViewModel.InitData();

        }

        /// <summary>
        /// 点击报表信息界面中的确定按钮
        /// </summary>
        public void OnOK()
        {
            // Only forwards to the view model, and the control reacts to the outcome solely
            // through the relayed actions.
            this.ViewModel.OnOkFXB();
        }
        /// <summary>
        /// 首页表列表选中后设置的数据
        /// </summary>
        /// <param name="ob"></param>
        /// <param name="fxbInfo"></param>
        public void SetDataByFXBInfo(object ob, ModelFXBInfo fxbInfo)
        {
            // A null table selection is ignored, so the previous selection stays in place.
            if (fxbInfo == null)
            {
                return;
            }
            this.ViewModel.FXBSelectData = fxbInfo.FXBBH;
            // Joins both titles with a space, so "A" and "B" give "A B". A null title counts as
            // empty in C# string concatenation.
            this.ViewModel.FXBMC = fxbInfo.BIAOTI1 + " " + fxbInfo.BIAOTI2;
            this.ViewModel.TableName = fxbInfo.TableName;
            this.ViewModel.SelectedFXBinfor = fxbInfo;
        }

        /// <summary>
        /// 选择行政区划后给当前界面设定的数据
        /// </summary>
        /// <param name="ob"></param>
        /// <param name="regionInfo"></param>
        public void SetDataByRegionInfo(object ob, ModelRegionInfo regionInfo)
        {
            // A null region leaves the current DQDM and DQMC unchanged.
            if (regionInfo != null)
            {
                this.ViewModel.DQDM = regionInfo.DQDM;
                this.ViewModel.DQMC = regionInfo.DQMC;
            }
            
        }


        /// <summary>
        /// 首页行政区划列表按钮响应
        /// </summary>
        /// <param name="dqdm"></param>
        void ViewModel_AreaListCmdHandler(string dqdm)
        {
            // With no subscriber the action is dropped silently.
            if (this.AreaListCommdHandler != null)
            {
                this.AreaListCommdHandler(dqdm);
            }
        }

        /// <summary>
        /// 表选中后确定按钮触发的事件
        /// </summary>
        void ViewModel_FXBSelectCmdHandler()
        {
            if (this.FXBSelectCommdHandler != null)
            {
                this.FXBSelectCommdHandler();
            }
        }

        /// <summary>
        /// 报表信息中确定按钮触发的事件
        /// </summary>
        /// <param name="schdif">市（州）过滤条件</param>
        /// <param name="dqdm">所选中的行政代码</param>
        /// <param name="shengj">是否省级填报工作</param>
        /// <param name="shij">是否市州级填报工作</param>
        /// <param name="xianj">是否县级填报工作</param>
        void ViewModel_FXBCXInforOKCmdHandler(string dqdm, string DBname, string schdif, string biaoti2, bool shengj, bool shij, bool xianj)
        {
            if (this.FXBCXInforOKCommdHandler != null)
            {
                // The first and fourth arguments trade places here. The view model supplies dqdm
                // first and biaoti2 fourth, while subscribers receive biaoti2 first and dqdm
                // fourth.
                this.FXBCXInforOKCommdHandler(biaoti2, DBname, schdif, dqdm, shengj, shij, xianj);
            }
        }


        void ViewModel_FXBCXInforNoCmdHandler()
        {
            if (this.FXBCXInforNoCommdHandler != null)
            {
                this.FXBCXInforNoCommdHandler();
            }
        }

        /// <summary>
        /// Detaches the relays so the view model stops calling into this control while it is
        /// unloaded, and a later Loaded reattaches them.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.ViewModel.AreaListCmdHandler -= new Action<string>(ViewModel_AreaListCmdHandler);
            this.ViewModel.FXBSelectCmdHandler -= new Action(ViewModel_FXBSelectCmdHandler);
            this.ViewModel.FXBCXInforOKCmdHandler -= new Action<string, string, string, string, bool, bool, bool>(ViewModel_FXBCXInforOKCmdHandler);
            this.ViewModel.FXBCXInforNoCmdHandler -= new Action(ViewModel_FXBCXInforNoCmdHandler);
        }
    }
}
