/*
 * Builds package file names, reads a package's transfer info back out, and checks packages before
 * they are received. The batch VerifySBZip refuses to mix name shapes, then checks each package in
 * a fixed order: readable, same year, hash matching the name suffix, ownership, and code version.
 * CheckRegionVer and CheckSchoolVer compare versions with local records only when
 * CommentConfig.CheckVer is on. Each returned model carries ErrorInfo, which is null when the
 * package is accepted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Beldevo.Model;
using Beldevo.Model.Commen;
using IxvoLia.Common;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;

namespace IxvoLia.DataTransService
{
    public class ZipFileModel
    {
        /// <summary>
        /// 拼接数据包文件名：XXDM+XXMC+XXDMVer
        /// </summary>
        public static string AppendZipName(DataTransferInfo zid)
        {
            // A null argument falls back to a model with default values instead of throwing.
            DataTransferInfo zipModel = new DataTransferInfo();
            if (zid!=null)
            {
                zipModel = zid;
            }
            if ( zipModel.CurrentUserType== UserTypeDetailEnum.Gov|| zipModel.CurrentUserType ==UserTypeDetailEnum.City || zipModel.CurrentUserType == UserTypeDetailEnum.School)
            {
                // Placeholder {5}, the validation label, comes before {4}, the year, so the year
                // is the last part of the name. School-type names have six '_' parts and
                // region-type names have five.
                return String.Format("{0}_{1}_{2}_{3}_{5}_{4}", zipModel.DQDM, zipModel.XXDM, zipModel.XXMC, zipModel.XXDMVer,
                    UserContext.Instance.CurrentYear,
                    zipModel.Validate == "0" ? "未校验" : "已校验");
            }
            return String.Format("{0}_{1}_{2}_{4}_{3}", zipModel.DQDM, zipModel.DQMC,  zipModel.DQDMVer, UserContext.Instance.CurrentYear, zipModel.Validate == "0" ? "未校验" : "已校验");
        }

        public static DataTransferInfo GetDataTransferInfoFromFile(string zip)
        {
            try
            {
                var tempFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ziptemp");
                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }

                string configFromArchive = Path.Combine(tempFolder, CommentFileName.DataTransferInfo);
                // Extracts only the transfer info file from the package.
                ZipHelper.GetFile(zip, configFromArchive, "ZIP_PASSWORD_PLACEHOLDER");
                // The file is then read from a nested ziptemp folder under the temp folder, not
                // from the path it was extracted to.
                configFromArchive = Path.Combine(tempFolder, "ziptemp", CommentFileName.DataTransferInfo);
                if (File.Exists(configFromArchive))
                {
                    var zipModel1 = XmlSerializerHelper.XmlToObject<DataTransferInfo>(File.ReadAllText(configFromArchive));
                    var z = Path.GetFileNameWithoutExtension(zip).Split(new[] { '_' });
                    // The last '_'-separated part of the package name is kept as MD5; the private
                    // VerifySBZip later compares it with the hash of the package.
                    zipModel1.MD5 = z[z.Length - 1];
                    zipModel1.ZipPath = zip;
                    return zipModel1;
                }
            }
            catch (Exception)
            {
               
            }
            // Null is returned when the info file is missing or when any step throws.
            return null;
        }

        public static List<DataTransferInfo> VerifySBZip(string[] zips, string dqdm)
        {
            List<DataTransferInfo> ztbs = new List<DataTransferInfo>();
            var zipModel = new DataTransferInfo();
            // Names that split into different numbers of '_' parts, such as the six-part school
            // and five-part region shapes, reject the whole batch with a single error entry.
            if (zips.Select(t => t.Split(new[] { '_' }).Length).Distinct().Count() > 1)
            {
                zipModel.ErrorInfo = "对不起，本版本暂不支持同时批量接收管理部门和学校上报的数据包，需要分开执行批量接收";
                ztbs.Add(zipModel);
                return ztbs;
            }
            foreach (var zip in zips)
            {
                var z = VerifySBZip(zip, dqdm);
                ztbs.Add(z);
            }
            return ztbs;
        }

        /// <summary>
        /// The checks run in order and the first one that matches sets the error. A package passes
        /// only when it reaches a version check that returns null.
        /// </summary>
        private static DataTransferInfo VerifySBZip(string zip, string dqdm)
        {
            string errorInfo = null;
            DataTransferInfo currentModel = new DataTransferInfo();
            DataTransferInfo zipModel = GetDataTransferInfoFromFile(zip);
            if (zipModel == null || zipModel.DQDM == null)
            {
                // An unreadable package, or one without a DQDM, is replaced by a bare model that
                // cannot be selected.
                zipModel = new DataTransferInfo() { ZipPath = zip, IsCanSelected = false };
                errorInfo = "数据包文件名称解析失败，所选数据包无效";
            }
            else if (zipModel.Year != UserContext.Instance.CurrentYear.ToString())
            {
                errorInfo = "对不起，数据包年份与当前年份不一致";
            }
            else if (zipModel.MD5 != MD5Helper.getMD5Hash(zip))
            {
                //如果标记篡改。
                zipModel = new DataTransferInfo() { ZipPath = zip, IsCanSelected = false };
                // A hash mismatch also discards the parsed info and marks the package as not
                // selectable.
                errorInfo = "您选择数据包被篡改，无法接收，请重新上报数据包！";
            }
            else if (zipModel.DQDM.StartsWith(currentModel.DQDM, StringComparison.CurrentCultureIgnoreCase) && zipModel.IsSchoolUser && UserContext.Instance.Account.Type == AccountEnum.gov && zipModel.XXDM != UserContext.Instance.Account.DWDM)
            {
                //如果当前是管理部门 而ZIP包是学校包
                errorInfo = string.Format("不是本单位数据包，无法接收数据包！");
            }
            else if (zipModel.DQDM.StartsWith(currentModel.DQDM, StringComparison.CurrentCultureIgnoreCase) && zipModel.IsSchoolUser)
            {
                //如果是 辖区包 学校上报学校包
                errorInfo = CheckSchoolVer(zipModel);
            }
            else if (currentModel.CurrentUserType == UserTypeDetailEnum.School && zipModel.IsSchoolUser)
            {
                //如果是 学校包 学校上报学校包
                errorInfo = CheckSchoolVer(zipModel);
            }
            else if ((!zipModel.DQDM.StartsWith(currentModel.DQDM, StringComparison.CurrentCultureIgnoreCase)) && currentModel.CurrentUserType != UserTypeDetailEnum.School)
            {
                //上报的包中的地区不属于 本单位 学校用户 除外
                errorInfo = "对不起，您只能接收所辖区域的数据包";
            }
            else
            {
                // Packages that reach this point are checked by region code version.
                errorInfo = CheckRegionVer(zipModel);
            }

            zipModel.ErrorInfo = errorInfo;
            return zipModel;
        }

        private static string CheckRegionVer(DataTransferInfo zipModel)
        {
            // With version checking turned off, every package passes this step.
            if (!CommentConfig.CheckVer)
            {
                return null;
            }
            string errorInfo = null;
            var mri = DataAccess.DALResolver.Instance.Resolve<IDALRegion>().Select(zipModel.DQDM, false, "regioninfo", "");
            if (mri == null)
            {
                errorInfo = string.Format("地区代码为{0}不属于当前单位：", zipModel.DQDM);
            }
            else
            {
                long ver = -1;
                // Equal versions leave errorInfo null. For example, "5" against a local version of
                // 3 reports the package version as higher, and "2" reports it as lower.
                long.TryParse(zipModel.DQDMVer, out ver);
                if (ver == -1)
                {
                    errorInfo = "接收文件中找不到地区代码版本";
                }
                else if (ver > mri.Ver)
                {
                    errorInfo = string.Format("接收文件中地区代码版本{0}高于本地地区代码版本{1}", zipModel.DQDMVer, mri.Ver);
                }
                else if (ver < mri.Ver)
                {
                    errorInfo = string.Format("接收文件中地区代码版本{0}低于本地地区代码版本{1}", zipModel.DQDMVer, mri.Ver);
                }
            }

            return errorInfo;
        }

        private static string CheckSchoolVer(DataTransferInfo zipModel)
        {
            if (!CommentConfig.CheckVer)
            {
                return null;
            }
            string errorInfo = null;
            // Same version comparison as CheckRegionVer, but against the local school record found
            // by XXDM and using XXDMVer.
            var mri = DataAccess.DALResolver.Instance.Resolve<IDALSchool>().SelectDetail(zipModel.XXDM, false);
            if (mri == null)
            {
                errorInfo = string.Format("找不到学校信息，无法接收数据包！");
            }
            else
            {
                long ver = -1;
                long.TryParse(zipModel.XXDMVer, out ver);
                if (ver == -1)
                {
                    errorInfo = "接收文件中找不到该学校代码版本";
                }
                else if (ver > mri.Ver)
                {
                    errorInfo = string.Format("接收文件中学校代码版本{0}高于本地学校代码版本{1}", zipModel.XXDMVer, mri.Ver);
                }
                else if (ver < mri.Ver)
                {
                    errorInfo = string.Format("接收文件中学校代码版本{0}低于本地学校代码版本{1}", zipModel.XXDMVer, mri.Ver);
                }
            }

            return errorInfo;
        }
    }
}
