/*
 * Holds bindable state for a validation screen: the chosen region code, progress counters, loading
 * indicators, a re-split switch, and the validation range list with its per-slot enable flags.
 * Setting Dqdm classifies the code through ReporterHelper.RegionOption, replaces both the range
 * list and the enable array, then rebuilds the tooltip. ReSplit and a non-empty VaildateRange
 * clear each other through their setters, so the one set last wins. Every setter raises
 * PropertyChanged after storing, even when the value is unchanged, and string commands go to
 * whoever subscribes to StringArgCommandHandler.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Model;
using System.Windows.Controls;
using IxvoLia.CustomControl;
using IxvoLia.Model.Enums;
using System.Windows;
using IxvoLia.Common;

namespace IxvoLia.View.jbjy
{
    /// <summary>
    /// Holds the region code and chooses which validation ranges (j1 to j5 and jb) apply to that
    /// region's level.
    /// </summary>
    public class LegacyValidTipViewModel : ViewModelBase
    {
        #region Property
        /// <summary>
        /// Unlike Dqdm, this only stores and announces its value and triggers no range
        /// recalculation.
        /// </summary>
        string _defaulfDqdm;
        public string DefaulfDqdm
        {
            get { return _defaulfDqdm; }
            set
            {
                _defaulfDqdm = value;
                this.RaisePropertyChanged("DefaulfDqdm");
            }
        }

        string _dqdm;
        public string Dqdm
        {
            get { return _dqdm; }
            set
            {
                _dqdm = value;
                // Listeners told here still see the previous VaildateRange and
                // VaildateRangeEnable, since DQDMChanged runs only afterwards.
                this.RaisePropertyChanged("Dqdm");
                // Ranges are recomputed before the tooltip is updated.
                DQDMChanged(value);
                // The tooltip is a fixed prefix followed by the raw code, so an empty code leaves
                // just the prefix.
                DqdmToolTip = "当前选择的地区代码：" + _dqdm;
            }
        }

        /// <summary>
        /// TotalStep, CurrentStep, TotalCount and CurrentCount are plain notifying values. Nothing
        /// in this class derives or compares them, so CurrentCount can exceed TotalCount if a
        /// caller sets it so.
        /// </summary>
        int _TotalStep;
        public int TotalStep
        {
            get { return _TotalStep; }
            set
            {
                _TotalStep = value;
                this.RaisePropertyChanged("TotalStep");
            }
        }
        int _CurrentStep;
        public int CurrentStep
        {
            get { return _CurrentStep; }
            set
            {
                _CurrentStep = value;
                this.RaisePropertyChanged("CurrentStep");
            }
        }
        int _TotalCount;
        public int TotalCount
        {
            get { return _TotalCount; }
            set
            {
                _TotalCount = value;
                this.RaisePropertyChanged("TotalCount");
            }
        }
        int _CurrentCount;
        public int CurrentCount
        {
            get { return _CurrentCount; }
            set
            {
                _CurrentCount = value;
                this.RaisePropertyChanged("CurrentCount");
            }
        }
        bool _ReSplit = false;
        public bool ReSplit
        {
            get { return _ReSplit; }
            // Setting ReSplit to false leaves the range list alone. After a re-split is switched
            // off, the list stays empty until Dqdm or VaildateRange is set again.
            set
            {
                _ReSplit = value;
                this.RaisePropertyChanged("ReSplit");
                // Turning ReSplit on empties the range list. Because that list is empty, the
                // VaildateRange setter does not turn ReSplit back off.
                if (_ReSplit)
                {
                    // A new list is assigned instead of clearing the old one, so bindings receive
                    // a new reference. VaildateRangeEnable is left as it was.
                    VaildateRange = new List<string>();
                }
            }
        }
        void DQDMChanged(string dqdm)
        {
            // Each case sets the range list and a six-slot enable array in the order j1, j2, j3,
            // j4, j5, jb. For example, county or school gives j1, j2, jb and disables j3 to j5.
            var region = ReporterHelper.RegionOption(dqdm);
            switch (region)
            {
                case RegionAdministrationOptions.Sheng:
                case RegionAdministrationOptions.Shi:
                    // Every case assigns a non-empty list, so choosing any recognised region level
                    // also switches ReSplit off through the VaildateRange setter.
                    VaildateRange = new List<string>() { "j1", "j2", "j3", "j4", "j5", "jb" };
                    VaildateRangeEnable = new bool[] { true, true, true, true, true, true };
                    break;
                case RegionAdministrationOptions.Xian:
                case RegionAdministrationOptions.学校:
                    VaildateRange = new List<string>() { "j1", "j2", "jb" };
                    VaildateRangeEnable = new bool[] { true, true, false, false, false, true };
                    break;
                case RegionAdministrationOptions.国家级部署校验任务区:
                    VaildateRange = new List<string>() { "j1", "j2", "j3", "j4", "jb" };
                    VaildateRangeEnable = new bool[] { true, true, true, true, false, true };
                    break;
                case RegionAdministrationOptions.省部署校验任务区:
                    VaildateRange = new List<string>() { "j1", "j2", "j3", "jb" };
                    VaildateRangeEnable = new bool[] { true, true, true, false, false, true };
                    break;
                case RegionAdministrationOptions.地市部署校验任务区:
                case RegionAdministrationOptions.区县部署校验任务区:
                    // This is the only case that also disables the last slot, jb.
                    VaildateRange = new List<string>() { "j1", "j2" };
                    VaildateRangeEnable = new bool[] { true, true, false, false, false, false };
                    break;
                // Unrecognised levels keep the previous ranges and enable flags.
                default:
                    break;
            }
        }
        string _dqdmToolTip;
        public string DqdmToolTip
        {
            get { return _dqdmToolTip; }
            set
            {
                _dqdmToolTip = value;
                this.RaisePropertyChanged("DqdmToolTip");
            }
        }
        /// <summary>
        /// Starts with all six ranges, which matches the all-true enable defaults below.
        /// </summary>
        List<string> _VaildateRange = new List<string>() { "j1", "j2", "j3", "j4", "j5", "jb" };
        public List<string> VaildateRange
        {
            get { return _VaildateRange; }
            set
            {
                // A null value is accepted and stored. It only skips the ReSplit reset.
                _VaildateRange = value;
                this.RaisePropertyChanged("VaildateRange");
                // Any non-empty range list clears ReSplit, so the two settings stay mutually
                // exclusive.
                if (_VaildateRange != null && _VaildateRange.Count > 0)
                    ReSplit = false;
            }
        }
        bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                this.RaisePropertyChanged("LoadingVisible");
            }
        }
        string _LoadingTip;
        public string LoadingTip
        {
            get { return _LoadingTip; }
            set
            {
                _LoadingTip = value;
                this.RaisePropertyChanged("LoadingTip");
            }
        }
        /// <summary>
        /// 是否启用范围
        /// </summary>
        bool[] _VaildateRangeEnable = new bool[] { true, true, true, true, true, true };
        /// <summary>
        /// 是否启用范围
        /// </summary>
        public bool[] VaildateRangeEnable
        {
            get { return _VaildateRangeEnable; }
            set
            {
                // Only replacing the whole array raises a notification; changing an element in
                // place does not. Callers must assign a new array, as DQDMChanged does.
                _VaildateRangeEnable = value;
                this.RaisePropertyChanged("VaildateRangeEnable");
            }
        }
        #endregion

        #region StringArgCommand
        public event Action<string> StringArgCommandHandler;
        private RelayCommand<string> _stringArgCommand;
        public RelayCommand<string> StringArgCommand
        {
            get { return _stringArgCommand; }
            set { _stringArgCommand = value; }
        }
        #endregion

        #region Init
        public LegacyValidTipViewModel()
        {
            Init();

            // This RelayCommand has no CanExecute check, so the command is always enabled.
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }
        /// <summary>
        /// Setting Dqdm to an empty string also runs DQDMChanged with an empty code.
        /// </summary>
        void Init()
        {
            DefaulfDqdm = string.Empty;
            Dqdm = string.Empty;
            // Runs last, so it overwrites the prefix-only tooltip that the Dqdm setter has just
            // produced.
            DqdmToolTip = string.Empty;
        }
        #endregion

        /// <summary>
        /// Forwards the command parameter to subscribers. Nothing happens when none are attached.
        /// </summary>
        void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
                StringArgCommandHandler(args);
        }
        #region Unload
        public void Unload()
        {
        }
        #endregion
    }
}
