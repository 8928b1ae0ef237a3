/*
 * A modal WPF dialog that either sets a new password for the signed-in account or checks an
 * entered password against the one held on that account, depending on PasswordType, which has to
 * be set before the window loads. On load the window picks its title and cancel text and, for
 * setting, shows a second password box. The OK handler validates the input, compares or saves it
 * through the data layer, and on success raises OnSwitchAccountHandler and OnOkHandler. Closing is
 * blocked unless a handler first sets _CanClose, so only the OK and Cancel paths can dismiss the
 * window.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model.Account;
using IxvoLia.Configuration;
using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.DataAccess.Account;

namespace Beldevo.Year_2017_Rep.View.ztgl
{
    public partial class ZtglInputPasswordWindowDialog_2015 : Window
    {
        /// <summary>
        /// Set to true just before each Close call; while it is false Window_Closing cancels the
        /// close, so the title-bar close button and Alt+F4 do nothing.
        /// </summary>
        private bool _CanClose = false;
       

        #region 委托事件

        /// <summary>
        /// 账号密码输入窗口"去切换账号"事件委托定义
        /// </summary>
        public event Action OnSwitchAccountHandler;

        /// <summary>
        /// 账号密码输入窗口OK事件委托定义
        /// </summary>
        public event Action OnOkHandler;

        #endregion

        #region 全局属性

        /// <summary>
        /// 当前窗口类型(设置密码，输入密码)
        /// </summary>
        public PasswordTypeOptions PasswordType { get; set; }

        #endregion



        #region Public Member

        public ZtglInputPasswordWindowDialog_2015()
        {
            InitializeComponent();
        }

        #endregion

        #region MdiChild_Loaded
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Any value other than SetPassword gets the input layout, and the second password box
            // keeps its XAML visibility.
            if (this.PasswordType == PasswordTypeOptions.SetPassword)
            {
                this.Title = "设置密码";
                btnCancel.Content = "退出";
                gridPasswordSecond.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.Title = "输入密码";
                btnCancel.Content = "取消";
            }
        }
        #endregion

        #region btnOK_Click
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // With no signed-in account there is nothing to set or check, so the click is ignored
            // without a message.
            if (UserContext.Instance == null || UserContext.Instance.Account == null)
            {
                return;
            }
                     

            ModelAccountInfo account = UserContext.Instance.Account;

            // Validity comes from the control's IsPasswordValid; the message tells the user the
            // rule they must meet.
            if (this.PasswordCtrl.SecurePassWord == null || !this.PasswordCtrl.IsPasswordValid )
            {
                MessageBox.Show("密码最小长度为8位，最大长度为16位，且要包含大写字母、小写字母、数字和特殊字符", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            bool success = false;
            bool passwordSame = false;
            if (this.PasswordType == PasswordTypeOptions.SetPassword)//设置密码
            {
                // Plain strings are made only for the comparison and are reset right after it,
                // before the mismatch branch can return.
                string password = SecureStringHelper.SecureStringToString(this.PasswordCtrl.SecurePassWord);
                string secondPassword = SecureStringHelper.SecureStringToString(this.PasswordCtrlSecond.SecurePassWord);
                if (password == secondPassword)
                {
                    passwordSame = true;
                }
                SecureStringHelper.ResetStringMemory(password);
                SecureStringHelper.ResetStringMemory(secondPassword);

                if (!passwordSame)
                {
                    MessageBox.Show("两次输入的密码不一致！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                //调用设置主账户密码接口
                IAccountDAL accountBLL = DALResolver.Instance.Resolve<IAccountDAL>();
                // If no IAccountDAL is registered the click returns without saving or telling the
                // user.
                if (accountBLL == null)
                {
                    return;
                }
                // The secure string from the control is passed to the data layer, and on success
                // its text is kept on the account (the account model holds a string), so later
                // password checks compare against it.
                success = accountBLL.UpdateZTPassword(this.PasswordCtrl.SecurePassWord, account.AccountID);
                if (success)
                {
                    //memorize the password
                    account.Password = SecureStringHelper.SecureStringToString(this.PasswordCtrl.SecurePassWord);

                    MessageBox.Show("密码设置成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    _CanClose = true;
                    // _CanClose is already true here, so Window_Closing lets this close through.
                    this.Close();
                }
                else
                {
                    MessageBox.Show("密码设置失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else if (this.PasswordType == PasswordTypeOptions.InputPassword)//输入密码
            {
                string password = SecureStringHelper.SecureStringToString(this.PasswordCtrl.SecurePassWord);
                // A new string is built from the stored password so the reset below acts on that
                // copy rather than on account.Password, which later checks still read.
                string accountPassword = new string(account.Password.AsSpan());
                success = (password == accountPassword);

                SecureStringHelper.ResetStringMemory(password);
                SecureStringHelper.ResetStringMemory(accountPassword);

                if (success)
                {
                    // On a match the switch-account event fires first, then the window closes, and
                    // OnOkHandler runs after that at the end of the method.
                    if (this.OnSwitchAccountHandler != null)
                    {
                        this.OnSwitchAccountHandler();
                    }
                    _CanClose = true;
                    this.Close();
                }
                else
                {
                    MessageBox.Show("密码不正确！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }

            // Both branches reach here; success is true only after a saved or matched password, so
            // failed or cancelled attempts never raise the OK event.
            if (success)
            {
                if (this.OnOkHandler != null)
                {
                    this.OnOkHandler();
                }
            }
        }
        #endregion

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // In set mode cancel means leaving: if there is no UserContext the window stays open,
            // otherwise it closes and Login is called.
            if (this.PasswordType == PasswordTypeOptions.SetPassword)
            {
                if (UserContext.Instance == null)
                {
                    return;
                }
                //退出
                _CanClose = true;
                this.Close();

                // Runs after Close, once the dialog has been dismissed.
                UserContext.Instance.Login();
               

            }
            else if (this.PasswordType == PasswordTypeOptions.InputPassword)
            { //取消
                _CanClose = true;
                this.Close();
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Any close not preceded by setting _CanClose is cancelled.
            if (!_CanClose)
            {
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
        }
    }
}
