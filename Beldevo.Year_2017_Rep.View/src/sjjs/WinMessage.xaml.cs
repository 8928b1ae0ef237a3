/*
 * Backs a message dialog: Message reads or sets the TbxMsg text, and the button click closes the
 * dialog.
 */
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.sjjs
{
    /// <summary>
    /// winmessage.xaml 的交互逻辑
    /// </summary>
    public partial class WinMessage
    {
        public WinMessage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes the text box directly, so there is no separate stored copy to keep in
        /// sync.
        /// </summary>
        public string Message
        {
            get { return TbxMsg.Text; }
            set { TbxMsg.Text = value; }
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }
    }
}
