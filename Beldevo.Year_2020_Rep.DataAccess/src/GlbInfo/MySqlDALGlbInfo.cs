/*
 * Builds MySQL query text for annual statistical report tables and returns the results as
 * DataTables or model collections through SqlHelper.DataBaseHelper. Most query methods take four
 * inputs: a region code prefix dqdm, where "00" means no region filter; a report level that picks
 * which levelnum rows are kept; a row number xuhao; and an lsjbdm value or condition. They then
 * join regioninfo, and schoolinfo when school rows are wanted, to supply a display name. The XZHZ
 * methods also call GetXianAttributeCondition, which appends its parameters to the caller's list,
 * so the attribute, region and school filters share one parameter array. The remaining methods
 * read report metadata from glbflinfo and glbzbinfo in the database named by SqlHelper.DBMainName.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;

using IxvoLia.Model;
using MySql.Data.MySqlClient;
using SqlHelper = IxvoLia.DataAccess.SqlHelper;

namespace Beldevo.Year_2020_Rep.DataAccess.GlbInfo
{
    /// <summary>
    /// Implements IDALGlbInfo for MySQL. It holds no fields, so each call builds its own query text
    /// and parameters and hands them straight to SqlHelper.DataBaseHelper.
    /// </summary>
    public class MySqlDALGlbInfo: IDALGlbInfo
    {
        /// <summary>
        /// 创建查询参数
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="value">参数值</param>
        /// <returns></returns>
        private static DbParameter CreateParameter(string name, string value)
        {
            // A null value is sent as an empty string. A prefix test LIKE concat(@dqdm,'%') then
            // becomes LIKE '%' and matches every code, and the methods below that skip their own
            // null check rely on this.
            return new MySqlParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// 取得DataTable数据
        /// </summary>
        /// <param name="tableName">统计表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="rowNum">行数</param>
        /// <param name="levelNum">统计年报级别(0代表县级;1代表市级;2代表省级，3代表国家级)</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <returns></returns>
        public DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm)
        {
            // A null or empty code yields null instead of a table, so callers must pass "00" to
            // ask for every region.
            if (string.IsNullOrEmpty(dqdm))
                return null;

            string querySql = string.Empty;
            // Levels 0, 1 and 2 share one base query and differ only in the appended levelnum
            // filter. A negative levelNum also takes this branch but gets no level filter.
            if (levelNum < 3)
            {
                // The literal "00" drops the region filter. Any other code keeps only rows whose
                // dqdm starts with it, e.g. "3301" keeps rows coded "330102…".
                querySql = dqdm == "00" ?
                    string.Format(@"SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  ", tableName, rowNum, lsjbdm)
                    : string.Format(@"SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like concat(@dqdm,'%') ) and z.xuhao={1} and z.lsjbdm={2} ", tableName, rowNum, lsjbdm);

                //地县级报表
                if (levelNum == 0)
                {
                    // With "00" the levelnum=-1 rows are kept as well; with a real region prefix
                    // only levelnum 0 rows remain.
                    querySql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=-1) " : " and z.levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    // Besides levelnum 0 and 1, this lets through codes whose last seven
                    // characters are zeros and whose third and fourth characters are '00', e.g.
                    // '110000000'. For a region prefix the trailing AND z.dwdm='' is joined by AND
                    // to the whole WHERE clause, so only rows with an empty dwdm come back.
                    querySql += dqdm == "00" ? " and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) "
                                             : " and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) AND z.dwdm=''"; 
                }
                else if (levelNum == 2)
                {
                    // Level 2 widens the set to levelnum 0, 1 and 2, plus -1 when all regions are
                    // asked for.
                    querySql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ";
                }

                // The ordering is appended only inside this branch; the level 3 and level 4
                // queries carry their own ORDER BY.
                querySql += " order by z.dqdm asc";
            }
            //省级、国家级报表
            else if (levelNum == 3)
            {
                // For a region prefix, the level 3 query also takes codes that start with the
                // first six characters of dqdm followed by '99'. For example, dqdm '330102' adds
                // the pattern '33010299%'. With "00", every levelnum from -1 to 3 is kept.
                querySql = dqdm == "00" ?
                    string.Format(@"SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2} and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3 )  order by z.dqdm asc  ", tableName, rowNum, lsjbdm)
                    : string.Format(@"SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like concat(@dqdm,'%') or z.dqdm like concat_ws('',substring(@dqdm, 1, 6),'99%')) and z.xuhao={1} and z.lsjbdm={2} and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3)  order by z.dqdm asc  ", tableName, rowNum, lsjbdm);
            }
            else if (levelNum == 4)
            {
                // Level 4 applies no levelnum filter and left-joins schoolinfo on dwdm. Rows with
                // levelnum 4 show the school name xxmc as dqmc, other rows keep the region name,
                // and rows without a matching school still appear. Rows are sorted by code, then
                // level, then dwdm.
                querySql = dqdm == "00" ?
                    string.Format(@"SELECT z.*,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and z.lsjbdm={2} order by z.dqdm asc,z.levelnum,z.dwdm asc ", tableName, rowNum, lsjbdm)
                    : string.Format(@"SELECT z.*,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like concat(@dqdm,'%') or z.dqdm like concat_ws('',substring(@dqdm, 1, 6),'99%')) and z.xuhao={1} and z.lsjbdm={2} order by z.dqdm asc,z.levelnum,z.dwdm asc ", tableName, rowNum, lsjbdm);
            }

            // Only @dqdm is bound; tableName, rowNum and lsjbdm are already formatted into the
            // text. The "00" queries do not reference @dqdm, so the bound value has no effect
            // there.
            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, querySql, new DbParameter[] { CreateParameter("@dqdm", dqdm) });
        }

        /// <summary>
        /// 取得DataTable数据
        /// </summary>
        /// <param name="tableName">统计表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="rowNum">行数</param>
        /// <param name="levelNum">统计年报级别(0代表县级;1代表市级;2代表省级，3代表国家级)</param>
        /// <param name="lsjbdmCondition">历史级别代码</param>
        /// <returns></returns>
        public DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, string lsjbdmCondition)
        {
            // Same null or empty guard as the int overload; this overload differs in taking lsjbdm
            // as a SQL boolean expression rather than a single value.
            if (string.IsNullOrEmpty(dqdm))
                return null;

            string querySql = string.Empty;
            // lsjbdmCondition is placed verbatim inside parentheses. It must therefore be a
            // complete boolean expression over the table's columns, and it lets one query read
            // several lsjbdm values.
            if (levelNum < 3)
            {
                querySql = dqdm == "00" ?
                    string.Format(@"SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and ({2})  ", tableName, rowNum, lsjbdmCondition)
                    : string.Format(@"SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like concat(@dqdm,'%') ) and z.xuhao={1} and ({2}) ", tableName, rowNum, lsjbdmCondition);

                //地县级报表
                if (levelNum == 0)
                {
                    // Same level 0 rule as the int overload: the -1 rows are added only when all
                    // regions are requested.
                    querySql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=-1) " : " and z.levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    // Same level 1 rule as the int overload, including the empty-dwdm requirement
                    // for a region prefix.
                    querySql += dqdm == "00" ? " and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) "
                                             : " and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) AND z.dwdm=''";
                }
                else if (levelNum == 2)
                {
                    querySql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ";
                }

                // Ordering by lsjbdm first keeps the rows of each lsjbdm value together, with
                // codes ascending inside each group.
                querySql += " order by lsjbdm asc, z.dqdm asc";
            }
            //省级、国家级报表
            else if (levelNum == 3)
            {
                // Same region and '99' rules as the int overload's level 3 query, with the lsjbdm
                // condition in place of a single value.
                querySql = dqdm == "00" ?
                    string.Format(@"SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and ({2}) and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3 )  order by lsjbdm asc, z.dqdm asc  ", tableName, rowNum, lsjbdmCondition)
                    : string.Format(@"SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like concat(@dqdm,'%') or z.dqdm like concat_ws('',substring(@dqdm, 1, 6),'99%')) and z.xuhao={1} and ({2}) and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3)  order by lsjbdm asc, z.dqdm asc  ", tableName, rowNum, lsjbdmCondition);
            }
            else if (levelNum == 4)
            {
                // Level 4 again names school rows from schoolinfo and sorts by lsjbdm, code,
                // level, then dwdm.
                querySql = dqdm == "00" ?
                    string.Format(@"SELECT z.*,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and ({2}) order by lsjbdm asc,z.dqdm asc,z.levelnum asc,z.dwdm asc ", tableName, rowNum, lsjbdmCondition)
                    : string.Format(@"SELECT z.*,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like concat(@dqdm,'%') or z.dqdm like concat_ws('',substring(@dqdm, 1, 6),'99%')) and z.xuhao={1} and ({2}) order by lsjbdm asc, z.dqdm asc,z.levelnum asc,z.dwdm asc ", tableName, rowNum, lsjbdmCondition);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, querySql, new DbParameter[] { CreateParameter("@dqdm", dqdm) });
        }

        /// <summary>
        /// 取得DataTable数据
        /// </summary>
        /// <param name="tableName">统计表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="rowNum">行数</param>
        /// <param name="levelNum">统计年报级别(0代表县级;1代表市级;2代表省级，3代表国家级)</param>
        /// <param name="lsjbdm">历史级别</param>
        /// <returns></returns>
        public DataTable SelectDataTableByDataBaseName(string dataBaseName, string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm)
        {
            // Same null guard. Here every table name, regioninfo included, is qualified with
            // dataBaseName, so the query reads from that database instead of the connection's
            // default one.
            if (string.IsNullOrEmpty(dqdm))
                return null;

            // Unlike SelectDataTable, one base query serves every level, and level 3 uses only the
            // plain prefix test, without the extra '99' codes.
            string querySql = dqdm == "00" ?
                    string.Format(@"SELECT z.*,r.dqmc FROM {3}.{0} z join {3}.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  ", tableName, rowNum, lsjbdm, dataBaseName)
                    : string.Format(@"SELECT z.*,r.dqmc FROM {3}.{0} z join {3}.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like concat(@dqdm,'%') ) and z.xuhao={1} and z.lsjbdm={2} ", tableName, rowNum, lsjbdm, dataBaseName);

            //地县级报表
            if (levelNum == 0)
            {
                querySql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=-1) " : " and z.levelnum=0 ";
            }
            else if (levelNum == 1)
            {
                // For a region prefix, this level 1 filter has no dwdm='' test, unlike
                // SelectDataTable.
                querySql += dqdm == "00" ? " and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) "
                                         : " and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00'))";
            }
            else if (levelNum == 2)
            {
                querySql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ";
            }
            //省级、国家级报表
            else if (levelNum == 3)
            {
                // A levelNum of 4 or more matches no branch here, so it runs with no levelnum
                // filter at all.
                querySql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3) ";
            }

            querySql += " order by z.dqdm asc";

            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, querySql, new DbParameter[] { CreateParameter("@dqdm", dqdm) });
        }

        /// <summary>
        /// 取得dataReader数据
        /// </summary>
        /// <param name="tableName">统计表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dr">数据读取器</param>
        /// <param name="count">总行数</param>
        public System.Data.DataTable SelectDataTableAndDbDataReaderForDBF(string tableName, string dqdm, out System.Data.Common.DbDataReader dr, out int count)
        {
            // Turning "00" into an empty prefix makes the LIKE test match every code, because
            // CreateParameter sends the empty string as it is.
            if (dqdm == "00")
                dqdm = string.Empty;

            // With the prefix from the step above, the second format is the one used. No xuhao or
            // lsjbdm filter is applied, so every row under the prefix is read.
            string querySql = dqdm == "00" ?
                    string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm ", tableName)
                    : string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like concat(@dqdm,'%') )", tableName);

            // Rows come ordered by row number first, then by region code, then by lsjbdm.
            querySql += " order by z.xuhao, z.dqdm, z.lsjbdm asc";

            // The out parameters are not used for reading: dr is always null and count is always
            // 0, and the rows come back only in the returned DataTable.
            dr = null;
            count = 0;

            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, querySql, new DbParameter[] { CreateParameter("@dqdm", dqdm) });
        }

        /// <summary>
        /// 取得DataTable数据
        /// </summary>
        /// <param name="tableName">统计表名</param>
        /// <param name="dqdms">地区代码</param>
        /// <param name="rowNum">行数</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <param name="xxLngh">学校类别代码</param>
        /// <param name="levelNum">统计年报级别(0代表县级;1代表市级;2代表省级，3代表国家级)</param>
        /// <remarks>modified by 20131101：xzhz tab add xian attr filter condition</remarks>
        public System.Data.DataTable SelectDataTableForXZHZ(string tableName, string[] dqdms, int rowNum, int lsjbdm, string xxdms, string xxlbdms, int levelNum, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk)
        {
            // A null or empty code array returns null. An array whose first entry is "00" still
            // runs, just with no region filter.
            if ((dqdms == null) || (dqdms.Length == 0))
                return null;

            // This list gathers every parameter in one place: the region codes, the school codes,
            // the school categories and the ones GetXianAttributeCondition adds. It is sent as a
            // single array at the end.
            List<DbParameter> parameters = new List<DbParameter>();
            string querySql = string.Empty;
            // A school code list, a category list or level 4 switches to the query that left-joins
            // schoolinfo and exposes s.xxdm and s.xxlbdm. The outer school filter further down
            // refers to these columns, so these two conditions must stay in step.
            if (!string.IsNullOrEmpty(xxdms) || !string.IsNullOrEmpty(xxlbdms) || levelNum == 4) //limit the school
            {
                #region  querySql
                // z.levelnum<={3} keeps every level up to the requested one; for example, levelNum
                // 2 keeps rows at level 2, 1, 0 and below.
                querySql = string.Format(@"SELECT z.*,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc,s.xxdm,s.xxlbdm FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and z.lsjbdm={2} and z.levelnum<={3} ", tableName, rowNum, lsjbdm, levelNum);
                #endregion
            }
            else
            {


                // Without school filters, schoolinfo is not joined and every row is named from
                // regioninfo.
                querySql = string.Format(@"SELECT r.dqmc,z.* FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2} and z.levelnum<={3} ", tableName, rowNum, lsjbdm, levelNum);
            }

            #region  add occupation attr filter condition
            // The attribute text is built before the region loop so it can take the place of the
            // level limit. Its parameters go into the shared list here, whatever levelNum is.
            string attrCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, parameters);
            if (!string.IsNullOrEmpty(attrCondition))
            {
                // The Replace must match the text formatted above exactly ("and z.levelnum<=2"),
                // because it removes the plain level limit before the attribute-aware one is
                // appended. Any change to either string must keep the two identical.
                if (levelNum == 2) //si de father is comparative one
                {
                    // Because AND binds tighter than OR, a row passes in any of three cases: it is
                    // level 2 and meets the attributes, its code has '00000' at positions 5 to 9,
                    // or its level is 1 or lower.
                    querySql = querySql.Replace("and z.levelnum<=2", "") + string.Format(" and ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') or z.levelnum<=1)", attrCondition);
                }
                else if (levelNum == 3) //shi de father is comparative one
                {
                    // Level 3 rows are kept when exactly one regioninfo row has the first six
                    // characters of their code as dqdm and also meets the attributes. For example,
                    // a row coded '330102001' is checked against region '330102'.
                    querySql = querySql.Replace("and z.levelnum<=3", "") + string.Format(" and ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR (z.levelnum=3 and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", attrCondition);
                }
                else if (levelNum == 4) //xian de father is comparative one
                {
                    // Level 4 applies the same parent test to both level 3 and level 4 rows. For
                    // levelNum 0, 1 or any other value, the attribute text is not added to the
                    // query.
                    querySql = querySql.Replace("and z.levelnum<=4", "") + string.Format(" and ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR ((z.levelnum=3 or z.levelnum=4) and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", attrCondition);
                }
            }
            #endregion

            int i = 0;
            // Each code adds a prefix test bound as @dqdm0, @dqdm1, and so on, all joined by OR
            // inside one parenthesized group. The loop stops at the first "00", so codes after it
            // are ignored and a leading "00" leaves no region filter.
            foreach (var item in dqdms)
            {
                if (item == "00")
                    break;

                querySql += i == 0 ? string.Format(" and (z.dqdm like concat(@dqdm{0},'%') ", i) : string.Format(" or z.dqdm like concat(@dqdm{0},'%') ", i);
                parameters.Add(CreateParameter("@dqdm" + i, item));
                i++;
            }

            // The group is closed only if it was opened, that is, when at least one code came
            // before any "00".
            if (i > 0)
            {
                querySql += ") ";
            }

            // This ORDER BY sits inside text that may later be wrapped as a derived table, in
            // which case the outer query sets its own order.
            querySql += " order by z.dqdm asc,z.levelnum asc,z.dwdm asc";

            string schCondition = string.Empty;
            string schLxCondition = string.Empty;

            if (!string.IsNullOrEmpty(xxdms))
            {
                // Codes are split on ASCII or full-width commas, with empty entries dropped. For
                // example, "1001,1002" binds @xxdm0='1001' and @xxdm1='1002' and yields (
                // result.xxdm=@xxdm0 or result.xxdm=@xxdm1 ).
                var schArray = xxdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int m = 0; m < schArray.Length; ++m)
                {
                    parameters.Add(CreateParameter("@xxdm" + m, schArray[m]));
                    schArray[m] = string.Format(" result.xxdm=@xxdm{0} ", m);
                }
                schCondition = string.Format("  ({0}) ", string.Join(" or ", schArray));
            }

            if (!string.IsNullOrEmpty(xxlbdms))
            {
                // Categories are split the same way and bound as @xxlbdm0, @xxlbdm1, and so on,
                // matched against result.xxlbdm.
                var schLxArray = xxlbdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int m = 0; m < schLxArray.Length; ++m)
                {
                    parameters.Add(CreateParameter("@xxlbdm" + m, schLxArray[m]));
                    schLxArray[m] = string.Format(" result.xxlbdm=@xxlbdm{0} ", m);
                }
                // The category group gets a leading "and" only when a school code group comes
                // before it, so a row must match both lists when both are given.
                if (string.IsNullOrEmpty(schCondition))
                {
                    schLxCondition = string.Format("  ({0}) ", string.Join(" or ", schLxArray));
                }
                else
                {
                    schLxCondition = string.Format(" and ({0}) ", string.Join(" or ", schLxArray));
                }
            }

            if (!string.IsNullOrEmpty(schCondition) || !string.IsNullOrEmpty(schLxCondition))
            {
                // The inner query becomes a derived table named result. Because AND binds tighter
                // than OR, rows whose XXDM is null, meaning the schoolinfo join found no school
                // for them, are kept whatever the school filters say.
                querySql = string.Format(" select * from ({0}) as result where {1} {2} OR result.XXDM is NULL order by result.dqdm asc,result.levelnum asc ", querySql, schCondition, schLxCondition);
            }

            // The one parameter array holds the region, attribute and school parameters, whichever
            // of them were added.
            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, querySql, parameters.ToArray());
        }


        /// <summary>
        /// 获得县市属性条件
        /// <remarks>added by 20131029</remarks>
        /// </summary>
        /// <param name="xzqh"></param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <param name="parameters">条件使用的查询参数</param>
        /// <returns></returns>
        private string GetXianAttributeCondition(string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, List<DbParameter> parameters)
        {
            // Builds one parenthesized OR group per attribute and joins the groups with "and". An
            // attribute that is null, empty or the literal "全部" adds nothing.
            string condition = string.Empty;
            // Values are split on ASCII or full-width semicolons, and empty entries are dropped.
            string[] splitChar = new string[] { ";", "；" };

            #region 行政区划
            if (!string.IsNullOrEmpty(xzqh) && xzqh != "全部")
            {
                // Each value becomes column=@columnN with its own parameter, numbered from 0 for
                // each attribute. The different name prefixes keep these apart from the caller's
                // @dqdm and @xxdm parameters.
                string[] xzqhArr = xzqh.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xzqhArr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( xzqh=@xzqh{0} ", i);
                    }
                    else
                    {
                        condition += string.Format(" or xzqh=@xzqh{0} ", i);
                    }
                    parameters.Add(CreateParameter("@xzqh" + i, xzqhArr[i]));
                }
                condition += ")";
            }
            #endregion

            #region 县市名字

            // At this point condition is either empty or ends with ")", so a plain non-empty test
            // is enough. The later groups also check for a trailing "and", because a skipped
            // attribute leaves its separator in place.
            if (!string.IsNullOrEmpty(condition))
            {
                condition += " and";
            }

            if (!string.IsNullOrEmpty(sxmz) && sxmz != "全部")
            {
                string[] sxmzArr = sxmz.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < sxmzArr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( sxmz=@sxmz{0} ", i);
                    }
                    else
                    {
                        condition += string.Format(" or sxmz=@sxmz{0} ", i);
                    }
                    parameters.Add(CreateParameter("@sxmz" + i, sxmzArr[i]));
                }
                condition += ")";

            }

            #endregion

            #region gmlq

            // Appends the separator only when a group exists and no separator is pending, so
            // skipped attributes do not stack several "and" words.
            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }

            if (!string.IsNullOrEmpty(gmlq) && gmlq != "全部")
            {

                string[] gmlqArr = gmlq.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < gmlqArr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( gmlq=@gmlq{0} ", i);
                    }
                    else
                    {
                        condition += string.Format(" or gmlq=@gmlq{0} ", i);
                    }
                    parameters.Add(CreateParameter("@gmlq" + i, gmlqArr[i]));
                }
                condition += ")";
            }
            #endregion

            #region bjsx

            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }

            if (!string.IsNullOrEmpty(bjsx) && bjsx != "全部")
            {
                string[] bjsxArr = bjsx.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bjsxArr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( bjsx=@bjsx{0} ", i);
                    }
                    else
                    {
                        condition += string.Format(" or bjsx=@bjsx{0} ", i);
                    }
                    parameters.Add(CreateParameter("@bjsx" + i, bjsxArr[i]));
                }
                condition += ")";

            }
            #endregion

            #region jjsx

            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }

            if (!string.IsNullOrEmpty(jjsx) && jjsx != "全部")
            {
                string[] jjsxArr = jjsx.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jjsxArr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( jjsx=@jjsx{0} ", i);
                    }
                    else
                    {
                        condition += string.Format(" or jjsx=@jjsx{0} ", i);
                    }
                    parameters.Add(CreateParameter("@jjsx" + i, jjsxArr[i]));
                }
                condition += ")";
            }
            #endregion

            #region lptk

            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }

            if (!string.IsNullOrEmpty(lptk) && lptk != "全部")
            {
                string[] lptkArr = lptk.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lptkArr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( lptk=@lptk{0} ", i);
                    }
                    else
                    {
                        condition += string.Format(" or lptk=@lptk{0} ", i);
                    }
                    parameters.Add(CreateParameter("@lptk" + i, lptkArr[i]));
                }
                condition += ")";

            }
            #endregion

            #region 去除末尾的and

            // Removes the separator left after the last group. For example, xzqh "A;B", sxmz "全部"
            // and gmlq "C" build "( xzqh=@xzqh0  or xzqh=@xzqh1 ) and( gmlq=@gmlq0 ) and". This
            // step trims it to "( xzqh=@xzqh0  or xzqh=@xzqh1 ) and( gmlq=@gmlq0 ) ", with three
            // parameters added.
            if (!string.IsNullOrEmpty(condition) && condition.EndsWith("and"))
            {
                condition = condition.Substring(0, condition.LastIndexOf("and"));
            }
            #endregion
            // An empty string means no attribute was chosen, and the callers then leave their
            // level limit unchanged.
            return condition;
        }



        /// <summary>
        /// 获取补充资料(调查数据),包含关联省市县城市属性条件
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, int lsjbdm)
        {
            // Only tables whose names start with z2 or z5, ignoring case, are read here. Any other
            // name, or null, returns null.
            if (string.IsNullOrEmpty(tableName) || (!tableName.ToLower().StartsWith("z2") && !tableName.ToLower().StartsWith("z5")))
            {
                return null;
            }

            string querySql = string.Empty;
            // z2 tables expose columns z01 to z09, and z5 tables z01 to z06.
            string subsql = tableName.ToLower().StartsWith("z2") ? " zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09 "
                                                                    : " zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06 ";
            // The supplementary rows are always read at xuhao 0. dqdm is not null-checked: a null
            // code is not "00", so it takes the prefix query and, sent as an empty string, matches
            // every code.
            if (levelNum != 4)
            {


                querySql = dqdm == "00" ?
                      string.Format(@"SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.lsjbdm,{2} FROM {0} zb join regioninfo r on zb.dqdm=r.dqdm where  zb.xuhao=0 and zb.lsjbdm={1}  ", tableName, lsjbdm, subsql)
                      : string.Format(@"SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.lsjbdm,{2} FROM {0} zb join regioninfo r on zb.dqdm=r.dqdm where  (zb.dqdm like concat(@dqdm,'%') ) and zb.xuhao=0 and zb.lsjbdm={1} ", tableName, lsjbdm, subsql);

                //地县级报表
                if (levelNum == 0)
                {
                    querySql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=-1) " : " and zb.levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    // Unlike SelectDataTable, the all-zero codes must also have levelnum 2 here,
                    // and no dwdm test is added.
                    querySql += dqdm == "00" ? " and ((zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=-1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00' AND zb.levelnum=2)) " : " and ((zb.levelnum=0 or zb.levelnum=1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00' AND zb.levelnum=2))";
                }
                else if (levelNum == 2)
                {
                    querySql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2) ";
                }
                else if (levelNum == 3)
                {
                    // Level 3 is handled in this branch with the plain prefix test, without the
                    // '99' codes.
                    querySql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3) ";
                }

                querySql += " order by zb.dqdm asc";
            }
            else
            {

                // Level 4 names school rows from schoolinfo as SelectDataTable does, with no
                // levelnum filter.
                querySql = dqdm == "00" ?
                        string.Format(@"SELECT zb.dqdm, if(zb.levelnum=4,s.xxmc,r.dqmc) as dqmc, zb.levelnum,zb.lsjbdm,{2} FROM ({0} zb join regioninfo r on zb.dqdm=r.dqdm) left join schoolinfo s on zb.dwdm=s.xxdm where zb.xuhao=0 and zb.lsjbdm={1} order by zb.dqdm asc,zb.levelnum asc,zb.dwdm asc ", tableName, lsjbdm, subsql)
                        : string.Format(@"SELECT zb.dqdm, if(zb.levelnum=4,s.xxmc,r.dqmc) as dqmc, zb.levelnum,zb.lsjbdm,{2} FROM ({0} zb join regioninfo r on zb.dqdm=r.dqdm) left join schoolinfo s on zb.dwdm=s.xxdm where (zb.dqdm like concat(@dqdm,'%') ) and zb.xuhao=0 and zb.lsjbdm={1} order by zb.dqdm asc,zb.levelnum asc,zb.dwdm asc ", tableName, lsjbdm, subsql);

            }

            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, querySql, new DbParameter[] { CreateParameter("@dqdm", dqdm) });
        }

        /// <summary>
        /// 获取补充资料(调查数据)
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, string lsjbdmCondition)
        {
            // Same table name guard and column choice as the int overload.
            if (string.IsNullOrEmpty(tableName) || (!tableName.ToLower().StartsWith("z2") && !tableName.ToLower().StartsWith("z5")))
            {
                return null;
            }

            string querySql = string.Empty;
            string subsql = tableName.ToLower().StartsWith("z2") ? " zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09 "
                                                                    : " zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06 ";
            if (levelNum != 4)
            {


                // lsjbdmCondition is inserted verbatim as a boolean expression, so one call can
                // select several lsjbdm values.
                querySql = dqdm == "00" ?
                      string.Format(@"SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.lsjbdm,{2} FROM {0} zb join regioninfo r on zb.dqdm=r.dqdm where  zb.xuhao=0 and ({1})  ", tableName, lsjbdmCondition, subsql)
                      : string.Format(@"SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.lsjbdm,{2} FROM {0} zb join regioninfo r on zb.dqdm=r.dqdm where  (zb.dqdm like concat(@dqdm,'%') ) and zb.xuhao=0 and ({1}) ", tableName, lsjbdmCondition, subsql);

                //地县级报表
                if (levelNum == 0)
                {
                    querySql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=-1) " : " and zb.levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    querySql += dqdm == "00" ? " and ((zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=-1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00' AND zb.levelnum=2)) " : " and ((zb.levelnum=0 or zb.levelnum=1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00' AND zb.levelnum=2))"; ;
                }
                else if (levelNum == 2)
                {
                    querySql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2) ";
                }
                else if (levelNum == 3)
                {
                    querySql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3) ";
                }

                // Sorting by lsjbdm first keeps the rows of each lsjbdm value together.
                querySql += " order by lsjbdm asc, zb.dqdm asc";
            }
            else
            {


                // Level 4 sorts by lsjbdm, code, level and dwdm, and names school rows from
                // schoolinfo.
                querySql = dqdm == "00" ?
                    string.Format(@"SELECT zb.dqdm, if(zb.levelnum=4,s.xxmc,r.dqmc) as dqmc, zb.levelnum,zb.lsjbdm,{2} FROM ({0} zb join regioninfo r on zb.dqdm=r.dqdm) left join schoolinfo s on zb.dwdm=s.xxdm where zb.xuhao=0 and ({1}) order by zb.lsjbdm asc, zb.dqdm asc,zb.levelnum asc,zb.dwdm asc ", tableName, lsjbdmCondition, subsql)
                    : string.Format(@"SELECT zb.dqdm, if(zb.levelnum=4,s.xxmc,r.dqmc) as dqmc, zb.levelnum,zb.lsjbdm,{2} FROM ({0} zb join regioninfo r on zb.dqdm=r.dqdm) left join schoolinfo s on zb.dwdm=s.xxdm where (zb.dqdm like concat(@dqdm,'%') ) and zb.xuhao=0 and ({1}) order by zb.lsjbdm asc, zb.dqdm asc,zb.levelnum asc,zb.dwdm asc ", tableName, lsjbdmCondition, subsql);

            }

            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, querySql, new DbParameter[] { CreateParameter("@dqdm", dqdm) });
        }

        /// <summary>
        /// 获得镇街零散数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdmArray"></param>
        /// <param name="xxLngh"></param>
        /// <param name="levelNum"></param>
        /// <returns></returns>
        public DataTable GetXZHZBuChongZiLiao(string tableName, string[] dqdmArray, int lsjbdm, string xxdms, string xxlbdms, int levelnum, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk)
        {
            // Returns null for a missing or empty code array, or for a table name that does not
            // start with z2 or z5.
            if ((dqdmArray == null) || (dqdmArray.Length == 0) || string.IsNullOrEmpty(tableName) || (!tableName.ToLower().StartsWith("z2") && !tableName.ToLower().StartsWith("z5")))
            {
                return null;
            }

            List<DbParameter> parameters = new List<DbParameter>();
            var querySql = string.Empty;
            string subsql = tableName.ToLower().StartsWith("z2") ? " z01,z02,z03,z04,z05,z06,z07,z08,z09 "
                                                                    : " z01,z02,z03,z04,z05,z06 ";

            // As in SelectDataTableForXZHZ, school filters or level 4 bring in schoolinfo. Here
            // the school filter is added directly to this WHERE clause through alias s, so it
            // depends on this branch being taken whenever xxdms or xxlbdms is set.
            if (!string.IsNullOrEmpty(xxdms) || !string.IsNullOrEmpty(xxlbdms) || levelnum == 4) //limit the school
            {
                #region  querySql
                // The text ends with "and ( " so that the region prefix tests appended below form
                // one OR group, which is closed further down.
                querySql = string.Format(@"SELECT z.dqdm,{3},z.levelnum,z.lsjbdm,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc,s.xxdm,s.xxlbdm FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao=0 and z.lsjbdm={1} and z.levelnum<={2} and ( ", tableName, lsjbdm, levelnum, subsql);
                #endregion
            }
            else
            {


                querySql = string.Format(@"SELECT z.dqdm,r.dqmc,z.levelnum,z.lsjbdm,{3} FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao=0 and z.lsjbdm={1} and z.levelnum<={2} and ( ", tableName, lsjbdm, levelnum, subsql);
            }

            #region  add occupation attr filter condition
            string attrCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, parameters);
            if (!string.IsNullOrEmpty(attrCondition))
            {
                if (levelnum == 2) //si de father is comparative one
                {
                    // Replace swaps "z.levelnum<=2" for the attribute-aware test in place and
                    // keeps the "and" before it. SelectDataTableForXZHZ instead removes the limit
                    // and appends the test, with the same effect on the rows.
                    querySql = querySql.Replace("z.levelnum<=2", string.Format("  ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') or z.levelnum<=1)", attrCondition));
                }
                else if (levelnum == 3) //shi de father is comparative one
                {
                    querySql = querySql.Replace("z.levelnum<=3", string.Format("  ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR (z.levelnum=3 and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", attrCondition));
                }
                else if (levelnum == 4) //xian de father is comparative one
                {
                    querySql = querySql.Replace("z.levelnum<=4", string.Format("  ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR ((z.levelnum=3 or z.levelnum=4) and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", attrCondition));
                }
            }
            #endregion

            // Unlike SelectDataTableForXZHZ, "00" does not end the loop. It is bound as an empty
            // prefix, so that entry matches every code and makes the other entries redundant.
            for (int i = 0; i < dqdmArray.Length; i++)
            {
                if (i == 0)
                {
                    querySql += string.Format(" z.dqdm like concat(@dqdm{0},'%') ", i);
                }
                else
                {
                    querySql += string.Format(" or z.dqdm like concat(@dqdm{0},'%') ", i);
                }
                parameters.Add(CreateParameter("@dqdm" + i, dqdmArray[i] == "00" ? string.Empty : dqdmArray[i]));
            }

            //as in SelectDataTableForXZHZ: the chosen schools (codes, categories) and the rows that are no school's
            string schCondition = string.Empty;
            string schLxCondition = string.Empty;
            if (!string.IsNullOrEmpty(xxdms))
            {
                var schArray = xxdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int m = 0; m < schArray.Length; ++m)
                {
                    parameters.Add(CreateParameter("@xxdm" + m, schArray[m]));
                    schArray[m] = string.Format(" s.xxdm=@xxdm{0} ", m);
                }
                schCondition = string.Format("  ({0}) ", string.Join(" or ", schArray));
            }
            if (!string.IsNullOrEmpty(xxlbdms))
            {
                var schLxArray = xxlbdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int m = 0; m < schLxArray.Length; ++m)
                {
                    parameters.Add(CreateParameter("@xxlbdm" + m, schLxArray[m]));
                    schLxArray[m] = string.Format(" s.xxlbdm=@xxlbdm{0} ", m);
                }
                // The category group starts with "and" only after a school code group, so a row
                // must match both lists when both are given.
                schLxCondition = string.Format(" {0} ({1}) ", string.IsNullOrEmpty(schCondition) ? string.Empty : "and", string.Join(" or ", schLxArray));
            }
            // Closes the region group opened by the base query, before the school filter is added
            // outside it.
            querySql += " ) ";
            if (!string.IsNullOrEmpty(schCondition) || !string.IsNullOrEmpty(schLxCondition))
            {
                // AND binds tighter than OR, so inside these parentheses rows with no matching
                // school (null s.xxdm) are kept whatever the school lists say.
                querySql += string.Format(" and ({0} {1} OR s.xxdm is NULL) ", schCondition, schLxCondition);
            }
            // The text before this already ends with a space, from either the closing group or the
            // school filter, so the ORDER BY needs no leading space.
            querySql += "order by z.dqdm asc,z.levelnum asc,z.dwdm asc";


            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, querySql, parameters.ToArray());
        }

        /// <summary>
        /// 取得统计表的名称
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelGLBInfo> GetGLBNames()
        {
            ObservableCollection<ModelGLBInfo> listGLB = new ObservableCollection<ModelGLBInfo>();
            // Reads every glbflinfo row, with the table qualified by the database name in
            // SqlHelper.DBMainName.
            string queryGlbSql = "SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo";
            // Each row is turned into a ModelGLBInfo by its reader constructor, and the using
            // block disposes the reader once the rows are read.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, queryGlbSql, null))
            {
                while (dr.Read())
                {
                    listGLB.Add(new ModelGLBInfo(dr));
                }
            }
            return listGLB;
        }

        /// <summary>
        /// 去重的统计表的名称 ,主要解决导出统计表，统计表标名和ID一致
        /// <para>当前用于导出2013数据导出,可考虑逐步消除</para>
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelGLBInfo> GetDistinctGLBNames()
        {
            ObservableCollection<ModelGLBInfo> listGLB = new ObservableCollection<ModelGLBInfo>();
            // GROUP BY TableName yields one row per table name, listed by ID.
            string queryGlbSql = "SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo group by TableName order by ID";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, queryGlbSql, null))
            {
                while (dr.Read())
                {
                    listGLB.Add(new ModelGLBInfo(dr));
                }
            }
            return listGLB;
        }

        /// <summary>
        /// 取得口径标
        /// </summary>
        /// <param name="tableName">统计表名</param>
        /// <returns></returns>
        public ObservableCollection<ModelGLBIndicator> SelectIndicators(string tableName)
        {
            ObservableCollection<ModelGLBIndicator> listIndicator = new ObservableCollection<ModelGLBIndicator>();
            string queryIndicators = "SELECT * FROM " + SqlHelper.DBMainName + ".glbzbinfo ";
            // The table name is bound as @tableName, and the indicator rows come back ordered by
            // xuhao.
            queryIndicators += " where biaomings=@tableName order by xuhao ";

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, queryIndicators, new DbParameter[] { CreateParameter("@tableName", tableName) }))
            {
                while (dr.Read())
                {
                    listIndicator.Add(new ModelGLBIndicator(dr));
                }
            }
            return listIndicator;
        }

        /// <summary>
        /// 取得主报表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelGLBInfo> SelectGlbHeJiZhuBiao()
        {
            ObservableCollection<ModelGLBInfo> listGLB = new ObservableCollection<ModelGLBInfo>();
            // Only rows flagged IsZhuBiao=1 are read.
            string queryGlbSql = "SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo where IsZhuBiao=1";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, queryGlbSql, null))
            {
                while (dr.Read())
                {
                    listGLB.Add(new ModelGLBInfo(dr));
                }
            }
            return listGLB;
        }

        /// <summary>
        /// 取得合计主表
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public ModelGLBInfo GetGlbInfo(string tablename)
        {
            string queryGlbSql = "SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo where TableName=@tableName";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, queryGlbSql, new DbParameter[] { CreateParameter("@tableName", tablename) }))
            {
                // Returns on the first row read, so if several rows share the name only the first
                // one sent is used. The using block still disposes the reader on return, and no
                // row at all yields null.
                while (dr.Read())
                {
                    return new ModelGLBInfo(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// 取得统计表的相关信息
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetTableGLBInfo()
        {
            // Selects a fixed set of seven columns from glbflinfo, with no parameters.
            string queryGlbSql = "SELECT ZBBH,TABLENAMEG,biaoti1,biaoti2,biaoti2ex,LSJBDM,TABLENAME FROM " + SqlHelper.DBMainName + ".glbflinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, queryGlbSql, null);
        }

        /// <summary>
        /// 取得DataTable数据
        /// </summary>
        /// <param name="tableName">统计表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="rowNum">行数</param>
        /// <param name="levelNum">统计年报级别(0代表县级;1代表市级;2代表省级，3代表国家级)</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <returns></returns>
        public System.Data.DataTable SelectDataTableForAllData(string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm)
        {

            // Like SelectDataTable, except that for levels 0 to 3 it starts from regioninfo and
            // left-joins the data. Every matching region therefore appears even when the table has
            // no row for it, with the z columns null.
            if (string.IsNullOrEmpty(dqdm))
                return null;

            string querySql = string.Empty;
            // The level filter goes into the regioninfo subquery. With "00" it starts a WHERE
            // clause; otherwise it begins with "and", because the prefix test has already opened
            // one.
            if (levelNum < 3)
            {
                string where = string.Empty;
                string dwdm_where = string.Empty;
                //地县级报表
                if (levelNum == 0)
                {
                    where = dqdm == "00" ? " where (levelnum=0 or levelnum=-1) " : " and levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    if (dqdm == "00")
                    {
                        where = " where ((levelnum=0 or levelnum=1 or levelnum=-1) OR (RIGHT(dqdm, 7) = '0000000' AND SUBSTRING(dqdm, 3, 2) = '00')) ";
                    }
                    else
                    {
                        where = " and ((levelnum=0 or levelnum=1) OR (RIGHT(dqdm, 7) = '0000000' AND SUBSTRING(dqdm, 3, 2) = '00')) ";
                        // For a region prefix at level 1, the data subquery keeps only rows with
                        // an empty dwdm. That subquery has no other WHERE, so this text starts
                        // with where.
                        dwdm_where = " where dwdm='' ";
                    }
                }
                else if (levelNum == 2)
                {
                    where = dqdm == "00" ? " where (levelnum=0 or levelnum=1 or levelnum=2 or levelnum=-1) " : " and (levelnum=0 or levelnum=1 or levelnum=2) ";
                }

                // The region side adds rowNum and lsjbdm as constant columns, so the join on xuhao
                // and lsjbdm matches only data rows for that row number and lsjbdm, while
                // unmatched regions still appear. A negative levelNum leaves the level filter
                // empty and reads all regions under the prefix.
                querySql = dqdm == "00" ?
                    string.Format(@"SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum,{0} AS xuhao,{2} as lsjbdm FROM regioninfo {3}) r LEFT JOIN (SELECT * FROM {1} {4}) z ON r.DQDM=z.dqdm AND r.xuhao=z.xuhao and r.lsjbdm=z.lsjbdm ORDER BY r.dqdm ASC ", rowNum, tableName, lsjbdm, where, dwdm_where)
                    : string.Format(@"SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum,{0} AS xuhao,{2} as lsjbdm FROM regioninfo where dqdm like concat(@dqdm,'%') {3}) r LEFT JOIN (SELECT * FROM {1} {4}) z ON r.DQDM=z.dqdm AND r.xuhao=z.xuhao and r.lsjbdm=z.lsjbdm ORDER BY r.dqdm ASC  ", rowNum, tableName, lsjbdm, where, dwdm_where);
            }
            else if (levelNum == 3)
            {
                // Level 3 filters regions by level and, for a prefix, also takes codes that start
                // with its first six characters followed by '99', as SelectDataTable does.
                querySql = dqdm == "00" ?
                    string.Format(@"SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum,{0} AS xuhao,{2} as lsjbdm FROM regioninfo where levelnum=0 or levelnum=1 or levelnum=2 or levelnum=-1 or levelnum=3) r LEFT JOIN (SELECT * FROM {1}) z ON r.DQDM=z.dqdm AND r.xuhao=z.xuhao and r.lsjbdm=z.lsjbdm ORDER BY r.dqdm ASC ", rowNum, tableName, lsjbdm)
                    : string.Format(@"SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum,{0} AS xuhao,{2} as lsjbdm FROM regioninfo where (dqdm like concat(@dqdm,'%') or (dqdm LIKE CONCAT(SUBSTRING(@dqdm, 1, 6),'99%'))) and (levelnum=0 or levelnum=1 or levelnum=2 or levelnum=3)) r LEFT JOIN (SELECT * FROM {1}) z ON r.DQDM=z.dqdm AND r.xuhao=z.xuhao and r.lsjbdm=z.lsjbdm ORDER BY r.dqdm ASC  ", rowNum, tableName, lsjbdm);
            }
            else if (levelNum == 4)
            {
                // Level 4 goes back to a data-driven join, so only regions that have data rows
                // appear; CASE names level 4 rows after their school.
                querySql = dqdm == "00" ?
                    string.Format(@"SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and z.lsjbdm={2} order by z.dqdm asc,  z.levelnum asc ", tableName, rowNum, lsjbdm)
                    : string.Format(@"SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like concat(@dqdm,'%') or (z.dqdm LIKE CONCAT(SUBSTRING(@dqdm, 1, 6),'99%'))) and z.xuhao={1} and z.lsjbdm={2} order by  z.dqdm asc,z.levelnum asc ", tableName, rowNum, lsjbdm);
            }

            // Only @dqdm is bound; the table name, row number and lsjbdm are formatted into the
            // text.
            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, querySql, new DbParameter[] { CreateParameter("@dqdm", dqdm) });
        }

        /// <summary>
        /// 获取补充资料(调查数据)
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="levelNum"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public System.Data.DataTable GetBuChongZiLiaoForAllData(string tableName, string dqdm, int levelNum, int lsjbdm)
        {
            // Same z2/z5 table name guard as GetBuChongZiLiao.
            if (string.IsNullOrEmpty(tableName) || (!tableName.ToLower().StartsWith("z2") && !tableName.ToLower().StartsWith("z5")))
            {
                return null;
            }

            string querySql = string.Empty;
            string where = string.Empty;
            string zb = tableName.ToLower().StartsWith("z2") ? " z01,z02,z03,z04,z05,z06,z07,z08,z09 "
                                                                    : " z01,z02,z03,z04,z05,z06 ";

            // Levels other than 4 build the region-driven query. Its level filter follows the same
            // "00" versus prefix rule as SelectDataTableForAllData.
            if (levelNum != 4)
            {
                //地县级报表
                if (levelNum == 0)
                {
                    where = dqdm == "00" ? " where (levelnum=0 or levelnum=-1) " : " and levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    where = dqdm == "00" ?
                        " where ((levelnum=0 or levelnum=1 or levelnum=-1) OR (RIGHT(dqdm, 7) = '0000000' AND SUBSTRING(dqdm, 3, 2) = '00')) "
                        : " and ((levelnum=0 or levelnum=1) OR (RIGHT(dqdm, 7) = '0000000' AND SUBSTRING(dqdm, 3, 2) = '00'))";
                }
                else if (levelNum == 2)
                {
                    where = dqdm == "00" ? " where (levelnum=0 or levelnum=1 or levelnum=2 or levelnum=-1) " : " and (levelnum=0 or levelnum=1 or levelnum=2) ";
                }
                else if (levelNum == 3)
                {
                    where = dqdm == "00" ? " where (levelnum=0 or levelnum=1 or levelnum=2 or levelnum=3 or levelnum=-1) " : " and (levelnum=0 or levelnum=1 or levelnum=2 or levelnum=3) ";
                }

                // The region side fixes xuhao 0 and the given lsjbdm as constants, and the data
                // side reads only xuhao 0 rows, so each region gets its supplementary values or
                // nulls. The z columns are listed without an alias and resolve to the zb subquery.
                querySql = dqdm == "00" ?
                        string.Format(@"SELECT r.dqdm, r.dqmc,r.levelnum,r.lsjbdm,{2} FROM (select dqdm,dqmc,levelnum,0 as xuhao,{1} as lsjbdm from regioninfo {3}) r left join (select xuhao,dqdm,lsjbdm,{2} from {0} where xuhao=0) zb on r.dqdm=zb.dqdm and r.xuhao=zb.xuhao and r.lsjbdm=zb.lsjbdm order by r.dqdm asc  ", tableName, lsjbdm, zb, where)
                        : string.Format(@"SELECT r.dqdm, r.dqmc,r.levelnum,r.lsjbdm,{2} FROM (select dqdm,dqmc,levelnum,0 as xuhao,{1} as lsjbdm from regioninfo where dqdm like concat(@dqdm,'%') {3}) r left join (select xuhao,dqdm,lsjbdm,{2} from {0} where xuhao=0) zb on r.dqdm=zb.dqdm and r.xuhao=zb.xuhao and r.lsjbdm=zb.lsjbdm order by r.dqdm asc ", tableName, lsjbdm, zb, where);
            }
            else
            {


                // Level 4 uses the data-driven join with school names, as GetBuChongZiLiao does,
                // but does not select lsjbdm.
                querySql = dqdm == "00" ?
                        string.Format(@"SELECT z.dqdm, if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc, z.levelnum,{2} FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao=0 and z.lsjbdm={1} order by z.dqdm asc,z.levelnum ", tableName, lsjbdm, zb)
                        : string.Format(@"SELECT z.dqdm, if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc, z.levelnum,{2} FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like concat(@dqdm,'%') ) and z.xuhao=0 and z.lsjbdm={1} order by z.dqdm asc,z.levelnum  ", tableName, lsjbdm, zb);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, querySql, new DbParameter[] { CreateParameter("@dqdm", dqdm) });
        }

        /// <summary>
        /// 取得DataTable数据
        /// </summary>
        /// <param name="tableName">统计表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="rowNum">行数</param>
        /// <param name="lsjbdmCondition">历史级别代码</param>
        /// <param name="levelNum">统计年报级别(0代表县级;1代表市级;2代表省级，3代表国家级)</param>
        /// <returns></returns>
        public System.Data.DataTable SelectDataTableForAllData(string tableName, string dqdm, int rowNum, int levelNum, string lsjbdmCondition)
        {

            // Same as the int overload, except that lsjbdm is a verbatim boolean condition, so it
            // cannot be added to the region side as a constant column.
            if (string.IsNullOrEmpty(dqdm))
                return null;
            string querySql = string.Empty;

            if (levelNum < 3)
            {
                string where = string.Empty;
                string dwdm_where = string.Empty;
                //地县级报表
                if (levelNum == 0)
                {
                    where = dqdm == "00" ? " where (levelnum=0 or levelnum=-1) " : " and levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    if (dqdm == "00")
                    {
                        where = " where ((levelnum=0 or levelnum=1 or levelnum=-1) OR (RIGHT(dqdm, 7) = '0000000' AND SUBSTRING(dqdm, 3, 2) = '00')) ";
                    }
                    else
                    {
                        where = " and ((levelnum=0 or levelnum=1) OR (RIGHT(dqdm, 7) = '0000000' AND SUBSTRING(dqdm, 3, 2) = '00')) ";
                        // The data subquery already has WHERE xuhao=… and the condition, so this
                        // dwdm test starts with "and".
                        dwdm_where = " and dwdm='' ";
                    }
                }
                else if (levelNum == 2)
                {
                    where = dqdm == "00" ? " where (levelnum=0 or levelnum=1 or levelnum=2 or levelnum=-1) " : " and (levelnum=0 or levelnum=1 or levelnum=2) ";
                }

                // The join is on code only, with xuhao and lsjbdmCondition applied inside the data
                // subquery, so a region with rows for several lsjbdm values appears once per row.
                // Regions with no data have a null z.lsjbdm, which MySQL sorts first in ascending
                // order.
                querySql = dqdm == "00" ?
                    string.Format(@"SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum FROM regioninfo {3}) r LEFT JOIN (SELECT * FROM {1} where xuhao={0} and {2} {4}) z ON r.DQDM=z.dqdm ORDER BY z.lsjbdm asc,r.dqdm ASC ", rowNum, tableName, lsjbdmCondition, where, dwdm_where)
                    : string.Format(@"SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum FROM regioninfo where dqdm like concat(@dqdm,'%') {3}) r LEFT JOIN (SELECT * FROM {1} where xuhao={0} and {2} {4}) z ON r.DQDM=z.dqdm ORDER BY z.lsjbdm asc,r.dqdm ASC  ", rowNum, tableName, lsjbdmCondition, where, dwdm_where);
            }
            else if (levelNum == 3)
            {
                // Level 3 applies the same region rules as the int overload, including the '99'
                // codes for a prefix.
                querySql = dqdm == "00" ?
                    string.Format(@"SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum FROM regioninfo where levelnum=0 or levelnum=1 or levelnum=2 or levelnum=-1 or levelnum=3) r LEFT JOIN (SELECT * FROM {1} where xuhao={0} and {2}) z ON r.DQDM=z.dqdm  ORDER BY z.lsjbdm asc,r.dqdm ASC ", rowNum, tableName, lsjbdmCondition)
                    : string.Format(@"SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum FROM regioninfo where (dqdm like concat(@dqdm,'%') or (dqdm LIKE CONCAT(SUBSTRING(@dqdm, 1, 6),'99%'))) and (levelnum=0 or levelnum=1 or levelnum=2 or levelnum=3)) r LEFT JOIN (SELECT * FROM {1} where xuhao={0} and {2}) z ON r.DQDM=z.dqdm ORDER BY z.lsjbdm asc,r.dqdm ASC  ", rowNum, tableName, lsjbdmCondition);
            }
            else if (levelNum == 4)
            {
                // Level 4 is data-driven and sorted by lsjbdm, code and level, with school names
                // for level 4 rows.
                querySql = dqdm == "00" ? string.Format(@"SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and ({2}) order by lsjbdm asc, z.dqdm asc,  z.levelnum asc ", tableName, rowNum, lsjbdmCondition)
                    : string.Format(@"SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like concat(@dqdm,'%') or (z.dqdm LIKE CONCAT(SUBSTRING(@dqdm, 1, 6),'99%'))) and z.xuhao={1} and ({2}) order by lsjbdm asc,z.dqdm asc,z.levelnum asc ", tableName, rowNum, lsjbdmCondition);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, querySql, new DbParameter[] { CreateParameter("@dqdm", dqdm) });
        }


        /// <summary>
        /// 取得dataReader数据
        /// </summary>
        /// <param name="tableName">统计表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dr">数据读取器</param>
        /// <param name="count">总行数</param>
        public System.Data.DataTable SelectDataTableAndDbDataReaderForDBFAllData(string tableName, string dqdm, out System.Data.Common.DbDataReader dr, out int count)
        {

            string querySql = string.Empty;

            // dqdm is not null-checked: a null code is not "00", so the prefix query runs and the
            // empty parameter matches every code.
            if (dqdm == "00")
            {
                // The g subquery pairs every region below level 3 with the glbzbinfo rows whose
                // biaomings is the table name and the glbflinfo rows whose TableName is the table
                // name. This gives one row per region, xuhao and lsjbdm. The left join then fills
                // in data rows whose dwdm is null or empty, leaving nulls where none exist.
                querySql = string.Format("SELECT g.xuhao,g.dqdm,g.DQMC,g.levelNum,g.LSJBDM,z.* FROM (SELECT r.dqdm,r.DQMC,r.levelNum,ginfo.xuhao,gfinfo.LSJBDM FROM regioninfo r,glbzbinfo ginfo,glbflinfo gfinfo WHERE biaomings=@tableName AND TableName=@tableName AND levelNum<3) g Left JOIN (SELECT * FROM {0} WHERE (dwdm is null or dwdm='')) z ON g.dqdm=z.dqdm AND g.xuhao=z.xuhao AND g.LSJBDM=z.lsjbdm ORDER BY g.dqdm,g.xuhao,g.LSJBDM ", tableName);
            }
            else
            {
                // For a region prefix, the prefix is applied on both sides: to the regions and to
                // the data rows.
                querySql = string.Format("SELECT g.xuhao,g.dqdm,g.DQMC,g.levelNum,g.LSJBDM,z.* FROM (SELECT r.dqdm,r.DQMC,r.levelNum,ginfo.xuhao,gfinfo.LSJBDM FROM regioninfo r,glbzbinfo ginfo,glbflinfo gfinfo WHERE biaomings=@tableName AND TableName=@tableName AND DQDM LIKE concat(@dqdm,'%') AND levelNum<3) g Left JOIN (SELECT * FROM {0} WHERE dqdm like concat(@dqdm,'%') and (dwdm is null or dwdm='')) z ON g.dqdm=z.dqdm AND g.xuhao=z.xuhao AND g.LSJBDM=z.lsjbdm ORDER BY g.dqdm,g.xuhao,g.LSJBDM ", tableName);
            }

            // As in SelectDataTableAndDbDataReaderForDBF, the out values are fixed at null and 0,
            // and only the DataTable carries rows.
            dr = null;
            count = 0;

            // @tableName is bound for the metadata filters, while the data table's own name is
            // formatted into the query text.
            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, querySql, new DbParameter[] { CreateParameter("@tableName", tableName), CreateParameter("@dqdm", dqdm) });

        }
    }

}
