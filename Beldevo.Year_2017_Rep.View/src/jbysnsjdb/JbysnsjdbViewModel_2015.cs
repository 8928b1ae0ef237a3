/*
 * Holds the selection state for the 2015 base-table series screen: the chosen series, region,
 * school category and affiliation, each code or name paired with a tooltip string. The six code
 * and name setters rebuild their matching tooltip, so one assignment raises two change
 * notifications. The constructor runs Init to reset every field and fill the four-entry series
 * list, then wraps StringArgCommandExecute in StringArgCommand. Executing that command only
 * forwards its string argument to whatever handlers are subscribed to StringArgCommandHandler.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Year_2017_Rep.View.jbysnsjdb
{
    /// <summary>
    /// 2015可使用的基表系列数据的ViewModel
    /// </summary>
    public class JbysnsjdbViewModel_2015 : ViewModelBase
    {
        #region ViewModel属性
        /// <summary>
        /// 当前选择的基表系列
        /// </summary>
        private string _jbmc;
        /// <summary>
        /// Init starts this as an empty string; the setter has no equality check, so every
        /// assignment raises the notification, even with an unchanged value.
        /// </summary>
        public string Jbmc
        {
            get
            {
                return _jbmc;
            }
            set
            {
                _jbmc = value;
                RaisePropertyChanged("Jbmc");
            }
        }

        /// <summary>
        /// 基表系列的列表选项
        /// </summary>
        private Dictionary<string, object> _jbmcItems;
        /// <summary>
        /// Keys are the display labels and values the short codes, e.g. "基2系列" maps to "j2xl";
        /// values are typed object, so readers must cast them.
        /// </summary>
        public Dictionary<string, object> JbmcItems
        {
            get
            {
                return _jbmcItems;
            }
            set
            {
                _jbmcItems = value;
                RaisePropertyChanged("JbmcItems");
            }
        }

        /// <summary>
        ///  当前登录地区代码
        /// </summary>
        private string _defaulfDqdm;
        /// <summary>
        /// Within this class it is only ever set to an empty string by Init.
        /// </summary>
        public string DefaulfDqdm
        {
            get
            {
                return _defaulfDqdm;
            }
            set
            {
                _defaulfDqdm = value;
                RaisePropertyChanged("DefaulfDqdm");
            }
        }

        /// <summary>
        /// 当前选择的地区代码
        /// </summary>
        private string _dqdm;
        /// <summary>
        /// The setter notifies "Dqdm" first and then replaces DqdmToolTip, e.g. code "A01" gives
        /// "当前选择的地区代码：A01"; a null value concatenates as empty, leaving just the label.
        /// </summary>
        public string Dqdm
        {
            get
            {
                return _dqdm;
            }
            set
            {
                _dqdm = value;
                RaisePropertyChanged("Dqdm");
                DqdmToolTip = "当前选择的地区代码："+_dqdm;
            }
        }

        private string _dqdmToolTip;
        public string DqdmToolTip
        {
            get
            {
                return _dqdmToolTip;
            }
            set
            {
                _dqdmToolTip = value;
                RaisePropertyChanged("DqdmToolTip");
            }

        }

        /// <summary>
        /// 当前选择的地区名称
        /// </summary>
        private string _dqmc;
        /// <summary>
        /// Like Dqdm, this setter and the Xxlbdm, Xxlbmc, Lsgxdm and Lsgxmc setters below overwrite
        /// their tooltip, so a tooltip shows the last assigned value unless the tooltip itself is
        /// assigned afterwards.
        /// </summary>
        public string Dqmc
        {
            get
            {
                return _dqmc;
            }
            set
            {
                _dqmc = value;
                RaisePropertyChanged("Dqmc");
                DqmcToolTip = "当前选择的地区名称：" + _dqmc;
            }
        }

        private string _dqmcToolTip;
        public string DqmcToolTip
        {
            get
            {
                return _dqmcToolTip;
            }
            set
            {
                _dqmcToolTip = value;
                RaisePropertyChanged("DqmcToolTip");
            }
        }

        /// <summary>
        /// 当前选择的学校类别代码
        /// </summary>
        private string _xxlbdm;
        public string Xxlbdm
        {
            get
            {
                return _xxlbdm;
            }
            set
            {
                _xxlbdm = value;
                RaisePropertyChanged("Xxlbdm");
                XxlbdmToolTip = "当前选择的学校类别代码：" + _xxlbdm;
            }
        }

        private string _xxlbdmToolTip;
        public string XxlbdmToolTip
        {
            get
            {
                return _xxlbdmToolTip;
            }
            set
            {
                _xxlbdmToolTip = value;
                RaisePropertyChanged("XxlbdmToolTip");
            }
        }

        /// <summary>
        /// 当前选择的学校类别名称
        /// </summary>
        private string _xxlbmc;
        public string Xxlbmc
        {
            get
            {
                return _xxlbmc;
            }
            set
            {
                _xxlbmc = value;
                RaisePropertyChanged("Xxlbmc");
                XxlbmcToolTip = "当前选择的学校类别名称：" + _xxlbmc;
            }
        }

        private string _xxlbmcToolTip;
        public string XxlbmcToolTip
        {
            get
            {
                return _xxlbmcToolTip;
            }
            set
            {
                _xxlbmcToolTip = value;
                RaisePropertyChanged("XxlbmcToolTip");
            }
        }

        /// <summary>
        /// 当前选择的隶属关系代码
        /// </summary>
        private string _lsgxdm;
        public string Lsgxdm
        {
            get
            {
                return _lsgxdm;
            }
            set
            {
                _lsgxdm = value;
                RaisePropertyChanged("Lsgxdm");
                LsgxdmToolTip = "当前选择的隶属关系代码：" + _lsgxdm;
            }
        }

        private string _lsgxdmToolTip;
        public string LsgxdmToolTip
        {
            get
            {
                return _lsgxdmToolTip;
            }
            set
            {
                _lsgxdmToolTip = value;
                RaisePropertyChanged("LsgxdmToolTip");
            }
        }

        /// <summary>
        /// 当前选择的隶属关系名称
        /// </summary>
        private string _lsgxmc;
        public string Lsgxmc
        {
            get
            {
                return _lsgxmc;
            }
            set
            {
                _lsgxmc = value;
                RaisePropertyChanged("Lsgxmc");
                LsgxmcToolTip = "当前选择的隶属关系名称：" + _lsgxmc;
            }
        }

        private string _lsgxmcToolTip;
        public string LsgxmcToolTip
        {
            get
            {
                return _lsgxmcToolTip;
            }
            set
            {
                _lsgxmcToolTip = value;
                RaisePropertyChanged("LsgxmcToolTip");
            }
        }
        #endregion

        #region CommandExecuteDelegate
        /// <summary>
        /// 委托Command类型
        /// </summary>
        public event Action<string> StringArgCommandHandler;
        #endregion

        #region ICommand From ViewModel to View


        private RelayCommand<string> _stringArgCommand;
        /// <summary>
        /// Created once in the constructor; the public setter lets outside code replace it with a
        /// different command.
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            get { return _stringArgCommand; }
            set { _stringArgCommand = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Init must run before the command exists only in the sense that it does not use it; the
        /// command is created last and bound to StringArgCommandExecute.
        /// </summary>
        public JbysnsjdbViewModel_2015()
        {
            Init();

            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }
        /// <summary>
        /// ViewModel属性初始化
        /// </summary>
        private void Init()
        {
            Jbmc = string.Empty;
            // Builds the series list only while JbmcItems is still null.
            InitJbmcItems();
            DefaulfDqdm = string.Empty;
            // Order matters: setting Dqdm fills DqdmToolTip with its label, and the next line
            // clears it back to empty; swapped, the tooltip would keep "当前选择的地区代码：".
            Dqdm = string.Empty;
            DqdmToolTip = string.Empty;
            // Dqmc, Xxlbmc and Lsgxmc are not assigned here, so they stay null; only their
            // tooltips are cleared directly.
            DqmcToolTip = string.Empty;
            Xxlbdm = string.Empty;
            XxlbdmToolTip = string.Empty;
            XxlbmcToolTip = string.Empty;
            Lsgxdm = string.Empty;
            LsgxdmToolTip = string.Empty;
            LsgxmcToolTip = string.Empty;
        }

        /// <summary>
        /// 基表系列列表选项初始化
        /// </summary>
        private void InitJbmcItems()
        {
            // Returns early if a list is already present, so an existing list is never replaced.
            if (JbmcItems != null)
            {
                return;
            }

            // Exactly four series, labelled 1 to 4, each mapped to its code.
            JbmcItems = new Dictionary<string, object>() { { "基1系列", "j1xl" }, { "基2系列", "j2xl" }, { "基3系列", "j3xl" }, { "基4系列", "j4xl" } };
        }
        #endregion

        #region Command 实现
        /// <summary>
        /// 带一个String参数处理程序
        /// </summary>
        /// <param name="args"></param>
        private void StringArgCommandExecute(string args)
        {
            // With no subscribers the event is null and the command does nothing; the check avoids
            // a NullReferenceException.
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }
        #endregion

        /// <summary>
        /// 退出界面前调用
        /// </summary>
        public void Unload()
        {

        }
    }
}
