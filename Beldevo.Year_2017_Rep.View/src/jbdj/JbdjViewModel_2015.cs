/*
 * A bindable view model for selection state: area, school, affiliation and school-category codes
 * and names, plus a loading flag and tip text. Each setter stores its value and raises a change
 * notification, even when the value has not changed. Setting SelectedJTableName clears three of
 * the selected codes and then passes the new value to OnSelectedJTableNameChangedHandler.
 * StringArgCommand passes its string argument to StringArgCommandHandler. The two WanZhongLei
 * properties notify through Notify instead of RaisePropertyChanged.
 */
using System;
using IxvoLia.Configuration;
using IxvoLia.JTableLib;
using IxvoLia.JTableLib.Common;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Year_2017_Rep.View.jbdj
{
    public class JbdjViewModel_2015 :ViewModelBase
    {
        /// <summary>
        /// Invoked at the end of the SelectedJTableName setter, after the selected category,
        /// affiliation and school codes have been emptied, so subscribers see the cleared codes.
        /// </summary>
        public event Action<int> OnSelectedJTableNameChangedHandler;
        /// <summary>
        /// Initial LoadingTip text, shown until a caller assigns another.
        /// </summary>
        private string _LoadingTip = "正在处理";

        /// <summary>
        /// 地区 - 全部
        /// </summary>
        private string _DefaulfDQDM;
        public string DefaulfDQDM
        {
            get
            {
                return _DefaulfDQDM;
            }
            set
            {
                _DefaulfDQDM = value;
                this.RaisePropertyChanged("DefaulfDQDM");
            }
        }

        /// <summary>
        /// 地区代码 - 选中
        /// </summary>
        private string _DQDMS;
        /// <summary>
        /// Changing the codes does not touch the matching names property, so callers set each code
        /// and its name together.
        /// </summary>
        public string DQDMS
        {
            get
            {
                return _DQDMS;
            }
            set
            {
                _DQDMS = value;
                this.RaisePropertyChanged("DQDMS");
            }
        }

        /// <summary>
        /// 地区名称 - 选中
        /// </summary>
        private string _DQMCS;
        public string DQMCS
        {
            get
            {
                return _DQMCS;
            }
            set
            {
                _DQMCS = value;
                this.RaisePropertyChanged("DQMCS");
            }
        }


        /// <summary>
        /// 学校代码 - 选中
        /// </summary>
        private string _XXDMS;
        public string XXDMS
        {
            get
            {
                return _XXDMS;
            }
            set
            {
                _XXDMS = value;
                this.RaisePropertyChanged("XXDMS");
            }
        }


        /// <summary>
        /// 学校名称 - 选中
        /// </summary>
        private string _XXMCS;
        public string XXMCS
        {
            get
            {
                return _XXMCS;
            }
            set
            {
                _XXMCS = value;
                this.RaisePropertyChanged("XXMCS");
            }
        }

        /// <summary>
        /// 隶属关系代码 - 选中
        /// </summary>
        private string _LSGXDMS;
        public string LSGXDMS
        {
            get
            {
                return _LSGXDMS;
            }
            set
            {
                _LSGXDMS = value;
                this.RaisePropertyChanged("LSGXDMS");
            }
        }

        /// <summary>
        ///  隶属关系名称 - 选中
        /// </summary>
        private string _LSGXMCS;
        public string LSGXMCS
        {
            get
            {
                return _LSGXMCS;
            }
            set
            {
                _LSGXMCS = value;
                this.RaisePropertyChanged("LSGXMCS");
            }
        }

        /// <summary>
        /// 学校类别代码 - 选中
        /// </summary>
        private string _XXLBDMS;
        public string XXLBDMS
        {
            get
            {
                return _XXLBDMS;
            }
            set
            {
                _XXLBDMS = value;
                this.RaisePropertyChanged("XXLBDMS");
            }
        }

        /// <summary>
        /// 学校类别名称 - 选中
        /// </summary>
        private string _XXLBMCS;
        public string XXLBMCS
        {
            get
            {
                return _XXLBMCS;
            }
            set
            {
                _XXLBMCS = value;
                this.RaisePropertyChanged("XXLBMCS");
            }
        }


        private int _SelectedJTableName;
        /// <summary>
        /// Order in the setter: store, notify, clear the codes, then raise the event. The area
        /// codes and all the name properties keep their values.
        /// </summary>
        public int SelectedJTableName
        {
            get
            {
                return _SelectedJTableName;
            }
            set
            {
                _SelectedJTableName = value;
                this.RaisePropertyChanged("SelectedJTableName");

                // 学校类别代码 - 选中  置空
                this.XXLBDMS = string.Empty;
                // 隶属关系代码 - 选中
                this.LSGXDMS = string.Empty;
                // 学校代码 - 选中
                this.XXDMS = string.Empty;

                // With no subscribers the event field is null, so it is checked before the call to
                // avoid a NullReferenceException.
                if ( OnSelectedJTableNameChangedHandler != null )
                {
                    OnSelectedJTableNameChangedHandler(value);
                }
            }
        }


        private bool _WanZhongLeiEnable;
        public bool WanZhongLeiEnable
        {
            get
            {
                return _WanZhongLeiEnable;
            }
            set
            {
                _WanZhongLeiEnable = value;
                // Uses the base class Notify rather than RaisePropertyChanged, unlike most other
                // properties here.
                this.Notify("WanZhongLeiEnable");
            }
        }

        private bool _WanZhongLeiContains;
        public bool WanZhongLeiContains
        {
            get
            {
                return _WanZhongLeiContains;
            }
            set
            {
                _WanZhongLeiContains = value;
                this.Notify("WanZhongLeiContains");
            }
        }

        private bool _LoadingVisible;
        public bool LoadingVisible
        {
            get
            {
                return _LoadingVisible;
            }
            set
            {
                _LoadingVisible = value;
                this.RaisePropertyChanged("LoadingVisible");
            }
        }

        public string LoadingTip
        {
            get
            {
                return _LoadingTip;
            }
            set
            {
                _LoadingTip = value;
                this.RaisePropertyChanged("LoadingTip");
            }
        }

        /// <summary>
        /// Receives the argument of every StringArgCommand execution; if nothing is subscribed, the
        /// command does nothing.
        /// </summary>
        public event Action<string> StringArgCommandHandler;
        private RelayCommand<string> _StringArgCommand;
        /// <summary>
        /// The setter raises no change notification, so a binding that has already read the command
        /// does not see a replacement.
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            get
            {
                return _StringArgCommand;
            }
            set
            {
                _StringArgCommand = value;
            }
        }

        public JbdjViewModel_2015()
        {
            // Created in the constructor so bindings find a non-null command from the start.
            this.StringArgCommand = new RelayCommand<string>(this.StringArgCommandExecute);
        }

        private void StringArgCommandExecute(string args)
        {
            if (this.StringArgCommandHandler != null)
            {
                this.StringArgCommandHandler(args);
            }
        }

        public void Unload()
        {
        }
    }
}
