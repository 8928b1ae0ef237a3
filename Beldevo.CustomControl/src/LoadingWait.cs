using System.Windows;
using System.Windows.Controls;

namespace Beldevo.CustomControl
{
    /// <summary>
    /// The wait overlay a view shows over itself while it loads or works: a half-transparent layer
    /// with a line of text (TipContent); the view shows and hides it through Visibility.
    /// </summary>
    public class LoadingWait : UserControl
    {
        private readonly TextBlock tip = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };

        public LoadingWait()
        {
            Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0x80, 0xFF, 0xFF, 0xFF));
            Content = tip;
            TipContent = "正在加载...";
        }

        public string TipContent
        {
            get { return tip.Text; }
            set { tip.Text = value; }
        }
    }
}
