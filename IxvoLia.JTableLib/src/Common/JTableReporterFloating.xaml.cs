/*
 * A reporter-details panel holds the responsible person, reporter, contact and report date as
 * dependency properties. Its button copies them into the shared context's DataState, raises the
 * context's reporter-info-changed event, then collapses the panel. DataState must be set before
 * the button is pressed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GrapeCity.Windows.SpreadSheet.UI;
using GrapeCity.Windows.SpreadSheet.Data;
using System.Xml.Serialization;
using IxvoLia.JTableLibUnity.Model;
using System.Windows.Markup;
namespace IxvoLia.JTableLib.Common
{
    /// <summary>
    /// JTableReporterFloating.xaml 的交互逻辑
    /// </summary>
    public partial class JTableReporterFloating : UserControl
    {
        public JTableReporterFloating()
        {
            InitializeComponent();
        }
        //负责人
        public static readonly DependencyProperty FZRProperty =
            DependencyProperty.Register("FZR", typeof(string), typeof(JTableReporterFloating),
                new UIPropertyMetadata(string.Empty, new PropertyChangedCallback(OnFZRPropertyChangedCallback)));
        public string FZR
        {
            get { return (string)GetValue(FZRProperty); }
            set { SetValue(FZRProperty, value); }
        }

        private static void OnFZRPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
        //填报人
        public static readonly DependencyProperty TBRProperty =
            DependencyProperty.Register("TBR", typeof(string), typeof(JTableReporterFloating),
                new UIPropertyMetadata(string.Empty));
        public string TBR
        {
            get { return (string)GetValue(TBRProperty); }
            set { SetValue(TBRProperty, value); }
        }
        //联系方式
        public static readonly DependencyProperty LXFSProperty =
            DependencyProperty.Register("LXFS", typeof(string), typeof(JTableReporterFloating),
                new UIPropertyMetadata(string.Empty));
        public string LXFS
        {
            get { return (string)GetValue(LXFSProperty); }
            set { SetValue(LXFSProperty, value); }
        }

        //填报日期
        public static readonly DependencyProperty TBRQProperty =
            DependencyProperty.Register("TBRQ", typeof(DateTime), typeof(JTableReporterFloating),
                new UIPropertyMetadata(DateTime.Now));
        /// <summary>
        /// The DateTime.Now default is read once, when the property is registered, so every
        /// instance starts with that same moment rather than its own creation time.
        /// </summary>
        public DateTime TBRQ
        {
            get { return (DateTime)GetValue(TBRQProperty); }
            set { SetValue(TBRQProperty, value); }
        }



        /// <summary>
        /// Writes the panel values into the shared DataState, notifies listeners, and hides the
        /// panel. DataState must already be set.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            #region 保存填报人信息
            // These writes go through the singleton, so every reader of DataState sees them; a
            // null DataState throws here before any field changes.
            JTableContext.Instance.DataState.FZR = FZR;
            JTableContext.Instance.DataState.TBR = TBR;
            // The contact value is stored under TEL in the data state.
            JTableContext.Instance.DataState.TEL = LXFS;
            JTableContext.Instance.DataState.UpdateTime = TBRQ;
            #endregion

            JTableContext.Instance.RaiseReporterInfoChanged(sender,reporter.FZR, reporter.TBR,reporter.LXFS,reporter.TBRQ);
            // Collapsed rather than Hidden, so the panel also gives up its layout space until
            // Visibility is set again.
            this.Visibility = Visibility.Collapsed;
        }

    }
}
