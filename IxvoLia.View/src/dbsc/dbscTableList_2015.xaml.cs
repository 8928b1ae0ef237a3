/*
 * Code-behind for the table list user control; its constructor only loads the XAML-defined layout.
 */
using System.Windows.Controls;

namespace IxvoLia.View.dbsc
{
    /// <summary>
    /// dbscTableList.xaml 的交互逻辑
    /// </summary>
    public partial class TableListControl : UserControl
    {
        public TableListControl()
        {
            InitializeComponent();
        }
    }
}
