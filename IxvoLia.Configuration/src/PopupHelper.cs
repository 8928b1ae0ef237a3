/*
 * Wraps a control in an owned tool window centred on its owner and returns it unshown, so the
 * caller chooses Show or ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.Configuration
{
    public class PopupHelper
    {
        /// <summary>
        /// 弹出对话框
        /// </summary>
        /// <param name="control">窗口元素</param>
        /// <param name="owner">拥有者窗口</param>
        /// <param name="width">宽度</param>
        /// <param name="heigth">高度</param>
        public static Window PopDialog(Window owner, Control control, double width = double.NaN, double heigth = double.NaN)
        {
            Window window = new Window();
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.WindowState = WindowState.Normal;
            window.WindowStyle = WindowStyle.ToolWindow;
            window.Owner = owner;
            window.Content = control;
            // NaN, the default, leaves that dimension unset, so the window keeps its default size.
            if (!double.IsNaN(width))
            {
                window.Width = width;
            }
            if (!double.IsNaN(heigth))
            {
                window.Height = heigth;
            }
            return window;
        }
    }
}
