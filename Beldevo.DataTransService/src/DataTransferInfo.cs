/*
 * Holds one data package's region, school, version, validation and zip-path details for display
 * and transfer. The parameterless constructor fills region and school fields from UserContext's
 * logged-in account. GetDataTransferInfo calls that constructor and then overwrites its fields
 * from explicit region and school models. The copy constructor duplicates a chosen subset of
 * fields. IsSelected is the only property that raises PropertyChanged, so views bound to other
 * properties are not notified when those properties change.
 */
using System;
using Beldevo.Common;
using Beldevo.DataAccess.School;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess;
using IxvoLia.Unity;
using System.IO;
using System.ComponentModel;
using Beldevo.Configuration;
using Beldevo.Model.Enums;
using Beldevo.Model._2015;

namespace Beldevo.DataTransService
{
    public class DataTransferInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDM { get; set; }
        public string DQDMVer { get; set; }
        /// <summary>
        /// 学校代码
        /// </summary>
        public string XXDM { get; set; }
        public string XXDMVer { get; set; }
        /// <summary>
        /// 封存包
        /// </summary>
        public string FSB { get; set; }
        public string DQMC { get; set; }//地区名称
        public string XXMC { get; set; }//学校名称

        public string Year { get; set; }
        /// <summary>
        /// 压缩包文件路径
        /// </summary>
        public string ZipPath;
        /// <summary>
        /// 数据包的MD5值
        /// </summary>
        public string MD5 { get; set; }

        /// <summary>
        /// 是否已校验
        /// </summary>
        public string Validate { get; set; }

        /// <summary>
        /// 是否已经生成
        /// </summary>
        public bool IsCreated { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        public string Ver
        {
            get
            {

                // The "0" is always replaced: school users get XXDMVer and all other users get
                // DQDMVer, so the result is null if that version was never set.
                string ver = "0";
                if (IsSchoolUser)
                {
                    ver = XXDMVer;
                }
                else
                {
                    ver = DQDMVer;
                }
                return ver;
            }

        }

        public string ErrorInfo { get; set; }
        /// <summary>
        /// 这个包是否包含j3j4j5数据 0不包含 1包含
        /// </summary>
        public string Isj3j4j5 { get; set; }
        private bool _isSelected;
        /// <summary>
        /// Selection is the only change announced to bound views.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");

            }
        }

        public string ZipShortName
        {
            get
            {
                return Path.GetFileName(this.ZipPath);
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public UserTypeDetailEnum CurrentUserType;
        public bool IsSchoolUser
        {
            get
            {
                // School and XueBuZhu are the two user types handled as school users throughout
                // this class.
                return CurrentUserType == UserTypeDetailEnum.School || CurrentUserType == UserTypeDetailEnum.XueBuZhu;
            }
        }
        public DataTransferInfo()
        {
            // Without a logged-in account, every field keeps its default and CurrentUserType keeps
            // the enum's default value.
            if (UserContext.Instance.Account != null)
            {
                DQDM = UserContext.Instance.Account.DQDM;
                DQMC = UserContext.Instance.Account.DQMC;
                // When there is no account school, an empty category string is passed to the
                // user-type lookup.
                string xxlbdm = UserContext.Instance.AccountSchoolInfo != null ? UserContext.Instance.AccountSchoolInfo.XXLBDM.ToString() : "";
                CurrentUserType = ReporterHelper.GetUserTypeDetail(xxlbdm, this.DQDM);
                XXDM = (CurrentUserType == UserTypeDetailEnum.School || CurrentUserType == UserTypeDetailEnum.XueBuZhu) ?
                    UserContext.Instance.AccountSchoolInfo.XXDM : null;
                // The school name is set only when a school code was set.
                XXMC = string.IsNullOrEmpty(XXDM) ? null : UserContext.Instance.AccountSchoolInfo.XXMC;
            }
        }
        public DataTransferInfo(DataTransferInfo cad)
        {
            if (cad != null)
            {
                // MD5, FSB, ErrorInfo, IsCreated and IsSelected are not copied, so the copy starts
                // unselected and without them. A null source leaves every field at its default.
                this.ZipPath = cad.ZipPath;
                this.Validate = cad.Validate;
                this.Isj3j4j5 = cad.Isj3j4j5;
                this.CurrentUserType = cad.CurrentUserType;
                this.DQDM = cad.DQDM;
                this.DQMC = cad.DQMC;
                this.XXDM = cad.XXDM;
                this.XXMC = cad.XXMC;
                this.XXDMVer = cad.XXDMVer;
                this.DQDMVer = cad.DQDMVer;
                this.Year = cad.Year;
            }
        }
        public static DataTransferInfo GetDataTransferInfo(string validate, string j3j4j5, ModelSchoolInfo AccountSchoolInfo, ModelRegionInfo AccountRegionInfo, string CunChuLuJing_Data)
        {
            // The parameterless constructor runs first and reads UserContext; the lines below then
            // overwrite its region and school fields.
            DataTransferInfo cad = new DataTransferInfo() { Isj3j4j5 = j3j4j5, Validate = validate, ZipPath = CunChuLuJing_Data };
            cad.DQDM = AccountRegionInfo.DQDM;
            cad.DQMC = AccountRegionInfo.DQMC;
            cad.DQDMVer = AccountRegionInfo.Ver.ToString();
            string xxlbdm = "";
            if (AccountSchoolInfo != null)
            {
                xxlbdm = AccountSchoolInfo.XXLBDM.ToString();
                if (string.IsNullOrEmpty(xxlbdm))
                {
                    Console.WriteLine();
                }
                cad.XXDM = AccountSchoolInfo.XXDM;
                cad.XXMC = AccountSchoolInfo.XXMC;
                cad.XXDMVer = AccountSchoolInfo.Ver.ToString();
            }
            else
            {
                // With no school, the code and name become empty strings rather than null, and
                // XXDMVer is left unset.
                cad.XXDM = "";
                cad.XXMC = "";
            }
            // The user type is recomputed from the given school's category, which is empty when
            // there is no school, instead of coming from the account.
            cad.CurrentUserType = ReporterHelper.GetUserTypeDetail(xxlbdm, cad.DQDM);
            cad.Year = UserContext.Instance.CurrentYear.ToString();
            return cad;
        }
    }
}
