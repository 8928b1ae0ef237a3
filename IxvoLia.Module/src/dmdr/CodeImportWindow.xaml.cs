/*
 * Hosts the code import control and lets an active import decide whether the window may close. It
 * also defines a value converter that colours a data row's text red when two related columns
 * differ. The converter uses the binding parameter as a column suffix and compares the "o_" and
 * "i_" columns of the bound row.
 */
using IxvoLia.Unity;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using IxvoLia.DataAccess;
using IxvoLia.CustomControl;

namespace IxvoLia.Module.dmdr
{
    /// <summary>
    /// CodeImportWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CodeImportWindow : Window
    {
        public CodeImportWindow()
        {
            InitializeComponent();                            
            this.Title = "代码导入";      
            // Closing goes through the hosted importer so that closing during an import can be
            // stopped.
            this.Closing += new System.ComponentModel.CancelEventHandler(CodeImportWindow_Closing);
        }

        void CodeImportWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Passing the event args lets the importer set e.Cancel, which keeps the window open.
            this.codeImporter.CancelClosing(e);
        }
    }

    /// <summary>
    /// 异码标记转换
    /// </summary>
    public class DifferentSignColorConverter : System.Windows.Data.IValueConverter
    {
        private string _Original;
        private string _Target;

        /// <summary>
        /// 待显示的值
        /// </summary>
        public string Original
        {
            get { return _Original; }
            set { _Original = value; }
        }
        /// <summary>
        /// 相关联的值（相关联的值一般不同，否则不比较）
        /// </summary>
        public string Target
        {
            get { return _Target; }
            set { _Target = value; }
        }

        /// <summary>
        /// The parameter names a column pair. For example, "mc" compares columns "o_mc" and "i_mc"
        /// of the row. The result is red only when both columns exist, both cells are non-null and
        /// not DBNull, and their text differs ignoring case. So "ABC" against "abc" stays black,
        /// and "ABC" against "ABD" turns red.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a DataRowView, or a missing parameter, gives black because there
            // is nothing to compare.
            if (value == null || !(value is DataRowView) || parameter == null)
            {
                return new SolidColorBrush(Colors.Black);
            }
            else
            {
                DataRowView row = value as DataRowView;
                string paramStr = parameter.ToString();
                string oriKey = "o_" + paramStr;
                string targetKey = "i_" + paramStr;
                if (row.Row.Table.Columns.Contains(oriKey)
                    && row.Row.Table.Columns.Contains(targetKey))
                {
                    if (row[oriKey] != null
                        && row[oriKey] != DBNull.Value
                        && row[targetKey] != null
                        && row[targetKey] != DBNull.Value
                        && string.Compare(row[oriKey].ToString(), row[targetKey].ToString(), true) != 0)
                    {
                        return new SolidColorBrush(Colors.Red);
                    }
                }
                // A missing column or an empty cell on either side falls through to black.
                return new SolidColorBrush(Colors.Black);
            }
        }

        /// <summary>
        /// Returning null makes the converter usable only for one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
