/*
 * Lets the user choose which indicators of a table to include, shown as an MDI child window. The
 * caller sets GLBInfo, and optionally ContainsBuChongZiLiaoIndicator, before the window loads.
 * Window_Loaded then fetches the indicators for GLBInfo.TableName through IDALGlbInfo and binds
 * them to glbIndicatorList. Row clicks and the header checkbox toggle IsChecked on those shared
 * items. OK passes the whole collection and GLBInfo to OnOkHandler, so the receiver reads which
 * items are checked, while cancel raises OnCancelHandler; both then close the window.
 */
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.GlbInfo;
using IxvoLia.Model;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPF.MDI;

namespace IxvoLia.View.GuoLuTables
{
    /// <summary>
    /// glbSelectIndicatorsWindowDialog.xaml 的交互逻辑
    /// </summary>
    public partial class glbSelectIndicatorsWindowDialog_2015 : MdiChild
    {
        /// <summary>
        /// Receives every loaded indicator, checked or not, together with GLBInfo, and fires only
        /// once at least one item is checked.
        /// </summary>
        public event Action<ObservableCollection<ModelGLBIndicator>, ModelGLBInfo> OnOkHandler;

        /// <summary>
        /// The argument is this window itself, passed before it closes.
        /// </summary>
        public event Action<object> OnCancelHandler;

        private ModelGLBInfo _GLBInfo;
        public ModelGLBInfo GLBInfo
        {
            get { return _GLBInfo; }
            set { _GLBInfo = value; }
        }

        private ObservableCollection<ModelGLBIndicator> _GLBIndicators;

        public ObservableCollection<ModelGLBIndicator> GLBIndicators
        {
            get { return _GLBIndicators; }
            set { _GLBIndicators = value; }
        }

        private readonly ILog log = LogManager.GetLogger(typeof(glbSelectIndicatorsWindowDialog_2015));

        /// <summary>
        /// Defaults to true, so the first indicator whose xuhao is 0 is kept and moved to the end;
        /// false removes it instead. It is read only during loading.
        /// </summary>
        private bool _ContainsBuChongZiLiaoIndicator =true;

        public bool ContainsBuChongZiLiaoIndicator
        {
            get { return _ContainsBuChongZiLiaoIndicator; }
            set { _ContainsBuChongZiLiaoIndicator = value; }
        }

        
        public glbSelectIndicatorsWindowDialog_2015()
        {
            InitializeComponent();
            // An empty collection lets Button_Click and the header checkbox iterate safely even if
            // loading never replaces it.
            _GLBIndicators = new ObservableCollection<ModelGLBIndicator>();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "选择过录指标";
            InitIndicatorList();
        }

        private void InitIndicatorList()
        {
            // Without a table name there is nothing to query, so the list stays unbound.
            if (null == GLBInfo || string.IsNullOrEmpty(GLBInfo.TableName)) return;

            try
            {
                IDALGlbInfo dal = DALResolver.Instance.Resolve<IDALGlbInfo>();
                if (null == dal) return;

                GLBIndicators = dal.SelectIndicators(GLBInfo.TableName);
                // Only the first item with xuhao 0 is handled before the loop stops. For example,
                // with five items and xuhao 0 at index 1, Move(1, 4) puts it last; with the flag
                // false it is removed, leaving four.
                for (int i = 0; i < GLBIndicators.Count; i++)
                {
                    var item=GLBIndicators[i];
                    if (item.xuhao==0)
                    {
                        if (_ContainsBuChongZiLiaoIndicator==false)
                            GLBIndicators.Remove(item);
                        else
                        {
                            GLBIndicators.Move(i, GLBIndicators.Count - 1);
                        }
                        break;
                    }
                }
                this.glbIndicatorList.ItemsSource = GLBIndicators;
            }
            catch (Exception ex)
            {
                // Load failures are only logged, and the dialog stays open with an unbound list.
                log.Error(ex);
            }
        }

        private void glbIndicatorList_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ModelGLBIndicator item = this.glbIndicatorList.SelectedItem as ModelGLBIndicator;
            if (null == item) return;

            // Clicking the same row again unchecks it.
            item.IsChecked = !item.IsChecked;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            bool flag = false;
            foreach (var item in GLBIndicators)
            {
                if (item.IsChecked)
                {
                    flag = true;
                    break;
                }
            }

            if (false == flag)
            {
                MessageBox.Show("请选择过录指标", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (OnOkHandler != null)
                OnOkHandler(this.GLBIndicators, this.GLBInfo);
            this.Close();
        }

        private void headerCheckBox_Click(object sender, RoutedEventArgs e)
        {
            if (this.GLBIndicators == null || this.GLBIndicators.Count == 0) return;
            var checkbox = sender as CheckBox;
            if (null == checkbox) return;

            foreach (var item in this.GLBIndicators)
            {
                // Each item is set to the header's new state rather than toggled, so all rows end
                // up the same.
                item.IsChecked = checkbox.IsChecked.Value;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (OnCancelHandler != null)
                OnCancelHandler(this);
            this.Close();
        }
    }
}
