/*
 * A WPF user control that builds a fxbcxInfoViewModel_2015, makes it the DataContext, and
 * re-raises that view model's command events as its own public events. Hosts push a chosen record
 * or region back in through the SetData methods. The constructor seeds the view model's default
 * DQDM from the logged-in account when one exists. MdiChild_Loaded attaches four private relay
 * handlers and UserControl_Unloaded detaches them, so forwarding happens only between those two
 * calls. Each relay checks for subscribers first, so nothing is raised when no host listens.
 */
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.bbcx
{
    /// <summary>
    /// fxbcxInfo_2015.xaml 的交互逻辑
    /// </summary>
    public partial class fxbcxInfo_2015 : UserControl
    {
        public fxbcxInfo_2015()
        {
            InitializeComponent();
            ViewModel = new fxbcxInfoViewModel_2015();
            if (IxvoLia.Configuration.UserContext.Instance.Account != null)
            {
                ViewModel.DefaultDQDM = IxvoLia.Configuration.UserContext.Instance.Account.DQDM;
            }

            // This copies whatever currentName holds at construction. MdiChild_Loaded copies it
            // again, so a value the host sets later still reaches the view model.
            ViewModel.currentName = currentName;

            this.DataContext = ViewModel;

        }
        /// <summary>
        /// Public and shared with hosts. The relays are attached to this instance, so replacing it
        /// after load leaves them on the old view model.
        /// </summary>
        public fxbcxInfoViewModel_2015 ViewModel;
        public string currentName
        {
            get
            {
                return (string)GetValue(currentNameProperty);
            }
            set
            {
                SetValue(currentNameProperty, value);
            }
        }
        /// <summary>
        /// Registered with an empty-string default, so the getter returns "" rather than null until
        /// a value is set.
        /// </summary>
        public static readonly DependencyProperty currentNameProperty =
            DependencyProperty.Register("currentName", typeof(string), typeof(fxbcxInfo_2015), new PropertyMetadata(string.Empty));

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.currentName = currentName;
            // Removing before adding keeps each relay attached exactly once. Otherwise a repeated
            // Loaded, such as when the control is shown again, would forward every event twice.
            ViewModel.AreaListCmdHandler -= ViewModel_AreaListCmdHandler;
            ViewModel.AreaListCmdHandler += ViewModel_AreaListCmdHandler;
            
         
            ViewModel.FXBSelectCmdHandler -= ViewModel_FXBSelectCmdHandler;
            ViewModel.FXBSelectCmdHandler += ViewModel_FXBSelectCmdHandler;

            ViewModel.FXBCXInforOKCmdHandler -= ViewModel_FXBCXInforOKCmdHandler;
            ViewModel.FXBCXInforOKCmdHandler += ViewModel_FXBCXInforOKCmdHandler;
            ViewModel.FXBCXInforNoCmdHandler -= ViewModel_FXBCXInforNoCmdHandler;
            ViewModel.FXBCXInforNoCmdHandler += ViewModel_FXBCXInforNoCmdHandler;
            
            
            
        }
        public event Action<string> AreaListCommdHandler;

        public event Action FXBSelectCommdHandler;
        /// <summary>
        /// Subscribers receive title, DB name, schdif, region code, then the three level flags, in
        /// that order.
        /// </summary>
        public event Action<string, string, string,string, bool, bool, bool> FXBCXInforOKCommdHandler;
        public event Action FXBCXInforNoCommdHandler;
        public void InitData()
        {
            ViewModel.InitData();
        }

        public void OnOK()
        {
            ViewModel.OnOkFXB();
        }
        /// <summary>
        /// A null fxbInfo leaves the view model unchanged. FXBMC joins both titles with a space, so
        /// "A" and "B" become "A B".
        /// </summary>
        public void SetDataByFXBInfo(object ob, ModelFXBInfo fxbInfo)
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
        public void SetDataByRegionInfo(object ob, ModelRegionInfo regionInfo)
        {
            // A null regionInfo is ignored, and the previous DQDM and DQMC stay in place.
            if (regionInfo != null)
            {
                ViewModel.DQDM = regionInfo.DQDM;
                ViewModel.DQMC = regionInfo.DQMC;
            }
        }
        void ViewModel_AreaListCmdHandler(string dqdm)
        {
            if (AreaListCommdHandler != null)
            {
                AreaListCommdHandler.Invoke(dqdm);
            }
        }


        void ViewModel_FXBSelectCmdHandler()
        {
            if (FXBSelectCommdHandler != null)
            {
                FXBSelectCommdHandler.Invoke();
            }

        }
        void ViewModel_FXBCXInforOKCmdHandler(string dqdm, string DBname, string schdif, string biaoti2, bool shengj, bool shij, bool xianj)
        {
            if (FXBCXInforOKCommdHandler != null)
            {
                // The arguments are reordered here: the view model's first argument, dqdm, goes
                // out fourth, and its fourth, biaoti2, goes out first.
                FXBCXInforOKCommdHandler.Invoke(biaoti2,DBname, schdif,dqdm, shengj, shij, xianj);
            }

        }
        void ViewModel_FXBCXInforNoCmdHandler()
        {
            if (FXBCXInforNoCommdHandler != null)
            {
                FXBCXInforNoCommdHandler.Invoke();
            }
        }

        /// <summary>
        /// Clearing currentName and detaching all four relays stops unloaded controls from
        /// forwarding. MdiChild_Loaded restores them if the control is loaded again.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ViewModel.currentName = string.Empty;

            ViewModel.AreaListCmdHandler -= ViewModel_AreaListCmdHandler;
            ViewModel.FXBSelectCmdHandler -= ViewModel_FXBSelectCmdHandler;
            ViewModel.FXBCXInforOKCmdHandler -= ViewModel_FXBCXInforOKCmdHandler;
            ViewModel.FXBCXInforNoCmdHandler -= ViewModel_FXBCXInforNoCmdHandler;
        }
    }
}
