/*
 * Reads statistical report data from SQL Server. Each method builds SELECT text with string.Format
 * and hands it to DataBaseHelper, which returns either a DataTable or a reader that is turned into
 * model objects. Most queries take a caller-named data table and join it to regioninfo on dqdm for
 * the region name. They narrow the rows by row number xuhao, lsjbdm, a region-code prefix and a
 * level limit, and level 4 queries also left-join schoolinfo so school rows show a school name.
 * The region value "00" removes the prefix filter and, in the level filters that check it, also
 * lets levelnum -1 rows through. The class holds no fields, so calls share no state and need no
 * order; EscapeSql and GetXianAttributeCondition are the shared helpers.
 */
using IxvoLia.Model;
using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace Beldevo.Year_2020_Rep.DataAccess.GlbInfo
{
    public class SqlServerDALGlbInfo : IDALGlbInfo
    {
        /// <summary>
        /// 从数据库查询基础数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="rowNum"></param>
        /// <param name="levelNum"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm)
        {
            // A null or empty region code yields null instead of a table. Otherwise the query
            // shape depends on levelNum: below 3, exactly 3, or exactly 4.
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }

            // No branch below assigns this for a levelNum above 4, so that case passes the empty
            // text on to GetDataTable.
            string querySql = string.Empty;
            // Levels 0 to 2 share one base query and then get a level clause appended. A negative
            // levelNum also lands here but matches no inner branch, so only region, row number and
            // lsjbdm filter its rows.
            if (levelNum < 3)
            {
                // With "00" there is no region filter. Any other code becomes a prefix LIKE:
                // "1234" gives z.dqdm like '1234%', which matches that code and every longer code
                // that starts with it.
                querySql = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  ", tableName, rowNum, lsjbdm)
                : string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' ) and z.xuhao={2} and z.lsjbdm={3} ", tableName, EscapeSql(dqdm), rowNum, lsjbdm);
                // The level clauses are cumulative: level N admits levelnum 0 through N, plus -1
                // when the region is "00".
                if (levelNum == 0)
                {
                    querySql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=-1) " : " and z.levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    // Level 1 also admits rows whose code ends in seven zeros and has "00" at
                    // positions 3–4, whatever their levelnum. For a specific region, the trailing
                    // AND makes every row also need an empty dwdm; the "00" case adds no such
                    // rule.
                    querySql += dqdm == "00" ? " and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) " : " and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) AND z.dwdm=''";
                }
                else if (levelNum == 2)
                {
                    querySql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ";
                }
                // The sort is added only after the level clause, because ORDER BY has to come last
                // in the statement.
                querySql += " order by z.dqdm asc";
            }
            else if (levelNum == 3)
            {
                // Level 3 builds its whole query at once. For a specific region the prefix test is
                // widened to also match codes that start with the first six characters of dqdm
                // followed by "99". With "1234567" that gives like '1234567%' or like '12345699%'.
                // With six characters or fewer, the second pattern only repeats part of the first.
                querySql = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3 )  order by z.dqdm asc ", tableName, rowNum, lsjbdm)
                    : string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' or (z.dqdm LIKE SUBSTRING('{1}', 1, 6) + '99%')) and z.xuhao={2} and z.lsjbdm={3}  and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3)  order by z.dqdm asc ", tableName, EscapeSql(dqdm), rowNum, lsjbdm);
            }
            else if (levelNum == 4)
            {
                // Level 4 applies no levelnum filter and left-joins schoolinfo on dwdm, so rows
                // whose dwdm matches no school are kept with a null school name. The CASE takes
                // the school name for levelnum 4 rows and the region name for all others. Sorting
                // by dqdm, then levelnum, then dwdm keeps rows with the same code together, lower
                // levels first.
                querySql = dqdm == "00" ? string.Format("SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and z.lsjbdm={2} order by z.dqdm asc,z.levelnum asc,z.dwdm asc ", tableName, rowNum, lsjbdm)
                        : string.Format("SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like '{1}%' or (z.dqdm LIKE SUBSTRING('{1}', 1, 6) + '99%')) and z.xuhao={2} and z.lsjbdm={3} order by z.dqdm asc,z.levelnum asc,z.dwdm asc ", tableName, EscapeSql(dqdm), rowNum, lsjbdm);
            }
            // The text runs as a plain command with no parameters; every value has already been
            // written into the SQL.
            return DataBaseHelper.GetDataTable(CommandType.Text, querySql);
        }

        /// <summary>
        /// 添加省与省之间的对比
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="rowNum"></param>
        /// <param name="levelNum"></param>
        /// <param name="lsjbdmCondition"></param>
        /// <returns></returns>
        public DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, string lsjbdmCondition)
        {
            // These are the same shapes as the integer overload, except that lsjbdmCondition is a
            // ready-made SQL predicate, so one query can cover more than one lsjbdm. An empty or
            // null region code still returns null.
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }
            string querySql = string.Empty;
            if (levelNum < 3)
            {
                // The parentheses keep any OR inside the predicate from breaking out of the AND
                // chain. For example, "lsjbdm=1 or lsjbdm=2" is added as and (lsjbdm=1 or
                // lsjbdm=2).
                querySql = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and ({2})  ", tableName, rowNum, lsjbdmCondition)
                : string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' ) and z.xuhao={2} and ({3}) ", tableName, EscapeSql(dqdm), rowNum, lsjbdmCondition);
                if (levelNum == 0)
                {
                    querySql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=-1) " : " and z.levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    querySql += dqdm == "00" ? " and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) " : " and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) AND z.dwdm=''";
                }
                else if (levelNum == 2)
                {
                    querySql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ";
                }
                // Sorting by lsjbdm first puts the rows of each lsjbdm in one block, with regions
                // in code order inside each block.
                querySql += " order by lsjbdm asc, z.dqdm asc";
            }
            else if (levelNum == 3)
            {
                // Level 3 uses the same "99" prefix widening as the integer overload, with lsjbdm
                // leading the sort.
                querySql = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and ({2})  and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3 )  order by lsjbdm asc, z.dqdm asc ", tableName, rowNum, lsjbdmCondition)
                    : string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' or (z.dqdm LIKE SUBSTRING('{1}', 1, 6) + '99%')) and z.xuhao={2} and ({3})  and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3)  order by lsjbdm asc, z.dqdm asc ", tableName, EscapeSql(dqdm), rowNum, lsjbdmCondition);
            }
            else if (levelNum == 4)
            {
                // Level 4 keeps the school join and the school-or-region name CASE, sorting by
                // lsjbdm, then code, level and dwdm.
                querySql = dqdm == "00" ? string.Format("SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and ({2}) order by lsjbdm asc, z.dqdm asc,z.levelnum asc,z.dwdm asc ", tableName, rowNum, lsjbdmCondition)
                        : string.Format("SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like '{1}%' or (z.dqdm LIKE SUBSTRING('{1}', 1, 6) + '99%')) and z.xuhao={2} and ({3}) order by lsjbdm asc,z.dqdm asc,z.levelnum asc,z.dwdm asc ", tableName, EscapeSql(dqdm), rowNum, lsjbdmCondition);
            }
            return DataBaseHelper.GetDataTable(CommandType.Text, querySql);
        }

        /// <summary>
        /// 根据数据库名称查询数据库，可以允许跨库查数据库
        /// </summary>
        /// <param name="dataBase"></param>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="rowNum"></param>
        /// <param name="levelNum"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public DataTable SelectDataTableByDataBaseName(string dataBase, string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm)
        {
            // The same null rule applies to the region code. The database name goes in front of
            // dbo for both the data table and regioninfo, so both are read from that database
            // rather than the connection's default one.
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }

            // The two formats number their arguments differently: the database is {3} when there
            // is no prefix and {4} otherwise. Any change to the argument list must keep these
            // indexes in step.
            string querySql = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM {3}.dbo.{0} z join {3}.dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  ", tableName, rowNum, lsjbdm, dataBase)
                : string.Format("SELECT z.*,r.dqmc FROM {4}.dbo.{0} z join {4}.dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' ) and z.xuhao={2} and z.lsjbdm={3} ", tableName, EscapeSql(dqdm), rowNum, lsjbdm, dataBase);
            // Unlike SelectDataTable, levels 0 to 3 here all use one appended clause, and
            // schoolinfo is never joined. Level 4, or any other value, adds no level filter and
            // returns every level.
            if (levelNum == 0)
            {
                querySql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=-1) " : " and z.levelnum=0 ";
            }
            else if (levelNum == 1)
            {
                // For a specific region, level 1 here does not require an empty dwdm, unlike the
                // matching clause in SelectDataTable.
                querySql += dqdm == "00" ? " and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) " : " and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00'))";
            }
            else if (levelNum == 2)
            {
                querySql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ";
            }
            else if (levelNum == 3)
            {
                querySql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3 ) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3) ";
            }
            querySql += " order by z.dqdm asc";
            return DataBaseHelper.GetDataTable(CommandType.Text, querySql);
        }

        /// <summary>
        /// 【县域-招生统计 跨年度数据对比】县域筛选详细数据连表查询，根据地区代码查询所有下属地区 
        /// </summary>
        /// <param name="tableName">数据库表名</param>
        /// <param name="dqdms">地区代码</param>
        /// <param name="rowNum">行数</param>
        /// <param name="xxlbdms">学校类别</param>
        /// <param name="levelNum">地区级别</param>
        /// <returns></returns>
        public DataTable SelectDataTableForXZHZ(string tableName, string[] dqdms, int rowNum, int lsjbdm, string xxdms, string xxlbdms, int levelNum, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk)
        {
            // Returns null when no region codes are given. The query is built in stages: a base
            // select with a level cap, an optional county-attribute clause, the region prefixes,
            // an optional outer school filter, and finally the sort.
            if (dqdms == null || dqdms.Length == 0)
            {
                return null;
            }
            string querySql = string.Empty;
            // The school-joined shape is chosen whenever school codes or categories are given, and
            // also at level 4. It projects s.xxdm and s.xxlbdm, which the outer school filter
            // built later depends on.
            if (!string.IsNullOrEmpty(xxdms) || !string.IsNullOrEmpty(xxlbdms) || levelNum == 4)//当前只有到学校代码的才走这里
            {
                querySql = string.Format("SELECT z.*,(case z.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc,s.xxdm,s.xxlbdm FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm = s.xxdm where z.xuhao={1} and z.lsjbdm={2} and z.levelnum<={3}  ", tableName, rowNum, lsjbdm, levelNum);
            }
            else
            {
                // Without schools a plain join is enough. The cap z.levelnum<={3} means levelNum 2
                // keeps rows at levels 2, 1, 0 and any negative level.
                querySql = string.Format("SELECT r.dqmc,z.* FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2} and z.levelnum<={3} ", tableName, rowNum, lsjbdm, levelNum);
            }
            // An empty result means no county attribute was chosen, and the level cap stays as it
            // is.
            string xianCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk);
            if (!string.IsNullOrEmpty(xianCondition))
            {
                // For levels 2 to 4, the text "and z.levelnum<=N" is removed by exact match and a
                // wider clause is appended in its place. This relies on the base format writing
                // that text with exactly one space after "and". Levels 0 and 1 keep their cap and
                // ignore the attributes.
                if (levelNum == 2)
                {
                    // Level 2 keeps three kinds of rows: rows at level 1 or below, level-2 rows
                    // that meet the attribute clause, and any row with "00000" at code positions
                    // 5–9. AND binds tighter than OR, so the code test applies at every level, not
                    // only level 2.
                    querySql = querySql.Replace("and z.levelnum<=2", "") + string.Format(" and ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') or z.levelnum<=1)", xianCondition);
                }
                else if (levelNum == 3)
                {
                    // Level 3 also admits level-3 rows whose six-character code prefix is a
                    // regioninfo row meeting the attribute clause. The subquery must count exactly
                    // one such row for the test to pass.
                    querySql = querySql.Replace("and z.levelnum<=3", "") + string.Format(" and ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR (z.levelnum=3 and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", xianCondition);
                }
                else if (levelNum == 4)
                {
                    // Level 4 applies the same parent-county test to both level 3 and level 4
                    // rows. Rows under counties that fail the attributes drop out unless they pass
                    // the "00000" code test.
                    querySql = querySql.Replace("and z.levelnum<=4", "") + string.Format(" and ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR ((z.levelnum=3 or z.levelnum=4) and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", xianCondition);
                }
            }
            // Each code adds a prefix LIKE: the first one opens a parenthesis and the rest are
            // joined with or. A "00" entry stops the loop and later codes are ignored. For
            // example, {"11","12","00","13"} ends up as and (z.dqdm like '11%' or z.dqdm like
            // '12%' ).
            for (int i = 0; i < dqdms.Length; i++)
            {
                if (dqdms[i] == "00")
                {
                    break;
                }
                querySql += i == 0 ? string.Format(" and (z.dqdm like '{0}%' ", EscapeSql(dqdms[i])) : string.Format(" or z.dqdm like '{0}%' ", EscapeSql(dqdms[i]));
            }
            // The parenthesis is closed only when the first code is not "00", since that is the
            // only case in which the loop opened it. If the first code is "00", nothing was added
            // and all regions are kept.
            if (dqdms.Length > 0 && dqdms[0] != "00")
            {
                querySql += ") ";
            }
            string xxdmCondition = string.Empty;
            string xxlbdmCondition = string.Empty;
            if (!string.IsNullOrEmpty(xxdms))
            {
                // Codes may be separated by ASCII or full-width commas, and empty pieces are
                // dropped. Each piece becomes an equality test on the outer alias result, and the
                // tests are OR-ed together.
                string[] xxdmArray = xxdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxdmArray.Length; i++)
                {
                    xxdmArray[i] = string.Format(" result.xxdm='{0}' ", EscapeSql(xxdmArray[i]));
                }
                xxdmCondition = string.Format("  ({0}) ", string.Join(" or ", xxdmArray));
            }
            if (!string.IsNullOrEmpty(xxlbdms))
            {
                string[] xxlbdmArray = xxlbdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    xxlbdmArray[i] = string.Format(" result.xxlbdm='{0}' ", EscapeSql(xxlbdmArray[i]));
                }
                // The category test gets a leading and only when a code test comes before it, so
                // the two lists combine as codes AND categories.
                if (string.IsNullOrEmpty(xxdmCondition))
                {
                    xxlbdmCondition = string.Format("  ({0}) ", string.Join(" or ", xxlbdmArray));
                }
                else
                {
                    xxlbdmCondition = string.Format(" and ({0}) ", string.Join(" or ", xxlbdmArray));
                }
            }
            if (!string.IsNullOrEmpty(xxdmCondition) || !string.IsNullOrEmpty(xxlbdmCondition))
            {
                // The built query becomes a derived table named result and is filtered from
                // outside. Because AND binds tighter than OR, the WHERE reads (codes and
                // categories) OR xxdm is null. That keeps rows that joined to no school.
                querySql = string.Format(" select * from ({0}) as result where {1} {2} OR result.XXDM is NULL order by result.dqdm asc,result.levelnum asc ", querySql, xxdmCondition, xxlbdmCondition);
            }
            // SQL Server rejects ORDER BY inside a derived table without TOP, so the wrapped query
            // sorts on result columns and this inner sort is added only when no wrapping happened.
            if (string.IsNullOrEmpty(xxdmCondition) && string.IsNullOrEmpty(xxlbdmCondition))//两个查询条件都为空，才按照下面的排序，否则按照上面的排序
            {
                querySql += " order by z.dqdm asc,z.levelnum asc,z.dwdm asc";
            }

            return DataBaseHelper.GetDataTable(CommandType.Text, querySql);
        }

        /// <summary>
        /// 获取县域属性的筛选条件
        /// </summary>
        /// <param name="xzqh"></param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <returns></returns>
        private string GetXianAttributeCondition(string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk)
        {
            // Builds a WHERE fragment from six attribute filters. A filter is skipped when it is
            // null, empty or 全部; otherwise its value is split on ASCII or full-width semicolons
            // and the pieces are OR-ed in one parenthesised group. Groups are joined with and. An
            // empty string comes back when no filter applies, and callers treat that as no
            // attribute restriction.
            string xianCondition = string.Empty;
            string[] separator = new string[] { ";", "；" };
            if (!string.IsNullOrEmpty(xzqh) && xzqh != "全部")
            {
                string[] xzqhs = xzqh.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xzqhs.Length; i++)
                {
                    if (i == 0)
                    {
                        xianCondition += string.Format("( xzqh='{0}' ", EscapeSql(xzqhs[i]));
                    }
                    else
                    {
                        xianCondition += string.Format(" or xzqh='{0}' ", EscapeSql(xzqhs[i]));
                    }
                }
                // The group is closed after the loop, so all values of one attribute sit in a
                // single OR group.
                xianCondition += ")";
            }
            // At this point the fragment is either empty or ends with the first group, so a
            // connector is needed only when it is non-empty.
            if (!string.IsNullOrEmpty(xianCondition))
            {
                xianCondition += " and";
            }
            if (!string.IsNullOrEmpty(sxmz) && sxmz != "全部")
            {
                string[] sxmzs = sxmz.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < sxmzs.Length; i++)
                {
                    if (i == 0)
                    {
                        xianCondition += string.Format("( sxmz='{0}' ", EscapeSql(sxmzs[i]));
                    }
                    else
                    {
                        xianCondition += string.Format(" or sxmz='{0}' ", EscapeSql(sxmzs[i]));
                    }
                }
                xianCondition += ")";
            }
            // From here on the fragment can be empty, end with a group, or already end with and
            // because a filter in between was skipped. Only the middle case gets a new connector,
            // so connectors never stack.
            if (!string.IsNullOrEmpty(xianCondition) && !xianCondition.EndsWith("and"))
            {
                xianCondition += " and";
            }
            if (!string.IsNullOrEmpty(gmlq) && gmlq != "全部")
            {
                string[] gmlqNames = gmlq.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < gmlqNames.Length; i++)
                {
                    if (i == 0)
                    {
                        xianCondition += string.Format("( gmlq='{0}' ", EscapeSql(gmlqNames[i]));
                    }
                    else
                    {
                        xianCondition += string.Format(" or gmlq='{0}' ", EscapeSql(gmlqNames[i]));
                    }
                }
                xianCondition += ")";
            }
            if (!string.IsNullOrEmpty(xianCondition) && !xianCondition.EndsWith("and"))
            {
                xianCondition += " and";
            }
            if (!string.IsNullOrEmpty(bjsx) && bjsx != "全部")
            {
                string[] bjsxNames = bjsx.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bjsxNames.Length; i++)
                {
                    if (i == 0)
                    {
                        xianCondition += string.Format("( bjsx='{0}' ", EscapeSql(bjsxNames[i]));
                    }
                    else
                    {
                        xianCondition += string.Format(" or bjsx='{0}' ", EscapeSql(bjsxNames[i]));
                    }
                }
                xianCondition += ")";
            }
            if (!string.IsNullOrEmpty(xianCondition) && !xianCondition.EndsWith("and"))
            {
                xianCondition += " and";
            }
            if (!string.IsNullOrEmpty(jjsx) && jjsx != "全部")
            {
                string[] jjsxNames = jjsx.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jjsxNames.Length; i++)
                {
                    if (i == 0)
                    {
                        xianCondition += string.Format("( jjsx='{0}' ", EscapeSql(jjsxNames[i]));
                    }
                    else
                    {
                        xianCondition += string.Format(" or jjsx='{0}' ", EscapeSql(jjsxNames[i]));
                    }
                }
                xianCondition += ")";
            }
            if (!string.IsNullOrEmpty(xianCondition) && !xianCondition.EndsWith("and"))
            {
                xianCondition += " and";
            }
            if (!string.IsNullOrEmpty(lptk) && lptk != "全部")
            {
                string[] lptkNames = lptk.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lptkNames.Length; i++)
                {
                    if (i == 0)
                    {
                        xianCondition += string.Format("( lptk='{0}' ", EscapeSql(lptkNames[i]));
                    }
                    else
                    {
                        xianCondition += string.Format(" or lptk='{0}' ", EscapeSql(lptkNames[i]));
                    }
                }
                xianCondition += ")";
            }
            // The last connector is cut off at its final "and", which leaves a trailing space.
            // Trace: with xzqh "A;B" and the rest 全部 or empty, the group ( xzqh='A'  or xzqh='B' )
            // gets " and" once, no later step adds another, and this cut returns just the group.
            if (!string.IsNullOrEmpty(xianCondition) && xianCondition.EndsWith("and"))
            {
                xianCondition = xianCondition.Substring(0, xianCondition.LastIndexOf("and"));
            }

            return xianCondition;
        }

        /// <summary>
        /// 【H-表格-单地区-省级-非dbf模式下】获取补充资料表的基础数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="levelNum"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, int lsjbdm)
        {
            // Only tables whose name starts with z2 or z5, in any letter case, are accepted;
            // anything else, including null or empty, returns null. z2 tables read the nine value
            // columns z01–z09 and z5 tables read six, always from rows with xuhao 0.
            if (string.IsNullOrEmpty(tableName) || (!(tableName.ToLower().StartsWith("z2") || tableName.ToLower().StartsWith("z5"))))
            {
                return null;
            }

            string querySql = string.Empty;
            string zbColumn = tableName.ToLower().StartsWith("z2") ? " zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09 " : " zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06 ";
            //如果不是设计院学校
            if (levelNum != 4)
            {
                // The region code is not null-checked here. A null dqdm is not "00", EscapeSql
                // passes null through, and string.Format prints it as empty, so the prefix becomes
                // '%'.
                querySql = dqdm == "00" ? string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.lsjbdm,{2} FROM dbo.{0} zb join dbo.regioninfo r on zb.dqdm=r.dqdm where  zb.xuhao=0 and zb.lsjbdm={1}  ", tableName, lsjbdm, zbColumn)
                    : string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.lsjbdm,{3} FROM dbo.{0} zb join dbo.regioninfo r on zb.dqdm=r.dqdm where  (zb.dqdm like '{1}%' ) and zb.xuhao=0 and zb.lsjbdm={2} ", tableName, EscapeSql(dqdm), lsjbdm, zbColumn);
                // These are the same cumulative level clauses as SelectDataTable, extended to
                // level 3. Any levelNum other than 0 to 4 adds no level filter.
                if (levelNum == 0)
                {
                    querySql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=-1) " : " and zb.levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    // Unlike SelectDataTable, rows matched by the code pattern must also be at
                    // levelnum 2, and there is no dwdm restriction.
                    querySql += dqdm == "00" ? " and ((zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=-1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00' AND zb.levelnum=2)) " : " and ((zb.levelnum=0 or zb.levelnum=1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00' AND zb.levelnum=2))";
                }
                else if (levelNum == 2)
                {
                    querySql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2) ";
                }
                else if (levelNum == 3)
                {
                    querySql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3) ";
                }
                querySql += " order by zb.dqdm asc";
            }
            else
            {
                // Level 4 returns every level, using school names for levelnum 4 rows. Its table
                // references carry no dbo prefix.
                querySql = dqdm == "00" ? string.Format("SELECT zb.dqdm, (case zb.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc, zb.levelnum,zb.lsjbdm,{2} FROM ({0} zb join regioninfo r on zb.dqdm=r.dqdm) left join schoolinfo s on zb.dwdm=s.xxdm where zb.xuhao=0 and zb.lsjbdm={1} order by zb.dqdm asc,zb.levelnum asc,zb.dwdm asc ", tableName, lsjbdm, zbColumn)
                    : string.Format("SELECT zb.dqdm, (case zb.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc, zb.levelnum,zb.lsjbdm,{3} FROM ({0} zb join regioninfo r on zb.dqdm=r.dqdm) left join schoolinfo s on zb.dwdm=s.xxdm where (zb.dqdm like '{1}%' ) and zb.xuhao=0 and zb.lsjbdm={2} order by zb.dqdm asc,zb.levelnum asc,zb.dwdm asc ", tableName, EscapeSql(dqdm), lsjbdm, zbColumn);
            }
            return DataBaseHelper.GetDataTable(CommandType.Text, querySql);
        }

        /// <summary>
        /// 【H-表格-单地区-省级-非dbf模式下】添加省与省之间的对比
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="levelNum"></param>
        /// <param name="lsjbdmCondition"></param>
        /// <returns></returns>
        public DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, string lsjbdmCondition)
        {
            // Same as the integer overload, except that lsjbdmCondition is a raw predicate in
            // parentheses and every query sorts by lsjbdm first.
            if (string.IsNullOrEmpty(tableName) || (!(tableName.ToLower().StartsWith("z2") || tableName.ToLower().StartsWith("z5"))))
            {
                return null;
            }

            string querySql = string.Empty;
            string zbColumn = tableName.ToLower().StartsWith("z2") ? " zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09 " : " zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06 ";
            //如果不是设计院学校
            if (levelNum != 4)
            {
                querySql = dqdm == "00" ? string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.lsjbdm,{2} FROM dbo.{0} zb join dbo.regioninfo r on zb.dqdm=r.dqdm where  zb.xuhao=0 and ({1})  ", tableName, lsjbdmCondition, zbColumn)
                    : string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.lsjbdm,{3} FROM dbo.{0} zb join dbo.regioninfo r on zb.dqdm=r.dqdm where  (zb.dqdm like '{1}%' ) and zb.xuhao=0 and ({2}) ", tableName, EscapeSql(dqdm), lsjbdmCondition, zbColumn);
                if (levelNum == 0)
                {
                    querySql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=-1) " : " and zb.levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    querySql += dqdm == "00" ? " and ((zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=-1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00' AND zb.levelnum=2)) " : " and ((zb.levelnum=0 or zb.levelnum=1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00' AND zb.levelnum=2))";
                }
                else if (levelNum == 2)
                {
                    querySql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2) ";
                }
                else if (levelNum == 3)
                {
                    querySql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3) ";
                }
                querySql += " order by lsjbdm asc, zb.dqdm asc";
            }
            else
            {
                querySql = dqdm == "00" ? string.Format("SELECT zb.dqdm, (case zb.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc, zb.levelnum,zb.lsjbdm,{2} FROM ({0} zb join regioninfo r on zb.dqdm=r.dqdm) left join schoolinfo s on zb.dwdm=s.xxdm where zb.xuhao=0 and ({1}) order by zb.lsjbdm asc,zb.dqdm asc,zb.levelnum asc,zb.dwdm asc ", tableName, lsjbdmCondition, zbColumn)
                    : string.Format("SELECT zb.dqdm, (case zb.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc, zb.levelnum,zb.lsjbdm,{3} FROM ({0} zb join regioninfo r on zb.dqdm=r.dqdm) left join schoolinfo s on zb.dwdm=s.xxdm where (zb.dqdm like '{1}%' ) and zb.xuhao=0 and ({2}) order by zb.lsjbdm asc,zb.dqdm asc,zb.levelnum asc,zb.dwdm asc  ", tableName, EscapeSql(dqdm), lsjbdmCondition, zbColumn);
            }
            return DataBaseHelper.GetDataTable(CommandType.Text, querySql);
        }

        /// <summary>
        /// 【县域-招生统计 跨年度数据对比】补充资料数据【8表】非dbf模式
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdmArray"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="xxdms"></param>
        /// <param name="xxlbdms"></param>
        /// <param name="levelnum"></param>
        /// <param name="xzqh"></param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <returns></returns>
        public DataTable GetXZHZBuChongZiLiao(string tableName, string[] dqdmArray, int lsjbdm, string xxdms, string xxlbdms, int levelnum, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk)
        {
            // Returns null when no region codes are given or when the table is not a z2 or z5
            // table. Only rows with xuhao 0 are read.
            if (dqdmArray == null || dqdmArray.Length == 0 || string.IsNullOrEmpty(tableName) || (!(tableName.ToLower().StartsWith("z2") || tableName.ToLower().StartsWith("z5"))))
            {
                return null;
            }

            string querySql = string.Empty;
            string zbColumn = tableName.ToLower().StartsWith("z2") ? " z01,z02,z03,z04,z05,z06,z07,z08,z09 " : " z01,z02,z03,z04,z05,z06 ";
            // As in SelectDataTableForXZHZ, the school join is used when schools are filtered or
            // at level 4. Both base texts end with "and (", so the region prefixes that follow
            // form one group, which is closed later.
            if (!string.IsNullOrEmpty(xxdms) || !string.IsNullOrEmpty(xxlbdms) || levelnum == 4)
            {
                querySql = string.Format("SELECT z.dqdm,{3},z.levelnum,z.lsjbdm,(case z.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc,s.xxdm,s.xxlbdm FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao=0 and z.lsjbdm={1} and z.levelnum<={2} and ( ", tableName, lsjbdm, levelnum, zbColumn);
            }
            else
            {
                querySql = string.Format("SELECT z.dqdm,r.dqmc,z.levelnum,z.lsjbdm,{3} FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao=0 and z.lsjbdm={1} and z.levelnum<={2} and ( ", tableName, lsjbdm, levelnum, zbColumn);
            }
            string xianCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk);
            if (!string.IsNullOrEmpty(xianCondition))
            {
                if (levelnum == 2)
                {
                    // Here the level-cap text is swapped in place for the wider clause instead of
                    // being removed and appended. That way it stays ahead of the open region
                    // group. The pattern "z.levelnum<=N" must match the base text exactly.
                    querySql = querySql.Replace("z.levelnum<=2", string.Format("  ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') or z.levelnum<=1)", xianCondition));
                }
                else if (levelnum == 3)
                {
                    querySql = querySql.Replace("z.levelnum<=3", string.Format("  ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR (z.levelnum=3 and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", xianCondition));
                }
                else if (levelnum == 4)
                {
                    querySql = querySql.Replace("z.levelnum<=4", string.Format("  ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR ((z.levelnum=3 or z.levelnum=4) and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", xianCondition));
                }
            }
            // Unlike SelectDataTableForXZHZ, a "00" entry does not stop the loop. It becomes the
            // empty prefix '%', which matches every non-null code, so one "00" anywhere in the
            // array admits all regions.
            for (int i = 0; i < dqdmArray.Length; i++)
            {
                if (i == 0)
                {
                    querySql += string.Format(" z.dqdm like '{0}%' ", EscapeSql(dqdmArray[i] == "00" ? string.Empty : dqdmArray[i]));
                }
                else
                {
                    querySql += string.Format(" or z.dqdm like '{0}%' ", EscapeSql(dqdmArray[i] == "00" ? string.Empty : dqdmArray[i]));
                }
            }
            //as in SelectDataTableForXZHZ: the chosen schools (codes, categories) and the rows that are no school's
            List<DbParameter> parameters = new List<DbParameter>();
            string xxdmCondition = string.Empty;
            string xxlbdmCondition = string.Empty;
            if (!string.IsNullOrEmpty(xxdms))
            {
                string[] xxdmArray = xxdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxdmArray.Length; i++)
                {
                    // School codes are sent as parameters @xxdm0, @xxdm1 and so on, numbered by
                    // position after empty pieces are dropped. The same array slot is then reused
                    // for the condition that names the parameter.
                    parameters.Add(new SqlParameter("@xxdm" + i, xxdmArray[i]));
                    xxdmArray[i] = string.Format(" s.xxdm=@xxdm{0} ", i);
                }
                xxdmCondition = string.Format("  ({0}) ", string.Join(" or ", xxdmArray));
            }
            if (!string.IsNullOrEmpty(xxlbdms))
            {
                string[] xxlbdmArray = xxlbdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    // Category parameters use their own @xxlbdm prefix, so their numbers can
                    // repeat the code numbers without a clash.
                    parameters.Add(new SqlParameter("@xxlbdm" + i, xxlbdmArray[i]));
                    xxlbdmArray[i] = string.Format(" s.xxlbdm=@xxlbdm{0} ", i);
                }
                // The and is written only when a code condition exists, giving codes AND
                // categories when both are present.
                xxlbdmCondition = string.Format(" {0} ({1}) ", string.IsNullOrEmpty(xxdmCondition) ? string.Empty : "and", string.Join(" or ", xxlbdmArray));
            }
            // Closes the region group that the base text opened.
            querySql += " ) ";
            // These conditions exist only when xxdms or xxlbdms is non-empty, and either of those
            // also forced the schoolinfo join, so the alias s is always present when they are
            // used.
            if (!string.IsNullOrEmpty(xxdmCondition) || !string.IsNullOrEmpty(xxlbdmCondition))
            {
                // The test is applied directly to s.xxdm and s.xxlbdm with no wrapping query, so
                // the ORDER BY below stays valid. Inside the parentheses, AND binds tighter than
                // OR.
                querySql += string.Format(" and ({0} {1} OR s.xxdm is NULL) ", xxdmCondition, xxlbdmCondition);
            }
            querySql += "order by z.dqdm asc,z.levelnum asc,z.dwdm asc";
            // The collected parameters are passed with the text; with no school filters the array
            // is empty.
            return DataBaseHelper.GetDataTable(CommandType.Text, querySql, parameters.ToArray());
        }

        /// <summary>
        /// 获取报表名列表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelGLBInfo> GetGLBNames()
        {
            // Reads every row of glbflinfo with no ORDER BY, so the row order is whatever the
            // server returns. Each ModelGLBInfo is built from the current reader row, and the
            // using block disposes the reader when the loop ends or throws.
            ObservableCollection<ModelGLBInfo> glbInfos = new ObservableCollection<ModelGLBInfo>();
            string querySql = "SELECT * FROM dbo.glbflinfo";
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, querySql))
            {
                while (dr.Read())
                {
                    var glbFL = new ModelGLBInfo(dr);
                    glbInfos.Add(glbFL);
                }
            }
            return glbInfos;
        }

        /// <summary>
        /// 根据报表名去除报表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelGLBInfo> GetDistinctGLBNames()
        {
            ObservableCollection<ModelGLBInfo> glbInfos = new ObservableCollection<ModelGLBInfo>();
            // Keeps rows with lsjbdm 0 or 3, plus rows whose trimmed TableName ends in "_3" or
            // "3F" and is longer than three characters. For example, "ab_3" passes the name test
            // at length 4, while "x3F" is exactly three characters and fails it.
            string querySql = "SELECT * FROM dbo.glbflinfo where (lsjbdm=0 or lsjbdm=3) or ((RIGHT(RTRIM(TableName),2)='_3' or RIGHT(RTRIM(TableName),2)='3F') and len(RTRIM(TableName))>3) ";
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, querySql))
            {
                while (dr.Read())
                {
                    var glbFL = new ModelGLBInfo(dr);
                    glbInfos.Add(glbFL);
                }
            }
            return glbInfos;
        }

        /// <summary>
        /// 根据报表名查询指标
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public ObservableCollection<ModelGLBIndicator> SelectIndicators(string tableName)
        {
            // Loads the indicator rows whose biaomings equals the escaped table name, ordered by
            // xuhao. An unknown name gives an empty collection, not null.
            ObservableCollection<ModelGLBIndicator> glbInfos = new ObservableCollection<ModelGLBIndicator>();
            string querySql = "SELECT * FROM dbo.glbzbinfo ";
            querySql += string.Format(" where biaomings='{0}' order by xuhao ", EscapeSql(tableName));
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, querySql))
            {
                while (dr.Read())
                {
                    glbInfos.Add(new ModelGLBIndicator(dr));
                }
            }
            return glbInfos;
        }

        /// <summary>
        /// 查询所有的合计和主表报表名
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelGLBInfo> SelectGlbHeJiZhuBiao()
        {
            ObservableCollection<ModelGLBInfo> glbInfos = new ObservableCollection<ModelGLBInfo>();
            // Uses the same reader pattern as GetGLBNames, limited to rows where IsZhuBiao is 1.
            string querySql = "SELECT * FROM dbo.glbflinfo where IsZhuBiao=1";
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, querySql))
            {
                while (dr.Read())
                {
                    glbInfos.Add(new ModelGLBInfo(dr));
                }
            }
            return glbInfos;
        }

        /// <summary>
        /// 根据报表名获取信息
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public ModelGLBInfo GetGlbInfo(string tablename)
        {
            // Returns a model built from the first row read. Returning leaves the using block, so
            // the reader is still disposed. Further matching rows are ignored, and no match gives
            // null.
            string querySql = string.Format("SELECT * FROM dbo.glbflinfo where TableName='{0}'", EscapeSql(tablename));
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, querySql))
            {
                while (dr.Read())
                {
                    return new ModelGLBInfo(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// 【H-表格-单地区-非dbf模式】
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="dr"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable SelectDataTableAndDbDataReaderForDBF(string tableName, string dqdm, out DbDataReader dr, out int count)
        {
            // A "00" code is turned into the empty string, so it reaches the LIKE branch as the
            // pattern '%'. All rows of the table come back ordered by xuhao, dqdm and lsjbdm, with
            // no level, row-number or lsjbdm filter.
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            string querySql = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm", tableName.Trim())
                 : string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' )", tableName.Trim(), EscapeSql(dqdm));

            querySql += " order by z.xuhao, z.dqdm, z.lsjbdm asc";

            // The out values are always null and 0. No reader is opened, so callers get all of
            // their data from the returned table.
            dr = null;
            count = 0;
            return DataBaseHelper.GetDataTable(CommandType.Text, querySql);
        }

        /// <summary>
        /// 获取报表的表名
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetTableGLBInfo()
        {
            // Returns only the listed catalogue columns, one row per glbflinfo entry, without
            // building models.
            string querySql = "SELECT ZBBH,TABLENAMEG,biaoti1,biaoti2,biaoti2ex,LSJBDM,TABLENAME FROM dbo.glbflinfo";
            return DataBaseHelper.GetDataTable(CommandType.Text, querySql);
        }

        /// <summary>
        /// 从数据库查询基础数据，显示所有数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="rowNum"></param>
        /// <param name="levelNum"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public DataTable SelectDataTableForAllData(string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm)
        {
            // Uses the same level ranges as SelectDataTable, but the row set starts from
            // regioninfo and left-joins the data table. Every region in range therefore appears
            // even when it has no data row, with its z columns null.
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }

            string querySql = string.Empty;
            if (levelNum < 3)
            {
                // condition filters the regioninfo subquery and condition1 filters the data
                // subquery. With "00" the region subquery has no WHERE yet, so condition starts
                // with where; otherwise it continues the prefix WHERE with and.
                string condition = string.Empty;
                string condition1 = string.Empty;
                if (levelNum == 0)
                {
                    condition = dqdm == "00" ? " where (levelnum=0 or levelnum=-1) " : " and levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    if (dqdm == "00")
                    {
                        condition = " where ((levelnum=0 or levelnum=1 or levelnum=-1) OR (RIGHT(dqdm, 7) = '0000000' AND SUBSTRING(dqdm, 3, 2) = '00')) ";
                    }
                    else
                    {
                        condition = " and ((levelnum=0 or levelnum=1) OR (RIGHT(dqdm, 7) = '0000000' AND SUBSTRING(dqdm, 3, 2) = '00')) ";
                        // The empty-dwdm rule applies to data rows only. A region whose only data
                        // rows carry a dwdm still appears, with null data columns.
                        condition1 = " where dwdm='' ";
                    }

                }
                else if (levelNum == 2)
                {
                    condition = dqdm == "00" ? " where (levelnum=0 or levelnum=1 or levelnum=2 or levelnum=-1) " : " and (levelnum=0 or levelnum=1 or levelnum=2) ";
                }
                // The region subquery adds the requested row number and lsjbdm as constant
                // columns, so the three-column join matches only data rows with that xuhao and
                // lsjbdm. Region code, name and level are read from the r side, so they are filled
                // even when z is null.
                querySql = dqdm == "00" ? string.Format("SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum,{0} AS xuhao,{2} as lsjbdm FROM regioninfo {3}) r LEFT JOIN (SELECT * FROM {1} {4}) z ON r.DQDM=z.dqdm AND r.xuhao=z.xuhao and r.lsjbdm=z.lsjbdm ORDER BY r.dqdm ASC ", rowNum, tableName, lsjbdm, condition, condition1)
                : string.Format("SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum,{0} AS xuhao,{2} as lsjbdm FROM regioninfo where dqdm like '{3}%' {4}) r LEFT JOIN (SELECT * FROM {1} {5}) z ON r.DQDM=z.dqdm AND r.xuhao=z.xuhao and r.lsjbdm=z.lsjbdm ORDER BY r.dqdm ASC  ", rowNum, tableName, lsjbdm, EscapeSql(dqdm), condition, condition1);
            }
            else if (levelNum == 3)
            {
                // Level 3 keeps regions up to level 3 and uses the same "99" prefix widening as
                // SelectDataTable.
                querySql = dqdm == "00" ? string.Format("SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum,{0} AS xuhao,{2} as lsjbdm FROM regioninfo where levelnum=0 or levelnum=1 or levelnum=2 or levelnum=-1 or levelnum=3) r LEFT JOIN (SELECT * FROM {1}) z ON r.DQDM=z.dqdm AND r.xuhao=z.xuhao and r.lsjbdm=z.lsjbdm ORDER BY r.dqdm ASC ", rowNum, tableName, lsjbdm)
                    : string.Format("SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum,{0} AS xuhao,{2} as lsjbdm FROM regioninfo where (dqdm like '{3}%' or (dqdm LIKE SUBSTRING('{3}', 1, 6) + '99%')) and (levelnum=0 or levelnum=1 or levelnum=2 or levelnum=3)) r LEFT JOIN (SELECT * FROM {1}) z ON r.DQDM=z.dqdm AND r.xuhao=z.xuhao and r.lsjbdm=z.lsjbdm ORDER BY r.dqdm ASC  ", rowNum, tableName, lsjbdm, EscapeSql(dqdm));
            }
            else if (levelNum == 4)
            {
                // Level 4 keeps every region level. schoolinfo is joined to the data side, so a
                // school name appears only where a data row with a matching dwdm exists; the CASE
                // tests r.levelnum, not z.levelnum.
                querySql = dqdm == "00" ? string.Format("SELECT (CASE r.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum,{0} AS xuhao,{2} as lsjbdm FROM regioninfo) r LEFT JOIN (SELECT * FROM {1}) z ON r.DQDM=z.dqdm AND r.xuhao=z.xuhao and r.lsjbdm=z.lsjbdm left join schoolinfo s on z.dwdm=s.xxdm ORDER BY r.dqdm,r.levelnum ASC ", rowNum, tableName, lsjbdm)
                    : string.Format("SELECT (CASE r.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum,{0} AS xuhao,{2} as lsjbdm FROM regioninfo where (dqdm like '{3}%' or (dqdm LIKE SUBSTRING('{3}', 1, 6) + '99%'))) r LEFT JOIN (SELECT * FROM {1}) z ON r.DQDM=z.dqdm AND r.xuhao=z.xuhao and r.lsjbdm=z.lsjbdm left join schoolinfo s on z.dwdm=s.xxdm ORDER BY r.dqdm,r.levelnum ASC  ", rowNum, tableName, lsjbdm, EscapeSql(dqdm));
            }
            return DataBaseHelper.GetDataTable(CommandType.Text, querySql);
        }

        /// <summary>
        /// 获取补充资料的数据，显示所有数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="levelNum"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public DataTable GetBuChongZiLiaoForAllData(string tableName, string dqdm, int levelNum, int lsjbdm)
        {
            // Uses the same z2/z5 check and column choice as GetBuChongZiLiao. A levelNum other
            // than 0 to 4 gets an empty condition and so no level filter.
            if (string.IsNullOrEmpty(tableName) || (!(tableName.ToLower().StartsWith("z2") || tableName.ToLower().StartsWith("z5"))))
            {
                return null;
            }

            string querySql = string.Empty, condition = string.Empty;
            string zbColumn = tableName.ToLower().StartsWith("z2") ? " z01,z02,z03,z04,z05,z06,z07,z08,z09 " : " z01,z02,z03,z04,z05,z06 ";
            if (levelNum != 4)
            {
                if (levelNum == 0)
                {
                    condition = dqdm == "00" ? " where (levelnum=0 or levelnum=-1) " : " and levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    condition = dqdm == "00" ? " where ((levelnum=0 or levelnum=1 or levelnum=-1) OR (RIGHT(dqdm, 7) = '0000000' AND SUBSTRING(dqdm, 3, 2) = '00')) " : " and ((levelnum=0 or levelnum=1) OR (RIGHT(dqdm, 7) = '0000000' AND SUBSTRING(dqdm, 3, 2) = '00'))";
                }
                else if (levelNum == 2)
                {
                    condition = dqdm == "00" ? " where (levelnum=0 or levelnum=1 or levelnum=2 or levelnum=-1) " : " and (levelnum=0 or levelnum=1 or levelnum=2) ";
                }
                else if (levelNum == 3)
                {
                    condition = dqdm == "00" ? " where (levelnum=0 or levelnum=1 or levelnum=2 or levelnum=3 or levelnum=-1) " : " and (levelnum=0 or levelnum=1 or levelnum=2 or levelnum=3) ";
                }
                // The value columns are unqualified, but only zb's subquery carries them, so they
                // resolve to zb. r.lsjbdm is the constant that was passed in, so it is filled even
                // for regions with no data row.
                querySql = dqdm == "00" ? string.Format("SELECT r.dqdm, r.dqmc,r.levelnum,r.lsjbdm,{2} FROM (select dqdm,dqmc,levelnum,0 as xuhao,{1} as lsjbdm from regioninfo {3}) r left join (select xuhao,dqdm,lsjbdm,{2} from {0} where xuhao=0) zb on r.dqdm=zb.dqdm and r.xuhao=zb.xuhao and r.lsjbdm=zb.lsjbdm order by r.dqdm asc  ", tableName, lsjbdm, zbColumn, condition)
                        : string.Format("SELECT r.dqdm, r.dqmc,r.levelnum,r.lsjbdm,{3} FROM (select dqdm,dqmc,levelnum,0 as xuhao,{2} as lsjbdm from regioninfo where dqdm like '{1}%' {4}) r left join (select xuhao,dqdm,lsjbdm,{3} from {0} where xuhao=0) zb on r.dqdm=zb.dqdm and r.xuhao=zb.xuhao and r.lsjbdm=zb.lsjbdm order by r.dqdm asc ", tableName, EscapeSql(dqdm), lsjbdm, zbColumn, condition);
            }
            else
            {
                // Level 4 uses an inner join from the data table, so regions without data rows are
                // left out here, unlike at the other levels.
                querySql = dqdm == "00" ? string.Format("SELECT z.dqdm, (case z.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc, z.levelnum,{2} FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao=0 and z.lsjbdm={1} order by z.dqdm asc,z.levelnum ", tableName, lsjbdm, zbColumn)
                      : string.Format("SELECT z.dqdm, (case z.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc, z.levelnum,{3} FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like '{1}%' ) and z.xuhao=0 and z.lsjbdm={2} order by z.dqdm asc,z.levelnum  ", tableName, EscapeSql(dqdm), lsjbdm, zbColumn);
            }
            return DataBaseHelper.GetDataTable(CommandType.Text, querySql);
        }

        /// <summary>
        /// 从数据库查询基础数据，显示所有数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="rowNum"></param>
        /// <param name="levelNum"></param>
        /// <param name="lsjbdmCondition"></param>
        /// <returns></returns>
        public DataTable SelectDataTableForAllData(string tableName, string dqdm, int rowNum, int levelNum, string lsjbdmCondition)
        {
            // Same shapes as the integer overload, except that the row number and the lsjbdm
            // predicate filter the data subquery and the join uses dqdm alone.
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }

            string querySql = string.Empty;
            if (levelNum < 3)
            {
                string condition = string.Empty;
                string condition1 = string.Empty;
                if (levelNum == 0)
                {
                    condition = dqdm == "00" ? " where (levelnum=0 or levelnum=-1) " : " and levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    if (dqdm == "00")
                    {
                        condition = " where ((levelnum=0 or levelnum=1 or levelnum=-1) OR (RIGHT(dqdm, 7) = '0000000' AND SUBSTRING(dqdm, 3, 2) = '00')) ";
                    }
                    else
                    {
                        condition = " and ((levelnum=0 or levelnum=1) OR (RIGHT(dqdm, 7) = '0000000' AND SUBSTRING(dqdm, 3, 2) = '00')) ";
                        // Here condition1 follows the data subquery's own WHERE, so it starts with
                        // and rather than where.
                        condition1 = " and dwdm='' ";
                    }
                }
                else if (levelNum == 2)
                {
                    condition = dqdm == "00" ? " where (levelnum=0 or levelnum=1 or levelnum=2 or levelnum=-1) " : " and (levelnum=0 or levelnum=1 or levelnum=2) ";
                }
                // Joining on dqdm alone lets one region match several data rows, one for each
                // lsjbdm the predicate admits. Sorting by r.dqdm and then z.lsjbdm keeps those
                // rows together, and a region with no data appears once with null z columns.
                querySql = dqdm == "00" ? string.Format("SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum FROM regioninfo {3}) r LEFT JOIN (SELECT * FROM {1} where xuhao={0} and {2} {4}) z ON r.DQDM=z.dqdm ORDER BY r.dqdm ASC,z.lsjbdm asc ", rowNum, tableName, lsjbdmCondition, condition, condition1)
                    : string.Format("SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum FROM regioninfo where dqdm like '{3}%' {4}) r LEFT JOIN (SELECT * FROM {1} where xuhao={0} and {2} {5}) z ON r.DQDM=z.dqdm ORDER BY r.dqdm ASC,z.lsjbdm asc ", rowNum, tableName, lsjbdmCondition, EscapeSql(dqdm), condition, condition1);
            }
            else if (levelNum == 3)
            {
                querySql = dqdm == "00" ? string.Format("SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum FROM regioninfo where levelnum=0 or levelnum=1 or levelnum=2 or levelnum=-1 or levelnum=3) r LEFT JOIN (SELECT * FROM {1} where xuhao={0} and {2}) z ON r.DQDM=z.dqdm  ORDER BY r.dqdm ASC,z.lsjbdm asc ", rowNum, tableName, lsjbdmCondition)
                    : string.Format("SELECT r.dqmc,r.DQDM,r.levelnum,z.* FROM (SELECT DQDM,dqmc,levelnum FROM regioninfo where (dqdm like '{3}%' or (dqdm LIKE SUBSTRING('{3}', 1, 6) + '99%')) and (levelnum=0 or levelnum=1 or levelnum=2 or levelnum=3)) r LEFT JOIN (SELECT * FROM {1} where xuhao={0} and {2}) z ON r.DQDM=z.dqdm ORDER BY r.dqdm ASC,z.lsjbdm asc ", rowNum, tableName, lsjbdmCondition, EscapeSql(dqdm));
            }
            else if (levelNum == 4)
            {
                // Level 4 switches back to an inner join from the data table with schoolinfo
                // left-joined, so regions without data rows do not appear.
                querySql = dqdm == "00" ? string.Format("SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and ({2}) order by lsjbdm asc, z.dqdm asc,  z.levelnum asc ", tableName, rowNum, lsjbdmCondition)
                        : string.Format("SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like '{1}%' or (z.dqdm LIKE SUBSTRING('{1}', 1, 6) + '99%')) and z.xuhao={2} and ({3}) order by lsjbdm asc,z.dqdm asc,z.levelnum asc ", tableName, EscapeSql(dqdm), rowNum, lsjbdmCondition);
            }
            return DataBaseHelper.GetDataTable(CommandType.Text, querySql);
        }

        /// <summary>
        /// 【H-表格-单地区-非dbf模式】
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="dr"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable SelectDataTableAndDbDataReaderForDBFAllData(string tableName, string dqdm, out DbDataReader dr, out int count)
        {
            // Builds a full grid with comma joins filtered in WHERE. It crosses regioninfo rows
            // below level 3 with every glbzbinfo row for this table, which supplies xuhao, and
            // every glbflinfo row with this TableName, which supplies LSJBDM.
            string querySql = string.Empty;
            if (dqdm == "00")
            {
                // Data rows with a null or empty dwdm are left-joined on dqdm, xuhao and lsjbdm.
                // Each grid cell appears once per matching data row, or once with null data when
                // there is none.
                querySql = string.Format("SELECT g.xuhao,g.dqdm,g.DQMC,g.levelNum,g.LSJBDM,z.* FROM (SELECT r.dqdm,r.DQMC,r.levelNum,ginfo.xuhao,gfinfo.LSJBDM FROM regioninfo r,glbzbinfo ginfo,glbflinfo gfinfo WHERE biaomings='{0}' AND TableName='{0}' AND levelNum<3) g Left JOIN (SELECT * FROM {0} WHERE (dwdm is null or dwdm='')) z ON g.dqdm=z.dqdm AND g.xuhao=z.xuhao AND g.LSJBDM=z.lsjbdm ORDER BY g.dqdm,g.xuhao,g.LSJBDM ", tableName);
            }
            else
            {
                // For a specific region, both the grid and the data rows are limited to codes with
                // that prefix, and the order stays dqdm, xuhao, LSJBDM.
                querySql = string.Format("SELECT g.xuhao,g.dqdm,g.DQMC,g.levelNum,g.LSJBDM,z.* FROM (SELECT r.dqdm,r.DQMC,r.levelNum,ginfo.xuhao,gfinfo.LSJBDM FROM regioninfo r,glbzbinfo ginfo,glbflinfo gfinfo WHERE biaomings='{0}' AND TableName='{0}' AND DQDM LIKE '{1}%' AND levelNum<3) g Left JOIN (SELECT * FROM {0} WHERE dqdm like '{1}%' and (dwdm is null or dwdm='')) z ON g.dqdm=z.dqdm AND g.xuhao=z.xuhao AND g.LSJBDM=z.lsjbdm ORDER BY g.dqdm,g.xuhao,g.LSJBDM ", tableName, EscapeSql(dqdm));
            }

            // As in SelectDataTableAndDbDataReaderForDBF, the out values are fixed at null and 0.
            dr = null;
            count = 0;
            return DataBaseHelper.GetDataTable(CommandType.Text, querySql);
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so a value stays inside its '...' literal; for example,
            // a'b becomes a''b. Null comes back as null, which string.Format then writes as empty
            // text.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
