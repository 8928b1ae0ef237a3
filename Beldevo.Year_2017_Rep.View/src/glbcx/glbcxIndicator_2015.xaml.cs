/*
 * WPF user control whose layout is declared in its XAML; this code-behind adds no logic beyond
 * loading it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.glbcx
{
    /// <summary>
    /// glbcxIndicator_2015.xaml 的交互逻辑
    /// </summary>
    public partial class glbcxIndicator_2015 : UserControl
    {
        /// <summary>
        /// 构造
        /// </summary>
        public glbcxIndicator_2015()
        {
            // Builds the element tree from the paired XAML; named elements stay null until this
            // call returns.
            InitializeComponent();
        }

      
    }
}
