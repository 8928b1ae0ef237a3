/*
 * Hosts the table list and the table-info panel for comparing a table against last year's figures.
 * The view model raises two events: one opens a region picker, and the other opens an indicator
 * picker. Double-clicking a leaf table in the list forwards to the view model, but only once a
 * last-year database is chosen. Confirming the indicator picker builds a titled comparison window
 * and hands it the chosen region, level and last-year database. Every dialog and window is added
 * to Container, so Container must be set before any of these events fire.
 */
using System;
using System.Windows;
using System.Windows.Input;
using IxvoLia.Model;
using IxvoLia.View.GuoLuTables;
using IxvoLia.View.dqdm;
using System.Windows.Controls;
using IxvoLia.Configuration;

namespace IxvoLia.View.ReportComparison
{
    /// <summary>
    /// GuoLuComparisonControl.xaml 的交互逻辑
    /// </summary>
    public partial class GuoLuComparisonControl : UserControl
    {
        /// <summary>
        /// Created in the constructor and used as the DataContext, so XAML bindings and these
        /// handlers share one instance.
        /// </summary>
        private glbdbViewModel _ViewModel;
        public glbdbViewModel ViewModel
        {
            get { return _ViewModel; }
        }

        /// <summary>
        /// MDI container that the region dialog, indicator dialog and comparison window are added
        /// to; it stays null until the hosting view assigns it.
        /// </summary>
        public WPF.MDI.MdiContainer Container { get; set; }
        
        public GuoLuComparisonControl()
        {
            InitializeComponent();
            _ViewModel = new glbdbViewModel();
            this.DataContext = _ViewModel;
        }

        /// <summary>
        /// Loaded can run more than once, so each subscription is first removed and then added to
        /// keep exactly one handler attached; removal works because delegates to the same method on
        /// the same target compare equal.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            glbTableNameList.LoadGLBTableNameList();  //加载过录表中表列表
            _ViewModel.SelectGLIndicatorHandler -= new Action(OnSelectGLIndicator);
            _ViewModel.SelectGLIndicatorHandler += new Action(OnSelectGLIndicator);
            _ViewModel.SelectDQDMHandler -= new Action(_ViewModel_SelectDQDMHandler);
            _ViewModel.SelectDQDMHandler += new Action(_ViewModel_SelectDQDMHandler);
            glbTableNameList.OnGLBInfoMouseDoubleClickHandlerWithArgs -= new Action<MouseEventArgs>(OnMouseDoubleClickGLBInfo);
            glbTableNameList.OnGLBInfoMouseDoubleClickHandlerWithArgs += new Action<MouseEventArgs>(OnMouseDoubleClickGLBInfo);
            glbTableNameList.OnGLBInfoSelectedChangedHandler -= new Action<ModelGLBInfo>(OnSelectedGLBInfoChanged);
            glbTableNameList.OnGLBInfoSelectedChangedHandler += new Action<ModelGLBInfo>(OnSelectedGLBInfoChanged);
        }

        void _ViewModel_SelectDQDMHandler()
        {
            // A double-click applies the region only if one was picked, but it always closes the
            // dialog; obj is cast to MdiChild so that the dialog can close itself.
            Action<object, ModelRegionInfo> OnMouseDoubleClickHandler = (obj, model) =>
            {
                if (model != null)
                {
                    OnOKSelectGuoLuBiaoDQDMHandler(obj, model);
                }
                (obj as WPF.MDI.MdiChild).Close();
            };
            var diqu = new RegionCodeDialog();
            diqu.IsModal = true;
            diqu.Width = 1000;
            diqu.Height = 600;
            diqu.BottomCtrlVisible = true;
            diqu.OnMouseDoubleClickHandler += OnMouseDoubleClickHandler;
            diqu.OnOKHandler -= new Action<object, ModelRegionInfo>(OnOKSelectGuoLuBiaoDQDMHandler);
            diqu.OnOKHandler += new Action<object, ModelRegionInfo>(OnOKSelectGuoLuBiaoDQDMHandler);
            // Region choices are loaded starting from the logged-in account's region code.
            diqu.LoadData(UserContext.Instance.Account.DQDM, false);
            this.Container.Children.Add(diqu);
        }

        private void OnOKSelectGuoLuBiaoDQDMHandler(object obj, ModelRegionInfo arg2)
        {
            // A null region leaves the earlier DQDM, DQMC and selection unchanged.
            if (arg2 == null || _ViewModel == null)
                return;
            _ViewModel.DQDM = arg2.DQDM;
            _ViewModel.DQMC = arg2.DQMC;
            _ViewModel.SelectedRegionInfo = arg2;
        }

        //双击打开指标列表
        private void OnMouseDoubleClickGLBInfo(MouseEventArgs e)
        {
            // Only leaf tables open the indicator list; group nodes and an empty selection are
            // ignored.
            if (_ViewModel == null || _ViewModel.SelectedGLBInfo == null || !_ViewModel.SelectedGLBInfo.IsLeafNode)
                return;
            // The comparison reads from both the current and last-year databases, so without a
            // last-year database it stops here with a notice.
            if (glbInfoCtrl.LastYearDatabaseInfo == null || glbInfoCtrl.LastYearDatabaseInfo.LastDataBase == null)
            {
                MessageBox.Show("请选择上年账套!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            _ViewModel.OnMouseDoubleClickGLBTableList(e);
        }

        //表信息预览
        private void OnSelectedGLBInfoChanged(ModelGLBInfo glbInfo)
        {
            if (_ViewModel == null)
                return;
            _ViewModel.SelectedGLBInfo = glbInfo;
            this.glbInfoCtrl.LinkedGLBInfo = glbInfo;
            this.glbInfoCtrl.OnGLBInfoChanged();

            // The comparison is case-insensitive. Each selection of z1 or z1f resets the level to
            // 地市级, overriding an earlier choice. glbInfo is null when the selection is cleared.
            if (glbInfo == null)
                return;
            string tableName = glbInfo.TableName.ToLower();
            //若是z1f,z1，则层级默认为地市级
            if (tableName == "z1" || tableName == "z1f")
                _ViewModel.QuShuLeiXing = Model.Enums.QuShuLeiXing.DiFang;
        }

        private void OnSelectGLIndicator()
        {
            // BeginInvoke queues the dialog creation on the dispatcher, so it runs after the view
            // model's event call returns.
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                var wd = new glbSelectIndicatorsWindowDialog_2015();
                wd.IsModal = true;
                //过录表不需要补充资料
                wd.ContainsBuChongZiLiaoIndicator = false;
                wd.GLBInfo = _ViewModel.SelectedGLBInfo;
                // The current level is passed to the dialog through LSJBDM as a short cast of the
                // QuShuLeiXing enum.
                wd.GLBInfo.LSJBDM = (short)_ViewModel.QuShuLeiXing;
                
                wd.OnOkHandler -= new Action<System.Collections.ObjectModel.ObservableCollection<Model.ModelGLBIndicator>, Model.ModelGLBInfo>(glbIndicatorWindow_OnOkHandler);
                wd.OnOkHandler += new Action<System.Collections.ObjectModel.ObservableCollection<Model.ModelGLBIndicator>, Model.ModelGLBInfo>(glbIndicatorWindow_OnOkHandler);
                this.Container.Children.Add(wd);
                
            }));
        }

        /// <summary>
        /// Takes the region from the view model rather than from the dialog, then opens the
        /// comparison window for the confirmed indicators.
        /// </summary>
        private void glbIndicatorWindow_OnOkHandler(System.Collections.ObjectModel.ObservableCollection<Model.ModelGLBIndicator> arg1, Model.ModelGLBInfo arg2)
        {
            if (arg2 == null)
                return;
            arg2.DQDM = _ViewModel.DQDM;
            arg2.DQMC = _ViewModel.DQMC;

            // Example: ZBBH "3", biaoti3 "X", biaoti2 non-empty, LSJBDM 2 and DQMC "Y" give
            // "过录表对比-3  X(地方)  Y"; any LSJBDM other than 0, 1 or 2 gives "()".
            string title = "过录表对比-" + arg2.ZBBH + "  " + arg2.biaoti3;
            if (!string.IsNullOrEmpty(arg2.biaoti2))
            {
                string level = string.Empty;
                switch (arg2.LSJBDM)
                {
                    case 0:
                        level = "合计";
                        break;
                    case 1:
                        level = "中央";
                        break;
                    case 2:
                        level = "地方";
                        break;
                }
                title += string.Format("({0})", level);
            }
            title += string.Format("  {0}", arg2.DQMC);

            glbdbPresent bijiao = new glbdbPresent();
            bijiao.IsModal = true;
            bijiao.Title = title;
            bijiao.SelectedGlbInfo = arg2;
            bijiao.GLBIndicators = arg1;
            bijiao.LastYearDatabaseInfo = glbInfoCtrl.LastYearDatabaseInfo;
            // ShowGLBPresent only queues its loading at background priority, so the window is
            // added to the container before the data fills in.
            bijiao.ShowGLBPresent((int)_ViewModel.GuoLuJiBie, (int)_ViewModel.QuShuLeiXing);
            this.Container.Children.Add(bijiao);
        }
    }
}
