/*
 * Hosts a multi-select school code picker in an MDI child window, backed by a view model that the
 * constructor creates and sets as the DataContext. The view model's CommandStringArg sends "ok" or
 * "cancel" back to this window. The window then raises OnOKHandler with the view model's selected
 * schools, or raises OnCancelHandler, and closes itself. Both LoadData overloads only forward to
 * the view model's Load. The static Converter turns comma-separated text into short arrays, the
 * type of LoadData's optional filter parameters.
 */
using Beldevo.Common;
using Beldevo.Configuration;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using Beldevo.Model._2015;
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using Beldevo.Model;
using System.Collections.ObjectModel;

namespace Beldevo.Module2015.SchoolCode
{
    /// <summary>
    /// xxdmMulti.xaml 的交互逻辑   多选
    /// </summary>
    public partial class xxdmMulti_2015 : MdiChild
    {
        /// <summary>
        /// 学校查询器-多选控制器
        /// </summary>
        xxdmMultiViewMode_2015 viewModel;

        /// <summary>
        /// “底部控制”与是否可见属性绑定
        /// </summary>
        public bool BottomCtrlVisible
        {
            // Reads and writes pass straight through to the view model with no backing field, so
            // this works only after the constructor has created viewModel.
            get
            {
                return viewModel.BottomCtrlVisible;
            }
            set
            {
                viewModel.BottomCtrlVisible = value;
            }
        }

        #region 公开事件

        /// <summary>
        /// “确认”事件
        /// </summary>
        public event Action<object, ObservableCollection<ModelSchoolInfo>> OnOKHandler;

        /// <summary>
        /// “取消”事件
        /// </summary>
        public event Action<object> OnCancelHandler;

        #endregion

        public xxdmMulti_2015()
        {
            this.InitializeComponent();

            viewModel = new xxdmMultiViewMode_2015();
            // The command is attached before the view model becomes the DataContext, so it is
            // already in place when bindings first read it.
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);

            this.DataContext = viewModel;
        }

        /// <summary>
        /// 把字符串转换成short[]
        /// </summary>
        /// <param name="vals"></param>
        /// <returns></returns>
        public static short[] Converter(string vals)
        {
            // Null or empty input gives null, not an empty array.
            if (string.IsNullOrEmpty(vals))
            {
                return null;
            }

            // Splits on both the ASCII comma and the full-width comma and drops empty pieces, so
            // "1,,2，3" yields "1", "2" and "3".
            string[] valList = vals.Split(new[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
            short[] ret = null;

            // Split never returns null here, but input made only of commas, such as ",，", leaves
            // no entries, so the method returns null.
            if (valList != null && valList.Length > 0)
            {
                ret = Array.ConvertAll<string, short>(valList, (itor => 
                {
                    // An entry that fails to parse, such as "x" or the out-of-range "40000",
                    // becomes 0 instead of throwing, so "5,x" gives {5, 0}.
                    short i = 0;
                    short.TryParse(itor, out i);
                    return i;
                }));
            }

            return ret;
        }

        /// <summary>
        /// 处理确认和取消事件
        /// </summary>
        /// <param name="obj"></param>
        void CommandStringArgHandler(object obj)
        {
            // The parameter is matched by its string form, and any value other than "ok" or
            // "cancel" does nothing and leaves the window open.
            switch (obj.ToString())
            {
                case "ok":
                    if (this.OnOKHandler != null)
                    {
                        // The selection is read at the moment of confirming and handed to
                        // subscribers before Close runs.
                        this.OnOKHandler(this, viewModel.GetSelectSchools());
                    }

                    // The window closes whether or not anyone subscribed.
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
        /// 输出到Excel
        /// </summary>
        public void OutputExcel()
        {
            viewModel.OutputExcel();
        }

        /// <summary>
        /// 输出到DBF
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
            // Loads with no filter arrays and does not touch IsGlobal, so the view model keeps
            // whatever value it already holds.
            viewModel.Load(null, null, null, null);
        }

        /// <summary>
        /// Ignores its arguments and always returns null.
        /// </summary>
        public object Execute(params object[] args)
        {
            return null;
        }

        /// <summary>
        /// “窗口”载入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "学校代码";
        }

        /// <summary>
        /// 加载本学年单位信息
        /// </summary>
        /// <param name="dqdms">地区代码数组，若该参数为null，默认为当前账户的地区代码</param>
        /// <param name="isGlobal">true为全部，passflag为1</param>
        public void LoadData(string[] dqdms, bool isGlobal, short[] lsgxdms = null, short[] xxlbdms = null, short[] cxfldms = null)
        {
            if (this.viewModel == null)
            {
                return;
            }

            // The flag is set first, so the new value is already in place when Load runs.
            viewModel.IsGlobal = isGlobal;

            this.viewModel.Load(dqdms, lsgxdms, xxlbdms, cxfldms);
        }
    }
}
