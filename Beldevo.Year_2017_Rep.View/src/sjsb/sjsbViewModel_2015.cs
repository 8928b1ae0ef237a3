/*
 * Drives packaging of report data for upload. UpLoadData resets task state, requires an analysis
 * report path for type-1 accounts when validation is on, runs ValidateFXB, shows the loading
 * indicator and starts AsyncStartZip. The background task runs ShangBao_Validate, polls until
 * processerRuning clears, and only when ValidateOk holds calls ZipJTable. ZipJTable has exporters
 * add region or school codes, base tables and, for type-1 accounts, the analysis report and check
 * data, then zips, checks the package and records its path in TempFilePath. When the task ends, a
 * continuation hides the loading indicator and hands the task to OnZipTaskFinished.
 */
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using IxvoLia.CustomControl;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.DataTransService;
using Beldevo.Year_2017_Rep.FormulaService;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Command;
using log4net;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Beldevo.Year_2017_Rep.View.sjsb
{
    public class sjsbViewModel_2015 : DataTransferViewModeBase
    {
        public RelayCommand<string> CommandNullSchoolCmd
        {
            get;
            set;
        }

        /// <summary>
        /// Set by ZipJTable to the package path returned by Zip, before the package is checked.
        /// </summary>
        public string TempFilePath { get; set; }
        /// <summary>
        /// 分析报告位置
        /// </summary>
        public string FenXiBaoGao
        {
            // The getter is private, so the path is readable only inside this class, by UpLoadData
            // and ZipJTable.
            private get;
            set;
        }
        /// <summary>
        /// 压缩临时文件目录
        /// </summary>
        private string ZipTempFolder = String.Empty;
        /// <summary>
        /// ZipTempFolder sits under the application base directory; with base "C:\App\" it becomes
        /// "C:\App\ziptemp".
        /// </summary>
        public sjsbViewModel_2015()
        {
            //关联按钮命令
            CommandNullSchoolCmd = new RelayCommand<string>(ExecuteButtonCommand);
            //压缩临时文件目录
            ZipTempFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ziptemp");
        }
        /// <summary>
        /// 异步启动打包文件
        /// </summary>
        /// <returns></returns>
        public Task<string> AsyncStartZip()
        {
            // The task is created with cts.Token, so a token that is already cancelled keeps the
            // body from running at all.
            var task = Task.Factory.StartNew<string>(() =>
            {
                            try
                            {
                                Loger.Debug("上报前的校验");
                                //上报前的校验
                                ShangBao_Validate(UserContext.Instance.Account.Type, UserContext.Instance.Account.DQDM, UserContext.Instance.Account.DWDM);
                                // Polls every 500 ms while processerRuning is set; cancelling cts
                                // throws OperationCanceledException, which the catch below logs
                                // and rethrows.
                                while (processerRuning)
                                {
                                    cts.Token.ThrowIfCancellationRequested();
                                    Thread.Sleep(500);
                                }
                                if (!ValidateOk)
                                {
                                    // This string result tells OnZipTaskFinished that validation
                                    // failed and nothing was packaged.
                                    return "ShangBao_Validate";
                                }
                                //执行上报操作---该操作比较漫长故异步执行
                                ZipJTable();

                                // A null result means packaging and checking completed.
                                return null;
                            }
                            catch (Exception ex)
                            {
                                Loger.Debug(ex);
                                // Rethrowing makes the task faulted, or cancelled for a
                                // cancellation exception on cts.Token, and the continuation sees
                                // this through its task argument.
                                throw ex;
                            }
            }, cts.Token);


            return task;
        }
        /// <summary>
        /// 打包基表数据
        /// </summary>
        private void ZipJTable()
        {
            //数据传输类 准备数据
            DataTransferInfo dataTransferInfo = GetTransferData();
            //导出JTABLE
            ExportBase ebase = null;
            //导出单位代码或地区代码
            ebase = new RegionInfoExport(dataTransferInfo);
            // The RegionInfoExport instance performs the cleanup for both account types; a failed
            // cleanup only shows a message and packaging carries on.
            if (!ebase.DeleteFolder())
            {
                LoadingContentMsgAndCheckCancel("打包前的文件清理时出现异常");
            }
            // Type-1 accounts pack region codes; all other types replace ebase with a
            // SchoolInfoExport and pack school codes.
            if (UserContext.Instance.Account.Type == 1)
            {
                LoadingContentMsgAndCheckCancel("正在打包地区代码");
                ebase.AddFile();

            }
            else
            {
                ebase = new SchoolInfoExport(dataTransferInfo);
                LoadingContentMsgAndCheckCancel("正在打包单位代码");
                ebase.AddFile();
            }
            // The flag passed is the inverse of UpLoadAllData, and OnExporting shows each table
            // name as it is exported.
            ebase = new JTableExport(!(UpLoadAllData), dataTransferInfo);
            ebase.OnExporting = (string tableName) =>
            {
                LoadingContentMsgAndCheckCancel(tableName);
            };
            LoadingContentMsgAndCheckCancel("正在打包基表数据");
            ebase.AddFile();
            if (UserContext.Instance.Account.Type == 1)
            {
                FXBGExport fxbgExport = new FXBGExport(dataTransferInfo);
                LoadingContentMsgAndCheckCancel("正在打包分析报告");
                fxbgExport.AddFile(FenXiBaoGao, null);
            }
            if (UserContext.Instance.Account.Type == 1)
            {
                FXBJYExport fxbJyExport = new FXBJYExport(dataTransferInfo);
                LoadingContentMsgAndCheckCancel("正在打包分析校验数据");
                fxbJyExport.AddFile();
            }
            LoadingContentMsgAndCheckCancel("正在压缩生成数据包");
            // Zip is called on the JTableExport instance, the last value assigned to ebase.
            string filePath = ebase.Zip();
            TempFilePath = filePath;
            LoadingContentMsgAndCheckCancel("正在检查数据包");
            try
            {
                //检查压缩包--基表数据
                ebase.CheckZip(filePath);
            }
            catch (Exception ex)
            {
                Loger.Debug(ex);
                try
                {
                    File.Delete(filePath);
                }
                catch (Exception)
                {


                }
                throw;
            }
            LoadingContentMsgAndCheckCancel("上报结束");
            // Also cleared by the continuation in UpLoadData, which covers the paths that end
            // early or throw.
            ShowLoading = false;
        }
        /// <summary>
        /// 获取数据传输所需数据
        /// </summary>
        /// <returns></returns>
        private DataTransferInfo GetTransferData()
        {
            // "1" is passed when IsValidate is set, otherwise "0".
            string ValidateResult = "0";
            if (IsValidate)
            {
                ValidateResult = "1";
            }

            string Type = "1";//数据类型 代表是正式数据 0代表是测试数据
            if (UpLoadAllData)
            {
                Type = "0";
            }
            Loger.Debug(UserContext.Instance.AccountSchoolInfo);
            Loger.Debug(UserContext.Instance.AccountRegionInfo);
            // Only region info is checked here; school info is passed on as it is.
            if (UserContext.Instance.AccountRegionInfo == null)
            {
                Loger.Debug("UserContext.Instance.AccountRegionInfo = null");
                string msg = "获取当前登录信息失败，请退出重新登陆！";
                Loger.Debug(msg);
                // This exception leaves ZipJTable and faults the packaging task.
                throw new Exception(msg);
            }
            //数据传输信息
            DataTransferInfo dataTransferInfo = DataTransferInfo.GetDataTransferInfo(
                ValidateResult, Type,
                UserContext.Instance.AccountSchoolInfo,
                UserContext.Instance.AccountRegionInfo,
                CunChuLuJing);
            return dataTransferInfo;
        }
        /// <summary>
        /// 执行按钮命令
        /// </summary>
        /// <param name="arg"></param>
        private void ExecuteButtonCommand(string arg)
        {
            // Logs the argument, then passes it unchanged to StringArgCommandHandler if anyone
            // subscribed.
            Loger.Debug("按钮命令执行方法");
            Loger.Debug(arg);
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(arg);
            }
        }
        /// <summary>
        /// 上报按钮命令
        /// </summary>
        public event Action<string> StringArgCommandHandler;
        /// <summary>
        /// 上报数据
        /// </summary> 
        public bool UpLoadData()
        {
            //1--------------------------任务重置
            ResetTask();
            Loger.Debug("数据上报");

            //检查分析报告
            if (UserContext.Instance.Account.Type == 1)
            {
                // The report path is required only for type-1 accounts with IsValidate set.
                if (IsValidate && string.IsNullOrEmpty(FenXiBaoGao))
                {
                    MessageBox.Show("请添加分析报告！");
                    return false;
                }
            }

            //检查分析报告是否规范
            if (!ValidateFXB())
            {
                return false;
            }
            //进度条
            LoadingContentMsgAndCheckCancel("正在准备数据");
            ShowLoading = true;
            //2-------------异步启动数据上报
            Task<string> task = AsyncStartZip();

            //3-------------上报结束后操作
            task.ContinueWith((t) =>
            {
                ShowLoading = false;
                if (OnZipTaskFinished != null)
                {
                    OnZipTaskFinished(t);
                }
            });
            // True means only that packaging has started; the outcome arrives later through
            // OnZipTaskFinished.
            return true;
        }

        /// <summary>
        /// 完成时触发事件
        /// </summary>
        public event Action<Task<string>> OnZipTaskFinished;
    }
}
