/*
 * Runs the dispatch export for the view. XiaFaData checks the storage path and the chosen targets,
 * then starts AsyncStartZip on a background task. AsyncStartZip turns the transfer type and the
 * RegionCodes or SchoolCodes strings into DataTransferInfo items, checking each target with
 * ShangBao_Validate, and hands each item to RunExport. RunExport clears the item's folder, adds
 * region or school files, adds the base tables and zips the package. Progress text and
 * cancellation go through the inherited LoadingContentMsgAndCheckCancel, and the output path is
 * kept in the shared CunChuLuJing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataTransService;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.View.sjjs;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Unity;
using System.Threading.Tasks;

namespace IxvoLia.View.Dispatch
{
    public class DispatchViewModel : DataReceiveViewModel
    {
        public DispatchViewModel() : base()
        {
        }

        private string _DefaultRegionCode;

        public string DefaultRegionCode
        {
            get { return _DefaultRegionCode; }
            set
            {
                _DefaultRegionCode = value;
                RaisePropertyChanged("DefaultRegionCode");
            }
        }

      
        private string _RegionCodes;

        /// <summary>
        /// 需下发单位代码串，用，分隔
        /// </summary>
        public string RegionCodes
        {
            get { return _RegionCodes; }
            set
            {
                _RegionCodes = value;
                RaisePropertyChanged("RegionCodes");
            }
        }

        private string _RegionNames;

        public string RegionNames
        {
            get { return _RegionNames; }
            set
            {
                _RegionNames = value;
                RaisePropertyChanged("RegionNames");
            }
        }

        private string _SchoolCodes;
        /// <summary>
        /// 需下发学校代码串，用，分隔
        /// </summary>
        public string SchoolCodes
        {
            get { return _SchoolCodes; }
            set
            {
                _SchoolCodes = value;
                RaisePropertyChanged("SchoolCodes");
            }
        }

        private string _SchoolNames;

        public string SchoolNames
        {
            get { return _SchoolNames; }
            set
            {
                _SchoolNames = value;
                RaisePropertyChanged("SchoolNames");
            }
        }

        private bool _IsOfflineIssued = true;
        public bool IsOfflineIssued
        {
            get { return _IsOfflineIssued; }
            set
            {
                _IsOfflineIssued = value;
                RaisePropertyChanged("IsOfflineIssued");
            }
        }

        /// <summary>
        /// When true, XiaFaData overwrites the chosen path with a fixed folder before the
        /// empty-path check, so that check cannot fail.
        /// </summary>
        private bool _IsNetworkIssued;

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
        /// Raised from the continuation after the export task ends, whether it succeeded, faulted
        /// or was cancelled. A null Result means every package was built; a non-null string is the
        /// failure text or "ShangBao_Validate".
        /// </summary>
        public event Action<Task<string>> OnExportTaskFinished;

        protected override void XiaFaData()
        {
            ResetTask();
            if (IsNetworkIssued)
            {
                // This happens before the empty-path check, so a network dispatch never asks the
                // user for a folder.
                CunChuLuJing = @"C:\ProgramData\";
            }
            if (string.IsNullOrEmpty(CunChuLuJing))
            {
                System.Windows.MessageBox.Show("请选择要存储的路径！");
                return;
            }
            if (TransferType == TransferTypeEnum.指定学校)
            {
                if (string.IsNullOrEmpty(SchoolCodes))
                {
                    System.Windows.MessageBox.Show("请选择要下发的学校！");
                    return;
                }
            }

            // This is a substring test, so "D:\Out" becomes "D:\Out\XiaFaData", while a path that
            // already holds that text anywhere is left as is. Because the value is stored back, a
            // second run does not append it again.
            if (!CunChuLuJing.Contains("XiaFaData"))
            {
                CunChuLuJing = System.IO.Path.Combine(CunChuLuJing, "XiaFaData");
            }

            LoadingContentMsgAndCheckCancel("正在准备数据");
            ShowLoading = true;

            // ContinueWith has no continuation options here, so it runs for faulted and cancelled
            // tasks too, and the loading indicator is always hidden.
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
        /// Returns null on success or an error string. An exception is logged and rethrown, which
        /// leaves the task faulted, and the token can cancel the task before it starts.
        /// </summary>
        public Task<string> AsyncStartZip()
        {
            return Task.Factory.StartNew(() =>
            {
                // The same two constants are passed to every DataTransferInfo built below.
                string valiadation = "1";
                string j3j4j5 = "0";
                List<DataTransferInfo> cadList = new List<DataTransferInfo>();///存储要打包的对象列表
                try
                {
                    if (TransferType == TransferTypeEnum.Shangbao)
                    {
                        //按登录用户为根递归下发
                        ShangBao_Validate(1, ImportDQDM, null);
                        // The result of ShangBao_Validate is not checked in this branch; only the
                        // ValidateOk test after the branches stops the export. One item is made
                        // for each region returned for ImportDQDM, and then one for each school
                        // directly under ImportDQDM.
                        var regionList = ArchiveHelpser.GetModelRegionInfoList(ImportDQDM);
                        foreach (var item in regionList)
                        {
                            DataTransferInfo cad = DataTransferInfo.GetDataTransferInfo(valiadation, j3j4j5, null, item, CunChuLuJing);
                            cadList.Add(cad);
                        }

                        //添加当前地区的学校
                        GetSchoolDataByDQDM(valiadation, j3j4j5, cadList, ImportDQDM);

                        // A level-2 administration account also dispatches the schools under every
                        // listed region, on top of the regions themselves.
                        if (UserContext.Instance.Account.Type == (sbyte)AccountTypeOptions.Administration && UserContext.Instance.AccountRegionInfo.levelNum == 2)
                        {
                            foreach (var item in regionList)
                            {
                                GetSchoolDataByDQDM(valiadation, j3j4j5, cadList, item.DQDM);
                            }
                        }
                    }
                    else if (TransferType == TransferTypeEnum.指定地区 && !string.IsNullOrEmpty(RegionCodes))
                    {
                        // Splits on both the ASCII and the full-width comma and drops empty parts,
                        // so "A,B，,C" yields A, B and C.
                        string[] dqdmArray = RegionCodes.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string dqdm in dqdmArray)
                        {
                            // Overwrites the shared ImportDQDM. After the loop it holds the last
                            // code that was processed. Items added before a failed check remain in
                            // the list, but the ValidateOk test then skips the export.
                            ImportDQDM = dqdm;
                            if (!ShangBao_Validate(1, ImportDQDM, null))
                            {
                                //校验不通过后不再下发
                                break;
                            }

                            ModelRegionInfo dqInfo = ArchiveHelpser.GetModelRegionInfo(ImportDQDM);

                            DataTransferInfo cad = DataTransferInfo.GetDataTransferInfo(valiadation, j3j4j5, null, dqInfo, CunChuLuJing);
                            cadList.Add(cad);
                        }
                    }
                    else if (!string.IsNullOrEmpty(SchoolCodes))//下级
                    {
                        // Reached when the type is neither Shangbao nor 指定地区, and also for 指定地区
                        // when RegionCodes is empty.
                        string[] xxdmArray = SchoolCodes.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string xxdm in xxdmArray)
                        {
                            ModelSchoolInfo xxInfo = ArchiveHelpser.GetModelSchoolInfo(xxdm);
                            // The region comes from the school's own DQDM. The check then runs in
                            // school mode (first argument 0) with that region and the school code.
                            ModelRegionInfo dqInfo = ArchiveHelpser.GetModelRegionInfo(xxInfo.DQDM);
                            if (!ShangBao_Validate(0, xxInfo.DQDM, xxInfo.XXDM))
                            {
                                //校验不通过后不再下发
                                break;
                            }

                            DataTransferInfo cad = DataTransferInfo.GetDataTransferInfo(valiadation, j3j4j5, xxInfo, dqInfo, CunChuLuJing);
                            cadList.Add(cad);
                        }
                    }
                    // ValidateOk is false when a target failed its check (the loops stop at it);
                    // then nothing is exported.
                    if (!ValidateOk)
                    {
                        return "ShangBao_Validate";
                    }

                    // Items are exported in list order. The first failure returns at once, so
                    // later items are skipped and packages already built stay on disk.
                    foreach (var cad in cadList)
                    {                    
                        var result = RunExport(cad);
                        if (result != null)
                        {
                            return result;
                        }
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
        }

        /// <summary>
        /// 获取所有学校的地区信息放到list
        /// </summary>
        /// <param name="validate">1-验证；0–不验证。</param>
        /// <param name="j3j4j5">1-学生；2–教师；3–修学；4–校产；5-下年；9-基本 ,0--全部</param>
        private void GetSchoolDataByDQDM(string validate, string j3j4j5, List<DataTransferInfo> cadlist, string DQDM)
        {
            //查出下级学校对应的地区
            ModelRegionInfo mri = ArchiveHelpser.GetModelRegionInfo(DQDM);
            // Adds one item for each school in the region, and all of them share the single region
            // record read above.
            foreach (ModelSchoolInfo mdSchool in ArchiveHelpser.GetModelModelSchoolInfo(DQDM))
            {
                DataTransferInfo cDataTransferInfo = DataTransferInfo.GetDataTransferInfo(validate, j3j4j5, mdSchool, mri, CunChuLuJing);
                cadlist.Add(cDataTransferInfo);
            }
        }

        /// <summary>
        /// 打包
        /// </summary>
        private string RunExport(DataTransferInfo cad)
        {
            ExportBase export = null;
            // A RegionInfoExport is always built first so its DeleteFolder clears the item's
            // output before any file is added. If that fails, the message just shown, now in
            // LoadingContent, becomes the result.
            export = new RegionInfoExport(cad);
            if (!export.DeleteFolder())
            {
                LoadingContentMsgAndCheckCancel("打包失败，当前系统登陆用户执行删除文件时权限不足！需要手动前往删除！");
                return LoadingContent;
            }

            //学校打包
            if (cad.CurrentUserType == UserTypeDetailEnum.School ||
                cad.CurrentUserType == UserTypeDetailEnum.ProvinceSchool)
            {
                // School items replace the exporter with a SchoolInfoExport. Administrative items
                // keep the RegionInfoExport made above.
                export = new SchoolInfoExport(cad);
                LoadingContentMsgAndCheckCancel("正在打包学校：" + cad.XXMC);
                export.AddFile();
            }
            else//行政机构打包
            {
                LoadingContentMsgAndCheckCancel("正在打包行政机构：" + cad.DQMC);
                export.AddFile();
            }
            //3j
            export = new JTableExport(false, cad);
            export.OnExporting = tableName =>
            {
                LoadingContentMsgAndCheckCancel("正在打包基表：" + tableName);
            };
            export.AddFile();

            LoadingContentMsgAndCheckCancel("正在压缩生成数据包");
            // Zip is called only on the base-table exporter, after the region or school files and
            // the tables have been added.
            export.Zip();

            return null;
        }

    }
}
