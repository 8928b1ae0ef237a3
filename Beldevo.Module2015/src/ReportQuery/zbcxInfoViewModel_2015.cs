/*
 * Collects the inputs for a summary-table query dialog: an area code, a chosen summary table with
 * its database name, a level code held in lsjbdm, and a money scale factor. Bound commands either
 * set one of these values or raise an event for the host to handle, such as opening the area list
 * or the table browser. After a table is picked, CheckTableName locks or frees the total, central
 * and local options according to two fixed tables of names. On confirm, CheckData validates the
 * text fields, and if all are filled the OK event sends the area code, level code, database name
 * and factor to the listener.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Beldevo.Configuration;
using GalaSoft.MvvmLight.Command;
using Beldevo.Common;
using IxvoLia.CustomControl;


namespace Beldevo.Module2015.ReportQuery
{
    /// <summary>
    /// Holds the dialog state as bindable properties and turns command calls into field updates or
    /// events; it runs no query itself.
    /// </summary>
    public class zbcxInfoViewModel_2015 : ViewModelBaseWithCommand
    {
        #region Fields
        /// <summary>
        /// Factor the host multiplies amounts by. The unit commands set it to 1, 0.001, 0.0001 or
        /// 0.00000001, and it goes out with both the money event and the OK event.
        /// </summary>
        private double Moneychange = 1;
        /// <summary>
        /// Level code sent with the OK event: "0" for total, "1" for central, "2" for local, or an
        /// empty string after CheckTableName matches a table in SpecialZBNothing.
        /// </summary>
        private string lsjbdm = "0";
        
        /// <summary>
        /// 没有parentId并且不作为末级表的综表
        /// </summary>
        private List<string> SpecialZBNothing;

        /// <summary>
        /// 属于空表并且类型和parentid有要求的综表
        /// </summary>
        private Dictionary<string, int> SpecialZB;
        #endregion

        #region Default Value
        /// <summary>
        /// Starts empty, and within this class it is only read and written through DefaultDQDM.
        /// </summary>
        private string _DefaultDQDM = String.Empty;
        private string _DQDM;
        private string _DQMC;
        private string _TableName;
        private string _ZBSelectData;
        private string _ZBMC;

        private bool _HejiEnabled = true;
        private bool _ZYEnabled = true;
        private bool _DFEnabled = true;
        private bool _HejiCheck = true;
        private bool _ZYCheck = false;
        private bool _DFCheck = false;
        private bool _YuanCheck = true;
        private bool _QianYuanCheck = false;
        private bool _WanYuanCheck = false;
        private bool _YiYuanCheck = false;
        #endregion

        #region Property
       
        public string DefaultDQDM
        {
            get { return _DefaultDQDM; }
            set
            {
                _DefaultDQDM = value;
                RaisePropertyChanged("DefaultDQDM");
            }
        }


        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                RaisePropertyChanged("DQDM");
            }
        }

        /// <summary>
        /// 地区名称
        /// </summary>
        public string DQMC
        {
            get { return _DQMC; }
            set
            {
                _DQMC = value;
                RaisePropertyChanged("DQMC");
            }
        }

        /// <summary>
        /// 综表数据库名
        /// </summary>
        public string TableName
        {
            get { return _TableName; }
            // Unlike the other text properties, setting TableName raises no PropertyChanged, so a
            // bound control is not told of the new value.
            set
            {
                _TableName = value;
            }
        }

        /// <summary>
        /// 选中的综表序号
        /// </summary>
        public string ZBSelectData
        {
            get { return _ZBSelectData; }
            set
            {
                _ZBSelectData = value;
                RaisePropertyChanged("ZBSelectData");
            }
        }

        /// <summary>
        /// 选中的综表名称
        /// </summary>
        public string ZBMC
        {
            get { return _ZBMC; }
            set
            {
                _ZBMC = value;
                RaisePropertyChanged("ZBMC");
            }
        }

        /// <summary>
        /// The three Enabled flags are set by CheckTableName and InitData to lock or free the
        /// options a table allows.
        /// </summary>
        public bool HejiEnabled
        {
            get { return _HejiEnabled; }
            set
            {
                _HejiEnabled = value;
                RaisePropertyChanged("HejiEnabled");
            }
        }

        public bool ZYEnabled
        {
            get { return _ZYEnabled; }
            set
            {
                _ZYEnabled = value;
                RaisePropertyChanged("ZYEnabled");
            }
        }

        public bool DFEnabled
        {
            get { return _DFEnabled; }
            set
            {
                _DFEnabled = value;
                RaisePropertyChanged("DFEnabled");
            }
        }

        public bool HejiCheck
        {
            get { return _HejiCheck; }
            set
            {
                _HejiCheck = value;
                RaisePropertyChanged("HejiCheck");
            }
        }

        public bool ZYCheck
        {
            get { return _ZYCheck; }
            set
            {
                _ZYCheck = value;
                RaisePropertyChanged("ZYCheck");
            }
        }

        public bool DFCheck
        {
            get { return _DFCheck; }
            set
            {
                _DFCheck = value;
                RaisePropertyChanged("DFCheck");
            }
        }

        /// <summary>
        /// 元
        /// </summary>
        public bool YuanCheck
        {
            get { return _YuanCheck; }
            set
            {
                _YuanCheck = value;
                RaisePropertyChanged("YuanCheck");
            }
        }

        /// <summary>
        /// 千元
        /// </summary>
        public bool QianYuanCheck
        {
            get { return _QianYuanCheck; }
            set
            {
                _QianYuanCheck = value;
                RaisePropertyChanged("QianYuanCheck");
            }
        }

        /// <summary>
        /// 万元
        /// </summary>
        public bool WanYuanCheck
        {
            get { return _WanYuanCheck; }
            set
            {
                _WanYuanCheck = value;
                RaisePropertyChanged("WanYuanCheck");
            }
        }

        /// <summary>
        /// 亿元
        /// </summary>
        public bool YiYuanCheck
        {
            get { return _YiYuanCheck; }
            set
            {
                _YiYuanCheck = value;
                RaisePropertyChanged("YiYuanCheck");
            }
        }
        #endregion

        #region Commmand
        /// <summary>
        /// 元
        /// </summary>
        public RelayCommand YuanCheckCmd { get; set; }

        /// <summary>
        /// 千元
        /// </summary>
        public RelayCommand QianYuanCheckCmd { get; set; }

        /// <summary>
        /// 万元
        /// </summary>
        public RelayCommand WanYuanCheckCmd { get; set; }

        /// <summary>
        /// 亿元
        /// </summary>
        public RelayCommand YiYuanCheckCmd { get; set; }

        /// <summary>
        /// 合计
        /// </summary>
        public RelayCommand HejiCheckCmd
        {
            get { return _HejiCheckCmd; }
            set { _HejiCheckCmd = value; }
        }

        /// <summary>
        /// 中央
        /// </summary>
        public RelayCommand ZhongyangCheckedCmd
        {
            get { return _ZhongyangCheckedCmd; }
            set { _ZhongyangCheckedCmd = value; }
        }

        /// <summary>
        /// 地方
        /// </summary>
        public RelayCommand DifangCheckedCmd
        {
            get { return _DifangCheckedCmd; }
            set { _DifangCheckedCmd = value; }
        }

        /// <summary>
        /// 选择地区
        /// </summary>
        public RelayCommand AreaListCmd
        {
            get { return _AreaListCmd; }
            set { _AreaListCmd = value; }
        }

        /// <summary>
        /// 浏览综表
        /// </summary>
        public RelayCommand ZBSelectCmd
        {
            get { return _ZBSelectCmd; }
            set { _ZBSelectCmd = value; }
        }

        /// <summary>
        /// 提交
        /// </summary>
        public RelayCommand ZBCXInforOKCmd
        {
            get { return _ZBCXInforOKCmd; }
            set { _ZBCXInforOKCmd = value; }
        }
        /// <summary>
        /// 取消
        /// </summary>
        public RelayCommand ZBCXInforNoCmd
        {
            get { return _ZBCXInforNoCmd; }
            set { _ZBCXInforNoCmd = value; }
        }

        /// <summary>
        /// 钱换算
        /// </summary>
        public RelayCommand ZBCXMoneyCmd
        {
            get { return _ZBCXMoneyCmd; }
            set { _ZBCXMoneyCmd = value; }
        }
        #endregion

        #region Action
        /// <summary>
        /// 钱换算
        /// </summary>
        public event Action<double> ZBCXMoneyCmdHandler;

        /// <summary>
        /// 选择地区
        /// </summary>
        public event Action<string> AreaListCmdHandler;

        /// <summary>
        /// 浏览报表
        /// </summary>
        public event Action ZBSelectCmdHandler;

        /// <summary>
        /// 提交 
        /// </summary>
        public event Action<string, string, string, double> ZBCXInforOKCmdHandler;

        /// <summary>
        /// 取消
        /// </summary>
        public event Action ZBCXInforNoCmdHandler;
        #endregion

        #region Construct
        /// <summary>
        /// Wires each command to its handler and fills the two lookup tables that CheckTableName
        /// uses. InitData is not called here, so TableName stays null until it is set or InitData
        /// runs.
        /// </summary>
        public zbcxInfoViewModel_2015()
        {
            // The three level commands only rewrite lsjbdm. The HejiCheck, ZYCheck and DFCheck
            // flags are left to whatever binds them.
            HejiCheckCmd = new RelayCommand(HejiCheckCmdExecute);
            ZhongyangCheckedCmd = new RelayCommand(ZhongyangCheckedCmdExecute);
            DifangCheckedCmd = new RelayCommand(DifangCheckedCmdExecute);

            // The unit commands only change Moneychange. YuanCheck and the other unit flags are
            // not updated by these handlers.
            YuanCheckCmd = new RelayCommand(YuanCheckedCmdExecute);
            QianYuanCheckCmd = new RelayCommand(QianYuanCheckedCmdExecute);
            WanYuanCheckCmd = new RelayCommand(WanYuanCheckedCmdExecute);
            YiYuanCheckCmd = new RelayCommand(YiYuanCheckedCmdExecute);

            // These commands forward to events or to the validation path, and with no subscriber
            // attached they do nothing.
            AreaListCmd = new RelayCommand(AreaListCmdExecute);
            ZBSelectCmd = new RelayCommand(ZBSelectCmdExecute);
            ZBCXInforOKCmd = new RelayCommand(ZBCXInforOKCmdExecute);
            ZBCXInforNoCmd = new RelayCommand(ZBCXInforNoCmdExecute);
            ZBCXMoneyCmd = new RelayCommand(ZBCXMoneyCmdExecute);

            //没有parentId并且不作为末级表的综表
            SpecialZBNothing = new List<string> { "Z1", "Z1F","Z8_1", "Z8_2", "Z9","Z10"};

            //属于空表并且类型和parentid有要求的综表
            SpecialZB = new Dictionary<string, int> 
            {  
                {"Z2_3",2},{"Z2_3F",2},
                {"Z3_3",2},{"Z3_3F",2},
                {"Z3J_3",2},{"Z3J_3F",2},
                {"Z4_3",2},{"Z4_3F",2},
                {"Z4A_3",2},{"Z4A_3F",2},
                {"Z4B_3",2},{"Z4B_3F",2},
                {"Z4C_3",2},{"Z4C_3F",2},
                {"Z4J_3",2},{"Z4J_3F",2},
                {"Z4JA_3",2},{"Z4JA_3F",2},
                {"Z4JB_3",2},{"Z4JB_3F",2},
                {"Z4JC_3",2},{"Z4JC_3F",2},
                {"Z5_3",2},{"Z5_3F",2},
                {"Z6_3",2},{"Z6_3F",2},
                {"Z7_1",1},{"Z7_2",2},
                {"Z7_3",1},{"Z7_4",2},
                {"Z7_5",1},{"Z7_6",2},
                {"Z7_7",2},
                {"Z11_3",2},{"Z11_3F",2},
                {"Z12_3",2},{"Z12_3F",2},
                {"Z13_3",2},
                {"Z14_3",2},
                {"Z15_3",2}
            };
        }
        #endregion

        #region Method
        /// <summary>
        /// Raises the money event with the current factor, for example 0.0001 after WanYuanCheckCmd
        /// has run.
        /// </summary>
        private void ZBCXMoneyCmdExecute()
        {
            if (ZBCXMoneyCmdHandler != null)
            {
                ZBCXMoneyCmdHandler(Moneychange);
            }
        }

        /// <summary>
        /// 检验数据
        /// </summary>
        public int CheckTableName()
        {

            // Sets the level options from TableName and returns 3 for a table in SpecialZBNothing,
            // the SpecialZB value for a listed table, or -1 otherwise. TableName must not be null
            // once it misses SpecialZBNothing, because Dictionary.ContainsKey throws
            // ArgumentNullException on a null key. Example: "Z7_1" maps to 1, so only the central
            // option stays enabled and checked, lsjbdm becomes "1" and 1 is returned.
            int lsjbdmint = -1;
            // A table listed here gets no level at all. Every option is unchecked and disabled and
            // lsjbdm becomes empty, so the OK event then carries an empty level code.
            for (int i = 0; i < SpecialZBNothing.Count; i++)
            {
                if (SpecialZBNothing[i] == TableName)
                {
                    lsjbdm = string.Empty;
                    HejiEnabled = false;
                    ZYEnabled = false;
                    DFEnabled = false;
                    HejiCheck = false;
                    ZYCheck = false;
                    DFCheck = false;
                    lsjbdmint = 3;
                    return lsjbdmint;
                }
            }        

            // A name matched here forces a single level. For example, "Z2_3" maps to 2, which
            // leaves only the local option enabled and checked, with lsjbdm set to "2".
            if (SpecialZB.ContainsKey(TableName))
            {
                lsjbdmint = SpecialZB[TableName];
                switch (lsjbdmint)
                {
                    case 0:
                        {
                            HejiEnabled = true;
                            ZYEnabled = false;
                            DFEnabled = false;
                            HejiCheck = true;
                            ZYCheck = false;
                            DFCheck = false;
                            lsjbdm = "0";
                            break;
                        }
                    case 1:
                        {
                            HejiCheck = false;
                            ZYCheck = true;
                            DFCheck = false;
                            HejiEnabled = false;
                            ZYEnabled = true;
                            DFEnabled = false;
                            lsjbdm = "1";
                            break;
                        }
                    case 2:
                        {
                            HejiCheck = false;
                            ZYCheck = false;
                            DFCheck = true;
                            HejiEnabled = false;
                            ZYEnabled = false;
                            DFEnabled = true;
                            lsjbdm = "2";
                            break;
                        }
                    // Any value other than 0, 1 or 2 shows an error box and returns that value
                    // without changing the options or lsjbdm.
                    default:
                        {
                            MessageBox.Show("数据库检验出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            return lsjbdmint;
                        }
                }

                return lsjbdmint;
            }

            // For any other table all three options are enabled again, which also undoes a lock
            // left by an earlier CheckTableName call.
            HejiEnabled = true;
            ZYEnabled = true;
            DFEnabled = true;

            // Keeps the first checked option in the order total, central, local and clears the
            // others. So if both HejiCheck and DFCheck are true, total wins and lsjbdm becomes
            // "0".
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
                // With nothing checked, falls back to total so a level code is always set on this
                // path.
                lsjbdm = "0";
                HejiCheck = true;
                ZYCheck = false;
                DFCheck = false;
            }

            // Still -1 here, since only the two list lookups assign lsjbdmint.
            return lsjbdmint;
        }

        /// <summary>
        /// Resets the level options to total, takes the area code from the logged-in account when
        /// one exists, and clears the table selection. Moneychange, the unit flags, DQMC and
        /// DefaultDQDM keep their current values.
        /// </summary>
        public void InitData()
        {
            HejiEnabled = true;
            ZYEnabled = true;
            DFEnabled = true;
            HejiCheck = true;
            ZYCheck = false;
            DFCheck = false;

            // Without a context or an account, DQDM keeps its previous value.
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                DQDM = UserContext.Instance.Account.DQDM;
            }

            // Setting TableName to empty here is what keeps a later CheckTableName call from
            // passing a null key to the dictionary.
            ZBSelectData = string.Empty;
            ZBMC = string.Empty;
            TableName = string.Empty;
            HejiCheck = true;
            lsjbdm = "0";
        }

        /// <summary>
        /// Checks the five text fields in order and stops at the first one that is null, empty or
        /// whitespace only, showing a message that names it. Returns true only when all five have
        /// content.
        /// </summary>
        private bool CheckData()
        {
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

        /// <summary>
        /// Lets code outside the bindings run the same validate-then-raise path as the OK command.
        /// </summary>
        public void OnOKCmd()
        {
            ZBCXInforOKCmdExecute();
        }

        private void ZBCXInforOKCmdExecute()
        {
            // lsjbdm is not checked, so a table from SpecialZBNothing passes validation with an
            // empty level code.
            if (CheckData())
            {
                if (ZBCXInforOKCmdHandler != null)
                {
                    // Arguments go out as area code, level code, database name, then factor.
                    // ZBSelectData, ZBMC and DQMC are validated but not sent.
                    ZBCXInforOKCmdHandler(DQDM, lsjbdm, TableName, Moneychange);
                }
            }
        }

        /// <summary>
        /// Raises the cancel event; no state is reset here.
        /// </summary>
        private void ZBCXInforNoCmdExecute()
        {
            if (ZBCXInforNoCmdHandler != null)
            {
                ZBCXInforNoCmdHandler();
            }
        }

        /// <summary>
        /// Passes the current DQDM, which may be null or empty if InitData found no account.
        /// </summary>
        private void AreaListCmdExecute()
        {
            if (AreaListCmdHandler != null)
            {
                AreaListCmdHandler(DQDM);
            }
        }

        /// <summary>
        /// The table fields are not changed here; they change only when something sets
        /// ZBSelectData, ZBMC and TableName.
        /// </summary>
        private void ZBSelectCmdExecute()
        {
            if (ZBSelectCmdHandler != null)
            {
                ZBSelectCmdHandler();
            }
        }

        /// <summary>
        /// Like the central and local handlers below, this does not consult the enabled flags, so
        /// the code changes even for a table that CheckTableName has locked.
        /// </summary>
        private void HejiCheckCmdExecute()
        {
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
        /// Factor 1 leaves amounts in yuan.
        /// </summary>
        private void YuanCheckedCmdExecute()
        {
            Moneychange = 1;
        }

        /// <summary>
        /// An amount of 25,000 yuan times 0.001 gives 25 in thousands of yuan.
        /// </summary>
        private void QianYuanCheckedCmdExecute()
        {
            Moneychange = 0.001;
        }

        private void WanYuanCheckedCmdExecute()
        {
            // An amount of 25,000,000 yuan times 0.0001 gives 2,500 in ten-thousands of yuan.
            Moneychange = 0.0001;
        }

        private void YiYuanCheckedCmdExecute()
        {
            // An amount of 300,000,000 yuan times 0.00000001 gives 3 in hundreds of millions of
            // yuan.
            Moneychange = 0.00000001;
        }

        /// <summary>
        /// Backing fields for the command properties above; the constructor assigns each one
        /// through its property setter.
        /// </summary>
        private RelayCommand _HejiCheckCmd;
        private RelayCommand _ZhongyangCheckedCmd;
        private RelayCommand _DifangCheckedCmd;
        private RelayCommand _AreaListCmd;
        private RelayCommand _ZBSelectCmd;
        private RelayCommand _ZBCXInforOKCmd;
        private RelayCommand _ZBCXInforNoCmd;
        private RelayCommand _ZBCXMoneyCmd;
        #endregion
    }
}
