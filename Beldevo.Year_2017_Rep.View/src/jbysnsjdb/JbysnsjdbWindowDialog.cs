/*
 * An MDI child window that attaches its Loaded and Unloaded handlers after InitializeComponent;
 * loading sets its title, and unloading does nothing.
 */
using WPF.MDI;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet;

using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.jbysnsjdb
{
    public partial class JbysnsjdbWindowDialog : MdiChild
    {
        public JbysnsjdbWindowDialog()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            this.Loaded += MdiChild_Loaded;
            this.Unloaded += MdiChild_Unloaded;

        }

        private void MdiChild_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The title is assigned on every Loaded event, not in the constructor.
            this.Title = "基表与上年数据对比";
        }
        private void MdiChild_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }

    }
}
