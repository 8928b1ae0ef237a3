/*
 * Code-behind for a user control whose constructor only builds its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.View.RegionInfo
{
    /// <summary>
    /// RegionInfoControl.xaml 的交互逻辑
    /// </summary>
    public partial class RegionInfoControl : UserControl
    {
        public RegionInfoControl()
        {
            InitializeComponent();
        }
    }
}
