/*
 * Dialog window that hosts a region selector and, on OK, sets a true DialogResult and passes the
 * selector's current region to any OnOKHandler subscriber.
 */
using IxvoLia.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.View.dqdm
{
    /// <summary>
    /// Interaction logic for RegionPickerDialog.xaml
    /// </summary>
    public partial class RegionPickerDialog : Window
    {
        public RegionPickerDialog()
        {
            InitializeComponent();
        }

        public event Action<ModelRegionInfo> OnOKHandler;

        #region 事件方法

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            // DialogResult is set first, so it is set even when nobody subscribes.
            if (this.OnOKHandler == null) return;

            this.OnOKHandler(this.RegionControl.SelectedRegion);
        }
        #endregion
    }
}
