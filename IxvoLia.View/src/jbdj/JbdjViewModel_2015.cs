/*
 * Holds the selection state of the base-table summary screen as bindable properties. Region, unit,
 * affiliation and unit-type codes and names are each one comma-separated string; alongside them
 * sit the selected table index, two WanZhongLei flags and a loading indicator. Every setter stores
 * its value and raises a change notification. Changing the selected table clears the unit,
 * affiliation and unit-type codes, then raises OnSelectedJTableNameChangedHandler. The single
 * command forwards its string argument to StringArgCommandHandler, so what both do is decided by
 * their subscribers.
 */
using System;
using IxvoLia.Unity;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.DataAccess;
using IxvoLia.JTableLib;
using IxvoLia.JTableLib.Common;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Common;
using IxvoLia.Configuration;
using GemBox.Spreadsheet;
using IxvoLia.Formula;
using GalaSoft.MvvmLight.Command;
namespace IxvoLia.View.jbdj
{
    public class JbdjViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// Receives the new table index after the code filters have been cleared.
        /// </summary>
        public event Action<int> OnSelectedJTableNameChangedHandler;

        #region 私有变量
        /// <summary>
        /// Region codes, comma-separated like the other selection strings.
        /// </summary>
        private string _DefaulfDQDM;
        private string _DQDMS;
        private string _DQMCS;
        private string _XXDMS;
        private string _XXMCS;
        private string _LSGXDMS;
        private string _LSGXMCS;
        private string _XXLBDMS;
        private string _XXLBMCS;
        /// <summary>
        /// An index into the table list, despite the property's name.
        /// </summary>
        private int _SelectedJTableName;
        private bool _WanZhongLeiEnable;
        private bool _WanZhongLeiContains;
        private bool _LoadingVisible;
        /// <summary>
        /// Shown until a caller sets another tip.
        /// </summary>
        private string _LoadingTip = "正在处理";
        #endregion

        /// <summary>
        /// 多个地区代码以逗号分隔
        /// </summary>
        public string DefaulfDQDM
        {
            get { return _DefaulfDQDM; }
            set
            {
                _DefaulfDQDM = value;
                // The string must match the property name exactly, or bound controls will not
                // refresh.
                RaisePropertyChanged("DefaulfDQDM");
            }
        }
        /// <summary>
        /// 选择的DQDM的代码，多个地区代码以逗号分隔
        /// </summary>
        public string DQDMS
        {
            get { return _DQDMS; }
            set
            {
                _DQDMS = value;
                RaisePropertyChanged("DQDMS");
            }
        }
        /// <summary>
        /// 选择的DQMC的代码，多个地区名称以逗号分隔
        /// </summary>
        public string DQMCS
        {
            get { return _DQMCS; }
            set
            {
                _DQMCS = value;
                RaisePropertyChanged("DQMCS");
            }
        }
        /// <summary>
        /// 选择的XXDM的代码，多个行业代码以逗号分隔
        /// </summary>
        public string XXDMS
        {
            get { return _XXDMS; }
            set
            {
                _XXDMS = value;
                RaisePropertyChanged("XXDMS");
            }
        }

        /// <summary>
        /// 选择的XXMC的代码，多个行业名称以逗号分隔
        /// </summary>
        public string XXMCS
        {
            get { return _XXMCS; }
            set
            {
                _XXMCS = value;
                RaisePropertyChanged("XXMCS");
            }
        }
        /// <summary>
        /// 选择的LSGXDM的代码，多个隶属关系代码以逗号分隔
        /// </summary>
        public string LSGXDMS
        {
            get { return _LSGXDMS; }
            set
            {
                _LSGXDMS = value;
                RaisePropertyChanged("LSGXDMS");
            }
        }
        /// <summary>
        /// 选择的LSGXMC的代码，多个隶属关系名称以逗号分隔
        /// </summary>
        public string LSGXMCS
        {
            get { return _LSGXMCS; }
            set
            {
                _LSGXMCS = value;
                RaisePropertyChanged("LSGXMCS");
            }
        }
        /// <summary>
        /// 选择的XXLBDM的代码，多个企业类型代码以逗号分隔
        /// </summary>
        public string XXLBDMS
        {
            get { return _XXLBDMS; }
            set
            {
                _XXLBDMS = value;
                RaisePropertyChanged("XXLBDMS");
            }
        }
        /// <summary>
        /// 选择的XXLBMC的代码，多个企业类型名称以逗号分隔
        /// </summary>
        public string XXLBMCS
        {
            get { return _XXLBMCS; }
            set
            {
                _XXLBMCS = value;
                RaisePropertyChanged("XXLBMCS");
            }
        }

        /// <summary>
        /// 当前选择jtable项
        /// </summary>
        public int SelectedJTableName
        {
            get { return _SelectedJTableName; }
            set
            {
                _SelectedJTableName = value;
                RaisePropertyChanged("SelectedJTableName");

                // These are cleared after the new index is stored, each raising its own
                // notification, so subscribers of the event already see empty codes; region codes
                // and all name strings are kept.
                this.XXLBDMS = string.Empty;
                this.LSGXDMS = string.Empty;
                this.XXDMS = string.Empty;

                // With no subscriber, a table change only updates the bindings.
                if (OnSelectedJTableNameChangedHandler != null)
                {
                    OnSelectedJTableNameChangedHandler(value);
                }
            }
        }

        /// <summary>
        /// 可用
        /// </summary>
        public bool WanZhongLeiEnable
        {
            get { return _WanZhongLeiEnable; }
            set
            {
                _WanZhongLeiEnable = value;
                // Notifies through the base class's Notify rather than RaisePropertyChanged, with
                // the same rule that the name must match the property.
                base.Notify("WanZhongLeiEnable");
            }
        }
        /// <summary>
        /// 包含
        /// </summary>
        public bool WanZhongLeiContains
        {
            get { return _WanZhongLeiContains; }
            set
            {
                _WanZhongLeiContains = value;
                // The screen's include flag; its value reaches data loading only if a subscriber
                // passes it on.
                base.Notify("WanZhongLeiContains");
            }
        }

        /// <summary>
        /// 进度条是否可见
        /// </summary>
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                // Bound to the progress display; nothing in this class sets it, so callers toggle
                // it around long work.
                RaisePropertyChanged("LoadingVisible");
            }
        }

        /// <summary>
        /// 进度条提示文字
        /// </summary>
        public string LoadingTip
        {
            get { return _LoadingTip; }
            set
            {
                _LoadingTip = value;
                RaisePropertyChanged("LoadingTip");
            }
        }
        /// <summary>
        /// 命令参数处理方法
        /// </summary>
        public event Action<string> StringArgCommandHandler;
        /// <summary>
        /// 命令参数方法
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            // The setter raises no notification, so bindings made before a replacement keep the
            // old command.
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }
        private RelayCommand<string> _StringArgCommand;

        public JbdjViewModel_2015()
        {
            // Created once; without a CanExecute delegate the command can always execute, and its
            // parameter goes straight to StringArgCommandExecute.
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }

        /// <summary>
        /// 命令参数方法
        /// </summary>
        /// <param name="args"></param>
        void StringArgCommandExecute(string args)
        {
            // With no subscriber the command does nothing; args may be null when the view binds no
            // parameter.
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }

        /// <summary>
        /// 卸载
        /// </summary>
        public void Unload()
        {
        }
    }
}
