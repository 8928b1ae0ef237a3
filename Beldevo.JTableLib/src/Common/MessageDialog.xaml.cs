/*
 * A confirmation control with bindable Caption and Message that raises OnOkHandler or
 * OnCancelHandler when its buttons are clicked. Through the dependency property metadata, Caption
 * defaults to "警告" and Message defaults to empty. The control never closes or hides itself;
 * subscribers decide what happens after either button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Beldevo.JTableLib.Common
{
    public partial class MessageDialog : UserControl
    {
        //表示 Caption 依赖属性的标识
        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register(
                "Caption",
                typeof(string),
                typeof(MessageDialog),
                new UIPropertyMetadata("警告"));

        //表示 Message 依赖属性的标识
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register(
                "Message",
                typeof(string),
                typeof(MessageDialog),
                new UIPropertyMetadata(""));
        //OnOk事件
        public event EventHandler OnOkHandler;
        //OnCancel事件
        public event EventHandler OnCancelHandler;
        //prop Caption
        public string Caption
        {
            // The wrapper only forwards to GetValue and SetValue. WPF bindings and XAML set the
            // dependency property directly without calling this wrapper, so any extra logic added
            // here would be skipped.
            get
            {
                return (string)base.GetValue(CaptionProperty);
            }
            set
            {
                base.SetValue(CaptionProperty, value);
            }
        }
        //prop Message
        public string Message
        {
            // Like Caption, this wrapper must stay a plain pass-through to the dependency
            // property.
            get
            {
                return (string)base.GetValue(MessageProperty);
            }
            set { 
                base.SetValue(MessageProperty, value);
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageDialog()
        {
            // Loads the control's markup and must run before any element of the control is used.
            InitializeComponent();
        }
        /// <summary>
        /// 点击确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void submit_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber, clicking OK does nothing. The sender is the dialog itself, and
            // the arguments carry no data.
            if (OnOkHandler != null)
            {
                OnOkHandler(this, new EventArgs());
            }
        }
        /// <summary>
        /// 点击取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel mirrors OK: it raises the event only when someone has subscribed, and it
            // leaves the dialog as it is.
            if (OnCancelHandler != null)
            {
                OnCancelHandler(this, new EventArgs());
            }
        }
    }
}
