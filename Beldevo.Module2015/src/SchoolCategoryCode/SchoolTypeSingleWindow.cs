/*
 * Hosts the school category code list as an MDI child and turns view model actions into the
 * window's own events. The constructor creates the XxlbdmSingleViewModel_2015 and subscribes to
 * its double-click notification. It then gives the view model a RelayCommand whose argument "ok"
 * or "cancel" raises OnOKHandler or OnCancelHandler and closes the window, and finally makes it
 * the DataContext. XXLBFilter and BottomCtrlVisible forward to the view model, and the load and
 * export methods delegate to it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using Beldevo.Model._2015;
using Beldevo.Configuration;
using Beldevo.Common;
using Beldevo.Model.Enums;
using WPF.MDI;

namespace Beldevo.Module2015.SchoolCategoryCode
{
    /// <summary>
    /// SchoolTypeSingleWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SchoolTypeSingleWindow : MdiChild
    {
        #region Properties
        /// <summary>
        /// OnMouseDoubleClickHandler
        /// 双击选中某一行的时候触发，高级查询用到；
        /// </summary>
        public event Action<object, ModelXxlbdmInfo> OnMouseDoubleClickHandler;
        /// <summary>
        /// OnOKHandler
        /// 点击确定按钮，选择了某一学校类别代码的时候触发；
        /// </summary>
        public event Action<object, ModelXxlbdmInfo> OnOKHandler;
        /// <summary>
        /// OnCancelHandler
        /// 点击取消按钮，不选择学校类别任何类别代码的时候触发；
        /// </summary>
        public event Action<object> OnCancelHandler;


        /// <summary>
        /// The value is stored only in the view model, and the window keeps no copy, so it follows
        /// whichever instance the public viewModel field holds.
        /// </summary>
        public SchoolTypeOptions XXLBFilter
        {
            get { return viewModel.XXLBFilter; }
            set { viewModel.XXLBFilter = value; }
        }

        /// <summary>
        /// BottomCtrlVisible 底部按钮显示或者隐藏（确定、取消，只有高级查询的时候才显示底部按钮）
        /// </summary>
        public bool BottomCtrlVisible
        {
            get
            {
                return viewModel.BottomCtrlVisible;
            }
            set { viewModel.BottomCtrlVisible = value; }
        }

        #endregion

        /// <summary>
        /// Public field that callers can reach; the properties above and the methods below all act
        /// on whatever instance it holds. The load and export methods do nothing when it is null.
        /// </summary>
        public XxlbdmSingleViewModel_2015  viewModel;

        public SchoolTypeSingleWindow()
        {
            InitializeComponent();

            viewModel = new XxlbdmSingleViewModel_2015();

            //双击学校类别代码的一行的时候触发
            viewModel.OnMouseDoubleClickHandler += viewModel_OnMouseDoubleClickHandler;

            //外部类在调用ViewModel的高级查询的时候，高级查询调用ViewModel的StringArgCommand，但是传递的参数是ok或者cancel
            //StringArgCommand在学校类别代码的MVVM模式里面（也就是把ok或者cancel的值传过来）
            viewModel.StringArgCommand = new GalaSoft.MvvmLight.Command.RelayCommand<string>(CommandStringArgHandler);

            // Set after the handler and the command are attached, so bindings see a view model
            // whose StringArgCommand already exists.
            this.DataContext = viewModel;
        }

        /// <summary>
        /// 双击学校类别代码的一行的时候触发
        /// </summary>
        private void viewModel_OnMouseDoubleClickHandler()
        {
            // The selected code is read at the moment of the double-click and passed along; with
            // no subscriber nothing happens.
            if (OnMouseDoubleClickHandler != null)
                OnMouseDoubleClickHandler(this, viewModel.SelectedXxlbdm);
        }

        /// <summary>
        /// CommandStringArgHandler
        /// 传过来的参数是ok或者cancel，表示选择了某一行、取消选择了任何一行的事件
        /// </summary>
        /// <param name="args"></param>
        private void CommandStringArgHandler(string args)
        {
            // Both "ok" and "cancel" notify subscribers before closing, so handlers run while the
            // window is still open. Any other argument is ignored and leaves the window open.
            switch (args)
            {
                case "ok":
                    if (OnOKHandler != null)
                        OnOKHandler(this, viewModel.SelectedXxlbdm);
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                        OnCancelHandler(this);
                    this.Close();
                    break;
                default:
                    break;
            }
        }

        public void LoadXxlbdmData()
        {
            if (viewModel == null) return;

            viewModel.LoadXxlbdmData();
        }

        #region event

        //导出Excel
        public void OutputExcel()
        {
            if (viewModel == null) return;
            viewModel.ExportExcel();
        }

        

        //导出DBF
        public void OutputDBF()
        {
            if (viewModel == null) return;
            viewModel.ExportDBF();
        }

        #endregion
        
        /// <summary>
        /// mdi形式的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "学校类别代码";
        }
    }
}
