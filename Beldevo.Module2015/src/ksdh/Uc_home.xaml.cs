/*
 * Home control that shows or hides bbsc according to the account type. It also records the
 * selected tab index in the static Lsgx, which is shared by every instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Configuration;

namespace Beldevo.Module2015.ksdh
{
    /// <summary>
    /// Uc_home.xaml 的交互逻辑
    /// </summary>
    public partial class Uc_home
    {
        public static int Lsgx;
        public Uc_home()
        {
            //如果不是设计模式
            if (!(bool)System.ComponentModel.DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {

                InitializeComponent();
                int usertype = Configuration.UserContext.Instance.Account.Type;
                // Type 0 collapses bbsc; any other value shows it.
                if (usertype == 0)
                {
                    bbsc.Visibility = Visibility.Collapsed;
                }
                else
                {
                    bbsc.Visibility = Visibility.Visible;
                }
            }
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only indices 0 to 3 change Lsgx. Any other index, such as -1 when nothing is
            // selected, leaves the previous value.
            switch (firstPage.SelectedIndex)
            {
                case 0:
                    Lsgx = 0;
                    break;
                case 1:
                    Lsgx = 1;
                    break;
                case 2:
                    Lsgx = 2;
                    break;
                case 3:
                    Lsgx = 3;
                    break;
            }
        }
    }
}
