/*
 * Lets the user pick which indicators to copy out for one table, inside an MDI child window. The
 * caller sets GLBInfo, with a TableName, before the window loads, and may first clear
 * ContainsBuChongZiLiaoIndicator. Loading fetches the table's indicators from the data layer and
 * binds them to the list. Users toggle IsChecked by clicking rows or with the header checkbox. OK
 * needs at least one checked item; it passes the whole list and GLBInfo to OnOkHandler and then
 * closes. Cancel raises OnCancelHandler and closes.
 */
using WPF.MDI;
using IxvoLia.Model;
using System.Collections.ObjectModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.GlbInfo;

namespace Beldevo.Year_2017_Rep.View.glbcx
{
    /// <summary>
    /// glbSelectIndicatorsWindowDialog_2015.xaml 的交互逻辑
    /// </summary>
    public partial class glbSelectIndicatorsWindowDialog_2015 : MdiChild
    {
        /// <summary>
        /// Read by InitIndicatorList; when it is null or has an empty TableName, nothing is loaded
        /// and the list stays empty.
        /// </summary>
        ModelGLBInfo _GLBInfo;
        /// <summary>
        /// 过录信息
        /// </summary>
        public ModelGLBInfo GLBInfo
        {
            get { return _GLBInfo; }
            set { _GLBInfo = value; }
        }

        /// <summary>
        /// The constructor sets it to an empty collection, and InitIndicatorList replaces it with
        /// the data layer's result; OK hands this same instance on with the user's IsChecked flags.
        /// </summary>
        ObservableCollection<ModelGLBIndicator> _GLBIndicators;
        /// <summary>
        /// 指标列表
        /// </summary>
        public ObservableCollection<ModelGLBIndicator> GLBIndicators
        {
            get { return _GLBIndicators; }
            set { _GLBIndicators = value; }
        }

        /// <summary>
        /// When true, the first indicator with xuhao 0 is kept and moved to the end of the list;
        /// when false, it is removed.
        /// </summary>
        private bool _ContainsBuChongZiLiaoIndicator = true;
        /// <summary>
        /// 用于判断是否需要加载“补充资料”指标,只有在基本建设的时候才需要这个指标，所以参数默认是 TRUE
        /// </summary>
        public bool ContainsBuChongZiLiaoIndicator 
        {
            get { return _ContainsBuChongZiLiaoIndicator; }
            set { _ContainsBuChongZiLiaoIndicator = value; }
        }

        /// <summary>
        /// Receives every indicator, checked or not, so receivers must filter on IsChecked
        /// themselves.
        /// </summary>
        public event Action<ObservableCollection<ModelGLBIndicator>, ModelGLBInfo> OnOkHandler;
        /// <summary>
        /// Raised with the dialog itself as the argument.
        /// </summary>
        public event Action<object> OnCancelHandler;

        private log4net.ILog log = log4net.LogManager.GetLogger(
                    typeof(glbSelectIndicatorsWindowDialog_2015));

        public glbSelectIndicatorsWindowDialog_2015()
        {
            InitializeComponent();
            _GLBIndicators = new ObservableCollection<ModelGLBIndicator>();
        }

        //  加载事件
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "选择过录指标";
            InitIndicatorList();
        }
        //  加载指标列表
        private void InitIndicatorList()
        {
            if (GLBInfo == null || string.IsNullOrEmpty(GLBInfo.TableName))
            {
                return;
            }

            try
            {
                // If no IDALGlbInfo can be resolved, the method returns quietly and the list stays
                // unbound.
                IDALGlbInfo dalGLB = DALResolver.Instance.Resolve<IDALGlbInfo>();
                if (dalGLB == null)
                {
                    return;
                }

                GLBIndicators = dalGLB.SelectIndicators(GLBInfo.TableName);
                // Only the first entry with xuhao 0 is handled; the break after Remove or Move
                // stops the loop from indexing a collection it just changed. Example: with five
                // items and xuhao 0 at index 1, Move(1, 4) puts it last and the loop ends.
                for (int i = 0; i < GLBIndicators.Count; ++i)
                {
                    ModelGLBIndicator line = GLBIndicators[i];
                    if (line.xuhao == 0)
                    {
                        if (!_ContainsBuChongZiLiaoIndicator)
                        {
                            GLBIndicators.Remove(line);
                            break;
                        }

                        GLBIndicators.Move(i, GLBIndicators.Count - 1);
                        break;
                    }
                }

                glbIndicatorList.ItemsSource = GLBIndicators;

            }
            catch (Exception ex)
            {
                // Any failure is only logged; the dialog stays open with whatever was bound
                // before.
                log.Error(ex);
            }
        }

        // 列表项鼠标弹起事件
        private void glbIndicatorList_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // MouseUp flips the state of the currently selected item, so each click on the same
            // selected row toggles it again.
            ModelGLBIndicator targetItem = glbIndicatorList.SelectedItem as ModelGLBIndicator;
            if (targetItem == null)
            {
                return;
            }
            targetItem.IsChecked = !(targetItem.IsChecked);
        }

        //  确定按钮
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // At least one checked indicator is required before OK does anything.
            bool isSelected = false;
            foreach (ModelGLBIndicator item in GLBIndicators)
            {
                if (item.IsChecked)
                {
                    isSelected = true;
                    break;
                }
            }

            if (!isSelected)
            {
                MessageBox.Show("请选择过录指标", "提示",
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (this.OnOkHandler != null)
            {
                this.OnOkHandler(GLBIndicators, GLBInfo);
            }
            // The handler runs before Close, while the dialog and its list are still live.
            this.Close();
        }

        //  全选/取消全选事件
        private void headerCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Select-all does nothing on an empty or unloaded list.
            if (GLBIndicators == null || GLBIndicators.Count == 0)
            {
                return;
            }

            CheckBox headerCheckBox = sender as CheckBox;
            if (headerCheckBox == null)
            {
                return;
            }

            foreach (ModelGLBIndicator item in GLBIndicators)
            {
                // Every indicator copies the header checkbox's current state, so one click checks
                // or clears them all.
                item.IsChecked = headerCheckBox.IsChecked.Value;
            }
        }

        //  取消按钮
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (OnCancelHandler != null)
            {
                OnCancelHandler(this);
            }
            this.Close();
        }
    }
}
