/*
 * MDI child window that shows validation information. Its Loaded handler sets the title, and its
 * Unloaded handler does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using Beldevo;

namespace Beldevo.Module2015.jyxx
{
    /// <summary>
    ///  校验信息显示
    /// </summary>
    public partial class Jyxx_2015 : MdiChild
    {
        #region 方法

        public Jyxx_2015()
        {
            InitializeComponent();

            Init();
        }

        private void Init()
        {
            // The title is set in the Loaded handler, so it is reapplied every time the window is
            // loaded.
            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);

           
        }

        #region MdiChild事件
        void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "校验信息";
        }
        void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
          
        }
        #endregion

        #endregion
    }
}
