/*
 * A plain window that shows a text message. Message reads and writes TbxMsg's text directly and
 * keeps no value of its own, and the button handler closes the window.
 */
using System.Windows;
using System.Windows.Controls;
namespace IxvoLia.View.sjjs
{
    /// <summary>
    /// WinMessage.xaml 的交互逻辑
    /// </summary>
    public partial class WinMessage : Window
    {
        public WinMessage()
        {
            this.InitializeComponent();

        }
        /// <summary>
        /// 消息传递
        /// </summary>
        public string Message
        {
            set
            {
                this.TbxMsg.Text = value;
            }
            get
            {
                return this.TbxMsg.Text;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
