/*
 * Shows the result of a data receive in an MDI child bound to a WinReceiveMessageViewModel
 * supplied by the caller. It subscribes to that model's OnImportTaskFinished event and refuses to
 * close while ShowLoading is true. On success it asks whether to switch the year tables or the
 * account, then opens the matching management window as a modal child.
 */
using IxvoLia.Common;
using IxvoLia.Configuration;
using IxvoLia.View.DataBackupManage;
using IxvoLia.View.AccountSets;
using System;
using System.Windows;
using WPF.MDI;
using LogHelper = Beldevo.Year_2017_Rep.Common.LogHelper;
namespace IxvoLia.View.sjjs
{
    /// <summary>
    /// WinReceiveMessage.xaml 的交互逻辑
    /// </summary>
    public partial class WinReceiveMessage : MdiChild
    {
        WinReceiveMessageViewModel viewModel;
        public WinReceiveMessage(WinReceiveMessageViewModel model)
        {
            this.InitializeComponent();
            this.viewModel = model;
            this.DataContext = viewModel;
            this.Closing += new RoutedEventHandler(Frm_Closing);
            // Subscribed after DataContext is set; the handler reaches the UI again through this
            // window's Dispatcher.
            viewModel.OnImportTaskFinished += new Action<System.Threading.Tasks.Task<string>>(vm_OnZipTaskFinished);

        }

        void Frm_Closing(object sender, RoutedEventArgs e)
        {
            ClosingEventArgs ce = e as ClosingEventArgs;
            if (viewModel.ShowLoading)
            {
                MessageBox.Show("请先取消任务");
                ce.Cancel = true;
            }
        }

        /// <summary>
        /// Reports cancellation or failure in the same way as DataReceiveWindow; only the success
        /// branch is different.
        /// </summary>
        void vm_OnZipTaskFinished(System.Threading.Tasks.Task<string> obj)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (obj.IsCanceled)
                {
                    MessageBox.Show(Application.Current.MainWindow, "取消数据接收任务成功！", "提示");
                }
                else if (obj.IsFaulted)
                {
                    MessageBox.Show(Application.Current.MainWindow, "执行数据接收失败，结束任务！", "提示");
                    foreach (var exp in obj.Exception.InnerExceptions)
                    {
                        LogHelper.GetLogHelper().WriteException(exp);
                    }
                }
                else
                {
                    ShowMessage();

                }
            }));
        }
        private void ShowMessage()
        {
            // Only the first FalseDataTransferInfo entry is checked. If its Year text differs from
            // CurrentYear as a string, the year-switch prompt is offered; if the list is empty or
            // the years match, the account-switch prompt is offered.
            if (viewModel.FalseDataTransferInfo.Count > 0
                && viewModel.FalseDataTransferInfo[0].Year
                            != UserContext.Instance.CurrentYear.ToString()
                )
            {
                if (MessageBox.Show(Application.Current.MainWindow, "执行数据接收完成，是否切换年份数据表？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)//切换年份
                {
                    var frm = new IxvoLia.View.DataBackupManage.Nfsjbgl_2015();
                    frm.IsModal = true;
                    this.Container.Children.Add(frm);
                }
            }
            else
            {
                if (MessageBox.Show(Application.Current.MainWindow, "执行数据接收完成，是否切换账号？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)//切换账号
                {
                    var frm = new IxvoLia.View.AccountSets.Ztgl_2015();
                    frm.IsModal = true;
                    this.Container.Children.Add(frm);
                }
            }
        }
    }

}
