/*
 * View model for a table list. It holds FXBSource, tracks the selection both by position and by
 * item, exposes the "processing" indicator and its text, and forwards PresentExcelCmd to a plain
 * Action that the owning view assigns. Setting SelectedFXBPos to a real index rewrites
 * FXBSingleChecked on every item, so at most one is flagged, while -1 leaves the flags alone. Init
 * resets both selection properties before a new list is shown.
 */
using IxvoLia.View;
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Forms;
using IxvoLia.Model;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using IxvoLia.View.bbdy;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Configuration;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.UI;
using IxvoLia.Unity;
using GrapeCity.Windows.SpreadSheet.Data;

namespace IxvoLia.View.bbcx
{
    public class fxbTableListViewModel_2015 : ViewModelBaseWithCommand
    {


        // 年度fxb绑定
        private bool _LoadNoF;
        /// <summary>
        /// Plain field with no change notification, so bindings do not see later changes. The list
        /// control sets it on each load.
        /// </summary>
        public bool LoadNoF
        {
            get { return _LoadNoF; }
            set { _LoadNoF = value; }
        }

        private bool _IsLoadingVisible; // “正在处理”是否可见
        /// <summary>
        /// “正在处理”是否可见
        /// </summary>
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            // Making the indicator visible always restores the default text, so a message left by
            // an earlier run is not shown again. Hiding it leaves the text unchanged.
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
        /// <summary>
        /// 等待中提示的文字
        /// </summary>
        public string LoadingWaitContent
        {
            get { return _LoadingWaitContent; }
            set
            {
                _LoadingWaitContent = value;
                RaisePropertyChanged("LoadingWaitContent");
            }
        }
        private int _SelectedFXBPos = -1; // 选中的filelist的行
        /// <summary>
        /// 选中的filelist的行
        /// </summary>
        public int SelectedFXBPos
        {
            get { return _SelectedFXBPos; }
            // -1 means no selection and skips the flag loop. For example, 2 clears
            // FXBSingleChecked on every item and then sets it on item 2. Any other value needs
            // FXBSource to be non-null and the index to be in range.
            set
            {
                _SelectedFXBPos = value;
                if (value != -1)
                {
                    for (int i = 0; i < FXBSource.Count; i++)
                    {
                        FXBSource[i].FXBSingleChecked = false;
                    }

                    FXBSource[SelectedFXBPos].FXBSingleChecked = true;
                }
                // Raised after the flags are updated, so listeners see the new checked state
                // together with the new position.
                RaisePropertyChanged("SelectedFXBPos");
            }
        }
        private ObservableCollection<ModelFXBInfo> _FXBSource; // filelist集合
        /// <summary>
        /// filelist集合
        /// </summary>
        public ObservableCollection<ModelFXBInfo> FXBSource
        {
            get { return _FXBSource; }
            set
            {
                _FXBSource = value;
                RaisePropertyChanged("FXBSource");
            }
        }

        private ModelFXBInfo _SelectedFXBinfor; // 选中的filelist的项
        /// <summary>
        /// 选中的filelist的项
        /// </summary>
        public ModelFXBInfo SelectedFXBinfor
        {
            get { return _SelectedFXBinfor; }
            set
            {
                _SelectedFXBinfor = value;
                RaisePropertyChanged("SelectedFXBinfor");
            }
        }

        private DataGridSelectionMode _SelectFXBModel;
        /// <summary>
        /// Selection mode for a DataGrid binding. It raises a change notification like the other
        /// bound properties.
        /// </summary>
        public DataGridSelectionMode SelectFXBModel
        {
            get { return _SelectFXBModel; }
            set
            {
                _SelectFXBModel = value;
                RaisePropertyChanged("SelectFXBModel");
            }
        }

        public fxbTableListViewModel_2015()
        {
            // Built once here, so the binding always sees the same command instance.
            PresentExcelCmd = new RelayCommand<object>(PresentExcelCmdExecute);
        }

        /// <summary>
        /// Assigned by the owning view. While it is null the command does nothing.
        /// </summary>
        public Action PresentExcelCmdHandler;

        private RelayCommand<object> _PresentExcelCmd;

        public RelayCommand<object> PresentExcelCmd
        {
            get { return _PresentExcelCmd; }
            set { _PresentExcelCmd = value; }
        }


        /// <summary>
        /// The command parameter is ignored, and the call only forwards to PresentExcelCmdHandler.
        /// </summary>
        private void PresentExcelCmdExecute(object ob)
        {
            if (PresentExcelCmdHandler != null)
                PresentExcelCmdHandler();
        }

        /// <summary>
        /// Setting the position to -1 first skips the flag loop, so items keep their
        /// FXBSingleChecked values while the selected item is cleared.
        /// </summary>
        public void Init()
        {
            SelectedFXBPos = -1;
            SelectedFXBinfor = null;
        }
    }
}
