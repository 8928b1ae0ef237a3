/*
 * Builds MySQL query text over a data table joined to regioninfo, and for school-level rows also
 * to schoolinfo, and runs each statement through SqlHelper.DataBaseHelper to get a DataTable, a
 * reader or a count. Rows are filtered by a dqdm prefix, xuhao, an lsjbdm value or caller-supplied
 * lsjbdm condition, and a levelnum range chosen from levelNum. A dqdm of "00" drops the prefix
 * filter, and the level clauses then also admit levelnum -1. The XZHZ methods add an attribute
 * condition from GetXianAttributeCondition and an optional school-code filter. The remaining
 * methods read glbflinfo and glbzbinfo from the SqlHelper.DBMainName database into model objects.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Linq;
using IxvoLia.Model;
using System.Collections.ObjectModel;
using MySql.Data.MySqlClient;

namespace Beldevo.Year_2017_Rep.DataAccess.GlbInfo
{
    /// <summary>
    /// 地区信息访问类（MySql实现）
    /// </summary>
    public class MySqlDALGlbInfo : IDALGlbInfo
    {
        #region 查询

        /// <summary>
        ///  根据地区代码，筛选函数指定定义库主表中指定级别的数据
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="rowNum">行序号</param>
        /// <param name="levelNum">级别</param>
        /// <returns>返回指定数据表</returns>
        public DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm)
        {
            // Stays null when dqdm is null or empty, so callers get null and no query runs.
            DataTable retDataTable = null;

            if (String.IsNullOrEmpty(dqdm))
                return retDataTable;

            // Escaping doubles quotes and backslashes only, so the "00" comparisons below still
            // see "00" unchanged.
            dqdm = EscapeSqlValue(dqdm);

            string sql = string.Empty;

            // Levels below 3, including negative values, share one base statement with an appended
            // level clause. Levels 3 and 4 each build a complete statement with its own ordering.
            // Any levelNum above 4 builds no statement, and sql stays an empty string.
            if (levelNum < 3)
            {
                if (dqdm == "00")
                {
                    // With "00" there is no dqdm filter, so every dqdm in the table that has a
                    // regioninfo match qualifies.
                    sql = string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  ", tableName, rowNum, lsjbdm);
                }
                else
                {
                    // The LIKE prefix takes the given code and every longer code that starts with
                    // it. For example, "44" matches both "44" and "4401".
                    sql = string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' ) and z.xuhao={2} and z.lsjbdm={3} ", tableName, dqdm, rowNum, lsjbdm);
                }

                // Level 0 keeps only levelnum 0 rows. The "00" case also admits -1 rows, which the
                // prefix case does not.
                if (levelNum == 0)//表示显示省级数据或者是全国所有数据（只显示省地区代码数据即可）
                {
                    if (dqdm == "00")
                    {
                        sql += " and (z.levelnum=0 or z.levelnum=-1) ";//级别为0的数据也将被考虑级别为-1则表示是：台湾、香港、澳门
                    }
                    else
                    {
                        sql += " and z.levelnum=0 ";//级别为0的数据也将被考虑级别为-1则表示是：台湾、香港、澳门
                    }
                }
                else if (levelNum == 1)
                {
                    if (dqdm == "00")
                    {
                        // The second OR branch admits a row at any levelnum when its dqdm ends in
                        // seven zeros and its third and fourth characters are "00". MySQL
                        // SUBSTRING is 1-based. For example, "11000000000" passes whatever its
                        // levelnum.
                        sql += @" and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) ";//级 别为0的数据也将被考虑(RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00') 则表示是直辖市
                    }
                    else
                    { 
                            // Unlike the "00" branch, this branch also requires dwdm to equal the
                            // empty string. The extra AND applies to the whole WHERE clause, so
                            // rows with any non-empty dwdm are dropped.
                            sql += @" and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) AND z.dwdm=''";//级别为0的数据也将被考虑  (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00') 则表示是直辖市
                    }
                }
                else if (levelNum == 2)
                {
                    if (dqdm == "00")
                    {
                        // Level 2 is cumulative: levels 0, 1 and 2, plus -1 in the "00" case.
                        sql += @" and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) ";//级别为0的数据也将被考虑
                    }
                    else
                    {
                        sql += @" and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ";//级别为0的数据也将被考虑
                    }
                }

                // Ordering is appended only after the level clause, so each appended filter stays
                // inside the WHERE clause.
                sql += @" order by z.dqdm asc";
            }
            else if (levelNum == 3)
            {
                if (dqdm == "00")
                {
                    sql = string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2} and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3 )  order by z.dqdm asc  ", tableName, rowNum, lsjbdm);
                }
                else
                {
                    // The second LIKE takes the first six characters of dqdm and appends "99";
                    // concat_ws with an empty separator simply joins them. For "44010300" the
                    // pattern is '44010399%', which reaches codes outside the '44010300%' prefix.
                    // For a code of six or fewer characters it adds nothing beyond the first LIKE.
                    sql = string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' or z.dqdm like concat_ws('',substring('{1}', 1, 6),'99%')) and z.xuhao={2} and z.lsjbdm={3} and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3)  order by z.dqdm asc  ", tableName, dqdm, rowNum, lsjbdm);
                }
            }
            else if (levelNum == 4)
            {
                if (dqdm == "00")
                {
                    // Level 4 applies no levelnum filter, so every level comes back. The left join
                    // keeps rows that have no school. The dqmc column shows the school's xxmc on
                    // levelnum 4 rows and the region name on all other rows. Ordering by dqdm,
                    // then levelnum, places the rows that share a dqdm from the lowest level up.
                    sql = string.Format(@"SELECT z.*,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and z.lsjbdm={2} order by  z.dqdm asc, z.levelnum ", tableName, rowNum, lsjbdm);
                }
                else
                {
                    sql = string.Format(@"SELECT z.*,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like '{1}%' or z.dqdm like concat_ws('',substring('{1}', 1, 6),'99%')) and z.xuhao={2} and z.lsjbdm={3} order by z.dqdm asc,z.levelnum  ", tableName, dqdm, rowNum, lsjbdm);
                }
            }

            // No parameters are passed; every value is already part of the SQL text.
            retDataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

            return retDataTable;
        }

        /// <summary>
        ///  根据地区代码，筛选函数指定定义库主表中指定级别的数据
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="rowNum">行序号</param>
        /// <param name="levelNum">级别</param>
        /// <returns>返回指定数据表</returns>
        public DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, string lsjbdmCondition)
        {
            // Behaves like the int overload, except that the lsjbdm filter is a caller-supplied
            // SQL expression and every ordering starts with lsjbdm, so each lsjbdm value forms its
            // own block of rows.
            if (String.IsNullOrEmpty(dqdm))
                return null;

            dqdm = EscapeSqlValue(dqdm);

            string sql = string.Empty;

            if (levelNum < 3)
            {
                if (dqdm == "00")
                {
                    // The condition is wrapped in parentheses, so an OR inside it stays bound to
                    // the other filters. For example, "z.lsjbdm=1 or z.lsjbdm=2" still combines
                    // with xuhao through AND.
                    sql = string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and ({2})  ", tableName, rowNum, lsjbdmCondition);
                }
                else
                {
                    sql = string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' ) and z.xuhao={2} and ({3}) ", tableName, dqdm, rowNum, lsjbdmCondition);
                }

                if (levelNum == 0)//表示显示省级数据或者是全国所有数据（只显示省地区代码数据即可）
                {
                    if (dqdm == "00")
                    {
                        sql += " and (z.levelnum=0 or z.levelnum=-1) ";//级别为0的数据也将被考虑级别为-1则表示是：台湾、香港、澳门
                    }
                    else
                    {
                        sql += " and z.levelnum=0 ";//级别为0的数据也将被考虑级别为-1则表示是：台湾、香港、澳门
                    }
                }
                else if (levelNum == 1)
                {
                    if (dqdm == "00")
                    {
                        sql += @" and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) ";//级 别为0的数据也将被考虑(RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00') 则表示是直辖市
                    }
                    else
                    {
                        // As in the int overload, only the non-"00" branch drops rows with a
                        // non-empty dwdm.
                        sql += @" and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) AND z.dwdm=''";//级别为0的数据也将被考虑  (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00') 则表示是直辖市
                    }
                }
                else if (levelNum == 2)
                {
                    if (dqdm == "00")
                    {
                        sql += @" and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) ";//级别为0的数据也将被考虑
                    }
                    else
                    {
                        sql += @" and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ";//级别为0的数据也将被考虑
                    }
                }

                // Puts lsjbdm before dqdm, so rows with different lsjbdm values do not interleave.
                sql += @" order by lsjbdm asc, z.dqdm asc";
            }
            else if (levelNum == 3)
            {
                if (dqdm == "00")
                {
                    sql = string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and ({2}) and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3 )  order by z.lsjbdm asc, z.dqdm asc  ", tableName, rowNum, lsjbdmCondition);
                }
                else
                {
                    // Uses the same six-character "99" pattern as the int overload, for example
                    // '44010399%' when dqdm is "44010300".
                    sql = string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' or z.dqdm like concat_ws('',substring('{1}', 1, 6),'99%')) and z.xuhao={2} and ({3}) and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3)  order by z.lsjbdm asc, z.dqdm asc  ", tableName, dqdm, rowNum, lsjbdmCondition);
                }
            }
            else if (levelNum == 4)
            {
                if (dqdm == "00")
                {
                    // Level 4 again returns all levels, with school names for levelnum 4 rows, now
                    // grouped by lsjbdm first.
                    sql = string.Format(@"SELECT z.*,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and ({2}) order by z.lsjbdm asc,  z.dqdm asc, z.levelnum ", tableName, rowNum, lsjbdmCondition);
                }
                else
                {
                    sql = string.Format(@"SELECT z.*,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like '{1}%' or z.dqdm like concat_ws('',substring('{1}', 1, 6),'99%')) and z.xuhao={2} and ({3}) order by z.lsjbdm asc, z.dqdm asc,z.levelnum  ", tableName, dqdm, rowNum, lsjbdmCondition);
                }
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }
        /// <summary>
        ///  根据地区代码，筛选函数指定定义库主表中指定级别的数据
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="rowNum">行序号</param>
        /// <param name="levelNum">级别</param>
        /// <returns>返回指定数据表</returns>
        public DataTable SelectDataTableByDataBaseName(string dataBaseName, string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm)
        {
            // Runs against tables in the database named by dataBaseName, for both the data table
            // and regioninfo. Levels 0 to 3 differ only in the appended level clause. Level 3 here
            // has no "99" pattern, and there is no schoolinfo join. A levelNum of 4 or any other
            // unlisted value appends no level clause, so every level is returned.
            DataTable retDataTable = null;

            if (String.IsNullOrEmpty(dqdm))
                return retDataTable;

            dqdm = EscapeSqlValue(dqdm);

            string sql = string.Empty;

            if (dqdm == "00")
            {
                // dataBaseName is the last argument, so its placeholder is {3} here and {4} in the
                // prefix branch. Keep the indexes in step if arguments are reordered.
                sql = string.Format("SELECT z.*,r.dqmc FROM {3}.{0} z join {3}.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  ", tableName, rowNum, lsjbdm, dataBaseName);
            }
            else
            {
                sql = string.Format("SELECT z.*,r.dqmc FROM {4}.{0} z join {4}.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' ) and z.xuhao={2} and z.lsjbdm={3} ", tableName, dqdm, rowNum, lsjbdm, dataBaseName);
            }

            if (levelNum == 0)//表示显示省级数据或者是全国所有数据（只显示省地区代码数据即可）
            {
                if (dqdm == "00")
                {
                    sql += " and (z.levelnum=0 or z.levelnum=-1) ";//级别为0的数据也将被考虑级别为-1则表示是：台湾、香港、澳门
                }
                else
                {
                    sql += " and z.levelnum=0 ";//级别为0的数据也将被考虑级别为-1则表示是：台湾、香港、澳门
                }
            }
            else if (levelNum == 1)
            {
                if (dqdm == "00")
                {
                    //级 别为0的数据也将被考虑(RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00') 则表示是直辖市
                    sql += @" and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) ";
                }
                else
                {
                    //级别为0的数据也将被考虑  (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00') 则表示是直辖市
                    sql += @" and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00'))";
                }
            }
            else if (levelNum == 2)
            {
                if (dqdm == "00")
                {
                    sql += @" and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) ";//级别为0的数据也将被考虑
                }
                else
                {
                    sql += @" and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ";//级别为0的数据也将被考虑
                }
            }
            else if (levelNum == 3)
            {
                if (dqdm == "00")
                {
                    // Level 3 is cumulative, covering levels 0 to 3, plus -1 in the "00" case.
                    sql += @" and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3) ";//级别为0的数据也将被考虑
                }
                else
                {
                    sql += @" and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3) ";//级别为0的数据也将被考虑
                }
            }

            // A single ordering clause serves every branch, because the level clauses are all
            // appended before it.
            sql += @" order by z.dqdm asc";//根据地区代码排序

            retDataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

            return retDataTable;
        }
        /// <summary>
        ///  根据地区代码，筛选函数指定定义库主表中指定级别的数据
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns>返回指定数据表</returns>
        public DataTable SelectDataTableAndDbDataReaderForDBF(string tableName, string dqdm, out  DbDataReader dr, out int count)
        {
            // Returns a preview DataTable of at most ten rows, while passing the full result out
            // as an open reader and its row total as count.
            DataTable retDataTable = null;

            // An empty prefix makes the LIKE pattern '%', which matches every non-null dqdm. "00"
            // therefore stands for the whole table.
            if (dqdm == "00")
                dqdm = string.Empty;

            dqdm = EscapeSqlValue(dqdm);

            string sql = (dqdm == "00") ?
                String.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm ", tableName)
                : string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' )", tableName, dqdm);


            // Uses the same join and dqdm filter as the main query, without ordering or limit. The
            // result is the number of rows the reader will yield.
            string countSql = string.Format("SELECT count(*)  FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' )", tableName, dqdm);
            count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(countSql);

            // Ordering by xuhao, then dqdm, then lsjbdm fixes the row order for both the reader
            // and the preview table.
            sql += @" order by z.xuhao, z.dqdm, z.lsjbdm asc";//根据地区代码排序
            // The reader is not disposed here. It leaves through dr still open, so the caller owns
            // it and must close it.
            dr = SqlHelper.DataBaseHelper.ExecuteReader(sql);

            // The limit is appended only after the reader's statement has run. The reader still
            // sees every row, while the DataTable holds just the first ten in the same order.
            sql += " limit 10";
            retDataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

            return retDataTable;
        }


        /// <summary>
        ///  根据地区代码，筛选函数指定定义库主表中指定级别的数据
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="rowNum">行序号</param>
        /// <param name="levelNum">级别</param>
        /// <returns>返回指定数据表</returns>
        public DataTable SelectDataTableForXZHZ(string tableName, string[] dqdms, int rowNum, int lsjbdm, string xxdms, string xxlbdms, int levelNum, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk)
        {
            // A null or empty code list returns null without building a query.
            if (dqdms == null || dqdms.Length == 0)
                return null;

            xxdms = EscapeSqlValue(xxdms);
            xxlbdms = EscapeSqlValue(xxlbdms);

            string sql = string.Empty;
            // The schoolinfo join is used whenever school codes or categories are given, or when
            // levelNum is 4. It also exposes s.xxdm and s.xxlbdm, which the outer filter built
            // below reads as result.xxdm and result.xxlbdm.
            if ((!String.IsNullOrEmpty(xxdms)) || !String.IsNullOrEmpty(xxlbdms) || levelNum == 4)
            {
                // The exact text "and z.levelnum<={3}" matters: the Replace calls below search for
                // it literally to swap the level cap for the attribute rule.
                sql = string.Format(@"SELECT z.*,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc,s.xxdm,s.xxlbdm FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and z.lsjbdm={2} and z.levelnum<={3} ", tableName, rowNum, lsjbdm, levelNum);
            }
            else
            {
                sql = string.Format("SELECT r.dqmc,z.* FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2} and z.levelnum<={3} ", tableName, rowNum, lsjbdm, levelNum);
            }

            //增加限定条件
            string condi = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk);
            // With an attribute condition, the plain level cap is removed and replaced by a rule.
            // Levels 0 and 1 always pass. A level 2 row passes when it meets the condition. Any
            // row whose dqdm has "00000" at characters 5 to 9 passes, because AND binds before OR.
            // Level 3, and level 4 when levelNum is 4, pass when exactly one regioninfo row with
            // the first six characters of their dqdm meets the condition. Other levelNum values
            // keep the plain cap and ignore the condition.
            if (!String.IsNullOrEmpty(condi))
            {
                if (levelNum == 2)
                {
                    sql = sql.Replace("and z.levelnum<=2", "") + string.Format(" and ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') or z.levelnum<=1)", condi);
                }
                else if (levelNum == 3)
                {
                    // COUNT(*)=1 in the subquery means the six-character region must itself
                    // satisfy the condition. For example, a row "440103001" is checked against
                    // regioninfo row "440103".
                    sql = sql.Replace("and z.levelnum<=3", "") + string.Format(" and ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR (z.levelnum=3 and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", condi);
                }
                else if (levelNum == 4)
                {
                    sql = sql.Replace("and z.levelnum<=4", "") + string.Format(" and ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR ((z.levelnum=3 or z.levelnum=4) and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", condi);
                }
            }

            // i is declared outside the loop because its final value tells whether an opening
            // parenthesis was written.
            int i;
            for (i = 0; i < dqdms.Length; i++)
            {
                // Reaching "00" ends the loop, and only the prefixes before it are used.
                // {"44","00","45"} yields "(z.dqdm like '44%' )", while a leading "00" leaves no
                // dqdm filter at all.
                if (dqdms[i] == "00")
                    break;

                if (i == 0)
                    sql += string.Format(" and (z.dqdm like '{0}%' ", EscapeSqlValue(dqdms[i]));
                else
                    sql += string.Format(" or z.dqdm like '{0}%' ", EscapeSqlValue(dqdms[i]));

            }
            string item1 = dqdms.FirstOrDefault(item => item == "00");
            // Closes the parenthesis opened at i == 0, only when at least one prefix was added.
            if (i > 0)
                sql += ") ";

            // The inner ordering is written before any wrapping. When the query is wrapped below,
            // the outer ORDER BY decides the final order.
            sql += @" order by z.dqdm asc";

            string str1 = string.Empty;
            string str2 = string.Empty;
            if (!String.IsNullOrEmpty(xxdms))
            {
                // Splits on both the ASCII and the full-width comma and drops empty pieces.
                // "A,B，C" gives three codes.
                string[] strXxdms = xxdms.Split(new string[] { "," ,"，"}, StringSplitOptions.RemoveEmptyEntries);
                for (int i1 = 0; i1 < strXxdms.Length; i1++)
                {
                    // Each code becomes a quoted comparison against the wrapped query's xxdm
                    // column.
                    strXxdms[i1] = string.Format(" result.xxdm='{0}' ", strXxdms[i1]);
                }
                str1 = string.Format("  ({0}) ", string.Join(" or ", strXxdms));
            }
            if (!String.IsNullOrEmpty(xxlbdms))
            {
                string[] strXxlbdms = xxlbdms.Split(new string[] { ",", "，" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i2 = 0; i2 < strXxlbdms.Length; i2++)
                {
                    strXxlbdms[i2] = string.Format(" result.xxlbdm='{0}' ", strXxlbdms[i2]);
                }
                // str2 starts with "and" only when str1 exists. When both lists are given, a row
                // must match a code and a category.
                if (String.IsNullOrEmpty(str1))
                    str2 = string.Format("  ({0}) ", string.Join(" or ", strXxlbdms));
                else
                    str2 = string.Format(" and ({0}) ", string.Join(" or ", strXxlbdms));

            }
            if (!String.IsNullOrEmpty(str1) || !String.IsNullOrEmpty(str2))
            {
                // Wraps the query as a derived table named result. A row passes when it matches
                // the school filters, or when it has no joined school (a NULL xxdm), so region
                // rows survive the school filter. The result is ordered by dqdm, then levelnum.
                sql = string.Format(" select * from ({0}) as result where {1} {2} OR result.XXDM is NULL order by result.dqdm asc,result.levelnum asc ", sql, str1, str2);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }

        /// <summary>
        /// 县指汇总添加属性约束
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
            // Each attribute value is escaped before splitting, so quoted literals built from the
            // pieces keep any quotes doubled.
            xzqh = EscapeSqlValue(xzqh);
            sxmz = EscapeSqlValue(sxmz);
            gmlq = EscapeSqlValue(gmlq);
            bjsx = EscapeSqlValue(bjsx);
            jjsx = EscapeSqlValue(jjsx);
            lptk = EscapeSqlValue(lptk);

            string condition = string.Empty;
            // Values are split on ASCII and full-width semicolons. Within one column the pieces
            // are ORed, and the column groups are joined by " and". An empty value, or the value
            // 全部, adds no group for that column.
            string[] splitter = new string[] { ";", "；" };
            if (!String.IsNullOrEmpty(xzqh) && xzqh != "全部")
            {
                string[] array = xzqh.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < array.Length; i++)
                {
                    if (i == 0)
                        condition += string.Format("( xzqh='{0}' ", array[i]);
                    else
                        condition += string.Format(" or xzqh='{0}' ", array[i]);
                }
                condition += ")";
            }

            // A trailing " and" is added after each finished group. The EndsWith("and") checks
            // that follow stop a skipped column from adding a second one.
            if (!String.IsNullOrEmpty(condition))
            {
                condition += " and";
            }
            if (!String.IsNullOrEmpty(sxmz) && sxmz != "全部")
            {
                string[] array = sxmz.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < array.Length; i++)
                {
                    if (i == 0)
                        condition += string.Format("( sxmz='{0}' ", array[i]);
                    else
                        condition += string.Format(" or sxmz='{0}' ", array[i]);
                }
                condition += ")";
            }
            if (!String.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }
            if (!String.IsNullOrEmpty(gmlq) && gmlq != "全部")
            {
                string[] array = gmlq.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < array.Length; i++)
                {
                    if (i == 0)
                        condition += string.Format("( gmlq='{0}' ", array[i]);
                    else
                        condition += string.Format(" or gmlq='{0}' ", array[i]);
                }
                condition += ")";
            }
            if (!String.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }
            if (!String.IsNullOrEmpty(bjsx) && bjsx != "全部")
            {
                string[] array = bjsx.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < array.Length; i++)
                {
                    if (i == 0)
                        condition += string.Format("( bjsx='{0}' ", array[i]);
                    else
                        condition += string.Format(" or bjsx='{0}' ", array[i]);
                }
                condition += ")";
            }
            if (!String.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }
            if (!String.IsNullOrEmpty(jjsx) && jjsx != "全部")
            {
                string[] array = jjsx.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < array.Length; i++)
                {
                    if (i == 0)
                        condition += string.Format("( jjsx='{0}' ", array[i]);
                    else
                        condition += string.Format(" or jjsx='{0}' ", array[i]);
                }
                condition += ")";
            }

            if (!String.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }
            if (!String.IsNullOrEmpty(lptk) && lptk != "全部")
            {
                string[] array = lptk.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < array.Length; i++)
                {
                    if (i == 0)
                        condition += string.Format("( lptk='{0}' ", array[i]);
                    else
                        condition += string.Format(" or lptk='{0}' ", array[i]);
                }
                condition += ")";
            }

            // Removes the last dangling " and". Example: xzqh "A;B" with the other values empty
            // gives "( xzqh='A'  or xzqh='B' ) and", which is trimmed to "( xzqh='A'  or xzqh='B'
            // ) ". All values empty gives an empty string.
            if (!String.IsNullOrEmpty(condition) && condition.EndsWith("and"))
            {
                condition = condition.Substring(0, condition.LastIndexOf("and"));
            }
            return condition;
        }

        /// <summary>
        ///  根据地区代码，筛选函数指定定义库主表中指定级别的数据
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="levelNum">级别</param>
        /// <returns>返回指定数据表</returns>
        public DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, int lsjbdm)
        {
            DataTable dt = null;

            // Only tables whose name starts with "z2", in any letter case, are read. Any other
            // name, or a null or empty one, returns null.
            if (String.IsNullOrEmpty(tableName) || !tableName.ToLower().StartsWith("z2"))
                return dt;
            // dqdm is not checked for null. A null escapes to null, string.Format writes it as
            // empty, and the prefix branch then matches with '%'.
            dqdm = EscapeSqlValue(dqdm);
            string sql = string.Empty;
            // Levels other than 4 build a fixed column list z01 to z09 for xuhao 0 and append a
            // level clause. A levelNum outside 0 to 3 appends none.
            if (levelNum != 4)
            {
                if (dqdm == "00")
                {
                    sql = string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09 FROM {0} zb join regioninfo r on zb.dqdm=r.dqdm where  zb.xuhao=0 and zb.lsjbdm={1}  ", tableName, lsjbdm);
                }
                else
                {
                    sql = string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09 FROM {0} zb join regioninfo r on zb.dqdm=r.dqdm where  (zb.dqdm like '{1}%' ) and zb.xuhao=0 and zb.lsjbdm={2} ", tableName, dqdm, lsjbdm);
                }

                if (levelNum == 0)//表示显示省级数据或者是全国所有数据（只显示省地区代码数据即可）
                {
                    if (dqdm == "00")
                    {
                        sql += " and (zb.levelnum=0 or zb.levelnum=-1) ";//级别为0的数据也将被考虑级别为-1则表示是：台湾、香港、澳门
                    }
                    else
                    {
                        sql += " and zb.levelnum=0 ";//级别为0的数据也将被考虑级别为-1则表示是：台湾、香港、澳门
                    }

                }
                else if (levelNum == 1)
                {
                    if (dqdm == "00")
                    {
                        // The same seven-zero test as in SelectDataTable admits rows at any
                        // levelnum. This method has no dwdm condition in either branch.
                        sql += @" and ((zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=-1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00')) ";//级 别为0的数据也将被考虑(RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00') 则表示是直辖市
                    }
                    else
                    {
                        sql += @" and ((zb.levelnum=0 or zb.levelnum=1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00'))";//级别为0的数据也将被考虑  (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00') 则表示是直辖市
                    }
                }
                else if (levelNum == 2)
                {
                    if (dqdm == "00")
                    {
                        sql += @" and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=-1) ";//级别为0的数据也将被考虑
                    }
                    else
                    {
                        sql += @" and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2) ";//级别为0的数据也将被考虑
                    }
                }
                else if (levelNum == 3)
                {
                    if (dqdm == "00")
                    {
                        sql += @" and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3 or zb.levelnum=-1) ";//级别为0的数据也将被考虑
                    }
                    else
                    {
                        sql += @" and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3) ";//级别为0的数据也将被考虑
                    }
                }

                // The ordering is appended after the level clause, so it closes the statement for
                // every non-4 level.
                sql += @" order by zb.dqdm asc";
            }
            else//level=4
            {
                if (dqdm == "00")
                {
                    // Level 4 returns every level with the same z01 to z09 columns. School names
                    // replace region names on levelnum 4 rows, and rows are ordered by dqdm, then
                    // levelnum.
                    sql = string.Format(@"SELECT z.dqdm, if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc, z.levelnum,z.z01,z.z02,z.z03,z.z04,z.z05,z.z06,z.z07,z.z08,z.z09 FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao=0 and z.lsjbdm={1} order by z.dqdm asc,z.levelnum ", tableName, lsjbdm);
                }
                else
                {
                    sql = string.Format(@"SELECT z.dqdm, if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc, z.levelnum,z.z01,z.z02,z.z03,z.z04,z.z05,z.z06,z.z07,z.z08,z.z09 FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like '{1}%' ) and z.xuhao=0 and z.lsjbdm={2} order by z.dqdm asc,z.levelnum  ", tableName, dqdm, lsjbdm);
                }
            }

            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

            return dt;
        }

        /// <summary>
        ///  根据地区代码，筛选函数指定定义库主表中指定级别的数据
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="levelNum">级别</param>
        /// <returns>返回指定数据表</returns>
        public DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, string lsjbdmCondition)
        {
            // Same as the int overload, but lsjbdm is a caller-supplied SQL condition wrapped in
            // parentheses, lsjbdm is added to the output columns, and results are grouped by
            // lsjbdm first.
            if (String.IsNullOrEmpty(tableName) || !tableName.ToLower().StartsWith("z2"))
                return null;
            dqdm = EscapeSqlValue(dqdm);
            string sql = string.Empty;
            if (levelNum != 4)
            {
                if (dqdm == "00")
                {
                    sql = string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.lsjbdm,zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09 FROM {0} zb join regioninfo r on zb.dqdm=r.dqdm where  zb.xuhao=0 and ({1})  ", tableName, lsjbdmCondition);
                }
                else
                {
                    sql = string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.lsjbdm,zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09 FROM {0} zb join regioninfo r on zb.dqdm=r.dqdm where  (zb.dqdm like '{1}%' ) and zb.xuhao=0 and ({2}) ", tableName, dqdm, lsjbdmCondition);
                }

                if (levelNum == 0)//表示显示省级数据或者是全国所有数据（只显示省地区代码数据即可）
                {
                    if (dqdm == "00")
                    {
                        sql += " and (zb.levelnum=0 or zb.levelnum=-1) ";//级别为0的数据也将被考虑级别为-1则表示是：台湾、香港、澳门
                    }
                    else
                    {
                        sql += " and zb.levelnum=0 ";//级别为0的数据也将被考虑级别为-1则表示是：台湾、香港、澳门
                    }

                }
                else if (levelNum == 1)
                {
                    if (dqdm == "00")
                    {
                        sql += @" and ((zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=-1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00')) ";//级 别为0的数据也将被考虑(RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00') 则表示是直辖市
                    }
                    else
                    {
                        sql += @" and ((zb.levelnum=0 or zb.levelnum=1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00'))";//级别为0的数据也将被考虑  (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00') 则表示是直辖市
                    }
                }
                else if (levelNum == 2)
                {
                    if (dqdm == "00")
                    {
                        sql += @" and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=-1) ";//级别为0的数据也将被考虑
                    }
                    else
                    {
                        sql += @" and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2) ";//级别为0的数据也将被考虑
                    }
                }
                else if (levelNum == 3)
                {
                    if (dqdm == "00")
                    {
                        sql += @" and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3 or zb.levelnum=-1) ";//级别为0的数据也将被考虑
                    }
                    else
                    {
                        sql += @" and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3) ";//级别为0的数据也将被考虑
                    }
                }

                // Sorting by lsjbdm before dqdm keeps the rows for each lsjbdm together.
                sql += @" order by zb.lsjbdm asc, zb.dqdm asc";
            }
            else//level=4
            {
                if (dqdm == "00")
                {
                    sql = string.Format(@"SELECT z.dqdm, if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc, z.levelnum,z.lsjbdm,z.z01,z.z02,z.z03,z.z04,z.z05,z.z06,z.z07,z.z08,z.z09 FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao=0 and ({1}) order by z.lsjbdm asc, z.dqdm asc,z.levelnum ", tableName, lsjbdmCondition);
                }
                else
                {
                    // In this branch "order by z.lsjbdm" has no direction, which MySQL treats as
                    // ascending, the same as the "00" branch.
                    sql = string.Format(@"SELECT z.dqdm, if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc, z.levelnum,z.lsjbdm,z.z01,z.z02,z.z03,z.z04,z.z05,z.z06,z.z07,z.z08,z.z09 FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like '{1}%' ) and z.xuhao=0 and ({2}) order by z.lsjbdm, z.dqdm asc,z.levelnum  ", tableName, dqdm, lsjbdmCondition);
                }
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }

        /// <summary>
        /// 获取指定地区的补充资料
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="dqdmArray">地区代码数组</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <param name="levelnum">级别</param>
        /// <returns>返回指定地区的补充资料</returns>
        public DataTable GetXZHZBuChongZiLiao(string tableName, string[] dqdmArray, int lsjbdm, string xxdms, string xxlbdms, int levelnum, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk)
        {
            DataTable dt = null;

            // Returns null for a null or empty code list, or for a table name that does not start
            // with "z2".
            if (dqdmArray == null || dqdmArray.Length == 0 || String.IsNullOrEmpty(tableName) || !tableName.ToLower().StartsWith("z2"))
                return dt;
            string sql = string.Empty;
            if (!String.IsNullOrEmpty(xxdms) || !String.IsNullOrEmpty(xxlbdms))
            {
                // The statement ends with "and ( ". The dqdm loop below fills that parenthesis,
                // and the closing ") " is added later, so both must stay paired.
                sql = string.Format(@"SELECT z.dqdm,z01,z02,z03,z04,z05,z06,z07,z08,z09,z.levelnum,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc,s.xxdm,s.xxlbdm FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao=0 and z.lsjbdm={1} and z.levelnum<={2} and ( ", tableName, lsjbdm, levelnum);
            }
            else
            {
                sql = string.Format(@"SELECT z.dqdm,r.dqmc,z.levelnum,z01,z02,z03,z04,z05,z06,z07,z08,z09 FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao=0 and z.lsjbdm={1} and z.levelnum<={2} and ( ", tableName, lsjbdm, levelnum);
            }

            //增加限定条件
            string condi = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk);
            if (!String.IsNullOrEmpty(condi))
            {
                if (levelnum == 2)
                {
                    // Here the level cap is replaced in place rather than appended. The rule
                    // therefore stays before the open parenthesis and is ANDed with the dqdm list.
                    // It uses the same 00000 and six-character regioninfo test as
                    // SelectDataTableForXZHZ.
                    sql = sql.Replace("z.levelnum<=2", string.Format("  ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') or z.levelnum<=1)", condi));
                }
                else if (levelnum == 3)
                {
                    sql = sql.Replace("z.levelnum<=3", string.Format("  ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR (z.levelnum=3 and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", condi));
                }
                else if (levelnum == 4)
                {
                    sql = sql.Replace("z.levelnum<=4", string.Format("  ((z.levelnum=2 and ({0}) OR SUBSTRING(z.dqdm,5,5)='00000') OR ((z.levelnum=3 or z.levelnum=4) and  (SELECT COUNT(*) FROM regioninfo WHERE dqdm=SUBSTRING(z.dqdm,1,6) AND {0})=1) or z.levelnum<=1)", condi));
                }
            }

            // Unlike SelectDataTableForXZHZ, "00" does not stop the loop. It becomes an empty
            // prefix, so {"44","00"} gives "z.dqdm like '44%' or z.dqdm like '%'", which matches
            // every dqdm.
            for (int i = 0; i < dqdmArray.Length; i++)
            {
                if (i == 0)
                    sql += string.Format(" z.dqdm like '{0}%' ", dqdmArray[i] == "00" ? string.Empty : EscapeSqlValue(dqdmArray[i]));
                else
                    sql += string.Format(" or z.dqdm like '{0}%' ", dqdmArray[i] == "00" ? string.Empty : EscapeSqlValue(dqdmArray[i]));

            }
            //as in SelectDataTableForXZHZ: the chosen schools (codes, categories) and the rows that are no school's
            List<DbParameter> parameters = new List<DbParameter>();
            string str1 = string.Empty;
            string str2 = string.Empty;
            if (!String.IsNullOrEmpty(xxdms))
            {
                string[] strXxdms = xxdms.Split(new string[] { ",", "，" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i1 = 0; i1 < strXxdms.Length; i1++)
                {
                    // School codes are bound as parameters named by position (@xxdm0, @xxdm1 and
                    // so on), so the values are not placed into the SQL text.
                    parameters.Add(new MySqlParameter("@xxdm" + i1, strXxdms[i1]));
                    strXxdms[i1] = string.Format(" s.xxdm=@xxdm{0} ", i1);
                }
                str1 = string.Format("  ({0}) ", string.Join(" or ", strXxdms));
            }
            if (!String.IsNullOrEmpty(xxlbdms))
            {
                string[] strXxlbdms = xxlbdms.Split(new string[] { ",", "，" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i2 = 0; i2 < strXxlbdms.Length; i2++)
                {
                    parameters.Add(new MySqlParameter("@xxlbdm" + i2, strXxlbdms[i2]));
                    strXxlbdms[i2] = string.Format(" s.xxlbdm=@xxlbdm{0} ", i2);
                }
                // The category group is prefixed with "and" only when a code group exists, so
                // giving both lists requires a row to match both.
                str2 = string.Format(" {0} ({1}) ", String.IsNullOrEmpty(str1) ? string.Empty : "and", string.Join(" or ", strXxlbdms));
            }
            // Closes the dqdm parenthesis before the school filter, so the school filter applies
            // to every prefix.
            sql += " ) ";
            if (!String.IsNullOrEmpty(str1) || !String.IsNullOrEmpty(str2))
                sql += string.Format(" and ({0} {1} OR s.xxdm is NULL) ", str1, str2);
            sql += "order by z.dqdm asc,z.levelnum asc";

            // The parameter array may be empty when no school filter was given.
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());

            return dt;
        }

        /// <summary>
        /// 获得数据处理过程中表与表之间的一些关系逻辑
        /// </summary>
        /// <returns>返回数据表</returns>
        public ObservableCollection<ModelGLBInfo> GetGLBNames()
        {
            // Loads every glbflinfo row from the main database. Each ModelGLBInfo is built from
            // the reader's current row, and the using block disposes the reader.
            ObservableCollection<ModelGLBInfo> dt = new ObservableCollection<ModelGLBInfo>();

            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo";

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    dt.Add(new ModelGLBInfo(dr));
                }
            }
            return dt;
        }

        /// <summary>
        /// Keeps one glbflinfo row per TableName. MySQL decides which row of each group supplies
        /// the other columns. Results are ordered by ID.
        /// </summary>
        public ObservableCollection<ModelGLBInfo> GetDistinctGLBNames()
        {
            ObservableCollection<ModelGLBInfo> dt = new ObservableCollection<ModelGLBInfo>();

            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo group by TableName order by ID";

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    dt.Add(new ModelGLBInfo(dr));
                }
            }
            return dt;
        }
        /// <summary>
        /// Loads the glbzbinfo rows whose biaomings equals the given table name, ordered by xuhao,
        /// into ModelGLBIndicator objects.
        /// </summary>
        public ObservableCollection<ModelGLBIndicator> SelectIndicators(string tableName)
        {
            ObservableCollection<ModelGLBIndicator> col = new ObservableCollection<ModelGLBIndicator>();

            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".glbzbinfo ";

            sql += string.Format(" where biaomings='{0}' order by xuhao ", EscapeSqlValue(tableName));

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    col.Add(new ModelGLBIndicator(dr));
                }
            }
            return col;
        }
        /// <summary>
        /// Loads only the glbflinfo rows whose IsZhuBiao is 1.
        /// </summary>
        public ObservableCollection<ModelGLBInfo> SelectGlbHeJiZhuBiao()
        {
            ObservableCollection<ModelGLBInfo> dt = new ObservableCollection<ModelGLBInfo>();

            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo where IsZhuBiao=1";

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    dt.Add(new ModelGLBInfo(dr));
                }
            }
            return dt;
        }

        /// <summary>
        ///  根据表名获取数据处理信息
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <returns>返回数据实体</returns>
        public ModelGLBInfo GetGlbInfo(string tablename)
        {
            // The table name is escaped and compared as a quoted literal.
            string sql = string.Format(@"SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo where TableName='{0}'", EscapeSqlValue(tablename));

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    // Returns on the first row read, so any later matches are ignored. The using
                    // block still disposes the reader on this early return, and null is returned
                    // when there is no match.
                    return new ModelGLBInfo(dr);
                }
            }
            return null;
        }


        /// <summary>
        /// Returns selected glbflinfo columns as a DataTable instead of model objects.
        /// </summary>
        public DataTable GetTableGLBInfo()
        {
            string sql = "SELECT ZBBH,TABLENAMEG,biaoti1,biaoti2,biaoti2ex,LSJBDM,TABLENAME FROM " + SqlHelper.DBMainName + ".glbflinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }

        #endregion

        /// <summary>
        /// 转义SQL字符串常量中的特殊字符
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSqlValue(string value)
        {
            // A null value stays null. string.Format later writes that null as an empty string.
            if (value == null)
                return null;
            // Backslashes are doubled because MySQL treats them as escapes in string literals by
            // default, and single quotes are doubled to keep the literal closed. For example,
            // "a'b\c" becomes "a''b\\c".
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

    }
}
