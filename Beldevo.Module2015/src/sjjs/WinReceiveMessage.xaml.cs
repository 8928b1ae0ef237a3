/*
 * MDI child window for receiving data, bound to the WinReceiveMessageViewModel it is given.
 * Closing is cancelled with a message while the view model's ShowLoading is true. When the view
 * model raises OnImportTaskFinished, the window reports a cancellation, or reports a failure and
 * logs each inner exception, or on success asks whether to switch accounts.
 */
using Beldevo.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Threading.Tasks;
using LogHelper = Beldevo.Year_2017_Rep.Common.LogHelper;

namespace Beldevo.Module2015.sjjs
{
    /// <summary>
    /// WinReceiveMessage.xaml 的交互逻辑
    /// </summary>
    public partial class WinReceiveMessage : WPF.MDI.MdiChild
    {
        WinReceiveMessageViewModel viewModel;
        public WinReceiveMessage(WinReceiveMessageViewModel model)
        {
            InitializeComponent();

            viewModel = model;
            this.DataContext = viewModel;
            this.Closing += new RoutedEventHandler(Frm_Closing);
            viewModel.OnImportTaskFinished += new Action<Task<string>>(vm_OnZipTaskFinished);
        }

        void Frm_Closing(object sender, RoutedEventArgs e)
        {
            var env = e as WPF.MDI.ClosingEventArgs;
            if (viewModel.ShowLoading)
            {
                MessageBox.Show("请先取消任务");
                env.Cancel = true;
            }
        }


        private void vm_OnZipTaskFinished(System.Threading.Tasks.Task<string> obj)
        {
            if (obj.IsCanceled)
            {
                MessageBox.Show("取消数据接收任务成功！","提示");
            }
            else if (obj.IsFaulted)
            {
                MessageBox.Show("执行数据接收失败，结束任务！", "提示");
                // A faulted task wraps its errors in an AggregateException, so each inner
                // exception is logged separately.
                foreach (Exception ex in obj.Exception.InnerExceptions)
                {
                    LogHelper.GetLogHelper().WriteException(ex);
                }
            }
            else
            {
                var resultCode = MessageBox.Show("执行数据接收完成，是否切换账号？", "提示", MessageBoxButton.YesNo);
                if (resultCode == MessageBoxResult.Yes)
                {
                    //打开账套管理界面
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        var winAccountSwitch = new ztgl.Ztgl_2015();
                        winAccountSwitch.IsModal = true;
                        this.Container.Children.Add(winAccountSwitch);
                    }));
                }
                
            }
        }
    }
}
