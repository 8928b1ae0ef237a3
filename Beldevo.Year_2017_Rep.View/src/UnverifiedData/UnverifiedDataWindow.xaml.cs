/*
 * An MDI child window that, once loaded, builds a BasicTableEntryViewModel on the window's
 * container, binds it as DataContext, sets its title and Dqdm from RegionCode, and loads it with
 * data type 2.
 */
using System.Windows;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.UnverifiedData
{
    /// <summary>
    /// UnverifiedDataWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UnverifiedDataWindow :MdiChild
    {
        private Beldevo.Year_2017_Rep.View.BasicTableEntry.BasicTableEntryViewModel _viewModel;

        private string _DQDM;
        /// <summary>
        /// 地区代码
        /// </summary>
        public string RegionCode
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
            }
        }


        public UnverifiedDataWindow()
        {
            InitializeComponent();

            this.Loaded += OnMdiChildLoaded;
        }




        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            _viewModel = new Beldevo.Year_2017_Rep.View.BasicTableEntry.BasicTableEntryViewModel(this.Container);

            this.DataContext = _viewModel;
            _viewModel.Title = "没有通过校验的数据";
            // RegionCode must be set before the window loads, because a later change does not
            // reach the view model.
            _viewModel.Dqdm = _DQDM;
            _viewModel.LoadByDataType(2); 

        }
    }
}
