/*
 * MDI child window that shows progress for a data-receive task run by `WinReceiveMessageViewModel`
 * and reacts when it ends. Closing is refused while the view model reports `ShowLoading`. When the
 * import task finishes, the result is marshalled onto the UI thread: cancellation and failure are
 * reported, and failures are logged. On success, `ShowMessage` decides what to offer next: a year
 * switch when received data belongs to another year, a direct finish in simplified mode, or
 * otherwise an account switch.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using IxvoLia.CustomControl;
using Beldevo.Year_2017_Rep.View.nfsjbgl;
using Beldevo.Year_2017_Rep.View.ztgl;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.sjjs
{
    /// <summary>
    /// WinReceiveMessage.xaml 的交互逻辑
    /// </summary>
    public partial class WinReceiveMessage : WPF.MDI.MdiChild
    {
        private WinReceiveMessageViewModel viewModel;

        public WinReceiveMessage(WinReceiveMessageViewModel model)
        {
            InitializeComponent();
            viewModel = model;
            this.DataContext = viewModel;
            // `Closing` is a routed event, so the handler casts the arguments to
            // `WPF.MDI.ClosingEventArgs` to reach `Cancel`.
            this.Closing += new RoutedEventHandler(Frm_Closing);
            viewModel.OnImportTaskFinished += new Action<Task<string>>(vm_OnZipTaskFinished);
        }

        private void Frm_Closing(object sender, RoutedEventArgs e)
        {
            var evt = e as WPF.MDI.ClosingEventArgs;
            // While the task is still running, the close is cancelled and the user is told to
            // cancel the task first.
            if (viewModel.ShowLoading)
            {
                MessageBox.Show("请先取消任务");
                evt.Cancel = true;
            }
        }

        private void vm_OnZipTaskFinished(Task<string> obj)
        {
            // The task callback can arrive off the UI thread, while message boxes and `Container`
            // must be used on it, so the work is queued with `BeginInvoke`.
            this.Dispatcher.BeginInvoke(new Action(
                () =>
                {
                    // Cancellation is checked before fault. A faulted task shows one message and
                    // then logs each inner exception separately.
                    if (obj.IsCanceled)
                    {
                        MessageBox.Show(Application.Current.MainWindow, "取消数据接收任务成功！", "提示");
                        return;
                    }
                    else if (obj.IsFaulted)
                    {
                        MessageBox.Show(Application.Current.MainWindow, "执行数据接收失败，结束任务！", "提示");
                        foreach (var ex in obj.Exception.InnerExceptions)
                        {
                            LogHelper.GetLogHelper().WriteException(ex);
                        }
                    }
                    else
                    {
                        ShowMessage();
                    }
                    return;
                }));
        }

        private void ShowMessage()
        {
            // Only the first entry's `Year` is compared, as a string, with `CurrentYear`; for
            // example "2016" against 2017 prompts a switch to the year management window.
            if (viewModel.FalseDataTransferInfo.Count > 0)
            {
                if (viewModel.FalseDataTransferInfo[0].Year != UserContext.Instance.CurrentYear.ToString())
                {
                    MessageBoxResult RstMessageShow = MessageBox.Show(Application.Current.MainWindow, "执行数据接收完成，是否切换年份数据表？", "提示", MessageBoxButton.YesNo);
                    if (RstMessageShow == MessageBoxResult.Yes)
                    {
                        Nfsjbgl_2015 frmYearChange = new Nfsjbgl_2015();
                        frmYearChange.IsModal = true;
                        this.Container.Children.Add(frmYearChange);
                    }
                    // Returns whatever the answer, so a year mismatch skips the simplified and
                    // account-switch handling below.
                    return;
                }
            }
            if (viewModel.IsSimpled)
            {
                if (viewModel.FalseData())
                {
                    // The window closes before the success message, which is owned by the main
                    // window rather than this child.
                    this.Close();
                    MessageBox.Show(Application.Current.MainWindow, "接收任务成功！");
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, "执行数据接收失败，结束任务！", "提示");
                }
            }
            else
            {
                // In non-simplified mode, a successful receive offers a modal `Ztgl_2015` account
                // window in the same container.
                MessageBoxResult RstMessageShow = MessageBox.Show(Application.Current.MainWindow, "执行数据接收完成，是否切换账号？", "提示", MessageBoxButton.YesNo);
                if (RstMessageShow == MessageBoxResult.Yes)
                {
                    Ztgl_2015 frmUserAccount = new Ztgl_2015();
                    frmUserAccount.IsModal = true;
                    this.Container.Children.Add(frmUserAccount);
                }
            }
        }
    }
}
