/*
 * Shows four tabbed code lists in one MDI window: region, information, information category and
 * relation codes. On load, each list hides its bottom controls and loads its data. The region list
 * also takes its default region code from the logged-in account when there is one. The Excel and
 * DBF buttons choose the list to export from the selected tab index, 0 to 3.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.View.ksdh;
using IxvoLia.Configuration.Interface;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.View.dqdm;
using Beldevo.Year_2017_Rep.View.xxdm;
using Beldevo.Year_2017_Rep.View.xxlbdm;
using Beldevo.Year_2017_Rep.View.lsgxdm;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.dmcx
{
    /// <summary>
    /// 公用代码查询
    /// </summary>
    public partial class dmcx_2015 : WPF.MDI.MdiChild
    {
        /// <summary>
        /// Used only to record DBF export failures.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(dmcx_2015));
        /// <summary>
        /// Set through SetDmver, which also writes it into the dmver label.
        /// </summary>
        public string DMver = string.Empty;
        public dmcx_2015()
        {
            InitializeComponent();

            // The tab is chosen in the constructor from the shared static index, before Loaded
            // runs.
            dmcxhead.SelectedIndex = Beldevo.Year_2017_Rep.View.ksdh.ViewModelKuaiSuDaoHang.intTabNum;
            

        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "代码查询";
            xxdmsingle.BottomCtrlVisible = false;
            xxdmsingle.LoadData();

            ucLsgxdm.BottomCtrlVisible = false;
            ucLsgxdm.LoadLsgxdmData();

            ucXxlbdm.BottomCtrlVisible = false;
            ucXxlbdm.LoadXxlbdmData();

            dqdmsingle.BottomCtrlVisible = false;
            // With no account, defaultDQDM keeps its current value, which is null unless something
            // set it earlier.
            if (UserContext.Instance.Account != null)
            {
                dqdmsingle.defaultDQDM = UserContext.Instance.Account.DQDM;
            }
            // This only queues the region load on the dispatcher at Background priority, so the
            // region list fills after this handler returns.
            dqdmsingle.LoadedRegionInfoListData();
        }
        private void SetDmver(string dm)
        {
            DMver = dm;
            dmver.Content = "代码版本号：" + DMver;
        }

        /// <summary>
        /// An index outside 0 to 3 exports nothing; for example, index 2 exports the information
        /// category codes.
        /// </summary>
        private void outputexcel_Click(object sender, RoutedEventArgs e)
        {
            if (dmcxhead.SelectedIndex == 0)//选中地区代码
            {
                dqdmsingle.OutputExcel();
            }
            else if (dmcxhead.SelectedIndex == 1)//选中信息代码
            {
                xxdmsingle.OutputExcel();
            }
            else if (dmcxhead.SelectedIndex == 2)//选中信息类别代码
            {
                ucXxlbdm.OutputExcel();
            }
            else if (dmcxhead.SelectedIndex == 3)//选中关系代码
            {
                ucLsgxdm.OutputExcel();
            }
        }

        private void outputdbf_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button is disabled during the export so it cannot be clicked again, and
                // finally re-enables it even when the export throws.
                outputdbf.IsEnabled = false;
                if (dmcxhead.SelectedIndex == 0)//选中地区代码
                {
                    dqdmsingle.OutputDBF();
                }
                else if (dmcxhead.SelectedIndex == 1)//选中信息代码
                {
                    xxdmsingle.OutputDBF();
                }
                else if (dmcxhead.SelectedIndex == 2)//选中信息类别代码
                {
                    ucXxlbdm.OutputDBF();
                }
                else if (dmcxhead.SelectedIndex == 3)//选中关系代码
                {
                    ucLsgxdm.OutputDBF();
                }
            }
            catch (Exception ex)
            {
                log.Error("导出DBF出错！", ex);
                // Any exception from the four DBF exports is logged and then reported in a message
                // box owned by the main window.
                MessageBox.Show(Application.Current.MainWindow, "导出DBF出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            finally
            {
                outputdbf.IsEnabled = true;
            }

        }
    }
}
