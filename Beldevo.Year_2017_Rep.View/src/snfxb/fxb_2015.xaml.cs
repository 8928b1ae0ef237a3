/*
 * Shows the rows of drsnfxbCurrentYear.dtNotMatch in the dataChange grid by binding its default
 * view once, after InitializeComponent creates the grid.
 */
using System.Windows;
using System.Windows.Controls;


namespace Beldevo.Year_2017_Rep.View.snfxb
{
    /// <summary>
    /// Fxb_2015.xaml 的交互逻辑
    /// </summary>
    public partial class Fxb_2015 : WPF.MDI.MdiChild
    {
        public Fxb_2015()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            this.dataChange.ItemsSource = drsnfxbCurrentYear.dtNotMatch.DefaultView;
        }
    }
}
