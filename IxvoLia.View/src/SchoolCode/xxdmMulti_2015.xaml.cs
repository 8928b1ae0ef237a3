/*
 * Two MDI child windows let the user pick schools: one picks many and one picks a single school.
 * Each window creates its own view model in the constructor and sets it as the DataContext. XAML
 * buttons send the strings "ok" or "cancel" through a RelayCommand to CommandStringArgHandler,
 * which raises the window's own OK or Cancel event and then closes the window. LoadData overloads
 * pass region codes, the IsGlobal flag and optional short code filters to the view model's Load
 * method. The export methods forward directly to the view model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using IxvoLia.CustomControl;
using IxvoLia.DataAccess;
using IxvoLia.Model;
using IxvoLia.Common;
using IxvoLia.Configuration;
using System.Windows.Threading;
using IxvoLia.Configuration.Interface;
using IxvoLia.Module;
using IxvoLia.Unity;
using IxvoLia.Model.Enums;

namespace IxvoLia.View.SchoolCode
{
    /// <summary>
    /// xxdmMulti_2015.xaml 的交互逻辑
    /// </summary>
    public partial class xxdmMulti_2015 : MdiChild
    {
        /// <summary>
        /// Assigned once in the constructor, so members that touch it without a null check depend
        /// on construction having finished.
        /// </summary>
        private SchoolMultiViewModel viewModel;

        /// <summary>
        /// 确认触发事件
        /// </summary>
        public event Action<object, ObservableCollection<ModelSchoolInfo>> OnOKHandler;

        /// <summary>
        /// 取消触发事件
        /// </summary>
        public event Action<object> OnCancelHandler;

        /// <summary>
        /// 只需要加载后面两个按钮 默认隐藏
        /// </summary>
        public bool BottomCtrlVisible
        {
            // Passes straight through to the view model with no null check, unlike SelectType
            // below.
            get { return viewModel.BottomCtrlVisible; }
            set { viewModel.BottomCtrlVisible = value; }
        }

        /// <summary>
        /// 设置查询方式
        /// </summary>
        public XXDMSelectType SelectType
        {
            // Before a view model exists, reads return Level1 and writes are ignored; the "ok"
            // handler reads this value to decide whether to run the cross-table check.
            get { if (viewModel != null) return viewModel.SelectType; return XXDMSelectType.Level1; }
            set { if (viewModel != null) viewModel.SelectType = value; }
        }

        public xxdmMulti_2015()
        {
            InitializeComponent();
            viewModel = new SchoolMultiViewModel();
            // A command parameter from the XAML buttons reaches CommandStringArgHandler as an
            // object and is matched by its ToString() text.
            viewModel.CommandStringArg = new RelayCommand<object>(new System.Action<object>(this.CommandStringArgHandler));
            this.DataContext = viewModel;
        }

        /// <summary>
        /// Turns a list of numbers separated by ASCII or full-width commas into shorts. Null or
        /// empty input returns null, and so does input that holds only separators, such as ",,". A
        /// part that short.TryParse rejects becomes 0, including values beyond the short range. For
        /// example, "3,x，40000,7" gives [3, 0, 0, 7].
        /// </summary>
        public static short[] Converter(string vals)
        {
            if (string.IsNullOrEmpty(vals))
                return null;
            // RemoveEmptyEntries drops the empty pieces between doubled separators, so "1,,2"
            // gives two entries rather than three.
            var arrays = vals.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
            short[] cxflcdms = null;
            if (arrays != null && arrays.Length > 0)
            {
                cxflcdms = Array.ConvertAll(arrays, (string itor) =>
                {
                    short item = 0;
                    // The TryParse result is ignored, so a failed parse keeps the preset 0 instead
                    // of throwing.
                    short.TryParse(itor, out item);
                    return item;
                });
            }
            return cxflcdms;
        }

        /// <summary>
        /// 释放关闭前所有命令
        /// </summary>
        /// <param name="obj"></param>
        private void CommandStringArgHandler(object obj)
        {
            // Strings other than "ok" and "cancel" match no case and do nothing, and the window
            // stays open.
            var str = obj.ToString();
            switch (str)
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        // 跨表叠加时 : 如果选择的学校代码中没有同时选择高校和非高校，则提示 : 跨表叠加需同时选择高校与非高校！
                        var list = viewModel.SelectedSchools;
                        // This check runs only when someone has subscribed to OnOKHandler. Without
                        // a subscriber, the window closes with no validation.
                        if (this.SelectType == XXDMSelectType.Level1And2)
                        {
                            bool hasType0 = list.Any(s => s.GXSXDM == 0);
                            bool hasMoreThan0 = list.Any(s => s.GXSXDM > 0);
                            // Both kinds must be present. If every selected school has GXSXDM 0,
                            // or the list is empty, one flag is false, so the message is shown and
                            // the method returns without raising the event or closing.
                            if (!(hasType0 && hasMoreThan0))
                            {
                                MessageBox.Show("跨表叠加需同时选择高校与非高校！");
                                return;
                            }
                        }
                        // Subscribers receive the view model's SelectedSchools collection object
                        // itself.
                        OnOKHandler.Invoke(this, viewModel.SelectedSchools);
                    }
                    // Closes whether or not anyone handled the event.
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                    {
                        OnCancelHandler.Invoke(this);
                    }
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// 导出Excel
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
            viewModel.OutputDBF();
        }

        public void LoadData()
        {
            // Loads with every filter null and leaves IsGlobal at its current value.
            viewModel.Load(null, null, null, null);
        }
        public object Execute(params object[] args)
        {
            // Always returns null and ignores its arguments.
            return null;
        }


        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "学校代码";
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="dqdms"></param>
        /// <param name="isGlobal"></param>
        public void LoadData(string[] dqdms, bool isGlobal, short[] lsgxdms = null, short[] xxlbdms = null, short[] cxfldms = null)
        {
            // Returns silently if no view model exists, so nothing loads.
            if (viewModel == null)
                return;
            // IsGlobal is assigned before Load, so Load runs with the new value already in place.
            viewModel.IsGlobal = isGlobal;
            viewModel.Load(dqdms, lsgxdms, xxlbdms, cxfldms);
        }
    }

    public partial class xxdmsingle_2015 : MdiChild, IXXDMSingle
    {
        /// <summary>
        /// Single-selection counterpart; its events carry one ModelSchoolInfo instead of a
        /// collection.
        /// </summary>
        private xxdmsingle_2015_ViewModel viewModel;

        /// <summary>
        /// 只需要加载后面两个按钮 默认隐藏
        /// </summary>
        public bool BottomCtrlVisible
        {
            // Write-only and guarded. The value is dropped if no view model exists yet.
            set
            {
                if (viewModel != null)
                {
                    viewModel.BottomCtrlVisible = value;
                }
            }
        }

        public bool IsGlobal
        {
            // Unlike BottomCtrlVisible, there is no null guard here.
            get { return viewModel.IsGlobal; }
            set { viewModel.IsGlobal = value; }
        }

        /// <summary>
        /// 确认触发事件
        /// </summary>
        public event Action<object, ModelSchoolInfo> OnOKHandler;
        /// <summary>
        ///取消触发事件
        /// </summary>
        public event Action<object> OnCancelHandler;

        /// <summary>
        /// 选择改变触发事件
        /// </summary>
        public event Action<object, ModelSchoolInfo> OnSelectedChangedHandler;
        public event Action<object, ModelSchoolInfo> OnMouseDoubleClickHandler;


        public xxdmsingle_2015()
        {
            InitializeComponent();
            viewModel = new xxdmsingle_2015_ViewModel();
            // The view model raises plain object events, and the handlers below re-raise them with
            // this window as the sender.
            viewModel.OnSelectChangeCommandHanlder += new Action<object>(viewmodel_SelectChangeCommandHanlder);
            viewModel.OnMouseDoubleClickHandler += new System.Action<object>(viewModel_MouseDoubleClickHandler);
            viewModel.CommandStringArg = new RelayCommand<object>(new System.Action<object>(this.CommandStringArgHandler));
            this.DataContext = viewModel;
            this.Title = "学校代码管理";
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 释放关闭前所有命令
        /// </summary>
        /// <param name="obj"></param>
        private void CommandStringArgHandler(object obj)
        {
            var str = obj.ToString();
            switch (str)
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        // Passes SelectedSchool as it is; it is null when nothing is selected.
                        OnOKHandler.Invoke(this, viewModel.SelectedSchool);
                    }
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                    {
                        OnCancelHandler.Invoke(this);
                    }
                    this.Close();
                    break;
            }
        }

        private void viewModel_MouseDoubleClickHandler(object obj)
        {
            if (OnMouseDoubleClickHandler != null)
            {
                // The "as" cast hands subscribers null when the view model's argument is not a
                // ModelSchoolInfo.
                OnMouseDoubleClickHandler.Invoke(this, obj as ModelSchoolInfo);
            }
        }
        private void viewmodel_SelectChangeCommandHanlder(object obj)
        {
            if (OnSelectedChangedHandler != null)
            {
                OnSelectedChangedHandler.Invoke(this, obj as ModelSchoolInfo);
            }
        }
        #region IXXDMSingle 成员

        /// <summary>
        /// 导出Excel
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

        #endregion
        public void LoadData()
        {
            // Chains to LoadData(string, bool), where the empty string becomes a null region
            // array, and then to the full overload with IsGlobal false.
            LoadData(string.Empty, false);
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="defaultDQDM"></param>
        /// <param name="isGlobal"></param>
        public void LoadData(string defaultDQDM, bool isGlobal)
        {
            string[] dqdms = null;
            // A non-empty code becomes a one-element array; null or empty leaves dqdms null,
            // meaning no region filter is passed to Load.
            if (!string.IsNullOrEmpty(defaultDQDM))
            {
                dqdms = new string[] { defaultDQDM };
            }
            LoadData(dqdms, isGlobal);
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="dqdms"></param>
        /// <param name="isGlobal"></param>
        public void LoadData(string[] dqdms, bool isGlobal, short[] lsgxdms = null, short[] xxlbdms = null, short[] cxfldms = null)
        {
            // Overwrites IsGlobal on every load, so a value set earlier through the property is
            // replaced.
            viewModel.IsGlobal = isGlobal;
            viewModel.Load(dqdms, lsgxdms, xxlbdms, cxfldms);
        }
    }
}
