/*
 * Lets the user pick a table, choose its indicators in a modal dialog and then open a modal
 * glbPresentWindowDialog_2015 with the result. The constructor creates the view model as
 * DataContext and wires its indicator-selection and selection-changed events, plus the table
 * list's double-click. OnSelectGLIndicator defers bci through the dispatcher. bci opens the
 * indicator dialog, whose OK handler builds a title and opens the present window. Container must
 * be set by the owner first, because both dialogs are added to its Children.
 */
using IxvoLia.Model;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using System;
using Beldevo.Year_2017_Rep.DataAccess;
using System.Windows.Threading;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using IxvoLia.Model.Enums;
using IxvoLia.Module;
using Beldevo.Year_2017_Rep.DataAccess.GlbInfo;


namespace Beldevo.Year_2017_Rep.View.glbcx
{
    /// <summary>
    /// glbcx_2015.xaml 的交互逻辑
    /// </summary>
    public partial class glbcx_2015 : MdiChild
    {
        private GlbcxViewModel_2015 _View;
        public GlbcxViewModel_2015 ViewModel { get { return this._View; } }

        /// <summary>
        /// 子窗体的容器
        /// </summary>
        public MdiContainer Container { get; set; }

        public glbcx_2015()
        {
            InitializeComponent();

            this._View = new GlbcxViewModel_2015();
            this.DataContext = _View;

            // The view model raises this event; the handler only queues bci, so the dialog opens
            // after the current event finishes.
            this._View.SelectGLIndicatorHandler += OnSelectGLIndicator;

            this._View.OnSelectedGuoLuBiaoChangedHandler += OnSelectedGuoLuBiaoChanged;
            this.glbTableNameList.OnGLBInfoMouseDoubleClickHandler += OnMouseDoubleClickGLBInfo;
        }

        private void OnMouseDoubleClickGLBInfo()
        {
            // A double-click on a non-leaf node, or with nothing selected, is ignored.
            if (_View == null || _View.SelectedGLBInfo == null || !_View.SelectedGLBInfo.IsLeafNode)
                return;

            _View.OnMouseDoubleClickGLBTableList();
        }

        private void OnSelectedGuoLuBiaoChanged(SelectionChangedEventArgs args)
        {
            // The info panel is refreshed before the null check, so clearing the selection also
            // passes null to it.
            this.glbInfoCtrl.LinkedGLBInfo = this._View.SelectedGLBInfo;
            this.glbInfoCtrl.OnGLBInfoChanged();

            //如果是“政府性基金全省汇总表(z1)”或“资产负债表(z1f)”则将取数类型默认选择“全省”
            // SelectedGLBInfo is null when the selection is cleared.
            if (this._View.SelectedGLBInfo == null) return;
            string tableName = this._View.SelectedGLBInfo.TableName.ToLower();
            // Only these two table names force the type to HeJi; for other tables the current type
            // is kept.
            if (tableName == "z1" || tableName == "z1f")
            {
                _View.QuShuLeiXing = QuShuLeiXing.HeJi;
            }
        }

        private void OnSelectGLIndicator()
        {
            this.Dispatcher.BeginInvoke(new Action(bci), null);
        }

        private void bci()
        {
            #region

            glbSelectIndicatorsWindowDialog_2015 selectGuoLuBiaoWindow = new glbSelectIndicatorsWindowDialog_2015();
            selectGuoLuBiaoWindow.IsModal = true;

            //传递参数
            selectGuoLuBiaoWindow.GLBInfo = this._View.SelectedGLBInfo;
            // The current type is written into LSJBDM through the dialog's GLBInfo, truncated to
            // short; the OK handler later reads LSJBDM from the info it receives to pick the title
            // label.
            selectGuoLuBiaoWindow.GLBInfo.LSJBDM = (short)this._View.QuShuLeiXing;

            selectGuoLuBiaoWindow.OnOkHandler += new Action<ObservableCollection<ModelGLBIndicator>, ModelGLBInfo>(glbIndicatorWindow_OnOkHandler);
            this.Container.Children.Add(selectGuoLuBiaoWindow);

            #endregion
        }

        void glbIndicatorWindow_OnOkHandler(ObservableCollection<ModelGLBIndicator> arg1, ModelGLBInfo arg2)
        {
            #region

            if (arg2 == null)
                return;

            #region 标题

            // Region code and name come from the view model at OK time, not from when the dialog
            // opened.
            arg2.DQDM = this._View.DQDM;
            arg2.DQMC = this._View.DQMC;

            // With ZBBH "z1", biaoti3 "A", LSJBDM 2, a non-empty biaoti2 and DQMC "B", the title
            // becomes "过录表查询-z1  A(地方)  B"; an LSJBDM outside 0–2 gives empty parentheses.
            string theme = "过录表查询-" + arg2.ZBBH + "  " + arg2.biaoti3;
            string quShuLeiXingMingCheng;
            if (!string.IsNullOrEmpty(arg2.biaoti2))
            {
                quShuLeiXingMingCheng = string.Empty;
                switch (arg2.LSJBDM)
                {
                    case 0:
                        quShuLeiXingMingCheng = "合计";
                        break;
                    case 1:
                        quShuLeiXingMingCheng = "中央";
                        break;
                    case 2:
                        quShuLeiXingMingCheng = "地方";
                        break;
                }
                theme += string.Format("({0})", quShuLeiXingMingCheng);
            }

            theme += string.Format("  {0}", arg2.DQMC);

            #endregion

            glbPresentWindowDialog_2015 presentWin = new glbPresentWindowDialog_2015();
            presentWin.IsModal = true;
            presentWin.Width = 1000;
            presentWin.Height = 600;

            //传递参数
            presentWin.GLBInfo = arg2;
            presentWin.GLBIndicators = arg1;
            presentWin.Title = theme;
            presentWin.IsKeepDecimal = this._View.IsKeepDecialChecked;

            // ShowGLBPresent only queues its query, so the table is built after this handler
            // returns and the window has been added to Container.
            presentWin.ShowGLBPresent((int)this._View.GuoLuJiBie, (int)this._View.QuShuLeiXing, this.glbInfoCtrl.checkBoxContainsZhongYangQiTaShouRu.IsChecked.Value);

            this.Container.Children.Add(presentWin);

            #endregion
        }
    }
}
