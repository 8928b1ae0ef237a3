/*
 * Hosts a multi-select list of school category codes in an MDI child window and passes its results
 * to the caller through events. The constructor creates the view model, subscribes to its
 * selection-change notice, gives it a command whose argument chooses between confirm and cancel,
 * and only then makes it the DataContext. Confirming passes the view model's current
 * SelectedXxlbdms to OnOKHandler. Cancelling raises OnCancelHandler. Both then close the window.
 * The other public members pass filter, visibility, loading and export requests straight on to the
 * view model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Beldevo.Model.Enums;
using GalaSoft.MvvmLight.Command;
using WPF.MDI;
using Beldevo.Model._2015;

namespace Beldevo.Module2015.SchoolCategoryCode
{
    /// <summary>
    /// MultiSelectXxlbdm.xaml 的交互逻辑
    /// </summary>
    public partial class MultiSelectXxlbdm_2015 : MdiChild
    {
		#region 字段
        /// <summary>
        /// 确认回调
        /// </summary>
        public event Action<object, List<ModelXxlbdmInfo>> OnOKHandler;
        /// <summary>
        /// 取消回调
        /// </summary>
        public event Action<object> OnCancelHandler;
        /// <summary>
        /// 选择项改变
        /// </summary>
        public event Action<object, List<ModelXxlbdmInfo>> SelectedItemsChangedHandler;
		/// <summary>
        /// 控件的ViewModel
        /// </summary>
        public MultiSelectXxlbdmViewModel_2015 viewModel;
		#endregion

		#region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public MultiSelectXxlbdm_2015()
        {
            InitializeComponent();

            viewModel = new MultiSelectXxlbdmViewModel_2015();
            viewModel.OnSelectedItemsChangedHandler += OnSelectedItemsChangedHandler;
            // The command is attached before DataContext is set, so bindings are first evaluated
            // with CommandStringArg already in place.
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);

            this.DataContext = viewModel;
        }

        private void CommandStringArgHandler(object obj)
        {
            // Only the exact strings "ok" and "cancel" do anything. Any other argument is ignored,
            // and the window stays open.
            switch (obj.ToString())
            {
                case "ok":
                    if (OnOKHandler != null)
                        OnOKHandler(this, viewModel.SelectedXxlbdms);
                    // Close runs after the event has been raised, so subscribers can still use the
                    // window while they handle the result.
                    Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                        OnCancelHandler(this);
                    Close();
                    break;
            }
        }
        #endregion

		#region 外部可访问属性
        /// <summary>
        /// 学校类别代码筛选项
        /// </summary>
        public Beldevo.Model.Enums.SchoolTypeOptions XXLBFilter
        {
            get
            {
                // Unlike BottomCtrlVisible and the methods below, this property has no null check
                // on the public viewModel field.
                return viewModel.XXLBFilter;
            }
            set
            {
                viewModel.XXLBFilter = value;
            }
        }

        /// <summary>
        /// 底部控件对用户是不是可见的
        /// </summary>
        public bool BottomCtrlVisible
        {
            set
            {
                // This property is write-only. The value is dropped if viewModel has been set to
                // null from outside.
                if (viewModel != null)
                    viewModel.BottomCtrlVisible = value;
            }
        }
		#endregion

        #region 外部可访问方法
		/// <summary>
        /// 加载学校类别代码数据
        /// </summary>
        public void LoadXxlbdmData()
        {
            // LoadXxlbdmData, OutputExcel and OutputDBF only pass the call on to the view model.
            // Each does nothing when viewModel is null.
            if (viewModel == null)
                return;
            viewModel.LoadXxlbdmData();
        }

        /// <summary>
        /// 导出到Excel中
        /// </summary>
        public void OutputExcel()
        {
            if (viewModel == null)
                return;
            viewModel.ExportExcel();
        }

        /// <summary>
        /// 导出到DBF文件中
        /// </summary>
        public void OutputDBF()
        {
            if (viewModel == null)
                return;
            
            viewModel.ExportDBF();
        }

        #endregion

        #region 内部实现方法
        /// <summary>
        /// Relays the view model's notice as SelectedItemsChangedHandler with this window as the
        /// sender. The current selection is read from viewModel.SelectedXxlbdms rather than taken
        /// as an argument.
        /// </summary>
        private void OnSelectedItemsChangedHandler()
        {
            if (SelectedItemsChangedHandler == null)
                return;

            SelectedItemsChangedHandler(this, viewModel.SelectedXxlbdms);
        }

        #region 界面弹出对话框的设置
        /// <summary>
        /// 界面加载的显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // The title is set on Loaded, so it replaces any title assigned before the window is
            // shown.
            Title = "学校类别代码";
        }
        #endregion
        #endregion

        
    }
}
