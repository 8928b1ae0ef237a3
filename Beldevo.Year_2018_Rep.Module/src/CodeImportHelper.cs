/*
 * Bulk-loads region, school and classification lists into tables of the database named at
 * construction, and removes duplicate region records there. Each insert method turns its list into
 * a DataTable over a column list, opens its own connection from ConnectionManager, points the
 * connection string at datasetName, and hands the table to WriteDataBySqlBulkCopy inside a using
 * block. Region and school inserts pick their column list by year and add to running counters that
 * persist across calls on the same instance. Classification inserts use one fixed list and count
 * nothing. No connection is held between calls, so the methods need no particular call order.
 */
using IxvoLia.CustomControl;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using IxvoLia.Model;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;



namespace Beldevo.Year_2018_Rep.Module
{
    /// <summary>
    /// 代码维护细节辅助类
    /// </summary>
    public class CodeImportHelper : IDisposable
    {
        /// <summary>
        /// Database every method connects to; ChangeDataBase swaps it into the shared connection
        /// string before each write or delete.
        /// </summary>
        private string datasetName;
        /// <summary>
        /// Selects the column list for the region and school inserts; a year with no dictionary
        /// entry, such as 2018, falls back to the model's FiledsToInsert.
        /// </summary>
        private int year;

        public CodeImportHelper(string datasetName,int _year)
        {
            this.datasetName = datasetName;
            year = _year;
        }
        /// <summary>
        /// 已经处理过的地区数量
        /// </summary>
        public int InsertRegionCount
        {
            get;
            set;
        }

        /// <summary>
        /// Region columns per year: 2014 and 2015 have the same 16 names, while 2016 and 2017 add
        /// EDUC, PROV, CITY and COUN for 20.
        /// </summary>
        private static Dictionary<int, string[]> regionPropertySet = new Dictionary<int, string[]>{
            {2014,new string[]{"DQDM", "DQMC", "DQMCSZM", "XZQH", "JJSX", "GMLQ", "BJSX", "SXMZ", "LPTK", "ZYSQ", "SFZDY", "levelNum", "Ver", "Updater", "UpdateTime", "Tel"}},
            {2015,new string[]{"DQDM", "DQMC", "DQMCSZM", "XZQH", "JJSX", "GMLQ", "BJSX", "SXMZ", "LPTK", "ZYSQ", "SFZDY", "levelNum", "Ver", "Updater", "UpdateTime", "Tel"}},
            {2016,new string[]{"DQDM", "DQMC", "DQMCSZM", "XZQH", "JJSX", "GMLQ", "BJSX", "SXMZ", "LPTK", "ZYSQ", "SFZDY", "levelNum", "Ver", "Updater", "UpdateTime", "Tel","EDUC","PROV","CITY","COUN"}},
            {2017,new string[]{"DQDM", "DQMC", "DQMCSZM", "XZQH", "JJSX", "GMLQ", "BJSX", "SXMZ", "LPTK", "ZYSQ", "SFZDY", "levelNum", "Ver", "Updater", "UpdateTime", "Tel","EDUC","PROV","CITY","COUN"}}
        };
        /// <summary>
        /// Fixed column list for classification rows; unlike the region and school lists it does
        /// not vary with year.
        /// </summary>
        private static string[] schoolANDregionPopertySet = new string[] { "LEVELNUM", "DQDM", "CLASSIFICATION","DQMC" };

        /// <summary>
        /// 将地区数据导入数据库
        /// </summary>
        /// <param name="items"></param>
        /// <param name="datatableName"></param>
        /// <returns></returns>
        public bool InsertRegionToDatabase(List<ModelRegionInfo> items, string datatableName)
        {
            // The count grows before the table is built or written, so rows from a call whose
            // write throws are still counted.
            InsertRegionCount += items.Count;
            string[] fieldsToInsert = null;
            // Example: with year 2016 the 20-name list is used; with year 2013, which has no
            // entry, ModelRegionInfo.FiledsToInsert is used instead.
            if (regionPropertySet.ContainsKey(year))
            {
                fieldsToInsert = regionPropertySet[year];
            }
            else
            {
                fieldsToInsert = ModelRegionInfo.FiledsToInsert;
            }
            DataTable table = items.ToDataTable(fieldsToInsert);
            using (DbConnection conn = IxvoLia.DataAccess.ConnectionBase.CreateConnection(ConnectionManager.Instance.DataBaseOption))
            {
                // Without this swap the connection would use ConnectionManager's default database
                // rather than datasetName.
                conn.ConnectionString = ConnectionManager.Instance.ChangeDataBase(ConnectionManager.Instance.ConnectionString, datasetName);
                IxvoLia.DataAccess.SqlHelper.DataBaseHelper.WriteDataBySqlBulkCopy(table, datatableName, conn, true, "$");
            }
            // True is returned whenever the write completes; failures reach the caller only as
            // exceptions.
            return true;
        }

        /// <summary>
        /// 导入地区和学校的
        /// </summary>
        /// <param name="items"></param>
        /// <param name="datatableName"></param>
        /// <returns></returns>
        public bool InsertClassInfoToDataBase(List<ClassificationInfo> items, string datatableName)
        {
            // Unlike the other two inserts, this one neither consults year nor updates a counter.
            DataTable table = items.ToDataTable(schoolANDregionPopertySet);
            using (DbConnection conn = IxvoLia.DataAccess.ConnectionBase.CreateConnection(ConnectionManager.Instance.DataBaseOption))
            {
                conn.ConnectionString = ConnectionManager.Instance.ChangeDataBase(ConnectionManager.Instance.ConnectionString, datasetName);
                IxvoLia.DataAccess.SqlHelper.DataBaseHelper.WriteDataBySqlBulkCopy(table, datatableName, conn, true, "$");
            }
            return true;
        }

        /// <summary>
        /// 已经处理过的学校数量
        /// </summary>
        public int InsertSchoolCount
        {
            get;
            set;
        }

        /// <summary>
        /// School columns per year: 2014 and 2015 share 20 names, 2016 adds JSZ, PHX, MZXX, EDUC,
        /// PROV, CITY and COUN for 27, and 2017 adds XXJGXZLBM and XXJGXZLBMMC for 29.
        /// </summary>
        private static Dictionary<int, string[]> schoolPropertySet = new Dictionary<int, string[]>{
            {2014,new string[]{"XXDM", "XXMC", "XXMCSZM", "DQDM", "DQDMAll", "LSGXDM", "XXLBDM", "CXFLDM", "JGS", "JGSSYTJ", "SFZDY", "XXLBDMSFKXG", "GXSXDM", "SYQK", "ZXXXXDM", "ZXXLB", "Ver", "Updater", "UpdateTime", "Tel"}},
            {2015,new string[]{"XXDM", "XXMC", "XXMCSZM", "DQDM", "DQDMAll", "LSGXDM", "XXLBDM", "CXFLDM", "JGS", "JGSSYTJ", "SFZDY", "XXLBDMSFKXG", "GXSXDM", "SYQK", "ZXXXXDM", "ZXXLB", "Ver", "Updater", "UpdateTime", "Tel"}},
            {2016,new string[]{"XXDM", "XXMC", "XXMCSZM", "DQDM", "DQDMAll", "LSGXDM", "XXLBDM", "CXFLDM", "JGS", "JGSSYTJ", "SFZDY", "XXLBDMSFKXG", "GXSXDM", "SYQK", "ZXXXXDM", "ZXXLB", "Ver", "Updater", "UpdateTime", "Tel","JSZ","PHX","MZXX","EDUC","PROV","CITY","COUN"}},
            {2017,new string[]{"XXDM", "XXMC", "XXMCSZM", "DQDM", "DQDMAll", "LSGXDM", "XXLBDM", "CXFLDM", "JGS", "JGSSYTJ", "SFZDY", "XXLBDMSFKXG", "GXSXDM", "SYQK", "ZXXXXDM", "ZXXLB", "Ver", "Updater", "UpdateTime", "Tel","JSZ","PHX","MZXX","EDUC","PROV","CITY","COUN","XXJGXZLBM","XXJGXZLBMMC"}}
        };
        /// <summary>
        /// 将数据导入数据库
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public bool InsertSchoolToDatabase(List<ModelSchoolInfo> items, string datatableName)
        {
            // Counted before the write, as in the region insert, so a failed write still adds to
            // the total.
            InsertSchoolCount += items.Count;
            string[] fieldsToInsert = null;
            if (schoolPropertySet.ContainsKey(year))
            {
                fieldsToInsert = schoolPropertySet[year];
            }
            else
            {
                fieldsToInsert = ModelSchoolInfo.FiledsToInsert;
            }
            DataTable table = items.ToDataTable(fieldsToInsert);
            using (DbConnection conn = IxvoLia.DataAccess.ConnectionBase.CreateConnection(ConnectionManager.Instance.DataBaseOption))
            {
                conn.ConnectionString = ConnectionManager.Instance.ChangeDataBase(ConnectionManager.Instance.ConnectionString, datasetName);
                IxvoLia.DataAccess.SqlHelper.DataBaseHelper.WriteDataBySqlBulkCopy(table, datatableName, conn, true, "$");
            }
            return true;
        }

        /// <summary>
        /// 清理临时数据 合并生成的 RegionClassfication
        /// </summary>
        /// <param name="dataBaseName"></param>
        public void DeleteDuplicateRegion(string dataBaseName)
        {
            using (DbConnection conn = ConnectionBase.CreateConnection(ConnectionManager.Instance.DataBaseOption))
            {
                // The connection targets datasetName, while dataBaseName is passed separately to
                // the DAL call; the two are independent arguments.
                conn.ConnectionString = ConnectionManager.Instance.ChangeDataBase(ConnectionManager.Instance.ConnectionString, datasetName);
                IDALCode dalCode = DALResolver.Instance.Resolve<IDALCode>();
                dalCode.DeleteDuplicateRegionRecord(dataBaseName, conn);
            }
        }
     

        /// <summary>
        /// Nothing to release: each method opens and disposes its own connection.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
