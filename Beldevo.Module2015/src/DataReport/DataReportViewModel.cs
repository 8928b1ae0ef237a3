/*
 * Runs the report upload. A "shangbao" button command validates the account's data on a background
 * task, then packs region or school info, the base tables and, for region accounts, an analysis
 * report into a data package. UpLoadData checks preconditions and starts AsyncStartZip, and
 * ZipJTable does the packing on that task's thread. OnZipTaskFinished receives the finished task.
 * Account type 1 takes the region path and any other type takes the school path; any other command
 * argument is passed on to StringArgCommandHandler.
 */
using System;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using Beldevo.JTableLib;
using Beldevo.Configuration;
using Beldevo.DataTransService;

namespace Beldevo.Module2015.DataReport
{
    public class DataReportViewModel : DataTransferViewModeBase
    {
        /// <summary>
        /// 带参数的事件触发 
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        /// <summary>
        /// 导入线程执行完成
        /// </summary>
        public event Action<Task<string>> OnZipTaskFinished;

        /// <summary>
        /// 按钮命令
        /// </summary>
        public RelayCommand<string> CommandNullSchoolCmd { get; set; }

        /// <summary>
        /// 分析报告
        /// </summary>
        public  string AnalysisReport { private get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataReportViewModel()
            : base()
        {


            //设置命令行执行方法
            CommandNullSchoolCmd = new RelayCommand<string>(ExecuteButtonCommand);
            ZipTempFolder = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ziptemp");
        }

        /// <summary>
        /// 开始导入数据
        /// </summary>
        /// <returns></returns>
        public Task<string> AsyncStartZip()
        {
            // Runs on the thread pool with the shared cts token. The result is null on success or
            // the marker "ShangBao_Validate" when validation failed, and a thrown exception faults
            // the task.
            return Task.Factory.StartNew<string>(() =>
            {
                try
                {
                    //先进行数据校验
                    Loger.Debug("上报前的校验");
                    ShangBao_Validate(UserContext.Instance.Account.Type, UserContext.Instance.Account.DQDM, UserContext.Instance.Account.DWDM);

                    // Polls processerRuning every 500 ms, so ValidateOk is read only once the flag
                    // clears; a cancelled cts ends the wait with OperationCanceledException.
                    while (processerRuning)
                    {
                        cts.Token.ThrowIfCancellationRequested();
                        Thread.Sleep(500);
                    }
                    if (!ValidateOk)
                    {
                        return "ShangBao_Validate";
                    }                  
                    

                    ZipJTable();
                    
                       
                    
                    return null;
                }
                catch (Exception ex)
                {
                    Loger.Debug(ex);
                    // Logged, then rethrown so the task faults and the continuation in UpLoadData
                    // sees it through x.Exception.
                    throw ex;
                }
            }, cts.Token);
        }


        #region  导出数据

        private void ZipJTable()
        {
            DataTransferInfo dataTranfser = GetTransferData();
            ExportBase export = null;

            //打包地区信息
            export = new RegionInfoExport(dataTranfser);
            // RegionInfoExport is built first even for school accounts, here only to clear the
            // packing folder; a failed cleanup is reported but packing goes on.
            if (!export.DeleteFolder())
            {
                LoadingContentMsgAndCheckCancel("打包前的文件清理时出现异常");
            }
            //导出地区
            if (UserContext.Instance.Account.Type == 1)
            {
                LoadingContentMsgAndCheckCancel("正在打包地区代码");
                export.AddFile();
            }
            //导出学校
            else
            {
                export = new SchoolInfoExport(dataTranfser);

                LoadingContentMsgAndCheckCancel("正在打包单位代码");
                export.AddFile();
            }

            //初始化上报数据
            export = new JTableExport(!UpLoadAllData, dataTranfser);

            (export as JTableExport).OnExporting = delegate(string tableName)
            {
                //处理进度提示
                LoadingContentMsgAndCheckCancel(tableName);
            };

            // From here export is the JTableExport that receives the base tables, so the Zip call
            // at the end runs on it; its OnExporting hook shows each table name as progress.
            LoadingContentMsgAndCheckCancel("正在打包基表数据");
            export.AddFile();

            if (UserContext.Instance.Account.Type == 1)
            {
                FXBGExport fxbgexport = new FXBGExport(dataTranfser);
                LoadingContentMsgAndCheckCancel("正在打包分析报告");
                // Only region accounts add the analysis report, and UpLoadData has already
                // required it to be non-empty when validation is on.
                fxbgexport.AddFile(AnalysisReport);
            }

            LoadingContentMsgAndCheckCancel("正在压缩生成数据包");
            export.Zip();

            LoadingContentMsgAndCheckCancel("上报结束");

            ShowLoading = false;
        }

        private DataTransferInfo GetTransferData()
        {

            //判断是否勾选了校验
            string IsValidate = "0";
            // The flags reach GetDataTransferInfo as strings: validation checked gives "1",
            // otherwise "0".
            if (base.IsValidate)
            {
                IsValidate = "1";
            }

            //判断是否全部上报
            string UpLoadAllData = "1";
            // This string is the inverse of the property: uploading all data gives "0", otherwise
            // "1".
            if (base.UpLoadAllData)
            {
                UpLoadAllData = "0";
            }

            //获取学校地区信息
            Loger.Debug(UserContext.Instance.AccountSchoolInfo);
            Loger.Debug(UserContext.Instance.AccountRegionInfo);

            DataTransferInfo dataTranfser = DataTransferInfo.GetDataTransferInfo(IsValidate, UpLoadAllData, UserContext.Instance.AccountSchoolInfo, UserContext.Instance.AccountRegionInfo, CunChuLuJing);

            return dataTranfser;
        }

        #endregion

        /// <summary>
        /// 执行按钮的命令方法
        /// </summary>
        private void ExecuteButtonCommand(string arg)
        {
            Loger.Debug("按钮命令执行方法");
            Loger.Debug(arg);
            // Only "shangbao" is handled here; every other argument goes to
            // StringArgCommandHandler and is dropped when no handler is attached.
            switch (arg)
            {
                case "shangbao":
                    {
                        UpLoadData();
                        return;
                    }
            }

            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(arg);
            }
        }

        private void UpLoadData()
        {
            // ResetTask runs before AsyncStartZip, which reads cts when it starts the task.
            ResetTask();

            Loger.Debug("数据上报");

            // A region account (type 1) with validation checked cannot upload without an analysis
            // report, which FXBGExport packs later.
            if (UserContext.Instance.Account.Type == 1 && IsValidate == true && string.IsNullOrEmpty(AnalysisReport))
            {
                MessageBox.Show("请添加分析报告！");
                return;
            }

            LoadingContentMsgAndCheckCancel("正在准备数据");
            ShowLoading = true;

            Task<string> t = AsyncStartZip();
            // The continuation runs whether the task succeeded, failed or was cancelled. It clears
            // the loading state and hands the task to OnZipTaskFinished, whose subscriber reads
            // the result or the exception.
            t.ContinueWith(x =>
            {
                ShowLoading = false;
                if (OnZipTaskFinished != null)
                {
                    OnZipTaskFinished(x);
                }
            });
        }

        private string ZipTempFolder = string.Empty;
    }
}
