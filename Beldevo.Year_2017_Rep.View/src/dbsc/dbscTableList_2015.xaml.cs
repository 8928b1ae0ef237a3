/*
 * A WPF user control that passes the checked state of a clicked checkbox to CheckBoxCheckHandler
 * subscribers as a boolean, keeping that checkbox in curCheckBox.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.dbsc
{
    /// <summary>
    /// dbscTableList_2015.xaml 的交互逻辑
    /// </summary>
    public partial class dbscTableList_2015 : UserControl
    {

        public event Action<bool> CheckBoxCheckHandler;

        public dbscTableList_2015()
        {
            InitializeComponent();
        }

        public CheckBox curCheckBox;

        private void chbCheckAll_Click(object sender, RoutedEventArgs e)
        {
            // With no subscribers this returns before storing the sender, so curCheckBox keeps its
            // earlier value.
            if (CheckBoxCheckHandler == null) return;
            curCheckBox = sender as CheckBox;
            if (curCheckBox == null) return;
            // IsChecked is a nullable bool, so an indeterminate (null) state is reported as false.
            if (curCheckBox.IsChecked == true)
            {
                CheckBoxCheckHandler(true);
            }
            else
            {
                CheckBoxCheckHandler(false);
            }
        }     
    }
}
