using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.DataAccess.School;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using System.Windows;
using System.Windows.Controls;
namespace Beldevo.Year_2017_Rep.View.sjbf
{
    /// <summary>
    /// sjbf_2015.xaml 的交互逻辑
    /// </summary>
    public partial class sjbf_2015 : WPF.MDI.MdiChild
    {
        private sjbfViewModel_2015 _viewModel;
        /// <summary>
        /// The view model is set as DataContext, so bindings resolve against it; leaving the window
        /// cancels a running backup.
        /// </summary>
        public sjbf_2015()
        {
            InitializeComponent();
            _viewModel = new sjbfViewModel_2015();
            this.DataContext = this._viewModel;
            this.Unloaded += (sender, e) => this._viewModel.CommandOnUnloaded.Execute(null);
        }
        /// <summary>
        /// 窗口加载完成
        /// 将标题改为 数据备份
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            Title = "数据备份";
        }
    }
}
