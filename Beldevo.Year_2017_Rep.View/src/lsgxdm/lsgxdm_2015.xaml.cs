/*
 * Wraps LsgxdmViewModel_2015 in an MDI child window that shows the 隶属关系代码 list and passes the
 * user's choices to the code that opened it. The constructor creates the view model, subscribes to
 * its selection and per-item filter events, installs the command that the buttons send, and then
 * makes the view model the DataContext. Each view-model event is raised again with this window as
 * the sender. The public properties and methods forward to the view model, and the title is set
 * when the window loads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.Common;
using WPF.MDI;
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.View.lsgxdm
{
    /// <summary>
    /// lsgxdm.xaml 的交互逻辑
    /// </summary>
    public partial class lsgxdm_2015 : MdiChild
    {
        /// <summary>
        /// Public and replaceable by callers, which is why most members below return early when it
        /// is null.
        /// </summary>
        public LsgxdmViewModel_2015 viewModel;

        /// <summary>
        /// 选择的单行代码同步行政区划列表
        /// </summary>
        public event Action<object, ModelLsgxdmInfo> SelectedChangedHandler;
       /// <summary>
       /// Raised only when the selection does not hold exactly one item, which includes an empty
       /// selection.
       /// </summary>
       public event Action<object, List<ModelLsgxdmInfo>> SelectedItemsChangedHandler;
        /// <summary>
        /// Raised after the single-item or multi-item event on every non-null selection change,
        /// whatever the count.
        /// </summary>
        public event Action<object, List<ModelLsgxdmInfo>> SelectedMultiChangedHandler;
         public event Action<object, ModelLsgxdmInfo> OnEachFilterHandler;
        public event Action<object, List<ModelLsgxdmInfo>> OnOKHandler;
       public event Action<object> OnCancelHandler;

        public bool GJCFFilter
        {
            get { return viewModel.GJCFFilter; }
            set { viewModel.GJCFFilter = value; }
        }

        public string ContainFilter
        {
            get { return viewModel.ContainFilter; }
            set { viewModel.ContainFilter = value; }
        }

        /// <summary>
        /// Write-only, and the value is dropped if the view model is null.
        /// </summary>
        public bool BottomCtrlVisible
        {
            set
            {
                if (viewModel != null)
                {
                    viewModel.BottomCtrlVisible = value;
                }
            }
        }

        public lsgxdm_2015()
        {
            InitializeComponent();
            viewModel= new LsgxdmViewModel_2015();
            viewModel.OnSelectedItemsChangedHandler += viewModel_OnSelectedItemsChangedHandler;
            viewModel.OnEachFilterHandler += viewModel_OnEachFilterHandler;
            // The command parameter must be non-null, because the handler calls ToString on it
            // before it switches.
            viewModel.CommandStringArg = new GalaSoft.MvvmLight.Command.RelayCommand<object>
                (CommandStringArgHandler);
            DataContext = viewModel;
        }

       void CommandStringArgHandler(object obj)
        {
           // Only "ok" and "cancel" close the window. Any other value does nothing.
           switch (obj.ToString())
            {
                case "ok":
                    if(OnOKHandler!=null)
                    {
                        OnOKHandler(this, viewModel.SelectedLsgxdms);

                    }
                    // The window closes even when no OK subscriber exists, so the selection is
                    // then lost.
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                    {
                        OnCancelHandler(this);
                    }
                    this.Close();
                    break;
                default:
            break;

            }
       }

        public void LoadLsgxdmData()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.LoadLsgxdmData();
        }

        public void OutputExcel()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.ExportExcel();
        }
        public void OutputDBF()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.ExportDBF();
        }

        void viewModel_OnEachFilterHandler(ModelLsgxdmInfo obj)
        {
            if (OnEachFilterHandler != null)
            {
                //将鼠标选择的数据传出去
                OnEachFilterHandler(this, obj);
            }
        }

        /// <summary>
        /// With one item, SelectedChangedHandler gets that item and then
        /// SelectedMultiChangedHandler gets the list. With three items or none,
        /// SelectedItemsChangedHandler and then SelectedMultiChangedHandler get the list. A null
        /// list raises nothing.
        /// </summary>
        void viewModel_OnSelectedItemsChangedHandler(List<ModelLsgxdmInfo> lsgxdmList)
        {
            if (lsgxdmList == null)
            {
                return;
            }
            if (lsgxdmList.Count == 1)
            {
                if (SelectedChangedHandler != null)
                {
                    SelectedChangedHandler(this, lsgxdmList[0]);
                }
            }
            else
            {
                if (SelectedItemsChangedHandler != null)
                {
                    //将选择的数据传出去
                    SelectedItemsChangedHandler(this, lsgxdmList);
                }
            }
            if (SelectedMultiChangedHandler != null)
            {
                //将选择的数据传出去
                SelectedMultiChangedHandler(this, lsgxdmList);
            }
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "隶属关系代码";
        }

        private void chbCheckAll_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            if (chk == null || viewModel == null)
            {
                return;
            }

            // IsChecked is nullable, so an indeterminate (null) box falls to UnSelectAll along
            // with an unchecked one.
            if (chk.IsChecked == true)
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
