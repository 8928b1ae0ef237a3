/*
 * Shows a code-lookup MDI window with four tabs: region, school, school category and affiliation,
 * each backed by its own child control. On load, each child has its bottom controls hidden and
 * loads its data. The Excel and DBF buttons then dispatch to the child of the currently selected
 * tab. The starting tab comes from the static tab number held by ViewModelKuaiSuDaoHang, read once
 * in the constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using Beldevo.Configuration;
using Beldevo.Module2015.Region;
using Beldevo.Module2015.ksdh;
namespace Beldevo.Module2015.dmcx
{
    /// <summary>
    /// 代码查询
    /// </summary>
    public partial class dmcx_2015 : MdiChild
    {
        public string DMver = string.Empty;
        public dmcx_2015()
        {
            this.InitializeComponent();

            // Read after InitializeComponent since dmcxhead only exists then; assigning
            // SelectedIndex may raise dmcxhead_SelectionChanged.
            dmcxhead.SelectedIndex = ViewModelKuaiSuDaoHang.intTabNum;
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
            // The default region is assigned before LoadedRegionInfoListData is called; with no
            // account the load runs without it.
            if (UserContext.Instance.Account != null)
            {
                dqdmsingle.defaultDQDM = UserContext.Instance.Account.DQDM;
            }
            dqdmsingle.LoadedRegionInfoListData();
       
        }
        /// <summary>
        /// 关闭时执行的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnClosingHandler(object sender, ClosingEventArgs e)
        {
            
        }
        public void OnCloseHandler(object sender, RoutedEventArgs e)
        {
         
        }
        /// <summary>
        /// Keeps the version string in DMver and shows it on the dmver label with a prefix; for
        /// input "1.0" the label reads 代码版本号：1.0.
        /// </summary>
        private void SetDmver(string dm)
        {
            DMver=dm;
            dmver.Content = "代码版本号：" + DMver;
        }
        private void dmcxhead_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dmcxhead.SelectedIndex == 0)//地区
            {
                return;
            }
            else if (dmcxhead.SelectedIndex == 1)//学校
            {
                return;
            }
            else if (dmcxhead.SelectedIndex == 2)//学校类别
            {
                return;
            }
            else if (dmcxhead.SelectedIndex == 3)//隶属关系
            {
                
                return;
            }
        }
        /// <summary>
        /// 输出Excel文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void outputexcel_Click(object sender, RoutedEventArgs e)
        {
            // Tab indexes 0 to 3 map to region, school, school category and affiliation; any other
            // index exports nothing.
            if (dmcxhead.SelectedIndex == 0)//地区
            {
                dqdmsingle.OutputExcel();
                return;
            }
            else if (dmcxhead.SelectedIndex == 1)//学校
            {
                xxdmsingle.OutputExcel();
                return;
            }
            else if (dmcxhead.SelectedIndex == 2)//学校类别
            {
                ucXxlbdm.OutputExcel();
                return;
            }
            else if (dmcxhead.SelectedIndex == 3)//隶属关系
            {
                ucLsgxdm.OutputExcel();
                return;
            }
        }
        /// <summary>
        /// 输出DBF文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void outputdbf_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button stays disabled while the export runs, and the finally block
                // re-enables it whether the export finishes, returns early or throws.
                this.outputdbf.IsEnabled = false;
                if (dmcxhead.SelectedIndex == 0)//地区
                {
                    dqdmsingle.OutputDBF();
                    return;
                }
                else if (dmcxhead.SelectedIndex == 1)//学校
                {
                    xxdmsingle.OutputDBF();
                    return;
                }
                else if (dmcxhead.SelectedIndex == 2)//学校类别
                {
                    ucXxlbdm.OutputDBF();
                    return;
                }
                else if (dmcxhead.SelectedIndex == 3)//隶属关系
                {
                    ucLsgxdm.OutputDBF();
                    return;
                }
            }
            catch (Exception )
            {
                
                // The exception is rethrown with its original stack, and the finally block still
                // re-enables the button.
                throw;
            }
            finally
            {
                this.outputdbf.IsEnabled = true;
            }
        }
        public object Execute(params object[] args)
        {


            // Ignores its arguments and always returns null.
            return null;
        }
    }
}
