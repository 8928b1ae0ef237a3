/*
 * Runs a guarded import of data packages for the receiving side of a transfer screen. The view
 * sets FileNames, TransferRange and the other options, then sends "jieshou" through
 * CommandNullSchoolCmd. GetData asks for confirmation and calls CheckData, which builds
 * DataTransferInfoList and writes per-package rejections into each item's ErrorInfo. DoUnzip then
 * imports only the items whose ErrorInfo is still empty, on a background task. When that task
 * ends, OnImportTaskFinished is raised, and MessageModel sorts the same list into successful and
 * failed packages for display.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.School;
using IxvoLia.DataTransService;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.View.sjsb;
using GalaSoft.MvvmLight.Command;
using System.Windows;

namespace IxvoLia.View.sjjs
{
    public class DataReceiveViewModel : DataTransferViewModeBase
    {
        public TransferTypeEnum TransferType;
        public TransferMethodEnum TransferMethod = TransferMethodEnum.LocAl;
        /// <summary>
        /// Compared against each package's Isj3j4j5 flag in CheckDataTransferInfo to reject
        /// packages of the wrong kind.
        /// </summary>
        public TransferRangeEnum TransferRange;
        private string _ImportXXDM;
        public string ImportXXDM
        {
            get { return _ImportXXDM; }
            // Choosing a school also moves ImportDQDM to that school's DQDM. Because the new DQDM
            // then matches the school, the ImportDQDM setter does not clear ImportXXDM again, so
            // the two setters do not bounce back and forth.
            set
            {
                _ImportXXDM = value;
                RaisePropertyChanged("ImportXXDM");
                var dalSchool = DALResolver.Instance.Resolve<IDALSchool>();
                if (dalSchool == null && !string.IsNullOrEmpty(_ImportXXDM)) return;
                var modelSchool = dalSchool.Select(_ImportXXDM, false, "", "schoolinfo");
                if (modelSchool != null)
                    ImportDQDM = modelSchool.DQDM;
            }
        }

        private string _ImportDQDM;
        public string ImportDQDM
        {
            get { return _ImportDQDM; }
            // For administration accounts, a region change that disagrees with the selected school
            // clears the school. For example, if the chosen school's DQDM is "A" and ImportDQDM is
            // set to "B", ImportXXDM becomes "".
            set
            {
                _ImportDQDM = value;
                RaisePropertyChanged("ImportDQDM");
                if (UserContext.Instance.Account.Type == (sbyte)AccountTypeOptions.Administration && !string.IsNullOrEmpty(ImportXXDM))
                {
                    var dalSchool = DALResolver.Instance.Resolve<IDALSchool>();
                    if (dalSchool == null && !string.IsNullOrEmpty(_ImportXXDM)) return;
                    var modelSchool = dalSchool.Select(_ImportXXDM, false, "", "schoolinfo");
                    if (modelSchool != null)
                    {
                        if (ImportDQDM != modelSchool.DQDM)
                        {
                            ImportXXDM = "";
                        }
                    }
                }
            }
        }

        public string DefaultDQDM
        {
            get;
            set;
        }


        private string _ImportXXMC;
        public string ImportXXMC
        {
            get { return _ImportXXMC; }
            set
            {
                _ImportXXMC = value;
                RaisePropertyChanged("ImportXXMC");
            }
        }

        private string _ImportDQMC;
        public string ImportDQMC
        {
            get { return _ImportDQMC; }
            set
            {
                _ImportDQMC = value;
                RaisePropertyChanged("ImportDQMC");
            }
        }

        /// <summary>
        /// Defaults to true and is passed straight to ImportData for every package, so existing
        /// records are overwritten unless the user turns it off.
        /// </summary>
        private bool _DeletDbData = true;
        public bool DeletDbData
        {
            get { return _DeletDbData; }
            set
            {
                _DeletDbData = value;
                RaisePropertyChanged("DeletDbData");
            }
        }


        #region Command
        public RelayCommand<string> CommandNullSchoolCmd
        {
            get;
            set;
        }

        #endregion Command
        #region 方法
        public DataReceiveViewModel()
        {
            // One command serves several buttons; the string parameter picks the action.
            CommandNullSchoolCmd = new RelayCommand<string>(ExecuteButtonCommand);
        }

        private void ExecuteButtonCommand(string arg)
        {
            switch (arg)
            {
                case "jieshou":
                    GetData();
                    break;
                case "xiafa":
                    XiaFaData();
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Does nothing here; derived view models override it to handle the "xiafa" action.
        /// </summary>
        protected virtual void XiaFaData()
        {
        }
        /// <summary>
        /// Must be filled by the view before the receive command runs; CheckData rejects a null or
        /// empty array.
        /// </summary>
        public string[] FileNames;
        /// <summary>
        /// Built by CheckData and shared by DoUnzip and MessageModel. Items keep their ErrorInfo,
        /// and that value decides whether a package is imported and where it is listed.
        /// </summary>
        public List<DataTransferInfo> DataTransferInfoList;

        /// <summary>
        /// Receives the finished import task whether it ran to completion or faulted, so handlers
        /// should inspect its status.
        /// </summary>
        public event Action<Task<string>> OnImportTaskFinished;
        /// <summary>
        /// Steps run in a fixed order: confirm, reset the task state, validate, show loading, then
        /// import. A cancelled dialog or a failed check returns before any background work starts.
        /// </summary>
        private void GetData()
        {
            Loger.Debug("数据接收");
            if (MessageBox.Show("覆盖数据库会覆盖数据库中的原有记录，请确定是否继续", "", MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.Cancel)
            {
                return;
            }
            this.ResetTask();

            string error;
            if (!CheckData(out error))
            {
                var winmsg = new WinMessage()
                {
                    Message = error
                };
                winmsg.ShowDialog();
                return;
            }
            this.LoadingContentMsgAndCheckCancel("正在准备数据");
            ShowLoading = true;

            // The continuation hides the loading indicator and notifies listeners in every
            // outcome, including a faulted task.
            this.DoUnzip(FileNames).ContinueWith(t =>
            {
                ShowLoading = false;
                if (OnImportTaskFinished != null)
                    OnImportTaskFinished.Invoke(t);
            });

        }

        /// <summary>
        /// 数据接收前数据校验
        /// </summary>
        /// <returns></returns>
        private bool CheckData(out string error)
        {
            // Returns false only when no files were chosen or the packages span several years.
            // Per-package failures still return true; they are marked on the item, collected into
            // error, and skipped later by DoUnzip.
            error = "";
            if (FileNames == null || FileNames.Length == 0)
            {
                error = "请选择要接收的文件！";
                return false;
            }
            DataTransferInfoList = ZipFileModel.VerifySBZip(FileNames, UserContext.Instance.Account.DQDM);
            StringBuilder sb = new StringBuilder();
            bool isSuccess = true;
            List<string> years = new List<string>();
            foreach (var item in DataTransferInfoList)
            {
                // Null years are not counted, so a package without a year never triggers the
                // mixed-year rejection.
                if (!years.Contains(item.Year) && item.Year != null)
                {
                    years.Add(item.Year);
                }
                if (!CheckDataTransferInfo(item, out error))
                {
                    item.ErrorInfo = error;
                    sb.Append("数据包");
                    sb.Append(item.ZipPath);
                    sb.Append("\r");
                    sb.Append(error);
                    sb.Append("\n\r");
                }
            }

            // For example, packages for 2020 and 2021 give two distinct years and stop the whole
            // receive, even if each package passed its own checks.
            if (years.Count > 1)
            {
                error = "请选择同一年份的数据包文件进行接收！";
                return false;
            }
            error = sb.ToString();
            return isSuccess;
        }
        private bool CheckDataTransferInfo(DataTransferInfo zfm, out string error)
        {
            // The checks run in order and the first failure wins. An error already set by
            // VerifySBZip is passed through unchanged.
            error = null;
            if (!string.IsNullOrEmpty(zfm.ErrorInfo))
            {
                error = zfm.ErrorInfo;
                return false;
            }
            if (this.TransferRange == TransferRangeEnum.仅基3基4基5)
            {
                if (zfm.Isj3j4j5 == "0")//如果是全部数据包
                {
                    error = "文件不是基3、基4和基5数据包！";
                    return false;
                }
            }
            if (this.TransferRange == TransferRangeEnum.全部代码信息及数据)
            {
                if (zfm.Isj3j4j5 == "1")//如果是综合利用数据包
                {
                    error = "文件不是全部代码信息及数据包！";
                    return false;
                }
            }
            //xsb数据
            if (zfm.Validate == "0" && zfm.IsSchoolUser && zfm.XXDM != UserContext.Instance.Account.DWDM)//校验未通过并且为学校端数据
            {
                error = "只能接收校验通过的数据包！";
                return false;
            }
            //其他单位数据
            if (zfm.Validate == "0" && zfm.DQDM != UserContext.Instance.Account.DQDM)//校验未通过
            {
                error = "只能接收校验通过的数据包！";
                return false;
            }

            // School accounts may only receive packages for their own school code, even when the
            // package has been validated.
            if (UserContext.Instance.Account.Type == (sbyte)AccountTypeOptions.School && UserContext.Instance.Account.DWDM != zfm.XXDM)
            {
                error = "只能接收本级别的数据包！";
                return false;
            }
            int year = 0;
            // A year that cannot be parsed leaves year at 0, so it fails the comparison below
            // whenever CurrentYear is not 0. "2021" with CurrentYear 2021 passes.
            int.TryParse(zfm.Year, out year);
            if (UserContext.Instance.CurrentYear != year)
            {
                error = "只能接收本年数据包！";
                return false;
            }
            if (error != null)
            {
                error = zfm.ZipPath + error;
            }

            return true;
        }

        private Task<string> DoUnzip(string[] zipfiles)
        {
            // The token only cancels the task before it starts. Once the task is running, stopping
            // depends on the status-message helper it calls between steps.
            return Task.Factory.StartNew<string>(() =>
            {
                try
                {
                    foreach (var item in DataTransferInfoList)
                    {
                        // Items rejected during checking are skipped here, so only packages with
                        // an empty ErrorInfo are imported.
                        if (string.IsNullOrEmpty(item.ErrorInfo))
                        {
                            try
                            {
                                var zipfile = item.ZipPath;
                                if (string.IsNullOrEmpty(zipfile) && !File.Exists(zipfile))
                                {
                                    continue;
                                }
                                string filename = new FileInfo(zipfile).Name;
                                this.LoadingContentMsgAndCheckCancel(string.Format("正在接收{0}", filename));
                                var export = new JTableExport(true, null);
                                // If the working folder cannot be cleared, the current status text
                                // becomes the package's error and the import moves on to the next
                                // package.
                                if (!export.DeleteFolder())
                                {
                                    this.LoadingContentMsgAndCheckCancel("打包前的文件清理时出现异常");
                                    item.ErrorInfo = LoadingContent;
                                    continue;
                                }
                                // Forwards the importer's progress text to the loading display.
                                export.OnRunning = msg => { this.LoadingContentMsgAndCheckCancel(msg); };

                                export.ImportData(zipfile, DeletDbData, UserContext.Instance.Account.Type, SqlHelper.DBDataName);
                            }
                            catch (System.Exception ex)
                            {
                                // A failure is recorded on this package only, so the remaining
                                // packages are still imported.
                                item.ErrorInfo = ex.Message;
                            }

                        }
                    }
                    this.LoadingContentMsgAndCheckCancel("任务结束！");
                    // A null result means the run finished; errors for each package are read from
                    // DataTransferInfoList.
                    return null;
                }
                catch (Exception ex)
                {
                    // Anything thrown outside the per-item handler, such as by the final status
                    // call, is logged and rethrown, so the task faults and the continuation sees
                    // it.
                    Loger.Debug(ex);
                    throw;
                }
            }, cts.Token);
        }

        public WinReceiveMessageViewModel MessageModel
        {
            get
            {
                // A new summary is built on every read from the current state of
                // DataTransferInfoList, which must already have been filled by CheckData.
                var model = new WinReceiveMessageViewModel();
                foreach (var item in DataTransferInfoList)
                {
                    if (string.IsNullOrEmpty(item.ErrorInfo))
                    {
                        model.SuccessDataTransferInfo.Add(item);
                    }
                    else
                    {
                        // Failed packages get a display name from the school name, from the region
                        // name, or from a fixed error label when no MD5 is present, each followed
                        // by a timestamp in the format yyMMddhhmmss.
                        if (item.IsSchoolUser)
                        {
                            item.AccountName = String.Format("{0}{1}", item.XXMC, DateTime.Now.ToString("yyMMddhhmmss"));
                        }
                        else if (string.IsNullOrEmpty(item.MD5))
                        {
                            item.AccountName = String.Format("错误数据包{1}", item.XXMC, DateTime.Now.ToString("yyMMddhhmmss"));
                        }
                        else
                        {
                            item.AccountName = String.Format("{0}{1}", item.DQMC, DateTime.Now.ToString("yyMMddhhmmss"));
                        }
                        model.FalseDataTransferInfo.Add(item);
                    }
                }
                // The button is shown only when at least one package failed.
                model.ShowButton = model.FalseDataTransferInfo.Count > 0 ? true : false;
                return model;
            }
        }
        #endregion 方法
    }
}
