/*
 * View model holding the current selection codes and names, the tooltip text shown for each, a
 * name-to-code lookup in JbmcItems, and a string command. Every code or name setter raises
 * PropertyChanged and then rebuilds its matching tooltip as a fixed label plus the new value. The
 * constructor runs Init before it creates the command. StringArgCommand passes its parameter
 * unchanged to StringArgCommandHandler, so the view that subscribes decides what each string
 * means.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;

namespace Beldevo.Module2015.jbysnsjdb
{
    public class BasicInfoViewModel : ViewModelBase
    {
        private string _jbmc;
        public string Jbmc
        {
            get { return _jbmc; }
            set { _jbmc = value; RaisePropertyChanged("Jbmc"); }
        }
        private Dictionary<string, object> _jbmcItems;
        public Dictionary<string, object> JbmcItems
        {
            get { return _jbmcItems; }
            set { _jbmcItems = value; RaisePropertyChanged("JbmcItems"); }
        }
        private string _defaulfDqdm;
        public string DefaulfDqdm
        {
            get { return _defaulfDqdm; }
            set { _defaulfDqdm = value; RaisePropertyChanged("DefaulfDqdm"); }
        }
        private string _dqdm;
        public string Dqdm
        {
            get { return _dqdm; }
            // The tooltip is rebuilt on each change; for example, Dqdm = "42" sets DqdmToolTip to
            // the label text followed by 42, and raises a second change notification.
            set { _dqdm = value; RaisePropertyChanged("Dqdm"); DqdmToolTip = "当前选择的地区代码：" + _dqdm; }
        }
        private string _dqdmToolTip;
        public string DqdmToolTip
        {
            get { return _dqdmToolTip; }
            set { _dqdmToolTip = value; RaisePropertyChanged("DqdmToolTip"); }
        }
        private string _dqmc;
        public string Dqmc
        {
            get { return _dqmc; }
            set { _dqmc = value; RaisePropertyChanged("Dqmc"); DqmcToolTip = "当前选择的地区名称：" + _dqmc; }
        }
        private string _dqmcToolTip;
        public string DqmcToolTip
        {
            get { return _dqmcToolTip; }
            set { _dqmcToolTip = value; RaisePropertyChanged("DqmcToolTip"); }
        }
        private string _xxlbdm;
        public string Xxlbdm
        {
            get { return _xxlbdm; }
            set { _xxlbdm = value; RaisePropertyChanged("Xxlbdm"); XxlbdmToolTip = "当前选择的学校类别代码：" + _xxlbdm; }
        }
        private string _xxlbdmToolTip;
        public string XxlbdmToolTip
        {
            get { return _xxlbdmToolTip; }
            set { _xxlbdmToolTip = value; RaisePropertyChanged("XxlbdmToolTip"); }
        }
        private string _xxlbmc;
        public string Xxlbmc
        {
            get { return _xxlbmc; }
            set { _xxlbmc = value; RaisePropertyChanged("Xxlbmc"); XxlbmcToolTip = "当前选择的学校类别名称：" + _xxlbmc; }
        }
        private string _xxlbmcToolTip;
        public string XxlbmcToolTip
        {
            get { return _xxlbmcToolTip; }
            set { _xxlbmcToolTip = value; RaisePropertyChanged("XxlbmcToolTip"); }
        }
        private string _lsgxdm;
        public string Lsgxdm
        {
            get { return _lsgxdm; }
            set { _lsgxdm = value; RaisePropertyChanged("Lsgxdm"); LsgxdmToolTip = "当前选择的隶属关系代码：" + _lsgxdm; }
        }
        private string _lsgxdmToolTip;
        public string LsgxdmToolTip
        {
            get { return _lsgxdmToolTip; }
            set { _lsgxdmToolTip = value; RaisePropertyChanged("LsgxdmToolTip"); }
        }
        private string _lsgxmc;
        public string Lsgxmc
        {
            get { return _lsgxmc; }
            set { _lsgxmc = value; RaisePropertyChanged("Lsgxmc"); LsgxmcToolTip = "当前选择的隶属关系名称：" + _lsgxmc; }
        }
        private string _lsgxmcToolTip;
        public string LsgxmcToolTip
        {
            get { return _lsgxmcToolTip; }
            set { _lsgxmcToolTip = value; RaisePropertyChanged("LsgxmcToolTip"); }
        }

        /// <summary>
        /// Receives the raw command parameter from StringArgCommand; with no subscriber the command
        /// does nothing.
        /// </summary>
        public event Action<string> StringArgCommandHandler;
        private RelayCommand<string> _stringArgCommand;
        public RelayCommand<string> StringArgCommand
        {
            get { return _stringArgCommand; }
            set { _stringArgCommand = value; }
        }

        public BasicInfoViewModel()
        {
            Init();
            // The RelayCommand has no CanExecute predicate, so it is always enabled.
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }
        private void Init()
        {
            // Dqmc, Xxlbmc and Lsgxmc are not assigned here and stay null until set, so their
            // tooltips start empty.
            Jbmc = string.Empty;
            InitJbmcItems();
            DefaulfDqdm = string.Empty;
            Dqdm = string.Empty;
            // This must follow the Dqdm assignment, because setting Dqdm to empty writes the
            // label-only tooltip; clearing it afterwards makes the tooltip start blank. The same
            // order is used for the Xxlbdm and Lsgxdm pairs.
            DqdmToolTip = string.Empty;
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
            // Returns early if the dictionary already exists, so a repeated call keeps the current
            // items instead of rebuilding them.
            if (JbmcItems != null) return;
            // Keys are display names and values are the code strings, boxed as object.
            JbmcItems = new Dictionary<string, object>()
            {
                {"基1系列","j1xl"},
                {"基2系列","j2xl"},
                {"基3系列","j3xl"},
                {"基4系列","j4xl"}
            };
        }
        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
                StringArgCommandHandler(args);
        }
        public void Unload()
        {

        }
    }
}
