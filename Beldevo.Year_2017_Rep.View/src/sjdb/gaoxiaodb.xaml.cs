/*
 * Hosts an MDI child window that shows a protected spreadsheet loaded from an embedded XML
 * resource and relays row double-clicks to subscribers. The constructor builds GaoxiaoDBViewModel
 * around the spreadsheet control, links it to the query control's view model and last-year combo
 * box, makes it the DataContext, and only then runs init to load the layout and lock down editing.
 * Double-clicking a data row raises showJBLRHandler with codes read from that row, and unloading
 * flags the combo box for refresh.
 */
using IxvoLia.CustomControl;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.View.Properties;
using GrapeCity.Windows.SpreadSheet.UI;
using log4net;
using System;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Media;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.sjdb
{
    /// <summary>
    /// gaoxiaodb.xaml 的交互逻辑
    /// </summary>
    public partial class GaoxiaoDB : MdiChild
    {
        /// <summary>
        /// Raised with DWDM taken from column 0 and DQDM from column 2 of the double-clicked row.
        /// </summary>
        public event EventHandler<EventData> showJBLRHandler;
        GaoxiaoDBViewModel ViewModel;
        public GaoxiaoDB()
        {
            this.InitializeComponent();
            // The view model receives the spreadsheet control, so InitializeComponent must run
            // first to create it.
            ViewModel = new GaoxiaoDBViewModel(this.gcSpreadSheet1);

            ViewModel.ConditionViewModel = uc_zbcxinfo.ViewModel;
            ViewModel.ComboBoxSelectLastYearAccount = uc_zbcxinfo.cboLastYearAccount;

            this.DataContext = ViewModel;

            init();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void init()
        {
           
            string objectname = string.Format("db_jbncnm_gxssxml");
            // The resource is read as raw bytes and wrapped in a stream so OpenXml can parse the
            // workbook layout.
            byte[] dbxml = (byte[])Properties.Resources.ResourceManager.GetObject(objectname);
            using (MemoryStream stream = new MemoryStream(dbxml))
            {
                this.gcSpreadSheet1.OpenXml(stream);
            }
            // Protection is set at workbook level here and again on the active sheet below, after
            // the layout has been loaded.
            this.gcSpreadSheet1.Protect = true;
            this.gcSpreadSheet1.AutoClipboard = true;
            //是否允许拖动控件 false不允许 true 允许  默认值true 
            this.gcSpreadSheet1.CanUserDragDrop = false;
            //是否允许拖动填充 false不允许 true 允许    默认值true 
            this.gcSpreadSheet1.CanUserDragFill = false;
            //不允许编辑公式
            this.gcSpreadSheet1.CanUserEditFormula = false;
            //是否提示拖动控件 false不允许 true 允许   默认值true 
            this.gcSpreadSheet1.ShowDragDropTip = false;
            //是否提示拖动填充 false不允许 true 允许   默认值true 
            this.gcSpreadSheet1.ShowDragFillTip = false;
            //是否显示列组操作 false不允许 true 允许   默认值true 
            this.gcSpreadSheet1.ShowColumnRangeGroup = false;
            //是否显示锁定列 false不允许 true 允许   默认值true 
            this.gcSpreadSheet1.ShowFreezeLine = false;
            //是否显示行组
            this.gcSpreadSheet1.ShowRowRangeGroup = false;
            // With the tab strip hidden and locked, the user cannot see, add or rename sheets.
            this.gcSpreadSheet1.TabStripEditable = false;
            this.gcSpreadSheet1.TabStripInsertTab = false;
            this.gcSpreadSheet1.TabStripVisibility = Visibility.Collapsed;
            //允许撤销
            this.gcSpreadSheet1.CanUserUndo = true;
            //允许缩放
            this.gcSpreadSheet1.CanUserZoom = true;
            this.Background = new SolidColorBrush(Colors.White);
            this.gcSpreadSheet1.ActiveSheet.ShowGridLine = true;
            this.gcSpreadSheet1.ActiveSheet.Protect = true;
            // Prevents bound data from adding columns beyond those defined in the loaded layout.
            this.gcSpreadSheet1.ActiveSheet.AutoGenerateColumns = false;
            this.gcSpreadSheet1.IsManipulationEnabled = false;
        }

        private void LoadDB()
        {
            string objectname = string.Format("db_jbncnm_gxssml");
            byte[] dbxml = (byte[])Properties.Resources.ResourceManager.GetObject(objectname);
        }
        private void GcSpreadSheet_CellDoubleClick(object sender, CellDoubleClickEventArgs e)
        {
            // Rows at index 0 to 2 never raise the event; index 3 is the first row that does.
            if (e.Row > 2)
            {
                String id = Convert.ToString(this.gcSpreadSheet1.ActiveSheet.GetValue(e.Row, 0));
                EventData data = new EventData();
                data.DWDM = Convert.ToString(this.gcSpreadSheet1.ActiveSheet.GetValue(e.Row, 0));
                data.DQDM = Convert.ToString(this.gcSpreadSheet1.ActiveSheet.GetValue(e.Row, 2));
                showJBLRHandler(this, data);
            }
        }
        private int LoadData(int pageNo, int pageSize)
        {
            return 0;
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            // Sets the shared combo box's isRefresh flag when this window unloads.
            ViewModel.ComboBoxSelectLastYearAccount.isRefresh = true;
        }

        private void Query_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
