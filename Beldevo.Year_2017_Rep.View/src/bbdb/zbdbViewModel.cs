/*
 * Holds the state of a dialog that picks a region code, a comprehensive table, a caliber (total,
 * central or local) and a money unit, and hands these choices to the view through events. Setting
 * DQDM checks the code against the signed-in account's region and, if it passes, looks up a region
 * name through the region data access layer into DQMC. CheckTableName reads TableName, so
 * TableName must be set before it is called; it uses the two fixed table collections built in the
 * constructor to enable, force or free the caliber check boxes and to set the caliber code.
 * Commands either record the caliber code and unit factor or raise events, and the OK command
 * raises ZBCXInforOKCmdHandler only after every field has been checked as filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beldevo.Year_2017_Rep.Common.Validation;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using IxvoLia.Model;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.View.bbdb
{
    /// <summary>
    /// Relies on ViewModelBase for RaisePropertyChanged, SetDataError, ClearDataError and the
    /// string indexer; the DQDM property and SetDQMC use the last three to keep an error entry
    /// under the key "DQDM".
    /// </summary>
    public class zbdbViewModel : ViewModelBase
    {
        /// <summary>
        /// 地区代码
        /// </summary>
        private IxvoLia.Model.ModelRegionInfo _SelectedRegionInfo;

        /// <summary>
        /// 地区信息
        /// </summary>
        public IxvoLia.Model.ModelRegionInfo SelectedRegionInfo
        {
            get { return this._SelectedRegionInfo; }
            set
            {
                // No change notification is raised here; SetDQMC is the only code in this class
                // that assigns this property.
                this._SelectedRegionInfo = value;
            }
        }

        /// <summary>
        /// 地区代码
        /// </summary>
        private string _DefaultDQDM;

        /// <summary>
        /// 地区代码
        /// </summary>
        public string DefaultDQDM
        {
            get { return this._DefaultDQDM; }
            set
            {
                this._DefaultDQDM = value;
                this.RaisePropertyChanged("DefaultDQDM");
            }
        }

        /// <summary>
        /// 地区代码校验器
        /// </summary>
        private RegionCodeValidation dqdmValidation;

        /// <summary>
        /// 地区代码
        /// </summary>
        private string _DQDM;

        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDM
        {
            get { return this._DQDM; }
            set
            {
                // The new code is stored first, so the validator and SetDQMC both read the value
                // the user just entered.
                this._DQDM = value;
                // The name is cleared before any check, so an empty, invalid or unresolved code
                // never keeps the previous region's name; CheckData then rejects the empty name.
                this.DQMC = string.Empty;
                if (!string.IsNullOrEmpty(this._DQDM))
                {
                    // The validator is created on the first non-empty code and reused for every
                    // later set.
                    if (this.dqdmValidation == null)
                    {
                        this.dqdmValidation = new RegionCodeValidation();
                    }
                    // The account's code is copied in on every set, so the check always uses the
                    // current account; this needs UserContext.Instance.Account to be non-null
                    // whenever a non-empty code is assigned.
                    dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    if (!this.dqdmValidation.Validate(this._DQDM))
                    {
                        this.SetDataError("DQDM", this.dqdmValidation.Message);
                    }
                    else
                    {
                        this.ClearDataError("DQDM");
                        // SetDQMC can set the "DQDM" error again if the lookup rejects the code,
                        // so a code may pass the validator and still end up in error.
                        SetDQMC(this._DQDM);
                    }
                }
                else
                {
                    // A null or empty code skips the validator and the lookup; the message is
                    // stored through the indexer under "DQDM" and DQMC stays empty.
                    this["DQDM"] = "地区代码不能为空";
                }
                // Notification is raised last, after the error state and DQMC have been updated,
                // so bindings read the final state.
                this.RaisePropertyChanged("DQDM");
            }
        }

        /// <summary>
        /// 地区名称
        /// </summary>
        private string _DQMC;

        /// <summary>
        /// 地区名称
        /// </summary>
        public string DQMC
        {
            get { return this._DQMC; }
            set
            {
                this._DQMC = value;
                this.RaisePropertyChanged("DQMC");
            }
        }

        /// <summary>
        /// 价表库名
        /// </summary>
        private string _TableName;

        /// <summary>
        /// 价表库名
        /// </summary>
        public string TableName
        {
            get { return this._TableName; }
            set
            {
                // No change notification; the value is read by CheckTableName and CheckData and is
                // passed out by the OK command.
                this._TableName = value;
            }
        }

        /// <summary>
        /// 综表表号
        /// </summary>
        private string _ZBSelectData;

        /// <summary>
        /// 综表表号
        /// </summary>
        public string ZBSelectData
        {
            get { return this._ZBSelectData; }
            set
            {
                this._ZBSelectData = value;
                this.RaisePropertyChanged("ZBSelectData");
            }
        }

        /// <summary>
        /// 综表名称
        /// </summary>
        private string _ZBMC;

        /// <summary>
        /// 综表名称
        /// </summary>
        public string ZBMC
        {
            get { return this._ZBMC; }
            set
            {
                this._ZBMC = value;
                this.RaisePropertyChanged("ZBMC");
            }
        }

        /// <summary>
        /// 口径合计是否可用
        /// </summary>
        private bool _HejiEnabled = true;

        /// <summary>
        /// 口径合计是否可用
        /// </summary>
        public bool HejiEnabled
        {
            get { return this._HejiEnabled; }
            set
            {
                this._HejiEnabled = value;
                this.RaisePropertyChanged("HejiEnabled");
            }
        }
        /// <summary>
        /// 中央是否可用
        /// </summary>
        private bool _ZYEnabled = true;

        /// <summary>
        /// 中央是否可用
        /// </summary>
        public bool ZYEnabled
        {
            get { return this._ZYEnabled; }
            set
            {
                this._ZYEnabled = value;
                this.RaisePropertyChanged("ZYEnabled");
            }
        }

        /// <summary>
        /// 地方是否可用
        /// </summary>
        private bool _DFEnabled = true;

        /// <summary>
        /// 地方是否可用
        /// </summary>
        public bool DFEnabled
        {
            get { return this._DFEnabled; }
            set
            {
                this._DFEnabled = value;
                this.RaisePropertyChanged("DFEnabled");
            }
        }

        /// <summary>
        /// 口径合计
        /// </summary>
        private bool _HejiCheck = true;

        /// <summary>
        /// 口径合计
        /// </summary>
        public bool HejiCheck
        {
            get { return this._HejiCheck; }
            set
            {
                this._HejiCheck = value;
                this.RaisePropertyChanged("HejiCheck");
            }
        }

        /// <summary>
        /// 中央
        /// </summary>
        private bool _ZYCheck;

        /// <summary>
        /// 中央
        /// </summary>
        public bool ZYCheck
        {
            get { return this._ZYCheck; }
            set
            {
                this._ZYCheck = value;
                this.RaisePropertyChanged("ZYCheck");
            }
        }

        /// <summary>
        /// 地方
        /// </summary>
        private bool _DFCheck;

        /// <summary>
        /// 地方
        /// </summary>
        public bool DFCheck
        {
            get { return this._DFCheck; }
            set
            {
                this._DFCheck = value;
                this.RaisePropertyChanged("DFCheck");
            }
        }

        /// <summary>
        /// 元
        /// </summary>
        private bool _YuanCheck = true;

        /// <summary>
        /// 元
        /// </summary>
        public bool YuanCheck
        {
            get { return this._YuanCheck; }
            set
            {
                this._YuanCheck = value;
                this.RaisePropertyChanged("YuanCheck");
            }
        }

        /// <summary>
        /// 千元
        /// </summary>
        private bool _QianYuanCheck;

        /// <summary>
        /// 千元
        /// </summary>
        public bool QianYuanCheck
        {
            get { return this._QianYuanCheck; }
            set
            {
                this._QianYuanCheck = value;
                this.RaisePropertyChanged("QianYuanCheck");
            }
        }

        /// <summary>
        /// 万元
        /// </summary>
        private bool _WanYuanCheck;

        /// <summary>
        /// 万元
        /// </summary>
        public bool WanYuanCheck
        {
            get { return this._WanYuanCheck; }
            set
            {
                this._WanYuanCheck = value;
                this.RaisePropertyChanged("WanYuanCheck");
            }
        }

        /// <summary>
        /// 亿元
        /// </summary> 
        private bool _YiYuanCheck;

        /// <summary>
        /// 亿元
        /// </summary>
        public bool YiYuanCheck
        {
            get { return this._YiYuanCheck; }
            set
            {
                this._YiYuanCheck = value;
                this.RaisePropertyChanged("YiYuanCheck");
            }
        }


        /// <summary>
        /// 元命令
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand YuanCheckCmd { get; set; }

        /// <summary>
        /// 千元命令
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand QianYuanCheckCmd { get; set; }

        /// <summary>
        /// 万元命令
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand WanYuanCheckCmd { get; set; }

        /// <summary>
        /// 亿元命令
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand YiYuanCheckCmd { get; set; }

        /// <summary>
        /// 合计命令
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand _HejiCheckCmd;

        /// <summary>
        /// 合计命令
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand HejiCheckCmd
        {
            get { return this._HejiCheckCmd; }
            set
            {
                this._HejiCheckCmd = value;
            }
        }


        /// <summary>
        /// 中央命令
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand _ZhongyangCheckedCmd;
        //中央
        public GalaSoft.MvvmLight.Command.RelayCommand ZhongyangCheckedCmd
        {
            get { return this._ZhongyangCheckedCmd; }
            set
            {
                this._ZhongyangCheckedCmd = value;
            }
        }


        /// <summary>
        /// 地方命令
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand _DifangCheckedCmd;
        //地方
        public GalaSoft.MvvmLight.Command.RelayCommand DifangCheckedCmd
        {
            get { return this._DifangCheckedCmd; }
            set
            {
                this._DifangCheckedCmd = value;
            }
        }

        /// <summary>
        /// (选择地区界面)确认按钮
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand AreaListCmd { get; set; }

        /// <summary>
        /// (综表表号)选择按钮
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand _ZBSelectCmd;

        /// <summary>
        /// (综表表号)选择按钮
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand ZBSelectCmd
        {
            get { return this._ZBSelectCmd; }
            set
            {
                this._ZBSelectCmd = value;
            }
        }

        /// <summary>
        /// 确定综表下载至本地
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand _ZBCXInforOKCmd;

        /// <summary>
        /// 确定综表下载至本地
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand ZBCXInforOKCmd
        {
            get { return this._ZBCXInforOKCmd; }
            set
            {
                this._ZBCXInforOKCmd = value;
            }
        }

        /// <summary>
        /// 取消综表下载至本地
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand _ZBCXInforNoCmd;

        /// <summary>
        /// 取消综表下载至本地
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand ZBCXInforNoCmd
        {
            get { return this._ZBCXInforNoCmd; }
            set
            {
                this._ZBCXInforNoCmd = value;
            }
        }

        /// <summary>
        /// 远程制表按钮
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand _ZBCXMoneyCmd;

        /// <summary>
        /// 远程制表按钮
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand ZBCXMoneyCmd
        {
            get { return this._ZBCXMoneyCmd; }
            set
            {
                this._ZBCXMoneyCmd = value;
            }
        }

        private string _Lsgxdm = "3";

        public string Lsgxdm
        {
            get { return this._Lsgxdm; }
            set
            {
                this._Lsgxdm = value;
                this.RaisePropertyChanged("Lsgxdm");
            }
        }

        /// <summary>
        /// 金额单位对应的转换值
        /// </summary>
        private double _Moneychange = 1;

        /// <summary>
        /// 金额单位对应的转换值
        /// </summary>
        public double Moneychange
        {
            // Starts at 1, the same factor the yuan command sets; the setter raises no
            // notification, so bindings are not told when a unit command changes it.
            get { return this._Moneychange; }
            set
            {
                this._Moneychange = value;
            }
        }

        /// <summary>
        /// 远程拉取制表数据命令
        /// </summary>
        private Action<double> zbcxMoneyCmdHandler;

        /// <summary>
        /// 远程拉取制表数据命令
        /// </summary>
        public event Action<double> ZBCXMoneyCmdHandler
        {
            add
            {
                // Lock-free subscription: the current delegate is read, a combined delegate is
                // built, and CompareExchange stores it only if the field still holds the value
                // that was read; otherwise the loop retries with the newer value, so concurrent
                // adds are not lost.
                var orig = this.zbcxMoneyCmdHandler;
                Action<double> cmp;
                do
                {
                    cmp = orig;
                    orig = System.Threading.Interlocked.CompareExchange(ref this.zbcxMoneyCmdHandler, (Action<double>)System.Delegate.Combine(cmp, value), cmp);
                } while (orig != cmp);
            }
            remove
            {
                // Same retry loop with Delegate.Remove; removing a handler that was never added
                // leaves the list unchanged, and removing the last one leaves the field null,
                // which the invoking methods check for.
                var orig = this.zbcxMoneyCmdHandler;
                Action<double> cmp;
                do
                {
                    cmp = orig;
                    orig = System.Threading.Interlocked.CompareExchange(ref this.zbcxMoneyCmdHandler, (Action<double>)System.Delegate.Remove(cmp, value), cmp);
                } while (orig != cmp);
            }
        }

        /// <summary>
        /// 地区代码栏选择按钮命令
        /// </summary>
        private Action<string> areaListCmdHandler;

        /// <summary>
        /// 地区代码栏选择按钮命令
        /// </summary>
        public event Action<string> AreaListCmdHandler
        {
            add
            {
                // Same CompareExchange retry pattern as ZBCXMoneyCmdHandler, applied to the
                // region-list delegate.
                var orig = this.areaListCmdHandler;
                Action<string> cmp;
                do
                {
                    cmp = orig;
                    orig = System.Threading.Interlocked.CompareExchange(ref this.areaListCmdHandler, (Action<string>)System.Delegate.Combine(cmp, value), cmp);
                } while (orig != cmp);
            }
            remove
            {
                // Mirrors the add accessor, using Delegate.Remove instead of Combine.
                var orig = this.areaListCmdHandler;
                Action<string> cmp;
                do
                {
                    cmp = orig;
                    orig = System.Threading.Interlocked.CompareExchange(ref this.areaListCmdHandler, (Action<string>)System.Delegate.Remove(cmp, value), cmp);
                } while (orig != cmp);
            }
        }

        /// <summary>
        /// 地综表表号选择按钮命令
        /// </summary>
        private Action zbSelectCmdHandler;

        /// <summary>
        /// 地综表表号选择按钮命令
        /// </summary>
        public event Action ZBSelectCmdHandler
        {
            add
            {
                // Same CompareExchange retry pattern, for the parameterless table-selection
                // delegate.
                var orig = this.zbSelectCmdHandler;
                Action cmp;
                do
                {
                    cmp = orig;
                    orig = System.Threading.Interlocked.CompareExchange(ref this.zbSelectCmdHandler, (Action)System.Delegate.Combine(cmp, value), cmp);
                } while (orig != cmp);
            }
            remove
            {
                // Mirrors the add accessor, using Delegate.Remove instead of Combine.
                var orig = this.zbSelectCmdHandler;
                Action cmp;
                do
                {
                    cmp = orig;
                    orig = System.Threading.Interlocked.CompareExchange(ref this.zbSelectCmdHandler, (Action)System.Delegate.Remove(cmp, value), cmp);
                } while (orig != cmp);
            }
        }

        /// <summary>
        /// 综表下载至本地OK命令
        /// </summary>
        private Action<string, string, string, double> zbcxInforOKCmdHandler;

        /// <summary>
        /// 综表下载至本地OK命令
        /// </summary>
        public event Action<string, string, string, double> ZBCXInforOKCmdHandler
        {
            add
            {
                // Same CompareExchange retry pattern, for the four-argument OK delegate that
                // receives code, caliber, table name and factor.
                var orig = this.zbcxInforOKCmdHandler;
                Action<string, string, string, double> cmp;
                do
                {
                    cmp = orig;
                    orig = System.Threading.Interlocked.CompareExchange(ref this.zbcxInforOKCmdHandler, (Action<string, string, string, double>)System.Delegate.Combine(cmp, value), cmp);
                } while (orig != cmp);
            }
            remove
            {
                // Mirrors the add accessor, using Delegate.Remove instead of Combine.
                var orig = this.zbcxInforOKCmdHandler;
                Action<string, string, string, double> cmp;
                do
                {
                    cmp = orig;
                    orig = System.Threading.Interlocked.CompareExchange(ref this.zbcxInforOKCmdHandler, (Action<string, string, string, double>)System.Delegate.Remove(cmp, value), cmp);
                } while (orig != cmp);
            }
        }

        /// <summary>
        /// 综表下载至本地No命令
        /// </summary>
        private Action zbcxInforNoCmdHandler;

        /// <summary>
        /// 综表下载至本地No命令
        /// </summary>
        public event Action ZBCXInforNoCmdHandler
        {
            add
            {
                // Same CompareExchange retry pattern, for the parameterless cancel delegate.
                var orig = this.zbcxInforNoCmdHandler;
                Action cmp;
                do
                {
                    cmp = orig;
                    orig = System.Threading.Interlocked.CompareExchange(ref this.zbcxInforNoCmdHandler, (Action)System.Delegate.Combine(cmp, value), cmp);
                } while (orig != cmp);
            }
            remove
            {
                // Mirrors the add accessor, using Delegate.Remove instead of Combine.
                var orig = this.zbcxInforNoCmdHandler;
                Action cmp;
                do
                {
                    cmp = orig;
                    orig = System.Threading.Interlocked.CompareExchange(ref this.zbcxInforNoCmdHandler, (Action)System.Delegate.Remove(cmp, value), cmp);
                } while (orig != cmp);
            }
        }

        /// <summary>
        /// Raised by OnSelectDQDM, which is the method AreaListCmd is bound to in the constructor.
        /// </summary>
        private Action<string> selectDQDMHandler;

        public event Action<string> SelectDQDMHandler
        {
            add
            {
                // Same CompareExchange retry pattern as the other events.
                var orig = this.selectDQDMHandler;
                Action<string> cmp;
                do
                {
                    cmp = orig;
                    orig = System.Threading.Interlocked.CompareExchange(ref this.selectDQDMHandler, (Action<string>)System.Delegate.Combine(cmp, value), cmp);
                } while (orig != cmp);
            }
            remove
            {
                // Mirrors the add accessor, using Delegate.Remove instead of Combine.
                var orig = this.selectDQDMHandler;
                Action<string> cmp;
                do
                {
                    cmp = orig;
                    orig = System.Threading.Interlocked.CompareExchange(ref this.selectDQDMHandler, (Action<string>)System.Delegate.Remove(cmp, value), cmp);
                } while (orig != cmp);
            }
        }

        //综表数组，存储没有口径值得综表
        private List<string> SpecialZBNothing;
        //综表map
        private Dictionary<string, int> SpecialZB;

        //口径代码
        private string lsjbdm = "0";

        /// <summary>
        /// DQDM is assigned before the commands and table collections are built, so validation and
        /// the name lookup run at construction time.
        /// </summary>
        public zbdbViewModel()
        {
            // Without a signed-in account the code stays null and no validation runs until DQDM is
            // set later.
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                this.DQDM = UserContext.Instance.Account.DQDM;
            }
            // Pressing this command raises SelectDQDMHandler through OnSelectDQDM, not
            // AreaListCmdHandler.
            this.AreaListCmd = new GalaSoft.MvvmLight.Command.RelayCommand(OnSelectDQDM);
            this.HejiCheckCmd = new GalaSoft.MvvmLight.Command.RelayCommand(HejiCheckCmdExecute);
            this.ZhongyangCheckedCmd = new GalaSoft.MvvmLight.Command.RelayCommand(ZhongyangCheckedCmdExecute);
            this.DifangCheckedCmd = new GalaSoft.MvvmLight.Command.RelayCommand(DifangCheckedCmdExecute);
            this.YuanCheckCmd = new GalaSoft.MvvmLight.Command.RelayCommand(YuanCheckedCmdExecute);
            this.QianYuanCheckCmd = new GalaSoft.MvvmLight.Command.RelayCommand(QianYuanCheckedCmdExecute);
            this.WanYuanCheckCmd = new GalaSoft.MvvmLight.Command.RelayCommand(WanYuanCheckedCmdExecute);
            this.YiYuanCheckCmd = new GalaSoft.MvvmLight.Command.RelayCommand(YiYuanCheckedCmdExecute);
            this.ZBSelectCmd = new GalaSoft.MvvmLight.Command.RelayCommand(ZBSelectCmdExecute);
            this.ZBCXInforOKCmd = new GalaSoft.MvvmLight.Command.RelayCommand(ZBCXInforOKCmdExecute);
            this.ZBCXInforNoCmd = new GalaSoft.MvvmLight.Command.RelayCommand(ZBCXInforNoCmdExecute);
            this.ZBCXMoneyCmd = new GalaSoft.MvvmLight.Command.RelayCommand(ZBCXMoneyCmdExecute);
            //无综表数组初始化
            SpecialZBNothing = new List<string>();
            // Keys are matched exactly and case-sensitively by the default string comparer; adding
            // a name that is already present throws ArgumentException when the view model is
            // built.
            SpecialZB = new Dictionary<string, int>();
            // Tables in this list have no caliber: CheckTableName disables all three caliber boxes
            // for them and returns 3.
            SpecialZBNothing.Add("Z1");
            SpecialZBNothing.Add("Z1F");
            SpecialZBNothing.Add("Z8_1");
            SpecialZBNothing.Add("Z8_2");
            SpecialZBNothing.Add("Z9");
            SpecialZBNothing.Add("Z10");
            //中央部分综表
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
            //地方部分综表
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

        private void OnSelectDQDM()
        {
            // Passes the current DQDM, which may be null or empty if no code has been entered.
            if (this.selectDQDMHandler != null)
            {
                this.selectDQDMHandler(this.DQDM);
            }
        }

        /// <summary>
        /// 远程制表
        /// </summary>
        private void ZBCXMoneyCmdExecute()
        {
            // Hands out the current unit factor, for example 0.001 after the thousand-yuan
            // command.
            if (zbcxMoneyCmdHandler != null)
            {
                zbcxMoneyCmdHandler(Moneychange);
            }
        }

        /// <summary>
        /// 检查综合表名称，选择对应的控件是否可用
        /// </summary>
        public int CheckTableName()
        {
            // -1 is returned for a table found in neither collection, in which case the user may
            // choose any caliber.
            int returnValue = -1;
            // The no-caliber list is checked first, so a name present in both collections would
            // take this branch.
            for (int i = 0; i < SpecialZBNothing.Count; i++)
            {
                if (SpecialZBNothing[i] == this.TableName)
                {
                    // The caliber code is cleared for these tables, so the OK event carries no
                    // caliber code for them.
                    this.lsjbdm = string.Empty;
                    this.HejiEnabled = false;
                    this.ZYEnabled = false;
                    this.DFEnabled = false;
                    this.HejiCheck = false;
                    this.ZYCheck = false;
                    this.DFCheck = false;
                    // Example: TableName "Z9" matches this list, so every box is disabled and
                    // unchecked and 3 is returned.
                    returnValue = 3;
                    return returnValue;
                }
            }
            // TableName must not be null here, because Dictionary.ContainsKey throws
            // ArgumentNullException on a null key; InitData sets it to an empty string.
            if (this.SpecialZB.ContainsKey(this.TableName))
            {
                returnValue = this.SpecialZB[this.TableName];
                switch (returnValue)
                {
                    // Only total is enabled and checked; no table is currently given this value.
                    case 0:
                        this.HejiEnabled = true;
                        this.ZYEnabled = false;
                        this.DFEnabled = false;
                        this.HejiCheck = true;
                        this.ZYCheck = false;
                        this.DFCheck = false;
                        this.lsjbdm = "0";
                        break;
                    // Example: "Z7_3" maps to 1, so only central is enabled and checked, lsjbdm
                    // becomes "1", and 1 is returned.
                    case 1:
                        this.HejiCheck = false;
                        this.ZYCheck = true;
                        this.DFCheck = false;
                        this.HejiEnabled = false;
                        this.ZYEnabled = true;
                        this.DFEnabled = false;
                        this.lsjbdm = "1";
                        break;
                    // Example: "Z2_3" maps to 2, so only local is enabled and checked, lsjbdm
                    // becomes "2", and 2 is returned.
                    case 2:
                        this.HejiCheck = false;
                        this.ZYCheck = false;
                        this.DFCheck = true;
                        this.HejiEnabled = false;
                        this.ZYEnabled = false;
                        this.DFEnabled = true;
                        this.lsjbdm = "2";
                        break;
                    // Any other stored value shows an error box and returns that value, with the
                    // flags and caliber code left as they were.
                    default:
                        System.Windows.MessageBox.Show("数据库检验出错！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return returnValue;
                }
                return returnValue;
            }
            // A table with no fixed caliber: all three boxes are enabled, the user's current
            // choice is kept, and -1 is returned.
            this.HejiEnabled = true;
            this.ZYEnabled = true;
            this.DFEnabled = true;
            // Precedence is total, then central, then local, and the others are cleared, so
            // exactly one box stays checked. Example: central and local both checked gives
            // central, local cleared, lsjbdm "1".
            if (HejiCheck == true)
            {
                this.ZYCheck = false;
                this.DFCheck = false;
                this.lsjbdm = "0";
            }
            else if (ZYCheck == true)
            {
                HejiCheck = false;
                DFCheck = false;
                this.lsjbdm = "1";
            }
            else if (DFCheck == true)
            {
                HejiCheck = false;
                ZYCheck = false;
                this.lsjbdm = "2";
            }
            else
            {
                // With nothing checked, the choice falls back to total.
                this.lsjbdm = "0";
                HejiCheck = true;
                ZYCheck = false;
                DFCheck = false;
            }
            return returnValue;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            // All three caliber boxes are enabled, with total checked, which matches the field
            // defaults.
            HejiEnabled = true;
            ZYEnabled = true;
            DFEnabled = true;
            HejiCheck = true;
            ZYCheck = false;
            DFCheck = false;
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                // Reassigning DQDM runs validation and the name lookup again, refreshing DQMC for
                // the account's region.
                DQDM = UserContext.Instance.Account.DQDM;
            }
            ZBSelectData = string.Empty;
            ZBMC = string.Empty;
            // An empty string rather than null, so a later CheckTableName call does not throw on
            // ContainsKey.
            TableName = string.Empty;
            HejiCheck = true;
            // The caliber code is reset to total, matching HejiCheck; the unit factor and unit
            // flags are not reset here.
            lsjbdm = "0";
        }

        /// <summary>
        /// 检验输入数据合法性
        /// </summary>
        private bool CheckData()
        {
            // Checks run in field order and stop at the first failure with a message box; Trim
            // makes a value of only spaces count as empty.
            if (DQDM == null || DQDM.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("地区代码为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }
            // DQMC is empty whenever the region lookup failed or the data access layer could not
            // be resolved, so an unresolved code blocks OK here.
            if (DQMC == null || DQMC.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("地区名称为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }
            if (ZBSelectData == null || ZBSelectData.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("综表表号为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }
            if (ZBMC == null || ZBMC.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("综表名称为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            } 
            // TableName is checked separately from ZBSelectData and ZBMC, since all three are set
            // independently.
            if (TableName == null || TableName.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("综表数据库名为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// OK按钮
        /// </summary>
        public void OnOKCmd()
        {
            // Gives callers outside the command binding the same validated path as pressing OK.
            this.ZBCXInforOKCmdExecute();
        }

        /// <summary>
        /// 确定下载综表至本地
        /// </summary>
        private void ZBCXInforOKCmdExecute()
        {
            // No event is raised when validation fails; the user has already seen the message box.
            if (CheckData())
            {
                if (zbcxInforOKCmdHandler != null)
                {
                    //lsjbdm：合计（0）、中央（1）、地方（2）
                    zbcxInforOKCmdHandler(DQDM, lsjbdm, TableName, Moneychange);
                }
            }
        }

        /// <summary>
        /// 取消下载综表至本地
        /// </summary>
        private void ZBCXInforNoCmdExecute()
        {
            if (zbcxInforNoCmdHandler != null)
            {
                // Nothing is validated or reset on cancel; subscribers decide what happens next.
                zbcxInforNoCmdHandler();
            }
        }

        /// <summary>
        /// 地区代码栏选择按钮命令
        /// </summary>
        private void AreaListCmdExecute()
        {
            if (areaListCmdHandler != null)
            {
                // Raises AreaListCmdHandler with the current DQDM.
                areaListCmdHandler(DQDM);
            }
        }

        /// <summary>
        /// 地综表表号选择按钮命令
        /// </summary>
        private void ZBSelectCmdExecute()
        {
            if (zbSelectCmdHandler != null)
            {
                // Carries no arguments; subscribers are expected to write the chosen table back
                // through ZBSelectData, ZBMC and TableName.
                zbSelectCmdHandler();
            }
        }

        #region

        /// <summary>
        /// 口径合计命令
        /// </summary>
        private void HejiCheckCmdExecute()
        {
            // Only the caliber code changes here; the check flags are set only by CheckTableName
            // and InitData in this class.
            lsjbdm = "0";
        }
        /// <summary>
        /// 中央命令
        /// </summary>
        private void ZhongyangCheckedCmdExecute()
        {
            // Sets the central caliber code that the OK event passes on.
            lsjbdm = "1";
        }
        /// <summary>
        /// 地方命令
        /// </summary>
        private void DifangCheckedCmdExecute()
        {
            // Sets the local caliber code that the OK event passes on.
            lsjbdm = "2";
        }

        /// <summary>
        /// 元命令
        /// </summary>
        private void YuanCheckedCmdExecute()
        {
            // The factor for each unit is the reciprocal of that unit's size in yuan; yuan itself
            // is 1.
            this.Moneychange = 1;
        }

        /// <summary>
        /// 千元命令
        /// </summary>
        private void QianYuanCheckedCmdExecute()
        {
            // One thousand-yuan unit is 1,000 yuan, so the factor is 1/1,000 = 0.001.
            this.Moneychange = 0.001;
        }

        /// <summary>
        /// 万元命令
        /// </summary>
        private void WanYuanCheckedCmdExecute()
        {
            // One ten-thousand-yuan unit is 10,000 yuan, so the factor is 1/10,000 = 0.0001.
            this.Moneychange = 0.0001;
        }

        /// <summary>
        /// 亿元命令
        /// </summary>
        private void YiYuanCheckedCmdExecute()
        {
            // One hundred-million-yuan unit is 100,000,000 yuan, so the factor is 1/100,000,000 =
            // 0.00000001.
            this.Moneychange = 0.00000001;
        }
        #endregion


        private void SetDQMC(string dqdm)
        {
            // The region data access object is resolved again on every call rather than kept in a
            // field.
            var dal = DataAccess.DALResolver.Instance.Resolve<IDALRegion>();
            // If no implementation is registered, the method returns silently: DQDM keeps the
            // error state the caller left, and DQMC stays empty as cleared by the DQDM setter.
            if (dal == null)
                return;
            var regionInfoDic = dal.SelectRegionNamesStartWith(dqdm, false);

            // A null or empty result goes to the else branch and marks the code as wrong.
            if (regionInfoDic != null && regionInfoDic.Count > 0)
            {
                // One returned entry must match the code exactly, ignoring case; entries that only
                // share the prefix are not enough. Example: entering "1101" when only "110101"
                // comes back is an error.
                if (!regionInfoDic.Exists((item) => { return string.Compare(item.Key1, dqdm, true) == 0; }))
                {
                    SetDataError("DQDM", "地区代码错误");
                    this.DQMC = string.Empty;
                    return;
                }

                // The entries' Key2 values are joined with commas here so that the last one can be
                // taken below.
                string tempDqdm = string.Empty;
                //获取当前地区选择节点
                if (this.SelectedRegionInfo == null || string.Compare(this.SelectedRegionInfo.DQDM, dqdm, true) != 0)
                    this.SelectedRegionInfo = dal.Select(dqdm, false, "regioninfo", "");
                // Example: Key2 values "A" and "B" build "A,B,".
                regionInfoDic.ForEach((item) => {
                    tempDqdm += item.Key2 + ",";
                });
                // Continuing the example, "A,B," is trimmed to "A,B" and split into ["A","B"]; a
                // Key2 value that itself contains a comma is split too.
                string[] temp = tempDqdm.TrimEnd(',').Split(",".ToCharArray());
                // DQMC becomes the last piece, "B" in the example, so the name always comes from
                // the last returned entry.
                this.DQMC = temp[temp.Length - 1];
                // Cleared only after a name is set, so a valid code ends with no error and a
                // non-empty DQMC.
                this.ClearDataError("DQDM");
            }
            else
            {
                // Marks the code as wrong and empties the name, so CheckData blocks OK for this
                // code.
                SetDataError("DQDM", "地区代码错误");
                this.DQMC = string.Empty;
            }
        }

    }
}
