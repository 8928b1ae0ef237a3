/*
 * Code-behind of an MDI child window that shows check information; it builds its XAML content,
 * hooks its load and unload handlers, and on load only sets the window title.
 */
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Unity;
using IxvoLia.JTableLib;
using WPF.MDI;
using IxvoLia.Configuration;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet;
using Beldevo.Year_2017_Rep.Common;

namespace Beldevo.Year_2017_Rep.View.jyxx
{
    /// <summary>
    /// 校验信息面板
    /// </summary>
    public partial class Jyxx_2015 : MdiChild
    {
        #region Constructors

        public Jyxx_2015()
            : base()
        {
            InitializeComponent();
            // Init runs after InitializeComponent, so the handlers are attached to the fully built
            // window before it can be loaded.
            this.Init();
        }

        #endregion Constructors
        private void Init()
        {
            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
        }
        /// <summary>
        /// MDIChild 子窗体加载完毕后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the window re-enters the visual tree; assigning the same
            // title each time has no other effect.
            this.Title = "校验信息";
        }

        /// <summary>
        /// MDIChild 子窗体被关闭后的相关事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
        }

    }
}
