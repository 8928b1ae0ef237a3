/*
 * Packs exported data into an archive according to the current user type, and imports such an
 * archive back into a database. Gov and City users pack school data, and School users pack their
 * own unit's rows. Every other type walks the regions under DQDM and packs one data set per region
 * through SaveDQDMData, which records any failure in isDataSetOk. ImportData unzips a package,
 * reads its transfer info, creates a temporary database, runs the SQL in each extracted folder and
 * then copies the rows into the main database. Progress messages go out through OnRunning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Beldevo.Model;
using Beldevo.Model.Commen;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.sjcs;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using log4net;

namespace IxvoLia.DataTransService
{
    public class JTableExport : ExportBase
    {
        /// <summary>
        /// Starts at 1 and is set to 0 once a region with levelNum -1 is seen, and nothing sets it
        /// back. It is the lower level bound passed to SelectAllList, and SaveDQDMData uses it to
        /// choose between an exact code match and a prefix match.
        /// </summary>
        private int EndLevNumber = 1;
        /// <summary>
        /// Reset to true at the start of each region export; a single failed AddDataSetFile makes
        /// the whole AddFile call return false, even if later regions succeed.
        /// </summary>
        private bool isDataSetOk = true;
        /// <summary>
        /// Resolved once per instance; AddFile, SaveDQDMData and ImportData all work through this
        /// same object.
        /// </summary>
        private IDALsjcs IDALsjcs = DALResolver.Instance.Resolve<IDALsjcs>();
        public Action<string> OnRunning;

        public JTableExport(bool j3j4j5Only, DataTransferInfo cad)
            :base(cad)
        {
            // The flag is passed to GetDataByDQDM by the School branch and by every region export.
            OnlyJ3J4J5 = j3j4j5Only;
        }



        public override bool AddFile()
        {
            bool isOk = true;
            switch (this.CurrentUserType)
            {
                case UserTypeDetailEnum.Gov:
                case UserTypeDetailEnum.City:
                    Loger.DebugFormat("获取学校数据{0} {1}", this.CurrentUserType, XXDM);
                    var schoolData= IDALsjcs.GetSchoolData(this.CurrentUserType, XXDM);
                    // Quotes in XXDM are doubled by SqlLiteral so the value cannot end the SQL
                    // string literal early.
                    var schoolWhere = string.Format(" dwdm='{0}'", SqlLiteral(XXDM));
                    isOk = ArchiveSvc.AddDataSetFile(schoolData, XXDM, schoolWhere);
                    break;
                case UserTypeDetailEnum.School:
                    // A school's own rows, of the tables the region branch packs (j1 or j2, whichever it fills).
                    var unitWhere = string.Format(" dwdm='{0}'", SqlLiteral(XXDM));
                    isOk = ArchiveSvc.AddDataSetFile(IDALsjcs.GetDataByDQDM(unitWhere, OnlyJ3J4J5), XXDM, unitWhere);
                    break;
                default:
                    Loger.DebugFormat("获取地区数据{0} {1}", this.CurrentUserType, DQDM);
                    isDataSetOk = true;
                    var DALRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    var ri = DALRegion.Select(DQDM, false, "regioninfo", "");
                    if (ri.levelNum == -1)
                    {
                        EndLevNumber = 0;
                    }
                    // ri2 is the larger of EndLevNumber and the region's own level. For example,
                    // levelNum 2 gives the range 2..2, levelNum 0 gives 0..1, and levelNum -1
                    // gives -1..0, because EndLevNumber has just dropped to 0.
                    var ri2 = EndLevNumber;
                    if (ri.levelNum > ri2)
                    {
                        ri2 = ri.levelNum;
                    }
                    var regions = DALRegion.SelectAllList(DQDM, ri.levelNum, ri2);
                    // With no regions returned, the starting region itself is packed under its own
                    // code and level.
                    if (regions.Rows.Count == 0)
                    {
                        SaveDQDMData(IDALsjcs, ri.DQDM, ri.levelNum);
                    }
                    else
                    {
                        for (int i = 0; i < regions.Rows.Count; i++)
                        {
                            var dqdm = regions.Rows[i]["DQDM"].ToString();
                            var levelNum = regions.Achieve<int>(i, "levelNum");
                            SaveDQDMData(IDALsjcs, dqdm, levelNum);
                        }
                    }
                    isOk = isDataSetOk;
                    break;
            }
            return isOk;
        }

        private void SaveDQDMData(IDALsjcs IDALsjcs, string dqdm, int level)
        {
            List<DataTable> tables;
            string where;
            var sqlDqdm = SqlLiteral(dqdm);
            if (CommentConfig.IsMunicipalities(dqdm))
            {
                where = string.Format("dqdm LIKE '{0}%' ", sqlDqdm);
            }
            else
            {
                // This branch runs for regions above the end level. For example, level 0 with
                // EndLevNumber 1 matches the code as given and the code right-padded with zeros to
                // 9 characters, so "11" matches "11" or "110000000". Codes of 9 or more characters
                // get no padding, and both conditions are then the same.
                if (EndLevNumber > level)
                {
                    var preLength = 9 - dqdm.Length;
                    var whereDQ = new System.Text.StringBuilder();
                    whereDQ.Append(sqlDqdm);
                    for (var i = 0; i < preLength; i++)
                    {
                        whereDQ.Append("0");
                    }
                    where = string.Format("dqdm = '{0}' or dqdm = '{1}' ", sqlDqdm, whereDQ.ToString());
                }
                else
                {
                    where = string.Format("dqdm LIKE '{0}%' ", sqlDqdm);
                }
            }
            Loger.DebugFormat(where);
            tables = IDALsjcs.GetDataByDQDM(where, OnlyJ3J4J5);
            // Each region's tables are added under that region's code; a failure is recorded and
            // the loop in AddFile goes on to the next region.
            if (!ArchiveSvc.AddDataSetFile(tables, dqdm, where))
            {
                isDataSetOk = false;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, e.g. a'b becomes
        /// a''b; null is returned as null.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// 导入数据
        /// </summary>
        /// <param name="zipName">数据包路径</param>
        /// <param name="clearData">是否需要清空数据</param>
        /// <param name="dBDataName">数据库名字</param>
        public void ImportData(string zipName, bool clearData, int userType, string dBDataName)
        {
            this.ShowMsg("正在进行解压数据！");

            // The unzipped files are expected in a "ziptemp" subfolder of the directory that UnZip
            // returns.
            string rootPath = System.IO.Path.Combine( ArchiveSvc.UnZip(zipName), "ziptemp");//解压zip包 
            DataTransferInfo zipModel = ZipFileModel.GetDataTransferInfoFromFile(zipName);
            this.ShowMsg("正在进行创建临时数据库！");

            // Only 2016 packages that did not come from a school set the last-year table list;
            // every other package clears it. The list and the database name are set on the shared
            // DAL object before the temporary database is created.
            if (zipModel.Year == "2016" && !zipModel.IsSchoolUser)
            {
                //如果是上报学校 导入的话 是不需要这些表的。,但是如果单位导入，就需要这些表
                IDALsjcs.TablesFxbLastyear = CommenTableName.fxbLastyear;
            }
            else
            {
                IDALsjcs.TablesFxbLastyear = new List<string>();
            }
            IDALsjcs.DBDataName = dBDataName;
            IDALsjcs.CreateTempDatabaseOrClearData(userType);
            //循环运行 每个文件夹
            var dirs = Directory.GetDirectories(rootPath);
            foreach (var dir in dirs)
            {
                var dq = "";
                // Takes the last folder name as the region code, e.g. "...\ziptemp\110000" gives
                // "110000". With no backslash the index is 0, and an empty message is shown.
                var index = dir.Trim('\\').LastIndexOf('\\') + 1;
                if (index > 0 &&
                    index < dir.Length)
                {
                    dq = string.Format("正在导入地区代码为:{0} 数据到临时库中！", dir.Substring(index));
                }
                this.ShowMsg(dq);
                IDALsjcs.RunSqlFile(dir);
            }
            this.ShowMsg("正在进行临时库数据导入正式库！");
            // Only non-school packages flagged "1" go through the j3/j4/j5 copy; all others use
            // the general copy.
            if (zipModel.Isj3j4j5 == "1" && !zipModel.IsSchoolUser)
            {
                IDALsjcs.Insertj3j4j5DbFromTempDb(clearData, userType, zipModel.IsSchoolUser, zipModel.XXDM, zipModel.DQDM);
            }else
            {
                IDALsjcs.InsertDbFromTempDb(clearData, userType, zipModel.IsSchoolUser, zipModel.XXDM, zipModel.DQDM);                
            }
        }

        /// <summary>
        /// Returns the first extracted file whose name begins with DQDM_ or DWDM_, or an empty
        /// string if none does. Which file counts as first depends on the order Directory.GetFiles
        /// returns.
        /// </summary>
        public string GetCodeFileName(string zipName)
        {
            this.ShowMsg("正在进行解压数据！");
            string codeFileName = "";
            var rootPath = ArchiveSvc.UnZipCodeFile(zipName);
            var files = Directory.GetFiles((Path.Combine(rootPath, "ziptemp")));//解压zip包
            foreach (var file in files)
            {
                var fileInfo = new FileInfo(file);
                var fileName = fileInfo.Name;
                if (fileName.StartsWith("DQDM_") || fileName.StartsWith("DWDM_"))
                {
                    codeFileName = file;
                    break;
                }
            }
            return codeFileName;
        }

        /// <summary>
        /// Without an OnRunning subscriber, messages are dropped.
        /// </summary>
        private void ShowMsg(string msg)
        {
            if (OnRunning != null)
            {
                OnRunning(msg);
            }            
        }
    }
}
