/*
 * Code-behind for a user control that only loads its XAML; any layout and behaviour come from the
 * markup and its bindings.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Beldevo.Common;
using IxvoLia.CustomControl;
using Beldevo.DataAccess;
using Beldevo.Model;
using System.Windows.Controls.Primitives;
using GalaSoft.MvvmLight.Threading;

namespace Beldevo.Module2015.SingleTableReport
{
    /// <summary>
    /// DbscTableListControl.xaml 的交互逻辑
    /// </summary>
    public partial class DbscTableListControl : UserControl
    {
        public DbscTableListControl()
        {
            InitializeComponent();
        }
    }
}
