/*
 * A closable MDI window that lets the user pick a school record, built over a view model that it
 * creates and binds as its data context. Selection changes and double-clicks in the view model are
 * passed on as this window's events, each with this window and the item cast to ModelSchoolInfo. A
 * string command parameter of "ok" or "cancel" raises the matching event and then closes the
 * window. The public methods forward export and load requests to the view model, with the simpler
 * LoadData overloads funnelling into the five-argument one.
 */
using IxvoLia.Configuration.Interface;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.View.xxdm;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.xxdm
{
    /// <summary>
    /// UI
    /// </summary>
    public partial class xxdmsingle_2015 : WPF.MDI.MdiChild, IXXDMSingle
    {
        /// <summary>
        /// Assigned in the constructor; the other members read it through this field.
        /// </summary>
        private xxdmsingle_2015_ViewModel viewModel = null;
        
        /// <summary>
        /// Write-only: the value only reaches the view model when it exists and is otherwise
        /// dropped.
        /// </summary>
        public bool BottomCtrlVisible
        {
            set
            {
                if (viewModel != null)
                    viewModel.BottomCtrlVisible = value;
            }
        }
        /// <summary>
        /// Both reads and writes pass straight through to the view model; the array LoadData
        /// overload also overwrites this flag.
        /// </summary>
        public bool IsGlobal {
            get { return viewModel.IsGlobal; }
            set { viewModel.IsGlobal = value; }
        }
        

        /// <summary>
        /// 确定事件
        /// </summary>
        public event Action<Object,ModelSchoolInfo> OnOKHandler;
        /// <summary>
        /// 取消事件
        /// </summary>
        public event Action<Object> OnCancelHandler;

        /// <summary>
        /// 单击事件
        /// </summary>
        public event Action<Object, ModelSchoolInfo> OnSelectedChangedHandler;
        /// <summary>
        /// 双击事件
        /// </summary>
        public event Action<Object, ModelSchoolInfo> OnMouseDoubleClickHandler;

        /// <summary>
        /// 初始化
        /// </summary>
        public xxdmsingle_2015()
        {
            InitializeComponent();
            viewModel = new xxdmsingle_2015_ViewModel();
            viewModel.OnSelectChangeCommandHanlder += viewmodel_SelectChangeCommandHanlder;
            viewModel.OnMouseDoubleClickHandler += viewModel_MouseDoubleClickHandler;
            // Bound buttons send their command parameter as an object, and CommandStringArgHandler
            // picks the action from its string form.
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);
            
            // The view model is bound only after its handlers and command are wired.
            this.DataContext = viewModel;
            Title = "学校代码管理";
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void CommandStringArgHandler(object obj)
        {
            // Strings other than "ok" and "cancel" match no case, so nothing is raised and the
            // window stays open.
            switch (obj.ToString())
            {
                case "ok":
                    // The OK subscribers run before Close, and they receive the view model's
                    // current SelectedSchool.
                    if (OnOKHandler != null)
                        OnOKHandler(this,viewModel.SelectedSchool);
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                        OnCancelHandler(this);
                    this.Close();
                    break;
            }
        }

        private void viewModel_MouseDoubleClickHandler(object obj)
        {
            if (OnMouseDoubleClickHandler != null)
            {
                // The "as" cast yields null for an item that is not a ModelSchoolInfo, so handlers
                // get null instead of an exception.
                OnMouseDoubleClickHandler(this, obj as ModelSchoolInfo);
            }
        }
        private void viewmodel_SelectChangeCommandHanlder(object obj)
        {
            if (OnSelectedChangedHandler != null)
                OnSelectedChangedHandler(this, obj as ModelSchoolInfo);
        }

        #region API
            /// <summary>
            /// 导出excel
            /// </summary>
            public void OutputExcel()
            {
                viewModel.OutputExcel();
            }

            /// <summary>
            /// 导出DBF
            /// </summary>
            public void OutputDBF()
            {
                viewModel.ExportDBF();
            }

            /// <summary>
            /// 加载数据
            /// </summary>
            public void LoadData()
            {
                // An empty code means no area filter, because the next overload turns it into a
                // null array.
                LoadData(string.Empty, false);
            }
            /// <summary>
            /// 加载数据
            /// </summary>
            public void LoadData(string defaultDQDM, bool isGlobal)
            {
                string[] defaultDQDMs=null;
                // For example, "A" becomes new[] { "A" }, while null or "" passes a null array and
                // leaves the other three filters null.
                if (!string.IsNullOrEmpty(defaultDQDM))
                {
                    defaultDQDMs = new string[]{ defaultDQDM };
                }
                LoadData(defaultDQDMs, isGlobal, null, null, null);
            }

            /// <summary>
            /// 外部方法加载数据
            /// </summary>
            /// <param name="dqdms"></param>
            /// <param name="isGlobal"></param>
            /// <param name="lsgxdms"></param>
            /// <param name="xxlbdms"></param>
            /// <param name="cxfldms"></param>
            public void LoadData(string[] dqdms,bool isGlobal, Int16[] lsgxdms = null, Int16[] xxlbdms = null, Int16[] cxfldms = null)
            {
                // The scope flag is set before Load is called, so it is already in place when
                // loading starts.
                viewModel.IsGlobal = isGlobal;
                viewModel.Load(dqdms, lsgxdms, xxlbdms, cxfldms);
            }
        #endregion
    }
}
