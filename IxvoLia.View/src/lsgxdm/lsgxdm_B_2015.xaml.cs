/*
 * Hosts LsgxdmViewModel_2015 in an MDI window for choosing one or more codes. The constructor
 * subscribes to the view model's selection and per-row events and installs CommandStringArg, so
 * "ok" raises OnOKHandler with SelectedLsgxdms and "cancel" raises OnCancelHandler, and both then
 * close the window. Selection changes fan out to three events depending on how many rows are
 * selected. GJCFFilter, ContainFilter and any OnEachFilterHandler subscription must be in place
 * before LoadLsgxdmData, because the view model reads them only while loading. The export methods
 * delegate to the view model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Model;
using WPF.MDI;

namespace IxvoLia.View.lsgxdm
{
    /// <summary>
    /// lsgxdm.xaml 的交互逻辑
    /// </summary>
    public partial class RelationCodeDialog : MdiChild
    {
        /// <summary>
        /// This public field exposes the view model created in the constructor; replacing it would
        /// leave the event subscriptions on the old instance.
        /// </summary>
        public LsgxdmViewModel_2015 viewModel;

        #region Constructor

        public event Action<object, ModelLsgxdmInfo> SelectedChangedHandler;
        public event Action<object, List<ModelLsgxdmInfo>> SelectedItemsChangedHandler;
        public event Action<object, List<ModelLsgxdmInfo>> SelectedMultiChangedHandler;//多选事件2015年新增

        /// <summary>
        /// This is raised for each loaded row with this window as the sender, before the view
        /// model's filters run.
        /// </summary>
        public event Action<object, ModelLsgxdmInfo> OnEachFilterHandler;//列表项过滤事件
        /// <summary>
        /// The list passed is the view model's SelectedLsgxdms, which is null if the grid selection
        /// never changed.
        /// </summary>
        public event Action<object, List<ModelLsgxdmInfo>> OnOKHandler;
        public event Action<object> OnCancelHandler;


        /// <summary>
        /// 机构类型过滤
        /// </summary>
        public bool GJCFFilter
        {
            get
            {
                return viewModel.GJCFFilter;
            }
            set
            {
                viewModel.GJCFFilter = value;
            }
        }


        /// <summary>
        /// 包含过滤
        /// </summary>
        public string ContainFilter
        {
            get
            {
                return viewModel.ContainFilter;
            }
            set
            {
                viewModel.ContainFilter = value;
            }
        }

        /// <summary>
        /// 底部的保存取消是否可见
        /// </summary>
        public bool BottomCtrlVisible
        {
            set
            {
                if (viewModel != null)
                    viewModel.BottomCtrlVisible = value;
            }
        }

        public RelationCodeDialog()
        {
            InitializeComponent();
            //初始化
            this.viewModel = new LsgxdmViewModel_2015();
            viewModel.OnSelectedItemsChangedHandler += viewModel_OnSelectedItemsChangedHandler;
            viewModel.OnEachFilterHandler += viewModel_OnEachFilterHandler;
            viewModel.CommandStringArg = new GalaSoft.MvvmLight.Command.RelayCommand<object>(this.CommandStringArgHandler);

            //设置datacontext
            this.DataContext = this.viewModel;
        }

        private void CommandStringArgHandler(object obj)
        {
            // The command parameter is compared by its string form, so any object whose ToString
            // gives "ok" or "cancel" is accepted.
            string action = obj.ToString();
            switch (action)
            {
                case "ok":
                    {
                        if (this.OnOKHandler != null)
                            this.OnOKHandler(this, this.viewModel.SelectedLsgxdms);
                        this.Close();
                        break;
                    }
                case "cancel":
                    {
                        if (this.OnCancelHandler != null)
                            this.OnCancelHandler(this);
                        this.Close();
                        break;
                    }
            }

        }
        #endregion

        #region Methods

        public void LoadLsgxdmData()
        {
            if (this.viewModel == null)
                return;
            this.viewModel.LoadLsgxdmData();
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        public void OutputExcel()
        {
            if (this.viewModel == null)
                return;
            this.viewModel.ExportExcel();
        }

        /// <summary>
        /// This opens a folder dialog and then writes the .dbf on a background thread, so it
        /// returns before the file exists.
        /// </summary>
        public void OutputDBF()
        {
            if (this.viewModel == null)
                return;
            this.viewModel.ExportDBF();
        }

        #endregion


        void viewModel_OnEachFilterHandler(ModelLsgxdmInfo obj)
        {
            if (this.OnEachFilterHandler != null)
                this.OnEachFilterHandler(this, obj);
        }

        void viewModel_OnSelectedItemsChangedHandler(List<ModelLsgxdmInfo> lsgxdmList)
        {
            // A null list raises none of the selection events.
            if (lsgxdmList == null)
                return;



            // For example, one selected row raises SelectedChangedHandler, and three rows raise
            // SelectedItemsChangedHandler. A cleared selection has count zero and also goes to
            // SelectedItemsChangedHandler with an empty list. SelectedMultiChangedHandler fires in
            // every case.
            if (lsgxdmList.Count == 1)
            {
                if (this.SelectedChangedHandler != null)
                    this.SelectedChangedHandler(this, lsgxdmList[0]);
            }
            else
            {
                if (this.SelectedItemsChangedHandler != null)
                    this.SelectedItemsChangedHandler(this, lsgxdmList);
            }

            if (this.SelectedMultiChangedHandler != null)
                this.SelectedMultiChangedHandler(this, lsgxdmList);

        }
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "隶属关系代码";
        }
    }
}
