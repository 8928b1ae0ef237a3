/*
 * Hosts the query screen and turns the view model's events into dialogs placed inside the
 * Container panel. Choosing a table in glbTableNameList updates the view model and the info
 * control. A double-click or the select command passes through the view model's checks to the
 * indicator dialog. That dialog's OK handler then opens the result window with the current region,
 * level and type.
 */
using IxvoLia.Common;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.GlbInfo;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.View.GuoLuTables
{
    /// <summary>
    /// glbcx_2015.xaml 的交互逻辑
    /// </summary>
    public partial class glbcx_2015
    {
        private GlbcxViewModel_2015 _View;

        public GlbcxViewModel_2015 ViewModel { get { return _View; } }

        public glbcx_2015()
        {
            InitializeComponent();

            _View = new GlbcxViewModel_2015();
            this.DataContext = _View;

            _View.SelectGLIndicatorHandler += new Action(OnSelectGLIndicator);
            _View.OnSelectedGuoLuBiaoChangedHandler += new Action<SelectionChangedEventArgs>(OnSelectedGuoLuBiaoChanged);
            glbTableNameList.OnGLBInfoMouseDoubleClickHandler += new Action(OnMouseDoubleClickGLBInfo);
            // As the twins' hosting report query (bbcx) does: the chosen table feeds the view model and the
            // table list is loaded.
            glbTableNameList.OnGLBInfoSelectedChangedHandler += info => { _View.SelectedGLBInfo = info; if (info != null) OnSelectedGuoLuBiaoChanged(null); };
            this.Loaded += (s, e) => glbTableNameList.LoadGLBTableNameList();
        }

        /// <summary>
        /// 双击树节点打开过录表
        /// </summary>
        private void OnMouseDoubleClickGLBInfo()
        {
            // Only a leaf node opens a table; the view model then repeats its own table and region
            // checks before raising SelectGLIndicatorHandler.
            if (_View == null || _View.SelectedGLBInfo == null || !_View.SelectedGLBInfo.IsLeafNode)
                return;

            _View.OnMouseDoubleClickGLBTableList();
        }

        /// <summary>
        /// 过录表改变时
        /// </summary>
        /// <param name="args"></param>
        private void OnSelectedGuoLuBiaoChanged(SelectionChangedEventArgs args)
        {
            // Runs on every selection change, including a cleared selection, so the info control
            // is also given null in that case.
            glbInfoCtrl.LinkedGLBInfo = _View.SelectedGLBInfo;
            glbInfoCtrl.OnGLBInfoChanged();

            //如果过录表分类是负债，则趣数类型暂时为合计
            // SelectedGLBInfo is null when the selection is cleared. For these two tables the
            // category is forced to Heji on every selection change. Other tables keep the user's choice.
            if (_View.SelectedGLBInfo == null) return;
            string tableName = _View.SelectedGLBInfo.TableName.ToLower();
            if (tableName == "z1" || tableName == "z1f")
                _View.QuShuLeiXing = QuShuLeiXing.HeJi;
        }

        private void OnSelectGLIndicator()
        {
            // BeginInvoke queues the dialog construction to run after the current handler has
            // returned.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                glbSelectIndicatorsWindowDialog_2015 indicatorList = new glbSelectIndicatorsWindowDialog_2015();
                indicatorList.IsModal = true;
                indicatorList.GLBInfo = _View.SelectedGLBInfo;
                // This changes the selected table object itself: its LSJBDM takes the current
                // type, and the OK handler later builds the title's category from that value.
                indicatorList.GLBInfo.LSJBDM = (short)_View.QuShuLeiXing;
                indicatorList.OnOkHandler += new Action<ObservableCollection<ModelGLBIndicator>, ModelGLBInfo>(glbIndicatorWindow_OnOkHandler);
                Container.Children.Add(indicatorList);
            }));
        }

        private void glbIndicatorWindow_OnOkHandler(ObservableCollection<ModelGLBIndicator> arg1, ModelGLBInfo arg2)
        {
            if (arg2 == null)
                return;

            // Region code and name are copied onto the table object first, because the title below
            // and the result window's queries read them from it.
            arg2.DQDM = _View.DQDM;
            arg2.DQMC = _View.DQMC;

            //窗口标题
            string title = "过录表查询-" + arg2.ZBBH + "  " + arg2.biaoti3;
            if (!string.IsNullOrEmpty(arg2.biaoti2))
            {
                string migraine = string.Empty;
                // For example, LSJBDM 1 appends "(中央)", while a value other than 0, 1 or 2 appends
                // empty parentheses.
                switch (arg2.LSJBDM)
                {
                    case 0:
                        migraine = "合计";
                        break;
                    case 1:
                        migraine = "中央";
                        break;
                    case 2:
                        migraine = "地方";
                        break;
                }
                title += string.Format("({0})", migraine);
            }
            title += string.Format("  {0}", arg2.DQMC);

            glbPresentWindowDialog_2015 wda = new glbPresentWindowDialog_2015();
            wda.IsModal = true;
            wda.Width = 1000;
            wda.Height = 600;
            // GLBInfo and GLBIndicators must be set before ShowGLBPresent, which returns early
            // without a table and iterates the indicators; the level and type are read from the
            // view model at this moment.
            wda.GLBInfo = arg2;
            wda.GLBIndicators = arg1;
            wda.Title = title;

            wda.ShowGLBPresent((int)_View.GuoLuJiBie, (int)_View.QuShuLeiXing, glbInfoCtrl.checkBoxContainsZhongYangQiTaShouRu.IsChecked.Value);
            Container.Children.Add(wda);
        }

    }
}
