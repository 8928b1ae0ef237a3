/*
 * Sets up a query panel. It reads a region-code text box to pick a default level among the
 * radioSheng, radioShi, radioXian and radioXiang buttons. It limits the radioButtonHeJi,
 * radioButtonZhongYang and radioButtonDiFang options to suit the ModelGLBInfo the host links in.
 * It also exposes the last-year account chosen in cboLastYearAccount and three visibility
 * dependency properties for the host. The host must assign LinkedGLBInfo and then call
 * OnGLBInfoChanged, because the setter alone changes nothing on screen. Two converters turn an
 * enum value into a bool that says whether it matches the value set on the converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.Model;
using System.Windows.Controls;
using System.Windows.Data;
using IxvoLia.Model.Enums;
using System.Windows;
using System.Data;

namespace Beldevo.Year_2017_Rep.View.glbcx
{
    /// <summary>
    /// glbcxInfo_2015.xaml 的交互逻辑
    /// </summary>
    public partial class glbcxInfo_2015 : UserControl
    {
        /// <summary>
        /// Holds the table names for which only radioButtonDiFang applies. It stays null until
        /// UserControl_Loaded builds it, and OnGLBInfoChanged skips this check while it is null.
        /// </summary>
        List<string> _TableNameListOnlyDiFang;

        /// <summary>
        /// Defaults to Collapsed, so the last-year account selector stays hidden unless the host
        /// sets Visible.
        /// </summary>
        public static readonly DependencyProperty SelectLastYearAccountVisibleProperty = DependencyProperty.Register(
            "SelectLastYearAccountVisible", typeof(Visibility), typeof(glbcxInfo_2015), new UIPropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Defaults to Visible, as RetainTwoDecimalVisibleProperty does below.
        /// </summary>
        public static readonly DependencyProperty XiaoJiGuoLuVisibilityProperty = DependencyProperty.Register(
            "XiaoJiGuoLuVisibility", typeof(Visibility), typeof(glbcxInfo_2015), new UIPropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty RetainTwoDecimalVisibleProperty = DependencyProperty.Register(
            "RetainTwoDecimalVisible", typeof(Visibility), typeof(glbcxInfo_2015), new PropertyMetadata(Visibility.Visible));


        public glbcxInfo_2015()
        {
            InitializeComponent();
            // Sets the default level once for whatever text the box holds when it loads, before
            // any edit raises TextChanged.
            this.txtdqdm.Loaded += new RoutedEventHandler(txtdqdm_Loaded);
        }

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // OnGLBInfoChanged can only apply the DiFang-only restriction after this has run.
            InitTableNameListOnlyContainsDiFang();
        }

        void txtdqdm_Loaded(object sender, RoutedEventArgs e)
        {
            TextBox tBox = sender as TextBox;
            CheckGuoLuoJiCi(tBox.Text.Trim());
        }


        void InitTableNameListOnlyContainsDiFang()
        {
            // The null check builds the list once, even if Loaded fires more than once.
            if (_TableNameListOnlyDiFang == null)
                _TableNameListOnlyDiFang = new List<string>() { 
                    "教财综过录2-3表",
                    "教财综过录2-3附表",
                    "教财综过录3-3表",
                    "教财综过录3-3附表",
                    "教财综过录3简-3表",
                    "教财综过录3简-3附表",
                    "教财综过录4-3表",
                    "教财综过录4-3附表",
                    "教财综过录4A-3表",
                    "教财综过录4A-3附表",
                    "教财综过录4B-3表",
                   "教财综过录4B-3附表",
                    "教财综过录4C-3表",
                    "教财综过录4C-3附表",
                    "教财综过录4简-3表",
                    "教财综过录4简-3附表",
                   "教财综过录4简A-3表",
                    "教财综过录4简A-3附表",
                    "教财综过录4简B-3表",
                    "教财综过录4简B-3附表",
                    "教财综过录4简C-3表",
                    "教财综过录4简C-3附表",
                    "教财综过录5-3表",
                    "教财综过录5-3附表",
                    "教财综过录6-3表",
                    "教财综过录6-3附表",
                    "教财综过录11-3表",
                    "教财综过录11-3附表",
                    "教财综过录12-3表",
                    "教财综过录12-3附表",
                    "教财综过录13-3表",
                    "教财综过录15-3表"
                };
        }

        void txtdqdm_TextChanged(object sender, TextChangedEventArgs e)
        {

            TextBox tBox = sender as TextBox;
            // Re-runs the same rule as on load, so every edit works out the default level again.
            CheckGuoLuoJiCi(tBox.Text.Trim());
        }

        /// <summary>
        /// Picks the level from the trimmed code's length. Each shorter code enables more of the
        /// higher levels, and every recognised length checks radioXian.
        /// </summary>
        private void CheckGuoLuoJiCi(string text)
        {
            //处理国录过级次

            try
            {

                int m = text.Trim().Length;

                // A two-character code such as "12" leaves radioSheng, radioShi and radioXian all
                // enabled.
                if (m == 2)//省级单位
                {
                    this.radioSheng.IsEnabled = true;
                    this.radioShi.IsEnabled = true;
                    this.radioXian.IsEnabled = true;

                    this.radioXian.IsChecked = true;
                }
                else if (m == 4)//市级单位
                {

                    // A four-character code such as "1234" disables only radioSheng.
                    this.radioSheng.IsEnabled = false;
                    this.radioShi.IsEnabled = true;
                    this.radioXian.IsEnabled = true;

                    this.radioXian.IsChecked = true;


                }
                else if (m == 6)//县级单位
                {

                    this.radioSheng.IsEnabled = false;
                    this.radioShi.IsEnabled = false;
                    this.radioXian.IsEnabled = true;

                    this.radioXian.IsChecked = true;
                }
                else if (m == 9 && (text.EndsWith("0000000") || text.EndsWith("00000")))
                {

                    this.radioSheng.IsEnabled = false;
                    this.radioShi.IsEnabled = false;
                    this.radioXian.IsEnabled = true;

                    this.radioXian.IsChecked = true;
                }
                else
                {


                    // Any other input, including empty text or "123456789", disables all three and
                    // checks radioXiang. This method never disables radioXiang.
                    this.radioSheng.IsEnabled = false;
                    this.radioShi.IsEnabled = false;
                    this.radioXian.IsEnabled = false;

                    this.radioXiang.IsChecked = true;

                }
            }
            catch
            {
                // Any exception shows a prompt instead of propagating, and enabled states set
                // before it stay as they were.
                MessageBox.Show("设置默认过录级次出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }


        ModelGLBInfo _LinkedGLBInfo;
        /// <summary>
        /// Write-only. Assigning it does not refresh the buttons, so OnGLBInfoChanged must be
        /// called afterwards.
        /// </summary>
        public ModelGLBInfo LinkedGLBInfo
        {
            set { _LinkedGLBInfo = value; }
        }

        public void OnGLBInfoChanged()
        {
            // Re-enables all three first, so restrictions from the previously linked table do not
            // carry over.
            this.radioButtonHeJi.IsEnabled = true;
            this.radioButtonZhongYang.IsEnabled = true;
            this.radioButtonDiFang.IsEnabled = true;

            // With no linked info, all three stay enabled and the current choice is kept.
            if (_LinkedGLBInfo == null)
                return;

            // These two tables lock all three options without changing which one is checked.
            if (_LinkedGLBInfo.ZBBH == "教财综过录1表" || _LinkedGLBInfo.ZBBH == "教财综过录1附表")
            {
                this.radioButtonHeJi.IsEnabled = false;
                this.radioButtonZhongYang.IsEnabled = false;
                this.radioButtonDiFang.IsEnabled = false;
            }
            else if (_TableNameListOnlyDiFang != null && _TableNameListOnlyDiFang.Contains(_LinkedGLBInfo.ZBBH))
            {
                this.radioButtonHeJi.IsEnabled = false;
                this.radioButtonZhongYang.IsEnabled = false;
                this.radioButtonDiFang.IsEnabled = false;
                // A table in the DiFang-only list forces the DiFang option and locks it there.
                this.radioButtonDiFang.IsChecked = true;
            }

            // Falls back to HeJi only when nothing is checked and HeJi is still enabled. After the
            // first branch above, nothing gets checked.
            if (this.radioButtonHeJi.IsChecked == false
                && this.radioButtonZhongYang.IsChecked == false && this.radioButtonDiFang.IsChecked == false
                && this.radioButtonHeJi.IsEnabled)
            {
                this.radioButtonHeJi.IsChecked = true;
            }
        }

        public ModelComparedSetting LastYearDatabaseInfo
        {
            // Read straight from the combo box on each access, so it reflects the current
            // selection.
            get { return this.cboLastYearAccount.SelectedComparedSetting; }
        }

        public Visibility SelectLastYearAccountVisible
        {
            get { return (Visibility)this.GetValue(SelectLastYearAccountVisibleProperty); }
            set { this.SetValue(SelectLastYearAccountVisibleProperty, value); }
        }

        public Visibility XiaoJiGuoLuVisibility
        {
            get { return (Visibility)this.GetValue(XiaoJiGuoLuVisibilityProperty); }
            set { this.SetValue(XiaoJiGuoLuVisibilityProperty, value); }
        }

        /// <summary>
        /// 保留两位小数显示，外部查询
        /// </summary>
        public Visibility RetainTwoDecimalVisible
        {
            get { return (Visibility)this.GetValue(RetainTwoDecimalVisibleProperty); }
            set { this.SetValue(RetainTwoDecimalVisibleProperty, value); }
        }


    }

    public class GuoLuJiBieToBool : IValueConverter
    {
        public GuoLuJiBieToBool()
        {
            // None is the value this instance matches until a level is set on it.
            this.GuoLuJiBie = GuoLuJiBie.None;
        }



        #region IValueConverter Members

        public GuoLuJiBie GuoLuJiBie { get; set; }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null source shows as unchecked.
            if (value == null)
                return false;
            GuoLuJiBie accCode = (GuoLuJiBie)value;
            // True only when the bound level equals this instance's GuoLuJiBie.
            return accCode == this.GuoLuJiBie;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return GuoLuJiBie.None;

            // Checked writes this instance's level back. Unchecked writes None, which clears the
            // source.
            var bValue = (bool)value;
            if (bValue)
                return this.GuoLuJiBie;

            return GuoLuJiBie.None;
        }

        #endregion

    }

    /// <summary>
    /// Works the same way for the data source setting. None is both the default setting and
    /// the value written back when the button is unchecked.
    /// </summary>
    public class QuShuLeiXingToBool : IValueConverter
    {
        public QuShuLeiXingToBool()
        {
            // None is the value matched until a QuShuLeiXing is set on it.
            this.QuShuLeiXing = QuShuLeiXing.None;
        }



        #region IValueConverter Members

        public QuShuLeiXing QuShuLeiXing { get; set; }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return false;
            QuShuLeiXing accCode = (QuShuLeiXing)value;
            // The bound value is compared with this instance's QuShuLeiXing, and null gives false.
            return accCode == this.QuShuLeiXing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return QuShuLeiXing.None;

            var bValue = (bool)value;
            // A true value gives this instance's setting. False, or null above, gives None.
            if (bValue)
                return this.QuShuLeiXing;

            return QuShuLeiXing.None;
        }

        #endregion

    }


}
