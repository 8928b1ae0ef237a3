/*
 * Home page control that shows the `bbsc` element only to accounts whose `Type` is not 0. It also
 * records the selected tab of `firstPage` in the static `Lsgx` field, where other code can read
 * it.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Configuration;

namespace Beldevo.Year_2017_Rep.View.ksdh
{
    /// <summary>
    /// Uc_home.xaml 的交互逻辑
    /// </summary>
    public partial class Uc_home 
    {
        /// <summary>
        /// Static, so a single value is shared by every instance; it starts at 0 and changes only
        /// when `firstPage` selects tab 0 to 3.
        /// </summary>
        public static int Lsgx;
        public Uc_home()
        {
            // In the designer, the constructor returns before `InitializeComponent`, so `bbsc` is
            // never touched there.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }
            InitializeComponent();
            int type = UserContext.Instance.Account.Type;
            if (type == 0)
            {
                this.bbsc.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.bbsc.Visibility = Visibility.Visible;
            }
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Indices 0 to 3 are copied as they are. Any other index, including -1 when nothing is
            // selected, leaves `Lsgx` at its previous value.
            switch (this.firstPage.SelectedIndex)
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
                default:
                    break;
            }
        }
    }
}
