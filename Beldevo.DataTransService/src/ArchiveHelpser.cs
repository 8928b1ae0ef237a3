/*
 * Wraps data-access lookups and file tasks for building data packages. Each method resolves its
 * DAL interface from DALResolver on every call and keeps no state. ExportCode writes all school
 * details in XML files of up to 10,000 schools each, then writes the region list and the FeiTongJi
 * region list. The region and school list methods turn DataTables into model lists. The HasAllData
 * checks pass their code straight to the sjcs DAL.
 */
using Beldevo.Common;
using LogHelper = Beldevo.Year_2017_Rep.Common.LogHelper;
using LogType = Beldevo.Year_2017_Rep.Common.LogType;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.School;
using Beldevo.Model._2015;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Beldevo.DataAccess.sjcs;

namespace Beldevo.DataTransService
{
    public static class ArchiveHelpser
    {
        /// <summary>
        /// 清空临时数据目录所有的文件
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public static bool ClearFolder(this string dir,bool delRoot=true)
        {
            // A directory that does not exist counts as success, so the method returns true.
            bool result = true;
            if (Directory.Exists(dir))
            {
                try
                {
                    // When delRoot is false, the directory itself stays and only its files and
                    // subdirectories are removed.
                    if (delRoot)
                    {
                        Directory.Delete(dir, true);
                    }
                    else
                    {
                        foreach (string file in Directory.GetFiles(dir))
                        {
                            File.Delete(file);
                        }
                        foreach (string sub in Directory.GetDirectories(dir))
                        {
                            Directory.Delete(sub, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure stops the clearing partway, so some entries may already be gone
                    // when false is returned; the error is only logged.
                    result = false;
                    LogHelper.GetLogHelper().Writelog(LogType.Error, "清理文件时出错：" + ex.Message);
                }
            }
            return result;
        }
        /// <summary>
        /// 获取学校信息
        /// </summary>
        /// <param name="xxdm"></param>
        public static ModelSchoolInfo GetModelSchoolInfo(string xxdm)
        {
            IDALSchool dal = DALResolver.Instance.Resolve<IDALSchool>();
            return dal.SelectDetail(xxdm,false);
        }
        #region 导出本省全部学校的信息

        /// <summary>
        /// 导出本省全部学校的信息
        /// </summary>
        /// <param name="fullPath"></param>
        public static void ExportCode(string fullPath)
        {
            IDALSchool dal = DALResolver.Instance.Resolve<IDALSchool>();
            var list = dal.SelectAllDetail();
            string filePath;
            // For example, 25,000 schools give schoolinfo0.xml, schoolinfo10000.xml and
            // schoolinfo20000.xml with 10,000, 10,000 and 5,000 entries. The number in each file
            // name is the chunk's start index.
            int step = 10000;//每1万个学校一个xml文件存储
            int start = 0;
            // With no schools, no schoolinfo file is written, but both region files still are.
            while (start < list.Count)
            {
                List<ModelSchoolInfo> items = new List<ModelSchoolInfo>();
                for (int i = start; i < list.Count && i < (start + step); i++)
                {
                    items.Add(list[i]);
                }
                filePath = Path.Combine(fullPath, string.Format("schoolinfo{0}.xml", start));
                XmlSerializerHelper.SaveToXml(filePath, items, "schools");
                start += step;
            }
            IDALRegion rdal = DALResolver.Instance.Resolve<IDALRegion>();
            var r_list = rdal.SelectAll();
            filePath = Path.Combine(fullPath, "regioninfo.xml");
            XmlSerializerHelper.SaveToXml(filePath, r_list, "regions");

            // The FeiTongJi list goes to a file with the same name in a FeiTongJi subfolder, so
            // the two region files do not overwrite each other.
            r_list = rdal.SelectAllFeiTongJi();
            filePath = Path.Combine(fullPath, "FeiTongJi", "regioninfo.xml");
            XmlSerializerHelper.SaveToXml(filePath, r_list, "regions");
        }
        #endregion


        public static ModelRegionInfo GetModelRegionInfo(string DQDM)
        {
            IDALRegion rdal = DALResolver.Instance.Resolve<IDALRegion>();
            return rdal.Select(DQDM, false, "regioninfo");
        }
        /// <summary>
        /// 地区代码所辖的地区集合
        /// </summary>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        public static List<ModelRegionInfo> GetModelRegionInfoList(string DQDM)
        {
            IDALRegion rdal = DALResolver.Instance.Resolve<IDALRegion>();
            var RMI = rdal.Select(DQDM, false, "regioninfo");
            // Both level bounds are the region's level plus one, so only the regions directly
            // beneath DQDM are returned.
            var dt = rdal.SelectAllList(DQDM, (RMI.levelNum + 1), (RMI.levelNum + 1));
            return Beldevo.Model._2015.ModelRegionInfo.DataTableToList(dt);
        }
        /// <summary>
        /// 地区代码下属的学校集合
        /// </summary>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        public static List<ModelSchoolInfo> GetModelModelSchoolInfo(string DQDM)
        {
            IDALSchool dal = DALResolver.Instance.Resolve<IDALSchool>();
            // Single quotes are doubled so the code stays inside the SQL string literal; a null
            // code becomes an empty match.
            string sqlWhere = string.Format("dqdm='{0}'", (DQDM ?? "").Replace("'", "''"));
            DataTable dt = dal.SelectSchoolByWhere(sqlWhere);
            List<ModelSchoolInfo> list = new List<ModelSchoolInfo>();
            // A null table gives an empty list, never null.
            if (dt != null)
            {
                list = Beldevo.Model._2015.ModelSchoolInfo.DataTableToList(dt);
            }
            return list;
        }
        /// <summary>
        /// 学校是否有填报全部的数据（含2015年和2014年的历史数据）
        /// </summary>
        /// <param name="XXDM"></param>
        /// <returns></returns>
        public static bool SchoolHasAllData(string XXDM)
        {
            IDALsjcs dal = DALResolver.Instance.Resolve<IDALsjcs>();
            bool result = dal.SchoolHasAllData(XXDM);
            return result;
        }

        public static bool RegionHasAllData(string DQDM)
        {
            IDALsjcs dal = DALResolver.Instance.Resolve<IDALsjcs>();
            bool result = dal.RegionHasAllData(DQDM);
            return result;
        }

        public static bool J3j4j5HasAllData(string DQDM)
        {
            IDALsjcs dal = DALResolver.Instance.Resolve<IDALsjcs>();
            bool result = dal.J3j4j5HasAllData(DQDM);
            return result;
        }
    }
}
