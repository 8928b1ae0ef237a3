/*
 * A dialog window whose OK button sets a true dialog result and then hands the region selected in
 * the ucDQDM control to any OnOKHandler subscribers.
 */
using IxvoLia.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.dqdm
{
    /// <summary>
    /// dqdmPresentWindowDialog_2015.xaml 的交互逻辑
    /// </summary>
    public partial class dqdmPresentWindowDialog_2015 : Window
    {
        public dqdmPresentWindowDialog_2015()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
         
        }

        public event Action<ModelRegionInfo> OnOKHandler;

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // This is set before the handler runs, so a ShowDialog caller gets true even when
            // nothing is subscribed.
            this.DialogResult = true;
            // With no subscribers the event is null, and invoking it would throw.
            if (OnOKHandler == null)
            {
                return;
            }

            OnOKHandler(ucDQDM.SelectedRegion);
        }
    }
}
