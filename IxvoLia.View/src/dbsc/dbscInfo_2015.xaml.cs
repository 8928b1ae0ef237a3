/*
 * Code-behind for a user control whose constructor only loads the layout defined in its XAML.
 */
using System.Windows.Controls;

namespace IxvoLia.View.dbsc
{
    /// <summary>
    /// dbscInfo.xaml 的交互逻辑
    /// </summary>
    public partial class TableInfoControl : UserControl
    {
        public TableInfoControl()
        {
            InitializeComponent();
        }
    }
}
