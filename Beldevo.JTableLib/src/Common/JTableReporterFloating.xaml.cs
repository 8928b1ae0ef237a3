/*
 * Code-behind for a user control that exposes four dependency properties, FZR, TBR, LXFS and TBRQ,
 * for the XAML loaded in the constructor to bind to. Three are strings defaulting to empty; TBRQ
 * is a DateTime.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.JTableLib.Common
{
    /// <summary>
    /// JTableReporterFloating.xaml 的交互逻辑
    /// </summary>
    public partial class JTableReporterFloating : UserControl
    {
        /// <summary>
        /// Registered with a change callback, unlike the other three properties.
        /// </summary>
        public static readonly DependencyProperty FZRProperty =
            DependencyProperty.Register("FZR", typeof(string), typeof(JTableReporterFloating),
                                      new UIPropertyMetadata("", FZRPropertyChangedCallback));

        /// <summary>
        /// Runs after each change of FZR on any instance; its body does nothing, so changes have no
        /// side effect here.
        /// </summary>
        private static void FZRPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
        /// <summary>
        /// 负责人
        /// </summary>
        public string FZR
        {
            get { return (string)GetValue(FZRProperty); }
            set { SetValue(FZRProperty, value); }
        }


        public static readonly DependencyProperty TBRProperty =
            DependencyProperty.Register("TBR", typeof(string), typeof(JTableReporterFloating), new UIPropertyMetadata(""));
        /// <summary>
        /// 填表人
        /// </summary>
        public string TBR
        {
            get { return (string)GetValue(TBRProperty); }
            set { SetValue(TBRProperty, value); }
        }


        public static readonly DependencyProperty LXFSProperty =
            DependencyProperty.Register("LXFS", typeof(string), typeof(JTableReporterFloating), new UIPropertyMetadata(""));
        /// <summary>
        /// 联系方式
        /// </summary>
        public string LXFS
        {
            get { return (string)GetValue(LXFSProperty); }
            set { SetValue(LXFSProperty, value); }
        }


        /// <summary>
        /// DateTime.Now is read once, when the static field is initialized, so every instance that
        /// never sets TBRQ shares that same moment rather than its own creation time.
        /// </summary>
        public static readonly DependencyProperty TBRQProperty =
            DependencyProperty.Register("TBRQ", typeof(DateTime), typeof(JTableReporterFloating), new UIPropertyMetadata(DateTime.Now));
        /// <summary>
        /// 填报日期
        /// </summary>
        public DateTime TBRQ
        {
            get { return (DateTime)GetValue(TBRQProperty); }
            set { SetValue(TBRQProperty, value); }
        }

        public JTableReporterFloating()
        {
            // Builds the visual tree from the XAML before the control is used.
            InitializeComponent();
        }

    }
}
