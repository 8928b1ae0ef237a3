/*
 * Lets the signed-in account set a new password in an MDI child window. btnOK_Click checks that an
 * account is signed in, that the first box holds a valid password and that the second box matches
 * it. It then saves the new password through IAccountDAL.UpdateZTPassword and closes the window on
 * success; btnCancel_Click just closes it.
 */
using WPF.MDI;
using IxvoLia.Configuration;
using IxvoLia.Model.Account;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Beldevo.Year_2017_Rep.DataAccess;
using System.Security;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.DataAccess.Account;

namespace Beldevo.Year_2017_Rep.View.ztgl
{
    /// <summary>
    /// ZtglModifyPasswordWindowDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ZtglModifyPasswordWindowDialog_2015 : MdiChild
    {
        public ZtglModifyPasswordWindowDialog_2015()
        {
            InitializeComponent();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // With no signed-in account the click does nothing and shows no message.
            if (UserContext.Instance == null || UserContext.Instance.Account == null)
            {
                return;
            }
            ModelAccountInfo accountInfo = UserContext.Instance.Account;
            SecureString newpsd = PasswordCtrl.SecurePassWord;
            if (newpsd == null ||!PasswordCtrl.IsPasswordValid)
            {
                MessageBox.Show("密码最小长度为8位，最大长度为16位，且要包含大写字母、小写字母、数字和特殊字符", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // Both entries become plain strings only for the comparison; the result is taken
            // first, and then ResetStringMemory is called on both strings.
            string psd1 = SecureStringHelper.SecureStringToString(newpsd);
            string psd2 = SecureStringHelper.SecureStringToString(PasswordCtrlSecond.SecurePassWord);
            bool isEqual = psd1 == psd2;
            SecureStringHelper.ResetStringMemory(psd1);
            SecureStringHelper.ResetStringMemory(psd2);
            if (!isEqual)
            {
                MessageBox.Show("两次输入的密码不一致！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            IAccountDAL accountDAL = DALResolver.Instance.Resolve<IAccountDAL>();
            if (accountDAL == null)
            {
                return;
            }
            // The SecureString itself goes to the data layer, not the compared plain text; if the
            // update fails, the window stays open for another try.
            if (accountDAL.UpdateZTPassword(newpsd, accountInfo.AccountID))
            {
                MessageBox.Show("修改密码成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                this.Close();
            }
            else
            {
                MessageBox.Show("修改密码失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
