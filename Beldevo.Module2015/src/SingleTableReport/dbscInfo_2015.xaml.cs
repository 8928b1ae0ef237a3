/*
 * Code-behind for a user control that only loads its XAML markup and holds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Beldevo.Model;
using Beldevo.Model._2015;

namespace Beldevo.Module2015.SingleTableReport
{
    /// <summary>
    /// dbscInfo_2015.xaml 的交互逻辑
    /// </summary>
    public partial class dbscInfo_2015 : UserControl
    {
        public dbscInfo_2015()
        {
            InitializeComponent();
        }
    }
}
