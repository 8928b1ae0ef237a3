/*
 * Code-behind for a user control whose layout comes from its XAML. The constructor only builds
 * that layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.View
{
    /// <summary>
    /// spreadwindow.xaml 的交互逻辑
    /// </summary>
    public partial class SpreadWindow : UserControl
    {
        public SpreadWindow()
        {
            InitializeComponent();
           
        }
    }
}
