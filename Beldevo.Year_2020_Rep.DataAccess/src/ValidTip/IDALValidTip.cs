/*
 * Declares data access for validation tip records. It covers bulk insert and update from
 * ModelValidtip lists, filtered paged queries with matching count queries, deletes by unit, region
 * or formula, and work with a temporary tip table. Most query and count members take an optional
 * table name that defaults to "validtip", so the same calls can target another table. The two
 * deletes that take a DbTransaction run inside the caller's transaction; the other deletes take
 * none.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using IxvoLia.Model;
using System.Data.Common;
using IxvoLia.Model.Enums;
using Beldevo.Year_2020_Rep.Model.Enums;

namespace Beldevo.Year_2020_Rep.DataAccess.ValidTip
{
    /// <summary>
    /// 日期: 2015-03-24
    /// 描述: 抽象访问ValidTip数据表的数据校验提示访问接口
    /// </summary>
    public interface IDALValidTip
    {
        /// <summary>
        /// Takes the tip models and the formula IDs as separate lists and reports the outcome as a
        /// bool.
        /// </summary>
        bool UpdateModelValidtipList(List<ModelValidtip> __ModelValidtip, List<string> _FormulaIds);
        /// <summary>
        /// 插入提示信息
        /// </summary>
        bool InsertModelValidtipListFromDbTipContent(List<ModelValidtip> __ModelValidtip);
        /// <summary>
        /// 插入提示信息
        /// </summary>
        bool InsertModelValidtipListFromDbTipContentTempCheck(List<ModelValidtip> __ModelValidtip, List<ModelValidtip> AllModelModelValidtipList, object obj);

        /// <summary>
        /// 更新Tipcontent
        /// </summary>
        bool UpdateTipContent(ModelValidtip item, string newTipContent);


        /// <summary>
        /// 日期: 2015-03-24
        /// 描述: 根据上传的查询条件来输出符合条件的记录
        /// </summary>
        ObservableCollection<ModelValidtip> Select(string formulaRunIds, string dwdm, string sortColumnName,
                                                   bool isAsc, int limitIndex, int limitLength, int? zxxcfxxlb = null,
                                                   int? gjcf = null, int? ftype = null, bool? tipType = null, int? Reserved=null, string table = "validtip");

        /// <summary>
        /// 日期: 2015-03-24
        /// 描述: 根据上传的查询条件来输出符合条件的总数
        /// </summary>
        int Count(string formulaRunIds, string dwdm, int? zxxcfxxlb = null, int? gjcf = null, int? ftype = null, bool? tipType = null, int? Reserved=null,string table = "validtip");

        /// <summary>
        /// 日期: 2015-05-10
        /// 描述: 根据上传的查询条件来输出符合条件的记录
        /// </summary>
        ObservableCollection<ModelValidtip> SelectDQ(int? dYOption, string formulaRunIds, string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool? tipType = null, string table = "validtip");

        /// <summary>
        /// 日期: 2015-05-10
        /// 描述: 根据上传的查询条件来输出符合条件的记录总数
        ///     <param name="dqdm">地区代码不为空时 进行按地区查询否则按条件长按学校查询</param>
        /// 输出:
        ///     <value>总数</value>
        /// </summary>
        int CountDQ(int? dYOption, string formulaRunIds, string dqdm, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool? tipType = null, string table = "validtip");

        /// <summary>
        /// 日期: 2015-03-24
        /// 描述: 根据单位代码删除对应记录
        /// </summary>
        bool DeleteByDWDM(string DWDM, string _FormulaIds);

        /// <summary>
        /// Only the transaction and dwdm are required. dataDBName defaults to empty, and the
        /// formula-ID string and JBDM default to null.
        /// </summary>
        bool Delete(DbTransaction trans, string dwdm, string dataDBName = "", string _FormulaIds = null, string JBDM = null);

        //删除单个系统公式的错误记录
        bool DeleteSystemFormula(string dwdm, string _FormulaIds);

        /// <summary>
        /// 根据地州代码删除校验提示
        /// </summary>
        /// <param name="trans">事务</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="vaildateRange">校验范围</param>
        /// <param name="dataDBName">数据库名称</param>
        bool DeleteByDQDM(DbTransaction trans, string dqdm, List<string> vaildateRange=null, string dataDBName = "");

        /// <summary>
        /// 根据区域代码查询出相对应的单位代码集合
        /// </summary>
        DataTable SelectDistinctDW(string dqdm, string[] jbdms = null, int? ftype = null, bool? tipType = null);

        /// <summary>
        /// Unlike SelectDistinctDW, it also takes dYOption, matching the SelectDQ and CountDQ
        /// queries.
        /// </summary>
        DataTable SelectDistinctFormula(int? dYOption, string dqdm, string[] jbdms = null, int? ftype = null, bool? tipType = null);

        /// <summary>
        /// CreateVaildTipTemp, CopyTipContentToTemp and CopyDataFromTemp work with the temporary
        /// tip table. Each reports a bool, and none takes a transaction.
        /// </summary>
        bool CopyTipContentToTemp(string dqdm, string dwdm);

        bool CreateVaildTipTemp();

        DataTable GetDateHaseTipContentByDWDM(string dwdm);
        DataTable GetDatTable();

        bool CopyDataFromTemp();

        void RemoveFTableData(string dwdm);

        void DeleteSystemFormulaValidtipTipContentHasValue();

        /// <summary>
        /// Formula IDs come in here as one string, whereas UpdateModelValidtipList takes them as a
        /// List&lt;string&gt;.
        /// </summary>
        bool DeleteSystemFormulaNotInFormulaIds(string formulaIds);


        /// <summary>
        /// The bool carries the outcome, and the built SQL comes back through the ref string. The
        /// ref string also carries in whatever value the caller held before the call.
        /// </summary>
        bool GetInsertValidtipsSql(string tableName, List<ModelValidtip> modelValidtipList, List<string> formulaIds, ref string sql);

        /// <summary>
        /// Takes the validation type, whether custom formula items exist, the current region code
        /// and the JTable types, and returns nothing.
        /// </summary>
        void FinalReorganizeValidTips(ValidTypeOptions validType, bool existsCustomFormulaItems, string curDQDM, List<string> jtableTypes);
    }
}
