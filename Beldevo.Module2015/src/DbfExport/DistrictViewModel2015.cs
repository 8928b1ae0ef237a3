/*
 * A bindable view model for picking districts. Setting DistrictCode or DistrictName raises that
 * property's change notice and then rewrites the matching tooltip, which raises its own notice, so
 * bound views see both updates. CommandOnSelectDQDM does no selecting itself. It passes its string
 * argument on to whoever subscribed to CommandOnSelectDQDMHandler, and does nothing when nobody
 * has.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Module2015.DbfExport
{
    public class DistrictViewModel2015 : ViewModelBase
    {
        public string ExistingDQDMS { get; set; }
        public string ExistingDQMCS { get; set; }
        public const double UnsetValue = -999999;


        private string _DQDM;
        public string DistrictCode
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                RaisePropertyChanged("DistrictCode");
                // The tooltip is rebuilt each time from a fixed prefix plus the new code, so it
                // shows only the latest value.
                DistrictCodeToolTip = "多个地区代码以英文字符逗号分开;当前选择的地区代码：" + _DQDM;
            }
        }

        private bool _isAllChecked;
        public bool IsAllChecked
        {
            get { return _isAllChecked; }
            set
            {
                _isAllChecked = value;
                RaisePropertyChanged("IsAllChecked");
            }
        }

        private string _DQMC;
        public string DistrictName
        {
            get { return _DQMC; }
            set
            {
                _DQMC = value;
                RaisePropertyChanged("DistrictName");
                DQMCToolTip = "当前选择的地区名称：" + _DQMC;
            }
        }
        /// <summary>
        /// Starts as the bare prefix, which is what is shown until a code is first assigned.
        /// </summary>
        private string _DQDMToolTip = "多个地区代码以英文字符逗号分开;";
        public string DistrictCodeToolTip
        {
            get { return _DQDMToolTip; }
            set
            {
                _DQDMToolTip = value;
                RaisePropertyChanged("DistrictCodeToolTip");
            }
        }
        private string _DQMCToolTip = string.Empty;
        public string DQMCToolTip
        {
            get { return _DQMCToolTip; }
            set
            {
                _DQMCToolTip = value;
                RaisePropertyChanged("DQMCToolTip");
            }
        }

        public event Action<string> CommandOnSelectDQDMHandler;
        public RelayCommand<string> CommandOnSelectDQDM { get; set; }

        public DistrictViewModel2015()
        {
            CommandOnSelectDQDM = new RelayCommand<string>(CommandOnSelectDQDMExecute);
        }

        private void CommandOnSelectDQDMExecute(string args)
        {
            if (CommandOnSelectDQDMHandler != null)
            {
                CommandOnSelectDQDMHandler(args);
            }
        }

    }
}
