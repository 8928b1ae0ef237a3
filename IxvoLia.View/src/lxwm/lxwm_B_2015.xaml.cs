/*
 * Shows a contact window that, once loaded, fills its labels from UserContext and closes when its
 * close button is clicked.
 */
using System.Windows;
using IxvoLia.Configuration;

namespace IxvoLia.View.lxwm
{
    /// <summary>
    /// lxwm.xaml 的交互逻辑
    /// </summary>
    public partial class Lxwm_2015
    {
        public Lxwm_2015()
        {
            this.InitializeComponent();

        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "联系我们";

            // The current year is followed by a fixed suffix, and the other labels take
            // UserContext values as they are.
            lblCurrentYear.Content = UserContext.Instance.CurrentYear + "版";
            lblCompany.Content = UserContext.Instance.Company;
            lblProtectName.Content = UserContext.Instance.ProtectName;
            lblVersion.Content = UserContext.Instance.Version;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
