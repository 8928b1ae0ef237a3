/*
 * Holds the state behind a list of analysis tables: the source collection, the selected position
 * and item, the grid selection mode, and a loading overlay with its text. These raise
 * property-change notifications for the view. Setting a position leaves FXBSingleChecked set on
 * that entry alone. The export command does no work itself and forwards to PresentExcelCmdHandler,
 * which the owner must assign.
 */
using Beldevo.Model;
using Beldevo.Model._2015;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Module2015.ReportQuery
{
    /// <summary>
    /// 报告查询模块【分析表查看】页签 的 ViewModel
    /// </summary>
    public class fxbTableListViewModel_2015 : ViewModelBaseWithCommand
    {
        /// <summary>
        /// Invoked by PresentExcelCmd; while it is null the command does nothing.
        /// </summary>
        public Action PresentExcelCmdHandler = null;
        private RelayCommand<object> _PresentExcelCmd;
        private string _LoadingWaitContent = "正在处理...";

        public RelayCommand<object> PresentExcelCmd
        {
            get { return _PresentExcelCmd; }
            set { _PresentExcelCmd = value; }
        }

        private bool _LoadNoF = false;
        public bool LoadNoF
        {
            get { return _LoadNoF; }
            set
            {
                _LoadNoF = value;
            }
        }

        private bool _IsLoadingVisible = false;
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set
            {
                _IsLoadingVisible = value;
                this.RaisePropertyChanged("IsLoadingVisible");
                // Showing the overlay restores the default text, so text changed during one task
                // does not carry over to the next.
                if (value)
                    this.LoadingWaitContent = "正在处理...";
            }
        }
        public string LoadingWaitContent
        {
            get { return _LoadingWaitContent; }
            set
            {
                _LoadingWaitContent = value;
                this.RaisePropertyChanged("LoadingWaitContent");
            }
        }

        /// <summary>
        /// 分析表信息Source数据
        /// </summary>
        private ObservableCollection<ModelFXBInfo> _FXBSource;
        public ObservableCollection<ModelFXBInfo> FXBSource
        {
            get { return _FXBSource; }
            set
            {
                _FXBSource = value;
                this.RaisePropertyChanged("FXBSource");
            }
        }
        /// <summary>
        /// -1 means no selection; any other value must be a valid index into a non-null FXBSource,
        /// because the setter indexes it directly.
        /// </summary>
        private int _SelectedFXBPos = -1;
        public int SelectedFXBPos
        {
            get { return _SelectedFXBPos; }
            set
            {
                _SelectedFXBPos = value;

                if (value != -1)
                {
                    // Every entry's flag is cleared before the chosen one is set, so at most one
                    // entry is checked; setting -1 leaves existing flags as they are.
                    for (int i = 0; i < FXBSource.Count; i++)
                    {
                        FXBSource[i].FXBSingleChecked = false;
                    }
                    FXBSource[SelectedFXBPos].FXBSingleChecked = true;
                }
                this.RaisePropertyChanged("SelectedFXBPos");
            }
        }
        private ModelFXBInfo _SelectedFXBinfor;
        public ModelFXBInfo SelectedFXBinfor
        {
            get { return _SelectedFXBinfor; }
            set
            {
                _SelectedFXBinfor = value;
                this.RaisePropertyChanged("SelectedFXBinfor");
            }
        }

        private DataGridSelectionMode _SelectFXBModel;
        /// <summary>
        /// Bound selection mode of the grid; changes notify the view.
        /// </summary>
        public DataGridSelectionMode SelectFXBModel
        {
            get
            {
                return _SelectFXBModel;
            }
            set
            {
                _SelectFXBModel = value;
                this.RaisePropertyChanged("SelectFXBModel");
            }
        }
        /// <summary>
        /// The command is created once here; because PresentExcelCmd has a public setter, replacing
        /// it bypasses PresentExcelCmdExecute.
        /// </summary>
        public fxbTableListViewModel_2015()
        {
            this.PresentExcelCmd = new RelayCommand<object>(this.PresentExcelCmdExecute);
        }

        private void PresentExcelCmdExecute(object ob)
        {
            if (PresentExcelCmdHandler != null)
                this.PresentExcelCmdHandler();
        }

        /// <summary>
        /// Assigns through the properties rather than the fields so the view is notified; -1 skips
        /// the flag loop, so previously checked entries keep FXBSingleChecked.
        /// </summary>
        public void Init()
        {
            this.SelectedFXBPos = -1;  //标志位，用来表示没有选中分析表
            this.SelectedFXBinfor = null;
        }
    }
}
