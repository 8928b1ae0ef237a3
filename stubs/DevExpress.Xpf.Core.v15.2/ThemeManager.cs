// Stand-in for DevExpress.Xpf.Core.ThemeManager and Theme (stubs/, see README): the theme chosen for a
// control is kept on it as an attached value; the stand-in draws plain WPF controls and has no theme styles.
using System.Windows;

namespace DevExpress.Xpf.Core
{
    public class Theme
    {
        public static readonly Theme DXStyle = new Theme("DXStyle");
        public static readonly Theme Seven = new Theme("Seven");

        public Theme(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public static class ThemeManager
    {
        public static readonly DependencyProperty ThemeNameProperty =
            DependencyProperty.RegisterAttached("ThemeName", typeof(string), typeof(ThemeManager),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static void SetTheme(DependencyObject d, Theme theme)
        {
            d.SetValue(ThemeNameProperty, theme == null ? null : theme.Name);
        }
    }
}
