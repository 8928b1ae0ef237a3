/*
 * Dialog that lets the user tick indicators of one table. The caller sets GLBInfo before the
 * window loads. On load, the indicators for GLBInfo.TableName are fetched through the resolved
 * IDALGlbInfo and bound to glbIndicatorList. Row clicks toggle one item's IsChecked, and the
 * header check box sets all of them. OK requires at least one ticked item, then raises OnOkHandler
 * with the whole collection and GLBInfo and closes; Cancel raises OnCancelHandler with the window
 * and closes.
 */
using Beldevo.DataAccess.GlbInfo;
using Beldevo.Model._2015;
using IxvoLia.Model;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPF.MDI;

namespace Beldevo.Module2015.GlbTableNameList
{
    /// <summary>
    /// 选择过录指标窗口
    /// </summary>
    public partial class glbSelectIndicatorsWindowDialog_2015 : MdiChild
    {
        #region 变量

        /// <summary>
        /// 目标GLBInfo
        /// </summary>
        private ModelGLBInfo _GLBInfo;

        /// <summary>
        /// 过录指标集合
        /// </summary>
        private ObservableCollection<ModelGLBIndicator> _GLBIndicators;

        #endregion

        #region 属性

        /// <summary>
        /// 目标GLBInfo
        /// </summary>
        public ModelGLBInfo GLBInfo
        {
            get { return this._GLBInfo; }
            set { this._GLBInfo = value; }
        }

        /// <summary>
        /// 过录指标集合
        /// </summary>
        public ObservableCollection<ModelGLBIndicator> GLBIndicators
        {
            get { return this._GLBIndicators; }
            set { this._GLBIndicators = value; }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 确认事件
        /// </summary>
        public event Action<ObservableCollection<ModelGLBIndicator>, ModelGLBInfo> OnOkHandler;

        /// <summary>
        /// 取消事件
        /// </summary>
        public event Action<object> OnCancelHandler;

        #endregion
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public glbSelectIndicatorsWindowDialog_2015()
        {
            InitializeComponent();
            // Starts with an empty collection, so the OK and header handlers have something to
            // iterate if loading is skipped or fails.
            this._GLBIndicators = new ObservableCollection<ModelGLBIndicator>();
        }
        #endregion

        #region 控件事件

        /// <summary>
        /// 页面加载
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {     
            this.Title = "选择过录指标";
            this.InitIndicatorList();
        }

        private void InitIndicatorList()
        {
            // Without GLBInfo or a table name nothing is loaded, and the list keeps its earlier
            // contents.
            if (this.GLBInfo == null || string.IsNullOrEmpty(this.GLBInfo.TableName))
            {
                return;
            }
            // Any exception from resolving or querying is swallowed below, leaving the previous
            // collection in place.
            try
            {
                IDALGlbInfo idal = DataAccess.DALResolver.Instance.Resolve<IDALGlbInfo>();
                if (idal == null)
                {
                    return;
                }

                this.GLBIndicators = idal.SelectIndicators(this.GLBInfo.TableName);
                // Setting GLBIndicators does not rebind the list, so ItemsSource is assigned here
                // after the collection is replaced.
                this.glbIndicatorList.ItemsSource = this.GLBIndicators;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 行点击事件
        /// </summary>
        private void glbIndicatorList_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ModelGLBIndicator indicator = this.glbIndicatorList.SelectedItem as ModelGLBIndicator;

            if (indicator == null)
            {
                return;
            }
            // Toggles whichever item is selected when the mouse is released, so clicking a ticked
            // row again unticks it.
            indicator.IsChecked = !indicator.IsChecked;
        }

        /// <summary>
        /// 确认事件
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            bool hasSelectedIndicator = false;
            // This only checks that some item is ticked. The collection passed on still holds
            // unticked items, so handlers must filter by IsChecked.
            foreach (var item in this.GLBIndicators)
            {
                if (item.IsChecked)
                {
                    hasSelectedIndicator = true;
                    break;
                }
            }
            if (!hasSelectedIndicator)
            {
                MessageBox.Show("请选择过录指标","提示",MessageBoxButton.OK,MessageBoxImage.Asterisk);
                return;
            }
            if (this.OnOkHandler != null)
            {
                this.OnOkHandler(this.GLBIndicators, this.GLBInfo);
            }
            // The window closes whether or not a handler is attached.
            this.Close();
        }

        /// <summary>
        /// 头部checkbox全部选择事件
        /// </summary>
        private void headerCheckBox_Click(object sender, RoutedEventArgs e)
        {
            if (this.GLBIndicators == null || this.GLBIndicators.Count == 0)
            {
                return;
            }

            CheckBox headerCheckBox = sender as CheckBox;
            if (headerCheckBox == null)
            {
                return;
            }

            foreach (var item in this.GLBIndicators)
            {
                // Copies the header's state onto every item.
                item.IsChecked = headerCheckBox.IsChecked.Value;
            }
        }

        /// <summary>
        /// 取消过录
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (this.OnCancelHandler != null)
            {
                // The window itself is passed as the argument.
                this.OnCancelHandler(this);
            }
            this.Close();
        }

        #endregion
    }
}
