/*
 * MDI child window that reads a number from a text box, scales it by the unit chosen in a combo
 * box, saves it through the data-access resolver, and closes after saving.
 */
using System.Windows;
using System.Windows.Controls;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Zbinfor;

namespace IxvoLia.View.ValueEntry
{
    /// <summary>
    /// ValueEntryWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ValueEntryWindow : WPF.MDI.MdiChild
    {
        public ValueEntryWindow()
        {
            InitializeComponent();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            

        }

        //执行保存
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // TryParse uses the current culture; on failure a message box is shown and nothing is
            // saved.
            double value;
            // 数字才能保存
            if(!double.TryParse(textBoxValue.Text, out value))
            {
                MessageBox.Show(Application.Current.MainWindow, "请输入数字", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            
            //根据选择的单位获取相应的数值
            switch (cmbUnit.SelectedIndex)
            {
                // Unit indexes 1, 2 and 3 scale by one thousand, ten thousand and one hundred
                // million; index 0 or no selection (-1) keeps the value, so 2.5 with index 2 saves
                // 25000.
                case 1:
                    value = value * 1000;
                    break;
                case 2:
                    value = value * 10000;
                    break;
                case 3:
                    value = value * 100000000;
                    break;
                default:
                    break;
            }
            //执行数据保存
            DALResolver.Instance.Resolve<IDALZb>().SaveJiaoYuBuLuRuShuJu(value);

            MessageBox.Show("保存成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            //保存成功后关闭窗体
            this.Close();
        }

        //取消窗口
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
