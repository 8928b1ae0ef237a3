/*
 * Binds this MDI child to a view model built in the Loaded handler from the window's Container,
 * then gives it a title meaning "data that did not pass validation" and loads data type 2.
 */
using System.Windows;
using Beldevo.Module2015.jblrzt;
namespace Beldevo.Module2015.jbjyzt
{
    /// <summary>
    /// jbjyzt_2015.xaml 的交互逻辑
    /// </summary>
    public partial class jbjyzt_2015 : WPF.MDI.MdiChild
    {
        JblrztViewModel_2015 _viewModel;

        public jbjyzt_2015()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(OnMdiChildLoaded);
        }
        void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            _viewModel = new JblrztViewModel_2015(this.Container);
            this.DataContext = _viewModel;
            _viewModel.Title = "没有通过校验的数据";
            _viewModel.LoadByDataType(2);
        }
    }
}
