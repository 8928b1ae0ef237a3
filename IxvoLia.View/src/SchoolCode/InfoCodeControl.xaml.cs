/*
 * Hosts a school-code picker as an MDI child window. It re-raises its view model's selection,
 * double-click and OK/Cancel actions as events that carry this control as sender. The view model
 * is created once in the constructor and serves as the data context. The LoadData overloads all
 * lead to the one that sets IsGlobal before asking the view model to load, so the flag is in place
 * when the load runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Configuration.Interface;
using Beldevo.Model._2015;
using ModelSchoolInfo = IxvoLia.Model.ModelSchoolInfo;
using WPF.MDI;

namespace IxvoLia.View.SchoolCode
{
    /// <summary>
    /// Interaction logic for InfoCodeControl.xaml
    /// </summary>
    public partial class InfoCodeControl : MdiChild, IXXDMSingle
    {
        private xxdmsingle_2015_ViewModel viewModel;
        string DefaultDQDM;
        public bool BottomCtrlVisible
        {
            set
            {
                // Assignments are dropped if the view model is null; the constructor creates it,
                // so after construction they always reach it.
                if (viewModel != null)
                {
                    viewModel.BottomCtrlVisible = value;
                }
            }
        }
        public InfoCodeControl()
        {
            InitializeComponent();

            viewModel = new xxdmsingle_2015_ViewModel();
            viewModel.OnSelectChangeCommandHanlder += new Action<object>(viewmodel_SelectChangeCommandHanlder);
            viewModel.OnMouseDoubleClickHandler += new Action<object>(viewModel_MouseDoubleClickHandler);
            viewModel.CommandStringArg = new GalaSoft.MvvmLight.Command.RelayCommand<object>(CommandStringArgHandler);
            this.DataContext = viewModel;
            this.Title = "学校代码管理";
        }

        /// <summary>
        /// The command parameter "ok" raises OnOKHandler with the view model's selected school, and
        /// "cancel" raises OnCancelHandler; both then close the window. Any other value does
        /// nothing.
        /// </summary>
        private void CommandStringArgHandler(object obj)
        {
            switch (obj.ToString())
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        OnOKHandler(this, viewModel.SelectedSchool);
                    }
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                    {
                        OnCancelHandler(this);
                    }
                    this.Close();
                    break;
            }
        }

        void viewModel_MouseDoubleClickHandler(object obj)
        {
            if (OnMouseDoubleClickHandler != null)
            {
                // A double-clicked item that is not a ModelSchoolInfo is passed on as null.
                OnMouseDoubleClickHandler(this, obj as ModelSchoolInfo);
            }
        }
        /// <summary>
        /// 确定。第一个参数：事件本生object；第二个参数，选中的学校
        /// </summary>
        public event Action<object, ModelSchoolInfo> OnOKHandler;

        public event Action<object> OnCancelHandler;

        public event Action<object, ModelSchoolInfo> OnSelectedChangedHandler;

        public event Action<object, ModelSchoolInfo> OnMouseDoubleClickHandler;

        public bool IsGlobal
        {
            get
            {
                return viewModel.IsGlobal;
            }
            set
            {
                viewModel.IsGlobal = value;
            }
        }

        private void viewmodel_SelectChangeCommandHanlder(object obj)
        {
            if (OnSelectedChangedHandler != null)
            {
                OnSelectedChangedHandler(this, obj as ModelSchoolInfo);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        public void OutputExcel()
        {
            viewModel.OutputExcel();
        }
        #region ILoadData
        public void OutputDBF()
        {
            viewModel.ExportDBF();  
        }

        public void LoadData()
        {
            // Loads with no region filter and with IsGlobal false.
            LoadData(string.Empty, false);
        }

        public void LoadData(string defaultDQDM, bool isGlobal)
        {
            string[] dqdms = null;
            // A null or empty code passes null rather than an array holding an empty entry, so the
            // view model gets no region filter.
            if (!string.IsNullOrEmpty(defaultDQDM))
            {
                dqdms = new string[] { defaultDQDM };
            }
            LoadData(dqdms, isGlobal);

        }

        public void LoadData(string[] dqdms, bool isGlobal, short[] lsgxdms = null, short[] xxlbdms = null, short[] cxfldms = null)
        {
            viewModel.IsGlobal = isGlobal;
            // The three code filters default to null when they are not given.
            viewModel.Load(dqdms, lsgxdms, xxlbdms, cxfldms);
        }
        #endregion
    }
}
