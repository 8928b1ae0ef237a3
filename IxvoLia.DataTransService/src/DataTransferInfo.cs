/*
 * Describes one data-transfer package: region and school codes and names, their versions, the zip
 * path and checksum values, software version and type, year, and the user type. The user type
 * decides whether the package is treated as a school transfer or a region transfer. An instance
 * can be filled from the current UserContext account, copied from another instance, or built by
 * GetDataTransferInfo from explicit school and region records. Only IsSelected and IsCanSelected
 * raise PropertyChanged, so a list can bind its selection state to them. IsSchoolUser and Ver are
 * computed from CurrentUserType, so they follow any later change to it.
 */
using IxvoLia.Common;
using IxvoLia.Configuration;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using System;
using System.ComponentModel;
using System.IO;

namespace IxvoLia.DataTransService
{
    /// <summary>
    /// 数据传输模板
    /// </summary>
    public class DataTransferInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Filled from the logged-in account; XXDM and XXMC stay null unless the user type is
        /// School or MergedSchool.
        /// </summary>
        public DataTransferInfo()
        {
            // With no logged-in account every field keeps its default, including CurrentUserType.
            if (UserContext.Instance.Account != null)
            {
                DQDM = UserContext.Instance.Account.DQDM;
                DQMC = UserContext.Instance.Account.DQMC;
                // A missing school record gives an empty school type, which GetUserTypeDetail
                // combines with DQDM to pick the user type.
                var xxlx = UserContext.Instance.AccountSchoolInfo != null
                    ? UserContext.Instance.AccountSchoolInfo.XXLBDM.ToString()
                    : "";

                CurrentUserType = ReporterHelper.GetUserTypeDetail(xxlx, DQDM);
                // AccountSchoolInfo is read here only when the type is School or MergedSchool.
                XXDM = CurrentUserType == UserTypeDetailEnum.School ||
                   CurrentUserType == UserTypeDetailEnum.MergedSchool
                       ? UserContext.Instance.AccountSchoolInfo.XXDM
                       : null;
                // XXMC follows XXDM: a null or empty code leaves the name null.
                XXMC = string.IsNullOrEmpty(XXDM) ? null : UserContext.Instance.AccountSchoolInfo.XXMC;
            }
        }
        /// <summary>
        /// Copy constructor. FSB, MD5, IsCreated, AccountName, ErrorInfo and the selection flags
        /// are not copied.
        /// </summary>
        public DataTransferInfo(DataTransferInfo cad)
        {
            // This constructor does not read UserContext; a null source leaves every field at its
            // default, and IsCanSelected is still true from its initializer.
            if (cad != null)
            {
                ZipPath = cad.ZipPath;
                Validate = cad.Validate;
                Isj3j4j5 = cad.Isj3j4j5;
                CurrentUserType = cad.CurrentUserType;
                DQDM = cad.DQDM;
                DQMC = cad.DQMC;

                XXDM = cad.XXDM;
                XXMC = cad.XXMC;
                XXDMVer = cad.XXDMVer;
                DQDMVer = cad.DQDMVer;
                SoftwareVer = cad.SoftwareVer;
                SoftwareType = cad.SoftwareType;
                Year = cad.Year;
            }
        }
        /// <summary>
        /// Public field; ZipShortName derives the file name from it.
        /// </summary>
        public string ZipPath;
        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDM { get; set; }
        /// <summary>
        /// 地区代码Ver
        /// </summary>
        public string DQDMVer { get; set; }
        /// <summary>
        /// 学校代码
        /// </summary>
        public string XXDM { get; set; }
        /// <summary>
        /// 学校代码Ver
        /// </summary>
        public string XXDMVer { get; set; }
        /// <summary>
        /// 上报方式
        /// </summary>
        public string FSB { get; set; }
        /// <summary>
        /// 地区名称
        /// </summary>
        public string DQMC { get; set; }
        /// <summary>
        /// 学校名称
        /// </summary>
        public string XXMC { get; set; }
        /// <summary>
        /// 年度
        /// </summary>
        public string Year { get; set; }
        /// <summary>
        /// 压缩文件MD5值
        /// </summary>
        public string MD5 { get; set; }
        /// <summary>
        /// 压缩文件校验值
        /// </summary>
        public string Validate { get; set; }
        /// <summary>
        /// 文件是否已经创建
        /// </summary>
        public bool IsCreated { get; set; }
        /// <summary>
        /// 软件版本类型
        /// </summary>
        public string SoftwareType { get; set; }
        /// <summary>
        /// 软件版本
        /// </summary>
        public string SoftwareVer { get; set; }
        public string AccountName { get; set; }
        /// <summary>
        /// 学校上报教育厅时 为XXDMVer
        /// </summary>
        public string Ver
        {
            get
            {
                // The initial "0" is always overwritten, so the result is XXDMVer for school users
                // and DQDMVer otherwise, and it is null if that version was never set.
                var v = "0";
                if (IsSchoolUser)
                {
                    v = XXDMVer;
                }
                else
                {
                    v = DQDMVer;
                }
                return v;
            }
        }
        public string ErrorInfo { get; set; }
        /// <summary>
        /// 序号（接收结果的成功或失败列表中的位置，从1起）
        /// </summary>
        public int Index { get; set; }
        public string Isj3j4j5 { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                // The event is raised on every set, even when the value does not change.
                RaisePropertyChanged("IsSelected");
            }
        }
        private bool _isSelected;

        public bool IsCanSelected
        {
            get
            {
                return _isCanSelected;
            }
            set
            {
                _isCanSelected = value;
                RaisePropertyChanged("IsCanSelected");
            }
        }

        /// <summary>
        /// Items start selectable, while IsSelected starts false.
        /// </summary>
        private bool _isCanSelected = true;

        public string ZipShortName
        {
            get
            {
                // Path.GetFileName returns null for a null ZipPath and the file name with its
                // extension otherwise.
                return Path.GetFileName(ZipPath);
            }
        }
        public bool IsSchoolUser { get { return CurrentUserType == UserTypeDetailEnum.School || CurrentUserType == UserTypeDetailEnum.MergedSchool; } }
        public UserTypeDetailEnum CurrentUserType;


        /// <summary>
        /// Region fields always come from AccountRegionInfo, which must not be null; with no
        /// school, XXDM and XXMC are empty strings and the user type is worked out from an empty
        /// school type.
        /// </summary>
        public static DataTransferInfo GetDataTransferInfo(string validate, string j3j4j5, ModelSchoolInfo AccountSchoolInfo, ModelRegionInfo AccountRegionInfo, string CunChuLuJing_Data)
        {
            // The object initializer runs the parameterless constructor first, so the
            // account-based values are set and then overwritten below.
            var dti = new DataTransferInfo()
            {
                Isj3j4j5 = j3j4j5,
                Validate = validate,
                ZipPath = CunChuLuJing_Data
            };
            dti.DQDM = AccountRegionInfo.DQDM;
            dti.DQMC = AccountRegionInfo.DQMC;
            // DQDMVer is the region's Ver as text; XXDMVer is set only when a school record is
            // given and otherwise stays null.
            dti.DQDMVer = AccountRegionInfo.Ver.ToString();
            var xxlx = "";
            if (AccountSchoolInfo != null)
            {
                xxlx = AccountSchoolInfo.XXLBDM.ToString();
                if (string.IsNullOrEmpty(xxlx))
                {
                    Console.WriteLine();
                }
                dti.XXDM = AccountSchoolInfo.XXDM;
                dti.XXMC = AccountSchoolInfo.XXMC;
                dti.XXDMVer = AccountSchoolInfo.Ver.ToString();
            }
            else
            {
                dti.XXDM = "";
                dti.XXMC = "";
            }
            // The user type is worked out again from these arguments and replaces the one the
            // constructor took from the logged-in account.
            dti.CurrentUserType = ReporterHelper.GetUserTypeDetail(xxlx, dti.DQDM);

            // SoftwareVer, SoftwareType and Year are filled only when UserContext.Instance is not
            // null; Year is CurrentYear as text.
            if (UserContext.Instance != null)
            {
                dti.SoftwareVer = UserContext.Instance.Version;
                dti.SoftwareType = UserContext.Instance.DataBaseOption.ToString();
                dti.Year = UserContext.Instance.CurrentYear.ToString();
            }
            return dti;
        }
    }
}
