/*
 * Hosts a school-code picker as an MDI child window. The constructor creates the view model,
 * routes the view model's string command to CommandStringArgHandler, and sets the view model as
 * DataContext. That handler either hands the selected schools to OnOKHandler or raises
 * OnCancelHandler, then closes the window. Callers fill the list through one of the LoadData
 * overloads, optionally with filter arrays built by Converter, and can export through the view
 * model. The check-all box forwards to the view model's select and unselect methods.
 */
namespace Beldevo.Year_2017_Rep.View.xxdm
{
    using IxvoLia.Model;
    using GalaSoft.MvvmLight.Command;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using WPF.MDI;

    public partial class xxdmMulti_2015 : MdiChild
    {
        private xxdmMultiViewMode_2015 viewModel;

        public xxdmMulti_2015()
        {
            this.InitializeComponent();
            viewModel = new xxdmMultiViewMode_2015();
            // The ok/cancel logic lives in this window, because the view model's command is wired
            // to this window's handler.
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);
            this.DataContext = viewModel;
        }

        #region 属性

        /// <summary>
        /// 绑定属性
        /// </summary>
        public bool BottomCtrlVisible { set { viewModel.BottomCtrlVisible = value; } get { return viewModel.BottomCtrlVisible; } }

        public XXDMSelectType SelectType
        {
            set
            {
                if (viewModel != null)
                {
                    viewModel.SelectType = value;
                }
            }
            get
            {
                if (viewModel != null)
                {
                    return viewModel.SelectType;
                }
                // Returns J1 when there is no view model to read from.
                return XXDMSelectType.J1;
            }
        }

        #endregion

        #region Event
        public event Action<object, ObservableCollection<ModelSchoolInfo>> OnOKHandler;

        public event Action<object> OnCancelHandler;

        #endregion

        /// <summary>
        /// 类型转换
        /// </summary>
        /// <param name="vals"></param>
        /// <returns></returns>
        public static short[] Converter(string vals)
        {
            // A null or empty input returns null, and so does an input such as ",," that holds
            // only separators. Both the ASCII comma and the full-width comma separate items.
            if (string.IsNullOrEmpty(vals))
            {
                return null;
            }
            string[] items = vals.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
            short[] result = null;
            if (items != null && items.Length > 0)
            {
                // TryParse leaves 0 for any item it cannot parse. For example "1,2，x" becomes {1,
                // 2, 0}.
                result = Array.ConvertAll(items, itor => { short tout = 0; short.TryParse(itor, out tout); return tout; });
            }
            return result;
        }

        /// <summary>
        /// 命令事件处理
        /// </summary>
        /// <param name="obj">参数</param>
        private void CommandStringArgHandler(object obj)
        {
            switch (obj.ToString())
            {
                case "ok":
                    if (OnOKHandler != null)
                    {

                        var SelectedSchools = viewModel.SelectedSchools;

                        // In J1J2 mode the selection must include at least one school whose XXLBDM
                        // starts with "1" and at least one whose XXLBDM does not. For example 11
                        // with 21 passes, but 11 with 12 shows the prompt.
                        if (SelectType == XXDMSelectType.J1J2)
                        {
                            //forj1j2
                            var containj1 = SelectedSchools.Any(s => s.XXLBDM.ToString().StartsWith("1"));
                            var containj2 = SelectedSchools.Any(s => !s.XXLBDM.ToString().StartsWith("1"));

                            var both = containj1 && containj2;
                            if (!both)
                            {
                                MessageBox.Show(Application.Current.MainWindow, "跨表叠加需同时选择高校与非高校！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                // Returning here keeps the window open so the user can correct the
                                // selection.
                                return;
                            }
                        }

                        //通知目标容器
                        this.OnOKHandler(this, viewModel.SelectedSchools);
                    }
                    // The window closes even when no OK handler is subscribed.
                    this.Close();
                    break;
                case "cancel":
                    if (this.OnCancelHandler != null)
                    {
                        this.OnCancelHandler(this);
                    }
                    this.Close();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        public void OutputExcel()
        {
            viewModel.OutputExcel();
        }

        /// <summary>
        /// 导出dbf
        /// </summary>
        public void OutputDBF()
        {
            viewModel.OutputDBF();
        }


        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            // Passes null for all four filters and leaves IsGlobal unchanged.
            viewModel.Load(null, null, null, null);
        }

        /// <summary>
        /// 空
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public object Execute(params object[] args)
        {
            // Ignores its arguments and always returns null.
            return null;
        }



        #region viewControl

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "学校代码";
        }

        /// <summary>
        /// 高级条件筛选学校数据
        /// </summary>
        /// <param name="dqdms">地区代码</param>
        /// <param name="lsgxdms">隶属关系代码</param>
        /// <param name="xxlbdms">学校类别代码</param>
        /// <param name="cxfldms">次序分类代码</param>
        public void LoadData(string[] dqdms, bool isGlobal, short[] lsgxdms = null, short[] xxlbdms = null, short[] cxfldms = null)
        {
            if (viewModel == null)
            {
                return;
            }

            // IsGlobal is set before Load so that the load sees the new value.
            viewModel.IsGlobal = isGlobal;
            viewModel.Load(dqdms, lsgxdms, xxlbdms, cxfldms);
        }

        #endregion


        #region User Event

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (viewModel == null)
            {
                return;
            }

            CheckBox check = sender as CheckBox;
            if (check == null)
            {
                return;
            }

            // IsChecked is nullable, so only true selects all. Both false and null unselect all.
            if (check.IsChecked == true)
            {
                viewModel.SelectAll();
            }
            else
            {
                viewModel.UnSelectAll();
            }
        }
        #endregion
    }
}
