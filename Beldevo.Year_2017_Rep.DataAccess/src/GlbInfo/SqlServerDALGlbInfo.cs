/*
 * Builds SQL Server query text for statistical report tables and runs it through DataBaseHelper,
 * returning DataTables or model collections. The data queries narrow rows by a region-code prefix
 * (dqdm), a row number (xuhao), an lsjbdm value or caller-supplied predicate, and a levelnum
 * depth. Region code "00" drops the prefix filter. Table and database names pass through
 * QuoteIdentifier and string values through EscapeSql before string.Format splices them in;
 * GetXZHZBuChongZiLiao instead binds its school filters as parameters. The two XZHZ methods share
 * GetXianAttributeCondition to narrow rows by attribute columns. The remaining methods read the
 * glbflinfo and glbzbinfo catalogues into ModelGLBInfo and ModelGLBIndicator objects.
 */
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;

namespace Beldevo.Year_2017_Rep.DataAccess.GlbInfo
{
    /// <summary>
    /// Holds no fields, so every method builds its SQL from its arguments alone and calls share no
    /// state beyond the connection that DataBaseHelper uses.
    /// </summary>
    public class SqlServerDALGlbInfo : IDALGlbInfo
    {
        /// <summary>
        /// 调用此方法之前要根据报表是地区报表还是学校报表将全局连接字符串设为相应值;
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="rowNum"></param>
        /// <param name="levelNum"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm)
        {
            DataTable dt = null;
            // Brackets the name so it can follow "dbo." in the query text; for example "Z101"
            // becomes "[Z101]", giving "dbo.[Z101]".
            tableName = QuoteIdentifier(tableName);
            // A null or empty region code returns null before any query runs, so callers must
            // handle a null table as well as an empty one.
            if (string.IsNullOrEmpty(dqdm))
            {
                return dt;
            }
            string sql = string.Empty;

            // Levels 0 to 2 share one base query and differ only in the levelnum clause appended
            // below. Levels 3 and 4 build complete statements. A negative levelNum also enters
            // this branch, matches none of the level clauses and so returns rows of every level.
            if (levelNum < 3)
            {
                // "00" drops the region filter, so rows for every region code are returned.
                if (dqdm == "00")
                {//全国时
                    sql = string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  ",
                       tableName, rowNum, lsjbdm);
                }
                else
                {
                    // The LIKE prefix keeps every code that starts with dqdm. For example, "3405"
                    // matches "340500000" and "340522001". Escaping the quotes keeps the value
                    // inside its literal.
                    sql = string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' ) and z.xuhao={2} and z.lsjbdm={3} ",
                        tableName, EscapeSql(dqdm), rowNum, lsjbdm);
                   
                }
                // Only when dqdm is "00" do these clauses also admit levelnum -1 rows. For any
                // other prefix the allowed levels run from 0 up to levelNum.
                if (levelNum == 0)
                {
                    sql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=-1) " : " and z.levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    // The OR arm also admits rows whose code ends in seven zeros and has "00" in
                    // characters 3–4, whatever their level. In the prefixed case, the trailing
                    // z.dwdm='' further limits the result to rows with an empty dwdm.
                    sql += dqdm == "00" ? " and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) " :
                        " and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) AND z.dwdm=''";
                }
                else if (levelNum == 2)
                {
                    sql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ";
                }

                // Appended last, after every WHERE fragment, so the ORDER BY always closes the
                // statement.
                sql += " order by z.dqdm asc";
            }
            else if (levelNum == 3)
            {
                // Level 3 admits levelnum 0 to 3, plus -1 for "00". The prefixed form also matches
                // codes built from the first six characters of dqdm followed by "99". For example,
                // dqdm "3405" also admits "340599…" codes.
                if (dqdm == "00")
                {
                    //和县这样的区县也有学校的数据
                    sql = string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3 )  order by z.dqdm asc ",
                           tableName, rowNum, lsjbdm);
                }
                else
                {
                    //和县这样的区县也有学校的数据

                    sql = string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' or (z.dqdm LIKE SUBSTRING('{1}', 1, 6) + '99%')) and z.xuhao={2} and z.lsjbdm={3}  and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3)  order by z.dqdm asc ",
                       tableName, EscapeSql(dqdm), rowNum, lsjbdm);
                }
            }
            else if (levelNum == 4)
            {
                // Level 4 adds a left join to schoolinfo on dwdm. Rows without a matching school
                // are kept, and their s columns are null.
                if (dqdm == "00")
                {
                    // The CASE puts the school name into dqmc for levelnum 4 rows and the region
                    // name for all others, so the column keeps one name for both kinds of row. No
                    // levelnum filter is applied here. Sorting by levelnum after dqdm places rows
                    // with the same code in level order.
                    sql = string.Format("SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and z.lsjbdm={2} order by z.dqdm asc,  z.levelnum asc ",
                      tableName, rowNum, lsjbdm);
                }
                else
                {
                    // Same level-4 query restricted to the dqdm prefix and to the
                    // six-character-plus-"99" codes described for level 3.
                    sql = string.Format("SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like '{1}%' or (z.dqdm LIKE SUBSTRING('{1}', 1, 6) + '99%')) and z.xuhao={2} and z.lsjbdm={3} order by  z.dqdm asc,z.levelnum asc ",
                       tableName, EscapeSql(dqdm), rowNum, lsjbdm);
                }
            }

            // DataBaseHelper runs the assembled text with no parameters, which is why every
            // inserted value was quoted or escaped beforehand.
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return dt;
        }
        /// <summary>
        /// Mirrors the int overload, but replaces z.lsjbdm={n} with lsjbdmCondition, which is
        /// spliced in verbatim inside parentheses. The caller must pass a complete SQL predicate
        /// over alias z, such as "z.lsjbdm=0 or z.lsjbdm=3". Each ORDER BY puts lsjbdm first, so
        /// rows come grouped by lsjbdm value and then by region code.
        /// </summary>
        public DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, string lsjbdmCondition)
        {
            tableName = QuoteIdentifier(tableName);
            // The table name is bracketed before this check, but a null or empty dqdm still
            // returns null without querying.
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }
            string sql = string.Empty;

            if (levelNum < 3)
            {
                if (dqdm == "00")
                {//全国时
                    // The predicate keeps its own parentheses so an OR inside it cannot escape and
                    // combine with the xuhao test.
                    sql = string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and ({2})  ",
                       tableName, rowNum, lsjbdmCondition);
                }
                else
                {
                    sql = string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' ) and z.xuhao={2} and ({3}) ",
                        tableName, EscapeSql(dqdm), rowNum, lsjbdmCondition);
                }
                if (levelNum == 0)
                {
                    sql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=-1) " : " and z.levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    // Same level-1 rule as the int overload, including the z.dwdm='' restriction
                    // when a prefix is given.
                    sql += dqdm == "00" ? " and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) " :
                        " and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) AND z.dwdm=''";
                }
                else if (levelNum == 2)
                {
                    sql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ";
                }

                // Adding lsjbdm as the first sort key keeps the rows for each lsjbdm value in one
                // contiguous block.
                sql += " order by z.lsjbdm asc, z.dqdm asc";
            }
            else if (levelNum == 3)
            {
                if (dqdm == "00")
                {
                    //和县这样的区县也有学校的数据
                    sql = string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and ({2})  and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3 )  order by z.lsjbdm asc, z.dqdm asc ",
                           tableName, rowNum, lsjbdmCondition);
                }
                else
                {
                    //和县这样的区县也有学校的数据

                    sql = string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' or (z.dqdm LIKE SUBSTRING('{1}', 1, 6) + '99%')) and z.xuhao={2} and ({3})  and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3)  order by z.lsjbdm asc, z.dqdm asc ",
                        tableName, EscapeSql(dqdm), rowNum, lsjbdmCondition);
                }
            }
            else if (levelNum == 4)
            {
                if (dqdm == "00")
                {
                    // Level-4 form with the school-name CASE; it sorts by lsjbdm, then dqdm, then
                    // levelnum.
                    sql = string.Format("SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and ({2}) order by z.lsjbdm asc, z.dqdm asc,  z.levelnum asc ",
                      tableName, rowNum, lsjbdmCondition);
                }
                else
                {
                    sql = string.Format("SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like '{1}%' or (z.dqdm LIKE SUBSTRING('{1}', 1, 6) + '99%')) and z.xuhao={2} and ({3}) order by z.lsjbdm asc,  z.dqdm asc,z.levelnum asc ",
                       tableName, EscapeSql(dqdm), rowNum, lsjbdmCondition);
                }
            }

            // The statement text is passed to DataBaseHelper as the only argument besides the
            // command type.
            return DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// GetDataTable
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
            // Queries the named database through three-part names like [db].dbo.[table], so the
            // target database is set by the dataBase argument rather than by the connection's
            // current one.
            DataTable dt = null;
            tableName = QuoteIdentifier(tableName);
            // The database name gets the same bracket quoting as the table name, because both sit
            // in identifier position.
            dataBase = QuoteIdentifier(dataBase);
            if (string.IsNullOrEmpty(dqdm))
            {
                // As in SelectDataTable, an empty region code yields null rather than a query.
                return dt;
            }

            // The format arguments are ordered differently in the two forms: the database is {3}
            // in the "00" form and {4} in the prefixed form, because the prefix takes slot {1}.
            string sql = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM {3}.dbo.{0} z join {3}.dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  ",
                    tableName, rowNum, lsjbdm, dataBase)
               : string.Format("SELECT z.*,r.dqmc FROM {4}.dbo.{0} z join {4}.dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' ) and z.xuhao={2} and z.lsjbdm={3} "
                        , tableName, EscapeSql(dqdm), rowNum, lsjbdm, dataBase);

            // Levels 0 to 3 each add a clause. Any other levelNum, 4 and above or negative, adds
            // none, so rows of every level are returned.
            if (levelNum == 0)
            {
                sql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=-1) " : " and z.levelnum=0 ";
            }
            else if (levelNum == 1)
            {
                // In the prefixed form this level-1 clause does not include the dwdm test.
                sql += dqdm == "00" ? " and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) " :
                    " and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00'))";
            }
            else if (levelNum == 2)
            {
                sql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ";
            }
            else if (levelNum == 3)
            {
                sql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3 ) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3) ";
            }

            // Rows are ordered by region code only, with no level or lsjbdm key.
            sql += " order by z.dqdm asc";

            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return dt;
        }

        /// <summary>
        /// 选择省级数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdms"></param>
        /// <param name="rowNum"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="xxdms"></param>
        /// <param name="xxlbdms"></param>
        /// <param name="levelNum"></param>
        /// <param name="xzqh">行政区划</param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <returns></returns>
        public DataTable SelectDataTableForXZHZ(string tableName, string[] dqdms, int rowNum, int lsjbdm, string xxdms, string xxlbdms, int levelNum,
                                                    string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk)
        {
            // The query needs at least one region code to shape its WHERE clause, so a null or
            // empty array returns null.
            if (dqdms == null || dqdms.Length == 0)
            {
                return null;
            }
            tableName = QuoteIdentifier(tableName);
            string sql = string.Empty;
            // The school-join form is used whenever school codes or school categories are given,
            // or when levelNum is 4. That form exposes s.xxdm and s.xxlbdm, which the outer filter
            // further down relies on.
            if (!string.IsNullOrEmpty(xxdms) || !string.IsNullOrEmpty(xxlbdms) || levelNum == 4) //当指定了学校代码时,注意在没有指定学校代码时也可以查询到学校数据
            {
                // The base query ends with "and z.levelnum<=N". The attribute branches below find
                // that exact text and remove it to substitute their own level rule.
                sql = string.Format("SELECT z.*,(case z.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc,s.xxdm,s.xxlbdm FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) " +
                                        "left join schoolinfo s on z.dwdm = s.xxdm where z.xuhao={1} and z.lsjbdm={2} and z.levelnum<={3}  ",
                                tableName, rowNum, lsjbdm, levelNum);



            }
            else
            {
                // Without school filters or level 4, the cheaper two-table join is enough.
                sql = string.Format("SELECT r.dqmc,z.* FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2} and z.levelnum<={3} ",
                                         tableName, rowNum, lsjbdm, levelNum);

                
            }

            // An empty result means no attribute filter was requested, or every attribute was
            // empty or "全部". The level cap from the base query then stays in place.
            string xianCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk);

            if (!string.IsNullOrEmpty(xianCondition))
            {
                // SQL gives AND higher precedence than OR, so the added clause keeps three kinds
                // of rows: level-2 rows that meet the attribute condition, any row whose
                // characters 5–9 are "00000", and all rows at level 1 or below.
                if (levelNum == 2)
                {
                    // Removes the level cap so it can be replaced. If the text does not match
                    // exactly, for example because the spacing in the base query changes, the cap
                    // stays and both rules apply.
                    sql = sql.Replace("and z.levelnum<=2", "") +
                        string.Format(" and ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') or z.levelnum<=1)", xianCondition);
                }
                else if (levelNum == 3)
                {
                    // Level-3 rows are kept only when exactly one regioninfo row has the code
                    // formed by the row's first six characters and satisfies the attribute
                    // condition. The attribute columns inside that subquery therefore resolve
                    // against regioninfo.
                    sql = sql.Replace("and z.levelnum<=3", "") +
                    string.Format(" and ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR (z.levelnum=3 and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", xianCondition);
                }
                else if (levelNum == 4)
                {
                    // Level 4 applies the same subquery test to both level-3 and level-4 rows, so
                    // a row is kept only when its six-character region meets the attributes.
                    sql = sql.Replace("and z.levelnum<=4", "") +
                    string.Format(" and ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR ((z.levelnum=3 or z.levelnum=4) and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", xianCondition);
                }
            }


            // Builds one OR group of prefix tests. For example, {"11","12"} yields " and (z.dqdm
            // like '11%'  or z.dqdm like '12%' ", which is closed below. A "00" entry stops the
            // loop, so codes after it add nothing. If "00" comes first, no region filter is added
            // at all.
            for (int i = 0; i < dqdms.Length; i++)
            {
                if (dqdms[i] == "00")
                {
                    break;
                }
                sql += (i == 0 ? string.Format(" and (z.dqdm like '{0}%' ", EscapeSql(dqdms[i])) :
                    string.Format(" or z.dqdm like '{0}%' ", EscapeSql(dqdms[i])));
            }

            string _dq00 = dqdms.FirstOrDefault(item => item == "00");
            // The group was opened only if the first code was not "00", so the closing parenthesis
            // is added under exactly that condition to keep the parentheses balanced.
            if (dqdms.Length > 0 && dqdms[0] != "00")
            {
                sql += ") ";
            }
            string xxdmCondition = string.Empty;
            string xxlbdmCondition = string.Empty;
            //设置学校代码
            if (!string.IsNullOrEmpty(xxdms))
            {
                // School codes may be separated by ASCII or full-width commas. Empty pieces are
                // dropped, so "a,,b" yields two codes.
                string[] xxdmArr = xxdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < xxdmArr.Length; i++)
                {
                    // These tests use the alias result because they run in a wrapper query placed
                    // around the statement built so far, not in the inner query.
                    xxdmArr[i] = string.Format(" result.xxdm='{0}' ", EscapeSql(xxdmArr[i]));
                }
                xxdmCondition = string.Format("  ({0}) ", string.Join(" or ", xxdmArr));
            }

            if (!string.IsNullOrEmpty(xxlbdms))
            {
                string[] xxlbdmArr = xxlbdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < xxlbdmArr.Length; i++)
                {
                    xxlbdmArr[i] = string.Format(" result.xxlbdm='{0}' ", EscapeSql(xxlbdmArr[i]));
                }
                // When both code and category lists are given, the category group is joined with
                // "and", so a school must match one listed code and one listed category.
                if (string.IsNullOrEmpty(xxdmCondition))
                {
                    xxlbdmCondition = string.Format("  ({0}) ", string.Join(" or ", xxlbdmArr));
                }
                else
                {
                    xxlbdmCondition = string.Format(" and ({0}) ", string.Join(" or ", xxlbdmArr));
                }

            }

            // The assembled statement becomes a derived table named result. With AND binding
            // before OR, the wrapper keeps rows that match the school filters, and also every row
            // with a null xxdm. Region rows with no joined school therefore survive. The new ORDER
            // BY uses the result alias because z is not visible outside the derived table.
            if (!string.IsNullOrEmpty(xxdmCondition) || !string.IsNullOrEmpty(xxlbdmCondition))
            {
                //设置学校学段和学校代码时,要获取指定的学校和所有的学校也要包括学校的全体汇总行
                sql = string.Format(" select * from ({0}) as result where {1} {2} OR result.XXDM is NULL order by result.dqdm asc,result.levelnum asc ",
                    sql, xxdmCondition, xxlbdmCondition);
            }

            // Without the wrapper, the ORDER BY can name alias z directly, because it is appended
            // to the inner statement.
            if (string.IsNullOrEmpty(xxdmCondition) && string.IsNullOrEmpty(xxlbdmCondition))
            {
                sql += " order by z.dqdm asc";
            }

            // All values here were inlined as escaped literals, so no parameters are passed.
            return DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 获取县属性的查询条件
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
            // Builds a bracketed OR group for each non-empty attribute, skipping any whose value
            // is "全部", and joins the groups with "and". For example, xzqh="a;b" with every other
            // attribute empty gives "( xzqh='a'  or xzqh='b' ) ", with the trailing "and" trimmed
            // at the end. The returned text holds unqualified column names, so callers decide
            // which table they resolve against.
            string condition = string.Empty;
            // Values within one attribute may be separated by ASCII or full-width semicolons.
            // Empty pieces are discarded.
            string[] splitSym = new string[] { ";", "；" };
            if (!string.IsNullOrEmpty(xzqh))
            {
                // "全部" skips the attribute entirely, so it imposes no filter even when other
                // attributes do.
                if (xzqh != "全部")
                {

                    string[] arr = xzqh.Split(splitSym, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < arr.Length; i++)
                    {
                        // Only the first value opens the parenthesis; later values append " or"
                        // tests inside it, and the closing parenthesis follows the loop.
                        if (i == 0)
                        {
                            condition += string.Format("( xzqh='{0}' ", EscapeSql(arr[i]));
                        }
                        else
                        {
                            condition += string.Format(" or xzqh='{0}' ", EscapeSql(arr[i]));
                        }
                    }

                    condition += ")";
                }

            }

            // A joining "and" is appended after a group is written. The EndsWith checks below stop
            // a second "and" from being added when an attribute was skipped. For example, xzqh
            // set, sxmz "全部" and gmlq set gives "(xzqh…) and( gmlq…)".
            if (!string.IsNullOrEmpty(condition))
            {
                condition += " and";
            }
            if (!string.IsNullOrEmpty(sxmz))
            {
                if (sxmz != "全部")
                {
                    string[] arr = sxmz.Split(splitSym, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (i == 0)
                        {
                            condition += string.Format("( sxmz='{0}' ", EscapeSql(arr[i]));
                        }
                        else
                        {
                            condition += string.Format(" or sxmz='{0}' ", EscapeSql(arr[i]));
                        }
                    }
                    condition += ")";
                }
            }

            // The same guard repeats before every attribute after the first, keeping exactly one
            // "and" between consecutive groups.
            if (!string.IsNullOrEmpty(condition))
            {
                if (!condition.EndsWith("and"))
                {
                    condition += " and";
                }
            }
            if (!string.IsNullOrEmpty(gmlq))
            {
                if (gmlq != "全部")
                {
                    string[] arr = gmlq.Split(splitSym, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (i == 0)
                        {
                            condition += string.Format("( gmlq='{0}' ", EscapeSql(arr[i]));
                        }
                        else
                        {
                            condition += string.Format(" or gmlq='{0}' ", EscapeSql(arr[i]));
                        }
                    }
                    condition += ")";
                }
            }

            if (!string.IsNullOrEmpty(condition))
            {
                if (!condition.EndsWith("and"))
                {
                    condition += " and";
                }
            }
            if (!string.IsNullOrEmpty(bjsx))
            {
                if (bjsx != "全部")
                {
                    string[] arr = bjsx.Split(splitSym, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (i == 0)
                        {
                            condition += string.Format("( bjsx='{0}' ", EscapeSql(arr[i]));
                        }
                        else
                        {
                            condition += string.Format(" or bjsx='{0}' ", EscapeSql(arr[i]));
                        }
                    }
                    condition += ")";
                }
            }

            if (!string.IsNullOrEmpty(condition))
            {
                if (!condition.EndsWith("and"))
                {
                    condition += " and";
                }
            }
            if (!string.IsNullOrEmpty(jjsx))
            {
                if (jjsx != "全部")
                {
                    string[] arr = jjsx.Split(splitSym, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (i == 0)
                        {
                            condition += string.Format("( jjsx='{0}' ", EscapeSql(arr[i]));
                        }
                        else
                        {
                            condition += string.Format(" or jjsx='{0}' ", EscapeSql(arr[i]));
                        }
                    }
                    condition += ")";
                }
            }

            if (!string.IsNullOrEmpty(condition))
            {
                if (!condition.EndsWith("and"))
                {
                    condition += " and";
                }
            }
            if (!string.IsNullOrEmpty(lptk))
            {
                if (lptk != "全部")
                {
                    string[] arr = lptk.Split(splitSym, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (i == 0)
                        {
                            condition += string.Format("( lptk='{0}' ", EscapeSql(arr[i]));
                        }
                        else
                        {
                            condition += string.Format(" or lptk='{0}' ", EscapeSql(arr[i]));
                        }
                    }
                    condition += ")";
                }
            }
            // Every non-empty condition reaches this point ending in "and", because lptk is the
            // only attribute not followed by a joiner. Cutting at the last "and" removes that
            // dangling joiner; the preceding space is kept.
            if (!string.IsNullOrEmpty(condition))
            {
                if (condition.EndsWith("and"))
                {
                    condition = condition.Substring(0, condition.LastIndexOf("and"));
                }

            }
            return condition;
        }

        /// <summary>
        /// 获取补充资料,补充资料没有区分地区和学校
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="levelNum"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, int lsjbdm)
        {
            DataTable dt = null;
            // Only tables whose names start with "z2", ignoring case, hold this supplementary
            // data, so any other name returns null without a query. The check runs before
            // QuoteIdentifier, because afterwards the name would start with "[".
            if (string.IsNullOrEmpty(tableName) || !tableName.ToLower().StartsWith("z2"))
            {
                return dt;
            }
            tableName = QuoteIdentifier(tableName);
            string sql = string.Empty;
            if (levelNum != 4)//非学校报表
            {
                // Reads only the fixed columns z01–z09 plus code, name and level, and always from
                // xuhao=0. The region and level filters repeat those used in SelectDataTable.
                sql = dqdm == "00" ? string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09 FROM dbo.{0} zb join dbo.regioninfo r on zb.dqdm=r.dqdm where  zb.xuhao=0 and zb.lsjbdm={1}  ",
            tableName, lsjbdm) : string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09 FROM dbo.{0} zb join dbo.regioninfo r on zb.dqdm=r.dqdm where  (zb.dqdm like '{1}%' ) and zb.xuhao=0 and zb.lsjbdm={2} ",
                                            tableName, EscapeSql(dqdm), lsjbdm);

                if (levelNum == 0)
                {
                    sql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=-1) " : " and zb.levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    sql += dqdm == "00" ? " and ((zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=-1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00')) " :
                        " and ((zb.levelnum=0 or zb.levelnum=1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00'))";
                }
                else if (levelNum == 2)
                {
                    sql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2) ";
                }
                else if (levelNum == 3)
                {
                    // Unlike SelectDataTable, level 3 here adds no "99" sibling-code match.
                    sql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3) ";
                }

                sql += " order by zb.dqdm asc";
            }
            else//学校
            {
                // The school form uses the school-name CASE and the left join, applies no levelnum
                // filter, and sorts by code and then level.
                sql = dqdm == "00" ? string.Format("SELECT z.dqdm, (case z.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc, z.levelnum,z.z01,z.z02,z.z03,z.z04,z.z05,z.z06,z.z07,z.z08,z.z09 FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao=0 and z.lsjbdm={1} order by z.dqdm asc,z.levelnum ",
                                           tableName, lsjbdm)
                    : string.Format("SELECT z.dqdm, (case z.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc, z.levelnum,z.z01,z.z02,z.z03,z.z04,z.z05,z.z06,z.z07,z.z08,z.z09 FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like '{1}%' ) and z.xuhao=0 and z.lsjbdm={2} order by z.dqdm asc,z.levelnum  ",
                                            tableName, EscapeSql(dqdm), lsjbdm);
            }

            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql);
            return dt;
        }
        public DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, string lsjbdmCondition)
        {
            // Overload taking a raw lsjbdm predicate. The alias it must name differs by branch: zb
            // for levels other than 4 and z for level 4. It also selects lsjbdm and sorts by it
            // first.
            if (string.IsNullOrEmpty(tableName) || !tableName.ToLower().StartsWith("z2"))
            {
                return null;
            }
            tableName = QuoteIdentifier(tableName);
            string sql = string.Empty;
            if (levelNum != 4)//非学校报表
            {
                // The predicate sits in its own parentheses so its internal ORs stay grouped.
                sql = dqdm == "00" ? string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.lsjbdm,zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09 FROM dbo.{0} zb join dbo.regioninfo r on zb.dqdm=r.dqdm where  zb.xuhao=0 and ({1})  ",
            tableName, lsjbdmCondition) : string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.lsjbdm,zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09 FROM dbo.{0} zb join dbo.regioninfo r on zb.dqdm=r.dqdm where  (zb.dqdm like '{1}%' ) and zb.xuhao=0 and ({2}) ",
                                            tableName, EscapeSql(dqdm), lsjbdmCondition);

                if (levelNum == 0)
                {
                    sql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=-1) " : " and zb.levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    sql += dqdm == "00" ? " and ((zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=-1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00')) " :
                        " and ((zb.levelnum=0 or zb.levelnum=1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00'))";
                }
                else if (levelNum == 2)
                {
                    sql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2) ";
                }
                else if (levelNum == 3)
                {
                    sql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3) ";
                }

                // Grouping by lsjbdm first keeps each lsjbdm block contiguous.
                sql += " order by zb.lsjbdm asc, zb.dqdm asc";
            }
            else//学校
            {
                // School form of the predicate query, sorted by lsjbdm, then code, then level.
                sql = dqdm == "00" ? string.Format("SELECT z.dqdm, (case z.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc, z.levelnum,z.lsjbdm,z.z01,z.z02,z.z03,z.z04,z.z05,z.z06,z.z07,z.z08,z.z09 FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao=0 and ({1}) order by z.lsjbdm asc, z.dqdm asc,z.levelnum ",
                                           tableName, lsjbdmCondition)
                    : string.Format("SELECT z.dqdm, (case z.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc, z.levelnum,z.lsjbdm,z.z01,z.z02,z.z03,z.z04,z.z05,z.z06,z.z07,z.z08,z.z09 FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like '{1}%' ) and z.xuhao=0 and ({2}) order by z.lsjbdm asc, z.dqdm asc,z.levelnum  ",
                                            tableName, EscapeSql(dqdm), lsjbdmCondition);
            }

            return DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 获取省地市县补充资料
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
        public DataTable GetXZHZBuChongZiLiao(string tableName, string[] dqdmArray, int lsjbdm, string xxdms, string xxlbdms, int levelnum,
            string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk)
        {
            DataTable dt = null;
            // Returns null for a missing region list, a missing table name, or a table name not
            // starting with "z2", checked before bracket quoting.
            if (dqdmArray == null || dqdmArray.Length == 0 || string.IsNullOrEmpty(tableName) || !tableName.ToLower().StartsWith("z2"))
            {
                return dt;
            }
            tableName = QuoteIdentifier(tableName);
            string sql = string.Empty;
            // The school join is used only when school codes or categories are given. Unlike
            // SelectDataTableForXZHZ, levelnum 4 alone does not trigger it. Both forms end with an
            // open "and ( " that the region loop fills.
            if (!string.IsNullOrEmpty(xxdms) || !string.IsNullOrEmpty(xxlbdms))
            {
                sql = string.Format("SELECT z.dqdm,z01,z02,z03,z04,z05,z06,z07,z08,z09,z.levelnum,(case z.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc,s.xxdm,s.xxlbdm " +
                                        "FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao=0 and z.lsjbdm={1} and z.levelnum<={2} and ( ",
                                    tableName, lsjbdm, levelnum);
                
            }
            else
            {
                sql = string.Format("SELECT z.dqdm,r.dqmc,z.levelnum,z01,z02,z03,z04,z05,z06,z07,z08,z09 FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao=0 and z.lsjbdm={1} and z.levelnum<={2} and ( ",
                      tableName, lsjbdm, levelnum);

              
            }
            // Here the attribute rule replaces the "z.levelnum<=N" text in place, so the "and"
            // before it still joins the rule to the rest of the WHERE clause. The row rules match
            // those in SelectDataTableForXZHZ.
            string xianCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk);

            if (!string.IsNullOrEmpty(xianCondition))
            {
                if (levelnum == 2)
                {
                    sql = sql.Replace("z.levelnum<=2", string.Format("  ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') or z.levelnum<=1)", xianCondition));
                }
                else if (levelnum == 3)
                {
                    sql = sql.Replace("z.levelnum<=3", string.Format("  ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR (z.levelnum=3 and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", xianCondition));
                }
                else if (levelnum == 4)
                {
                    sql = sql.Replace("z.levelnum<=4", string.Format("  ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR ((z.levelnum=3 or z.levelnum=4) and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", xianCondition));
                }
            }
            // The prefix tests go inside the parenthesis opened by the base query. A "00" entry
            // becomes an empty prefix, so LIKE '%' matches every code. For example, {"00","11"}
            // gives " z.dqdm like '%'  or z.dqdm like '11%' ".
            for (int i = 0; i < dqdmArray.Length; i++)
            {
                if (i == 0)
                {
                    sql += string.Format(" z.dqdm like '{0}%' ", EscapeSql(dqdmArray[i] == "00" ? string.Empty : dqdmArray[i]));
                }
                else
                {
                    sql += string.Format(" or z.dqdm like '{0}%' ", EscapeSql(dqdmArray[i] == "00" ? string.Empty : dqdmArray[i]));
                }
            }
            //as in SelectDataTableForXZHZ: the chosen schools (codes, categories) and the rows that are no school's
            List<DbParameter> parameters = new List<DbParameter>();
            string xxdmCondition = string.Empty;
            string xxlbdmCondition = string.Empty;
            if (!string.IsNullOrEmpty(xxdms))
            {
                string[] xxdmArr = xxdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxdmArr.Length; i++)
                {
                    // Each school code is bound as @xxdm0, @xxdm1, and so on, instead of being
                    // inlined. The separate @xxlbdm prefix keeps code and category parameter names
                    // from colliding.
                    parameters.Add(new SqlParameter("@xxdm" + i, xxdmArr[i]));
                    xxdmArr[i] = string.Format(" s.xxdm=@xxdm{0} ", i);
                }
                xxdmCondition = string.Format("  ({0}) ", string.Join(" or ", xxdmArr));
            }
            if (!string.IsNullOrEmpty(xxlbdms))
            {
                string[] xxlbdmArr = xxlbdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxlbdmArr.Length; i++)
                {
                    parameters.Add(new SqlParameter("@xxlbdm" + i, xxlbdmArr[i]));
                    xxlbdmArr[i] = string.Format(" s.xxlbdm=@xxlbdm{0} ", i);
                }
                // The "and" is added only when a code group already exists, so the categories form
                // their own group or narrow the code group.
                xxlbdmCondition = string.Format(" {0} ({1}) ", string.IsNullOrEmpty(xxdmCondition) ? string.Empty : "and", string.Join(" or ", xxlbdmArr));
            }
            // Closes the region group opened by the base query, which is why it is appended
            // unconditionally.
            sql += " ) ";
            if (!string.IsNullOrEmpty(xxdmCondition) || !string.IsNullOrEmpty(xxlbdmCondition))
            {
                // With no wrapper query, the filter tests s columns directly. Joined as one group
                // with "OR s.xxdm is NULL", it keeps the listed schools and every row without a
                // joined school.
                sql += string.Format(" and ({0} {1} OR s.xxdm is NULL) ", xxdmCondition, xxlbdmCondition);
            }
            sql += "order by z.dqdm asc,z.levelnum asc";
            // The parameter array is empty when no school filters were given.
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
            return dt;
        }

        /// <summary>
        /// 获得了表的地区、学段、年份信息 
        /// 如果地区、学段、年份个数中有一个是多的，说明为多表数据，需要进行特殊处理
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelGLBInfo> GetGLBNames()
        {
            // Reads every glbflinfo row. The using block disposes the reader once all rows have
            // been turned into models.
            ObservableCollection<ModelGLBInfo> glbnames = new ObservableCollection<ModelGLBInfo>();

            string sql = "SELECT * FROM dbo.glbflinfo";

            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    // Each ModelGLBInfo is built from the reader while it is positioned on the
                    // current row.
                    glbnames.Add(new ModelGLBInfo(dr));
                }
            }

            return glbnames;
        }

        /// <summary>
        /// 获得table存在的统计表内容
        /// 去掉了重复的征集的报表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelGLBInfo> GetDistinctGLBNames()
        {
            ObservableCollection<ModelGLBInfo> glbnames = new ObservableCollection<ModelGLBInfo>();

            // Keeps rows with lsjbdm 0 or 3, plus rows whose trimmed table name is longer than
            // three characters and ends in "_3" or "3F". For example, "Z101_3" qualifies by name,
            // while "A_3" does not, being only three characters long.
            string sql = string.Format("SELECT * FROM dbo.glbflinfo where (lsjbdm=0 or lsjbdm=3) or ((RIGHT(RTRIM(TableName),2)='_3' or RIGHT(RTRIM(TableName),2)='3F') and len(RTRIM(TableName))>3) ");

            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    glbnames.Add(new ModelGLBInfo(dr));
                }
            }

            return glbnames;
        }

        /// <summary>
        /// 通过表名获取统计表里面的指标信息
        /// </summary>
        /// <param name="tableName">统计表名</param>
        /// <returns></returns>
        public ObservableCollection<ModelGLBIndicator> SelectIndicators(string tableName)
        {
            ObservableCollection<ModelGLBIndicator> indicators = new ObservableCollection<ModelGLBIndicator>();

            string sql = "SELECT * FROM dbo.glbzbinfo ";
            // The table name is compared as a string value in biaomings, so it is escaped as a
            // literal rather than bracketed as an identifier. Indicators come back ordered by
            // xuhao.
            sql += string.Format(" where biaomings='{0}' order by xuhao ", EscapeSql(tableName));

            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    indicators.Add(new ModelGLBIndicator(dr));
                }
            }

            return indicators;
        }


        /// <summary>
        /// 获取合计主表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelGLBInfo> SelectGlbHeJiZhuBiao()
        {
            ObservableCollection<ModelGLBInfo> glbnames = new ObservableCollection<ModelGLBInfo>();

            // Returns only catalogue rows whose IsZhuBiao flag equals 1.
            string sql = string.Format("SELECT * FROM dbo.glbflinfo where IsZhuBiao=1");
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    glbnames.Add(new ModelGLBInfo(dr));
                }
            }

            return glbnames;
        }

        /// <summary>
        /// 根据表名获取统计表信息
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public ModelGLBInfo GetGlbInfo(string tablename)
        {
            // The name must equal TableName exactly as stored, and no trimming is applied to it.
            string sql = string.Format("SELECT * FROM dbo.glbflinfo where TableName='{0}'", EscapeSql(tablename));
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                // Returns on the first row, and the using block still disposes the reader. When
                // nothing matches, null is returned.
                while (dr.Read())
                {
                    return new ModelGLBInfo(dr);
                }
            }
            return null;
        }
        /// <summary>
        /// 获取带表头信息制作成Dbf的数据与制作Dbf的数据源
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectDataTableAndDbDataReaderForDBF(string tableName, string dqdm, out DbDataReader dr, out int count)
        {

            DataTable dt = null;
            tableName = QuoteIdentifier(tableName);
            // Maps "00" to an empty prefix, so the LIKE pattern becomes '%' and covers every
            // region code.
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            string sql = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm",
                        tableName.Trim()) : string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' )",
                        tableName.Trim(), EscapeSql(dqdm));

            //总记录数
            string sqlCount = string.Format("SELECT count(*)  FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' )", tableName, EscapeSql(dqdm));
            // The total comes from its own COUNT query using the same join and prefix filter, so
            // it reflects the data at the time it runs, not the rows the reader later yields.
            count = DataBaseHelper.ExecuteScalar<int>(sqlCount);

            sql += " order by z.xuhao, z.dqdm, z.lsjbdm asc";
            // The reader is returned open through the out parameter and is not disposed here, so
            // the caller owns it and must close it after reading.
            dr = DataBaseHelper.ExecuteReader(sql);
            //获取表头的前10行
            sql = string.Format("SELECT TOP 10 z.*,r.dqmc  FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' )", tableName, EscapeSql(dqdm));

            // The header sample is the TOP 10 rows with no ORDER BY, so the server decides which
            // ten rows are returned.
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql);
            return dt;

        }

        /// <summary>
        /// 批量计算报表是使用，获取表名信息等
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableGLBInfo()
        {
            // Returns a fixed column set from the whole catalogue, with no filter and no ordering.
            string sql = "SELECT ZBBH,TABLENAMEG,biaoti1,biaoti2,biaoti2ex,LSJBDM,TABLENAME FROM dbo.glbflinfo";
            return DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 转义SQL字符串字面量中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps a value inside its string literal; for example,
            // "O'Neil" becomes "O''Neil". Null stays null, and string.Format renders it as empty
            // text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将表名、数据库名等标识符用方括号括起
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string QuoteIdentifier(string name)
        {
            // Trims the name, doubles any "]" and wraps it in brackets; for example, "a]b" becomes
            // "[a]]b]", so a closing bracket inside the name cannot end the identifier early.
            return name == null ? null : "[" + name.Trim().Replace("]", "]]") + "]";
        }
    }
}
