/*
 * Shows a window listing the entries that did not pass the formula check. The view model is
 * created and bound as DataContext in the constructor, so the bindings and both handlers share
 * that one instance. Data is loaded through the view model only once the window has loaded.
 */
using IxvoLia.CustomControl;
using Beldevo.Year_2017_Rep.Formula.View;
using Beldevo.Year_2017_Rep.FormulaService;
using Beldevo.Year_2017_Rep.FormulaService.FormulaModel;
using Beldevo.Year_2017_Rep.Model;
using IxvoLia.Unity;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.Formula.FormulaView
{
    /// <summary>
    /// WinFormulaNotPassCountList.xaml 的交互逻辑
    /// </summary>
    public partial class WinFormulaNotPassCountList : Window
    {
        private FormulaNotPassCountListViewModel ViewModel
        {
            get;
            set;
        }
        // 不通过公式检查
        public WinFormulaNotPassCountList()
        {
            InitializeComponent();
            this.ViewModel = new FormulaNotPassCountListViewModel();
            this.DataContext = this.ViewModel;

            this.Loaded += WinFormulaNotPassCountList_Loaded;
            // Exports a copy of the current items, passing the window title to the export call.
            this.btnOutputExcel.Click += (sender, e) => this.ViewModel.ItemsSource.Copy().ExportToExcel(this.Title);
        }

        void WinFormulaNotPassCountList_Loaded(object sender, RoutedEventArgs e)
        {
            this.ViewModel.LoadData();
        }
    }
}
