/*
 * View model for region code and name input. Setting DQDM or DQMC raises a change notification for
 * that property, then rewrites its tooltip, which raises a second notification. StringArgCommand
 * relays its string parameter to the StringArgCommandHandler subscribers.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

namespace Beldevo.Module2015.dmdr
{
    public class DmdrViewModel_2015 : ViewModelBase
    {
        private string _DQDM = null;
        private string _DQMC = null;

        /// <summary>
        /// These are plain auto-properties: unlike DQDM and DQMC, assigning them raises no
        /// PropertyChanged, so bound views won't see later changes.
        /// </summary>
        public string ExistingDQDMS { get; set; }
        public string ExistingDQMCS { get; set; }

        public string DQDM
        {
            get
            {
                return _DQDM;
            }
            set
            {
                _DQDM = value;
                RaisePropertyChanged("DQDM");
                // For example, DQDM = "110000" gives the prefix followed by 110000. A null value
                // leaves only the prefix, because string concatenation treats null as empty.
                DQDMToolTip = "多个地区代码以英文字符逗号分开;当前选择的地区代码：" + this._DQDM;
            }
        }

        public string DQMC
        {
            get
            {
                return _DQMC;
            }
            set
            {
                _DQMC = value;
                RaisePropertyChanged("DQMC");
                DQMCToolTip = "当前选择的地区名称：" + this._DQMC;
            }
        }

        /// <summary>
        /// The starting text matches the prefix the DQDM setter uses, so the tooltip reads the same
        /// before any code is chosen.
        /// </summary>
        private string _DQDMToolTip = "多个地区代码以英文字符逗号分开;";
        public string DQDMToolTip
        {
            get
            {
                return _DQDMToolTip;
            }
            set
            {
                _DQDMToolTip = value;
                RaisePropertyChanged("DQDMToolTip");
            }
        }


        private string _DQMCToolTip = string.Empty;
        public string DQMCToolTip
        {
            get
            {
                return _DQMCToolTip;
            }
            set
            {
                _DQMCToolTip = value;
                RaisePropertyChanged("DQMCToolTip");
            }
        }

        #region 增加自动关闭弹出层命令

        public event Action<string> StringArgCommandHandler = null;
        private RelayCommand<string> _StringArgCommand;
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
        #endregion

        #region ctor

        public DmdrViewModel_2015()
        {
            this.StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }
        #endregion

        #region Command Methods
        /// <summary>
        /// With no subscriber the command does nothing. With several subscribers, each receives the
        /// same argument.
        /// </summary>
        private void StringArgCommandExecute(string args)
        {
            if (this.StringArgCommandHandler != null) { this.StringArgCommandHandler(args); }
        }
        #endregion
    }
}
