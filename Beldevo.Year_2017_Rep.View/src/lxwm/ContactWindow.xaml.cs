/*
 * Shows a contact dialog filled from the shared user context, with a button that closes it.
 */
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using IxvoLia.Configuration;

namespace Beldevo.Year_2017_Rep.View.lxwm
{
    /// <summary>
    /// ContactWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ContactWindow : MdiChild
    {
        #region constructor

        public ContactWindow()
        {
            InitializeComponent();
        }


        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "联系我们";
            // Fills the labels from UserContext.Instance: the current year with an edition suffix,
            // company, ProtectName and version.
            this.lblCurrentYear.Content = UserContext.Instance.CurrentYear + "版";
            this.lblCompany.Content = UserContext.Instance.Company;
            this.lblProtectName.Content=UserContext.Instance .ProtectName;
            this.lblVersion.Content =UserContext.Instance.Version;

        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        #endregion

    }


}
