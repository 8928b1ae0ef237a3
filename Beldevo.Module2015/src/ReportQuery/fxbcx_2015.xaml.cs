/*
 * An MDI child window that links two controls: when loaded it routes uc_fxbtablelist's
 * selection-change and present-Excel events to FxbInfoControl, and when unloaded it detaches them
 * again.
 */
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace Beldevo.Module2015.ReportQuery
{
    public partial class fxbcx_2015 : WPF.MDI.MdiChild
    {
        public fxbcx_2015()
        {
            InitializeComponent();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing a handler before adding it leaves exactly one subscription when Loaded
            // fires again, for example when the window is re-shown, so each event calls
            // FxbInfoControl once.
            uc_fxbtablelist.SelectedChangedHandler -= FxbInfoControl.SetDataByFXBInfo;
            uc_fxbtablelist.SelectedChangedHandler += FxbInfoControl.SetDataByFXBInfo;
            uc_fxbtablelist.UC_PresentExcelCmdHandler -= FxbInfoControl.OnOK;
            uc_fxbtablelist.UC_PresentExcelCmdHandler += FxbInfoControl.OnOK;
        }
        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaching here drops the list's references to FxbInfoControl's handlers while the
            // window is out of the tree.
            uc_fxbtablelist.SelectedChangedHandler -= FxbInfoControl.SetDataByFXBInfo;
            uc_fxbtablelist.UC_PresentExcelCmdHandler -= FxbInfoControl.OnOK;
        }
    }
}
