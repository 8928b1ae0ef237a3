/*
 * A user control that lists formulas through its own FormulaListViewModel, which it also uses as
 * its data context. The edit button passes the selected item to OnEditedItemHandler subscribers.
 * With nothing selected, it shows a message and raises nothing.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Beldevo.Model;
namespace Beldevo.Formula.View {
    /// <summary>
    /// UcFormulaList.xaml 的交互逻辑
    /// </summary>
    public partial class UcFormulaList : UserControl, IComponentConnector {

        #region 构造函数
        public UcFormulaList() {
            InitializeComponent();
            ViewModel = new FormulaListViewModel();
            this.btnEdite.Click += new RoutedEventHandler(btnEdite_Click);
            this.DataContext = this.ViewModel;

        }
        #endregion

        #region 添加事件回调
        public event Action<object, ModelFormulaItem> OnEditedItemHandler;
        void btnEdite_Click(object sender, RoutedEventArgs e) {


            if (ViewModel.SelectedItem == null) {
                MessageBox.Show("请选择条目！");
                return;
            }

            if (null != OnEditedItemHandler) {
                OnEditedItemHandler(this, ViewModel.SelectedItem);
            }

        }

        #endregion

        #region 属性
        private FormulaListViewModel ViewModel { set; get; }
        #endregion

        #region 公共方法
        /// <summary>
        /// Forwards sfzdy to the view model's Load. Callers reload the list this way, because the
        /// view model is private.
        /// </summary>
        public void Load(int sfzdy = 1) {

            this.ViewModel.Load(sfzdy);

        }
        
        public void HideButtons() {

            // Collapsed rather than hidden, so the button panel takes no layout space.
            this.spButtons.Visibility = Visibility.Collapsed;

        }
        #endregion

    }
}
