using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using IxvoLia.Configuration;

namespace IxvoLia.View.FxbReport
{
    /// <summary>
    /// Fxb_2015.xaml 的交互逻辑
    /// </summary>
    public partial class Fxb_2015 : MdiChild
    {
        public Fxb_2015()
        {
            // Init binds dataChange, which exists only after InitializeComponent; calling Init
            // first would hit a null grid.
            InitializeComponent();
            Init();       
        }

        private void Init()
        {
            //窗体加载
            this.Loaded += MdiChild_Loaded;
            //窗体卸载
            this.Unloaded += MdiChild_Unloaded;            
            // The grid shows a live DataView, so rows added to or cleared from the table appear
            // without rebinding.
            this.dataChange.ItemsSource = LastYearTableImporter.dtNotMatch.DefaultView;
        }

        #region  页面事件
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // As the twins' import of the analysis workbook (SnfxbViewModel_2015's "Import") does: every sheet of
            // the chosen workbook goes into last year's analysis tables of the account's region; the regions that
            // matched no code show in the grid Init bound to the same view.
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Execl files (*.xls;*.xlsx)|*.xls;*.xlsx", Title = "导入上年分析表" };
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            LastYearTableImporter importer = new LastYearTableImporter();
            foreach (string sheet in importer.sheetname_16)
            {
                importer.ImportSheet(dialog.FileName, sheet, UserContext.Instance.Account.DQDM);
            }
        }

        /// <summary>
        /// 窗体卸载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion
    }
}
