/*
 * An MDI dialog that asks for a scheme name. On OK it rejects an empty name and any name the
 * IDALFaxx data layer reports as existing. It then hands the name to OnOkHandler and closes;
 * Cancel just closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Faxx;

namespace Beldevo.Year_2017_Rep.View.xzhz
{
    /// <summary>
    /// xzhzBCFAWindowDialog.xaml 的交互逻辑
    /// </summary>
    public partial class xzhzBCFAWindowDialog_2015 : MdiChild
    {

        //继续新增方案
        public event Action<string> OnOkHandler;

        //获取输入方案名称
        public string FangAnName
        {
            get
            {
                return tbFangAnName.Text;
            }
        }

        public xzhzBCFAWindowDialog_2015()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Only null or empty text is rejected, so a name made only of spaces is accepted.
            if (string.IsNullOrEmpty(tbFangAnName.Text))
            {
                System.Windows.MessageBox.Show(Application.Current.MainWindow, "方案名称不能为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            IDALFaxx dal = DALResolver.Instance.Resolve<IDALFaxx>();
            if (dal == null)
                return;
            if (dal.Exist(tbFangAnName.Text))
            {
                System.Windows.MessageBox.Show(Application.Current.MainWindow, "该方案名称已存在，请重新输入！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // With no subscriber the dialog stays open and shows no message.
            if (this.OnOkHandler == null)
                return;
            // The handler runs before Close, so it can still read FangAnName.
            this.OnOkHandler(tbFangAnName.Text);
            this.Close();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "保存提示";
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
