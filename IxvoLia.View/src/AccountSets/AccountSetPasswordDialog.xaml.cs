/*
 * Modal password window with two modes chosen by PasswordType. SetPassword stores a new password
 * for the current account set, and InputPassword checks a typed password against the stored one of
 * TargetAccount or, failing that, the current account. The caller sets PasswordType, may set
 * TargetAccount, and subscribes to the events before showing the window. Window_Closing blocks
 * closing until a button handler has set _CanClose. Passwords are stored encrypted with CryptSM4
 * and compared only after decryption.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using IxvoLia.Model.Account;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.Unity;
using IxvoLia.Model.Enums;

namespace IxvoLia.View.AccountSets
{
    /// <summary>
    /// AccountSetPasswordDialog.xaml 的交互逻辑
    /// </summary>
    public partial class AccountSetPasswordDialog : Window
    {
        /// <summary>
        /// Read in MdiChild_Loaded and again on each button click, so set it before the window
        /// loads for the title, cancel text and confirmation field to match the mode.
        /// </summary>
        public PasswordTypeOptions PasswordType
        {
            get;
            set;
        }

        /// <summary>
        /// 输入密码时要切换到的账套
        /// </summary>
        public ModelAccountInfo TargetAccount
        {
            get;
            set;
        }

        /// <summary>
        /// Raised only in InputPassword mode after a correct password, before the window closes;
        /// subscribers perform the actual switch.
        /// </summary>
        public event Action OnSwitchAccountHandler;
        /// <summary>
        /// Raised after a successful set or check, by which point the window has already been
        /// closed.
        /// </summary>
        public event Action OnOkHandler;
        
        public AccountSetPasswordDialog()
        {
            InitializeComponent();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Only SetPassword reveals the confirmation field; the other mode keeps whatever
            // visibility the XAML gives it.
            if (this.PasswordType == PasswordTypeOptions.SetPassword)
            {
                this.Title = "设置密码";
                this.btnCancel.Content = "退出";
                this.gridPasswordSecond.Visibility = Visibility.Visible;
            }
            else
            {
                this.Title = "输入密码";
                this.btnCancel.Content = "取消";
            }
             
        }

        #region 修改账套
        /// <summary>
        /// Gate read by Window_Closing; every intended close sets it to true before calling Close,
        /// otherwise that close would be cancelled.
        /// </summary>
        private bool _CanClose = false;
         
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Both modes need the current account: SetPassword writes to its AccountID, and
            // InputPassword falls back to it when TargetAccount is null.
            if (UserContext.Instance == null || UserContext.Instance.Account == null)
                return;
            ModelAccountInfo accountinfo = UserContext.Instance.Account;
            string pw = this.PasswordCtrl.PassWord;
            // The format rule in the message is decided by the control's own IsPasswordValid;
            // empty input fails before any mode-specific work.
            if (string.IsNullOrEmpty(pw) || !this.PasswordCtrl.IsPasswordValid)
            {
                MessageBox.Show("密码最小长度为8位，最大长度为16位，且要包含大写字母、小写字母、数字和特殊字符", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // Stays false for any mode other than the two handled, so OnOkHandler is not raised
            // then.
            bool opResult = false;
            if (PasswordType == PasswordTypeOptions.SetPassword)
            {
                if (pw != this.PasswordCtrlSecond.PassWord)
                {
                    MessageBox.Show("两次输入的密码不一致！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                IAccountDAL accountDAL = DALResolver.Instance.Resolve<IAccountDAL>();
                if (accountDAL == null)
                    return;
                // The encrypted string is what gets stored, and it is also copied into the
                // in-memory account so a later InputPassword check decrypts the new value without
                // reloading.
                string newpw = CryptSM4.CryptEncode(pw, CryptSM4.Key);
                opResult = accountDAL.UpdateZTPassword(newpw, accountinfo.AccountID);
                if (opResult)
                {
                    accountinfo.Password = newpw;
                    MessageBox.Show("密码设置成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    _CanClose = true;
                    this.Close();
                }
                else
                    MessageBox.Show("密码设置失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (PasswordType == PasswordTypeOptions.InputPassword)
            { 
                // TargetAccount lets the caller check a set other than the one in use; without it
                // the current account's stored password is checked.
                ModelAccountInfo checkAccount = this.TargetAccount ?? accountinfo;
                string decryptOriPW = CryptSM4.CryptDecode(checkAccount.Password, CryptSM4.Key);
                // Comparison is on plain text after decrypting the stored value with the same key
                // used for encryption.
                opResult = (pw == decryptOriPW);
                if (opResult)
                {
                    if (OnSwitchAccountHandler != null)
                        OnSwitchAccountHandler();
                    _CanClose = true;
                    this.Close();
                }
               
                else
                    MessageBox.Show("密码不正确！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

            if (opResult && OnOkHandler != null)
                OnOkHandler();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (PasswordType == PasswordTypeOptions.SetPassword)
            {
                if (UserContext.Instance == null)
                    return;
                _CanClose = true;
                this.Close();
                // Leaving SetPassword hands control to UserContext.Instance.Login after the window
                // has closed.
                UserContext.Instance.Login();
            }
            else if (PasswordType == PasswordTypeOptions.InputPassword)
            {
                _CanClose = true;
                this.Close();
            }
        }

        /// <summary>
        /// Cancels every close, including one from the title bar, until a button handler has set
        /// _CanClose to true.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_CanClose)
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }


        #endregion
    }
}
