/*
 * Shows the reason sheet for one unit in an MDI window. The constructor copies the unit's codes
 * and names from the given setting into the view model's selected item. Picking a name in the list
 * cancels the previous load and loads the embedded resource that matches both the list position
 * and the category code into the spreadsheet control.
 */
using System;
using WPF.MDI;
using System.Windows;
using System.Windows.Input;
using System.Windows.Ink;
using IxvoLia.JTableLib.Common;
using IxvoLia.JTableLibUnity.Model;
using GalaSoft.MvvmLight.Command;
using IxvoLia.JTableLib;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using IxvoLia.Unity;
using IxvoLia.CustomControl;
using GrapeCity.Windows.SpreadSheet.UI;
using GrapeCity.Windows.SpreadSheet;
using System.Windows.Controls;
namespace Beldevo.Year_2017_Rep.View.jblr
{
    /// <summary>
    /// 调端原因页面
    /// </summary>
    public partial class JbdbReason : MdiChild
    {
        /// <summary>
        /// 视图模型
        /// </summary>
        private JbdbReasonViewModel ViewModel;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jtableSetting"></param>
        public JbdbReason(JTableSetting jtableSetting)
        {
            InitializeComponent();

            ViewModel = new JbdbReasonViewModel();
            // All seven fields are copied before DataContext is set, so bindings see the filled
            // item from the start.
            ViewModel.SelectedSettingItem.DWDM = jtableSetting.DWDM;
            ViewModel.SelectedSettingItem.DQDM = jtableSetting.DQDM;
            ViewModel.SelectedSettingItem.DWMC = jtableSetting.DWMC;
            ViewModel.SelectedSettingItem.LSGXMC = jtableSetting.LSGXMC;
            ViewModel.SelectedSettingItem.LSGXDM = jtableSetting.LSGXDM;
            ViewModel.SelectedSettingItem.XXLBMC = jtableSetting.XXLBMC;
            ViewModel.SelectedSettingItem.XXLBDM = jtableSetting.XXLBDM;
            this.DataContext = ViewModel;

        }

        private void tree2_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void Grid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void gcSpreadSheet1_SelectionChanged(object sender, EventArgs e)
        {
            
        }

        private void ListBoxItem_Selected(object sender, RoutedEventArgs e)
        {
            // Cancels whatever the view model is doing before a new sheet is chosen and loaded.
            ViewModel.Cancel();
            string j1orj2 = "";
            string j = "";

            if (nameList.SelectedIndex == 0)
            {
                short xxlbdm = ViewModel.SelectedSettingItem.XXLBDM;

                // Only the first character of XXLBDM's decimal text counts. For example, 123
                // starts with "1" and gives yy_j1_1, while 223 gives yy_j2_1. A negative code
                // starts with "-", so it takes the j2 branch.
                if (xxlbdm.ToString().Substring(0, 1) != "1")
                {
                    j1orj2 = string.Format("yy_j2_1");
                    j = "j2_1";
                }
                else
                {
                    j1orj2 = string.Format("yy_j1_1");
                    j = "j1_1";
                }
            }
            else if (nameList.SelectedIndex == 1)
            {
                short xxlbdm = ViewModel.SelectedSettingItem.XXLBDM;
                if (xxlbdm.ToString().Substring(0, 1) != "1")
                {
                    j1orj2 = string.Format("yy_j2_2");
                    j = "j2_2";
                }
                else
                {
                    j1orj2 = string.Format("yy_j1_2");
                    j = "j1_2";
                }
            }
            else if (nameList.SelectedIndex == 2)
            {
                if (ViewModel.SelectedSettingItem.XXLBDM.ToString().Substring(0, 1) != "1")
                {
                    j1orj2 = string.Format("yy_j2_3");
                    j = "j2_3";
                }
                else
                {
                    j1orj2 = string.Format("yy_j1_3");
                    j = "j1_3";
                }
            }

            // The resource key picks the embedded bytes, and the short form in j is passed along
            // with the unit code DWDM.
            byte[] ret1 = (byte[])Properties.Resources.ResourceManager.GetObject(j1orj2);
            ViewModel.loadData(gcSpreadSheet1, ret1, ViewModel.SelectedSettingItem.DWDM, j);
        }

        private void LoadingWait_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Selects the first entry on load; index 0 maps to the j1_1 or j2_1 sheet in
            // ListBoxItem_Selected.
            nameList.SelectedIndex = 0;
        }
    }
    public class Item
    {
        public string Name { get; set; }
    }
}
