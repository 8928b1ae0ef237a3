/*
 * Names export packages and checks received packages before import. The batch VerifySBZip rejects
 * a set of names with mixed layouts, then checks each zip in turn. For each zip it reads the
 * transfer XML out of the package and compares the MD5 taken from the file name with the zip's
 * hash. It then applies account and region rules and a code-version check against local data,
 * reporting any refusal in ErrorInfo.
 */
using Beldevo.Common;
using IxvoLia.Common;
using Beldevo.Configuration;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.School;
using Beldevo.Model;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Beldevo.DataTransService
{
    public class ZipFileModel
    {
        /// <summary>
        /// A null argument is replaced by a new, empty DataTransferInfo rather than rejected.
        /// </summary>
        public static string AppendZipName(DataTransferInfo zid)
        {
            DataTransferInfo ZipModel = new DataTransferInfo();
            if (zid != null)
            {
                ZipModel = zid;
            }

            if (ZipModel.CurrentUserType == UserTypeDetailEnum.XueBuZhu ||
            ZipModel.CurrentUserType == UserTypeDetailEnum.School
        )
            {
                // School layout: DQDM_XXDM_XXMC_XXDMVer_label_year. The label is the unverified
                // text when Validate is "0" and the verified text for any other value, null
                // included. For example, 110000, 1234, A, version 3 and Validate "0" give
                // 110000_1234_A_3_未校验_ followed by the current year.
                return string.Format("{0}_{1}_{2}_{3}_{5}_{4}",
                    ZipModel.DQDM, ZipModel.XXDM, ZipModel.XXMC, ZipModel.XXDMVer, UserContext.Instance.CurrentYear,
                    ZipModel.Validate == "0" ? "未校验" : "已校验");
            }

            // Region layout for other user types: DQDM_DQMC_DQDMVer_label_year, which has one
            // underscore part fewer than the school layout.
            return string.Format("{0}_{1}_{2}_{4}_{3}",
                ZipModel.DQDM, ZipModel.DQMC, ZipModel.DQDMVer, UserContext.Instance.CurrentYear,
                ZipModel.Validate == "0" ? "未校验" : "已校验");
        }
        /// <summary>
        /// Extracts the transfer XML into a ziptemp folder under the application base directory and
        /// deserializes it. A missing extracted file, or any exception, yields null.
        /// </summary>
        private static DataTransferInfo GetDataTransferInfoFromFile(string zip)
        {
            try
            {
                DataTransferInfo cad = new DataTransferInfo();
                string ziptemp = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ziptemp");
                if (!Directory.Exists(ziptemp))
                {
                    Directory.CreateDirectory(ziptemp);
                }
                string dataTransferInfoPath = Path.Combine(ziptemp, CommentFileName.DataTransferInfo);
                ZipHelper.GetFile(zip, dataTransferInfoPath, "<ZIP_PASSWORD>");
                dataTransferInfoPath = Path.Combine(ziptemp, "ziptemp", CommentFileName.DataTransferInfo);
                if (File.Exists(dataTransferInfoPath))
                {
                    string xml = File.ReadAllText(dataTransferInfoPath);
                    DataTransferInfo cad1 = XmlSerializerHelper.XmlToObject<DataTransferInfo>(xml);
                    string filename = Path.GetFileNameWithoutExtension(zip);
                    // The last underscore part of the file name becomes the expected hash; for
                    // example, a_b_c1f2.zip gives c1f2.
                    string[] dzlist = filename.Split('_');
                    cad1.MD5 = dzlist[dzlist.Length - 1];
                    cad1.ZipPath = zip;
                    return cad1;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
        public static List<DataTransferInfo> VerifySBZip(string[] zips,string dqdm)
        {
            List<DataTransferInfo> list = new List<DataTransferInfo>();
            DataTransferInfo model = new DataTransferInfo();

            // A batch with more than one distinct count of underscore parts mixes layouts, so a
            // single entry holding only ErrorInfo is returned and no zip is checked.
            var enumCount = zips.Select(t => t.Split('_').Length).Distinct();
            if (enumCount.Count() > 1)
            {
                model.ErrorInfo = "对不起，本版本暂不支持同时批量接收管理部门和学校上报的数据包，需要分开执行批量接收";
                list.Add(model);
                return list;
            }
            foreach (string s in zips)
            {
                DataTransferInfo cad = VerifySBZip(s,dqdm);
                list.Add(cad);
            }
            return list;
        }
        /// <summary>
        /// The rules run in order and only the first match sets ErrorInfo. Parse and hash failures
        /// replace the result with an empty info that holds just ZipPath.
        /// </summary>
        private static DataTransferInfo VerifySBZip(string zip,string dqdm)
        {
            string errInfo = null;
            DataTransferInfo user = new DataTransferInfo();
            DataTransferInfo or = GetDataTransferInfoFromFile(zip);
            if (or == null || or.DQDM == null)
            {
                or = new DataTransferInfo();
                or.ZipPath = zip;
                errInfo = "数据包文件名称解析失败，所选数据包无效";
            }
            else if (or.MD5 != MD5Helper.getMD5Hash(zip))
            {
                or = new DataTransferInfo();
                or.ZipPath = zip;
                errInfo = "您选择数据包被篡改，校验失败，无法接收";
            }
            else if (or.DQDM.StartsWith(user.DQDM, StringComparison.CurrentCultureIgnoreCase) && or.IsSchoolUser && UserContext.Instance.Account.Type == 0 &&
                or.XXDM != UserContext.Instance.Account.DWDM)
            {
                // A school package inside the user's region is refused when the account type is 0
                // and XXDM differs from the account's DWDM.
                errInfo = string.Format("不是本单位数据包，无法接收数据包！");
            }
            else if (or.DQDM.StartsWith(user.DQDM, StringComparison.CurrentCultureIgnoreCase) && or.IsSchoolUser)
            {
                // Any other school package inside the region goes to the school version check.
                errInfo = CheckSchoolVer(or);
            }
            else if (or.IsSchoolUser)
            {
                errInfo = "无法接收数据包！";
            }
            else if (!or.DQDM.StartsWith(user.DQDM, StringComparison.CurrentCultureIgnoreCase) && user.CurrentUserType != UserTypeDetailEnum.JiaoYuBu)
            {
                // A region package outside the user's region is refused unless the user type is
                // JiaoYuBu. Every remaining package gets the region version check.
                errInfo = "对不起，您只能接收所辖区域的数据包";
            }
            else
            {
                errInfo = CheckRegionVer(or);
            }
            or.ErrorInfo = errInfo;
            return or;
        }
        private static string CheckRegionVer(DataTransferInfo zipModel)
        {
            // With CheckVer off, no lookup or comparison is made.
            if (!Beldevo.Model.CommentConfig.CheckVer)
            {
                return null;
            }
            string result = null;
            IDALRegion dal = DataAccess.DALResolver.Instance.Resolve<IDALRegion>();
            var model = dal.Select(zipModel.DQDM, false, "regioninfo");
            if (model == null)
            {
                result = string.Format("地区代码为{0}不属于当前单位：", zipModel.DQDM);
            }
            else
            {
                // A version that cannot be parsed becomes -1 and is reported as missing. Equal
                // versions pass: file "5" against local 5 gives null, while "6" is reported as
                // higher.
                long ver = -1;
                if (!long.TryParse(zipModel.DQDMVer, out ver))
                {
                    ver = -1;
                }
                if (ver == -1)
                {
                    result = "接收文件中找不到地区代码版本";
                }
                else if (ver > model.Ver)
                {
                    result = string.Format("接收文件中地区代码版本{0}高于本地地区代码版本{1}", zipModel.DQDMVer, model.Ver);
                }
                else if (ver < model.Ver)
                {
                    result = string.Format("接收文件中地区代码版本{0}低于本地地区代码版本{1}", zipModel.DQDMVer, model.Ver);
                }
            }
            return result;
        }
        private static string CheckSchoolVer(DataTransferInfo zipModel)
        {
            // Mirrors the region check, looking the school up by XXDM and comparing XXDMVer with
            // its Ver.
            if (!Beldevo.Model.CommentConfig.CheckVer)
            {
                return null;
            }
            string result = null;
            IDALSchool dal = DataAccess.DALResolver.Instance.Resolve<IDALSchool>();
            var model = dal.SelectDetail(zipModel.XXDM,false);
            if (model == null)
            {
                result = string.Format("找不到学校信息，无法接收数据包！");
            }
            else
            {

                long ver = -1;
                if (!long.TryParse(zipModel.XXDMVer, out ver))
                {
                    ver = -1;
                }
                if (ver == -1)
                {
                    result = "接收文件中找不到该学校代码版本";
                }
                else if (ver > model.Ver)
                {
                    result = string.Format("接收文件中学校代码版本{0}高于本地学校代码版本{1}", zipModel.XXDMVer, model.Ver);
                }
                else if (ver < model.Ver)
                {
                    result = string.Format("接收文件中学校代码版本{0}低于本地学校代码版本{1}", zipModel.XXDMVer, model.Ver);
                }
            }
            return result;
        }
    }
}
