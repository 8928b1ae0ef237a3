/*
 * Reads statistical data tables and their catalog metadata from SQL Server for IDALGlbInfo,
 * returning DataTables or ObservableCollections of models. Each data query joins a table, whose
 * name QuoteName brackets, to regioninfo for the region name, and at the school level also to
 * schoolinfo for school names. Region, school and category codes travel as SqlParameters, while
 * the integer row, level and lsjbdm values are formatted into the SQL text. A region code of "00"
 * drops the region filter and any other code is matched as a prefix. The class keeps no state, and
 * each call runs one query through DataBaseHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using static IxvoLia.DataAccess.SqlHelper;
using IxvoLia.Model;
using System.Collections.ObjectModel;

namespace IxvoLia.DataAccess.GlbInfo
{
    /// <summary>
    /// SQLSERVER
    /// </summary>
    public class SqlServerDALGlbInfo : IDALGlbInfo
    {
        /// <summary>
        /// 根据表名称查询
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="rowNum">行数</param>
        /// <param name="levelNum">采集平台</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <returns></returns>
        public DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm)
        {
            DataTable dt = null;
            // A null or empty region code returns null before any SQL is built, so callers must
            // handle a null table as well as an empty one.
            if (string.IsNullOrEmpty(dqdm))
            {
                return dt;
            }
            string sql = string.Empty;
            // Values 0 to 3 build a flat region query filtered by levelnum. The else branch (value
            // 4) returns every level, joins schoolinfo so school rows show the school name in
            // dqmc, and sorts by code and then levelnum so each region's school rows follow it.
            if (levelNum != 4)
            {
                //根据levelnum来判断要查询的级别
                if (dqdm == "00")
                {
                    // "00" selects every region, so the SQL text has no @dqdm reference. The
                    // parameter is still passed at the end.
                    sql = string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  ", QuoteName(tableName), rowNum, lsjbdm);
                }
                else
                {
                    // Prefix match: a code of "3201" keeps rows whose dqdm is "3201" or starts
                    // with it, such as "320102".
                    sql = string.Format(@"SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like @dqdm + '%' ) and z.xuhao={1} and z.lsjbdm={2} ", QuoteName(tableName), rowNum, lsjbdm);
                }
                // The allowed levelnum set grows with the requested level: 0 keeps {0}, 1 keeps
                // {0,1}, 2 keeps {0,1,2}, and 3 keeps {0,1,2,3}. With "00", -1 is added to each
                // set. Any other value adds no level filter, so every levelnum is returned.
                if (levelNum == 0)
                {
                    sql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=-1) " : " and z.levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    // The OR also keeps rows whose code has zeros in characters 3-4 and in its
                    // last seven characters, whatever their levelnum. For example, "37000000000"
                    // passes both tests. The non-"00" form also requires an empty dwdm, which
                    // SelectDataTableByDataBaseName does not add.
                    sql += dqdm == "00" ? " and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) " : " and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) AND z.dwdm=''";
                }
                else if (levelNum == 2)
                {
                    sql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ";
                }
                else if (levelNum == 3)
                {
                    sql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3 ) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3) ";
                }
                // The ORDER BY is appended last because the level filters above are concatenated
                // onto the WHERE clause.
                sql += " order by z.dqdm asc";
            }
            else {
                //学校级  把级别省市县放在一起呈现数据
                sql = dqdm == "00" ? string.Format("SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and z.lsjbdm={2} order by z.dqdm asc,z.levelnum asc  ", QuoteName(tableName), rowNum, lsjbdm) : string.Format("SELECT z.*,(CASE z.levelnum WHEN 4 then s.xxmc ELSE r.dqmc END) as dqmc FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like @dqdm + '%' ) and z.xuhao={1} and z.lsjbdm={2} order by z.dqdm asc,z.levelnum asc ", QuoteName(tableName), rowNum, lsjbdm);
            }           
            // @dqdm is supplied in every case, even when the text built for "00" never references
            // it.
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[] { new SqlParameter("@dqdm", dqdm) });
            return dt;
        }

        /// <summary>
        /// 根据表名称查询
        /// </summary>
        /// <param name="dataBase">数据库名称</param>
        /// <param name="tableName">表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="rowNum">行数</param>
        /// <param name="levelNum">采集平台</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <returns></returns>
        public DataTable SelectDataTableByDataBaseName(string dataBase, string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm) {
            DataTable dt = null;
            if (string.IsNullOrEmpty(dqdm))
            {
                return dt;
            }
            // Works like SelectDataTable but qualifies both tables with a bracketed database name,
            // so the same query can read another database on the server. It has no school-level
            // branch, so 4 falls through with no level filter.
            string sql = string.Empty;           
            //根据levelnum来判断要查询的级别
            sql = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM {3}.dbo.{0} z join {3}.dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  ", QuoteName(tableName), rowNum, lsjbdm, QuoteName(dataBase)) 
                : string.Format("SELECT z.*,r.dqmc FROM {3}.dbo.{0} z join {3}.dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like @dqdm + '%' ) and z.xuhao={1} and z.lsjbdm={2} ", QuoteName(tableName), rowNum, lsjbdm, QuoteName(dataBase));

            if (levelNum == 0)
            {
                sql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=-1) " : " and z.levelnum=0 ";
            }
            else if (levelNum == 1)
            {
                // Unlike the matching branch in SelectDataTable, the non-"00" form here has no
                // dwdm condition.
                sql += dqdm == "00" ? " and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) " : " and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00'))";
            }
            else if (levelNum == 2)
            {
                sql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ";
            }
            else if (levelNum == 3)
            {
                sql += dqdm == "00" ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3 ) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3) ";
            }
            sql += " order by z.dqdm asc";    
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[] { new SqlParameter("@dqdm", dqdm) });
            return dt;
        }

        /// <summary>
        /// 根据表名称查询
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dqdms">地区代码</param>
        ///  <param name="rowNum">行数</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <param name="xxdms">地区代码</param>
        /// <param name="xxlbdms">学校类别代码</param>
        /// <returns></returns>
        public DataTable SelectDataTableForXZHZ(string tableName, string[] dqdms, int rowNum, int lsjbdm, string xxdms, string xxlbdms)
        {
            DataTable dt = null;
            // Returns null for a null or empty code array, so the loop below always adds at least
            // one region condition.
            if (dqdms==null || dqdms.Length==0)
            {
                return dt;
            }
            List<DbParameter> parameters = new List<DbParameter>();
            string sql = string.Empty;
            // When school codes or categories are given, schoolinfo is left-joined and xxdm and
            // xxlbdm are exposed. The outer wrapper built later can only filter on result.xxdm and
            // result.xxlbdm if these columns exist.
            if (!string.IsNullOrEmpty(xxdms) || !string.IsNullOrEmpty(xxlbdms))
            {
                sql = string.Format("SELECT z.*,(case z.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc,s.xxdm,s.xxlbdm FROM (dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm = s.xxdm where z.xuhao={1} and z.lsjbdm={2}  ",QuoteName(tableName), rowNum, lsjbdm);
            }
            else
            {
                sql = string.Format("SELECT r.dqmc,z.* FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2} ",QuoteName(tableName), rowNum, lsjbdm);
            }
            // Builds one OR group of region conditions. The first iteration opens the parenthesis
            // after "and", and later iterations add " or ...".
            for (int i = 0; i < dqdms.Length; i++)
            {
                // Each code gets its own parameter (@dqdm0, @dqdm1, …), and a null element becomes
                // an empty string. The xxdm and xxlbdm parameters use different prefixes, so the
                // names never collide.
                parameters.Add(new SqlParameter("@dqdm" + i, dqdms[i] ?? string.Empty));
                if (i == 0)
                {
                    //乡镇汇总所有小学，高校小学放在1市又放在一个区县
                    if (string.IsNullOrEmpty(xxdms) && !string.IsNullOrEmpty(xxlbdms))
                    {
                        // With only categories given, codes are matched as prefixes so the whole
                        // subtree is searched. Otherwise, equality is used. For {"3201","3202"},
                        // categories only: " and (z.dqdm like @dqdm0 + '%'  or z.dqdm like @dqdm1
                        // + '%' ".
                        sql += string.Format(" and (z.dqdm like @dqdm{0} + '%' ", i);
                    }
                    else
                    {
                        sql += string.Format(" and (z.dqdm=@dqdm{0} ", i);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(xxdms) && !string.IsNullOrEmpty(xxlbdms))
                    {
                        sql += string.Format(" or z.dqdm like @dqdm{0} + '%' ", i);
                    }
                    else
                    {
                        sql += string.Format(" or z.dqdm=@dqdm{0} ", i);
                    }
                }
            }
            // Closes the parenthesis that the first loop iteration opened.
            if (dqdms.Length != 0) { sql += ") "; }

            string where1 = string.Empty;
            string where2 = string.Empty;
            if (!string.IsNullOrEmpty(xxdms))
            {
                // Splits on both the ASCII comma and the full-width comma and drops empty entries,
                // so "a,b，c" gives three parameters, @xxdm0 to @xxdm2.
                string[] arrXxdms = xxdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arrXxdms.Length; i++)
                {
                    parameters.Add(new SqlParameter("@xxdm" + i, arrXxdms[i]));
                    arrXxdms[i] = string.Format(" result.xxdm=@xxdm{0} ", i);
                }
                // The array elements are overwritten in place with the condition strings. The
                // parameters already hold the raw code values.
                where1 = string.Format("  ({0}) ", string.Join(" or ", arrXxdms));
            }
            if (!string.IsNullOrEmpty(xxlbdms))
            {
                string[] arrXxlbdms = xxlbdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arrXxlbdms.Length; i++)
                {
                    parameters.Add(new SqlParameter("@xxlbdm" + i, arrXxlbdms[i]));
                    arrXxlbdms[i] = string.Format(" result.xxlbdm=@xxlbdm{0} ", i);
                }
                // When school codes are also given, the category group is prefixed with "and", so
                // a row must match a listed school and a listed category.
                if (string.IsNullOrEmpty(where1))
                {
                    where2 = string.Format("  ({0}) ", string.Join(" or ", arrXxlbdms));
                }
                else
                {
                    //where1和where2为and的关系
                    where2 = string.Format(" and ({0}) ", string.Join(" or ", arrXxlbdms));
                }
               
            }
            if (!string.IsNullOrEmpty(where1) || !string.IsNullOrEmpty(where2))
            {
                // The query so far becomes a derived table, and ORDER BY moves outside, where SQL
                // Server allows it. AND binds tighter than OR, so a row is kept when it matches
                // the code and category groups, or when its xxdm is NULL. Region rows with no
                // school match through the left join therefore stay in the result.
                sql = string.Format(" select * from ({0}) as result where {1} {2} OR result.XXDM is NULL order by result.dqdm asc,result.levelnum asc ", sql, where1, where2);
            }
            if (string.IsNullOrEmpty(where1) && string.IsNullOrEmpty(where2))
            {
                // ORDER BY is appended directly only when no wrapper was built, because the
                // wrapped query already ends with its own ORDER BY.
                sql += " order by z.dqdm asc";
            }
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
            return dt;
        }

        /// <summary>
        /// 根据表名称查询 (行数为0的表头)
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dqdm">地区代码</param>
        ///  <param name="levelNum">采集平台</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <returns></returns>
        public DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, int lsjbdm)
        {
            DataTable dt = null;

            // Only tables whose name starts with "z2", in any letter case, are read. Other names
            // return null. Only the xuhao=0 row and the fixed z01-z11 columns are selected.
            if (string.IsNullOrEmpty(tableName) || !tableName.ToLower().StartsWith("z2"))
            {
                return dt;
            }

            string sql = string.Empty;
            // The level handling matches SelectDataTable. Here, however, a null dqdm is not
            // rejected. It takes the prefix branch with an empty parameter, so the LIKE matches
            // every code.
            if (levelNum != 4)
            {
                //根据levelnum来判断要查询的级别
                if (dqdm == "00")
                {
                    sql = string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09,zb.z10,zb.z11 FROM dbo.{0} zb join dbo.regioninfo r on zb.dqdm=r.dqdm where  zb.xuhao=0 and zb.lsjbdm={1}  ", QuoteName(tableName), lsjbdm);
                }
                else
                {
                    sql = string.Format(@"SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09,zb.z10,zb.z11 FROM dbo.{0} zb join dbo.regioninfo r on zb.dqdm=r.dqdm where  (zb.dqdm like @dqdm + '%' ) and zb.xuhao=0 and zb.lsjbdm={1} ", QuoteName(tableName), lsjbdm);
                }
                if (levelNum == 0)
                {
                    sql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=-1) " : " and zb.levelnum=0 ";
                }
                else if (levelNum == 1)
                {
                    sql += dqdm == "00" ? " and ((zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=-1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00')) " : " and ((zb.levelnum=0 or zb.levelnum=1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00'))";
                }
                else if (levelNum == 2)
                {
                    sql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2) ";
                }
                else if (levelNum == 3)
                {
                    sql += dqdm == "00" ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3) ";
                }
                sql += " order by zb.dqdm asc";                
            }
            else
            {
                //学校级  把级别省市县放在一起呈现数据
                sql = dqdm == "00" ? string.Format("SELECT z.dqdm, (case z.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc, z.levelnum,z.z01,z.z02,z.z03,z.z04,z.z05,z.z06,z.z07,z.z08,z.z09,z.z10,z.z11 FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao=0 and z.lsjbdm={1} order by z.dqdm asc,z.levelnum ", QuoteName(tableName), lsjbdm) : string.Format("SELECT z.dqdm, (case z.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc, z.levelnum,z.z01,z.z02,z.z03,z.z04,z.z05,z.z06,z.z07,z.z08,z.z09,z.z10,z.z11 FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like @dqdm + '%' ) and z.xuhao=0 and z.lsjbdm={1} order by z.dqdm asc,z.levelnum  ", QuoteName(tableName), lsjbdm);
            }
            // A null region code becomes an empty string, so the parameter always has a value for
            // the LIKE prefix.
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[] { new SqlParameter("@dqdm", dqdm ?? string.Empty) });
            return dt;
        }

        /// <summary>
        /// 根据表名称查询(行数为0的表头)
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dqdmArray">地区代码、学校代码</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <param name="xxdms">地区代码</param>
        /// <param name="xxlbdms">学校类别代码</param>
        /// <returns></returns>
        public DataTable GetXZHZBuChongZiLiao(string tableName, string[] dqdmArray, int lsjbdm, string xxdms, string xxlbdms)
        {
            DataTable dt = null;
            // Rejects a missing code array and any table name that does not start with "z2" before
            // building SQL.
            if (dqdmArray == null || dqdmArray.Length == 0 || string.IsNullOrEmpty(tableName) || !tableName.ToLower().StartsWith("z2"))
            {
                return dt;
            }

            List<DbParameter> parameters = new List<DbParameter>();
            string sql = string.Empty;
            if (tableName.ToLower().StartsWith("z2"))
            {
                if (!string.IsNullOrEmpty(xxdms) || !string.IsNullOrEmpty(xxlbdms))
                {
                    sql = string.Format("SELECT z.dqdm,z01,z02,z03,z04,z05,z06,z07,z08,z09,z10,z11,z.levelnum,(case z.levelnum when 4 then s.xxmc else r.dqmc end) as dqmc,s.xxdm,s.xxlbdm FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao=0 and z.lsjbdm={1} and ( ",QuoteName(tableName), lsjbdm);
                }
                else
                {
                    sql = string.Format("SELECT z.dqdm,r.dqmc,z.levelnum,z01,z02,z03,z04,z05,z06,z07,z08,z09,z10,z11 FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.xuhao=0 and z.lsjbdm={1} and ( ", QuoteName(tableName), lsjbdm);
                }
            }
            
            // Region codes are matched by equality only here, even when only categories are given,
            // unlike in SelectDataTableForXZHZ.
            for (int i = 0; i < dqdmArray.Length; i++)
            {
                parameters.Add(new SqlParameter("@dqdm" + i, dqdmArray[i] ?? string.Empty));
                if (i == 0)
                {
                    sql += string.Format(" z.dqdm=@dqdm{0} ", i);
                }
                else
                {
                    sql += string.Format(" or z.dqdm=@dqdm{0} ", i);
                }
            }
            //as in SelectDataTableForXZHZ: the chosen schools (codes, categories) and the rows that are no school's
            string xxdmCondition = string.Empty;
            string xxlbdmCondition = string.Empty;
            if (!string.IsNullOrEmpty(xxdms))
            {
                string[] xxdmArray = xxdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxdmArray.Length; i++)
                {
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
                    parameters.Add(new SqlParameter("@xxlbdm" + i, xxlbdmArray[i]));
                    xxlbdmArray[i] = string.Format(" s.xxlbdm=@xxlbdm{0} ", i);
                }
                // "and" is prefixed only when a school code group exists, giving "(codes) and
                // (categories)". With categories alone, no leading "and" is added.
                xxlbdmCondition = string.Format(" {0} ({1}) ", string.IsNullOrEmpty(xxdmCondition) ? string.Empty : "and", string.Join(" or ", xxlbdmArray));
            }
            sql += " ) ";
            if (!string.IsNullOrEmpty(xxdmCondition) || !string.IsNullOrEmpty(xxlbdmCondition))
            {
                // The added condition keeps rows matching the school groups, or rows with no
                // school (s.xxdm NULL). For example, with xxdms "A" and no categories, this
                // becomes " and (  ( s.xxdm=@xxdm0 )   OR s.xxdm is NULL) ".
                sql += string.Format(" and ({0} {1} OR s.xxdm is NULL) ", xxdmCondition, xxlbdmCondition);
            }
            // No derived table is used here, so ORDER BY can be appended directly whatever filters
            // were added.
            sql += "order by z.dqdm asc,z.levelnum asc";

            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
            return dt;
        }

        /// <summary>
        /// 查询所有的表名称
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelGLBInfo> GetGLBNames()
        {
            ObservableCollection<ModelGLBInfo> glbInfoCol = new ObservableCollection<ModelGLBInfo>();
            
            // Reads every catalog row with no filter. Each row is turned into a ModelGLBInfo from
            // the open reader before the using block disposes it.
            string sql = "SELECT * FROM dbo.glbflinfo";
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, sql)) {
                while (dr.Read())
                {
                    glbInfoCol.Add(new ModelGLBInfo(dr));
                }
            }
            return glbInfoCol;
        }


        /// <summary>
        /// 查询所有的表名称(生成数据包用)
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelGLBInfo> GetDistinctGLBNames() {
            // Keeps catalog rows whose lsjbdm is 0 or 3. It also keeps rows whose trimmed
            // TableName ends in "_3" or "3F" and is longer than three characters, so a name of
            // exactly "A_3" fails the length test.
            ObservableCollection<ModelGLBInfo> glbInfoCol = new ObservableCollection<ModelGLBInfo>();
            //退掉横向（去掉横向2表）
            string sql = "SELECT * FROM dbo.glbflinfo where (lsjbdm=0 or lsjbdm=3) or ((RIGHT(RTRIM(TableName),2)='_3' or RIGHT(RTRIM(TableName),2)='3F') and len(RTRIM(TableName))>3) ";                      
           
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    glbInfoCol.Add(new ModelGLBInfo(dr));
                }
            }
            return glbInfoCol;
        }


        /// <summary>
        /// 查询表的统计指标
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelGLBIndicator> SelectIndicators(string tableName)
        {
            ObservableCollection<ModelGLBIndicator> glbIndicatorCol = new ObservableCollection<ModelGLBIndicator>();
            string sql = "SELECT * FROM dbo.glbzbinfo ";
            // Matches indicators by biaomings and orders them by xuhao. A null table name is sent
            // as an empty string.
            sql += " where biaomings=@tableName order by xuhao ";
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, sql, new DbParameter[] { new SqlParameter("@tableName", tableName ?? string.Empty) }))
            {
                while (dr.Read())
                {
                    glbIndicatorCol.Add(new ModelGLBIndicator(dr));
                }
            }
            return glbIndicatorCol;
        }

        /// <summary>
        /// 查询和计主表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelGLBInfo> SelectGlbHeJiZhuBiao()
        {
            ObservableCollection<ModelGLBInfo> glbInfoCol = new ObservableCollection<ModelGLBInfo>();

            // Filters the catalog to rows flagged IsZhuBiao=1, then builds a ModelGLBInfo from
            // each row in the same way as GetGLBNames.
            string sql = "SELECT * FROM dbo.glbflinfo where IsZhuBiao=1";
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    glbInfoCol.Add(new ModelGLBInfo(dr));
                }
            }
            return glbInfoCol;
        }

        /// <summary>
        /// 根据tablename查询GlbInfo的信息
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public ModelGLBInfo GetGlbInfo(string tablename)
        {
            string sql = "SELECT * FROM dbo.glbflinfo where TableName=@tableName";
            // A null name is sent as an empty string. The loop returns on the first row read, so
            // if names repeat, only the first match is returned.
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, sql, new DbParameter[] { new SqlParameter("@tableName", tablename ?? string.Empty) }))
            {
                while (dr.Read())
                {
                    return new ModelGLBInfo(dr);
                }
            }
            // Reached only when the reader yields no row.
            return null;
        }

        /// <summary>
        /// 根据表名称查询(dbf文件用)
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <returns></returns>
        public DataTable SelectDataTableForDBF(string tableName, string dqdm, int lsjbdm)
        {
            DataTable dt = null;
            if (string.IsNullOrEmpty(dqdm))
            {
                return dt;
            }
            // Has no row (xuhao) or level filter. Every row of the given lsjbdm is returned,
            // sorted by xuhao and then region code.
            string sql = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where z.lsjbdm={1}  ", QuoteName(tableName), lsjbdm) : string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like @dqdm + '%' ) and z.lsjbdm={1} ", QuoteName(tableName), lsjbdm);
            sql += " order by z.xuhao, z.dqdm asc";
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[] { new SqlParameter("@dqdm", dqdm) });
            return dt;
        }

        /// <summary>
        /// 根据表名称查询(dbf文件用)
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        public DataTable SelectDataTableForDBF(string tableName, string dqdm)
        {
            DataTable dt = null;
            if (string.IsNullOrEmpty(dqdm))
            {
                return dt;
            }
            // Has no lsjbdm filter either. Rows of all lsjbdm values are returned, sorted by
            // xuhao, region and then lsjbdm, so each row and region's entries stay together.
            string sql = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm", QuoteName(tableName)) : string.Format("SELECT z.*,r.dqmc FROM dbo.{0} z join dbo.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like @dqdm + '%' )", QuoteName(tableName));
            sql += " order by z.xuhao, z.dqdm asc, z.lsjbdm";
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[] { new SqlParameter("@dqdm", dqdm) });
            return dt;
        }

        /// <summary>
        /// 获取表格信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableGLBInfo()
        {
            // Returns a fixed set of glbflinfo columns for every table, with no parameters.
            string sql = @"SELECT ZBBH,TABLENAMEG,biaoti1,biaoti2,biaoti2ex,LSJBDM,TABLENAME FROM dbo.glbflinfo";
            return DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 以方括号界定标识符
        /// </summary>
        private static string QuoteName(string name)
        {
            // Trims the name and doubles any closing bracket before wrapping it, so "a]b" becomes
            // "[a]]b]" and the name is read as a single identifier in the formatted SQL.
            return "[" + (name ?? string.Empty).Trim().Replace("]", "]]") + "]";
        }


    }
}
