/*
 * A message window: Message reads and writes the text box contents directly, and the button closes
 * the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using log4net;

namespace Beldevo.Module2015.sjjs
{
    /// <summary>
    /// WinMessage.xaml 的交互逻辑
    /// </summary>
    public partial class WinMessage 
    {
        public WinMessage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Not stored separately; setting it replaces the text box text at once.
        /// </summary>
        public string Message
        {
            get { return MessageTextBox.Text; }
            set { MessageTextBox.Text = value; }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
