/*
 * Code-behind for a window that lets the user pick several classification codes. It creates its
 * own view model and forwards the view model's selection-changed and per-row filter events as its
 * own events, with the window as sender. It also handles the "ok" and "cancel" command arguments
 * by raising OnOKHandler or OnCancelHandler and then closing. The public methods pass through to
 * the view model and do nothing when it is null.
 */
using IxvoLia.CustomControl;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Beldevo.Year_2017_Rep.View.cxfldm
{
    /// <summary>
    /// MultiSelectCxfldm.xaml 的交互逻辑
    /// </summary>
    public partial class MultiSelectCxfldm
    {
        /// <summary>
        /// 选择结果发生改变时发生
        /// </summary>
        public event Action SelectedItemsChangedHandler;
        /// <summary>
        /// 每行数据过滤时发生，用此参数传出
        /// </summary>
        public event Action<object,ModelCxfldmInfo> OnEachFilterHandler;
        /// <summary>
        /// 点击OK时发生
        /// </summary>
        public event Action<object,List<ModelCxfldmInfo>> OnOKHandler;
        /// <summary>
        /// 点击取消按钮时发生
        /// </summary>
        public event Action<object> OnCancelHandler;
        /// <summary>
        /// viewModel
        /// </summary>
        public MultiSelectCxfldmViewModel viewModel;

        /// <summary>
        /// 包含过滤条件
        /// </summary>
        public string ContainFilter {
            set { viewModel.ContainFilter = value; }
            get { return viewModel.ContainFilter; }
        }

        /// <summary>
        /// 底部控件
        /// </summary>
        public bool BottomCtrlVisible
        {
            // Write-only. The value is dropped when there is no view model.
            set { if (viewModel != null) { viewModel.BottomCtrlVisible = value; } }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MultiSelectCxfldm()
        {
            InitializeComponent();
            viewModel = new MultiSelectCxfldmViewModel();
            viewModel.OnSelectedItemsChangedHandler += viewModel_OnSelectedItemsChangedHandler;
            viewModel.OnEachFilterHandler += viewModel_OnEachFilterHandler;
            // The command's parameter is a string flag, which is read in CommandStringArgHandler.
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);
            DataContext = viewModel;
        }

        private void CommandStringArgHandler(object obj)
        {
            // Any flag other than "ok" or "cancel" does nothing, and the window stays open.
            string strFlag = obj.ToString();
            switch (strFlag)
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        // Subscribers receive the selected items before the window closes.
                        OnOKHandler(this, viewModel.SelectedCxfldms);
                    }
                    // The window closes whether or not anyone subscribed.
                    Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                    {
                        OnCancelHandler(this);
                    }
                    Close();
                    break;
            }
        }

        /// <summary>
        /// 加载城乡分类数据
        /// </summary>
        public void LoadCxfldmData()
        {
            if (viewModel == null) { return; }
            viewModel.LoadCxfldmData();
        }

        /// <summary>
        /// 导出城乡分类到Excel文件中
        /// </summary>
        public void OutputExcel()
        {
            if (viewModel == null) { return; }
            viewModel.ExportExcel();
        }

        private void viewModel_OnEachFilterHandler(ModelCxfldmInfo obj)
        {
            if (OnEachFilterHandler != null)
            {
                // The row is re-raised with this window added as the sender.
                OnEachFilterHandler(this, obj);
            }
        }

        private void viewModel_OnSelectedItemsChangedHandler()
        {
            // With no subscribers, a selection change is ignored.
            if (SelectedItemsChangedHandler == null)
            { return; }
            SelectedItemsChangedHandler();
        }

        //加载
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // The title is set on load rather than in the constructor.
            Title = "城乡分类代码";
        }

        //全选
        private void chbCheckAll_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chb = sender as CheckBox;
            if (chb == null || viewModel == null)
            { return; }
            // An indeterminate (null) checkbox state counts as unchecked and clears the selection.
            if (chb.IsChecked == true)
            {
                viewModel.SelectAll();
            }
            else
            {
                viewModel.UnSelectAll();
            }
        }

    }
}
