/*
 * Static helpers for the data-transfer service: one empties or removes a folder, ExportCode writes
 * school, region and classification XML files for a transfer, and the rest are thin lookups that
 * return a DAL result. Each lookup resolves its DAL interface through DALResolver.Instance on
 * every call. ExportCode takes a DataTransferInfo and uses IsSchoolUser, XXDM and DQDM to decide
 * what to export. It writes every file under the folder it is given. GetModelRegionInfoList picks
 * which child regions to return from the region's levelNum and from
 * CommentConfig.IsMunicipalities.
 */
using Beldevo.Model;
using IxvoLia.Common;
using LogHelper = Beldevo.Year_2017_Rep.Common.LogHelper;
using LogType = Beldevo.Year_2017_Rep.Common.LogType;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Jblrzt;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.DataAccess.sjcs;
using IxvoLia.Model;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace IxvoLia.DataTransService
{
    /// <summary>
    /// Extension and helper methods for clearing temp folders and loading region and school data
    /// through the DAL resolver.
    /// </summary>
    public static class ArchiveHelpser
    {
        /// <summary>
        /// 清空文件夹
        /// </summary>
        /// <param name="dir"></param>
        public static bool ClearFolder(this string dir, bool delRoot = true)
        {
            bool result = true;
            // A folder that does not exist is not an error: nothing is touched and true is
            // returned.
            if (Directory.Exists(dir))
            {
                try
                {
                    if (delRoot)
                    {
                        // The recursive delete removes the folder itself along with its contents,
                        // so a caller that reuses the path has to create it again.
                        Directory.Delete(dir, true);
                    }
                    else
                    {
                        // With delRoot false the root folder stays: top-level files are deleted
                        // one by one, then each subfolder is deleted recursively.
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
                    // A failure stops the remaining deletes where it happened, so some items may
                    // already be gone when false comes back; the exception is logged and not
                    // rethrown.
                    result = false;

                    LogHelper.GetLogHelper().Writelog(LogType.Error, "清理文件时出错：" + ex.Message);
                }
            }

            return result;
        }

        public static ModelSchoolInfo GetModelSchoolInfo(string xxdm)
        {
            IDALSchool schoolDal = DALResolver.Instance.Resolve<IDALSchool>();
            return schoolDal.SelectDetail(xxdm, false);
        }

        /// <summary>
        /// School users export their own school and region, plus the member schools and their
        /// regions for a union (ZXXLB == 1). Other users export every region and school under DQDM.
        /// </summary>
        public static void ExportCode(string fullPath, DataTransferInfo dti)
        {
            // These lists are filled only in the school-user branch; the other branch replaces
            // regions and schools with the DAL results.
            var schools = new List<ModelSchoolInfo>();
            var regions = new List<ModelRegionInfo>();
            var feiTongJi = new List<ModelRegionInfo>();
            var schoolDal = DALResolver.Instance.Resolve<IDALSchool>();
            var regionDal = DALResolver.Instance.Resolve<IDALRegion>();
            if (dti.IsSchoolUser)
            {
                var sc = schoolDal.SelectDetail(dti.XXDM, false);
                schools.Add(sc);
                // The user's own region is looked up by dti.DQDM, not by the school's DQDM, and it
                // is the first entry that member schools' regions are compared against below.
                var region = regionDal.Select(dti.DQDM, false);
                regions.Add(region);
                if (sc.ZXXLB == 1)//学校联合体
                {
                    var scs = schoolDal.SelectAllMergedSchoolDetailByXXDM(sc.XXDM);
                    schools.AddRange(scs);

                    foreach (var item in scs)
                    {
                        // A member school's region is added only if that DQDM is not already in
                        // the list, so no region appears twice.
                        var regs = regions.Where(a => a.DQDM == item.DQDM);
                        if (regs == null || regs.Count() == 0)
                        {
                            var regionTemp = regionDal.Select(item.DQDM, false);
                            regions.Add(regionTemp);
                        }
                    }
                }
            }
            else
            {
                // Region and school lists come whole from the DAL for every code under dti.DQDM.
                regions = regionDal.SelectAllByDQDM(dti.DQDM);
                schools = schoolDal.SelectAllDetailByDQDM(dti.DQDM);
            }

            // Non-statistical regions are read for dti.DQDM in both branches.
            feiTongJi = regionDal.SelectAllFeiTongJiByDQDM(dti.DQDM);
            // For example, 25000 schools give schoolinfo0.xml and schoolinfo10000.xml with 10000
            // each and schoolinfo20000.xml with 5000; an empty list writes no schoolinfo file.
            int pagesize =
            10000;
            // Schools are written 10000 to a file, each named by its start index: schoolinfo0.xml,
            // schoolinfo10000.xml, and so on.
            for (int i = 0; i < schools.Count; i += pagesize)
            {
                List<ModelSchoolInfo> sc=new List<ModelSchoolInfo>();
                // The inner loop stops at whichever comes first, the end of the list or the end of
                // the page.
                for (int j = i; j < schools.Count && j < i + pagesize; j++)
                {
                    sc.Add(schools[j]);
                }

                // The number in the file name is the start index i, not a page number.
                string filefileName = Path.Combine(fullPath, string.Format("schoolinfo{0}.xml", i));
                XmlSerializerHelper.SaveToXml(filefileName, sc, "schools");
            }
            {
                string filefileName = Path.Combine(fullPath, "regioninfo.xml");
                // regioninfo.xml is written in both branches, and the non-statistical list goes to
                // a file of the same name in the FeiTongJi subfolder of fullPath.
                XmlSerializerHelper.SaveToXml(filefileName, regions, "regions");
                filefileName = Path.Combine(fullPath, "FeiTongJi", "regioninfo.xml");
                XmlSerializerHelper.SaveToXml(filefileName, feiTongJi, "regions");

                //当上报和下发是地市或者省级部门的时候
                if (!dti.IsSchoolUser)
                {
                    //行政区划
                    var xele = regionDal.SelectAllRegionclassificationinfo();
                    // A classification document is saved only when the DAL returns one; a null
                    // result leaves that file out.
                    if (xele != null)
                    {
                        filefileName = Path.Combine(fullPath, "regionclassificationinfo.xml");
                        xele.Save(filefileName);
                    }

                    //学校类别
                    var xele1 = schoolDal.SelectAllSchoolclassificationinfo();
                    if (xele1 != null)
                    {
                        filefileName = Path.Combine(fullPath, "schoolclassificationinfo.xml");
                        xele1.Save(filefileName);
                    }
                }
                
            }
        }

        /// <summary>
        /// Resolves IDALRegion and returns the single region for DQDM as the DAL gives it.
        /// </summary>
        public static ModelRegionInfo GetModelRegionInfo(string DQDM)
        {
            IDALRegion regionDal = DALResolver.Instance.Resolve<IDALRegion>();
            return regionDal.Select(DQDM, false);
        }

        /// <summary>
        /// 根据DQDM获取地区列表
        /// </summary>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        public static List<ModelRegionInfo> GetModelRegionInfoList(string DQDM)
        {
            IDALRegion regionDal = DALResolver.Instance.Resolve<IDALRegion>();
            var modelRegionInfo = regionDal.Select(DQDM, false);
            // Returns the regions one level below; municipalities use two levels below instead. At
            // level 0, DQDM plus seven zeros is added if that region exists.
            var mlist = ModelRegionInfo.DataTableToList(regionDal.SelectAllList(DQDM, modelRegionInfo.levelNum + 1, modelRegionInfo.levelNum + 1));
            // The municipality query replaces the first list, so the one-level-down result is
            // discarded; for example, levelNum 1 queries level 2 normally and level 3 for a
            // municipality.
            if (CommentConfig.IsMunicipalities(DQDM))
            {
                mlist = ModelRegionInfo.DataTableToList(regionDal.SelectAllList(DQDM, modelRegionInfo.levelNum + 2, modelRegionInfo.levelNum + 2));
            }
            else if (modelRegionInfo.levelNum == 0)
            {
                // The seven-zero code is tried only for level-0 regions that are not
                // municipalities, and it is appended after the child regions.
                var n1 = DQDM + "0000000";
                ModelRegionInfo r1
                   = regionDal.Select(n1, false);
                if (r1 != null)
                {
                    mlist.Add(r1);
                }
            }
            return mlist;
        }

        public static List<ModelSchoolInfo> GetModelModelSchoolInfo(string DQDM)
        {
            IDALSchool schoolDal = DALResolver.Instance.Resolve<IDALSchool>();
            // Single quotes are doubled because the code is placed inside a quoted SQL literal in
            // the where clause.
            string sqlQueryWhere = string.Format("dqdm='{0}'", (DQDM ?? "").Replace("'", "''"));
            // The filter for a'b is dqdm='a''b', and a null DQDM becomes dqdm=''.
            var tmpDt = schoolDal.SelectSchoolByWhere(sqlQueryWhere);
            var mlist = new List<ModelSchoolInfo>();
            // A null table gives an empty list, so callers never get null from this method.
            if (tmpDt != null)
            {
                mlist = ModelSchoolInfo.DataTableToList(tmpDt);
            }
            return mlist;
        }

        public static bool SchoolHasAllData(string XXDM)
        {
            // Each of these data checks resolves IDALsjcs on every call and returns its answer
            // unchanged.
            IDALsjcs dalsjcs = DALResolver.Instance.Resolve<IDALsjcs>();
            return dalsjcs.SchoolHasAllData(XXDM);
        }
        /// <summary>
        /// 地区所有学校是否都上数据了
        /// </summary>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        public static bool RegionHasAllData(string DQDM)
        {
            IDALsjcs dalsjcs = DALResolver.Instance.Resolve<IDALsjcs>();
            return dalsjcs.RegionHasAllData(DQDM);
        }
        public static bool J3j4j5HasAllData(string DQDM)
        {
            IDALsjcs dalsjcs = DALResolver.Instance.Resolve<IDALsjcs>();
            return dalsjcs.J3j4j5HasAllData(DQDM);
        }
        public static bool FxbLastyearHasData()
        {
            IDALsjcs dalsjcs = DALResolver.Instance.Resolve<IDALsjcs>();
            return dalsjcs.FxbLastyearHasData();
        }
        public static int GetModelJbluztInfosByZDYschoolnodataCount(string pDqdm)
        {
            // This count comes from IDALJblrzt rather than IDALsjcs, even though the variable is
            // named dalsjcs.
            var dalsjcs = DALResolver.Instance.Resolve<IDALJblrzt>();
            return dalsjcs.GetModelJbluztInfosByZDYschoolnodataCount(pDqdm);
        }
    }
}
