/*
 * Code-behind for the ReportIndicatorControl markup; the constructor only builds the content
 * defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Module2015.GlbTableNameList
{
    /// <summary>
    /// ReportIndicatorControl.xaml 的交互逻辑
    /// </summary>
    public partial class ReportIndicatorControl
    {
        public ReportIndicatorControl()
        {
            InitializeComponent();
        }
    }
}
