/*
 * Declares a window that lives as a child inside an MDI container and does nothing beyond loading
 * its XAML-defined layout when it is constructed.
 */
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using System.Windows.Threading;
using System.Windows.Interop;
using GemBox.Spreadsheet.WPF;
using GemBox.Spreadsheet;
using System.Drawing.Imaging;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.CustomControl;
using GrapeCity.Windows.SpreadSheet;
using IxvoLia.BusinessRelatedControl;
using Beldevo.Year_2017_Rep.View.jybdsm;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    /// <summary>
    /// jbjyDataExplainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class jbjyDataExplainWindow : MdiChild
    {
        public jbjyDataExplainWindow()
        {
            // Builds the controls declared in the matching XAML markup; elements named in that
            // markup are not available until this call returns.
            InitializeComponent();
        }
    }
}
