/*
 * Hosts a list bound to JBJYListTempViewModel. It also defines a converter that maps a nullable
 * bool filter (null, true or false) onto three options named by the binding parameter "all",
 * "commented" and "noncommented", and maps a checked option back to its filter value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Threading;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.GlbInfo;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.View.jbjy;
using WPF.MDI;
using DevExpress.Xpf.Grid;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    /// <summary>
    /// JBJYListTemp.xaml 的交互逻辑
    /// </summary>
    public partial class JBJYListTemp : MdiChild
    {

        /// <summary>
        /// Created once in the constructor and kept as the DataContext for the window's bindings.
        /// </summary>
        private JBJYListTempViewModel viewModel;

        public JBJYListTemp()
        {
            InitializeComponent();

            viewModel = new JBJYListTempViewModel();
            this.DataContext = viewModel;
        }
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            
        }
    }

    public class ValidCommentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool? has_value_bool = null; ;
            if (value != null)
            {
                // Convert.ToBoolean also accepts values such as the string "True" or a nonzero
                // number; a value it cannot convert throws.
                has_value_bool = System.Convert.ToBoolean(value);
            }

            //绑定状态   all  commented   noncommented
            switch (parameter.ToString())
            {
                case "all":
                    // Examples: for null, "all" gives true and the other two give false; for true,
                    // only "commented" gives true; for false, only "noncommented" gives true.
                    return !has_value_bool.HasValue;
                case "commented":
                    return (has_value_bool.HasValue && has_value_bool.Value);
                case "noncommented":
                    return (has_value_bool.HasValue && !has_value_bool.Value);
            }

            // Any parameter other than the three names leaves the option unchecked.
            return false;
        }

        /// <summary>
        /// Only a checked option writes back a filter value; an unchecked one writes nothing back,
        /// so the filter of the newly checked option stays.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;
            bool bool_value = System.Convert.ToBoolean(value);
            if (!bool_value)
                return System.Windows.Data.Binding.DoNothing;
            switch (parameter.ToString())
            {
                // Checking "all" writes null back, which Convert maps to "all" again, so the round
                // trip stays consistent.
                case "all":
                    if (bool_value)
                        return null;
                    break;
                case "commented":
                    if (bool_value)
                        return true;
                    break;
                case "noncommented":
                    if (bool_value)
                        return false;
                    break;
            }

            // Reached only for an unknown parameter, which then clears the filter to null.
            return null;

        }
    }
}
