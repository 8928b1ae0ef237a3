/*
 * Code-behind for a UserControl whose constructor only runs InitializeComponent, so all of its
 * layout and behavior comes from its XAML markup and whatever DataContext it is given.
 */
using System.Windows;
using System.Windows.Controls;
using Beldevo.DataAccess;
using IxvoLia.Unity;
using Beldevo.Model._2015;
using IxvoLia.CustomControl;
using System.Windows.Markup;
using System.Xaml;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows.Threading;

namespace Beldevo.Module2015.ReportTables
{
    public partial class jzscTableList_2015 : UserControl
    {
        public jzscTableList_2015()
        {
            InitializeComponent();
        }
    }
}
