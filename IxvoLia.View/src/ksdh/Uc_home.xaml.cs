/*
 * MDI home page that hides the report tab for school accounts and records the selected tab index
 * in a static field read by the menu loader.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Configuration;

namespace IxvoLia.View.ksdh
{
    /// <summary>
    /// Uc_home.xaml 的交互逻辑
    /// </summary>
    public partial class Uc_home : WPF.MDI.MdiChild
    {
        public Uc_home()
        {
            // In the designer the constructor returns before InitializeComponent, so no
            // UserContext account is needed there.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }
            InitializeComponent();
            if (UserContext.Instance.Account.Type == (sbyte)IxvoLia.Model.Enums.AccountTypeOptions.School)
            {
                ReportTab.Visibility = Visibility.Collapsed;
            }
            else
            {
                ReportTab.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Static, so it is shared across instances and defaults to the first tab.
        /// </summary>
        public static int CurrentTabIndex = 0;
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only indexes 0 to 3 are copied; any other selection, including -1, keeps the
            // previous value.
            switch (firstPage.SelectedIndex)
            {
                case 0:
                    CurrentTabIndex = 0;
                    break;
                case 1:
                    CurrentTabIndex = 1;
                    break;
                case 2:
                    CurrentTabIndex = 2;
                    break;
                case 3:
                    CurrentTabIndex = 3;
                    break;
            }
        }
    }
}
