/*
 * Holds the region code and region name chosen in a view, and rebuilds the matching tooltip text
 * each time either one changes. It also exposes a command that forwards its string parameter to
 * whoever subscribes to CommandOnSelectDQDMHandler. Change notifications use the lambda form of
 * MvvmLight's RaisePropertyChanged.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Model;
using System;

namespace Beldevo.Year_2017_Rep.View.dbfsjdc
{
    public class DbfsjdcViewModel_2015 : ViewModelBase
    {
        public const double FXB_DEF = -999999;//不参与比例
        //地区代码
        private String _DQDM;
        //地区代码提示
        private string _DQDMToolTip = "多个地区代码以英文字符逗号分开;";
        //地区名称提示
        private string _DQMCToolTip = String.Empty;
        //已有地区代码
        public string ExistingDQDMS { get; set; }

        //已有地区名称
        public string ExistingDQMCS { get; set; }

        public String DQDM
        {
            get
            {
                return _DQDM;
            }
            set
            {
                this._DQDM = value;
                this.RaisePropertyChanged(() => this.DQDM);
                // Setting the tooltip through its property raises a second notification, and the
                // text is replaced each time rather than appended. For example, setting "110000"
                // yields the fixed prefix followed by "110000", and a null value leaves just the
                // prefix.
                DQDMToolTip = "多个地区代码以英文字符逗号分开;当前选择的地区代码：" + this._DQDM;
            }
        }

        private bool _isAllChecked = false;

        /// <summary>
        /// 是否点击了全选
        /// </summary>
        public bool IsAllChecked
        {
            get
            {
                return this._isAllChecked;
            }
            set
            {
                this._isAllChecked = value;
                this.RaisePropertyChanged(() => this.IsAllChecked);
            }
        }

        /// <summary>
        /// 地区名称
        /// </summary>
        public String DQMC
        {
            get
            {
                return _DQMC;
            }
            set
            {
                this._DQMC = value;
                this.RaisePropertyChanged(() => this.DQMC);
                // This follows the same pattern as DQDM: the tooltip is rebuilt from a fixed
                // prefix plus the new name, and the tooltip raises its own notification.
                DQMCToolTip = "当前选择的地区名称：" + this._DQMC;
            }
        }
        #region D

        public string DQDMToolTip
        {
            get
            {
                return _DQDMToolTip;
            }
            set
            {
                this._DQDMToolTip = value;
                this.RaisePropertyChanged(() => this.DQDMToolTip);
            }
        }

        public string DQMCToolTip
        {
            get
            {
                return _DQMCToolTip;
            }
            set
            {
                this._DQMCToolTip = value;
                this.RaisePropertyChanged(() => this.DQMCToolTip);
            }
        }
        #endregion


        //地区名称
        private String _DQMC;


        #region Action
        /// <summary>
        /// Subscribers receive the command parameter string unchanged when CommandOnSelectDQDM
        /// executes.
        /// </summary>
        public event Action<String> CommandOnSelectDQDMHandler;
        #endregion
        #region Command

        private RelayCommand<String> _CommandOnSelectDQDM;
        public RelayCommand<String> CommandOnSelectDQDM
        {
            get { return _CommandOnSelectDQDM; }
            set { _CommandOnSelectDQDM = value; }
        }
        #endregion


        public DbfsjdcViewModel_2015()
        {
            // The command is created here so a binding sees a non-null command. It is built with
            // no CanExecute delegate, so it is always enabled.
            CommandOnSelectDQDM = new RelayCommand<String>(CommandOnSelectDQDMExecute);
        }

        private void CommandOnSelectDQDMExecute(String args)
        {
            // When nothing has subscribed, executing the command does nothing.
            if (CommandOnSelectDQDMHandler != null)
                CommandOnSelectDQDMHandler(args);
        }
    }
}
