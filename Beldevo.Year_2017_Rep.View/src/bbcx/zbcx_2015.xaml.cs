/*
 * Connects two controls while this MDI child is loaded: selection changes and the Excel command
 * from uc_zbinfolist call SetDataByZBInfo and OnOK on uc_zbcxinfo.
 */
using IxvoLia.Model;
using WPF.MDI;
using System.Windows;

namespace Beldevo.Year_2017_Rep.View.bbcx
{
    public partial class zbcx_2015: MdiChild
    {
        public zbcx_2015()
        {
            InitializeComponent();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps one subscription if Loaded fires again, and Unloaded
            // removes both.
            uc_zbinfolist.SelectedChangedHandler -= uc_zbcxinfo.SetDataByZBInfo;
            uc_zbinfolist.SelectedChangedHandler += uc_zbcxinfo.SetDataByZBInfo;
            uc_zbinfolist.UC_PresentExcelCmdHandler -= uc_zbcxinfo.OnOK;
            uc_zbinfolist.UC_PresentExcelCmdHandler += uc_zbcxinfo.OnOK;
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            uc_zbinfolist.SelectedChangedHandler -= uc_zbcxinfo.SetDataByZBInfo;
            uc_zbinfolist.UC_PresentExcelCmdHandler -= uc_zbcxinfo.OnOK;
        }
    }
}
