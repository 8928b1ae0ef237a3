/*
 * Holds the form state for choosing a region, a summary table, a reporting scope and a money unit,
 * and hands the choice to the view through events. Assigning DQDM validates the code against the
 * logged-in account and then, through SetDQMC, looks up the region name that CheckData later
 * requires. CheckTableName reads TableName and sets the scope check boxes, their enabled state and
 * lsjbdm from two lookup tables built in the constructor. The scope and unit commands only change
 * lsjbdm and Moneychange. The OK command runs CheckData and then raises ZBCXInforOKCmdHandler with
 * the collected values.
 */
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Region;
using IxvoLia.Model;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Windows;
using IxvoLia.Configuration;
using IxvoLia.Unity;
using IxvoLia.Common;
using IxvoLia.Common.Validation;
using Beldevo.Year_2017_Rep.Common.Validation;

namespace IxvoLia.View.bbdb
{
    /// <summary>
    /// Form model for choosing the region code, report table, reporting scope and money unit;
    /// lsjbdm holds the scope code passed on: "0" total, "1" central, "2" local, empty when the
    /// table takes no scope.
    /// </summary>
    public class zbdbViewModel : ViewModelBase
    {
        //不需要选择性别和基本建设的
        List<string> SpecialZBNothing;

        //仅选择统计口径的
        //0仅调和口径，1仅中央口径，2仅地方口径
        Dictionary<string, int> SpecialZB;

        #region 数据定义
        /// <summary>
        /// The view subscribes to these events, and each command method tests for a subscriber
        /// first, so a command with no listener does nothing.
        /// </summary>
        public event Action<double> ZBCXMoneyCmdHandler;
        public event Action<string> AreaListCmdHandler;
        public event Action ZBSelectCmdHandler;
        public event Action<string, string, string, double> ZBCXInforOKCmdHandler;
        public event Action ZBCXInforNoCmdHandler;

        /// <summary>
        /// 选择地区后回调，参数为地区代码
        /// </summary>
        public event Action<string> SelectDQDMHandler;

        /// <summary>
        /// Serves as a cache for SetDQMC, which refetches the region record only when the code
        /// changes; the setter raises no change notification.
        /// </summary>
        private ModelRegionInfo _SelectedRegionInfo = null;
        public ModelRegionInfo SelectedRegionInfo
        {
            get { return _SelectedRegionInfo; }
            set
            {
                _SelectedRegionInfo = value;
            }
        }

        private string _DefaultDQDM = null;

        public string Lsgxdm { get { return _Lsgxdm; } set { _Lsgxdm = value; this.RaisePropertyChanged("Lsgxdm"); } }
        /// <summary>
        /// Starts as "0" to match HejiCheck starting as true, so an untouched form sends the total
        /// scope.
        /// </summary>
        string lsjbdm = "0";
        private string _Lsgxdm = "3";
        /// <summary>
        /// Starts at 1 to match YuanCheck starting as true.
        /// </summary>
        double _Moneychange = 1;
        /// <summary>
        /// Moneychange is a multiplier, not a divisor: 1 yuan, 0.001 thousand, 0.0001 ten-thousand,
        /// 0.00000001 hundred-million; the setter raises no change notification.
        /// </summary>
        public double Moneychange { get { return _Moneychange; } set { _Moneychange = value; } }
        public string DefaultDQDM { get { return _DefaultDQDM; } set { _DefaultDQDM = value; this.RaisePropertyChanged("DefaultDQDM"); } }

        /// <summary>
        /// Created on the first non-empty DQDM assignment and reused after that.
        /// </summary>
        RegionCodeValidation dqdmValidation = null;
        private string _DQDM;
        public string DQDM
        {
            get
            {
                return _DQDM;
            }
            set
            {
                // DQMC is cleared on every assignment so a stale name never survives a code
                // change; it is refilled only when validation passes.
                _DQDM = value;
                DQMC = string.Empty;
                if (!string.IsNullOrEmpty(_DQDM))
                {
                    //用户需要进行地区代码格式验证
                    if (dqdmValidation == null)
                    {
                        dqdmValidation = new RegionCodeValidation();
                    }
                    // The validator is re-seeded with the logged-in account's code on each
                    // assignment, so the allowed range follows the current account.
                    dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    if (!dqdmValidation.Validate(_DQDM))
                    {
                        // DQMC was already emptied above, so a failed code also leaves the name
                        // blank, and CheckData then blocks OK.
                        SetDataError("DQDM", dqdmValidation.Message);
                    }
                    else
                    {
                        ClearDataError("DQDM");
                        // SetDQMC can set the DQDM error again right after this clear, if the
                        // lookup finds no exact match.
                        SetDQMC(_DQDM);
                    }
                }
                else
                {
                    // An empty code is flagged through the indexer rather than SetDataError, and
                    // SetDQMC is not called, so DQMC stays empty.
                    this["DQDM"] = "地区代码不能为空";
                }
                // Raised in every branch, after DQMC has already been updated, so bindings see the
                // new name before the new code.
                this.RaisePropertyChanged("DQDM");
            }
        }

        private string _DQMC;
        public string DQMC
        {
            get { return _DQMC; }
            set { _DQMC = value; this.RaisePropertyChanged("DQMC"); }
        }

        private string _TableName;
        /// <summary>
        /// The setter raises no notification, and CheckTableName reads this value directly, so it
        /// must be assigned before CheckTableName is called.
        /// </summary>
        public string TableName { get { return _TableName; } set { _TableName = value; } }

        private string _ZBSelectData;
        /// <summary>
        /// CheckData requires this to be non-blank before OK goes through.
        /// </summary>
        public string ZBSelectData { get { return _ZBSelectData; } set { _ZBSelectData = value; this.RaisePropertyChanged("ZBSelectData"); } }

        private string _ZBMC;
        public string ZBMC { get { return _ZBMC; } set { _ZBMC = value; this.RaisePropertyChanged("ZBMC"); } }

        /// <summary>
        /// CheckTableName and InitData set these enabled flags; the remaining scope checks are left
        /// to the bound controls.
        /// </summary>
        bool _HejiEnabled = true;
        public bool HejiEnabled { get { return _HejiEnabled; } set { _HejiEnabled = value; this.RaisePropertyChanged("HejiEnabled"); } }
        bool _ZYEnabled = true;
        public bool ZYEnabled { get { return _ZYEnabled; } set { _ZYEnabled = value; this.RaisePropertyChanged("ZYEnabled"); } }
        bool _DFEnabled = true;
        public bool DFEnabled { get { return _DFEnabled; } set { _DFEnabled = value; this.RaisePropertyChanged("DFEnabled"); } }

        /// <summary>
        /// Only one of the three scope checks is meant to be true at a time; CheckTableName
        /// restores that rule when it runs.
        /// </summary>
        bool _HejiCheck = true;
        public bool HejiCheck { get { return _HejiCheck; } set { _HejiCheck = value; this.RaisePropertyChanged("HejiCheck"); } }

        private bool _ZYCheck = false;
        public bool ZYCheck { get { return _ZYCheck; } set { _ZYCheck = value; this.RaisePropertyChanged("ZYCheck"); } }

        private bool _DFCheck = false;
        public bool DFCheck { get { return _DFCheck; } set { _DFCheck = value; this.RaisePropertyChanged("DFCheck"); } }

        /// <summary>
        /// The unit commands below change only Moneychange, so these check boxes and the factor
        /// stay in step only through the bindings that fire both.
        /// </summary>
        bool _YuanCheck = true;
        public bool YuanCheck { get { return _YuanCheck; } set { _YuanCheck = value; this.RaisePropertyChanged("YuanCheck"); } }

        private bool _QianYuanCheck;
        public bool QianYuanCheck { get { return _QianYuanCheck; } set { _QianYuanCheck = value; this.RaisePropertyChanged("QianYuanCheck"); } }

        private bool _WanYuanCheck;
        public bool WanYuanCheck { get { return _WanYuanCheck; } set { _WanYuanCheck = value; this.RaisePropertyChanged("WanYuanCheck"); } }

        private bool _YiYuanCheck;
        public bool YiYuanCheck { get { return _YiYuanCheck; } set { _YiYuanCheck = value; this.RaisePropertyChanged("YiYuanCheck"); } }

        public RelayCommand YuanCheckCmd { get; set; }
        public RelayCommand QianYuanCheckCmd { get; set; }
        public RelayCommand WanYuanCheckCmd { get; set; }
        public RelayCommand YiYuanCheckCmd { get; set; }

        private RelayCommand _HejiCheckCmd;
        public RelayCommand HejiCheckCmd { get { return _HejiCheckCmd; } set { _HejiCheckCmd = value; } }

        private RelayCommand _ZhongyangCheckedCmd;
        public RelayCommand ZhongyangCheckedCmd { get { return _ZhongyangCheckedCmd; } set { _ZhongyangCheckedCmd = value; } }

        private RelayCommand _DifangCheckedCmd;
        public RelayCommand DifangCheckedCmd { get { return _DifangCheckedCmd; } set { _DifangCheckedCmd = value; } }

        /// <summary>
        /// Bound to OnSelectDQDM in the constructor, so it raises SelectDQDMHandler.
        /// </summary>
        public RelayCommand AreaListCmd { get; set; }

        private RelayCommand _ZBSelectCmd;
        public RelayCommand ZBSelectCmd { get { return _ZBSelectCmd; } set { _ZBSelectCmd = value; } }

        private RelayCommand _ZBCXInforOKCmd;
        public RelayCommand ZBCXInforOKCmd { get { return _ZBCXInforOKCmd; } set { _ZBCXInforOKCmd = value; } }

        private RelayCommand _ZBCXInforNoCmd;
        public RelayCommand ZBCXInforNoCmd { get { return _ZBCXInforNoCmd; } set { _ZBCXInforNoCmd = value; } }

        private RelayCommand _ZBCXMoneyCmd;

        public RelayCommand ZBCXMoneyCmd { get { return _ZBCXMoneyCmd; } set { _ZBCXMoneyCmd = value; } }
        #endregion

        #region 构造函数
        /// <summary>
        /// DQDM is assigned before the commands and the special-table lookups exist; its setter
        /// needs neither.
        /// </summary>
        public zbdbViewModel()
        {
            //地区代码初始化
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                // Assigning through the property runs validation and name lookup, so the initial
                // region name is filled in the constructor.
                this.DQDM = UserContext.Instance.Account.DQDM;
            }

            // None of these commands has a can-execute check, so every one of them is always
            // enabled.
            AreaListCmd = new RelayCommand(OnSelectDQDM);
            HejiCheckCmd = new RelayCommand(HejiCheckCmdExecute);
            ZhongyangCheckedCmd = new RelayCommand(ZhongyangCheckedCmdExecute);
            DifangCheckedCmd = new RelayCommand(DifangCheckedCmdExecute);

            YuanCheckCmd = new RelayCommand(YuanCheckedCmdExecute);
            QianYuanCheckCmd = new RelayCommand(QianYuanCheckedCmdExecute);
            WanYuanCheckCmd = new RelayCommand(WanYuanCheckedCmdExecute);
            YiYuanCheckCmd = new RelayCommand(YiYuanCheckedCmdExecute);

            ZBSelectCmd = new RelayCommand(ZBSelectCmdExecute);
            ZBCXInforOKCmd = new RelayCommand(ZBCXInforOKCmdExecute);
            ZBCXInforNoCmd = new RelayCommand(ZBCXInforNoCmdExecute);
            ZBCXMoneyCmd = new RelayCommand(ZBCXMoneyCmdExecute);

            //不需要选择性别和基本建设的
            SpecialZBNothing = new List<string>();
            // SpecialZB maps a table name to its fixed scope code, which CheckTableName uses as
            // its return value and as its case.
            SpecialZB = new Dictionary<string, int>();
            // Tables in this list take no scope at all; CheckTableName checks this list before
            // SpecialZB.
            SpecialZBNothing.Add("Z1");
            // Each name here is kept in upper case, because CheckTableName compares names exactly.
            SpecialZBNothing.Add("Z1F");
            SpecialZBNothing.Add("Z8_1");
            SpecialZBNothing.Add("Z8_2");
            SpecialZBNothing.Add("Z9");
            SpecialZBNothing.Add("Z10");
            //仅选择统计口径的
            //0仅调和口径，1仅中央口径，2仅地方口径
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
            // Every value in this table is 1 or 2; the Z7 series alternates between central and
            // local, and the others are local only.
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
        #endregion

        #region 命令执行
        /// <summary>
        /// Passes the current code, which may be null or empty, so the receiver must handle both.
        /// </summary>
        private void OnSelectDQDM()
        {
            if (this.SelectDQDMHandler != null)
            {
                this.SelectDQDMHandler(this.DQDM);
            }
        }

        /// <summary>
        /// Hands the current factor to the receiver, for example 0.0001 after the ten-thousand-yuan
        /// command has run.
        /// </summary>
        private void  ZBCXMoneyCmdExecute()
        {
            if (ZBCXMoneyCmdHandler != null)
            {
                ZBCXMoneyCmdHandler(Moneychange);
            }
        }

        /// <summary>
        /// 判断表名是否指定口径
        /// 0，1,2 代表仅和、仅中央、仅地方指定的口径
        /// 3，什么都没有
        /// -1，什么都不仅指定
        /// </summary>
        /// <returns></returns>
        public int CheckTableName()
        {
            // -1 stays as the result when the table is in neither lookup, meaning the user may
            // pick any scope.
            int result = -1;
            for (int i = 0; i < SpecialZBNothing.Count; i++)
            {
                // Comparison is exact and case-sensitive, so TableName must match these upper-case
                // entries as written.
                if (SpecialZBNothing[i] == this.TableName)
                {
                    // An empty lsjbdm is what gets passed on for these tables, so a later OK sends
                    // an empty scope.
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
            // Dictionary lookup throws on a null key, so TableName must be non-null by this point;
            // an empty string falls through to the general case.
            if (SpecialZB.ContainsKey(this.TableName))
            {

                // For example, "Z7_1" gives 1: only the central box is enabled and checked, lsjbdm
                // becomes "1", and the method returns 1.
                result = SpecialZB[this.TableName];
                switch (result)
                {
                    case 0:
                        HejiEnabled = true;
                        ZYEnabled = false;
                        DFEnabled = false;
                        HejiCheck = true;
                        ZYCheck = false;
                        DFCheck = false;
                        lsjbdm = "0";
                        break;
                    case 1:
                        HejiCheck = false;
                        ZYCheck = true;
                        DFCheck = false;
                        HejiEnabled = false;
                        ZYEnabled = true;
                        DFEnabled = false;
                        lsjbdm = "1";
                        break;
                    case 2:
                        HejiCheck = false;
                        ZYCheck = false;
                        DFCheck = true;
                        HejiEnabled = false;
                        ZYEnabled = false;
                        DFEnabled = true;
                        lsjbdm = "2";
                        break;
                    // Only reached if a SpecialZB entry holds a value outside 0 to 2.
                    default:
                        MessageBox.Show("数据库检验出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        return result;
                }
                return result;
            }
            //将统计口径设置为可用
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
                // When no box is checked, the form falls back to the total scope so that lsjbdm is
                // never left empty here.
                lsjbdm = "0";
                HejiCheck = true;
                ZYCheck = false;
                DFCheck = false;
            }
            return result;
        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        public void InitData()
        {
            // Resets the scope boxes to their constructor defaults; the money unit is not reset.
            HejiEnabled = true;
            ZYEnabled = true;
            DFEnabled = true;
            HejiCheck = true;
            ZYCheck = false;
            DFCheck = false;

            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                // Reassigning runs validation and the name lookup again, and refreshes DQMC and
                // any error.
                this.DQDM = UserContext.Instance.Account.DQDM;
            }
            // Blanking these means CheckData refuses OK until a table is chosen again.
            ZBSelectData = string.Empty;
            ZBMC = string.Empty;
            TableName = string.Empty;
            // HejiCheck is set again together with lsjbdm so the check box and the scope code
            // agree after reset.
            HejiCheck = true;
            lsjbdm = "0";
        }

        /// <summary>
        /// Checks run in the order region code, region name, table number, table name, database
        /// table name; text that is only whitespace counts as empty.
        /// </summary>
        private bool CheckData()
        {
            if (this.DQDM == null || this.DQDM.Trim().Length == 0)
            {
                MessageBox.Show("地区代码为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            if (this.DQMC == null || this.DQMC.Trim().Length == 0)
            {
                MessageBox.Show("地区名称为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            if (this.ZBSelectData == null || this.ZBSelectData.Trim().Length == 0)
            {
                MessageBox.Show("综表表号为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            if (this.ZBMC == null || this.ZBMC.Trim().Length == 0)
            {
                MessageBox.Show("综表名称为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            if (this.TableName == null || this.TableName.Trim().Length == 0)
            {
                MessageBox.Show("综表数据库名为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Public entry that runs the same path as ZBCXInforOKCmd, including CheckData and its
        /// message boxes.
        /// </summary>
        public void OnOKCmd()
        {
            ZBCXInforOKCmdExecute();
        }
        private void ZBCXInforOKCmdExecute()
        {
            // The handler fires only after every field passes CheckData; each failed check shows
            // its own message and stops at the first.
            if (this.CheckData())
            {
                if (ZBCXInforOKCmdHandler != null)
                {
                    // Arguments are passed as region code, scope code, table name, money factor;
                    // the receiver's parameters are named in the order region, table, scope,
                    // factor.
                    ZBCXInforOKCmdHandler(DQDM, lsjbdm, TableName, this.Moneychange);
                }
            }
        }

        /// <summary>
        /// Only raises the event, and resets nothing in the form.
        /// </summary>
        private void ZBCXInforNoCmdExecute()
        {
            if (ZBCXInforNoCmdHandler != null)
            {
                ZBCXInforNoCmdHandler();
            }
        }

        /// <summary>
        /// Raises AreaListCmdHandler with the current code.
        /// </summary>
        private void AreaListCmdExecute()
        {
            if (AreaListCmdHandler != null)
            {
                AreaListCmdHandler(DQDM);
            }
        }

        /// <summary>
        /// Opening the table chooser is left to the subscriber, which must fill ZBSelectData, ZBMC
        /// and TableName itself.
        /// </summary>
        private void ZBSelectCmdExecute()
        {
            if (ZBSelectCmdHandler != null)
            {
                ZBSelectCmdHandler();
            }
        }

        private void HejiCheckCmdExecute()
        {
            // These commands change only the scope code; the check box state is bound separately
            // and is not touched here.
            lsjbdm = "0";
        }

        private void ZhongyangCheckedCmdExecute()
        {
            lsjbdm = "1";
        }

        private void DifangCheckedCmdExecute()
        {
            lsjbdm = "2";
        }

        /// <summary>
        /// The unit commands neither raise notifications nor touch the check boxes; the factor
        /// multiplies amounts, for example 12,345,678 × 1 stays 12,345,678.
        /// </summary>
        private void YuanCheckedCmdExecute()
        {
            Moneychange = 1;
        }

        /// <summary>
        /// For example, 12,345,678 yuan × 0.001 gives 12,345.678 thousand yuan.
        /// </summary>
        private void QianYuanCheckedCmdExecute()
        {
            Moneychange = 0.001;
        }

        private void WanYuanCheckedCmdExecute()
        {
            // For example, 12,345,678 yuan × 0.0001 gives 1,234.5678 ten-thousand yuan.
            Moneychange = 0.0001;
        }

        private void YiYuanCheckedCmdExecute()
        {
            // For example, 1,234,567,890 yuan × 0.00000001 gives 12.3456789 hundred-million yuan.
            Moneychange = 0.00000001;
        }

        /// <summary>
        /// 根据地区代码，设置DQMC的值
        /// 简略设置，需要在每次DQDM改变后进行调用
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        private void SetDQMC(string dqdm)
        {
            // If no data access is resolved, the method returns with DQMC still empty from the
            // DQDM setter and no error set, so only CheckData catches it.
            IDALRegion dal = DataAccess.DALResolver.Instance.Resolve<IDALRegion>();
            if (dal == null)
            {
                return;
            }
            // The lookup returns every region whose code starts with dqdm, so a prefix can match
            // many rows; an exact, case-insensitive match is required below.
            List<GenericKV<string, string>> lstName = dal.SelectRegionNamesStartWith(dqdm, false);
            // A null or empty result drops through to the error at the end of the method.
            if (lstName != null && lstName.Count > 0)
            {
                // Codes are compared whole and without regard to case, so "11" passes only if some
                // returned row's code equals "11" itself.
                if (!lstName.Exists(item => { return string.Compare(item.Key1, dqdm, true) == 0; }))
                {
                    SetDataError("DQDM", "地区代码错误");
                    DQMC = string.Empty;
                    return;
                }
                // The full region record is fetched again only when the code differs from the
                // cached one.
                if (SelectedRegionInfo == null || string.Compare(SelectedRegionInfo.DQDM, dqdm, true) != 0)
                {
                    // The fetched record replaces the cache even when the region is unchanged
                    // apart from letter case.
                    this.SelectedRegionInfo = dal.Select(dqdm, false, "regioninfo", "");
                }
                {
                    // Names are joined and split on commas and the last piece is taken, so a name
                    // containing a comma yields only its trailing part; for names "A","B" the
                    // result is "B".
                    string tempDqdm = string.Empty;
                    lstName.ForEach(item => { tempDqdm += item.Key2 + ","; });
                    string[] tempDqdms = tempDqdm.TrimEnd(',').Split(",".ToCharArray());
                    DQMC = tempDqdms[tempDqdms.Length - 1];
                }
                // Reached only after an exact match was found and DQMC was filled.
                ClearDataError("DQDM");
                return;
            }
            // Reached when the lookup returns no rows at all; this is the same outcome as a prefix
            // match with no exact code.
            SetDataError("DQDM", "地区代码错误");
            DQMC = string.Empty;
        }
        #endregion
    }

}
