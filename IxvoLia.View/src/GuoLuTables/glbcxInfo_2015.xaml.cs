/*
 * Sets the defaults of two radio-button groups from outside input. The region code in txtdqdm
 * decides which level buttons (Sheng, Shi, Xian) can be chosen and which one is checked; this runs
 * when the box loads and again on each text change. The linked summary table, set through
 * LinkedGLBInfo and applied by OnGLBInfoChanged, decides the scope buttons (HeJi, ZhongYang,
 * DiFang). Its table list is filled in UserControl_Loaded, so scope locking for those tables only
 * takes effect once that has run.
 */
using System.Collections.Generic;
using WPF.MDI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Linq;
using IxvoLia.Model;
using System.Data.SqlClient;
using IxvoLia.SSXML.Config;
using Beldevo.Model._2015;

namespace IxvoLia.View.GuoLuTables
{
    /// <summary>
    /// glbcxInfo_2015.xaml 的交互逻辑
    /// </summary>
    public partial class glbcxInfo_2015 : UserControl
    {
        /// <summary>
        /// The last-year account set picked for comparison (the GuoLu comparison reads it).
        /// </summary>
        public ModelComparedSetting LastYearDatabaseInfo { get { return cboLastYearAccount.SelectedComparedSetting; } }

        /// <summary>
        /// 存储过录级次信息仅限于地方的表名集合
        /// </summary>
        private List<string> _TableNameListOnlyDiFang;

        /// <summary>
        /// 关联的GlbInfo
        /// </summary>
        private ModelGLBInfo _LinkedGLBInfo;

        public ModelGLBInfo LinkedGLBInfo
        {
            // Only stores the value; the radio buttons change only when the caller then calls
            // OnGLBInfoChanged.
            set { this._LinkedGLBInfo = value; }
        }

        public glbcxInfo_2015()
        {
            InitializeComponent();
            // The level defaults are applied when the box first appears, not only on later edits,
            // so a code already in the box at load time takes effect.
            this.txtdqdm.Loaded += txtdqdm_Loaded;
        }

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitTableNameListOnlyContainsDiFang();
        }

        void txtdqdm_Loaded(object sender, RoutedEventArgs e)
        {
            TextBox txtdqdm = sender as TextBox;
            this.CheckGuoLuoJiCi(txtdqdm.Text.Trim());
        }

        /// <summary>
        /// 初始化有些表过录级次只能选择地方的集合
        /// </summary>
        private void InitTableNameListOnlyContainsDiFang()
        {
            // The list is filled once; later loads keep the same list.
            if (this._TableNameListOnlyDiFang == null)
            {
                this._TableNameListOnlyDiFang = new List<string>() { "教财综过录2-3", "教财综过录2-3附", "教财综过录3-3", "教财综过录3-3附", "教财综过录3简-3", "教财综过录3简-3附", "教财综过录4-3", "教财综过录4-3附", "教财综过录4A-3", "教财综过录4A-3附", "教财综过录4B-3", "教财综过录4B-3附", "教财综过录4C-3", "教财综过录4C-3附", "教财综过录4简-3", "教财综过录4简-3附", "教财综过录4简A-3", "教财综过录4简A-3附", "教财综过录4简B-3", "教财综过录4简B-3附", "教财综过录4简C-3", "教财综过录4简C-3附", "教财综过录5-3", "教财综过录5-3附", "教财综过录6-3", "教财综过录6-3附", "教财综过录11-3", "教财综过录11-3附", "教财综过录12-3", "教财综过录12-3附", "教财综过录13-3", "教财综过录15-3" };
            }
        }

        private void txtdqdm_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txtdqdm = sender as TextBox;
            this.CheckGuoLuoJiCi(txtdqdm.Text.Trim());
        }

        /// <summary>
        /// 根据地区代码判断过录级次
        /// </summary>
        private void CheckGuoLuoJiCi(string text)
        {
            try
            {
                // Only the trimmed length picks the case. For example, "11" enables all three
                // levels and checks Shi, "1101" disables Sheng and checks Xian, and "110101"
                // leaves only Xian.
                int length = text.Trim().Length;
                if (length == 2)
                {
                    this.radioSheng.IsEnabled = true;
                    this.radioShi.IsEnabled = true;
                    this.radioXian.IsEnabled = true;
                    this.radioShi.IsChecked = true;
                }
                else if (length == 4)
                {
                    this.radioSheng.IsEnabled = false;
                    this.radioShi.IsEnabled = true;
                    this.radioXian.IsEnabled = true;
                    this.radioXian.IsChecked = true;
                }
                else if (length == 6)
                {
                    this.radioSheng.IsEnabled = false;
                    this.radioShi.IsEnabled = false;
                    this.radioXian.IsEnabled = true;
                    this.radioXian.IsChecked = true;
                }
                else if (length == 9 && (text.EndsWith("0000000") || text.EndsWith("00000") || text.EndsWith("000")))
                {
                    // Any 9-character code ending in "000" reaches here, since the two longer
                    // suffixes also end in "000". It is handled like a 6-digit code.
                    this.radioSheng.IsEnabled = false;
                    this.radioShi.IsEnabled = false;
                    this.radioXian.IsEnabled = true;
                    this.radioXian.IsChecked = true;
                }
                else
                {
                    // Any other length, including empty, disables all three levels while still
                    // checking Shi.
                    this.radioSheng.IsEnabled = false;
                    this.radioShi.IsEnabled = false;
                    this.radioXian.IsEnabled = false;
                    this.radioShi.IsChecked = true;
                }                
            }
            catch
            {
                // Any exception while setting the levels is shown to the user instead of
                // propagating out of the event handler.
                MessageBox.Show("设置默认过录级次出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 关联的GlbInfo改变
        /// </summary>
        public void OnGLBInfoChanged()
        {
            //所有单选按钮可用
            this.radioButtonHeJi.IsEnabled = true;
            this.radioButtonZhongYang.IsEnabled = true;
            this.radioButtonDiFang.IsEnabled = true;
            // DiFang is the default scope: a null link, or a table matching none of the cases
            // below, keeps all three scopes editable with DiFang checked.
            this.radioButtonDiFang.IsChecked = true;

            if (this._LinkedGLBInfo == null)
            {
                return;
            }
            // ZBBH is compared with exact strings, so a table code that differs only in spaces or
            // suffix falls through to the editable default.
            if (this._LinkedGLBInfo.ZBBH == "教财综过录1" || this._LinkedGLBInfo.ZBBH == "教财综过录1附")
            {
                //合计过录表，合计和地方有效，且一样，不能更改
                this.radioButtonHeJi.IsEnabled = false;
                this.radioButtonZhongYang.IsEnabled = false;
                this.radioButtonDiFang.IsEnabled = false;
                radioButtonHeJi.IsChecked = true;
            }
            else if (this._LinkedGLBInfo.ZBBH == "教财综过录补1")
            {
                //教财综过录补1统计中央本级人员变动，不核对，都不选中
                this.radioButtonHeJi.IsEnabled = false;
                this.radioButtonZhongYang.IsEnabled = false;
                this.radioButtonDiFang.IsEnabled = false;
                this.radioButtonHeJi.IsChecked = false;
                this.radioButtonZhongYang.IsChecked = false;
                this.radioButtonDiFang.IsChecked = false;
            }
            else if (this._TableNameListOnlyDiFang != null && this._TableNameListOnlyDiFang.Contains(this._LinkedGLBInfo.ZBBH))
            {
                //地方和中央都有小计但是中央的没有的表，地方有效
                this.radioButtonHeJi.IsEnabled = false;
                // Before UserControl_Loaded fills the list it is null, and these tables keep the
                // editable default.
                this.radioButtonZhongYang.IsEnabled = false;
                this.radioButtonDiFang.IsEnabled = false;
                radioButtonDiFang.IsChecked = true;
            }
        }
    }    
}
