/*
 * An MDI child window that attaches its Loaded and Unloaded handlers in the constructor; each load
 * sets the window title, and the unload handler does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace Beldevo.Module2015.Analysis
{
    /// <summary>
    /// AnalysisTableForm.xaml 的交互逻辑
    /// </summary>
    public partial class AnalysisTableForm : MdiChild
    {
       
        public AnalysisTableForm()
        {
            InitializeComponent();
            // Init runs after InitializeComponent, so the handlers attach to the fully built
            // window.
            Init();
        }
        void Init()
        {
            Loaded += new RoutedEventHandler(MdiChild_Loaded);
            Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
        }
        void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            Title = "分析表";
        }


        void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
