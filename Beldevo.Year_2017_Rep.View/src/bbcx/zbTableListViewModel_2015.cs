/*
 * Holds the state behind the table-list control: a busy flag with its message, the flat list of
 * table entries, the current selection, and one command. The command has no logic of its own.
 * Executing it calls the two public Action fields, which the owning control fills in when it is
 * loaded. What the command does therefore depends entirely on what has been attached to those
 * fields.
 */
using System;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using System.Windows;
using IxvoLia.Model;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;

namespace Beldevo.Year_2017_Rep.View.bbcx
{
    public class zbTableListViewModel_2015 : ViewModelBaseWithCommand
    {
        private bool _IsLoadingVisible = false;
        #region BaseInfo Property

        /// <summary>
        /// 用于扩展主体UI中被忽视的区域，设为true会阻止主体UI对用户的操作
        /// </summary>
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            // Turning the flag on resets LoadingWaitContent to the default text, so a caller that
            // wants its own message must set it after setting this to true, as the control's Load
            // does.
            set
            {
                _IsLoadingVisible = value;
                RaisePropertyChanged("IsLoadingVisible");
                if (value)
                {
                    LoadingWaitContent = "正在处理...";
                }
            }
        }

        private string _LoadingWaitContent = "正在处理...";

        public string LoadingWaitContent
        {
            get { return _LoadingWaitContent; }
            set
            {
                _LoadingWaitContent = value;
                RaisePropertyChanged("LoadingWaitContent");
            }
        }

        #endregion BaseInfo Property

        #region Command

        /// <summary>
        /// These are plain delegate fields rather than events, so any code holding the view model
        /// may add, remove or overwrite them. PresentExcelCmdExecute calls them,
        /// PresentExcelCmdHandler first.
        /// </summary>
        public Action PresentExcelCmdHandler;
        public Action PresentZBDBExcelCmdHandler;
        private RelayCommand<Object> _PresentExcelCmd;

        public RelayCommand<Object> PresentExcelCmd
        {
            get { return _PresentExcelCmd; }
            set { _PresentExcelCmd = value; }
        }

        #endregion Command

        #region Operate Property

        private ObservableCollection<ModelZBInfo> _ZBSource;
        public ObservableCollection<ModelZBInfo> ZBSource
        {
            get
            { return _ZBSource; }
            set
            {
                _ZBSource = value;
                RaisePropertyChanged("ZBSource");
            }
        }
        private ModelZBInfo _SelectedZBinfor;
        public ModelZBInfo SelectedZBinfor
        {
            get
            { return _SelectedZBinfor; }
            set
            {
                _SelectedZBinfor = value;
                RaisePropertyChanged("SelectedZBinfor");
            }
        }

        #endregion Operate Property

        #region Constructor

        public zbTableListViewModel_2015()
        {
            PresentExcelCmd = new RelayCommand<object>(PresentExcelCmdExecute);

        }

        /// PresentExcelCmdExecute
        private void PresentExcelCmdExecute(Object ob)
        {
            // The command parameter is ignored. Each handler runs only when something is attached,
            // and both run on the same execution of the command.
            if (PresentExcelCmdHandler != null)
                PresentExcelCmdHandler();
            if(PresentZBDBExcelCmdHandler != null)
                PresentZBDBExcelCmdHandler();

        }

        #endregion Constructor
    }
}
