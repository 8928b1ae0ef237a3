/*
 * Builds "XiaFaData" data packages for the regions or schools chosen by `TransferType`.
 * `XiaFaData` checks the inputs, puts the storage path under a XiaFaData folder, and runs
 * `AsyncStartZip` on a task; when that task ends it hides the loading display and raises
 * `OnExportTaskFinished` with the task. `AsyncStartZip` collects one `DataTransferInfo` per
 * target, waits while `processerRuning` stays true, and then packages each target through
 * `RunExport`. The task's result is null on success or a message naming the failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Beldevo.Configuration;
using Beldevo.DataTransService;
using Beldevo.Model.Enums;
using Beldevo.Model._2015;
using Beldevo.Module2015.sjjs;

namespace Beldevo.Module2015.DataExport
{
    /// <summary>
    /// Each export fills `CunChuLuJing` paths through `DataTransferInfo` objects, and cancellation
    /// runs through the inherited `cts`.
    /// </summary>
    public class DataExportViewModel2015 : BaseViewModel2015
    {
        #region 事件
        /// <summary>
        /// 打包任务完成
        /// </summary>
        public event Action<Task<string>> OnExportTaskFinished;
        #endregion

        protected override void XiaFaData()
        {
            // Runs before any input check, so it takes effect even when a check below returns
            // early.
            ResetTask();
            if (string.IsNullOrEmpty(CunChuLuJing))
            {
                MessageBox.Show("请选择要存储的路径！");
                return;
            }
            if (TransferType == TransferTypeEnum.指定学校
                && string.IsNullOrEmpty(ImportXXDM))
            {
                MessageBox.Show("请选择要下发的学校！");
                return;
            }
            // The `Contains` test keeps a repeated run from nesting the folder twice: "out"
            // becomes "out\XiaFaData" once, and later runs leave it as is.
            if (!CunChuLuJing.Contains("XiaFaData"))
            {
                CunChuLuJing = Path.Combine(CunChuLuJing, "XiaFaData");
            }
            LoadingContentMsgAndCheckCancel("正在准备数据");
            ShowLoading = true;
            // The continuation runs whether the task succeeds, faults or is cancelled, so
            // subscribers must look at the task's status before reading `Result`.
            AsyncStartZip().ContinueWith(t =>
            {
                ShowLoading = false;
                if (OnExportTaskFinished != null)
                    OnExportTaskFinished(t);
            });
        }

        public Task<string> AsyncStartZip()
        {
            Task<string> task = Task.Factory.StartNew(() =>
            {
                // These two values go unchanged into every `GetDataTransferInfo` call below.
                string validate = "1";
                string j3j4j5 = "0";
                List<DataTransferInfo> cadlist = new List<DataTransferInfo>();
                try
                {
                    // Adds one entry per region from `GetModelRegionInfoList`, then one per school
                    // of `ImportDQDM`, and, for account type 1 at `levelNum` 2, the schools of
                    // each listed region as well.
                    if (TransferType == TransferTypeEnum.逐级接收)
                    {
                        ShangBao_Validate(1, ImportDQDM, null);
                        var list = ArchiveHelpser.GetModelRegionInfoList(ImportDQDM);
                        foreach (var mri in list)
                        {
                            var cad = DataTransferInfo.GetDataTransferInfo(validate, j3j4j5, null, mri, CunChuLuJing);
                            cadlist.Add(cad);
                        }
                        GetSchoolDataByDQDM(validate, j3j4j5, cadlist, ImportDQDM);
                        //如果是省级用户
                        //遍历该下级地区的学校数据
                        if (UserContext.Instance.Account.Type == 1 && UserContext.Instance.AccountRegionInfo.levelNum == 2)
                        {
                            foreach (var mri in list)
                                GetSchoolDataByDQDM(validate, j3j4j5, cadlist, mri.DQDM);
                        }
                    }
                    else if (TransferType == TransferTypeEnum.指定地区)
                    {
                        // Produces a single region entry.
                        ShangBao_Validate(1, ImportDQDM, null);
                        var mri = ArchiveHelpser.GetModelRegionInfo(ImportDQDM);
                        var cad = DataTransferInfo.GetDataTransferInfo(validate, j3j4j5, null, mri, CunChuLuJing);
                        cadlist.Add(cad);
                    }
                    else
                    {
                        // Any other transfer type produces a single school entry, validated with
                        // mode 0 and `ImportXXDM`.
                        ShangBao_Validate(0, ImportDQDM, ImportXXDM);
                        var mri = ArchiveHelpser.GetModelRegionInfo(ImportDQDM);
                        var msi = ArchiveHelpser.GetModelSchoolInfo(ImportXXDM);
                        var cad = DataTransferInfo.GetDataTransferInfo(validate, j3j4j5, msi, mri, CunChuLuJing);
                        cadlist.Add(cad);
                    }
                    // Polls every 500 ms and throws `OperationCanceledException` once `cts` is
                    // cancelled; packaging starts only after this wait and only if `ValidateOk` is
                    // true.
                    while (processerRuning)
                    {
                        cts.Token.ThrowIfCancellationRequested();
                        Thread.Sleep(500);
                    } // wait finish;
                    if (!ValidateOk)
                    {
                        return "ShangBao_Validate";
                    }
                    int count = 0;
                    // The first non-null message from `RunExport` ends the task, and packages
                    // already written stay on disk.
                    foreach (var cad in cadlist)
                    {
                        string ret = RunExport(cad);
                        if (ret != null)
                        {
                            return ret;
                        }
                        count++;
                    }
                    LoadingContentMsgAndCheckCancel("任务结束！");
                }
                catch (Exception ex)
                {
                    Loger.Debug(ex);
                    throw;
                }
                ShowLoading = false;
                return null;
            }, cts.Token);
            return task;
        }

        /// <summary>
        /// Appends one entry per school of `DQDM`, and every entry shares that region's info.
        /// </summary>
        void GetSchoolDataByDQDM(string validate, string j3j4j5, List<DataTransferInfo> cadlist, string DQDM)
        {
            var mri = ArchiveHelpser.GetModelRegionInfo(DQDM);
            var list = ArchiveHelpser.GetModelModelSchoolInfo(DQDM);
            DataTransferInfo cad;
            foreach (var item in list)
            {
                cad = DataTransferInfo.GetDataTransferInfo(validate, j3j4j5, item, mri, CunChuLuJing);
                cadlist.Add(cad);
            }
        }

        ///<summary>
        ///返回为null 表示成功打包  否者为异常信息
        ///</summary>
        string RunExport(DataTransferInfo cad)
        {
            ExportBase export = null;
            // The region exporter is built first to clear the target folder; if that fails, the
            // method returns `LoadingContent`, which is read right after the failure text is
            // passed to `LoadingContentMsgAndCheckCancel`.
            export = new RegionInfoExport(cad);
            if (!export.DeleteFolder())
            {
                LoadingContentMsgAndCheckCancel("打包失败，当前系统登陆用户执行删除文件时权限不足！需要手动前往删除！");
                return LoadingContent;
            }
            // For school and XueBuZhu users the school exporter adds the files; other users reuse
            // the region exporter created above.
            if (cad.CurrentUserType == UserTypeDetailEnum.School
                || cad.CurrentUserType == UserTypeDetailEnum.XueBuZhu)
            {
                export = new SchoolInfoExport(cad);
                LoadingContentMsgAndCheckCancel("正在打包学校：" + cad.XXMC);
                export.AddFile();
            }
            else
            {
                LoadingContentMsgAndCheckCancel("正在打包行政机构：" + cad.DQMC);
                export.AddFile();
            }

            // Base tables are always added; `OnExporting` reports each table name as it is packed.
            export = new JTableExport(false, cad);
            export.OnExporting = tableName =>
            {
                LoadingContentMsgAndCheckCancel("正在打包基表：" + tableName);
            };
            export.AddFile();
            LoadingContentMsgAndCheckCancel("正在压缩生成数据包");
            // `Zip` runs only on this last exporter, after the region or school files and the base
            // tables have been added.
            export.Zip();
            return null;
        }
    }
}
