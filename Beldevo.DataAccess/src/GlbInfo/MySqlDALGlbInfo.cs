/*
 * Builds MySQL query text for summary tables and their metadata, runs it through
 * SqlHelper.DataBaseHelper, and returns either a DataTable or collections of model objects built
 * from a data reader. The DataTable methods join the named table to regioninfo to add dqmc. They
 * narrow rows by a dqdm prefix or an exact dqdm list, plus lsjbdm and usually xuhao, and several
 * then filter by the length or shape of dqdm for the requested levelNum. The metadata methods read
 * glbflinfo and glbzbinfo in the SqlHelper.DBMainName database. Caller strings placed inside SQL
 * literals pass through EscapeSql, table names through QuoteIdentifier, and integer arguments are
 * formatted in directly.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using Beldevo.Model._2015;
using IxvoLia.Model;

namespace Beldevo.DataAccess.GlbInfo
{
    /// <summary>
    /// 数据访问接口实现类
    /// </summary>
    public class MySqlDALGlbInfo : IDALGlbInfo
    {
        /// <summary>
        /// 获取表数据
        /// </summary>
        public DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm)
        {
            DataTable listTable = null;
            // A null or empty dqdm yields null, not an empty table, so callers must check for null
            // before using the result.
            if (string.IsNullOrEmpty(dqdm)) return listTable;


            //查询数据库的SQL语句
            string sql = dqdm == "00" 
                ? string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  ", QuoteIdentifier(tableName), rowNum, lsjbdm)
                : string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' ) and z.xuhao={2} and z.lsjbdm={3} ", QuoteIdentifier(tableName),EscapeSql(dqdm), rowNum,lsjbdm);

            // Before this point the query matches every dqdm when dqdm is "00", and otherwise
            // every code starting with dqdm; for example "32" matches "3201" and "320102". Any
            // levelNum other than 0, 1 or 2 adds no shape filter.
            if(levelNum==0)//省级
            {
                sql += " and LENGTH(z.dqdm)=2 ";
            }
            else if(levelNum==1)//地市级
            {
                // A code passes if it has at most four characters, or if its last seven characters
                // are zeros and characters 3–4 are "00"; for example "3201" passes on length,
                // "320000000" passes the second test, and "320100000" fails both.
                sql += " and ((length(z.dqdm)<=4) or (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) ";
            }
            else if(levelNum==2)
            {
                // A code passes if it has at most six characters, or if it has nine characters and
                // characters 5–9 are zeros; for example "320100000" passes, while "320102000"
                // fails because characters 5–9 are "02000".
                sql += " and (length(z.dqdm)<=6 or(length(z.dqdm)=9 and substring(z.dqdm,5,5)='00000' ))";
            }

            sql += " order by z.dqdm asc";
            // The query carries no parameters, since every value is already written into the text.
            listTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

            return listTable;
        }


        /// <summary>
        /// 获取转出DBF的表数据
        /// </summary>
        public DataTable SelectDataTableForDBF(string tableName, string dqdm, int lsjbdm)
        {
            DataTable listTable = null;
            // As in SelectDataTable, a null or empty dqdm returns null.
            if (string.IsNullOrEmpty(dqdm)) return listTable;
            
            //查询数据库的SQL语句
            string sql = dqdm == "00"
                ? string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.lsjbdm={1}  ", QuoteIdentifier(tableName), lsjbdm)
                : string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like '{1}%' ) and z.lsjbdm={2} ", QuoteIdentifier(tableName), EscapeSql(dqdm), lsjbdm);

            // Unlike SelectDataTable, there is no xuhao or level filter, so all xuhao rows for the
            // prefix come back, grouped by xuhao and then ordered by code within each.
            sql += " order by z.xuhao, z.dqdm asc";
            listTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

            return listTable;
        } 

        /// <summary>
        /// 获取行政汇总的指定的表数据
        /// </summary>
        public DataTable SelectDataTableForXZHZ(string tableName, string[] dqdms, int rowNum, int lsjbdm)
        {
            DataTable listTable = null;
            // Without this guard the loop would add nothing and the query would return every code
            // for this xuhao and lsjbdm.
            if (dqdms == null || dqdms.Length == 0) return listTable;

            //查询数据库的SQL语句
            string sql = string.Format("SELECT r.dqmc,z.* FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2} ", QuoteIdentifier(tableName), rowNum, lsjbdm);
            // Codes are matched exactly, not by prefix; for ["32","33"] the loop appends " and
            // (z.dqdm='32'  or z.dqdm='33' ", which the next block closes.
            for (int i = 0; i < dqdms.Length; i++)
            {
                if (i == 0)
                {
                    sql += string.Format(" and (z.dqdm='{0}' ",EscapeSql(dqdms[i]));
                }
                else
                {
                    sql += string.Format(" or z.dqdm='{0}' ", EscapeSql(dqdms[i]));
                }
            }
            if (dqdms.Length > 0)
            {
                // Closes the parenthesis opened for the first code, so the OR list stays grouped
                // apart from the xuhao and lsjbdm conditions.
                sql += ") ";
            }
            
            sql += " order by z.dqdm asc";
            listTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

            return listTable;
        }

        /// <summary>
        /// 获取补充资料表数据
        /// </summary>
        public DataTable SelectBuChongZiLiao(string tableName, string dqdm, int levelNum, int lsjbdm)
        {
            DataTable listTable = null;
            // Only table names starting with z2 or z5 are handled, compared without regard to
            // case; a null or empty name, or any other prefix, returns null.
            if ((string.IsNullOrEmpty(tableName)) || (tableName.ToLower().StartsWith("z2")==false && tableName.ToLower().StartsWith("z5")==false))
            {
                return listTable;
            }
           
            string sql = string.Empty;
            // The z2 form sums columns z01 to z10. It filters on the table's own levelnum column
            // rather than on the shape of dqdm, and returns a single aggregate row for the
            // matching xuhao=0 rows.
            if (tableName.ToLower().StartsWith("z2"))
            {
                sql = dqdm == "00" 
                    ? string.Format("SELECT sum(z01) as z01,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z07) as z07,sum(z08) as z08,sum(z09) as z09,sum(z10) as z10  FROM {0} where xuhao=0 and lsjbdm={1}  and levelnum={2}",QuoteIdentifier(tableName),lsjbdm,levelNum)
                    : string.Format("SELECT sum(z01) as z01,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z07) as z07,sum(z08) as z08,sum(z09) as z09,sum(z10) as z10  FROM {0} where dqdm like '{1}%' and xuhao=0 and lsjbdm={2}  and levelnum={3}", QuoteIdentifier(tableName),EscapeSql(dqdm),lsjbdm,levelNum);
            }
            else if (tableName.ToLower().StartsWith("z5"))
            {
                // The z5 form sums only zf1 and zf2, using the same xuhao, lsjbdm, levelnum and
                // dqdm-prefix conditions as the z2 form.
                sql = dqdm == "00"
                   ? string.Format("SELECT sum(zf1) as zf1,sum(zf2) as zf2  FROM {0} where  xuhao=0 and lsjbdm={1}  and levelnum={2}", QuoteIdentifier(tableName), lsjbdm, levelNum)
                   : string.Format("SELECT sum(zf1) as zf1,sum(zf2) as zf2  FROM {0} where dqdm like '{1}%' and xuhao=0 and lsjbdm={2}  and levelnum={3}", QuoteIdentifier(tableName), EscapeSql(dqdm), lsjbdm, levelNum);
            }

            //查询数据库的SQL语句
            listTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

            return listTable;
        }
        /// <summary>
        /// 获取补充资料表数据
        /// </summary>
        public DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, int lsjbdm)
        {
            DataTable listTable = null;
            // Same prefix rule as SelectBuChongZiLiao, but this method returns one row per code
            // instead of sums.
            if ((string.IsNullOrEmpty(tableName)) || (tableName.ToLower().StartsWith("z2") == false && tableName.ToLower().StartsWith("z5") == false))
            {
                return listTable;
            }

            string sql = string.Empty;
            if (tableName.ToLower().StartsWith("z2"))
            {
                sql = dqdm == "00"
                    ? string.Format("SELECT r.dqmc,zb.dqdm,zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09,zb.z10 FROM {0} zb join regioninfo r on zb.dqdm=r.dqdm where  zb.xuhao=0 and zb.lsjbdm={1}  ", QuoteIdentifier(tableName),lsjbdm)
                    : string.Format("SELECT r.dqmc,zb.dqdm,zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09,zb.z10 FROM {0} zb join regioninfo r on zb.dqdm=r.dqdm where  (zb.dqdm like '{1}%' ) and zb.xuhao=0 and zb.lsjbdm={2} ", QuoteIdentifier(tableName),EscapeSql(dqdm),lsjbdm);

                // These level filters repeat those of SelectDataTable, except that level 2 admits
                // only codes of up to six characters, with no nine-character case.
                if(levelNum==0)//省级
                {
                    sql += " and LENGTH(zb.dqdm)=2 ";
                }
                else if(levelNum==1)//地市级
                {
                    sql += " and ((length(zb.dqdm)<=4) or (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00')) ";
                }
                else if (levelNum == 2)
                {
                    sql += " and length(zb.dqdm)<=6 ";
                }
            }
            else if (tableName.ToLower().StartsWith("z5"))
            {
                // The z5 form selects only zf1 and zf2, with the same dqdm and level filtering as
                // the z2 form.
                sql = dqdm == "00"
                    ? string.Format("SELECT r.dqmc,zb.dqdm,zb.zf1,zb.zf2 FROM {0} zb join regioninfo r on zb.dqdm=r.dqdm where  zb.xuhao=0 and zb.lsjbdm={1}  ", QuoteIdentifier(tableName),lsjbdm)
                    : string.Format("SELECT r.dqmc,zb.dqdm,zb.zf1,zb.zf2 FROM {0} zb join regioninfo r on zb.dqdm=r.dqdm where  (zb.dqdm like '{1}%' ) and zb.xuhao=0 and zb.lsjbdm={2} ", QuoteIdentifier(tableName),EscapeSql(dqdm), lsjbdm);

                if (levelNum == 0)//省级
                {
                    sql += " and LENGTH(zb.dqdm)=2 ";
                }
                else if (levelNum == 1)//地市级
                {
                    sql += " and ((length(zb.dqdm)<=4) or (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00')) ";
                }
                else if (levelNum == 2)
                {
                    sql += " and length(zb.dqdm)<=6 ";
                }
            }
           
            // Both branches alias the table as zb, so this shared ordering clause applies to
            // either one.
            sql += " order by zb.dqdm asc";
            //查询数据库的SQL语句
            listTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

            return listTable;
        }
        /// <summary>
        /// 获取行政汇总的指定的表数据
        /// </summary>
        public DataTable GetXZHZBuChongZiLiao(string tableName, string[] dqdmArray, int lsjbdm)
        {
            DataTable listTable = null;
            // Needs a non-empty code list and a name starting with z2 or z5; otherwise it returns
            // null before any query is built.
            if (dqdmArray == null || dqdmArray.Length == 0 || string.IsNullOrEmpty(tableName) || (tableName.ToLower().StartsWith("z2")==false && tableName.ToLower().StartsWith("z5")==false))
            {
                return listTable;
            }

            string sql = string.Empty;
            if (tableName.ToLower().StartsWith("z2"))
            {
                // The z2 form here selects eleven columns, z01 to z11. The base string ends with
                // an open parenthesis that the loop fills and the final clause closes.
                sql = string.Format("SELECT z.dqdm,r.dqmc,z01,z02,z03,z04,z05,z06,z07,z08,z09,z10,z11 FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao=0 and z.lsjbdm={1} and ( ", QuoteIdentifier(tableName),lsjbdm);
            }
            else if (tableName.ToLower().StartsWith("z5"))
            {
                sql = string.Format("SELECT z.dqdm,r.dqmc,zf1,zf2 FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao=0 and z.lsjbdm={1} and ( ", QuoteIdentifier(tableName), lsjbdm);
            }

            // Codes are joined with OR and matched exactly; for ["32","33"] the condition becomes
            // ( z.dqdm='32'  or z.dqdm='33' ).
            for (int i = 0; i < dqdmArray.Length; i++)
            {
                if (i == 0)
                {
                    sql += string.Format(" z.dqdm='{0}' ", EscapeSql(dqdmArray[i]));
                }
                else
                {
                    sql += string.Format(" or z.dqdm='{0}' ", EscapeSql(dqdmArray[i]));
                }
            }
            
            // Closes the parenthesis opened in the base string for either table form.
            sql += " ) order by z.dqdm asc";
            //查询数据库的SQL语句
            listTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

            return listTable;
        }

        /// <summary>
        /// 获取汇总表名称集合
        /// </summary>
        public ObservableCollection<ModelGLBInfo> GetGLBNames()
        {
            var list = new ObservableCollection<ModelGLBInfo>();
            // Reads every row of glbflinfo in the main database, with no filter.
            string sql = "SELECT * FROM "+SqlHelper.DBMainName+".glbflinfo";//查询数据库的SQL语句

            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                //遍历数据源集合
                while (reader.Read())
                {
                    // Each ModelGLBInfo is built from the reader's current row, before the next
                    // call to Read moves it on.
                    list.Add(new ModelGLBInfo(reader));//添加到列表集合中
                }
            }

            return list;
        }
        /// <summary>
        /// 获取组织汇编统计报告的分类表集合
        /// </summary>
        public ObservableCollection<ModelGLBInfo> GetDistinctGLBNames()
        {
            var list = new ObservableCollection<ModelGLBInfo>();
            // Groups by TableName so each table name appears once, ordered by ID. The query does
            // not fix which row in a group supplies the other columns.
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo group by TableName order by ID";//查询数据库的SQL语句

            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                //遍历数据源集合
                while (reader.Read())
                {
                    list.Add(new ModelGLBInfo(reader));//添加到列表集合中
                }
            }

            return list;
        }

        /// <summary>
        /// 获取指标集合
        /// </summary>
        public ObservableCollection<ModelGLBIndicator> SelectIndicators(string tableName)
        {
            var list = new ObservableCollection<ModelGLBIndicator>();

            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".glbzbinfo ";
            // Indicators belong to a table when biaomings equals the given name exactly, and they
            // come back in xuhao order.
            sql += string.Format(" where biaomings='{0}' order by xuhao ", EscapeSql(tableName));

            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                //遍历数据源集合
                while (reader.Read())
                {
                    list.Add(new ModelGLBIndicator(reader));//添加到列表集合中
                }
            }

            return list;
        }

        /// <summary>
        /// 获取主表名称集合[IsZhuBiao=1]
        /// </summary>
        public ObservableCollection<ModelGLBInfo> SelectGlbHeJiZhuBiao()
        {
            var list = new ObservableCollection<ModelGLBInfo>();
            // Only rows flagged IsZhuBiao=1 are returned.
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo where IsZhuBiao=1";//查询数据库的SQL语句

            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                //遍历数据源集合
                while (reader.Read())
                {
                    list.Add(new ModelGLBInfo(reader));//添加到列表集合中
                }
            }

            return list;
        }

        /// <summary>
        /// 根据表名称获取表信息
        /// </summary>
        public ModelGLBInfo GetGlbInfo(string tablename)
        {
            // The name is compared as an escaped string literal, not quoted as an identifier,
            // because here it is a value in TableName.
            string sql = string.Format("SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo where TableName='{0}'", EscapeSql(tablename));//查询数据库的SQL语句

            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                //遍历数据源集合
                while (reader.Read())
                {
                    // Returning inside the using block still disposes the reader, and only the
                    // first matching row is used.
                    return new ModelGLBInfo(reader);
                }
            }

            // Reached only when no row has the given TableName.
            return null;
        }

        /// <summary>
        /// 获取表的ZBBH、TABLENAMEG、biaoti1、biaoti2字段信息
        /// </summary>
        public DataTable GetTableGLBInfo()
        {
            // Returns the six columns as a plain DataTable rather than model objects.
            string sql = "SELECT ZBBH,TABLENAMEG,biaoti1,biaoti2,LSJBDM,TABLENAME FROM " + SqlHelper.DBMainName + ".glbflinfo";

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }

        /// <summary>
        /// 转义SQL字符串值中的反斜杠和单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each backslash, since MySQL treats it as an escape character in string
            // literals by default, and doubles each single quote; for example a'b\c becomes
            // a''b\\c. Null stays null.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 以反引号包裹表名（按点号分隔的各部分），并转义其中的反引号
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            if (name == null) return null;
            // Splitting on dots quotes each part separately, so "db.z201" becomes `db`.`z201`
            // rather than a single identifier containing a dot.
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                // Each part is trimmed, and its backticks are doubled so they stay inside the
                // quoted identifier.
                parts[i] = "`" + parts[i].Trim().Replace("`", "``") + "`";
            }
            return string.Join(".", parts);
        }
    }
}
