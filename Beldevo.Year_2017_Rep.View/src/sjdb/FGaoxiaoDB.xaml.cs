/*
 * An MDI child window that opens a spreadsheet template from an embedded resource, locks it
 * against editing, and lets the user double-click a data row to raise showJBLRHandler with that
 * row's unit and area codes. The constructor builds the view model around the spreadsheet. It then
 * links the view model to the embedded condition control's view model and last-year-account combo
 * box, and sets the DataContext. Only after that does init load the template. Unloading the window
 * sets the combo box's isRefresh flag.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.View.Properties;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Unity;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.Editing;
using GrapeCity.Windows.SpreadSheet.UI;

namespace Beldevo.Year_2017_Rep.View.sjdb
{
    /// <summary>
    /// FGaoxiaoDB.xaml 的交互逻辑
    /// </summary>
    public partial class FGaoxiaoDB : WPF.MDI.MdiChild
    {
        FGaoxiaoDBViewModel ViewModel;
        /// <summary>
        /// Raised from the cell double-click handler with the codes read from the clicked row; the
        /// parent window subscribes to it.
        /// </summary>
        public event EventHandler<EventData> showJBLRHandler;
        public FGaoxiaoDB()
        {
            InitializeComponent();
            // The view model is given the spreadsheet control before init opens the template into
            // it, so both refer to the same control.
            ViewModel = new FGaoxiaoDBViewModel(gcSpreadSheet1);
            ViewModel.ConditionViewModel = uc_zbcxinfo.ViewModel;

            // The view model holds the condition control's own combo box, so flags set through the
            // view model land on that control.
            ViewModel.ComboBoxSelectLastYearAccount = uc_zbcxinfo.cboLastYearAccount;

            this.DataContext = ViewModel;
            init();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void init()
        {
            // The resource name has no placeholders, so the same embedded template is always
            // loaded.
            string name = string.Format("db_jbncnm_zxxssml");

            //这是新版本的从资源文件中获取填报模板的函数
            byte[] data = (byte[])Properties.Resources.ResourceManager.GetObject(name);

            // The resource bytes are wrapped in a stream only for the OpenXml call and released
            // once the template is read.
            using (MemoryStream stream = new MemoryStream(data))
            {
                this.gcSpreadSheet1.OpenXml(stream);
            }

            // Protection is set on both the workbook control and the active sheet, and drag, fill
            // and formula editing are off, so users can view, copy, zoom and undo but not change
            // the template layout.
            gcSpreadSheet1.Protect = true;
            gcSpreadSheet1.AutoClipboard = true;
            gcSpreadSheet1.CanUserDragDrop = false;
            gcSpreadSheet1.CanUserDragFill = false;
            gcSpreadSheet1.CanUserEditFormula = false;
            gcSpreadSheet1.ShowDragDropTip = false;
            gcSpreadSheet1.ShowDragFillTip = false;
            gcSpreadSheet1.ShowColumnRangeGroup = false;
            gcSpreadSheet1.ShowFreezeLine = false;
            gcSpreadSheet1.ShowRowRangeGroup = false;
            gcSpreadSheet1.TabStripEditable = false;
            gcSpreadSheet1.TabStripInsertTab = false;
            gcSpreadSheet1.TabStripVisibility = System.Windows.Visibility.Collapsed;
            gcSpreadSheet1.CanUserUndo = true;
            gcSpreadSheet1.CanUserZoom = true;
            this.Background = new SolidColorBrush(Colors.White);
            gcSpreadSheet1.ActiveSheet.ShowGridLine = true;
            gcSpreadSheet1.ActiveSheet.Protect = true;
            gcSpreadSheet1.ActiveSheet.AutoGenerateColumns = false;
            gcSpreadSheet1.IsManipulationEnabled = false;
        }

        private void GcSpreadSheet_CellDoubleClick(object sender, CellDoubleClickEventArgs e)
        {
            // Rows 0 to 2 are header rows and are ignored: a double-click on row 2 does nothing,
            // while row 3 raises the event.
            if (e.Row <= 2) { return; }
            var ret = Convert.ToString(gcSpreadSheet1.ActiveSheet.GetValue(e.Row, 0));
            EventData eventData = new EventData();
            // Column 0 holds the unit code and column 2 the area code; an empty cell yields an
            // empty string.
            eventData.DWDM = Convert.ToString(gcSpreadSheet1.ActiveSheet.GetValue(e.Row, 0));
            eventData.DQDM = Convert.ToString(gcSpreadSheet1.ActiveSheet.GetValue(e.Row, 2));
            // Hands the codes to subscribers, which open the entry view for that unit.
            showJBLRHandler(this, eventData);
        }


        private void LoadDB()
        {
            //左上角名称名称.xlsx 为对应关系的模板。
            string name = string.Format("db_jbncnm_zxxssml");
            byte[] data = (byte[])Properties.Resources.ResourceManager.GetObject(name);
        }

        private int LoadData(int pageNo, int pageSize)
        {
            return 0;
        }
        /// <summary>
        /// 页面卸载函数，实现无缝刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            // Sets isRefresh on the condition control's combo box when the window is unloaded.
            ViewModel.ComboBoxSelectLastYearAccount.isRefresh = true;
        }

        private void Query_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
