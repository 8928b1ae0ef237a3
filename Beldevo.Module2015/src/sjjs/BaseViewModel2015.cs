/*
 * Holds the state and commands for receiving data packages, and through an overridable hook for
 * sending data down. GetData confirms the overwrite, checks the selected files into
 * DataTransferInfoList, then imports the acceptable packages on a background task and raises
 * OnImportTaskFinished when that task ends. Each package's problem is kept in its ErrorInfo.
 * DoUnzip reads it to choose what to import, and MessageModel reads it to choose what to report.
 * The ImportXXDM and ImportDQDM setters keep the selected school and region in step through the
 * school data-access layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalaSoft.MvvmLight.Command;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using Beldevo.DataAccess.School;
using Beldevo.DataAccess;
using Beldevo.Configuration;
using Beldevo.DataTransService;
using Beldevo.Module2015.DataReport;
using Beldevo.Module2015.jblr;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using System.Windows;

namespace Beldevo.Module2015.sjjs
{
    /// <summary>
    /// 数据接收（及数据下发的基类）：接收的数据包范围、方式和目标单位，数据包的校验与导入。
    /// </summary>
    public class BaseViewModel2015 : DataTransferViewModeBase
    {
        private string _ImportXXDM;       
        private string _ImportDQDM;
        private string _ImportXXMC;
        private string _ImportDQMC;
        /// <summary>
        /// Passed to ImportData for every package. It stays true unless the view changes it.
        /// </summary>
        private bool _DeletDbData = true;
        public TransferTypeEnum TransferType;
        //数据传输范围
       public TransferRangeEnum TransferRange;
        //数据传输方式
        public TransferMethodEnum TransferMethod = TransferMethodEnum.覆盖;

        /// <summary>
        /// Setting a school looks it up and copies its region into ImportDQDM, which also runs that
        /// setter's own check.
        /// </summary>
        public string ImportXXDM
        {
            get { return _ImportXXDM; }
            set
            {
                _ImportXXDM = value; RaisePropertyChanged("ImportXXDM");
               //更新市地数据
               IDALSchool school = DALResolver.Instance.Resolve<IDALSchool>();
               if (school == null && !string.IsNullOrEmpty(_ImportXXDM))
                   return;
               ModelSchoolInfo model = school.Select(_ImportXXDM);
               if (model != null)
               {
                   ImportDQDM = model.DQDM;
               }
            }
        }
        public string ImportDQDM
        {
            get { return _ImportDQDM; }
            set
            {
               _ImportDQDM = value;
                RaisePropertyChanged("ImportDQDM");
                // For type 1 accounts, a region that differs from the selected school's region
                // clears the school. When the region was copied in by ImportXXDM itself the two
                // match and nothing is cleared.
                if (UserContext.Instance.Account.Type == 1 && !string.IsNullOrEmpty(ImportXXDM))
                {
                    //如果为市级用户，要验证市地代码与学校代码匹配问题
                    IDALSchool school = DALResolver.Instance.Resolve<IDALSchool>();
                    if (school == null && !string.IsNullOrEmpty(_ImportXXDM))
                        return;
                    ModelSchoolInfo model = school.Select(_ImportXXDM);
                    if (model != null && ImportDQDM != model.DQDM)
                    {
                        ImportXXDM = "";
                    }
                }
            }
        }
        public string DefaultDQDM { get; set; }
        public string ImportXXMC
        {
            get { return _ImportXXMC; }
            set { _ImportXXMC = value; RaisePropertyChanged("ImportXXMC"); }
        }
        public string ImportDQMC
        {
            get { return _ImportDQMC; }
            set { _ImportDQMC = value; RaisePropertyChanged("ImportDQMC"); }
        }
        public bool DeletDbData
        {
            get { return _DeletDbData; }
            set { _DeletDbData = value; RaisePropertyChanged("DeletDbData"); }
        }

        public RelayCommand<string> CommandNullSchoolCmd { get; set; }
       
   
        /// <summary>
        /// Receives the import task whether it completed, faulted or was cancelled, so the
        /// subscriber has to inspect it.
        /// </summary>
        public event Action<Task<string>> OnImportTaskFinished;

        //个人文件传送接收数据
        public string[] FileNames;

       
        /// <summary>
        /// 接收数据包信息
        /// </summary>
        public List<DataTransferInfo> DataTransferInfoList;

        /// <summary>
        /// Builds a fresh summary on every read: it splits packages into success and failure lists.
        /// </summary>
        public WinReceiveMessageViewModel MessageModel
        {
            get 
            {
                // A new object on every read, so changes to the returned lists are not kept.
                // ShowButton is true only when at least one package failed.
                WinReceiveMessageViewModel model = new WinReceiveMessageViewModel();
                foreach (DataTransferInfo dti in DataTransferInfoList)
                {
                    if (string.IsNullOrEmpty(dti.ErrorInfo))
                    {
                        model.SuccessDataTransferInfo.Add(dti);
                    }
                    else
                    {
                        model.FalseDataTransferInfo.Add(dti);

                    }
                }
                    model.ShowButton = model.FalseDataTransferInfo.Count > 0;
                    return model;
            }
        }


        public BaseViewModel2015()
        {
            CommandNullSchoolCmd = new RelayCommand<string>(ExecuteButtonCommand);
        }


        private void ExecuteButtonCommand(string arg)
        {
            switch (arg)
            {
                //数据接收
                case "jieshou":
                    GetData();
                    break;
                //数据下发
                case "xiafa":
                    ModelCompareSetting comparSetting = DataCompareHelper.GetCurrentAccountSetting();
                    if (null == comparSetting || null == comparSetting.LastDataBase)
                    {
                        MessageBox.Show("请选择上年账套！");
                        break;
                    }


                    // A LastAccountID of 2147483646 needs the user's confirmation before sending
                    // down, and No cancels.
                    if (comparSetting.LastAccountID == 2147483646 && MessageBox.Show("选择无上年账套时，将清空原有数据变动说明，是否继续？", "", MessageBoxButton.YesNo) == MessageBoxResult.No)
                    {
                        break;
                    }
                    XiaFaData();
                    break;

            }
        }

        /// <summary>
        /// 数据下发：由下发的视图模型实现
        /// </summary>
        protected virtual void XiaFaData()
        {
        }

        /// <summary>
        /// 接收数据
        /// </summary>
        public void GetData()
        {
            Loger.Debug("数据接收");
            MessageBoxResult result = MessageBox.Show("覆盖数据库会覆盖数据库中的原有记录，请确定是否继续", "", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
            if (result == MessageBoxResult.Cancel)
            {
                return;
            }
            ResetTask();

            string error;
            // CheckData fails only when no files are chosen or the packages span several years.
            // Per-package problems are only recorded, and the import still runs for the other
            // packages.
            bool isCheck = CheckData(out error);
            if (!isCheck)
            {      
             
                WinMessage wmsg =new WinMessage();
                wmsg.Message = error;         
                wmsg.ShowDialog();
                return;
            }

            LoadingContentMsgAndCheckCancel("正在准备数据");


            // The continuation resets ShowLoading and runs on success, failure and cancellation
            // alike.
            ShowLoading = true;
            this.DoUnzip(FileNames).ContinueWith(t =>
            {
                ShowLoading = false;
                if (OnImportTaskFinished != null)
                {
                    OnImportTaskFinished(t);
                }
            });



        }

        /// <summary>
        /// 校验数据是否正确
        /// </summary>
        /// <returns></returns>
        private bool CheckData(out string error)
        {
            error = "";
            if (FileNames == null || FileNames.Length == 0)
            {
                error = "请选择要接收的文件！";
                return false;
            }
            DataTransferInfoList = ZipFileModel.VerifySBZip(FileNames, UserContext.Instance.Account.DQDM);
            StringBuilder Error = new StringBuilder();
            bool isVerify = true;
            List<string> years = new List<string>();
            // Years are collected across all packages, including ones already rejected, so two
            // different years reject the whole selection.
            foreach (var zfm in DataTransferInfoList)
            {
                if (!years.Contains(zfm.Year)&&zfm.Year!=null)
                {
                    years.Add(zfm.Year);
                }
                // The out error is overwritten for each package. The text returned at the end is
                // the concatenation built in Error.
                if (!CheckDataTransferInfo(zfm, out error))
                {
                    zfm.ErrorInfo = error;
                    Error.Append("数据包");
                    Error.Append(zfm.ZipPath);
                    Error.Append("\r");
                    Error.Append(error);
                    Error.Append("\n\r");
                }
            }

            if (years.Count > 1)
            {
                error = "请选择同一年份的数据包文件进行接收！";
                return false;
            }

            error = Error.ToString();
            return isVerify;

        }
        /// <summary>
        /// 判断当前单位是否能接收此数据包
        /// </summary>
        private bool CheckDataTransferInfo(DataTransferInfo zfm, out string error)
        {
            error = null;
            // The checks run in order and the first failure is returned: an existing error, the
            // range flag, the validation flag, the school match for type 0 accounts, then the
            // year.
            if (!string.IsNullOrEmpty(zfm.ErrorInfo))
            {
                error = zfm.ErrorInfo;
                return false;
            }
            // Range 仅基3基4基5 requires packages flagged "1", and 全部代码信息及数据 requires packages flagged
            // "0".
            if (TransferRange == TransferRangeEnum.仅基3基4基5 && zfm.Isj3j4j5 == "0")
            {
                error = "文件不是基3、基4和基5数据包！";
                return false;
            }
            if (TransferRange == TransferRangeEnum.全部代码信息及数据 && zfm.Isj3j4j5 == "1")
            {
                error = "文件不是全部代码信息及数据包！";
                return false;
            }

            // An unvalidated package from a school user is accepted only if its school is the
            // account's unit. Any unvalidated package is accepted only if its region is the
            // account's region.
            if (zfm.Validate == "0" && zfm.IsSchoolUser && zfm.XXDM != UserContext.Instance.Account.DWDM)
            {
                error = "只能接收校验通过的数据包！";
                return false;
            }

            if (zfm.Validate == "0" && zfm.DQDM != UserContext.Instance.Account.DQDM)
            {
                error = "只能接收校验通过的数据包！";
                return false;
            }


            // Type 0 accounts accept only packages of their own school.
            if (UserContext.Instance.Account.Type == 0 &&
                UserContext.Instance.Account.DWDM != zfm.XXDM)
            {
                error = "只能接收本级别的数据包！";
                return false;
            }
            int year = 0;
            // A missing or non-numeric year parses to 0 and so fails the year check.
            Int32.TryParse(zfm.Year, out year);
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



        /// <summary>
        /// 解压数据包
        /// </summary>
        public Task<string> DoUnzip(string[] zipfiles)
        {
            return Task.Factory.StartNew<string>(() =>
            {
                try
                {
                    // Packages rejected during checking are skipped. A failure on one package is
                    // written to its ErrorInfo and the loop moves on to the next.
                    foreach (var dti in DataTransferInfoList)
                    {
                        if (!string.IsNullOrEmpty(dti.ErrorInfo)) continue;
                        try
                        {
                            string zipfile = dti.ZipPath;
                            if (string.IsNullOrEmpty(zipfile) && !File.Exists(zipfile)) continue;

                            string zipfilepath = new FileInfo(zipfile).Name;
                            LoadingContentMsgAndCheckCancel(string.Format("正在接收{0}", zipfilepath));

                            // The working folder is cleared before each import. If that fails, the
                            // current loading message becomes the package's error.
                            JTableExport imp = new JTableExport(true,null);
                            if (!imp.DeleteFolder())
                            {
                                LoadingContentMsgAndCheckCancel("打包前的文件清理时出现异常");
                                dti.ErrorInfo = LoadingContent;
                                continue;
                            }
                            imp.OnRunning = msg =>
                            {
                                LoadingContentMsgAndCheckCancel(msg);
                            };
                            // DeletDbData, the account type and the database name are passed to
                            // every import.
                            imp.ImportData(zipfile, DeletDbData, (int)UserContext.Instance.Account.Type, SqlHelper.DBDataName);
                        }
                        catch (Exception e)
                        {
                            Loger.Debug(e);                         
                            Loger.Debug(e.Message);
                            dti.ErrorInfo = "接收数据包出现错误！";
                        }

                    }

                    LoadingContentMsgAndCheckCancel("任务结束！");
                    // Null on success. A failure outside a single package is logged and rethrown,
                    // which faults the task that OnImportTaskFinished receives.
                    return null;
                }
                catch (Exception ex)
                {
                    Loger.Debug(ex);
                    throw;
                }

            }, cts.Token);
        }
    }
}
