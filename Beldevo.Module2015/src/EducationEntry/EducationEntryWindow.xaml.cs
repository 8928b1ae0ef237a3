/*
 * Code-behind for an MDI child window that reads one number from a text box, scales it by the
 * factor picked in the unit combo box, saves it through the resolved IDALZb data layer and closes;
 * cancel closes without saving.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.DataAccess;
using WPF.MDI;

namespace Beldevo.Module2015.EducationEntry
{
    /// <summary>
    /// EducationEntryWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EducationEntryWindow : MdiChild
    {

        #region 构造函数
        public EducationEntryWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region 事件

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {

        }

        #endregion

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            double value;

            // The text is parsed with the current culture, and input that does not parse shows a
            // prompt and saves nothing.
            bool success = double.TryParse(textBoxValue.Text, out value);

            if (!success)
            {
                MessageBox.Show(Application.Current.MainWindow, "请输入数字", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Index 0 or any other unmatched index keeps the number as typed. For example, 2.5
            // saves as 2500 with index 1 and as 25000 with index 2.
            switch (cmbUnit.SelectedIndex)
            {
                case 1:
                    value *= 1000;
                    break;
                case 2:
                    value *= 10 * 1000;
                    break;
                case 3:
                    value *= 100 * 1000 * 1000;
                    break;
            }

            IDALZb dal = DALResolver.Instance.Resolve<IDALZb>();

            dal.SaveJiaoYuBuLuRuShuJu(value);

            MessageBox.Show("保存成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);

            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
