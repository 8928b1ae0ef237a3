/*
 * Packs sjcs data tables into the archive according to the current user type, and imports a packed
 * archive back through a temporary database. In AddFile, school-type users get only their own
 * unit's rows, filtered by dwdm. Every other user gets rows for each region that the region DAL
 * lists under its region, and SaveDQDMData adds each region's tables separately under that region
 * code. A failed region clears regionAddOk, so AddFile returns false, but the remaining regions
 * are still added. ImportData unzips the archive, prepares the temp database, runs each extracted
 * folder's SQL and then moves the data into the main database, reporting progress through
 * OnRunning.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.sjcs;
using Beldevo.Model;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;

namespace Beldevo.DataTransService
{
    public class JTableExport : ExportBase
    {
        /// <summary>
        /// 执行时显示事件，向主界面传递执行信息
        /// </summary>
        public Action<string> OnRunning;
        /// <summary>
        /// Resolved once per instance. It is passed into SaveDQDMData and receives the database
        /// name in ImportData.
        /// </summary>
        IDALsjcs IDALsjcs = DALResolver.Instance.Resolve<IDALsjcs>();

        public JTableExport(bool j3j4j5Only,DataTransferInfo cad)
            : base(cad)
        {
            this.OnlyJ3J4J5 = j3j4j5Only;
        }
        #region 增加数据包
        /// <summary>
        /// Level threshold. In AddFile, a region's own level raises it as the listing end. In
        /// SaveDQDMData, a region whose level is below it is exported only by its exact code.
        /// </summary>
        private int EndLevNumber = 1;
        private string EndLevNumberStr = "1";
        /// <summary>
        /// AddFile resets this to true before the region loop, and SaveDQDMData sets it to false on
        /// any failed add, so one bad region doesn't stop the others.
        /// </summary>
        private bool regionAddOk = true;



        /// <summary>
        /// 直接添加地区的数据
        /// </summary>
        public override bool AddFile()
        {
            bool ok = true;
           
            switch (this.CurrentUserType)
            {
                case UserTypeDetailEnum.高中管理人员:
                case UserTypeDetailEnum.普通高校管理人员:
                    Loger.DebugFormat("获取学校数据{0} {1}", CurrentUserType, XXDM);
                    List<DataTable> dts = IDALsjcs.GetSchoolData(CurrentUserType, this.XXDM);
                    // EscapeSql doubles the quotes so the code stays one SQL string literal. The
                    // same filter text goes to AddDataSetFile with the tables.
                    string filter = string.Format(" dwdm='{0}'", EscapeSql(XXDM));
                    ok = ArchiveSvc.AddDataSetFile(dts, this.XXDM, filter);
                    break;
                case UserTypeDetailEnum.School:
                    // A school's own rows, of the tables the region branch packs (j1 or j2, whichever it fills).
                    string unitFilter = string.Format(" dwdm='{0}'", EscapeSql(XXDM));
                    ok = ArchiveSvc.AddDataSetFile(IDALsjcs.GetDataByDQDM(unitFilter, this.OnlyJ3J4J5), this.XXDM, unitFilter);
                    break;
                default:
                    Loger.DebugFormat("获取地区数据{0} {1}", CurrentUserType, DQDM);
                    IDALRegion idalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    ModelRegionInfo deinfo = idalRegion.Select(this.DQDM, false, "regioninfo", "");
                    

                    int endLevel = this.EndLevNumber;
                    
                    //防止出现某个地区下面没有地区，只有小白板的时候，永远无法导出地区数据的情况出现
                    if (deinfo.levelNum > endLevel) endLevel = deinfo.levelNum;
                    DataTable dtzones = idalRegion.SelectAllList(this.DQDM, deinfo.levelNum, endLevel);
                    this.regionAddOk = true;
                    // With no listed regions, the current region itself is still packed, so its
                    // data is not left out.
                    if (dtzones.Rows.Count == 0)
                    {
                        SaveDQDMData(IDALsjcs, deinfo.DQDM, deinfo.levelNum);
                    }
                    for (int i = 0; i < dtzones.Rows.Count; i++)
                    {
                        string dqdm = dtzones.Rows[i]["DQDM"].ToString();
                        int levelNum = DataRowExtension.Achieve<int>(dtzones, i, "levelNum");
                        SaveDQDMData(IDALsjcs, dqdm, levelNum);
                    }
                    ok = this.regionAddOk;
                    break;
            }
            return ok;
        }

        #endregion



        private void SaveDQDMData(IDALsjcs IDALsjcs, string dqdm, int level)
        {
            List<DataTable> dts;
            string filter;
            // A region above the end level matches its exact code or the code padded with zeros to
            // nine characters. For example, dqdm 11 gives 7 zeros and the filter dqdm = '11' or
            // dqdm = '110000000'. A code of nine or more characters gets no padding.
            if (this.EndLevNumber > level)
            {
                int len = dqdm.Length;
                int han = 9 - len;
                StringBuilder sb = new StringBuilder();
                sb.Append(dqdm);//省市地区只能导出省市
                for (int i = 0; i < han; i++)
                {
                    sb.Append("0");
                }

                filter = string.Format("dqdm = '{0}' or dqdm = '{1}' ", EscapeSql(dqdm), EscapeSql(sb.ToString()));
            }
            else
            {
                // Otherwise the prefix match takes the region and every code beneath it, e.g. dqdm
                // LIKE '1101%'.
                filter = string.Format("dqdm LIKE '{0}%' ", EscapeSql(dqdm));
            }
            Loger.DebugFormat(filter);
            dts = IDALsjcs.GetDataByDQDM(filter, this.OnlyJ3J4J5);
            // A failure only clears the flag; the caller's loop goes on to the next region.
            if (!ArchiveSvc.AddDataSetFile(dts, dqdm, filter)) this.regionAddOk = false;
        }

        /// <summary>
        /// Doubles single quotes for use inside a SQL string literal. Null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 导入数据
        /// </summary>
        /// <param name="zipName">压缩文件名</param>
        /// <param name="clearData">导入前是否清空数据</param>
        public void ImportData(string zipName, bool clearData, int userType, string dBDataName)
        {
            ShowMsg("正在进行解压数据！");
            string dirPath = ArchiveSvc.UnZip(zipName);
            // The extracted content sits in a ziptemp subfolder, and each directory found there is
            // run as one region's SQL, named by its code.
            dirPath = Path.Combine(dirPath, "ziptemp");
            //创建临时数据库
            ShowMsg("正在进行创建临时数据库！");
            IDALsjcs.DBDataName = dBDataName;
            // The temp database must be created or cleared before any folder's SQL runs into it.
            IDALsjcs.CreateTempDatabaseOrClearData(userType);

            string[] dirNames = Directory.GetDirectories(dirPath);
            foreach (string dirName in dirNames)
            {
                string DQDM_Name = "";
                // Takes the last path segment after trimming backslashes, e.g. ...\ziptemp\1101
                // gives 1101. If the name has no backslash, the index is 0 and the message stays
                // empty.
                int DQDM_Index = dirName.Trim('\\').LastIndexOf('\\') + 1;
                if (DQDM_Index > 0 && DQDM_Index < dirName.Length)
                {
                    DQDM_Name = string.Format("正在导入地区代码为:{0} 数据到临时库中！", dirName.Substring(DQDM_Index));
                }

                ShowMsg(DQDM_Name);
                IDALsjcs.RunSqlFile(dirName);
            }
            ShowMsg("正在进行临时库数据导入正式库！");
            // Runs only after every folder has been loaded, passing clearData and userType
            // through.
            IDALsjcs.InsertDbFromTempDb(clearData, userType);
        }
        /// <summary>
        /// 获取数据包解压出来的.ini文件名
        /// </summary>
        /// <param name="zipName">压缩文件名</param>
        public string GetCodeFileName(string zipName)
        {
            ShowMsg("正在进行解压数据！");
            string codeFileName = "";
            string dirPath = ArchiveSvc.UnZipCodeFile(zipName);
            dirPath = Path.Combine(dirPath, "ziptemp");
            string[] files = Directory.GetFiles(dirPath);

            foreach (string file in files)
            {
                FileInfo f = new FileInfo(file);
                string fileName = f.Name;
                // Returns the full path of the first file, in GetFiles order, whose name starts
                // with DQDM_. If none matches, it returns an empty string.
                if (fileName.StartsWith("DQDM_"))
                {
                    codeFileName = file;
                    break;
                }
            }
            return codeFileName;
        }

        /// <summary>
        /// 向主面体传递执行信息
        /// </summary>
        /// <param name="msg"></param>
        private void ShowMsg(string msg)
        {
            // The null check lets exports and imports run with no listener attached.
            if (OnRunning != null)
                OnRunning(msg);
        }
    }
}
