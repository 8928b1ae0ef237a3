using System;
using System.Windows;
using System.Windows.Data;
using WPF.MDI;
namespace IxvoLia.View.jbjy
{
    /// <summary>
    /// Maps a nullable comment flag to a filter option: null matches "all", true "commented", false
    /// "noncommented". The parameter must not be null.
    /// </summary>
    public class ValidCommentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool? bvalue = null;
            if (value != null) bvalue = System.Convert.ToBoolean(value);
            switch (parameter.ToString())
            {
                case "all":
                    return (!bvalue.HasValue);
                case "commented":
                    return ((bvalue.HasValue && bvalue.Value == true));
                case "noncommented":
                    return ((bvalue.HasValue && bvalue.Value == false));
                default: return false;
            }
        }

        /// <summary>
        /// Only a checked option writes back its flag; choosing "all" yields null, which selects
        /// "all". Unchecking writes nothing back, so the newly checked option's flag stays.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return null;
            bool b = System.Convert.ToBoolean(value);
            if (!b) return Binding.DoNothing;
            switch (parameter.ToString())
            {
                case "all": return null;
                case "commented": if (b) return true; break;
                case "noncommented": if (b) return false; break;
            }
            return null;
        }
    }
    /// <summary>
    /// 绑定代理
    /// </summary>
    public class BindingProxy : Freezable
    {
        /// <summary>
        /// As a Freezable held in resources, the proxy receives the data context, so elements
        /// outside the visual tree can bind through Data.
        /// </summary>
        protected override System.Windows.Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }
        public object Data
        {
            get { return (object)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Data.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));
    }
}
