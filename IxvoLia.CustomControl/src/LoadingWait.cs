using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxvoLia.CustomControl
{
    /// <summary>
    /// The "please wait" layer laid over a view while it loads: a half-transparent cover with the
    /// tip text (TipContent) in its middle. The views show and hide it through Visibility.
    /// </summary>
    public class LoadingWait : UserControl
    {
        public static readonly DependencyProperty TipContentProperty =
            DependencyProperty.Register("TipContent", typeof(string), typeof(LoadingWait), new PropertyMetadata("正在处理..."));

        public string TipContent
        {
            get { return (string)GetValue(TipContentProperty); }
            set { SetValue(TipContentProperty, value); }
        }

        public LoadingWait()
        {
            var tip = new TextBlock
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                FontSize = 14,
                Margin = new Thickness(16)
            };
            tip.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("TipContent") { Source = this });
            var box = new Border
            {
                Background = Brushes.White,
                BorderBrush = Brushes.Gray,
                BorderThickness = new Thickness(1),
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Child = tip
            };
            this.Content = new Grid
            {
                Background = new SolidColorBrush(Color.FromArgb(0x60, 0x80, 0x80, 0x80)),
                Children = { box }
            };
        }
    }
}
