/*
 * Wraps a password box, exposes its contents as a plain string and a SecureString, and judges
 * password strength on demand. IsPasswordValid runs CheckPassword on every read instead of caching
 * a result. The key handler keeps the space key from reaching the box.
 */
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// Password.xaml 的交互逻辑
    /// </summary>
    public partial class Password : UserControl
    {
        /// <summary>
        /// 是否显示错误提醒
        /// </summary>
        public bool IsToolTipEnabled
        {
            get { return (bool)this.GetValue(IsToolTipEnabledProperty); }
            set { this.SetValue(IsToolTipEnabledProperty, value); }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord
        {
            get { return passwordBox1.Password; }
        }

        /// <summary>
        /// 密码（SecureString，不在内存中留明文）
        /// </summary>
        public SecureString SecurePassWord
        {
            get { return passwordBox1.SecurePassword; }
        }

        /// <summary>
        /// 密码是否有效
        /// </summary>
        public bool IsPasswordValid
        {
            get { return this.CheckPassword(); }
        }

        public static readonly DependencyProperty IsToolTipEnabledProperty = DependencyProperty.Register("IsToolTipEnabled", typeof(bool), typeof(Password), new UIPropertyMetadata(true));

        public Password()
        {
            this.InitializeComponent();
        }

        private bool CheckPassword()
        {
            // A missing password or one shorter than 8 characters fails before any character class
            // is checked.
            string password = passwordBox1.Password;
            //长度至少为8,至少包括一个大写字母、小写字母、特殊字符和数字
            if (string.IsNullOrEmpty(password) || password.Length < 8)
            {
                return false;
            }
            char[] pwds = password.ToCharArray();
            bool hasLower = false; //至少一个小写字母
            bool hasUpper = false;//至少一个大写字母
            bool hasSpec = false;//至少一个特殊字符
            bool hasNum = false;//至少一个数字
            // Each character counts toward one class only, tested in the order digit, lower case,
            // upper case. Anything else, including letters without case, counts as special. For
            // example, "Abcdefg1" fails because it has no special character.
            foreach (var pwd in pwds)
            {
                if (char.IsDigit(pwd))
                {
                    hasNum = true;
                    continue;
                }
                if (char.IsLower(pwd))
                {
                    hasLower = true;
                    continue;
                }
                if (char.IsUpper(pwd))
                {
                    hasUpper = true;
                    continue;
                }
                hasSpec = true;
            }
            return hasNum && hasLower && hasUpper && hasSpec ;
        }

        private void passwordBox1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking space as handled keeps it from being typed into the box; only this key event
            // is checked.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

    }
}
