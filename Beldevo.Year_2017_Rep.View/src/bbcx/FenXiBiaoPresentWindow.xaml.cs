/*
 * Hosts an analysis-table spreadsheet in an MDI child window and relays the view model's progress
 * and state to whoever owns the window. The constructor creates the view model, hooks four of its
 * events to private handlers that forward each one to a matching public Action field, and makes
 * the view model the DataContext. The owner calls LoadFXB, which reads two embedded resources and
 * hands them, with the spreadsheet control, to the view model. LoadFXB also stores the table name
 * and title that build the window title when the window loads. Unloading cancels the view model's
 * work and unhooks the same four handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GrapeCity.Windows.SpreadSheet.UI;
using GrapeCity.Windows.SpreadSheet.Data;
using System.Windows.Input;
using IxvoLia.Model;
using Microsoft.Win32;
using IxvoLia.ExcelSpliter;
using IxvoLia.Unity;





namespace Beldevo.Year_2017_Rep.View.bbcx
{
    /// <summary>
    /// FenXiBiaoPresentWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FenXiBiaoPresentWindow : WPF.MDI.MdiChild
    {
        /// <summary>
        /// 视图模型
        /// </summary>
        private fxbPresentViewModel_2015 ViewModel;
        /// <summary>
        /// 分析表模板信息
        /// </summary>
        public ModelFXBInfo FenXiBiaoInfo { get; set; }
        /// <summary>
        /// 关闭excel指令回调
        /// </summary>
        public Action CloseexcelCommdHandler;
        /// <summary>
        /// 取消载入的回调
        /// </summary>
        public Action ViewLoadCancel;
        /// <summary>
        /// 载入分析表的之前的回调
        /// </summary>
        public Action<bool> ViewLoadingFXB;
        /// <summary>
        /// 设置载入分析表进度条
        /// </summary>
        public Action<double,string> ViewSetFXBProBar;
        /// <summary>
        /// 表名
        /// </summary>
        private string tableName = string.Empty;
        /// <summary>
        /// 显示的标题
        /// </summary>
        private string showbiaoti = string.Empty;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FenXiBiaoPresentWindow()
        {
            InitializeComponent();
            ViewModel = new fxbPresentViewModel_2015();
            // Each view-model event goes through a handler that skips a null public field, so the
            // owner may leave any of the four callbacks unassigned.
            ViewModel.CloseexcelCmdHandler += new Action(ViewModel_CloseexcelCmdHandler);
            ViewModel.LoadCancel += new Action(ViewModel_LoadCancel);
            ViewModel.LoadingFXB += new Action<bool>(ViewModel_LoadingFXB);
            ViewModel.SetFXBProBar += new Action<double,string>(ViewModel_SetFXBProBar);
            this.DataContext = ViewModel;
        }
        /// <summary>
        /// 载入分析表
        /// </summary>
        /// <param name="biaoti2"></param>
        public bool LoadFXB(string biaoti2,string DBName,string schodif,bool shengj,bool shij,bool xianj,string dqdm,bool FXBwrite=false,bool addZhongYangQiTaShouRu=false,string FXBSelectData=null, string biaoti=null)
        {
            try
            {
                ViewModel.Init();
                ViewModel.IsLoadingFXBVisible = true;


                // The resource names are the database name plus a fixed suffix: for DBName "X" the
                // lookups are "Xssxml" and "Xmapping". A missing resource yields null, which stops
                // the load with a message and a false result.
                string ssxmlResourceName = string.Format("{0}ssxml", DBName);
                byte[] ssxmldata = (byte[])Properties.Resources.ResourceManager.GetObject(ssxmlResourceName);

                string mappinYesourceName = string.Format("{0}mapping", DBName);
                byte[] mappingdata = (byte[])Properties.Resources.ResourceManager.GetObject(mappinYesourceName);
                if (ssxmldata == null)
	{
                    MessageBox.Show(Application.Current.MainWindow, "EXCEL配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
                if (mappingdata == null)
                {
                    MessageBox.Show(Application.Current.MainWindow, "Mapping配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }

                ViewModel.IsAddZhongYangQiTaShouRu=addZhongYangQiTaShouRu;
                ViewModel.LoadFXB(biaoti2, gcSpreadSheet, schodif,shengj,shij,xianj,dqdm,DBName,ssxmldata,mappingdata,FXBwrite,FXBSelectData,biaoti);
                // These are kept only for the title built in UserControl_Loaded, so LoadFXB has to
                // run before the window loads for them to appear there.
                tableName = FXBSelectData;
                showbiaoti = biaoti;
                return true;
            }
            catch
            {
                // Any exception from initialising, reading or casting the resources, or loading is
                // swallowed and reported only as a false result.
                return false;
            }
           
        }
        /// <summary>
        /// 关闭excel指令回调向上传递
        /// </summary>
        void ViewModel_CloseexcelCmdHandler()
        {
            if (CloseexcelCommdHandler!=null)
            {
                CloseexcelCommdHandler.Invoke();
            }
        }
        /// <summary>
        /// 取消载入excel
        /// </summary>
        void ViewModel_LoadCancel()
        {
            if (this.ViewLoadCancel!=null)
            {
                ViewLoadCancel.Invoke();
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Cancel();
            // Unsubscribing with a newly created delegate works because delegates to the same
            // method on the same object compare equal.
            ViewModel.LoadingFXB -= new Action<bool>(ViewModel_LoadingFXB);
            ViewModel.CloseexcelCmdHandler -= new Action(ViewModel_CloseexcelCmdHandler);
            ViewModel.LoadCancel -= new Action(ViewModel_LoadCancel);
            ViewModel.SetFXBProBar -= new Action<double, string>(ViewModel_SetFXBProBar);
        }
        /// <summary>
        /// 设置title为分析表名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // With FenXiBiaoInfo set, the title joins three parts with underscores: table name
            // "T", BIAOTI1 "B" and title "S" give "T_B_S". A null part becomes empty, so a missing
            // table name and title give "_B_". Without FenXiBiaoInfo the window gets the fixed
            // caption.
            this.Title =FenXiBiaoInfo==null? "分析表": tableName+"_"+FenXiBiaoInfo.BIAOTI1+"_"+showbiaoti;
        }
        /// <summary>
        /// 载入分析表之前的回调
        /// </summary>
        /// <param name="vis"></param>
        private void ViewModel_LoadingFXB(bool vis)
        {
            if (this.ViewLoadingFXB!=null)
            {
                this.ViewLoadingFXB.Invoke(vis);
            }
        }
        /// <summary>
        /// 设置分析表数据进度条
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void ViewModel_SetFXBProBar(double arg1, string arg2)
        {
            if (this.ViewSetFXBProBar!=null)
            {
                this.ViewSetFXBProBar.Invoke(arg1,arg2);
            }
        }
        #region 查看按钮的方法
        /// <summary>
        /// 取消
        /// </summary>
        public void Cancel()
        {
            // UserControl_Unloaded also calls this, so closing the window cancels through the view
            // model as well.
            ViewModel.Cancel();
        }
        /// <summary>
        /// 鼠标离开时让鼠标所在的控件处于失去焦点的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gcSpreadSheet_MouseLeave(object sender, MouseEventArgs e)
        {
            ((GrapeCity.Windows.SpreadSheet.UI.SheetView)((GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet)sender).View).StopCellEditing(false);
        }
        #endregion

        private void gcSpreadSheet_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.ViewModel==null)
            {
                return;
            }
            // The pointer position is taken relative to the spreadsheet so the hit test uses its
            // coordinates. Only a hit in the cell viewport that carries cell info does anything;
            // other areas leave the tooltip as it is.
            Point mousePoint = e.GetPosition(gcSpreadSheet);
            HitTestInformation information = gcSpreadSheet.HitTest(mousePoint.X, mousePoint.Y);
            if (information.HitTestType==HitTestType.Viewport&&information.ViewportInfo!=null)
            {
                // While IndexInterpretationChecked is on, every move over a cell asks for the
                // tooltip of that row and column at the pointer position; while it is off, the
                // tooltip is hidden instead.
                if (ViewModel.IndexInterpretationChecked)
                {
                    ViewModel.ShowToolTip(information.ViewportInfo.Row, information.ViewportInfo.Column, mousePoint.X, mousePoint.Y);
                }else
                {
                    ViewModel.HideCellToolTip();
                }
            }
        }
    }
}
