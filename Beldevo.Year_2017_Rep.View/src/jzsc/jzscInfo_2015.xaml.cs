/*
 * Code-behind for a WPF user control that adds no behaviour of its own beyond loading its
 * XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

using IxvoLia.BusinessRelatedControl;
using IxvoLia.CustomControl;
using GalaSoft.MvvmLight.Messaging;
using Beldevo.Year_2017_Rep.Common;
using GemBox.Spreadsheet;

using GrapeCity.Windows.SpreadSheet;
using GrapeCity.Windows.SpreadSheet.Core;
using GrapeCity.Windows.SpreadSheet.Data;
using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.View.jzsc
{
    /// <summary>
    /// jzscInfo_2015.xaml 的交互逻辑
    /// </summary>
    public partial class jzscInfo_2015 : UserControl
    {
        public jzscInfo_2015()
        {
            // InitializeComponent, generated from the XAML, builds the visual tree; without it the
            // control renders empty and named elements stay null.
            InitializeComponent();
        }
    }
}
