// 创建时间：2017/1/3 星期二
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IxvoLia.Model.Enums;
namespace Beldevo.Year_2020_Rep.DataAccess.sjcs
{
	/// <summary>
	/// 接口层IStatsDal
	/// </summary>
	public interface IStatsDal
	{
        /// <summary>
        /// 上一年FXB表的名字列表
        /// </summary>
        List<string> TablesFxbLastyear { get; set; }

        /// <summary>
        /// 上一年数据数据库的名字
        /// </summary>
        string DBDataName { get; set; }

        /// <summary>
        /// 上一年数据的年度
        /// </summary>
        int DBDataYear { get; set; }

        /// <summary>
        /// 删除所有表的数据
        /// </summary>
        void DeletAllTableData();

        /// <summary>
        /// 导入sql文件
        /// </summary>
        /// <param name="filePath">sql文件路径</param>
        /// <param name="tableName">一个表名,tableoriginalvalue 与 tablechangevalue 中的一个表</param>
        void RunSqlFile(string filePath, string tableName=null);

        /// <summary>
        /// 获取学校上报的数据
        /// </summary>
        /// <param name="xxtype">用户类型</param>
        /// <param name="dwdm">单位代码</param>
        /// <param name="onlyZiChan"></param>
        /// <returns></returns>
        List<DataTable> GetSchoolData(UserTypeDetailEnum xxtype, string dwdm,bool onlyZiChan);

        /// <summary>
        /// 按地区代码获取数据
        /// </summary>
        /// <param name="filter">地区代码筛选器</param>
        /// <param name="OnlyJ3J4J5"></param>
        /// <param name="OnlyZiChan"></param>
        /// <returns></returns>
        List<DataTable> GetDataByDQDM(string filter,bool OnlyJ3J4J5,bool OnlyZiChan);

        /// <summary>
        /// 创建输入数据的临时数据库，或者清理数据（如果数据库已存在）
        /// </summary>
        /// <param name="userType"></param>
        void CreateTempDatabaseOrClearData(int userType);
        
        /// <summary>
        /// 统计系统中把临时数据导入的时候用到的方法
        /// </summary>
        void Insertj3j4j5DbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM,string DQDM);

        /// <summary>
        /// 统计系统中把临时数据导入的时候用到的方法
        /// </summary>
        void Insertj5DbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM);

        /// <summary>
        /// Same arguments as Insertj5DbFromTempDb plus onlyZiChan.
        /// </summary>
        void InsertDbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM, bool onlyZiChan);

        /// <summary>
        /// 判断数据是否完整
        /// </summary>
        /// <param name="XXDM"></param>
        /// <returns></returns>
        bool SchoolHasAllData(string XXDM);

        /// <summary>
        /// 地区数据是否完整（区县）
        /// </summary>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        bool RegionHasAllData(string DQDM);

        /// <summary>
        /// 属于中央地方共建高校的J3J5J4数据是否完整（学校）
        /// </summary>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        bool J3j4j5HasAllData(string DQDM);

        /// <summary>
        /// 上年fxbtable是否和最新数据配套
        /// </summary>
        /// <returns></returns>
        bool FxbLastyearHasData();

        /// <summary>
        /// 每次首页加载完成或者以及统计完，都要执行这个接口，更新fxbvalidtip表
        /// </summary>
        void UpdateFxbValidTip();

        /// <summary>
        /// 检验一个地区代码是否合法
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        bool CheckDQDM(string dqdm);

        /// <summary>
        /// 跟新本年的管辖市/省数据 注意：这里根据时间判断管辖数据是否属于本年，策略是：1月前属于上一年
        /// </summary>
        /// <param name="sqlTrans"></param>
        /// <param name="dataBaseName">要更新管辖数据的库名</param>
        void UpdateJGS(DbTransaction sqlTrans, string dataBaseName);

        /// <summary>
        /// 删除省内跨市县联合办学学校的xxdm为空的表格行
        /// </summary>
        void DeleteTransRegionalSchoolXxdmEmpty(string strDbName,string tableName);

        /// <summary>
        /// Takes a list of table names, unlike RunSqlFile which takes at most one.
        /// </summary>
        void ExecuteSqlFile(string filePath, List<string> tableNames);
        /// <summary>
        /// Table list used by an insert; the flags match those of ClearBeforeInsert.
        /// </summary>
        List<string> GetInsertTableNames(int userType, bool isSchoolUser, bool onlyZiChan, bool isJ3J4J5);
        /// <summary>
        /// Takes the arguments of InsertDbFromTempDb plus isJ3J4J5; clearData is passed in, so
        /// callers decide whether data is cleared.
        /// </summary>
        void ClearBeforeInsert(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM, bool onlyZiChan, bool isJ3J4J5);
        /// <summary>
        /// Fills fxbvalidtiporiginal for one region code.
        /// </summary>
        void FillFxbvalidtiporiginal(string dqdm);
        /// <summary>
        /// Creates one temporary table by name.
        /// </summary>
        void CreateTempTable(string tableName);
    }
}
