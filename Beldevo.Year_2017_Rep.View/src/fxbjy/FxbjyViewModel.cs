/*
 * View-model state for a screen that picks a region: region code, default code, region name, a
 * tooltip, and a loading indicator with its message, each raising a change notification when set.
 * Setting Dqdm also rewrites DqdmToolTip, so the tooltip follows the current selection. A static
 * table pairs data column keys with their display captions. The string command does no work of its
 * own; it passes its argument to whoever subscribed to StringArgCommandHandler.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    public class FxbjyViewModel : ViewModelBase
    {
        private string _defaulfDqdm;
        public string DefaulfDqdm
        {
            get
            {
                return _defaulfDqdm;
            }
            set
            {
                _defaulfDqdm = value;
                this.RaisePropertyChanged("DefaulfDqdm");
            }
        }
        private string _dqdm;

        public string Dqdm
        {
            get
            {
                return _dqdm;
            }
            set
            {
                _dqdm = value;
                this.RaisePropertyChanged("Dqdm");
                // The tooltip's own setter raises its notification too, so binding to DqdmToolTip
                // is enough. For example, Dqdm = "11" gives the fixed prefix followed by "11".
                DqdmToolTip = "当前选择的地区代码：" + _dqdm;
            }
        }
        private string _DQMC;

        public string DQMC
        {
            get
            {
                return _DQMC;
            }
            set
            {
                _DQMC = value;
                this.RaisePropertyChanged("DQMC");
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
                this.RaisePropertyChanged("DqdmToolTip");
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

        private string _LoadingTip;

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
        /// Each entry is a two-element array, with the column key at index 0 and the caption at
        /// index 1. The list is static, so every instance shares one copy.
        /// </summary>
        public static List<string[]> ValidtipColumnNames = new List<string[]>() {
            new string[]{"RecordID","编号"},
            new string[]{"FXBDM","分析表"},
            new string[]{"FXBZB","分析表指标"},
            new string[]{"DQDM", "地区代码"},
            new string[]{"DQMC", "地区名称"},
            new string[]{"lastNum", "上年数"},
            new string[]{"currentNum","今年数"},
            new string[]{"ZENGJIAN","增减"},
            new string[]{"xuhao", "列名"},
            new string[]{"avg", "平均值"},
            new string[]{"biaozhuncha", "标准差"},
            new string[]{"changType", "变化类型"},
            new string[]{"FXBName", "分析表名"},
           
        };

        /// <summary>
        /// StringArgCommandExecute calls this event with the command's string argument.
        /// </summary>
        public event Action<string> StringArgCommandHandler;
        private RelayCommand<string> _stringArgCommand;
        public RelayCommand<string> StringArgCommand
        {
            get { return _stringArgCommand; }
            set { _stringArgCommand = value; }
        }
        public FxbjyViewModel()
        {
            // Init goes through the property setters, so notifications are raised, even though
            // nothing can be bound yet.
            Init();
            this.StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }

        private void Init()
        {
            this.DefaulfDqdm = string.Empty;
            this.Dqdm = string.Empty;
            // This runs after Dqdm was set, so it overwrites the prefix-only tooltip that the Dqdm
            // setter just produced. The tooltip therefore starts empty.
            this.DqdmToolTip = string.Empty;
        }

        private void StringArgCommandExecute(string args)
        {
            // With no subscriber, running the command does nothing.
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
