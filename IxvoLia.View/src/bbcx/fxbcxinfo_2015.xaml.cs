/*
 * A user control that owns a fxbcxInfoViewModel_2015, binds it as its DataContext, and passes the
 * view model's four command events on as its own events for the hosting window. Hosts push data in
 * through SetDataByFXBInfo and SetDataByRegionInfo and trigger OK through OnOK. The currentName
 * dependency property is copied into the view model on load and cleared on unload, which drives
 * the 中央/其他收入 option.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Model;

namespace IxvoLia.View.bbcx
{
    /// <summary>
    /// fxbcxInfo_2015.xaml 的交互逻辑
    /// </summary>
    public partial class fxbcxInfo_2015 : UserControl
    {
        #region 字段

        #endregion

        #region 属性
        
        /// <summary>
        /// 视图模型
        /// </summary>
        public fxbcxInfoViewModel_2015 ViewModel;

        public string currentName
        {
            get { return (string)GetValue(currentNameProperty); }
            set { SetValue(currentNameProperty, value); }
        }
        /// <summary>
        /// Has no change callback, so a new value reaches the view model only through the Loaded
        /// handler.
        /// </summary>
        public static readonly DependencyProperty currentNameProperty =
            DependencyProperty.Register("currentName", typeof(string), typeof(fxbcxInfo_2015), new PropertyMetadata(string.Empty));
        #endregion

        #region 方法
        
        public fxbcxInfo_2015()
        {
            InitializeComponent();
            ViewModel = new fxbcxInfoViewModel_2015();
            // Seeds DefaultDQDM only when an account is logged in.
            if (Configuration.UserContext.Instance.Account != null)
            {
                ViewModel.DefaultDQDM = Configuration.UserContext.Instance.Account.DQDM;
            }
            // Loaded copies the value again, which picks up anything set after construction.
            ViewModel.currentName = currentName;
            this.Loaded+=new RoutedEventHandler(fxbcxInfo_2015_Loaded);
            this.Unloaded+=new RoutedEventHandler(fxbcxInfo_2015_Unloaded);
            this.DataContext = ViewModel;
        }

  
        void fxbcxInfo_2015_Unloaded(object sender, RoutedEventArgs e)
        {
            // Emptying the name collapses the option and, through the view model, clears its
            // checkbox.
            ViewModel.currentName = string.Empty;
        }

        void fxbcxInfo_2015_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.currentName = currentName;
        }
        /// <summary>
        /// Removing before adding keeps repeated loads from attaching a handler twice.
        /// </summary>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.AreaListCmdHandler -= new Action<string>(ViewModel_AreaListCmdHandler);
            ViewModel.AreaListCmdHandler += new Action<string>(ViewModel_AreaListCmdHandler);
            ViewModel.FXBSelectCmdHandler -= new Action(ViewModel_FXBSelectCmdHandler);
            ViewModel.FXBSelectCmdHandler += new Action(ViewModel_FXBSelectCmdHandler);
            ViewModel.FXBCXInforOKCmdHandler -= new Action<string,string,string,string,bool,bool,bool>(ViewModel_FXBCXInforOKCmdHandler);
            ViewModel.FXBCXInforOKCmdHandler += new Action<string,string,string,string,bool,bool,bool>(ViewModel_FXBCXInforOKCmdHandler);
            ViewModel.FXBCXInforNoCmdHandler -= new Action(ViewModel_FXBCXInforNoCmdHandler);
            ViewModel.FXBCXInforNoCmdHandler += new Action(ViewModel_FXBCXInforNoCmdHandler);
        }

        public void InitData()
        {
            ViewModel.InitData();
        }
        public void OnOK()
        {
            ViewModel.OnOkFXB();
        }

        /// <summary>
        /// Null selections are ignored. FXBMC joins both titles with a space, and the row itself is
        /// stored for the OK command.
        /// </summary>
        public void SetDataByFXBInfo(object ob,ModelFXBInfo fxbInfo)
        {
            if (fxbInfo == null)
            {
                return;
            }
            ViewModel.FXBSelectData = fxbInfo.FXBBH;
            ViewModel.FXBMC = fxbInfo.BIAOTI1 + " " + fxbInfo.BIAOTI2;
            ViewModel.TableName = fxbInfo.TableName;
            ViewModel.SelectedFXBinfor = fxbInfo;
        }

        /// <summary>
        /// DQDM is set before DQMC, so the level logic and the host's title relabelling run before
        /// the name updates. A null region changes nothing.
        /// </summary>
        public void SetDataByRegionInfo(object ob,ModelRegionInfo regionInfo)
        {
            if (regionInfo != null)
            {
                ViewModel.DQDM = regionInfo.DQDM;
                ViewModel.DQMC = regionInfo.DQMC;
            }
        }
        #endregion


        #region viewmodel    cmdhandler  event
        public event Action<string> AreaListCommdHandler;

        private void ViewModel_AreaListCmdHandler(string dqdm)
        {
            if (AreaListCommdHandler != null)
            {
                AreaListCommdHandler(dqdm);
            }
        }
        public event Action FXBSelectCommdHandler;
        private void ViewModel_FXBSelectCmdHandler()
        {
            if (FXBSelectCommdHandler != null)
            {
                FXBSelectCommdHandler();
            }
        }
        public event Action<string, string,string, string, bool, bool, bool> FXBCXInforOKCommdHandler;
        /// <summary>
        /// Reorders the view model's (region, table, schdif, second title) into (second title,
        /// table, schdif, region) for FXBCXInforOKCommdHandler subscribers.
        /// </summary>
        private void ViewModel_FXBCXInforOKCmdHandler(string dqdm,string DBname,string schdif,string biaoti2, bool shengj, bool shij, bool xianj)
        {
            if (FXBCXInforOKCommdHandler != null)
            {
                FXBCXInforOKCommdHandler(biaoti2,DBname, schdif, dqdm, shengj, shij, xianj);
            }
        }
        public event Action FXBCXInforNoCommdHandler;
        private void ViewModel_FXBCXInforNoCmdHandler()
        {
            if (FXBCXInforNoCommdHandler != null)
            {
                FXBCXInforNoCommdHandler();
            }
        }
        #endregion

        /// <summary>
        /// Detaches the handlers attached in MdiChild_Loaded.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ViewModel.AreaListCmdHandler -= new Action<string>(ViewModel_AreaListCmdHandler);
            ViewModel.FXBSelectCmdHandler -= new Action(ViewModel_FXBSelectCmdHandler);
            ViewModel.FXBCXInforOKCmdHandler -= new Action<string, string, string, string, bool, bool, bool>(ViewModel_FXBCXInforOKCmdHandler);
            ViewModel.FXBCXInforNoCmdHandler -= new Action(ViewModel_FXBCXInforNoCmdHandler);
        }
    }
}
