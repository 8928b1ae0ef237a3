/*
 * Maps a boolean binding to WPF visibility: true shows the element, and false collapses it so it
 * takes no layout space.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace IxvoLia.View.sjhy
{
    public class StackPanelVisibaleConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)value) return Visibility.Visible;
            else return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported; converting back throws.
            throw new NotSupportedException();
        }
    }
}
