/*
 * Holds the region code, the validation groups that may be run for it, and progress and loading
 * state for binding. Setting Dqdm first raises its change notification. DQDMChanged then asks
 * ReporterHelper.RegionOption for the region's administrative type and replaces VaildateRange and
 * VaildateRangeEnable, and finally the tooltip is rebuilt. StringArgCommand carries no logic of
 * its own; it forwards its string argument to the StringArgCommandHandler event for the view to
 * act on.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Beldevo.Common;
using Beldevo.Configuration;
using Beldevo.Model;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;

namespace Beldevo.Module2015.jbjy
{
    /// <summary>
    /// JBJYListRegion的ViewModel对象
    /// </summary>
    public class JbjyViewModel : ViewModelBase
    {
        /// <summary>
        /// 缺省地区代码
        /// </summary>
        private string _defaulfDqdm;

        /// <summary>
        /// 查询的地区代码
        /// </summary>
        private string _dqdm;

        /// <summary>
        /// 查询的地区代码提示信息(Tooltip)
        /// </summary>
        private string _dqdmToolTip;
        /// <summary>
        /// Starts with all six group codes. The enable flags below are positional, with indexes 0
        /// to 5 matching j1, j2, j3, j4, j5 and jb.
        /// </summary>
        private List<string> _VaildateRange = new List<string> { "j1", "j2", "j3", "j4", "j5", "jb" };
        private int _TotalStep;
        private int _CurrentStep;
        private int _TotalCount;
        private int _CurrentCount;
        private bool _LoadingVisible;
        private string _LoadingTip;
        /// <summary>
        /// Flags line up by index with the full six-code list, not with the possibly shorter
        /// VaildateRange. For example, for a Shi region index 4 (j5) is false while VaildateRange
        /// holds five entries.
        /// </summary>
        private bool[] _VaildateRangeEnable = new bool[] { true, true, true, true, true, true };
        public string DefaulfDqdm
        {
            get { return _defaulfDqdm; }
            set
            {
                _defaulfDqdm = value;
                RaisePropertyChanged("DefaulfDqdm");
            }
        }

        /// <summary>
        /// 查询的地区代码
        /// </summary>
        public string Dqdm
        {
            get { return _dqdm; }
            set
            {
                _dqdm = value;
                RaisePropertyChanged("Dqdm");
                // The region lookup runs on every set, including the empty string assigned in
                // Init. The tooltip is updated last, after VaildateRange and VaildateRangeEnable
                // have changed.
                DQDMChanged(value);
                DqdmToolTip = "当前选择的地区代码：" + _dqdm;
            }
        }

        /// <summary>
        /// 批量上报逻辑性校验 - 总的步骤数
        /// </summary>
        public int TotalStep
        {
            get { return _TotalStep; }
            set
            {
                _TotalStep = value;
                this.RaisePropertyChanged("TotalStep");
            }
        }

        /// <summary>
        /// 批量上报逻辑性校验 - 当前步骤
        /// </summary>
        public int CurrentStep
        {
            get { return _CurrentStep; }
            set
            {
                _CurrentStep = value;
                this.RaisePropertyChanged("CurrentStep");
            }
        }

        /// <summary>
        /// 批量上报逻辑性校验 - 当前步骤下面，总的需要处理的数量
        /// </summary>
        public int TotalCount
        {
            get { return _TotalCount; }
            set
            {
                _TotalCount = value;
                this.RaisePropertyChanged("TotalCount");
            }
        }

        /// <summary>
        /// 批量上报逻辑性校验 - 当前步骤下面，当前处理的数量
        /// </summary>
        public int CurrentCount
        {
            get { return _CurrentCount; }
            set
            {
                _CurrentCount = value;
                this.RaisePropertyChanged("CurrentCount");
            }
        }

        /// <summary>
        /// Region types not handled by the switch leave both collections as they were, so the
        /// previous region's groups stay in force.
        /// </summary>
        private void DQDMChanged(string dqdm)
        {
            RegionAdministrationOptions dqlx = ReporterHelper.RegionOption(dqdm);
            switch (dqlx)
            {
                case RegionAdministrationOptions.JiaoYuBu:
                case RegionAdministrationOptions.Sheng:
                    // New list and array instances are assigned through the properties rather than
                    // edited in place. Neither List nor an array raises change events, so only the
                    // property notification tells bindings to refresh.
                    VaildateRange = new List<string> { "j1", "j2", "j3", "j4", "j5", "jb" };
                    VaildateRangeEnable = new bool[] { true, true, true, true, true, true };
                    break;
                case RegionAdministrationOptions.ShengBenJi:
                case RegionAdministrationOptions.ShiBenJi:
                    // ShengBenJi and ShiBenJi both allow j1, j2 and jb, with flags true at indexes
                    // 0, 1 and 5.
                    VaildateRange = new List<string> { "j1", "j2", "jb" };
                    VaildateRangeEnable = new bool[] { true, true, false, false, false, true };
                    break;
                case RegionAdministrationOptions.Shi:
                    VaildateRange = new List<string> { "j1", "j2", "j3", "j4", "jb" };
                    VaildateRangeEnable = new bool[] { true, true, true, true, false, true };
                    break;
                case RegionAdministrationOptions.Xian:
                    VaildateRange = new List<string> { "j1", "j2", "j3", "jb" };
                    VaildateRangeEnable = new bool[] { true, true, true, false, false, true };
                    break;
                case RegionAdministrationOptions.XianBenJi:
                case RegionAdministrationOptions.Xiang:
                    // XianBenJi and Xiang are the only types that drop jb, leaving j1 and j2.
                    VaildateRange = new List<string> { "j1", "j2" };
                    VaildateRangeEnable = new bool[] { true, true, false, false, false, false };
                    break;
            }
        }

        /// <summary>
        /// 查询的地区代码提示信息(Tooltip)
        /// </summary>
        public string DqdmToolTip
        {
            get { return _dqdmToolTip; }
            set
            {
                _dqdmToolTip = value;
                RaisePropertyChanged("DqdmToolTip");
            }
        }

        public List<string> VaildateRange
        {
            get { return _VaildateRange; }
            set
            {
                _VaildateRange = value;
                RaisePropertyChanged("VaildateRange");
            }
        }

        /// <summary>
        /// Plain notifying state for a loading indicator; nothing in this class sets it or
        /// LoadingTip.
        /// </summary>
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                RaisePropertyChanged("LoadingVisible");
            }
        }

        public string LoadingTip
        {
            get { return _LoadingTip; }
            set
            {
                _LoadingTip = value;
                RaisePropertyChanged("LoadingTip");
            }
        }

        public bool[] VaildateRangeEnable
        {
            get { return _VaildateRangeEnable; }
            set
            {
                _VaildateRangeEnable = value;
                RaisePropertyChanged("VaildateRangeEnable");
            }
        }
        /// <summary>
        /// StringArgCommandHandler
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        /// <summary>
        /// Assigned once in the constructor. The setter raises no notification, so bindings that
        /// have already read the command do not see a replacement.
        /// </summary>
        private RelayCommand<string> _stringArgCommand;

        /// <summary>
        /// StringArgCommand(可以传递一个字符串参数)
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            get { return _stringArgCommand; }
            set { _stringArgCommand = value; }
        }

        /// <summary>
        /// JbjyViewModel构造函数
        /// </summary>
        public JbjyViewModel()
        {
            // Init runs before the command is created, and the Dqdm assignment inside it already
            // triggers DQDMChanged.
            Init();
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }

        /// <summary>
        /// 模块中变量的初始化
        /// </summary>
        private void Init()
        {
            // Each assignment goes through its property, so notifications fire. Setting Dqdm also
            // runs DQDMChanged and writes a prefixed DqdmToolTip, which the next line clears
            // again.
            DefaulfDqdm = string.Empty;
            Dqdm = string.Empty;
            DqdmToolTip = string.Empty;
        }

        private void StringArgCommandExecute(string args)
        {
            // Without a subscriber, the command argument is dropped silently.
            if (StringArgCommandHandler != null)
                StringArgCommandHandler(args);
        }

        /// <summary>
        /// Unload
        /// </summary>
        public void Unload()
        {
        }
    }
}
