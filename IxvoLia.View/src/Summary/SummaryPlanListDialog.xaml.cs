/*
 * Lists the saved summary plans from IDALFaxx.SelectAll in listViewFaxx, numbered from 1, and lets
 * the user rename, delete or pick one. Renaming is split across two handlers. The rename button
 * stores its click event args and opens a SaveSchemeDialog as a modal child. The dialog's OK
 * callback then uses those args to find the clicked row and save the new name. Double-clicking
 * passes the selected plan to OnMouseDoubleClickFangAnListHandler and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Faxx;

using System.Collections.ObjectModel;
using IxvoLia.Model;
using IxvoLia.Common;
using IxvoLia.Unity;
using IxvoLia.DataAccess.GlbInfo;

namespace IxvoLia.View.Summary
{
    /// <summary>
    /// SummaryPlanListDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SummaryPlanListDialog : WPF.MDI.MdiChild
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(SummaryPlanListDialog));
        /// <summary>
        /// Holds the rename click only while its dialog is open; the OK handler reads it and resets
        /// it to null in its finally block.
        /// </summary>
        private RoutedEventArgs routedEventArgsUpdateFAMC;
        
        private ObservableCollection<ModelFaxxInfo> faxxList;
        public ObservableCollection<ModelFaxxInfo> FaxxSource
        {
            get { return faxxList; }
            set { faxxList = value; }
        }


        /// <summary>
        /// Set by the caller. Without it, a double-click does nothing and the window stays open.
        /// </summary>
        public Action<ModelFaxxInfo> OnMouseDoubleClickFangAnListHandler = null;
        public SummaryPlanListDialog()
        {
            InitializeComponent();
        }
   

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "汇总方案";
            IDALFaxx dalFaxxinfo = DALResolver.Instance.Resolve<IDALFaxx>();
            if(dalFaxxinfo==null)
            {
                return;
            }
            // When the resolver returns null, the title is still set but the list is left unbound.
            this.FaxxSource = dalFaxxinfo.SelectAll();
            this.SetXuHao();
            this.listViewFaxx.ItemsSource = this.FaxxSource;

        }

        /// <summary>
        /// 设置方案列表的序号
        /// </summary>
        private void SetXuHao()
        {
            if (this.FaxxSource == null)
                return;
            for (int i = 0; i < this.FaxxSource.Count; i++)
            {
                // Numbers are 1-based and cast to Int16. After deleting the second of three plans,
                // the remaining two are renumbered 1 and 2.
                this.FaxxSource[i].XuHao = (Int16)(i + 1);
            }
        }

        //修改方案名称
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            this.routedEventArgsUpdateFAMC = e;
            SaveSchemeDialog saveAsFAWindow = new SaveSchemeDialog();
            saveAsFAWindow.IsModal = true;
            saveAsFAWindow.Resizable = false;
            // Removing before adding keeps the handler attached once, so one OK saves one rename.
            saveAsFAWindow.OnOkHandler -= new Action<string>(fangAnWindow_OnOkHandler);
            saveAsFAWindow.OnOkHandler += new Action<string>(fangAnWindow_OnOkHandler);
            // The dialog is added to the MDI container that hosts this window, not opened as a
            // separate window.
            base.Container.Children.Add(saveAsFAWindow);
        }

        private void fangAnWindow_OnOkHandler(string fangAnName)
        {
            try
            {
                IDALFaxx dalFaxxinfo = DALResolver.Instance.Resolve<IDALFaxx>();
                if (dalFaxxinfo == null)
                {
                    return;
                }
                // The row is found by walking up the visual tree from the button that was clicked.
                // The plan renamed is therefore that button's row, not necessarily the selected
                // one.
                ListViewItem listItem = FindParent.FindVisualParent<ListViewItem>(this.routedEventArgsUpdateFAMC.Source as Button);
                if (listItem == null || listItem.DataContext == null)
                {
                    return;
                }
                ModelFaxxInfo faxx = listItem.DataContext as ModelFaxxInfo;
                if (faxx == null)
                {
                    return;
                }
                // The name and time are changed on the bound object before Update runs, so if
                // Update throws, the list still shows the new name.
                faxx.FAMC = fangAnName;
                faxx.UpdateTime = DateTime.Now;
                dalFaxxinfo.Update(faxx);
                MessageBox.Show(Application.Current.MainWindow, "修改选择汇总方案名称成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception exp)
            {
                MessageBox.Show(Application.Current.MainWindow, "修改选择汇总方案名称失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error(exp);
            }
            finally
            {
                this.routedEventArgsUpdateFAMC = null;
            }
        }

        //删除方案
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(Application.Current.MainWindow, "确定删除所选汇总方案？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) != MessageBoxResult.OK)
            {
                return;
            }
            try
            {
                IDALFaxx dalFaxxinfo = DALResolver.Instance.Resolve<IDALFaxx>();
                if (dalFaxxinfo == null)
                {
                    return;
                }
                // As with rename, the plan deleted is the one in the clicked button's row.
                ListViewItem listItem = FindParent.FindVisualParent<ListViewItem>(e.Source as Button);
                if (listItem == null || listItem.DataContext == null)
                {
                    return;
                }
                // The plan is removed from the list and the rest renumbered only when Delete
                // returns true; a false result leaves the list as it was.
                if (dalFaxxinfo.Delete(listItem.DataContext as ModelFaxxInfo))
                {
                    this.FaxxSource.Remove(listItem.DataContext as ModelFaxxInfo);
                    this.SetXuHao();
                    MessageBox.Show(Application.Current.MainWindow, "删除成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, "删除失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(Application.Current.MainWindow, "删除失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error(exp);
            }
        }

        /// <summary>
        /// 点击关闭界面
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void listViewFaxx_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (this.listViewFaxx.SelectedItem == null || OnMouseDoubleClickFangAnListHandler == null)
            {
                return;
            }
            // The handler runs before the window closes.
            this.OnMouseDoubleClickFangAnListHandler.Invoke(this.listViewFaxx.SelectedItem as ModelFaxxInfo);
            this.Close();
        }
    }
}
