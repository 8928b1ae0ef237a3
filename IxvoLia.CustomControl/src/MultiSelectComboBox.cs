using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace IxvoLia.CustomControl
{
    /// <summary>
    /// A drop-down list with a check box before each item. The views fill ItemsSource (plain values,
    /// or a Dictionary whose keys are shown); Text holds the checked items joined with commas, in the
    /// order of the list, and ClickItem passes that text on each check or uncheck (empty when nothing
    /// is checked).
    /// </summary>
    public class MultiSelectComboBox : ComboBox
    {
        private readonly HashSet<object> checkedItems = new HashSet<object>();

        public event Action<string> ClickItem;

        public MultiSelectComboBox()
        {
            IsEditable = true;
            IsReadOnly = true;
            var check = new FrameworkElementFactory(typeof(CheckBox));
            check.SetBinding(ContentControl.ContentProperty, new Binding(".") { Converter = new ItemTextConverter() });
            check.SetBinding(ToggleButton.IsCheckedProperty, new Binding(".") { Converter = new ItemCheckedConverter(this), Mode = BindingMode.OneTime });
            check.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnItemClick));
            ItemTemplate = new DataTemplate { VisualTree = check };
        }

        protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            checkedItems.Clear();
            Text = string.Empty;
        }

        private void OnItemClick(object sender, RoutedEventArgs e)
        {
            var box = (CheckBox)sender;
            if (box.IsChecked == true)
                checkedItems.Add(box.DataContext);
            else
                checkedItems.Remove(box.DataContext);
            Text = string.Join(",", Items.Cast<object>().Where(checkedItems.Contains).Select(ItemText));
            if (ClickItem != null)
                ClickItem(Text);
        }

        internal bool IsItemChecked(object item)
        {
            return item != null && checkedItems.Contains(item);
        }

        /// <summary>
        /// The text shown for an item: the key of a dictionary entry, otherwise the item itself.
        /// </summary>
        internal static string ItemText(object item)
        {
            if (item == null)
                return string.Empty;
            var type = item.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(KeyValuePair<,>))
                return Convert.ToString(type.GetProperty("Key").GetValue(item, null));
            return item.ToString();
        }

        private class ItemTextConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return ItemText(value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        private class ItemCheckedConverter : IValueConverter
        {
            private readonly MultiSelectComboBox owner;

            public ItemCheckedConverter(MultiSelectComboBox owner)
            {
                this.owner = owner;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return owner.IsItemChecked(value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
