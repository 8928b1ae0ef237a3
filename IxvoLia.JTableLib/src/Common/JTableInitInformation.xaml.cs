/*
 * A WPF window for editing reporter details held in four dependency properties. The constructor
 * takes a snapshot of the incoming values. OK validates the text fields, writes the trimmed values
 * into the shared JTableContext DataState, raises RaiseReporterInfoChanged and then closes. Cancel
 * writes the snapshot back into the properties and closes without touching the shared state.
 */
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Text.RegularExpressions;

namespace IxvoLia.JTableLib.Common
{
    /// <summary>
    /// JTableInitInformation.xaml 的交互逻辑
    /// </summary>
    public partial class JTableInitInformation : Window
    {
        /// <summary>
        /// The text properties default to empty strings. The TBRQ default is DateTime.Now read
        /// once, when the metadata is registered, and not once per window.
        /// </summary>
        public static readonly DependencyProperty FZRProperty =
            DependencyProperty.Register("FZR", typeof(string), typeof(JTableInitInformation), new UIPropertyMetadata(""));
        public static readonly DependencyProperty TBRProperty =
             DependencyProperty.Register("TBR", typeof(string), typeof(JTableInitInformation), new UIPropertyMetadata(""));
        public static readonly DependencyProperty LXFSProperty =
             DependencyProperty.Register("LXFS", typeof(string), typeof(JTableInitInformation), new UIPropertyMetadata(""));
        public static readonly DependencyProperty TBRQProperty =
             DependencyProperty.Register("TBRQ", typeof(DateTime), typeof(JTableInitInformation), new UIPropertyMetadata(DateTime.Now));

        public string FZR
        {
            get { return (string)this.GetValue(FZRProperty); }
            set { this.SetValue(FZRProperty, value); }
        }
        public string TBR
        {
            get { return (string)this.GetValue(TBRProperty); }
            set { this.SetValue(TBRProperty, value); }
        }

        public string LXFS
        {
            get { return (string)this.GetValue(LXFSProperty); }
            set { this.SetValue(LXFSProperty, value); }
        }

        public DateTime TBRQ
        {
            get { return (DateTime)this.GetValue(TBRQProperty); }
            set { this.SetValue(TBRQProperty, value); }
        }

        /// <summary>
        /// Holds the values given to the constructor, so Cancel can restore them.
        /// </summary>
        private ReporterInfoChangeEventArgs oldItem;
        private static Regex valueLongRegex = new Regex(@"^\d+$");
        /// <summary>
        /// Matches only characters in U+4E00–U+9FA5. Because of "*" an empty string also matches.
        /// </summary>
        private static Regex valueStringRegex = new Regex(@"^[\u4e00-\u9fa5]*$");
        private string ss = @"^[一-龥]*$";
        #region 构造函数
        public JTableInitInformation(ReporterInfoChangeEventArgs e)
        {
            InitializeComponent();
            oldItem = new ReporterInfoChangeEventArgs();
            // With a null argument the snapshot stays as newly constructed.
            if (e != null)
            {
                this.oldItem.fzr = e.fzr;
                this.oldItem.lxfs = e.lxfs;
                this.oldItem.tbr = e.tbr;
                this.oldItem.tbrq = e.tbrq;
            }
        }
        #endregion

        /// <summary>
        /// Gathers every failed rule into one numbered message, for example "1：…\n2：…" when two
        /// rules fail. It shows the message in a box and returns false, or returns true when all
        /// rules pass.
        /// </summary>
        private bool VaildDdata()
        {

            string msg = string.Empty;
            int index = 1;

            if (!valueStringRegex.IsMatch(TBR.Trim()))
            {
                msg += string.Format("{0}：单位负责人只能输入中文\n", index);
                index += 1;
            }
            if (!valueStringRegex.IsMatch(FZR.Trim()))
            {
                msg += string.Format("{0}：填报人只能输入中文\n", index);
                index += 1;
            }
            // The digit test uses the trimmed text and the length test uses the raw text.
            // "1234567" passes, while "123456" or a 13-digit number fails.
            if (!valueLongRegex.IsMatch(LXFS.Trim()) || LXFS.Length < 7 || LXFS.Length > 12)
            {
                msg += string.Format("{0}：联系电话只能输入7-12位的数字\n", index);
                index += 1;
            }
            if (string.IsNullOrEmpty(msg))
            {
                return true;

            }
            else
            {
                System.Windows.MessageBox.Show(msg);
                return false;
            }
        }
        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            if (VaildDdata())
            {
                // Needed because the Chinese-only pattern accepts an empty string, so blank names
                // get through VaildDdata.
                if (string.IsNullOrEmpty(FZR) || string.IsNullOrEmpty(TBR) || string.IsNullOrEmpty(LXFS))
                {
                    MessageBox.Show("数据不正确，请重输！");
                    return;
                }

                // The shared state is updated before the event is raised, so handlers that read
                // DataState see the new values.
                JTableContext.Instance.DataState.FZR = FZR.Trim();
                JTableContext.Instance.DataState.TBR = TBR.Trim();
                JTableContext.Instance.DataState.TEL = LXFS.Trim();
                JTableContext.Instance.DataState.UpdateTime = TBRQ;
                JTableContext.Instance.RaiseReporterInfoChanged(sender, FZR.Trim(), TBR.Trim(), LXFS.Trim(), TBRQ);

                this.Close();
            }
        }

        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            // Restores the snapshot, so anyone reading the properties after Close sees the values
            // from before editing.
            this.FZR = this.oldItem.fzr;
            this.TBR = this.oldItem.tbr;
            this.LXFS = this.oldItem.lxfs;
            this.TBRQ = this.oldItem.tbrq;
            this.Close();
        }
    }
}
