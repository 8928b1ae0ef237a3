/*
 * Wraps a control in a new tool-style window centred on its owner and returns it unshown, so the
 * caller picks Show or ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Configuration
{
    public class PopupHelper
    {
        /// <summary>
        /// 弹出对话框
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="control"></param>
        /// <returns></returns>
        public static Window PopDialog(Window owner, Control control,double width=double.NaN,double heigth=double.NaN)
        {
            Window window = new Window();
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.WindowState = WindowState.Normal;
            window.WindowStyle = WindowStyle.ToolWindow; ;
            window.Owner = owner;
            window.Content = control;
            // NaN is the "not given" marker. An omitted width or height leaves the window's
            // default size on that axis.
            if (!double.IsNaN(width)) window.Width = width;
            if (!double.IsNaN(heigth)) window.Height = heigth;

            return window;
        }
    }
}
