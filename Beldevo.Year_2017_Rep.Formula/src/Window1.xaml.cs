/*
 * Window with no behaviour beyond loading its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.Formula

{
    /// <summary>
    /// Window1.xaml 的交互逻辑
    /// </summary>
    public partial class Window1 : Window
    {
        public Window1()
        {
            InitializeComponent();
        }
    }
}
