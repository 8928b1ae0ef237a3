/*
 * Collects the query inputs: a region, an optional school code, a table, a lsjbdm choice and a
 * money factor. It raises ZBCXInforOKCmdHandler with them once CheckData finds every required text
 * field filled in. The constructor builds two fixed lookups of table names, and CheckTableName
 * uses them to force or free the Heji, ZY and DF checked and enabled flags for the current
 * TableName. The lsjbdm and unit commands only write lsjbdm or Moneychange. Setting DQDM drives
 * ZhongYangQiTaShouRuVisible, which clears IsZhongYangQiTaShouRuChecked whenever the option is not
 * visible. The remaining commands just raise events for the view to handle.
 */
using System;
using GalaSoft.MvvmLight.Command;
using System.Windows.Controls;
using log4net;
using IxvoLia.Configuration;
using IxvoLia.Common;
using System.Windows;
using IxvoLia.BusinessRelatedControl;
using System.Printing;
using Sys = System;
using System.Collections.Generic;
using IxvoLia.CustomControl;



namespace IxvoLia.View.bbcx
{
    /// <summary>
    /// 综表查询的查询条件ViewModel
    /// </summary>
    public class zbcxInfoViewModel_2015 : ViewModelBaseWithCommand
    {
        /// <summary>
        /// 表格货币单位（1.0对应元，0.001对应千元，0.0001对应万元，0.00000001对应亿元）
        /// </summary>
        private double _Moneychange = 1;
        /// <summary>
        /// No change notification. Inside this class it is written only by the four unit commands,
        /// and it is passed unchanged to ZBCXInforOKCmdHandler and ZBCXMoneyCmdHandler.
        /// </summary>
        public double Moneychange
        {
            get { return _Moneychange; }
            set { _Moneychange = value; }
        }
        /// <summary>
        /// 表格口径代码
        /// </summary>
        private string _lsjbdm = "0";
        /// <summary>
        /// Holds "0", "1" or "2", or an empty string after CheckTableName matches a name in
        /// SpecialZBNothing. It is sent as the second argument of ZBCXInforOKCmdHandler.
        /// </summary>
        public string lsjbdm
        {
            get { return _lsjbdm; }
            set { _lsjbdm = value; }
        }
        /// <summary>
        /// Table names for which CheckTableName unchecks and disables all three options, clears
        /// lsjbdm and returns 3.
        /// </summary>
        List<string> SpecialZBNothing;
        /// <summary>
        /// Table name mapped to the lsjbdm value that CheckTableName forces and returns for that
        /// table.
        /// </summary>
        Dictionary<string, int> SpecialZB;

        /// <summary>
        /// 默认地区单位
        /// </summary>
        private string _DefaultDQDM = null;
        public string DefaultDQDM{
            get { return _DefaultDQDM; }
            set { _DefaultDQDM = value; RaisePropertyChanged("DefaultDQDM"); }
        }
        /// <summary>
        /// 地区代码
        /// </summary>
        private string _DQDM = null;
        public string DQDM
        {
            get { return _DQDM; }
            // The change notification is raised before visibility is recomputed.
            // AlwaysHideZhongYangQiTaShouRu wins over the code: "00" makes the option visible, and
            // any other value, including null, collapses it.
            set
            {
                _DQDM = value;
                RaisePropertyChanged("DQDM");

                if (AlwaysHideZhongYangQiTaShouRu)
                {
                    ZhongYangQiTaShouRuVisible = Visibility.Collapsed;
                    return;
                }

                if (_DQDM == "00")
                {
                    ZhongYangQiTaShouRuVisible = Visibility.Visible;
                }
                else
                {
                    ZhongYangQiTaShouRuVisible = Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// 地区名称
        /// </summary>
        private string _DQMC = null;
        public string DQMC
        {
            get { return _DQMC; }
            set { _DQMC = value; RaisePropertyChanged("DQMC"); }
        }
        /// <summary>
        /// 学校代码
        /// </summary>
        private string _XXDM = null;
        public string XXDM
        {
            get { return _XXDM; }
            set { _XXDM = value; RaisePropertyChanged("XXDM"); }
        }
        /// <summary>
        /// 学校名称
        /// </summary>
        private string _XXMC = null;
        public string XXMC
        {
            get { return _XXMC; }
            set { _XXMC = value; RaisePropertyChanged("XXMC"); }
        }
        /// <summary>
        /// 综表数据库名
        /// </summary>
        private string _TableName = null;
        /// <summary>
        /// No change notification. CheckTableName and CheckData read it, and InitData sets it to an
        /// empty string.
        /// </summary>
        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }
        /// <summary>
        /// 综表表号
        /// </summary>
        private string _ZBSelectData = null;
        public string ZBSelectData
        {
            get { return _ZBSelectData; }
            set { _ZBSelectData = value; RaisePropertyChanged("ZBSelectData"); }
        }
        /// <summary>
        /// 综表名
        /// </summary>
        private string _ZBMC = null;
        public string ZBMC
        {
            get { return _ZBMC; }
            set { _ZBMC = value; RaisePropertyChanged("ZBMC"); }
        }
        /// <summary>
        /// 合计是否可用
        /// </summary>
        private bool _HejiEnabled = true;
        public bool HejiEnabled
        {
            get { return _HejiEnabled; }
            set { _HejiEnabled = value; RaisePropertyChanged("HejiEnabled"); }
        }
        /// <summary>
        /// 中央是否可用
        /// </summary>
        private bool _ZYEnabled = true;
        public bool ZYEnabled
        {
            get { return _ZYEnabled; }
            set { _ZYEnabled = value; RaisePropertyChanged("ZYEnabled"); }
        }
        /// <summary>
        /// 地方是否可用
        /// </summary>
        private bool _DFEnabled = true;
        public bool DFEnabled
        {
            get { return _DFEnabled; }
            set { _DFEnabled = value; RaisePropertyChanged("DFEnabled"); }
        }
        /// <summary>
        /// 合计是否选中
        /// </summary>
        private bool _HejiCheck = true;
        /// <summary>
        /// The check setters do not clear each other. Keeping exactly one of HejiCheck, ZYCheck and
        /// DFCheck set is left to CheckTableName and InitData.
        /// </summary>
        public bool HejiCheck
        {
            get { return _HejiCheck; }
            set { _HejiCheck = value; RaisePropertyChanged("HejiCheck"); }
        }
        /// <summary>
        /// 中央是否选中
        /// </summary>
        private bool _ZYCheck = false;
        public bool ZYCheck
        {
            get { return _ZYCheck; }
            set { _ZYCheck = value; RaisePropertyChanged("ZYCheck"); }
        }
        /// <summary>
        /// 地方是否选中
        /// </summary>
        private bool _DFCheck = false;
        public bool DFCheck
        {
            get { return _DFCheck; }
            set { _DFCheck = value; RaisePropertyChanged("DFCheck"); }
        }
        /// <summary>
        /// 元是否选中
        /// </summary>
        private bool _YuanCheck = true;
        /// <summary>
        /// The unit check flags are separate from Moneychange, and the unit commands change only
        /// Moneychange.
        /// </summary>
        public bool YuanCheck
        {
            get { return _YuanCheck; }
            set { _YuanCheck = value; RaisePropertyChanged("YuanCheck"); }
        }
        /// <summary>
        /// 千元是否选中
        /// </summary>
        private bool _QianYuanCheck = false;
        public bool QianYuanCheck
        {
            get { return _QianYuanCheck; }
            set { _QianYuanCheck = value; RaisePropertyChanged("QianYuanCheck"); }
        }
        /// <summary>
        /// 万元是否选中
        /// </summary>
        private bool _WanYuanCheck = false;
        public bool WanYuanCheck
        {
            get { return _WanYuanCheck; }
            set { _WanYuanCheck = value; RaisePropertyChanged("WanYuanCheck"); }
        }
        /// <summary>
        /// 亿元是否选中
        /// </summary>
        private bool _YiYuanCheck = false;
        public bool YiYuanCheck
        {
            get { return _YiYuanCheck; }
            set { _YiYuanCheck = value; RaisePropertyChanged("YiYuanCheck"); }
        }
        /// <summary>
        /// 设置“中央其他收入”是否显示
        /// </summary>
        private Visibility _ZhongYangQiTaShouRuVisible = Visibility.Collapsed;
        public Visibility ZhongYangQiTaShouRuVisible
        {
            get
            {
                return _ZhongYangQiTaShouRuVisible;
            }
            set
            {
                // Any value other than Visible, including Hidden, also clears the checked flag.
                // Showing the option again does not restore an earlier check.
                _ZhongYangQiTaShouRuVisible = value;
                this.RaisePropertyChanged("ZhongYangQiTaShouRuVisible");

                if (_ZhongYangQiTaShouRuVisible != Visibility.Visible)
                {
                    //如果界面上的中央其他收入不显示，则强制把IsZhongYangQiTaShouRu设为false
                    IsZhongYangQiTaShouRuChecked = false;
                }
            }
        }
        /// <summary>
        /// 是否填报中央公共财政收入中的其他中央收入
        /// </summary>
        private bool _IsZhongYangQiTaShouRuChecked = false;
        public bool IsZhongYangQiTaShouRuChecked
        {
            get { return _IsZhongYangQiTaShouRuChecked; }
            set
            {
                _IsZhongYangQiTaShouRuChecked = value;
                this.RaisePropertyChanged("IsZhongYangQiTaShouRuChecked");
            }
        }
        /// <summary>
        /// 总是隐藏“中央其他收入”控件，仅供ViewModel初始化时控制控件显示用
        /// </summary>
        private bool _AlwaysHideZhongYangQiTaShouRu = false;
        /// <summary>
        /// No notification, and setting it does not change visibility by itself. It takes effect
        /// the next time DQDM is assigned.
        /// </summary>
        public bool AlwaysHideZhongYangQiTaShouRu
        {
            get { return _AlwaysHideZhongYangQiTaShouRu; }
            set { _AlwaysHideZhongYangQiTaShouRu = value; }
        }

        /// <summary>
        /// 是否保留两位小数
        /// </summary>
        private bool _IsRetainTwoDecimalChecked = false;
        public bool IsRetainTwoDecimalChecked
        {
            get { return _IsRetainTwoDecimalChecked; }
            set
            {
                _IsRetainTwoDecimalChecked = value;
                this.RaisePropertyChanged("IsRetainTwoDecimalChecked");
            }
        }

        /// <summary>
        /// 是否显示指标解释
        /// </summary>
        private bool _IsShowIndicatorExplainChecked = false;
        public bool IsShowIndictorExplainChecked
        {
            get { return _IsShowIndicatorExplainChecked; }
            set
            {
                _IsShowIndicatorExplainChecked = value;
                // The notification string matches the public property name, which is spelled
                // differently from the field. Bindings go by the property name.
                this.RaisePropertyChanged("IsShowIndictorExplainChecked");
            }
        }

        /// <summary>
        /// 合计
        /// </summary>
        public RelayCommand HejiCheckCmd
        {
            get;
            set;
        }
        /// <summary>
        /// 中央
        /// </summary>
        public RelayCommand ZhongyangCheckedCmd
        {
            get;
            set;
        }
        /// <summary>
        /// 地方
        /// </summary>
        public RelayCommand DifangCheckedCmd
        {
            get;
            set;
        }
        /// <summary>
        /// 元
        /// </summary>
        public RelayCommand YuanCheckCmd
        {
            get;
            set;
        }
        /// <summary>
        /// 千元
        /// </summary>
        public RelayCommand QianYuanCheckCmd
        {
            get;
            set;
        }
        /// <summary>
        /// 万元
        /// </summary>
        public RelayCommand WanYuanCheckCmd
        {
            get;
            set;
        }
        /// <summary>
        /// 亿元
        /// </summary>
        public RelayCommand YiYuanCheckCmd
        {
            get;
            set;
        }
        /// <summary>
        /// 地区改变
        /// </summary>
        public RelayCommand AreaListCmd
        {
            get;
            set;
        }
        /// <summary>
        /// 地区选择获得地区名称及代码
        /// </summary>
        public event Action<string> AreaListCmdHandler;

        /// <summary>
        /// 综表选择按钮
        /// </summary>
        public RelayCommand ZBSelectCmd
        {
            get;
            set;
        }
        /// <summary>
        /// 综表选择按钮响应
        /// </summary>
        public event Action ZBSelectCmdHandler;
        /// <summary>
        /// 综表查询确定
        /// </summary>
        public RelayCommand ZBCXInforOKCmd
        {
            get;
            set;
        }
        /// <summary>
        /// The arguments are, in order: DQDM, lsjbdm, TableName, Moneychange and XXDM.
        /// </summary>
        public event Action<string, string, string, double, string> ZBCXInforOKCmdHandler;
        /// <summary>
        /// 综表查询取消
        /// </summary>
        public RelayCommand ZBCXInforNoCmd
        {
            get;
            set;
        }
        public event Action ZBCXInforNoCmdHandler;
        /// <summary>
        /// 单位换算
        /// </summary>
        public RelayCommand ZBCXMoneyCmd
        {
            get;
            set;
        }
        public event Action<double> ZBCXMoneyCmdHandler;
        private void ZBCXMoneyCmdExecute()
        {
            // Sends the current factor. Choosing a unit does not call this by itself, because it
            // runs only through ZBCXMoneyCmd.
            if (this.ZBCXMoneyCmdHandler != null)
            {
                ZBCXMoneyCmdHandler(this.Moneychange);
            }
        }
        /// <summary>
        /// 监测特殊综表
        /// </summary>
        /// <returns></returns>
        public int CheckTableName()
        {
            // Returns 3 for a name in SpecialZBNothing, the mapped value for a name in SpecialZB,
            // and -1 for any other table. The list is searched before the dictionary. ContainsKey
            // throws on a null TableName, which InitData avoids by setting it to an empty string.
            int result = -1;
            for (int i = 0; i < SpecialZBNothing.Count; i++)
            {
                // Case-sensitive equality, so "z1" does not match "Z1".
                if (SpecialZBNothing[i] == TableName)
                {
                    lsjbdm = string.Empty;
                    HejiEnabled = false;
                    ZYEnabled = false;
                    DFEnabled = false;
                    HejiCheck = false;
                    ZYCheck = false;
                    DFCheck = false;
                    result = 3;
                    return result;
                }
            }
            if (SpecialZB.ContainsKey(TableName))
            {
                result = SpecialZB[TableName];
                // For example, "Z7_1" maps to 1, which leaves only ZY checked and enabled, sets
                // lsjbdm to "1" and returns 1.
                switch (SpecialZB[TableName])
                {
                    case 0://三个口径都有
                        HejiEnabled = true;
                        ZYEnabled = false; ;
                        DFEnabled = false;
                        HejiCheck = true;
                        ZYCheck = false;
                        DFCheck = false;
                        lsjbdm = "0";
                        break;
                    case 1://中央口径
                        HejiCheck = false;
                        ZYCheck = true;
                        DFCheck = false;

                        HejiEnabled = false;
                        ZYEnabled = true;
                        DFEnabled = false;
                        lsjbdm = "1";
                        break;
                    case 2://地方口径
                        HejiCheck = false;
                        ZYCheck = false;
                        DFCheck = true;

                        HejiEnabled = false;
                        ZYEnabled = false;
                        DFEnabled = true;
                        lsjbdm = "2";
                        break;
                    // A mapped value outside 0 to 2 shows a message and returns that value without
                    // changing any flags.
                    default:
                        MessageBox.Show("数据库检验出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return result;
                }
                return result;
            }
            // For ordinary tables all three options become enabled and the user's choice is kept,
            // in the priority Heji, then ZY, then DF. For example, with ZYCheck true and HejiCheck
            // false, DF is cleared and lsjbdm becomes "1". When nothing is checked, it falls back
            // to Heji with "0".
            HejiEnabled = true;
            ZYEnabled = true;
            DFEnabled = true;
            if (HejiCheck)
            {
                ZYCheck = false;
                DFCheck = false;
                lsjbdm = "0";
            }
            else if (ZYCheck)
            {
                HejiCheck = false;
                DFCheck = false;
                lsjbdm = "1";
            }
            else if (DFCheck)
            {
                HejiCheck = false;
                ZYCheck = false;
                lsjbdm = "2";
            }
            else
            {
                lsjbdm = "0";
                HejiCheck = true;
                ZYCheck = false;
                DFCheck = false;
            }
            return result;
        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            // Resets the lsjbdm options to Heji and clears the table fields. Moneychange and the
            // unit checks are left as they were.
            HejiEnabled = true;
            ZYEnabled = true;
            DFEnabled = true;
            HejiCheck = true;
            ZYCheck = false;
            DFCheck = false;
            // DQDM is replaced only when an account is present, and otherwise keeps its earlier
            // value. Assigning it also recomputes the visibility of the ZhongYangQiTaShouRu
            // option.
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                DQDM = UserContext.Instance.Account.DQDM;
            }
            ZBSelectData = string.Empty;
            ZBMC = string.Empty;
            TableName = string.Empty;
            HejiCheck = true;
            lsjbdm = "0";

        }

        private bool CheckData()
        {
            // Fields are checked in a fixed order: DQDM, DQMC, ZBSelectData, ZBMC, then TableName.
            // The first empty one shows its message and stops. A value of only whitespace counts
            // as empty, and XXDM is not checked.
            if (DQDM == null || DQDM.Trim().Length == 0)
            {
                MessageBox.Show("地区代码为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            if (DQMC == null || DQMC.Trim().Length == 0)
            {
                MessageBox.Show("地区名称为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            if (ZBSelectData == null || ZBSelectData.Trim().Length == 0)
            {
                MessageBox.Show("综表表号为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            if (ZBMC == null || ZBMC.Trim().Length == 0)
            {
                MessageBox.Show("综表名称为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            if (TableName == null || TableName.Trim().Length == 0)
            {
                MessageBox.Show("综表数据库名为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            return true;
        }
        public void OnOKCmd()
        {
            // Uses the same path as the bound command, so a call from code gets the same
            // validation.
            ZBCXInforOKCmdExecute();
        }
        private void ZBCXInforOKCmdExecute()
        {
            if (!CheckData())
            {
                return;
            }

            if (this.ZBCXInforOKCmdHandler != null)
            {
                // Runs only after CheckData passes. Without a subscriber nothing happens.
                ZBCXInforOKCmdHandler(this.DQDM, this.lsjbdm, this.TableName, this.Moneychange, XXDM);
            }
        }
        private void ZBCXInforNoCmdExecute()
        {
            if (this.ZBCXInforNoCmdHandler != null)
            {
                ZBCXInforNoCmdHandler();
            }


        }
        private void AreaListCmdExecute()
        {
            if (this.AreaListCmdHandler != null)
            {
                // AreaListCmdHandler and StringArgCommandHandler both receive the current DQDM,
                // each through its own command.
                AreaListCmdHandler(DQDM);
            }
        }

        /// <summary>
        /// 地区选择获得地区名称及代码
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        /// <summary>
        /// 地区名称及代码发生改变时，执行该命令
        /// </summary>
        public RelayCommand StringArgCommand { get; set; }

        private void StringArgCommandExecute()
        {
            if (StringArgCommandHandler != null)
            {

                StringArgCommandHandler(DQDM);
            }
        }
        private void ZBSelectCmdExecute()
        {
            if (this.ZBSelectCmdHandler != null)
            {
                ZBSelectCmdHandler();
            }
        }

        /// <summary>
        /// 选中合计口径
        /// </summary>
        private void HejiCheckCmdExecute()
        {
            // The lsjbdm commands set only lsjbdm and leave the HejiCheck, ZYCheck and DFCheck
            // properties unchanged.
            lsjbdm = "0";
        }

        /// <summary>
        /// 选中中央口径
        /// </summary>
        private void ZhongyangCheckedCmdExecute()
        {
            lsjbdm = "1";
        }

        /// <summary>
        /// 选中地方口径
        /// </summary>
        private void DifangCheckedCmdExecute()
        {
            lsjbdm = "2";
        }

        /// <summary>
        /// 单位为元
        /// </summary>
        private void YuanCheckedCmdExecute()
        {
            // The unit commands set the factor without a notification and without raising
            // ZBCXMoneyCmdHandler.
            Moneychange = 1;
        }

        /// <summary>
        /// 单位为千元
        /// </summary>
        private void QianYuanCheckedCmdExecute()
        {
            Moneychange = 0.001;
        }

        /// <summary>
        /// 单位为万元
        /// </summary>
        private void WanYuanCheckedCmdExecute()
        {
            Moneychange = 0.0001;
        }

        /// <summary>
        /// 单位为亿元
        /// </summary>
        private void YiYuanCheckedCmdExecute()
        {
            Moneychange = 0.00000001;
        }

        public zbcxInfoViewModel_2015()
        {
            // Every command is created once here, before the lookups are filled.
            this.HejiCheckCmd = new RelayCommand(HejiCheckCmdExecute);
            this.ZhongyangCheckedCmd = new RelayCommand(ZhongyangCheckedCmdExecute);
            this.DifangCheckedCmd = new RelayCommand(DifangCheckedCmdExecute);

            this.YuanCheckCmd = new RelayCommand(YuanCheckedCmdExecute);
            this.QianYuanCheckCmd = new RelayCommand(QianYuanCheckedCmdExecute);
            this.WanYuanCheckCmd = new RelayCommand(WanYuanCheckedCmdExecute);
            this.YiYuanCheckCmd = new RelayCommand(YiYuanCheckedCmdExecute);

            this.AreaListCmd = new RelayCommand(AreaListCmdExecute);
            this.ZBSelectCmd = new RelayCommand(ZBSelectCmdExecute);
            this.ZBCXInforOKCmd = new RelayCommand(ZBCXInforOKCmdExecute);
            this.ZBCXInforNoCmd = new RelayCommand(ZBCXInforNoCmdExecute);
            this.ZBCXMoneyCmd = new RelayCommand(ZBCXMoneyCmdExecute);
            this.StringArgCommand = new RelayCommand(StringArgCommandExecute);
            SpecialZBNothing = new List<string>();
            SpecialZB = new Dictionary<string, int>();

            // SpecialZBNothing is searched first, so a name listed in both lookups would get the
            // no-choice treatment.
            SpecialZBNothing.Add("Z1");
            SpecialZBNothing.Add("Z1F");
            SpecialZBNothing.Add("Z8_1");
            SpecialZBNothing.Add("Z8_2");
            SpecialZBNothing.Add("Z9");
            SpecialZBNothing.Add("Z10");
            //0：全部   1：中央  2：地方
            SpecialZB.Add("Z2_3", 2);
            SpecialZB.Add("Z2_3F", 2);
            SpecialZB.Add("Z3_3", 2);
            SpecialZB.Add("Z3_3F", 2);
            SpecialZB.Add("Z3J_3", 2);
            SpecialZB.Add("Z3J_3F", 2);
            SpecialZB.Add("Z4_3", 2);
            SpecialZB.Add("Z4_3F", 2);
            SpecialZB.Add("Z4A_3", 2);
            SpecialZB.Add("Z4A_3F", 2);
            SpecialZB.Add("Z4B_3", 2);
            SpecialZB.Add("Z4B_3F", 2);
            SpecialZB.Add("Z4C_3", 2);
            SpecialZB.Add("Z4C_3F", 2);
            SpecialZB.Add("Z4J_3", 2);
            SpecialZB.Add("Z4J_3F", 2);
            SpecialZB.Add("Z4JA_3", 2);
            SpecialZB.Add("Z4JA_3F", 2);
            SpecialZB.Add("Z4JB_3", 2);
            SpecialZB.Add("Z4JB_3F", 2);
            SpecialZB.Add("Z4JC_3", 2);
            SpecialZB.Add("Z4JC_3F", 2);
            SpecialZB.Add("Z5_3", 2);
            SpecialZB.Add("Z5_3F", 2);
            SpecialZB.Add("Z6_3", 2);
            SpecialZB.Add("Z6_3F", 2);
            // Only the Z7_1, Z7_3 and Z7_5 entries map to 1, and every other entry maps to 2.
            // Dictionary.Add throws on a repeated key, so each name can appear only once.
            SpecialZB.Add("Z7_1", 1);
            SpecialZB.Add("Z7_2", 2);
            SpecialZB.Add("Z7_3", 1);
            SpecialZB.Add("Z7_4", 2);
            SpecialZB.Add("Z7_5", 1);
            SpecialZB.Add("Z7_6", 2);
            SpecialZB.Add("Z7_7", 2);
            SpecialZB.Add("Z11_3", 2);
            SpecialZB.Add("Z11_3F", 2);
            SpecialZB.Add("Z12_3", 2);
            SpecialZB.Add("Z12_3F", 2);
            SpecialZB.Add("Z13_3", 2);
            SpecialZB.Add("Z14_3", 2);
            SpecialZB.Add("Z15_3", 2);
        }
   
    }
}
