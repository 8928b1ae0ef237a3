/*
 * An MDI child window that shows product and company details. When it loads, it sets its title and
 * fills four labels from the shared UserContext.Instance. The button closes the window.
 */
using Beldevo.Configuration;
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace Beldevo.Module2015.ContactUs
{
    /// <summary>
    /// ContactUsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ContactUsWindow : MdiChild
    {
        public ContactUsWindow()
        {
            this.InitializeComponent();
            Init();
        }

        void Init()
        {
            Loaded += MdiChild_Loaded;
            Unloaded += MdiChild__Unloaded;
        }

        void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            Title = "联系我们";
            // The year label gets the "版" suffix added to it, so a CurrentYear of 2015 is shown as
            // "2015版".
            lblCurrentYear.Content = UserContext.Instance.CurrentYear + "版";
            lblCompany.Content = UserContext.Instance.Company;
            lblProtectName.Content = UserContext.Instance.ProtectName;
            lblVersion.Content = UserContext.Instance.Version;
        }

        void MdiChild__Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
