/*
 * Builds and runs SQL Server statements against the validtip error table and its validtiptemp
 * working copy, overriding methods of MySqlDALValidTip. SelectDQ combines filter pieces from
 * ComboConditions with its own, joins unit and region names, then sorts and optionally pages the
 * result. The other methods read rows that carry tip content, copy that content into validtiptemp,
 * create or empty validtiptemp, and delete formula errors for one unit. CopyTipContentToTemp
 * updates rows already in validtiptemp, so that table has to exist first, which CreateVaildTipTemp
 * ensures. Values passed through EscapeSql have their single quotes doubled before going into
 * quoted literals.
 */
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Beldevo.Year_2017_Rep.DataAccess.ValidTip
{

    /// <summary>
    /// 逻辑规则错误类
    /// </summary>
    public class SqlServerDALValidTip : MySqlDALValidTip
    {
        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null passes through as null; otherwise each single quote is doubled, so a'b becomes
            // a''b and stays inside one SQL string literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        ///  根据代码查询逻辑审核错误提示列表
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="sortColumnName">排序</param>
        /// <param name="isAsc">是否升序</param>
        /// <param name="limitIndex">起始索引</param>
        /// <param name="limitLength">返回条数</param>
        /// <param name="jbdms">部级单位代码集</param> 
        /// <param name="FormulaID">表间公式ID</param>
        /// <param name="dwdm"> 单位代码</param>
        /// <param name="ftype">公式类别 0=表内公式，1=表间公式 null所有</param>
        /// <param name="tipType">是否为提示  true提示 false不提示 null所有</param>
        /// <returns>符合要求错误集合</returns>
        public override ObservableCollection<ModelValidtip> SelectDQ(int? dYOption, string formulaRunIds, string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool? tipType = null, string table = "validtip")
        {
            #region sql varible init
            // The caller's column is matched case-insensitively against ModelValidtip.Properties.
            // Empty, null or unknown names fall back to dqdm, so ORDER BY only ever receives a
            // listed property name or dqdm.
            if (string.IsNullOrEmpty(sortColumnName) || !ModelValidtip.Properties.Contains(sortColumnName, StringComparer.OrdinalIgnoreCase))
            {
                sortColumnName = " dqdm ";
            }
            ObservableCollection<ModelValidtip> cols = new ObservableCollection<ModelValidtip>();

            StringBuilder sqlTemplate = new StringBuilder();
            List<string> conditionPiece = new List<string>();

            #endregion sql varible init
            // ComboConditions adds the jbdms, FormulaID, dwdm, ftype and tipType pieces to
            // conditionPiece. The pieces added below go into the same list, and all of them are
            // joined with AND.
            ComboConditions(conditionPiece, jbdms, FormulaID, dwdm, ftype, tipType);
            StringBuilder stbCondition = new StringBuilder();
            // The inner query numbers rows by dqdm,dwdm as num. The table argument chooses the
            // source table and defaults to validtip.
            stbCondition.AppendFormat("select ROW_NUMBER() OVER(ORDER BY dqdm,dwdm) AS num,* FROM " + " {0} ", table);

            if (!string.IsNullOrEmpty(dqdm))
            {
                // Prefix match: a dqdm of 11 keeps every row whose DQDM starts with 11.
                conditionPiece.Add(string.Format(" DQDM LIKE '{0}%' ", EscapeSql(dqdm)));
            }
            if (!string.IsNullOrEmpty(formulaRunIds))
            {
                // formulaRunIds is placed as-is inside IN (...), so it must already be a
                // comma-separated list such as 3,7,12.
                conditionPiece.Add(string.Format(" FormulaID in ({0}) ", formulaRunIds));
            }
            if (dYOption.HasValue)
            {
                conditionPiece.Add(string.Format(" DYOption = {0} ", dYOption));
            }
            if (conditionPiece.Count > 0)
            {
                stbCondition.AppendFormat(" WHERE {0}", string.Join(" and ", conditionPiece));
            }
            string sqlCondition = stbCondition.ToString();
            // Paging is used only for a positive length below Int32.MaxValue. Zero, a negative
            // length or Int32.MaxValue returns every matching row.
            bool paged = limitLength > 0 && limitLength != Int32.MaxValue;
            #region 对错误排序
            //只关联大学和省份 减少IO压力
            StringBuilder sqlJoinBigUniver = new StringBuilder();
            // Unit-level rows (DWOption=0) take the school name as DWMC and school codes from
            // schoolinfo. The inner joins drop rows that have no matching school or region.
            sqlJoinBigUniver.AppendFormat("SELECT v.*,s.XXMC AS DWMC,r.DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM FROM ({0}) AS v JOIN schoolinfo s ON v.DWDM=s.XXDM JOIN regioninfo r ON v.DQDM=r.DQDM WHERE DWOption=0 ", sqlCondition);
            StringBuilder sqlJoinProvince = new StringBuilder();
            // Region-level rows (DWOption=1) use the region name as DWMC, Reserved as LSGXDM and
            // zero for the two school codes, so both halves of the UNION ALL have the same
            // columns. Rows with any other DWOption appear in neither half.
            sqlJoinProvince.AppendFormat("SELECT v.*,r.DQMC AS DWMC,r.DQMC,CAST(v.Reserved as SMALLINT) AS LSGXDM,CAST(0 as SMALLINT) AS XXLBDM,CAST(0 as SMALLINT) AS CXFLDM FROM ({0}) AS v " +
                " JOIN regioninfo r ON v.DQDM=r.DQDM WHERE DWOption=1  ", sqlCondition);
            StringBuilder sortStb = new StringBuilder();
            /*公式错误的按照 Freslut  强制类型转换  变为字符相加*/
            if (sortColumnName.Contains("Fresult"))
            {
                // Contains is case-sensitive here, so only a caller value spelled with Fresult is
                // swapped for the cast, and sorting then uses the text form of Fresult.
                sortColumnName = "cast(Fresult AS VARCHAR(MAX))";
            }
            sortStb.AppendFormat(" ORDER BY {0} {1}", sortColumnName, isAsc ? "ASC" : "DESC");
            // Paged queries number the union by the requested sort inside ROW_NUMBER and filter on
            // that number outside. Unpaged queries wrap the union and append ORDER BY at the end.
            sqlTemplate.Append(paged ? "SELECT * FROM (select ROW_NUMBER() OVER(" + sortStb.ToString() + ") AS rowNum,* from ( " : "select * from ( ");
            sqlTemplate.Append(sqlJoinBigUniver.ToString());
            sqlTemplate.Append(" UNION ALL ");
            sqlTemplate.Append(sqlJoinProvince.ToString());
            sqlTemplate.Append(" ) as t");
            if (paged)
            {
                // Worked case: limitIndex 20 and limitLength 10 keep rowNum 21 to 30, which is the
                // zero-based index range 20 to 29, returned in sort order.
                sqlTemplate.AppendFormat(") as dt WHERE dt.rowNum>={0} AND dt.rowNum<{1} ORDER BY dt.rowNum", limitIndex + 1, limitIndex + 1 + limitLength);
            }
            else
            {
                sqlTemplate.Append(sortStb.ToString());
            }
            #endregion
            // Each reader row becomes one ModelValidtip. No match yields an empty collection,
            // never null.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sqlTemplate.ToString()))
            {
                while (reader.Read())
                {
                    cols.Add(new ModelValidtip(reader));
                }
            }
            return cols;
        }


        /// <summary>
        /// 将错误表里面根据地区代码查询  符合含有tipcontentne的保存到模板类
        /// </summary>
        /// <param name="DWDM">地区代码</param>
        /// <returns></returns>
        protected override DataTable GetCachedTableHaveTipContent(string DWDM)
        {
            //定义模板
            string SQLValidTip = string.Format("SELECT ZXXCFXXLB,GJCF,Reserved,FormulaID,tipContent FROM validtip WHERE validtip.DWDM='{0}' AND  LEN(validtip.TipContent) >=1 ", EscapeSql(DWDM));
            // Returns the key columns and tipContent for one DWDM. SQL Server's LEN ignores
            // trailing spaces, so content made only of spaces is left out.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, SQLValidTip, null);
        }

        /// <summary>
        /// 将错误提示信息从validtip 表重新转实体 临时表 为错误排序
        /// </summary>
        /// <param name="dqdm"></param>
        public override bool CopyTipContentToTemp(string dqdm,string dwdm="")
        {
            StringBuilder value = new StringBuilder();
            // Copies TipContent from validtip to validtiptemp rows that match on all five key
            // columns, taking only FType=2 source rows with non-empty content.
            value.Append("UPDATE tv SET tv.TipContent=ov.TipContent from " +
             " validtiptemp tv join " +
             " validtip ov on tv.DWDM=ov.DWDM AND tv.ZXXCFXXLB=ov.ZXXCFXXLB " +
             " AND tv.GJCF=ov.GJCF AND tv.Reserved=ov.Reserved AND tv.FormulaID=ov.FormulaID " +
             "WHERE ov.FType=2 AND ov.TipContent<>'' ");
            // A given dwdm takes priority over the region prefix. With no dwdm, every unit under
            // the dqdm prefix is updated.
            if (string.IsNullOrEmpty(dwdm))
            {
                value.AppendFormat(" and ov.DQDM like '{0}%'", EscapeSql(dqdm));
            }
            else
            {
                value.AppendFormat(" and ov.DWDM= '{0}'", EscapeSql(dwdm));
            }
            // True only when at least one temp row was updated. No matching rows gives false.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(value.ToString()) > 0;
        }
        /// <summary>
        /// 创建临时表
        /// </summary>
        /// <returns></returns>
        public override bool CreateVaildTipTemp()
        {
            // The table is created only if it is missing, as an empty copy of validtip's columns
            // (WHERE 1=2 copies no rows), with a primary key on the five match columns. The
            // constraint name gets a hyphen-free GUID so each creation has a distinct name.
            // TRUNCATE runs on every call, so existing temp rows are always cleared.
            string sql = string.Format("if not exists(select * from dbo.SysObjects where type='U' and name='validtiptemp')" +
                " begin select * into dbo.validtiptemp FROM dbo.validtip WHERE 1=2;" +
                "alter table dbo.validtiptemp add constraint pk_{0} primary key (DWDM,ZXXCFXXLB,GJCF,Reserved,FormulaID);end " +
                "truncate table dbo.validtiptemp;",
                Guid.NewGuid().ToString().Replace("-", ""));
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(sql) > 0;

        }

        /// <summary>
        /// 查询错误表中该单位有内容的提示
        /// </summary>
        /// <param name="dwdm">单位代码</param>
        /// <returns></returns>
        public override DataTable GetDateHaseTipContentByDWDM(string dwdm)
        {
            //定义模板
            string SQLValidTip = string.Format("SELECT  DWDM, ZXXCFXXLB,GJCF,Reserved,FormulaID,tipContent FROM validtip WHERE validtip.DWDM='{0}' and LEN(tipContent)>0", EscapeSql(dwdm));
            // Same filter as GetCachedTableHaveTipContent, but DWDM is also in the result.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, SQLValidTip, null);
        }

        /// <summary>
        /// 删除单位某系统表间公式计算错误提示 ,_FormulaIds为NULL时候或者为空，默认全部删除。
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="_FormulaIds"> 以逗号隔开的公式ID字符</param>
        /// <returns></returns>
        public override bool DeleteSystemFormula(string dwdm, string _FormulaIds)
        {
            string sql = string.Empty;
            // Only DYOption=1 rows of this unit are removed. Without _FormulaIds, all of them go;
            // otherwise the ids are inserted as-is into the IN list, e.g. 4,9.
            sql = string.Format("delete from validtip where  DWDM = '{0}' and DYOption=1 ", EscapeSql(dwdm));
            if (!string.IsNullOrEmpty(_FormulaIds))
            {
                sql += string.Format("AND FormulaID in({0}) ", _FormulaIds);
            }
            // True when at least one row was deleted.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0;
           
        }
    }
}
