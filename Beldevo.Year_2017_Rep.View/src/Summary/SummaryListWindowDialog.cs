/*
 * Shows every ModelFaxxInfo record from the IDALFaxx data access layer in a numbered list view,
 * and lets the user rename, delete or pick a record. Window_Loaded fills FaxxSource and binds it
 * to listViewFaxx. Renaming takes two steps: btnUpdate_Click opens a modal child window and stores
 * its click arguments, and the OK callback later uses those arguments to find the clicked row and
 * save the new FAMC. Deleting asks for confirmation, then removes the record from both the store
 * and the bound collection. A double-click passes the selected record to a caller-supplied handler
 * and closes the window.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Faxx;
using IxvoLia.Model;
using IxvoLia.Unity;
using log4net;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.Summary
{
    /// <summary>
    /// SummaryListWindowDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SummaryListWindowDialog : MdiChild
    {
        /// <summary>
        /// Logs the exceptions caught by the update and delete handlers.
        /// </summary>
        ILog log = log4net.LogManager.GetLogger(typeof(SummaryListWindowDialog));

        /// <summary>
        /// Holds the Update click arguments until fangAnWindow_OnOkHandler uses them to locate the
        /// row.
        /// </summary>
        private RoutedEventArgs routedEventArgsUpdateFAMC;

        /// <summary>
        /// The same collection is bound to listViewFaxx, so Remove on it also updates the list
        /// view.
        /// </summary>
        private ObservableCollection<ModelFaxxInfo> faxxList;
        public ObservableCollection<ModelFaxxInfo> FaxxSource
        {
            get { return faxxList; }
            set { faxxList = value; }
        }

        public SummaryListWindowDialog()
        {
            this.InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "汇总方案";

            IDALFaxx dalFaxx = DALResolver.Instance.Resolve<IDALFaxx>();
            // If no data access object is resolved, the list is never bound and stays empty.
            if (dalFaxx == null)
                return;

            FaxxSource = dalFaxx.SelectAll();
            // Numbering runs before binding, so rows first appear already numbered.
            SetXuHao();
            listViewFaxx.ItemsSource = FaxxSource;
        }

        /// <summary>
        /// 设置序号
        /// </summary>
        private void SetXuHao()
        {
            if (FaxxSource == null)
                return;

            // Numbers are 1-based list positions: after the second of three rows is deleted, the
            // old third row becomes 2.
            for (int i = 0; i < FaxxSource.Count; i++)
            {
                FaxxSource[i].XuHao = (short)(i + 1);
            }
        }

        /// <summary>
        /// Set by the caller; while it is null, double-clicking neither selects a record nor closes
        /// the window.
        /// </summary>
        public Action<ModelFaxxInfo> OnMouseDoubleClickFangAnListHandler;

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            routedEventArgsUpdateFAMC = e;
            xzhz.xzhzBCFAWindowDialog_2015 fangAnWindow = new xzhz.xzhzBCFAWindowDialog_2015();
            fangAnWindow.IsModal = true;
            fangAnWindow.Resizable = false;
            // Removing before adding ensures the callback is attached exactly once.
            fangAnWindow.OnOkHandler -= fangAnWindow_OnOkHandler;
            fangAnWindow.OnOkHandler += fangAnWindow_OnOkHandler;
            // Adding the window to the MDI container is what displays it.
            Container.Children.Add(fangAnWindow);
        }

        private void fangAnWindow_OnOkHandler(string fangAnName)
        {
            try
            {
                IDALFaxx dalFaxx = DALResolver.Instance.Resolve<IDALFaxx>();
                if (dalFaxx == null)
                    return;

                // Walks up from the clicked button to its ListViewItem, whose DataContext is that
                // row's record.
                ListViewItem lvItem = (routedEventArgsUpdateFAMC.Source as System.Windows.Controls.Button).FindVisualParent<ListViewItem>();
                if (lvItem == null || lvItem.DataContext == null)
                    return;

                ModelFaxxInfo faxx = lvItem.DataContext as ModelFaxxInfo;
                if (faxx == null)
                    return;

                // The bound object is changed in place and then saved, so the list and the store
                // hold the same values.
                faxx.FAMC = fangAnName;
                faxx.UpdateTime = DateTime.Now;
                dalFaxx.Update(faxx);
                MessageBox.Show(Application.Current.MainWindow, "修改选择汇总方案名称成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Application.Current.MainWindow, "修改选择汇总方案名称失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error(ex);
            }
            finally
            {
                // Runs on every exit path, including the early returns, so later calls never reuse
                // stale click arguments.
                routedEventArgsUpdateFAMC = null;
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show(Application.Current.MainWindow, "确定删除所选汇总方案？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
            if (result == MessageBoxResult.Cancel)
                return;
            try
            {
                IDALFaxx dalFaxx = DALResolver.Instance.Resolve<IDALFaxx>();
                if (dalFaxx == null)
                    return;

                ListViewItem lvItem = (e.Source as System.Windows.Controls.Button).FindVisualParent<ListViewItem>();
                if (lvItem == null || lvItem.DataContext == null)
                    return;

                // The record leaves the collection only when Delete reports success, which keeps
                // the list in step with the store.
                if (dalFaxx.Delete(lvItem.DataContext as ModelFaxxInfo))
                {
                    FaxxSource.Remove(lvItem.DataContext as ModelFaxxInfo);
                    // Renumbers the remaining rows so the numbers stay consecutive.
                    SetXuHao();
                    MessageBox.Show(Application.Current.MainWindow, "删除成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, "删除失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Application.Current.MainWindow, "删除失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error(ex);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void listViewFaxx_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (listViewFaxx.SelectedItem == null || OnMouseDoubleClickFangAnListHandler == null)
                return;

            OnMouseDoubleClickFangAnListHandler(listViewFaxx.SelectedItem as ModelFaxxInfo);

            // The window closes only after the handler has received the selected record.
            this.Close();
        }
    }
}
