/*
 * A view model for a list of selected regions. It holds the selected region codes and names as
 * strings, and keeps a matching tooltip string in step with each. Setting DQDM or DQMC raises its
 * own change notice first, then rebuilds its tooltip, which raises a second notice. The
 * constructor creates a command whose execution forwards its string parameter to
 * CommandOnSelectDQDMHandler subscribers. ExistingDQDMS and ExistingDQMCS are plain properties
 * that raise no notification.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using log4net;

namespace IxvoLia.View.dbfsjdc
{
    /// æ­¤ç±»ç”¨äºŽä¸åŒä¸‰çº§ç•Œé¢è°ƒæ•´åŒä¸€åŒºåŸŸåˆ—è¡¨
    public class DbfsjdcViewModel_2015 : ViewModelBase {
        public const double FXB_DEF = -999999;//def for Fxb, 表示不存在的分行业的本年值

        /// å·²ç»åœ¨åˆ—è¡¨ä¸­çš„åœ°åŒºä»£ç 
        public string ExistingDQDMS { get; set; }

        /// å·²ç»åœ¨åˆ—è¡¨ä¸­çš„åœ°åŒºåç§°
        public string ExistingDQMCS { get; set; }

        private string _DQDM;

        /// æ‰€é€‰åœ°åŒºåˆ—è¡¨çš„åœ°åŒºä»£ç 
        public string DQDM {
            get { return _DQDM; }
            set {
                _DQDM = value;
                RaisePropertyChanged("DQDM");
                // The tooltip is rebuilt on every set as a fixed prefix plus the new value; a null
                // value adds nothing, so only the prefix remains.
                DQDMToolTip = "多个地区代码以英文字符逗号分开;当前选择的地区代码：" + _DQDM;
            }
        }

        private bool _isAllChecked;

        /// æ˜¯å¦å…¨é€‰
        public bool IsAllChecked {
            get {
                return _isAllChecked;
            }

            set {
                _isAllChecked = value;

                RaisePropertyChanged("IsAllChecked");
            }
        }
        private string _DQMC;

        /// æ‰€é€‰åœ°åŒºåˆ—è¡¨çš„åœ°åŒºåç§°ç™¾åˆ†æ¯”
        public string DQMC {
            get { return _DQMC; }
            set {
                _DQMC = value;
                RaisePropertyChanged("DQMC");
                DQMCToolTip = "当前选择的地区名称：" + _DQMC;
            }
        }

        /// <summary>
        /// Starts as the same prefix used in the DQDM setter, so the tooltip reads consistently
        /// before any selection.
        /// </summary>
        private string _DQDMToolTip = "多个地区代码以英文字符逗号分开;";

        public string DQDMToolTip {
            get { return _DQDMToolTip; }
            set {
                _DQDMToolTip = value;
                RaisePropertyChanged("DQDMToolTip");
            }
        }

        private string _DQMCToolTip = string.Empty;

        public string DQMCToolTip {
            get { return _DQMCToolTip; }
            set {
                _DQMCToolTip = value;
                RaisePropertyChanged("DQMCToolTip");
            }
        }

        public event Action<string> CommandOnSelectDQDMHandler;
        private GalaSoft.MvvmLight.Command.RelayCommand<string> _CommandOnSelectDQDM;

        public DbfsjdcViewModel_2015() {
            // The command is created once here; it has no CanExecute delegate, so it is always
            // enabled.
            CommandOnSelectDQDM = new GalaSoft.MvvmLight.Command.RelayCommand<string>(CommandOnSelectDQDMExecute);
        }

        public GalaSoft.MvvmLight.Command.RelayCommand<string> CommandOnSelectDQDM {
            get { return _CommandOnSelectDQDM; }
            // Replacing the command raises no change notice, so already-bound views keep the old
            // instance.
            set { _CommandOnSelectDQDM = value; }
        }

        private void CommandOnSelectDQDMExecute(string args) {
            // The null check makes execution a no-op when nothing has subscribed.
            if (CommandOnSelectDQDMHandler != null) {
                CommandOnSelectDQDMHandler(args);
            }
        }
    }


}
