/*
 * Shows the saved summary plans (ModelFaxxInfo) from IDALFaxx in a ListView and lets the user
 * rename, delete or pick one. Renaming takes two steps. First the row button's click stores its
 * event args and opens a SavePlanDialog. Later the dialog's OK callback uses those stored args to
 * find the row and save the new name. A double-click hands the selected plan to
 * OnMouseDoubleClickFangAnListHandler and closes the window.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Faxx;
using Beldevo.Model._2015;
using IxvoLia.Model;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPF.MDI;

namespace Beldevo.Module2015.PlanDialogs
{
    /// <summary>
    /// 汇总-汇总方案列表窗口
    /// SummaryPlanListDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SummaryPlanListDialog : MdiChild
    {
        /// <summary>
        /// 修改选择汇总方案名称
        /// </summary>
        private RoutedEventArgs routedEventArgsUpdateFAMC;

        /// <summary>
        /// 方案数据源
        /// </summary>
        private ObservableCollection<ModelFaxxInfo> faxxList;
        /// <summary>
        /// 方案数据源
        /// </summary>
        public ObservableCollection<ModelFaxxInfo> FaxxSource
        {
            get { return faxxList; }
            // The setter only replaces the field. Only Window_Loaded binds the collection to
            // listViewFaxx, so a collection assigned later does not reach the view.
            set { faxxList = value; }
        }

        /// <summary>
        /// 双击选中方案列表中的选项回调函数
        /// </summary>
        public Action<ModelFaxxInfo> OnMouseDoubleClickFangAnListHandler;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SummaryPlanListDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "汇总方案";

            //初始化数据表访问层组件
            IDALFaxx dal = DALResolver.Instance.Resolve<IDALFaxx>();
            // Without a resolved IDALFaxx the window opens with an empty list and FaxxSource left
            // unset.
            if (dal == null)
            {
                return;
            }

            //初始化方案列表
            this.FaxxSource = dal.SelectAll();
            // Binding the ObservableCollection lets the removal in btnDelete_Click update the
            // ListView without a reload.
            listViewFaxx.ItemsSource = this.FaxxSource;
        }

        /// <summary>
        /// 修改方案名称事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // The click's args are kept because the OK callback runs later and needs e.Source to
            // find which row's button was pressed.
            this.routedEventArgsUpdateFAMC = e;

            SavePlanDialog fangAnWindow = new SavePlanDialog();
            fangAnWindow.IsModal = true;
            fangAnWindow.Resizable = false;

            // Detaching before attaching keeps fangAnWindow_OnOkHandler subscribed at most once on
            // this dialog.
            fangAnWindow.OnOkHandler -= fangAnWindow_OnOkHandler;
            fangAnWindow.OnOkHandler += fangAnWindow_OnOkHandler;

            // The dialog opens as an MDI child of the same container. This method returns without
            // waiting, and the rename itself happens in fangAnWindow_OnOkHandler.
            this.Container.Children.Add(fangAnWindow);
        }

        /// <summary>
        /// 保存方案回调
        /// </summary>
        /// <param name="fangAnName"></param>
        private void fangAnWindow_OnOkHandler(string fangAnName)
        {
            try
            {
                IDALFaxx dal = DALResolver.Instance.Resolve<IDALFaxx>();
                if (dal == null)
                {
                    return;
                }
                // Walks up the visual tree from the stored button to its ListViewItem, whose
                // DataContext is the plan to rename.
                ListViewItem lvitem = FindParent.FindVisualParent<ListViewItem>(routedEventArgsUpdateFAMC.Source as Button);
                if (lvitem == null || lvitem.DataContext == null)
                {
                    return;
                }
                ModelFaxxInfo modelFaxx = lvitem.DataContext as ModelFaxxInfo;
                if (modelFaxx == null)
                {
                    return;
                }

                // The name and time are set on the bound object before dal.Update. If Update
                // throws, the object in the list keeps the new name even though the failure
                // message is shown.
                modelFaxx.FAMC = fangAnName;
                modelFaxx.UpdateTime = DateTime.Now;

                //保存数据表记录
                dal.Update(modelFaxx);

                MessageBox.Show("修改选择汇总方案名称成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception)
            {
                MessageBox.Show("修改选择汇总方案名称失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            finally
            {
                // The stored args are cleared on success, failure and early return alike, so each
                // rename needs a fresh button click.
                this.routedEventArgsUpdateFAMC = null;
            }
        }

        /// <summary>
        /// 删除方案事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // Only Cancel stops the delete; OK goes on to the data access call.
            MessageBoxResult mr = MessageBox.Show("确定删除所选汇总方案？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);
            if (mr == MessageBoxResult.Cancel)
                return;

            try
            {
                IDALFaxx dal = DALResolver.Instance.Resolve<IDALFaxx>();
                if (dal == null)
                {
                    return;
                }
                ListViewItem lvitem = FindParent.FindVisualParent<ListViewItem>(e.Source as Button);
                if (lvitem == null || lvitem.DataContext == null)
                {
                    return;
                }
                // The row leaves the collection only when dal.Delete reports success. A
                // DataContext that is not a ModelFaxxInfo becomes null through the as cast, and
                // that null is what Delete receives.
                if (dal.Delete(lvitem.DataContext as ModelFaxxInfo))
                {
                    this.FaxxSource.Remove(lvitem.DataContext as ModelFaxxInfo);
                    MessageBox.Show("删除成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    MessageBox.Show("删除失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("删除失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 关闭窗口事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 汇总方案列表条件双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewFaxx_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // With no selection, or no callback set by the caller, the double-click does nothing
            // and the window stays open.
            if (listViewFaxx.SelectedItem == null || OnMouseDoubleClickFangAnListHandler == null)
            {
                return;
            }
            OnMouseDoubleClickFangAnListHandler(listViewFaxx.SelectedItem as ModelFaxxInfo);
            // The window closes after the callback returns, so the caller finishes its work on the
            // plan first.
            this.Close();
        }
    }
}
