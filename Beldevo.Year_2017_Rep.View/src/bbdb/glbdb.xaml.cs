/*
 * Wires a table-name list and a view model to MDI child windows opened in Container. A region
 * picked in a dqdm_2015 window writes its code, name and record into the view model. Picking a
 * table updates the info control and may set the data type. The view model's indicator event opens
 * a dialog, and that dialog's OK opens glbdbPresent with a title built from the table, data type
 * and region. Container is used without a check, so it must be set before any of these windows
 * open.
 */
using System;
using System.Collections.ObjectModel;
using WPF.MDI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Beldevo.Year_2017_Rep.View.glbcx;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.View.dqdm;
using IxvoLia.Configuration;


namespace Beldevo.Year_2017_Rep.View.bbdb
{
    /// <summary>
    /// glbdb.xaml 的交互逻辑
    /// </summary>
    public partial class glbdb : UserControl
    {
        /// <summary>
        /// Created in the constructor and set as DataContext, so the bindings and the handlers here
        /// share one instance.
        /// </summary>
        private glbdbViewModel _ViewModel = null;
        public glbdbViewModel ViewModel { get { return _ViewModel; } }
        /// <summary>
        /// Not assigned in this class; it must be set before any child window opens.
        /// </summary>
        public MdiContainer Container { get; set; }

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public glbdb()
        {
            InitializeComponent();
            _ViewModel = new glbdbViewModel();
            this.DataContext = _ViewModel;
        }
        #endregion

        #region 事件处理

        /// <summary>
        /// Each subscription removes the handler before adding it, because Loaded can fire again
        /// when the control re-enters the visual tree and would otherwise attach duplicates.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //加载过录表名数据
            glbTableNameList.LoadGLBTableNameList();
            //选择表格指标
            _ViewModel.SelectGLIndicatorHandler -= new Action(OnSelectGLIndicator);
            _ViewModel.SelectGLIndicatorHandler += new Action(OnSelectGLIndicator);
            //选择地区代码
            _ViewModel.SelectDQDMHandler -= new Action(_ViewModel_SelectDQDMHandler);
            _ViewModel.SelectDQDMHandler += new Action(_ViewModel_SelectDQDMHandler);
            //过录表名表格双击事件
            glbTableNameList.OnGLBInfoMouseDoubleClickHandlerWithArgs -= new Action<MouseEventArgs>(OnMouseDoubleClickGLBInfo);
            glbTableNameList.OnGLBInfoMouseDoubleClickHandlerWithArgs += new Action<MouseEventArgs>(OnMouseDoubleClickGLBInfo);
            //过录表名表格选择变更事件
            glbTableNameList.OnGLBInfoSelectedChangedHandler -= new Action<ModelGLBInfo>(OnSelectedGLBInfoChanged);
            glbTableNameList.OnGLBInfoSelectedChangedHandler += new Action<ModelGLBInfo>(OnSelectedGLBInfoChanged);
        }

        #region 地区选择窗口

        /// <summary>
        /// Opens a modal region picker preloaded with the signed-in account's region code. A
        /// double-click applies the clicked region when one is given and then closes the picker; OK
        /// applies through the same handler.
        /// </summary>
        private void _ViewModel_SelectDQDMHandler()
        {
            Action<object, ModelRegionInfo> action = delegate(object obj, ModelRegionInfo model)
            {
                if (model != null)
                {
                    OnOKSelectGuoLuBiaoDQDMHandler(obj, model);
                }
                (obj as MdiChild).Close();
            };

            var CtrlDQDM = new dqdm_2015();
            CtrlDQDM.IsModal = true;
            CtrlDQDM.Width = 1000;
            CtrlDQDM.Height = 600;
            CtrlDQDM.BottomCtrlVisible = true;
            CtrlDQDM.OnMouseDoubleClickHandler += action;
            CtrlDQDM.OnOKHandler -= OnOKSelectGuoLuBiaoDQDMHandler;
            CtrlDQDM.OnOKHandler += OnOKSelectGuoLuBiaoDQDMHandler;
            string dqdmstr = UserContext.Instance.Account.DQDM;
            CtrlDQDM.LoadData(dqdmstr, false);
            Container.Children.Add(CtrlDQDM);
        }

        /// <summary>
        /// Ignores a null region. Otherwise it copies code and name into the view model, and the
        /// indicator OK handler later stamps them onto the table info.
        /// </summary>
        private void OnOKSelectGuoLuBiaoDQDMHandler(object obj, ModelRegionInfo arg2)
        {
            if (arg2 == null)
            {
                return;
            }
            if (_ViewModel == null)
            {
                return;
            }
            //更新视图模型地区信息
            _ViewModel.DQDM = arg2.DQDM;
            _ViewModel.DQMC = arg2.DQMC;
            _ViewModel.SelectedRegionInfo = arg2;
        }

        #endregion

        #region 过录表名表格
        /// <summary>
        /// 过录表名选择变更事件句柄
        /// </summary>
        /// <param name="glbInfo"></param>
        private void OnSelectedGLBInfoChanged(ModelGLBInfo glbInfo)
        {
            if (_ViewModel == null)
            {
                return;
            }
            // The info control receives the same object and refreshes before the null check below,
            // so it also sees a cleared selection.
            _ViewModel.SelectedGLBInfo = glbInfo;
            glbInfoCtrl.LinkedGLBInfo = glbInfo;
            glbInfoCtrl.OnGLBInfoChanged();
            // Only tables z1 and z1f force the local data type; other tables keep whatever
            // QuShuLeiXing was set before, including a previous z1 choice. glbInfo is null when the
            // selection is cleared; otherwise TableName must not be null.
            if (glbInfo == null) return;
            switch (glbInfo.TableName.ToLower())
            {
                case "z1":
                case "z1f":
                    _ViewModel.QuShuLeiXing = QuShuLeiXing.DiFang;//影响指标选择窗口指标检索条件，指标排序
                    break;
            }
        }
        #endregion

        #region 选择过录表指标
        /// <summary>
        /// Queued on the dispatcher, so the dialog opens after the current event finishes.
        /// QuShuLeiXing is cast to short and written into LSJBDM of the selected table object
        /// itself, so the dialog and the later title both see it. SelectedGLBInfo must not be null
        /// here.
        /// </summary>
        private void OnSelectGLIndicator()
        {
            this.Dispatcher.BeginInvoke(new Action(delegate()
            {
                var glbIndicatorWindow = new glbSelectIndicatorsWindowDialog_2015();
                glbIndicatorWindow.IsModal = true;
                glbIndicatorWindow.ContainsBuChongZiLiaoIndicator = false;
                glbIndicatorWindow.GLBInfo = _ViewModel.SelectedGLBInfo;
                glbIndicatorWindow.GLBInfo.LSJBDM = (short)_ViewModel.QuShuLeiXing;
                glbIndicatorWindow.OnOkHandler -= new Action<ObservableCollection<ModelGLBIndicator>, ModelGLBInfo>(glbIndicatorWindow_OnOkHandler);
                glbIndicatorWindow.OnOkHandler += new Action<ObservableCollection<ModelGLBIndicator>, ModelGLBInfo>(glbIndicatorWindow_OnOkHandler);
                Container.Children.Add(glbIndicatorWindow);

            }));
        }
        #endregion


        /// <summary>
        /// Stamps the chosen region on the table info, then builds the title from the prefix, ZBBH
        /// and biaoti3, adds a data-type suffix only when biaoti2 has text, and ends with the
        /// region name.
        /// </summary>
        void glbIndicatorWindow_OnOkHandler(ObservableCollection<ModelGLBIndicator> arg1, ModelGLBInfo arg2)
        {
            if (arg2 == null)
            {
                return;
            }
            arg2.DQDM = _ViewModel.DQDM;
            arg2.DQMC = _ViewModel.DQMC;
            string windowtitle = "过录表对比-" + arg2.ZBBH + "  " + arg2.biaoti3;
            if (!string.IsNullOrEmpty(arg2.biaoti2))
            {
                string ljsbzt = string.Empty;//落地数据标志名称
                // LSJBDM values 0, 1 and 2 map to a label; any other value leaves the suffix as
                // empty brackets.
                switch (arg2.LSJBDM)
                {
                    case 0: ljsbzt = "合计"; break;
                    case 1: ljsbzt = "中央"; break;
                    case 2: ljsbzt = "地方"; break;
                }

                windowtitle = windowtitle + string.Format("({0})", ljsbzt);
            }
            windowtitle = windowtitle + string.Format("  {0}", arg2.DQMC);

            var presentWindow = new glbdbPresent();
            presentWindow.IsModal = true;
            presentWindow.Title = windowtitle;
            presentWindow.SelectedGlbInfo = arg2;
            presentWindow.GLBIndicators = arg1;
            presentWindow.LastYearDatabaseInfo = glbInfoCtrl.LastYearDatabaseInfo;
            // GuoLuJiBie and QuShuLeiXing are passed as their enum integer values.
            presentWindow.ShowGLBPresent((int)_ViewModel.GuoLuJiBie, (int)_ViewModel.QuShuLeiXing);
            Container.Children.Add(presentWindow);
        }

        /// <summary>
        /// 双击过录表表格行事件
        /// </summary>
        /// <param name="e"></param>
        private void OnMouseDoubleClickGLBInfo(MouseEventArgs e)
        {
            // Only a selected leaf table responds; parent nodes and an empty selection are
            // ignored.
            if (_ViewModel == null || _ViewModel.SelectedGLBInfo == null || !_ViewModel.SelectedGLBInfo.IsLeafNode)
            {
                return;
            }
            //校验上年账套
            if (glbInfoCtrl.LastYearDatabaseInfo == null || glbInfoCtrl.LastYearDatabaseInfo.LastDataBase == null)
            {
                // A last-year database must be chosen in the info control before the view model
                // handles the double-click.
                MessageBox.Show("请选择上年账套!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            _ViewModel.OnMouseDoubleClickGLBTableList(e);
        }
        #endregion
    }
}
