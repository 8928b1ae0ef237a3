/*
 * Presents a spreadsheet that FxbPresentViewModel fills, inside an MDI child window. LoadFXB looks
 * up two byte-array resources whose names are built from the database name. If either is missing
 * it shows a message box and stops; otherwise it passes both resources, the spreadsheet control
 * and the caller's filters to the view model. While the control is loaded, the view model's
 * cancel, loading-state and progress notifications are forwarded through public delegate fields.
 * Unloading cancels the load and removes those subscriptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using WPF.MDI;
using Beldevo.Model._2015;
using IxvoLia.Model;
using GrapeCity.Windows.SpreadSheet;
using GrapeCity.Windows.SpreadSheet.UI;
using GrapeCity.Windows.SpreadSheet.Data;

namespace Beldevo.Module2015.ReportQuery
{
    /// <summary>
    /// fxbPresent_2015.xaml 的交互逻辑
    /// </summary>
    public partial class fxbPresent_2015 : MdiChild
    {
        FxbPresentViewModel ViewModel;
        /// <summary>
        /// Only BIAOTI1 is read here, to build the window title when the control loads.
        /// </summary>
        public ModelFXBInfo FenXiBiaoInfo { get; set; }
        /// <summary>
        /// These are public delegate fields that the owner assigns directly; each one is invoked
        /// only when it is not null.
        /// </summary>
        public Action CloseexcelCommdHandler;
        public Action ViewLoadCancel;
        public Action<bool> ViewLoadingFXB;
        public Action<double, string> ViewSetFXBProBar;
        public fxbPresent_2015()
        {
            InitializeComponent();
            ViewModel = new FxbPresentViewModel();
            this.DataContext = ViewModel;
        }
        public bool LoadFXB(string biaoti2, string DBName, string schodif, bool shengj, bool shij, bool xianj, string dqdm, bool FXBwrite = false)
        {
            try
            {
                // Init runs before the loading flag is raised and before any resource is looked
                // up.
                ViewModel.Init();

                ViewModel.IsLoadingFXBVisible = true;
                // Each resource name is the database name with a suffix: for a DBName of "X" the
                // lookups are "Xssxml" and "Xmapping".
                var ssxmlString = string.Format("{0}ssxml", DBName);
                var mappingString = string.Format("{0}mapping", DBName);

                // GetObject returns null when no resource has that name, and the checks below turn
                // that into a message and a false result.
                var ssxmlByte = (byte[])Beldevo.Module2015.Properties.Resources.ResourceManager.GetObject(ssxmlString);
                var mappingByte = (byte[])Beldevo.Module2015.Properties.Resources.ResourceManager.GetObject(mappingString);
                if (ssxmlByte == null)
                {
                    MessageBox.Show("EXCEL配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
                if (mappingByte == null)
                {
                    MessageBox.Show("Mapping配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
                ViewModel.LoadFXB(biaoti2, gcSpreadSheet, schodif, shengj, shij, xianj, dqdm, DBName, ssxmlByte, mappingByte, FXBwrite);
                return true;
            }
            catch (Exception)
            {
                // Any exception thrown by the lookups, the casts or the view model's LoadFXB is
                // swallowed and reported only as false.
                return false;
            }
        }
        void ViewModel_CloseexcelCmdHandler()
        {
            if (CloseexcelCommdHandler != null)
            {
                CloseexcelCommdHandler();
            }
        }
        void ViewModel_LoadCancel()
        {
            if (ViewLoadCancel != null)
            {
                ViewLoadCancel();
            }
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Cancel runs before the handlers are removed, so anything raised during cancellation
            // is still forwarded.
            Cancel();
          
            ViewModel.LoadingFXB -= ViewModel_LoadingFXB;
            ViewModel.CloseexcelCmdHandler -= ViewModel_CloseexcelCmdHandler;
            ViewModel.LoadCancel -= ViewModel_LoadCancel;
            ViewModel.SetFXBProBar -= ViewModel_SetFXBProBar;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Each handler is removed before it is added. Because WPF raises Loaded again when the
            // control is re-attached, this keeps repeated Loaded events from stacking duplicate
            // subscriptions.
            ViewModel.LoadCancel -= ViewModel_LoadCancel;
            ViewModel.LoadCancel += ViewModel_LoadCancel;
            ViewModel.LoadingFXB -= ViewModel_LoadingFXB;
            ViewModel.LoadingFXB += ViewModel_LoadingFXB;
            ViewModel.SetFXBProBar -= ViewModel_SetFXBProBar;
            ViewModel.SetFXBProBar += ViewModel_SetFXBProBar;
            // Without FenXiBiaoInfo the title is the base text alone; otherwise BIAOTI1 is
            // appended after an underscore.
            Title = FenXiBiaoInfo == null ? "分析表" : "分析表_"+FenXiBiaoInfo.BIAOTI1;
        }

        void ViewModel_LoadingFXB(bool  vis)
        {
            if (ViewLoadingFXB != null)
            {
                ViewLoadingFXB(vis);
            }
        }

        void ViewModel_SetFXBProBar(double arg1, string arg2)
        {
            if(ViewSetFXBProBar!=null)
            {
                ViewSetFXBProBar(arg1, arg2);
            }
        }
        public void Cancel()
        {
            ViewModel.Cancel();
        }

        private void gcSpreadSheet_MouseLeave(object sender, MouseEventArgs e)
        {
            var view = (gcSpreadSheet as GcSpreadSheet).View as GrapeCity.Windows.SpreadSheet.UI.SheetView;
            // Ends any cell edit still in progress once the pointer leaves the spreadsheet, so no
            // editor stays open.
            view.StopCellEditing(false);
        }
    }
}
