/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout.
 */
using Beldevo.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Beldevo.Module2015.ReportTables
{
    public partial class jzscInfo_2015 : UserControl
    {
        public jzscInfo_2015()
        {
            InitializeComponent();
        }
    }
}
