/*
 * MDI child window that changes the password of the account set currently held in
 * UserContext.Instance. OK checks the entry with the password control's own rule, requires the
 * confirmation to match, encrypts it with CryptSM4.Key and writes it through
 * IAccountDAL.UpdateZTPassword for the current AccountID.
 * AccountSetViewModel.ModifyZTPasswordExecute opens it. It closes on success or Cancel and stays
 * open after a failed update.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using IxvoLia.Model.Account;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.Unity;

namespace IxvoLia.View.AccountSets
{
    /// <summary>
    /// ModifyAccountSetPasswordDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ModifyAccountSetPasswordDialog : WPF.MDI.MdiChild
    {
        public ModifyAccountSetPasswordDialog()
        {
            InitializeComponent();
        }

        #region 修改账套
         
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Without a current account there is nothing to update, so OK does nothing.
            if (UserContext.Instance == null || UserContext.Instance.Account == null)
                return;
            ModelAccountInfo accountinfo = UserContext.Instance.Account;
            string pw = this.PasswordCtrl.PassWord;
            if (string.IsNullOrEmpty(pw) || !this.PasswordCtrl.IsPasswordValid)
            {
                MessageBox.Show("密码最小长度为8位，最大长度为16位，且要包含大写字母、小写字母、数字和特殊字符", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if (pw != this.PasswordCtrlSecond.PassWord)
            {
                MessageBox.Show("两次输入的密码不一致！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            IAccountDAL accountDAL = DALResolver.Instance.Resolve<IAccountDAL>();
            // When no DAL is registered the click also ends without a message, leaving the dialog
            // open.
            if (accountDAL == null)
                return;

            string newpw = CryptSM4.CryptEncode(pw, CryptSM4.Key);
            if (accountDAL.UpdateZTPassword(newpw, accountinfo.AccountID))
            {
                MessageBox.Show("修改密码成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                this.Close();
            }
            else
                MessageBox.Show("修改密码失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
