/*
 * WPF user control that only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.dbsc
{
    /// <summary>
    /// dbscInfo_2015.xaml 的交互逻辑
    /// </summary>
    public partial class dbscInfo_2015 : UserControl
    {
        public dbscInfo_2015()
        {
            // Builds the XAML elements; named fields stay null until this runs.
            InitializeComponent();
        }

    }
}
