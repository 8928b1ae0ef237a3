/*
 * Holds two string values, DQDM and DQMC, for binding, and rebuilds a tooltip each time either one
 * is set. The tooltip properties raise their own change notifications, so a view bound to them
 * refreshes along with the values. StringArgCommand passes its string argument on to whoever
 * subscribes to StringArgCommandHandler, which lets the view's owner react to command invocations
 * without referencing the view.
 */
using System;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using IxvoLia.CustomControl;

namespace Beldevo.Year_2017_Rep.View.dmdr
{
    public class DmdrViewModel_2015 : ViewModelBase
    {
        #region 属性：ExistingDQDMS
        /// <summary>
        /// ExistingDQDMS and ExistingDQMCS are plain auto-properties, so setting them raises no
        /// change notification and updates no tooltip.
        /// </summary>
        public string ExistingDQDMS { get; set; } //用来传入的值
        #endregion

        #region 属性：ExistingDQMCS

        public string ExistingDQMCS { get; set; } //用来传入的值

        #endregion

        #region 属性：DQDM
        /// <summary>
        /// Setting DQDM notifies first and then replaces DQDMToolTip with the fixed prefix plus the
        /// new value, which also raises DQDMToolTip's own notification.
        /// </summary>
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
                DQDMToolTip = "多个地区代码以英文字符逗号分开;当前选择的地区代码：" + _DQDM;
            }
        }
        #endregion



        #region 属性：DQMC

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
                DQMCToolTip = "当前选择的地区名称：" + _DQMC;
            }
        }

        
        #endregion

        private string _DQDM;
        private string _DQMC;

        /// <summary>
        /// Starts as the same prefix the DQDM setter prepends, so the tooltip reads the same before
        /// DQDM is first set.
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
        /// <summary>
        /// Stays empty until DQMC is first set, after which it always carries the current DQMC
        /// value.
        /// </summary>
        private string _DQMCToolTip=string.Empty;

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
        private RelayCommand<string> _StringArgCommand;

        public event Action<string> StringArgCommandHandler;

        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }

         public DmdrViewModel_2015()
        {
            // No can-execute predicate is given, so the command is always enabled and every
            // invocation reaches StringArgCommandExecute.
            StringArgCommand = new RelayCommand<string>(new Action<string>(StringArgCommandExecute));
        }

         private void StringArgCommandExecute(String args)
         {
             // With no subscriber the invocation does nothing; the argument is passed through
             // unchanged, null included.
             if (null != StringArgCommandHandler)
             {
                 StringArgCommandHandler(args);
             }
         }
    }
}
