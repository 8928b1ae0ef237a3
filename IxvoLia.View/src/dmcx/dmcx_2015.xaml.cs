/*
 * Hosts four code-lookup tabs (region, information, information category and affiliation codes) in
 * an MDI child window, and sends the Excel and DBF export buttons to whichever tab is selected. On
 * load, each tab's user control hides its bottom controls and loads its data. The region tab first
 * receives the logged-in account's region code as its default. The starting tab comes from a
 * static index on the quick-navigation view model.
 */
using IxvoLia.Configuration;
using IxvoLia.View.ksdh;
using IxvoLia.View.lsgxdm;
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace IxvoLia.View.dmcx
{
    /// <summary>
    /// DMCX.xaml 的交互逻辑
    /// </summary>
    public partial class CodeQueryView : MdiChild
    {

        /// <summary>
        /// Code version text; only SetDmver writes it, and it also copies the value into the dmver
        /// label.
        /// </summary>
        public string DMver = string.Empty;

        public CodeQueryView()
        {
            InitializeComponent();
            CodeTabs.SelectedIndex = ViewModelKuaiSuDaoHang.intTabNum;

        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Title = "代码查询";
            xxdmsingle.BottomCtrlVisible = false;
            xxdmsingle.LoadData();

            ucLsgxdm.BottomCtrlVisible = false;
            ucLsgxdm.LoadLsgxdmData();

            ucXxlbdm.BottomCtrlVisible = false;
            ucXxlbdm.LoadXxlbdmData();

            RegionCodeView.BottomCtrlVisible = false;
            // With no logged-in account the default region is left unset; it is assigned before
            // LoadedRegionInfoListData so that call sees it.
            if (UserContext.Instance.Account != null)
            {
                RegionCodeView.defaultDQDM = UserContext.Instance.Account.DQDM;
            }
            RegionCodeView.LoadedRegionInfoListData();
        }

        private void SetDmver(string dm)
        {
            DMver = dm;
            dmver.Content = "代码版本号：" + DMver;
        }

        /// <summary>
        /// 输出excel
        /// </summary>
        private void outputexcel_Click(object sender, RoutedEventArgs e)
        {
            // Tab indices 0 to 3 map to the controls in the order below; any other index exports
            // nothing.
            if (CodeTabs.SelectedIndex == 0)//地区代码
            {
                RegionCodeView.OutputExcel();
            }
            else if (CodeTabs.SelectedIndex == 1)//信息代码
            {
                xxdmsingle.OutputExcel();
            }
            else if (CodeTabs.SelectedIndex == 2)//信息类别代码
            {
                ucXxlbdm.OutputExcel();
            }
            else if (CodeTabs.SelectedIndex == 3)//隶属关系代码
            {
                ucLsgxdm.OutputExcel();
            }
        }

        /// <summary>
        /// 输出DBF文件
        /// </summary>

        private void outputdbf_Click(object sender, RoutedEventArgs e)
        {
            log4net.ILog log = log4net.LogManager.GetLogger(typeof(CodeQueryView));
            try
            {
                // Disabled during the export so it cannot be triggered again; the finally block
                // re-enables it even when an export throws.
                ExportDbfButton.IsEnabled = false;
                if (CodeTabs.SelectedIndex == 0)//地区代码
                {
                    RegionCodeView.OutputDBF();
                }
                else if (CodeTabs.SelectedIndex == 1)//信息代码
                {
                    xxdmsingle.OutputDBF();
                }
                else if (CodeTabs.SelectedIndex == 2)//信息类别代码
                {
                    ucXxlbdm.OutputDBF();
                }
                else if (CodeTabs.SelectedIndex == 3)//隶属部门代码
                {
                    ucLsgxdm.OutputDBF();
                }
            }
            catch (Exception ex)
            {
                log.Error("导出DBF出错！", ex);
                MessageBox.Show(Application.Current.MainWindow, "导出DBF出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            finally
            {
                ExportDbfButton.IsEnabled = true;
            }
        }
    }
}
