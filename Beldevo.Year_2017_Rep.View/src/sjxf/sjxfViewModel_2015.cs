/*
 * Extends the receive view model (sjjsViewModel_2015) so it issues data packages downward instead.
 * XiaFaData checks the storage path and the target choice, then starts AsyncStartZip on a
 * background task and raises OnExportTaskFinished with that task when it ends. AsyncStartZip turns
 * the transfer type and the comma-separated region, school or 隶属关系 codes into a list of
 * DataTransferInfo entries, validating as it goes. RunExport then packs and zips each entry. The
 * shared members CunChuLuJing, ImportDQDM, ValidateOk and TempFilePathList carry state between
 * these steps.
 */
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess.School;
using IxvoLia.DataTransService;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.View.sjjs;
using Beldevo.Year_2017_Rep.View.sjsb;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using System.Windows;

namespace Beldevo.Year_2017_Rep.View.sjxf
{
    public class sjxfViewModel_2015 : sjjsViewModel_2015
    {

        public override string ShowMessage { get { return "下发！"; } }

        private string _DefaulfDQDM;
        /// <summary>
        /// 默认选定地区代码（下发使用）
        /// </summary>
        public string DefaulfDQDM
        {
            get { return _DefaulfDQDM; }
            set
            {
                _DefaulfDQDM = value;
                RaisePropertyChanged("DefaulfDQDM");
            }
        }

        private string _DQDMS;
        /// <summary>
        /// 默认地区代码组（下发使用）
        /// </summary>
        public string DQDMS
        {
            get { return _DQDMS; }
            set
            {
                _DQDMS = value;
                RaisePropertyChanged("DQDMS");
            }
        }

        private string _DQMCS;
        /// <summary>
        /// 默认地区名称组（下发使用）
        /// </summary>
        public string DQMCS
        {
            get { return _DQMCS; }
            set
            {
                _DQMCS = value;
                RaisePropertyChanged("DQMCS");
            }
        }

        private string _LSGXDMS;
        /// <summary>
        /// 默认隶属关系代码组（下发使用）
        /// </summary>
        public string LSGXDMS
        {
            get { return _LSGXDMS; }
            set
            {
                _LSGXDMS = value;
                RaisePropertyChanged("LSGXDMS");
            }
        }

        private string _LSGXMCS;
        /// <summary>
        /// 默认隶属关系名称组（下发使用）
        /// </summary>
        public string LSGXMCS
        {
            get { return _LSGXMCS; }
            set
            {
                _LSGXMCS = value;
                RaisePropertyChanged("LSGXMCS");
            }
        }

        private string _XXDMS;
        /// <summary>
        /// 默认学校代码（下发使用）
        /// </summary>
        public string XXDMS
        {
            get { return _XXDMS; }
            set
            {
                _XXDMS = value;
                RaisePropertyChanged("XXDMS");
            }
        }

        private string _XXMCS;
        /// <summary>
        /// 默认学校名称（下发使用）
        /// </summary>
        public string XXMCS
        {
            get { return _XXMCS; }
            set
            {
                _XXMCS = value;
                RaisePropertyChanged("XXMCS");
            }
        }

        /// <summary>
        /// Defaults to true, but this class never reads it. The issuing code branches on
        /// IsNetworkIssued alone.
        /// </summary>
        private bool _IsOfflineIssued = true;
        /// <summary>
        /// 是否线下下发
        /// </summary>
        public bool IsOfflineIssued
        {
            get { return _IsOfflineIssued; }
            set
            {
                _IsOfflineIssued = value;
                RaisePropertyChanged("IsOfflineIssued");
            }
        }

        private bool _IsNetworkIssued;
        /// <summary>
        /// 是否网络下发
        /// </summary>
        public bool IsNetworkIssued
        {
            get { return _IsNetworkIssued; }
            set
            {
                _IsNetworkIssued = value;
                RaisePropertyChanged("IsNetworkIssued");
            }
        }

        /// <summary>
        /// RunExport adds each zip path here when issuing over the network and empties the list
        /// otherwise. XiaFaData does not clear it directly, so entries can build up across network
        /// runs.
        /// </summary>
        public List<string> TempFilePathList = new List<string>();

        /// <summary>
        /// Raised whether the task finished, faulted or was cancelled, so handlers must check the
        /// task status before they read Result.
        /// </summary>
        public event Action<Task<string>> OnExportTaskFinished;//返回下发文件地址

        #region 重写下发
        protected override void XiaFaData()
        {
            ResetTask();
            if (IsNetworkIssued)
            {
                // Network issuing ignores any path the user chose and writes under this fixed
                // folder.
                CunChuLuJing = "C:\\ProgramData\\";
            }
            if (string.IsNullOrEmpty(CunChuLuJing))
            {
                var msg = "请选择要存储的路径！";
                MessageBox.Show(msg);
                return;
            }
            if (TransferType == TransferTypeEnum.指定学校 && string.IsNullOrEmpty(XXDMS) && string.IsNullOrEmpty(LSGXDMS))
            {
                var msg = "请选择要下发的学校！";
                MessageBox.Show(msg);
                return;
            }
            // The subfolder is added only when the path does not already contain the text. For
            // example, "D:\out" becomes "D:\out\XiaFaData" on the first run and stays that way on
            // later runs.
            if (!CunChuLuJing.Contains("XiaFaData"))
            {
                CunChuLuJing = Path.Combine(CunChuLuJing, "XiaFaData");
            }
            // For 指定学校 the check is skipped, since that mode was already checked for a selected
            // school or 隶属关系 above.
            if (TransferType != TransferTypeEnum.指定学校 && !ValidateFXB())
            {
                return;
            }

            LoadingContentMsgAndCheckCancel("正在准备数据");
            ShowLoading = true;
            // The continuation runs whatever the outcome, so the loading flag is cleared even when
            // AsyncStartZip throws.
            AsyncStartZip().ContinueWith(t =>
            {
                ShowLoading = false;
                if (OnExportTaskFinished != null)
                {
                    OnExportTaskFinished(t);
                }
            });
        }

        /// <summary>
        /// 根据页面选项获取 隶属关系参数
        /// </summary>
        /// <returns></returns>
        public short[] GetLSGXShortList()
        {
            // Returns null when no code is set. The caller passes that null on to the school query
            // as the 隶属关系 argument.
            if (string.IsNullOrEmpty(LSGXDMS))
            {
                return null;
            }
            // Only the ASCII comma splits here, unlike the other code lists, which also accept the
            // full-width comma. For example, "11,12" gives {11, 12}, and any non-numeric entry
            // makes Convert.ToInt16 throw FormatException.
            string[] lsgxArry = LSGXDMS.Trim().Split(',');
            if (lsgxArry == null || lsgxArry.Length == 0)
            {
                return null;
            }
            short[] lsgxList = new short[lsgxArry.Length];
            for (int i = 0; i < lsgxArry.Length; i++)
            {
                lsgxList[i] = Convert.ToInt16(lsgxArry[i]);
            }
            return lsgxList;
        }

        /// <summary>
        /// The task result is null on success. Otherwise it is an error message, or
        /// "ShangBao_Validate" when ValidateOk is false after the entries are built. One exception:
        /// when the user declines partial school issuing, the result is also null and ValidateMsg
        /// holds the reason.
        /// </summary>
        public Task<string> AsyncStartZip()
        {
            return Task.Factory.StartNew<string>(() =>
            {
                var validate = "1";
                string j3j4j5 = "0";

                List<DataTransferInfo> cadlist = new List<DataTransferInfo>();
                try
                {
                    // Adds one region entry for each region that GetModelRegionInfoList returns
                    // for ImportDQDM, then school entries for ImportDQDM itself. For an account of
                    // type 1 at level 2, it also adds the schools of each of those regions. The
                    // validation result is not used to stop this branch.
                    if (TransferType == TransferTypeEnum.逐级接收)
                    {
                        ShangBao_Validate(1, ImportDQDM, null);

                        var modelList = ArchiveHelpser.GetModelRegionInfoList(ImportDQDM);
                        foreach (var model in modelList)
                        {
                            var cad = DataTransferInfo.GetDataTransferInfo(validate, j3j4j5, null, model, CunChuLuJing);
                            cadlist.Add(cad);
                        }
                        GetSchoolDataByDQDM(validate, j3j4j5, cadlist, ImportDQDM);

                        if (UserContext.Instance.Account.Type == 1 && UserContext.Instance.AccountRegionInfo.levelNum == 2)
                        {
                            foreach (var model in modelList)
                            {
                                GetSchoolDataByDQDM(validate, j3j4j5, cadlist, model.DQDM);
                            }
                        }
                    }
                    else if (TransferType == TransferTypeEnum.指定地区 && !string.IsNullOrEmpty(DQDMS))
                    {
                        string[] dqdmList = DQDMS.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var item in dqdmList)
                        {
                            // ImportDQDM is shared state, so after this loop it holds the last
                            // region processed.
                            ImportDQDM = item;
                            var modelList = ArchiveHelpser.GetModelRegionInfo(ImportDQDM);
                            var cad = DataTransferInfo.GetDataTransferInfo(validate, j3j4j5, null, modelList, CunChuLuJing);
                            cadlist.Add(cad);

                            //下发校验行政区划
                            var canContinue = ShangBao_Validate(1, ImportDQDM, null);
                            // The failing region's entry is already in cadlist because it was
                            // added before validation. Later regions are not added.
                            if (!canContinue)
                            {
                                //校验不通过后不再下发
                                break;
                            }
                        }
                    }
                    else
                    {
                        // An explicit school list takes priority over the 隶属关系 codes when both are
                        // set.
                        if (!string.IsNullOrEmpty(XXDMS))
                        {
                            string[] xxdmList = XXDMS.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                            int emptyXXCount = 0;
                            foreach (var item in xxdmList)
                            {
                                var schoolInfo = IxvoLia.DataTransService.ArchiveHelpser.GetModelSchoolInfo(item);
                                var modelList = IxvoLia.DataTransService.ArchiveHelpser.GetModelRegionInfo(schoolInfo.DQDM);
                                // Schools that fail validation are skipped and counted instead of
                                // ending the loop, so the user can choose below whether to issue
                                // the rest.
                                if (!ShangBao_Validate(0, schoolInfo.DQDM, schoolInfo.XXDM))
                                {
                                    emptyXXCount++;
                                    continue;
                                }

                                var cad = DataTransferInfo.GetDataTransferInfo(validate, j3j4j5, schoolInfo, modelList, CunChuLuJing);
                                cadlist.Add(cad);
                            }
                            ValidateOk = true;//下发里面不校验
                            // The user is asked once, only if at least one school was skipped.
                            // Answering No ends the task with no files written.
                            if (emptyXXCount > 0 && MessageBox.Show("存在空数据学校或者没有通过校验学校，是否只下发校验通过学校？", "", MessageBoxButton.YesNo) == MessageBoxResult.No)
                            {
                                ValidateOk = false;
                                ValidateMsg = "取消下发学校";
                                return null;
                            }
                        }
                        else if (!string.IsNullOrEmpty(LSGXDMS))
                        {
                            string[] dqdms=null;
                            if (!string.IsNullOrEmpty(DQDMS))
                            {
                                dqdms= DQDMS.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                            }
                            short[] lsgxShortlist = GetLSGXShortList();
                            IDALSchool dalSchool = DataAccess.DALResolver.Instance.Resolve<IDALSchool>();
                            //查询满足隶属关系（及行政区划）的学校
                            List<ModelSchoolInfo> dbSchoos = dalSchool.SelectAllDetailSchools(dqdms, lsgxShortlist, null);
                            foreach (var ms in dbSchoos)
                            {
                                var schoolInfo = IxvoLia.DataTransService.ArchiveHelpser.GetModelSchoolInfo(ms.XXDM);
                                var modelList = IxvoLia.DataTransService.ArchiveHelpser.GetModelRegionInfo(schoolInfo.DQDM);
                                if (!ShangBao_Validate(0, schoolInfo.DQDM, schoolInfo.XXDM))
                                {
                                    // Unlike the explicit school list, the first school that fails
                                    // validation stops the scan, and the schools before it stay
                                    // queued.
                                    break;
                                }
                                var cad = DataTransferInfo.GetDataTransferInfo(validate, j3j4j5, schoolInfo, modelList, CunChuLuJing);
                                cadlist.Add(cad);
                            }
                        }
                    }

                    if (!ValidateOk)
                    {
                        return "ShangBao_Validate";
                    }
                    int i = 0;
                    // Entries are exported in list order, and the first non-null message aborts
                    // the rest. Packages already zipped stay on disk.
                    foreach (DataTransferInfo cad in cadlist)
                    {
                        var msg = RunExport(cad);
                        if (msg != null)
                        {
                            return msg;
                        }
                        i++;
                    }

                    LoadingContentMsgAndCheckCancel("任务结束！");
                }
                catch (Exception ex)
                {
                    // The exception is logged and rethrown, which faults the task that XiaFaData's
                    // continuation passes to OnExportTaskFinished.
                    Loger.Debug(ex);
                    throw;
                }

                ShowLoading = false;
                return null;
            }, cts.Token);
        }

        /// <summary>
        /// 获取学校信息并添加到cadlist
        /// </summary>
        /// <param name="validate"></param>
        /// <param name="j3j4j5"></param>
        /// <param name="cadlist"></param>
        /// <param name="DQDM"></param>
        private void GetSchoolDataByDQDM(string validate, string j3j4j5, List<DataTransferInfo> cadlist, string DQDM)
        {
            // One region model is shared by every school entry added for this code.
            var model = ArchiveHelpser.GetModelRegionInfo(DQDM);
            var modelSchoolInfo = ArchiveHelpser.GetModelModelSchoolInfo(DQDM);
            foreach (var modelInfo in modelSchoolInfo)
            {
                var cad = DataTransferInfo.GetDataTransferInfo(validate, j3j4j5, modelInfo, model, CunChuLuJing);
                cadlist.Add(cad);
            }
        }

        public string RunExport(DataTransferInfo cad)
        {
            //如果不是某学校 则是某地区
            ExportBase export = null;
            // This first export object is only used to delete the entry's old folder before
            // anything is packed.
            export = new RegionInfoExport(cad);
            if (!export.DeleteFolder())
            {
                this.LoadingContentMsgAndCheckCancel("打包失败，当前系统登陆用户执行删除文件时权限不足！需要手动前往删除！");
                // A non-null return ends AsyncStartZip's export loop, and this message becomes the
                // task result.
                return LoadingContent;
            }

            if (cad.IsSchoolUser)
            {
                export = new SchoolInfoExport(cad);
                LoadingContentMsgAndCheckCancel("正在打包学校：" + cad.XXMC);
                export.AddFile();
            }
            else
            {
                LoadingContentMsgAndCheckCancel("正在打包行政机构：" + cad.DQMC);
                export.AddFile();

                FXBGExport fxbgExport = new FXBGExport(cad);
                LoadingContentMsgAndCheckCancel("正在打包分析报告");
                fxbgExport.AddFile(null, cad.DQDM);
            }
            // The base-table export is the last object assigned, so its Zip call below builds the
            // package from all the files added before it.
            export = new JTableExport(false, cad);
            export.OnExporting = (tableName) =>
            {
                LoadingContentMsgAndCheckCancel("正在打包基表：" + tableName);
            };
            export.AddFile();
            #region 分析校验
            // Analysis-check data is packed only for region entries when the signed-in account has
            // type 1.
            if (UserContext.Instance.Account.Type == 1 && !cad.IsSchoolUser)
            {
                FXBJYExport fxbjyExport = new FXBJYExport(cad);
                LoadingContentMsgAndCheckCancel("正在打包分析校验数据");
                fxbjyExport.AddFileByDQDM();
            }
            #endregion

            LoadingContentMsgAndCheckCancel("正在压缩生成数据包");
            string zipFile = export.Zip();
            if (IsNetworkIssued)
            {
                TempFilePathList.Add(zipFile);
            }
            else
            {
                // In offline mode the zip stays where it was written, and the list of network
                // paths is emptied.
                TempFilePathList.Clear();
            }
            return null;
        }
        #endregion
    }
}
