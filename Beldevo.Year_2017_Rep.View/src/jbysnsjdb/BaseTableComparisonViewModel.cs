/*
 * Backs the comparison window with bindable codes and names (Dqdm/Dqmc, Xxlbdm/Xxlbmc,
 * Lsgxdm/Lsgxmc) and a fixed list of report series for Jbmc. Each code or name setter raises its
 * own change notice and then rewrites the matching ToolTip property as a fixed prefix plus the new
 * value, so the tooltips follow the values with no further calls. The constructor runs Init before
 * it creates StringArgCommand. Executing that command only passes its string on to the
 * StringArgCommandHandler subscribers.
 */
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;

// Written for 004 from the 041 twin (IxvoLia.View.BaseTableComparison.BaseTableComparisonViewModel): the view model of
// the base-table/last-year comparison window, which binds its codes and names and handles its commands.
namespace Beldevo.Year_2017_Rep.View.jbysnsjdb
{
    public class BaseTableComparisonViewModel : ViewModelBase
    {
        #region 属性

        private string _jbmc;
        private Dictionary<string, object> _jbmcItems;

        private string _defaulfDqdm;
        private string _dqdm;
        private string _dqdmToolTip;
        private string _dqmc;
        private string _dqmcToolTip;

        private string _xxlbdm;
        private string _xxlbdmToolTip;
        private string _xxlbmc;
        private string _xxlbmcToolTip;

        private string _lsgxdm;
        private string _lsgxdmToolTip;
        private string _lsgxmc;
        private string _lsgxmcToolTip;

        private RelayCommand<string> _stringArgCommand;

        public string Jbmc
        {
            get { return _jbmc; }
            set { _jbmc = value; RaisePropertyChanged("Jbmc"); }
        }
        public Dictionary<string, object> JbmcItems
        {
            get { return _jbmcItems; }
            set { _jbmcItems = value; RaisePropertyChanged("JbmcItems"); }
        }

        public string DefaulfDqdm
        {
            get { return _defaulfDqdm; }
            set { _defaulfDqdm = value; RaisePropertyChanged("DefaulfDqdm"); }
        }

        public string Dqdm
        {
            get { return _dqdm; }
            // Every code and name setter in this region works the same way: it raises its own
            // notice, then sets the paired ToolTip property, which raises a second notice. For
            // example, Dqdm = "11" makes DqdmToolTip "当前选择的地区代码：11". An empty value still leaves
            // the prefix text.
            set { _dqdm = value; RaisePropertyChanged("Dqdm"); DqdmToolTip = @"当前选择的地区代码：" + _dqdm; }
        }
        public string DqdmToolTip
        {
            get { return _dqdmToolTip; }
            set { _dqdmToolTip = value; RaisePropertyChanged("DqdmToolTip"); }
        }
        public string Dqmc
        {
            get { return _dqmc; }
            set { _dqmc = value; RaisePropertyChanged("Dqmc"); DqmcToolTip = @"当前选择的地区名称：" + _dqmc; }
        }
        public string DqmcToolTip
        {
            get { return _dqmcToolTip; }
            set { _dqmcToolTip = value; RaisePropertyChanged("DqmcToolTip"); }
        }

        public string Xxlbdm
        {
            get { return _xxlbdm; }
            set { _xxlbdm = value; RaisePropertyChanged("Xxlbdm"); XxlbdmToolTip = @"当前选择的学校类别代码：" + _xxlbdm; }
        }
        public string XxlbdmToolTip
        {
            get { return _xxlbdmToolTip; }
            set { _xxlbdmToolTip = value; RaisePropertyChanged("XxlbdmToolTip"); }
        }
        public string Xxlbmc
        {
            get { return _xxlbmc; }
            set { _xxlbmc = value; RaisePropertyChanged("Xxlbmc"); XxlbmcToolTip = @"当前选择的学校类别名称：" + _xxlbmc; }
        }
        public string XxlbmcToolTip
        {
            get { return _xxlbmcToolTip; }
            set { _xxlbmcToolTip = value; RaisePropertyChanged("XxlbmcToolTip"); }
        }

        public string Lsgxdm
        {
            get { return _lsgxdm; }
            set { _lsgxdm = value; RaisePropertyChanged("Lsgxdm"); LsgxdmToolTip = @"当前选择的隶属关系代码：" + _lsgxdm; }
        }
        public string LsgxdmToolTip
        {
            get { return _lsgxdmToolTip; }
            set { _lsgxdmToolTip = value; RaisePropertyChanged("LsgxdmToolTip"); }
        }
        public string Lsgxmc
        {
            get { return _lsgxmc; }
            set { _lsgxmc = value; RaisePropertyChanged("Lsgxmc"); LsgxmcToolTip = @"当前选择的隶属关系名称：" + _lsgxmc; }
        }
        public string LsgxmcToolTip
        {
            get { return _lsgxmcToolTip; }
            set { _lsgxmcToolTip = value; RaisePropertyChanged("LsgxmcToolTip"); }
        }

        #endregion

        #region 初始化

        public BaseTableComparisonViewModel()
        {
            Init();

            StringArgCommand = new RelayCommand<string>(new Action<string>(this.StringArgCommandExecute));
        }

        /// <summary>
        /// The order matters here: assigning Dqdm, Xxlbdm or Lsgxdm writes the prefixed tooltip, so
        /// each ToolTip reset has to come after its code for the tooltip to end up empty.
        /// </summary>
        private void Init()
        {
            Jbmc = string.Empty;
            InitJbmcItems();

            DefaulfDqdm = string.Empty;
            Dqdm = string.Empty;
            DqdmToolTip = string.Empty;
            // Dqmc, Xxlbmc and Lsgxmc are not assigned here, so their tooltips are only cleared
            // and never regenerated during Init.
            DqmcToolTip = string.Empty;

            Xxlbdm = string.Empty;
            XxlbdmToolTip = string.Empty;
            XxlbmcToolTip = string.Empty;

            Lsgxdm = string.Empty;
            LsgxdmToolTip = string.Empty;
            LsgxmcToolTip = string.Empty;
        }

        private void InitJbmcItems()
        {
            // The list is filled only when none is set yet, so a dictionary assigned before this
            // call is kept. Keys are the shown series texts and values their short codes.
            if (JbmcItems == null)
            {
                JbmcItems = new Dictionary<string, object>()
                {
                    {"基1系列","j1xl"},
                    {"基2系列","j2xl"},
                    {"基3系列","j3xl"},
                    {"基4系列","j4xl"}
                };
            }
        }
        #endregion

        #region 命令

        public event Action<String> StringArgCommandHandler;
        public RelayCommand<string> StringArgCommand
        {
            get { return _stringArgCommand; }
            set { _stringArgCommand = value; }
        }

        private void StringArgCommandExecute(string args)
        {
            // With no subscriber the command does nothing. Otherwise each subscriber gets the
            // command parameter unchanged.
            if (this.StringArgCommandHandler != null)
            {
                this.StringArgCommandHandler(args);
            }
        }

        #endregion

        public void Unload()
        {
        }
    }
}
