/*
 * Code-behind for a WPF user control; the constructor only loads the control's XAML-defined
 * content through InitializeComponent.
 */
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.jzsc
{
    /// <summary>
    /// jzscTableList.xaml 的交互逻辑
    /// </summary>
    public partial class jzscTableList_2015 : UserControl
    {
        public jzscTableList_2015()
        {
            InitializeComponent();
        }
    }    
}
