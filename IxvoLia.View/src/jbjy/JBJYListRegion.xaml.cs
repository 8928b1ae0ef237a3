/*
 * Defines a plain holder for an indicator's display order, code and value, and a child window that
 * shows the check-formula results list. The window builds its own view model at construction and
 * binds it as its DataContext. Callers fill the list through Load, whose arguments go straight to
 * the view model. They listen on OnSelectedItemChangedHandler, which fires when the view model
 * reports a double-click.
 */
using System;
using IxvoLia.Common;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using WPF.MDI;
using System.Windows.Threading;
using IxvoLia.Model;

namespace IxvoLia.View.jbjy
{
    public class ModelInforData
    {
        /// <summary>
        /// The second argument, dm, fills Code and the third fills Data, so the arguments come in
        /// the order number, code, value.
        /// </summary>
        public ModelInforData(string num, string dm, string data)
        {
            this.Number = num;
            this.Data = data;
            this.Code = dm;
        }
        private string _Number;
        /// <summary>
        /// 指标显示顺序
        /// </summary>
        public string Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        private string _DM;
        /// <summary>
        /// 指标编码
        /// </summary>
        public string Code
        {
            get { return _DM; }
            set { _DM = value; }
        }

        private string _Data;
        /// <summary>
        /// 指标值
        /// </summary>
        public string Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
    }
    /// <summary>
    /// 检验公式 区_界面定义 (即检验公式勾稽检验结果列表界面)
    /// </summary>
    public partial class JBJYListRegion : MdiChild
    {
        /// <summary>
        /// 指标被双击
        /// </summary>
        public event Action<object, ModelValidtip> OnSelectedItemChangedHandler;
        /// <summary>
        /// 导出Excel事件
        /// </summary>
        public event Action<object, bool> OnExportExcelActionHandler;

        /// <summary>
        /// Created once in the constructor and kept for the window's lifetime; it is also the
        /// window's DataContext.
        /// </summary>
        private JBJYListRegionViewModel ViewModel;

        private Thread exportThread;

        /// <summary>
        /// 构造函数
        /// </summary>
        public JBJYListRegion()
        {
            InitializeComponent();
            this.ViewModel = new JBJYListRegionViewModel();
            // The double-click subscription is made before the view model is bound, so it is in
            // place by the time the view can raise it.
            this.ViewModel.OnDoubleClickSelectedHandler += new Action<ModelValidtip>(viewModel_OnDoubleClickSelectedHandler);
            this.DataContext = this.ViewModel;
        }

        /// <summary>
        /// Passes a double-click on to outside listeners. It sends the view model's current
        /// SelectedItem rather than the obj argument.
        /// </summary>
        void viewModel_OnDoubleClickSelectedHandler(ModelValidtip obj)
        {
            // An event with no subscribers is null, so with no listener the double-click is simply
            // dropped.
            if (this.OnSelectedItemChangedHandler != null)
            {
                this.OnSelectedItemChangedHandler(this, this.ViewModel.SelectedItem);
            }
        }
        /// <summary>
        /// 加载界面
        /// </summary>
        /// <param name="dqdm">区ID</param>
        /// <param name="jbdms">基本ID</param>
        /// <param name="FormulaID">校验公式ID</param>
        /// <param name="dwdm">单位ID</param>
        /// <param name="ftype">机构类型</param>
        /// <param name="PassTipValidIsShow">通过情况是否显示</param>
        /// <returns></returns>
        public void Load(string dqdm, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool PassTipValidIsShow = false)
        {
            // Omitted optional arguments reach the view model as null, or as false for
            // PassTipValidIsShow; only dqdm must be given.
            this.ViewModel.Load(dqdm, jbdms, FormulaID, dwdm, ftype, PassTipValidIsShow);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
