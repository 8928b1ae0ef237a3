/*
 * An MDI child window that shows a summary table through its embedded uc_zbpresent control. The
 * caller sets ZBInfo, FaxxInfo and DQDMS before the window loads. On load, the window builds its
 * title from them, hooks the control's unit-change event, and loads data at the control's current
 * unit. Each unit button click reloads the same table with a scale factor taken from the button's
 * text.
 */
using IxvoLia.DataAccess;
using IxvoLia.Model;
using IxvoLia.View.bbcx;
using System;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Model._2015;

namespace IxvoLia.View.Summary
{
    /// <summary>
    /// xzhzZBPresent_2015.xaml 的交互逻辑
    /// </summary>
    public partial class xzhzZBPresent_2015 : WPF.MDI.MdiChild
    {
        private ModelZBInfo _ZBInfo;
        public ModelZBInfo ZBInfo {
            get { return _ZBInfo; }
            set { _ZBInfo = value; }
        }

        private ModelFaxxInfo _FaxxInfo;
        public ModelFaxxInfo FaxxInfo {
            get { return _FaxxInfo; }
            set { _FaxxInfo = value; }
        }

        private string _DQDMS;
        public string DQDMS {
            get { return _DQDMS; }
            set { _DQDMS = value; }
        }

        public xzhzZBPresent_2015()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 第一次加载窗口时   显示窗口标题
        /// </summary>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "选择汇总综表查看";
            if (this.ZBInfo != null) {
                this.Title = this.Title + "_" + this.ZBInfo.biaoti1;
                if (!string.IsNullOrEmpty(this.ZBInfo.LSJBMC)) this.Title = this.Title + "(" + this.ZBInfo.LSJBMC + ")";
            }
            if (this.FaxxInfo != null) this.Title = this.Title + "_方案名称：" + this.FaxxInfo.FAMC;
            // Removing before adding leaves one subscription even if Loaded fires more than once,
            // so a click does not reload twice.
            this.uc_zbpresent.OnChangeUnitHandler -= new Action<RoutedEventArgs>(OnChangeUnit);
            this.uc_zbpresent.OnChangeUnitHandler += new Action<RoutedEventArgs>(OnChangeUnit);
            this.uc_zbpresent.ZongBiaoInfo = _ZBInfo;
            // ZBInfo and DQDMS are dereferenced here, so both must be set before the window loads.
            this.uc_zbpresent.Load_XZHZ(this.DQDMS.Trim(), this.ZBInfo.TableName, this.ZBInfo.LSJBDM.ToString(), this.uc_zbpresent.Unit, true);
        }

        /// <summary>
        /// 转换单位
        /// </summary>
        /// <param name="args"></param>
        private void OnChangeUnit(RoutedEventArgs args)
        {
            // Values are scaled from yuan; with 万元 the factor is 0.0001, so 25000 shows as 2.5.
            // Text that matches no case keeps the factor at 1.
            double dUnit = 1;
            switch ((args.Source as Button).Content.ToString()) {
                case ("元"):
                    dUnit = 1;
                    break;
                case ("千元"):
                    dUnit = 0.001;
                    break;
                case ("万元"):
                    dUnit = 0.0001;
                    break;
                case ("亿元"):
                    dUnit = 0.00000001;
                    break;
            }
            // The reload passes the chosen factor.
            this.uc_zbpresent.Load_XZHZ(this.DQDMS.Trim(), this.ZBInfo.TableName, this.ZBInfo.LSJBDM.ToString(), dUnit, true);
        }
    }
}
