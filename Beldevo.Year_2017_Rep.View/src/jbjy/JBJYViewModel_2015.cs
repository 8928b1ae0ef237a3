/*
 * Holds the view state for a WPF screen built on MVVM Light: a region code with its tooltip, a
 * formula filter, progress counters, a loading indicator, and which of the codes j1 to j5 and jb
 * are chosen and enabled. Setting Dqdm looks up the region's administration option through
 * ReporterHelper.RegionOption and resets the chosen codes and their enable flags to match it. The
 * three formula flags write CanRun on items of the shared JTableFormulaQueue.Instance collection,
 * so the choice reaches state outside this object. ReSplit and VaildateRange keep each other
 * consistent: turning ReSplit on empties the chosen list, and a non-empty list turns ReSplit off.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using IxvoLia.Formula.Service;
using Beldevo.Model;
using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.Common;
using GalaSoft.MvvmLight.Command;
using ReporterHelper = IxvoLia.Common.ReporterHelper;
namespace Beldevo.Year_2017_Rep.View.jbjy
{
    public class JBJYViewModel_2015 : ViewModelBase
    {
        #region 字段

        private string _defaulfDqdm;
        private string _dqdm;
        private string _dqdmToolTip;
        private bool _allFormula;
        private bool _selfDefineFormula;
        private bool _systemFormula;
        private bool _seletedFormula;
        private int _TotalStep;
        private int _CurrentStep;
        private int _TotalCount;
        private int _CurrentCount;
        private bool _ReSplit;
        private bool _LoadingVisible;
        private string _LoadingTip;
        /// <summary>
        /// Starts with all six codes chosen and all enabled, the same state DQDMChanged sets for
        /// RegionAdministrationOptions.JiaoYuBu and Sheng.
        /// </summary>
        List<string> _VaildateRange = new List<string>() { "j1", "j2", "j3", "j4", "j5", "jb" };
        /// <summary>
        /// Index-aligned with the six codes above, entry 0 for j1 through entry 5 for jb. For each
        /// option it handles, DQDMChanged replaces the whole array with a new six-entry one.
        /// </summary>
        bool[] _VaildateRangeEnable = new bool[] { true, true, true, true, true, true };
        #endregion

        #region
        public bool SeletedFormula
        {
            get { return _seletedFormula; }
            set { _seletedFormula = value; RaisePropertyChanged("SeletedFormula"); }
        }
        /// <summary>
        /// Turning this on enables every formula item. Turning it off changes no item, so the items
        /// keep whatever the last flag set to true gave them; the three formula flags do not clear
        /// each other here.
        /// </summary>
        public bool AllFormula
        {
            get { return _allFormula; }
            set
            {
                _allFormula = value;
                if (_allFormula)
                {
                    SetFormulaCanRun(-1);
                }
                RaisePropertyChanged("AllFormula");
            }
        }
        public bool SelfDefineFormula
        {
            get { return _selfDefineFormula; }
            set
            {
                _selfDefineFormula = value;
                if (_selfDefineFormula)
                {
                    SetFormulaCanRun(2);
                }
                RaisePropertyChanged("SelfDefineFormula");
            }
        }
        /// <summary>
        ///  SFZDY  2自定义 1系统自带
        /// </summary>
        /// <param name="SFZDY"></param>
        private static void SetFormulaCanRun(int SFZDY)
        {
            foreach (ModelFormulaItem item in JTableFormulaQueue.Instance.ModelFormulaItemCollection)
            {
                // A negative argument enables every item. Otherwise an item is enabled only when
                // its SFZDY equals the argument and all others are disabled; for example, 2 leaves
                // just the items with SFZDY 2 runnable.
                if (SFZDY<0)
                {
                    item.CanRun = true;
                    continue;
                }
                if (item.SFZDY == SFZDY)
                {
                    item.CanRun = true;
                }
                else
                {
                    item.CanRun = false;
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one item in the shared queue has CanRun set, and false when none
        /// has or the collection is empty.
        /// </summary>
        public bool FormulaCanRun()
        {
            bool result = false;
            foreach (ModelFormulaItem item in JTableFormulaQueue.Instance.ModelFormulaItemCollection)
            {
                if (item.CanRun)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        public bool SystemFormula
        {
            get { return _systemFormula; }
            set
            {
                _systemFormula = value;
                if (_systemFormula)
                {
                    SetFormulaCanRun(1);
                }
                RaisePropertyChanged("SystemFormula");
            }
        }
        public string DefaulfDqdm
        {
            get { return _defaulfDqdm; }
            set { _defaulfDqdm = value; RaisePropertyChanged("DefaulfDqdm"); }
        }
        public string Dqdm
        {
            get { return _dqdm; }
            set
            {
                // PropertyChanged for Dqdm is raised before DQDMChanged runs, so listeners see the
                // new code while VaildateRange and VaildateRangeEnable still hold the previous
                // region's values.
                _dqdm = value; RaisePropertyChanged("Dqdm");
                DQDMChanged(value);
                DqdmToolTip = "当前选择的地区代码：" + _dqdm;
            }
        }
        public int TotalStep
        {
            get { return _TotalStep; }
            set { _TotalStep = value; RaisePropertyChanged("TotalStep"); }
        }
        public int CurrentStep
        {
            get { return _CurrentStep; }
            set { _CurrentStep = value; RaisePropertyChanged("CurrentStep"); }
        }
        public int TotalCount
        {
            get { return _TotalCount; }
            set { _TotalCount = value; RaisePropertyChanged("TotalCount"); }
        }
        public int CurrentCount
        {
            get { return _CurrentCount; }
            set { _CurrentCount = value; RaisePropertyChanged("CurrentCount"); }
        }
        public bool ReSplit
        {
            get { return _ReSplit; }
            set
            {
                _ReSplit = value;
                RaisePropertyChanged("ReSplit");
                // Only turning ReSplit on clears the range. The empty list does not reset ReSplit,
                // because VaildateRange does that only for a non-empty list, so the two setters do
                // not loop.
                if (_ReSplit)
                {
                    VaildateRange = new List<string>();
                }
            }
        }
        /// <summary>
        /// Maps the region's administration option to the chosen codes and to enable flags for j1,
        /// j2, j3, j4, j5 and jb in that order. For example, Shi keeps j1 to j4 and jb with j5
        /// disabled, and Xian also drops j4. An option not named in the switch leaves both
        /// properties as they were.
        /// </summary>
        private void DQDMChanged(string dqdm)
        {
            RegionAdministrationOptions opt = ReporterHelper.RegionOption(dqdm);
            switch (opt)
            {
                case RegionAdministrationOptions.JiaoYuBu:
                case RegionAdministrationOptions.Sheng:
                    // Assigning a non-empty list also sets ReSplit to false through the
                    // VaildateRange setter.
                    VaildateRange = new List<string> { "j1", "j2", "j3", "j4", "j5", "jb" };
                    VaildateRangeEnable = new bool[]{
                        true,
                        true,
                        true,
                        true,
                        true,
                        true
                    };
                    break;
                case RegionAdministrationOptions.Municipality_Invalid:
                case RegionAdministrationOptions.Special_Invalid:
                    VaildateRange = new List<string> { "j1", "j2", "jb" };
                    VaildateRangeEnable = new bool[]{
                        true,
                        true,
                        false,
                        false,
                        false,
                        true
                    };
                    break;
                case RegionAdministrationOptions.Shi:
                    VaildateRange = new List<string> { "j1", "j2", "j3", "j4", "jb"};
                    VaildateRangeEnable = new bool[]{
                        true,
                        true,
                        true,
                        true,
                        false,
                        true
                    };
                    break;
                case RegionAdministrationOptions.Xian:
                    VaildateRange = new List<string> { "j1", "j2", "j3", "jb" };
                    VaildateRangeEnable = new bool[]{
                        true,
                        true,
                        true,
                        false,
                        false,
                        true
                    };
                    break;
                case RegionAdministrationOptions.直辖市:
                case RegionAdministrationOptions.Special_Provence:
                    // Only these two options both leave out and disable jb; every other handled
                    // option keeps jb enabled.
                    VaildateRange = new List<string> { "j1", "j2" };
                    VaildateRangeEnable = new bool[]{
                        true,
                        true,
                        false,
                        false,
                        false,
                       false
                    };
                    break;
            }
        }
        public string DqdmToolTip
        {
            get { return _dqdmToolTip; }
            set { _dqdmToolTip = value; RaisePropertyChanged("DqdmToolTip"); }
        }
        public List<string> VaildateRange
        {
            get { return _VaildateRange; }
            set
            {
                _VaildateRange = value;
                RaisePropertyChanged("VaildateRange");
                // ReSplit is reset only for a non-empty list; null or an empty list leaves it as
                // it is.
                if (_VaildateRange != null && _VaildateRange.Count > 0)
                {
                    ReSplit = false;
                }
            }
        }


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
            get
            {
                return _LoadingTip;
            }
            set
            {
                _LoadingTip = value;
                RaisePropertyChanged("LoadingTip");
            }
        }
        #endregion
        public bool[] VaildateRangeEnable
        {
            get { return _VaildateRangeEnable; }
            set
            {
                _VaildateRangeEnable = value;
                RaisePropertyChanged("VaildateRangeEnable");
            }
        }



        public event Action<string> StringArgCommandHandler;

        public JBJYViewModel_2015()
        {
            // Init runs first, so setting Dqdm to an empty string already passes through
            // DQDMChanged. Afterwards, AllFormula = true enables every item in the shared formula
            // queue as the view model is created.
            Init();
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            this.AllFormula = true;


        }

        private void Init()
        {
            DefaulfDqdm = string.Empty;
            Dqdm = string.Empty;
            DqdmToolTip = string.Empty;
        }

        RelayCommand<string> _stringArgCommand;

        public RelayCommand<string> StringArgCommand
        {
            get { return _stringArgCommand; }
            set { _stringArgCommand = value; }
        }


        /// <summary>
        /// Forwards the command argument unchanged to the event's subscribers; with no subscriber
        /// the command does nothing.
        /// </summary>
        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }
        public void Unload()
        {

        }
    }
}
