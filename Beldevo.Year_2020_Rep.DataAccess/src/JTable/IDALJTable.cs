/*
 * Declares the data-access contract for the JTable data tables. Members are keyed by unit code
 * (dwdm) or region code (dqdm) and return ADO.NET DataSet or DataTable results. Delete and Add
 * both take a DbTransaction from the caller, so a caller can remove a unit's rows and insert new
 * ones inside one transaction that it commits or rolls back itself. Other members cover validity
 * counts and paging, extraction driven by ModelJTableMapping, and reading or updating state flags.
 */
using System.Collections.Generic;
using System.Data;
using IxvoLia.JTableLibUnity.Model;
using System.Data.Common;
using IxvoLia.Model;
using IxvoLia.Model.Enums;

namespace Beldevo.Year_2020_Rep.DataAccess.JTable
{
    /// <summary>
    /// 日期: 2015-03-28
    /// 描述: 定义抽象访问JTable数据表的访问接口
    /// </summary>
    public interface IDALJTable
    {
        /// <summary>
        /// 日期: 2015-03-28
        /// 描述: 从指定的jtable表中提取数据
        /// 输入:
        ///     <param name="dataTableNames">jtable表名</param>
        ///     <param name="dwdm">当前用户下属范围内的单位代码</param>
        /// 输出:
        ///     <value>从JTable中抽取出的数据</value>
        /// </summary>
        DataSet Select(string[] dataTableNames, string dwdm);

        /// <summary>
        /// 日期: 2018-08-16
        /// 描述: 查询出入参单位代码的jtable表数据
        /// </summary>
        DataSet SelectJTableDataByDwdmlist(string dwdmlist);

        /// <summary>
        /// 日期: 2015-03-28
        /// 描述: 删除所有JTable表指定单位的数据
        /// </summary>
        bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm);

        /// <summary>
        /// 日期: 2015-03-28
        /// 描述: 将数据批量插入JTable表中
        /// </summary>
        bool Add(DbTransaction trans, DataSet ds);
        /// <summary>
        /// 日期: 2016-04-18
        /// 描述: 讲json对象插入jtale表
        /// </summary>
        void AddCalculate1(string dwdm);
        /// <summary>
        /// Counts using the same dqdm and jtableType filter that the paged GetValidDW overload
        /// takes. The two database-name parameters default to empty strings.
        /// </summary>
        int GetValidTotalCount(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "");
        /// <summary>
        /// Paged form of the query: index and pagePize choose which window of rows comes back, so
        /// it pairs with GetValidTotalCount for paging.
        /// </summary>
        DataTable GetValidDW(string dqdm, string jtableType, int index, int pagePize, string codeDBName = "", string dataDBName = "");
        /// <summary>
        /// Single-unit form keyed by dwdm, with no type filter and no paging.
        /// </summary>
        DataTable GetValidDW(string dwdm, string codeDBName = "", string dataDBName = "");
        bool SyncData();
        DataTable SelectTableInfo(string sql);
        DataTable SelectTableInfoWhereDWDM(string database, string tableName, string dwdm);
        DataTable GetDBFTable(string dqdm, string dbfTableName, ModelJTableMapping mapping);
        /// <summary>
        /// Besides the returned table, it hands back a DbDataReader and an int count through out
        /// parameters. The reader is a disposable object that leaves the method in the caller's
        /// hands.
        /// </summary>
        DataTable GetDBFTableAndReader(string dqdm, string dbfTableName, ModelJTableMapping mapping, out DbDataReader dr, out int count);
        int GetColumnLength(string mappingtableName, string mappingcolumnName);

        /// <summary>
        /// 日期: 2017-01-23
        /// 描述: 根据入参条件，返回一个DataSet数据集合
        /// </summary>
        DataSet GetJTableByMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdm, bool wanzhongleiContains, ModelJTableMapping[] mappings);
        /// <summary>
        /// 获得自动横向拆分的表格
        /// </summary>
        DataTable GetAutoSplitTable(string database);

        /// <summary>
        /// The three Calculatej2_1 methods share one parameter list (dwdm, table name, mapping),
        /// and each returns its own DataTable.
        /// </summary>
        DataTable Calculatej2_1WanZhong(string dwdm, string tableName, ModelJTableMapping mapping);

        DataTable Calculatej2_1NineYearSystem(string dwdm, string tableName, ModelJTableMapping mapping);

        DataTable Calculatej2_1TwelveYearSystem(string dwdm, string tableName, ModelJTableMapping mapping );  
        DataTable GetAllColumnsByTableName(string dwdm, string tableName, ModelJTableMapping mapping, string WanZhong, string GaojiZhongXue, string PuTongChuzhong);

        /// <summary>
        /// Overload of the previous method with one more string, PuTongXiaoXue.
        /// </summary>
        DataTable GetAllColumnsByTableName(string dwdm, string tableName, ModelJTableMapping mapping, string WanZhong, string GaojiZhongXue, string PuTongChuzhong, string PuTongXiaoXue);

        /// <summary>
        /// 获取校验库 LookupJtableState表中对应的标识
        /// </summary>
        /// <param name="dqdm">选中的数据</param>
        /// <returns>数据状态</returns>
        bool GetDataState(string dqdm);

        /// <summary>
        /// 更新校验库 LookupJtableState表中对应的标识
        /// </summary>
        /// <param name="list">dqdms集合</param>
        int UpdateJtableState(List<string> list);

        /// <summary>
        /// 获取数据校验表中学校类型
        /// </summary>
        /// <param name="xxdm">该学校代码</param>
        DataTable GetSchoolToXXDM(string xxdm);

        /// <summary>
        /// Returns void, so no success flag comes back to the caller.
        /// </summary>
        void InsertJSDR(List<string> tablenames, List<string> list);

        DataTable GetAllDWDMBydqdm(string dqdm, string tableName, string[] lsgxdms, string[] xxlbdms, string[] xxdms);

        DataSet GetDifferentSchool(string dwdm, string[] dataTableNames);

        /// <summary>
        /// Takes the same filters as GetJTableByMapping, with lsgxdms here in place of lsgxdm, plus
        /// a single short zxxcflb.
        /// </summary>
        DataSet GetJTableMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms, short zxxcflb, bool wanzhongleiContains, ModelJTableMapping[] mappings);

        /// <summary>
        /// 更新学校j2_4字段
        /// </summary>
        void UpdateJ2_4hjColumn();
        /// <summary>
        /// Unpaged form of the dqdm and jtableType query in the GetValidDW overloads above.
        /// </summary>
        DataTable GetValidDW(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "");
        /// <summary>
        /// 根据区域代码返回该区域下数据校验表
        /// </summary>
        DataSet SelectJTableDataByDqdm(string dqdm, string jtableType);
    }
}
