/*
 * Builds the data-report package. A background task first runs validation and waits for it to
 * finish. Only if validation passed does it add region or school codes, the base-table data and,
 * for administration accounts, the analysis report, and then it zips and checks the package. The
 * view receives button arguments through StringArgCommandHandler, starts the work with UpLoadData,
 * and gets the finished task through OnZipTaskFinished. TempFilePath keeps the produced package so
 * the view can upload it over the network.
 */
using IxvoLia.Configuration;
using IxvoLia.DataTransService;
using GalaSoft.MvvmLight.Command;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Beldevo.Model.Enums;

namespace IxvoLia.View.sjsb
{
    public class sjsbViewModel_2015 : DataTransferViewModeBase
    {  /// <summary>
        /// 字符串参数通知事件
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        /// <summary>
        /// 打包完成通知
        /// </summary>
        public event Action<Task<string>> OnZipTaskFinished;

        /// <summary>
        /// 命令按钮命令
        /// </summary>
        public RelayCommand<string> CommandNullSchoolCmd { get; set; }

        /// <summary>
        /// 临时数据文件路径
        /// </summary>
        public String TempFilePath { get; set; }

        private String ZipTempFolder = String.Empty;

        /// <summary>
        /// 分析报告路径
        /// </summary>
        private string fenXiBaoGao;

        /// <summary>
        /// 分析报告
        /// </summary>
        public String FenXiBaoGao { private get { return fenXiBaoGao; } set { fenXiBaoGao = value; } }

        public sjsbViewModel_2015()
        {
            CommandNullSchoolCmd = new RelayCommand<string>(ExecuteButtonCommand);
            ZipTempFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ziptemp");
        }

        /// <summary>
        /// 开始启动数据上报
        /// </summary>
        public Task<string> AsyncStartZip()
        {
            // The task returns "ShangBao_Validate" when validation fails and null after a
            // successful package; an exception faults it, and a cancellation thrown in the wait
            // loop leaves it cancelled because the same token is passed to StartNew.
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    Loger.Debug("上报前的校验");
                    // 先 进行 数据 统计整理 确定 是 否 含有重复字段  对 地区用户进行 处理 
                    ShangBao_Validate(UserContext.Instance.Account.Type, UserContext.Instance.Account.DQDM, UserContext.Instance.Account.DWDM);

                    // Polls every 500 ms while processerRuning is true and throws
                    // OperationCanceledException as soon as the token is cancelled.
                    while (processerRuning)
                    {
                        cts.Token.ThrowIfCancellationRequested();
                        System.Threading.Thread.Sleep(500);
                    }
                    if (!ValidateOk)
                    {
                        return "ShangBao_Validate";
                    }
                    else
                    {
                        this.ZipJTable();
                        return null;
                    }
                }
                catch (Exception e)
                {
                    // Logs the exception and rethrows it, so the task ends faulted and the view
                    // can show the message.
                    Loger.Debug(e);
                    throw e;
                }

            }, this.cts.Token);
        }

        /// <summary>
        /// 打包所有单元格基表方法
        /// </summary>
        private void ZipJTable()
        {
            // exPort is replaced several times; only the last instance, the base-table export, is
            // used for Zip and CheckZip.
            DataTransferInfo inf = GetTransferData();
            ExportBase exPort = null;
            exPort = new RegionInfoExport(inf);
            // A cleanup failure is only reported, and packaging continues.
            if (!exPort.DeleteFolder())
            {
                LoadingContentMsgAndCheckCancel("打包前的文件清理时出现异常");
            }
            if (UserContext.Instance.Account.Type == (sbyte)IxvoLia.Model.Enums.AccountTypeOptions.Administration)
            {
                LoadingContentMsgAndCheckCancel("正在打包地区代码");
                exPort.AddFile();
            }
            else
            {
                exPort = new SchoolInfoExport(inf);
                LoadingContentMsgAndCheckCancel("正在打包单位代码");
                exPort.AddFile();
            }
            // Receives !UpLoadAllData, the same flag that sets the filter in GetTransferData.
            exPort = new JTableExport(!UpLoadAllData, inf);
            exPort.OnExporting = (tableName) =>
            {
                LoadingContentMsgAndCheckCancel(tableName);
            };
            LoadingContentMsgAndCheckCancel("正在打包基表数据");
            exPort.AddFile();
            //打包分析报告
            if (UserContext.Instance.Account.Type == (sbyte)IxvoLia.Model.Enums.AccountTypeOptions.Administration)
            {
                // Only administration accounts add the analysis report; when validation is on,
                // UpLoadData has already required that a report file be chosen.
                FXBGExport exPort1 = new FXBGExport(inf);
                LoadingContentMsgAndCheckCancel("正在打包分析报告");
                exPort1.AddFile(FenXiBaoGao);
            }

            LoadingContentMsgAndCheckCancel("正在压缩生成数据包");
            string outPath = exPort.Zip();
            // Stored so the view can upload the package and then delete it when network reporting
            // is chosen.
            this.TempFilePath = outPath;


            LoadingContentMsgAndCheckCancel("正在检查数据包");
            try
            {
                // If the package fails the check, it is deleted, any error from the deletion is
                // ignored, and the original exception is rethrown so the task faults.
                exPort.CheckZip(outPath);
            }
            catch (Exception e)
            {
                try
                {
                    File.Delete(outPath);
                }
                catch (Exception ex)
                {
                }
                throw;
            }
            LoadingContentMsgAndCheckCancel("上报结束");
            ShowLoading = false;

        }

        /// <summary>
        /// 获取数据传输信息
        /// </summary>
        /// <returns></returns>
        private DataTransferInfo GetTransferData()
        {
            // Flags are passed as strings: IsValidate true gives "1" and otherwise "0";
            // UpLoadAllData true gives filter "0" and otherwise "1". Example: with validation on
            // and all data selected, the call receives "1" and "0".
            String IsValidate = "0";
            if (this.IsValidate)
            {
                IsValidate = "1";
            }
            String lstrFilter = "1";
            if (this.UpLoadAllData)
            {
                lstrFilter = "0";
            }
            Loger.Debug(UserContext.Instance.AccountSchoolInfo);
            Loger.Debug(UserContext.Instance.AccountRegionInfo);
            return DataTransferInfo.GetDataTransferInfo(IsValidate, lstrFilter, UserContext.Instance.AccountSchoolInfo, UserContext.Instance.AccountRegionInfo, CunChuLuJing);
        }

        private void ExecuteButtonCommand(string arg)
        {
            Loger.Debug("按钮命令执行方法");
            Loger.Debug(arg);
            // Forwards the button argument unchanged to the view; nothing happens if no one has
            // subscribed.
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(arg);
            }
        }

        public void UpLoadData()
        {
            // ResetTask runs before the report check, so it runs even when the check below aborts.
            ResetTask();
            Loger.Debug("数据上报");
            //地区 用户分析报告不能为空 txtFenXiBaoGaoValue.Text
            if (UserContext.Instance.Account.Type == (sbyte)IxvoLia.Model.Enums.AccountTypeOptions.Administration && IsValidate && string.IsNullOrEmpty(this.FenXiBaoGao))
            {
                // An administration account with validation on must choose an analysis report
                // first; otherwise no task starts.
                MessageBox.Show("请添加分析报告！");
                return;
            }
            LoadingContentMsgAndCheckCancel("正在准备数据");
            ShowLoading = true;

            // The continuation runs for every outcome, hides the loading overlay and hands the
            // task to OnZipTaskFinished, not necessarily on the UI thread.
            AsyncStartZip().ContinueWith((t) =>
            {
                ShowLoading = false;
                if (OnZipTaskFinished != null)
                {
                    OnZipTaskFinished(t);
                }
            });
        }


    }
}
