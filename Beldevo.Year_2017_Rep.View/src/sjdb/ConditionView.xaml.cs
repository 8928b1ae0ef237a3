/*
 * View model for a query condition panel holding region, school, table and indicator values. It
 * also has a command that hands the current region code to subscribers. InitData takes the region
 * code from the logged-in account when there is one, and clears the indicator name and table name.
 * AreaListCmd does no work itself: running it raises AreaListCmdHandler with DQDM, and whatever
 * subscribed does the rest.
 */
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.View.jblr;
using GalaSoft.MvvmLight.Command;
using System;

namespace Beldevo.Year_2017_Rep.View.sjdb
{
    public class ConditionViewModel : ViewModelBaseWithCommand
    {
        private string _DefaultDQDM;
        public string DefaultDQDM
        {
            get { return _DefaultDQDM; }
            set
            {
                _DefaultDQDM = value;
                this.RaisePropertyChanged("DefaultDQDM");
            }
        }

        private string _DQDM;
        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                this.RaisePropertyChanged("DQDM");
            }
        }

        private string _DQMC;
        public string DQMC
        {
            get { return _DQMC; }
            set
            {
                _DQMC = value;
                this.RaisePropertyChanged("DQMC");
            }
        }

        private string _XXDM;
        public string XXDM
        {
            get { return _XXDM; }
            set
            {
                _XXDM = value;
                this.RaisePropertyChanged("XXDM");
            }
        }

        private string _XXMC;
        public string XXMC
        {
            get { return _XXMC; }
            set
            {
                _XXMC = value;
                this.RaisePropertyChanged("XXMC");
            }
        }

        private string _TableName;
        public string TableName
        {
            get { return _TableName; }
            // Unlike the other properties, setting TableName raises no change notification, so a
            // bound view does not see later changes.
            set { 
                    _TableName = value;
                  
                  }
        }



        private string _ZBMC;
        public string ZBMC
        {
            get { return _ZBMC; }
            set
            {
                _ZBMC = value;
                this.RaisePropertyChanged("ZBMC");
            }
        }

        private RelayCommand _AreaListCmd;

        public RelayCommand AreaListCmd
        {
            get { return _AreaListCmd; }
            set { _AreaListCmd = value; }
        }
        public event Action<string> AreaListCmdHandler;
        public ConditionViewModel()
        {
           
            // The command is created in the constructor so it exists before the view binds to it.
            AreaListCmd = new RelayCommand(AreaListCmdExecute);
        }

        public void InitData()
        {
            // With no user or account, DQDM keeps its previous value rather than being cleared.
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                DQDM = UserContext.Instance.Account.DQDM;
            }
            ZBMC = string.Empty;
            TableName = string.Empty;
        }

        #region 方法
        private void AreaListCmdExecute()
        {
            // With no subscriber, running the command does nothing.
            if (AreaListCmdHandler != null)
            {
                AreaListCmdHandler(DQDM);
            }
        }
        #endregion

    }
}
