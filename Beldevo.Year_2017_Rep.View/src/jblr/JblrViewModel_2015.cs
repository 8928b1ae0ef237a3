/*
 * Relays string commands from the bound StringArgCommand to the StringArgCommandHandler event,
 * whose subscribers act on the command text; with no subscribers nothing happens. It also holds a
 * default region code, a unit table setting and a school-account flag, each raising change
 * notification through Notify when assigned, and Unload does nothing.
 */
using System;
using SettingModel = IxvoLia.JTableLibUnity.Model;
using IxvoLia.CustomControl;
using Beldevo.Year_2017_Rep.View.jbjy;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using IxvoLia.Unity;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.View.dqdm;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.Common;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using IxvoLia.Module;

using System.Runtime.ExceptionServices;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    public class JblrViewModel_2015 : ViewModelBase
    {
        public event Action<string> StringArgCommandHandler;
        public RelayCommand<string> StringArgCommand { get; set; }
        public JblrViewModel_2015()
        {
            this.StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }
        /// <summary>
        /// The command parameter is forwarded unchanged, null included.
        /// </summary>
        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
                StringArgCommandHandler(args);
        }

        private string _DefaultDQDM;

        public string DefaultDQDM
        {
            get { return _DefaultDQDM; }
            set
            {
                _DefaultDQDM = value;
                this.Notify("DefaultDQDM");
            }
        }

        private SettingModel.JTableSetting _DWSetting;

        public SettingModel.JTableSetting DWSetting
        {
            get { return _DWSetting; }
            set
            {
                _DWSetting = value;
                this.Notify("DWSetting");
            }
        }
        private bool _IsSchoolAccount;

        public bool IsSchoolAccount
        {
            get { return _IsSchoolAccount; }
            set
            {
                _IsSchoolAccount = value;
                this.Notify("IsSchoolAccount");
            }
        }

        public void Unload()
        {
        }
    }
}
