/*
 * A confirm/cancel control whose caption (default "警告") and message are dependency properties. Its
 * two click handlers only forward to OnOkHandler or OnCancelHandler, with the control as sender
 * and empty EventArgs. Closing or hiding the dialog is left to subscribers.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.JTableLib.Common
{
    /// <summary>
    /// Interaction logic for MessageDialog.xaml
    /// </summary>
    public partial class MessageDialog : UserControl
    {
        public MessageDialog()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty CaptionProperty =
           DependencyProperty.Register("Caption", typeof(string), typeof(MessageDialog), new UIPropertyMetadata("警告"));
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(MessageDialog), new UIPropertyMetadata(""));

        public string Caption
        {
            get { return (string)this.GetValue(CaptionProperty); }
            set { this.SetValue(CaptionProperty, value); }
        }
        public string Message
        {
            get { return (string)this.GetValue(MessageProperty); }
            set { this.SetValue(MessageProperty, value); }
        }

        public event EventHandler OnOkHandler;
        public event EventHandler OnCancelHandler;

        private void submit_Click(object sender, RoutedEventArgs e)
        {
            // When nothing is subscribed, the click is silently ignored.
            if (OnOkHandler != null)
            {
                OnOkHandler(this, new EventArgs());
            }
        }

        private void cancel_Click(object sender, RoutedEventArgs e)
        {
            if (OnCancelHandler != null)
            {
                OnCancelHandler(this, new EventArgs());
            }
        }
    }
}
