/*
 * Reads and writes MySQL analysis tables and the fxbinfo catalogue that lists them, building every
 * statement as SQL text and passing it to SqlHelper.DataBaseHelper. Catalogue queries turn fxbinfo
 * rows into ModelFXBInfo objects or return raw DataTables. The bulk loaders pack several records
 * into one flat string list and emit a single multi-row insert. InsertLastyear instead splits
 * incoming rows into per-row updates through UpdateLastyear and one combined insert.
 * DataPreProcess_CreateDB prepares empty working copies of index tables through RunAsTransaction.
 * The SelectData overloads read those tables grouped by xuhao, and a dqdm of "00" switches them to
 * a different filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using IxvoLia.Model;
using System.Collections.ObjectModel;
using System.Data.Common;



namespace IxvoLia.DataAccess.Fxbinfor
{
    /// <summary>
    /// IDALFxb for MySQL: the catalogue is addressed as SqlHelper.DBMainName.fxbinfo, while
    /// analysis table names come from the callers and are placed into the statement text as given.
    /// </summary>
    public class MySqlDalFxb : IDALFxb
    {
         /// <summary>
         /// Shared logger used only by the catch blocks of RunAsTransaction, UpdateLastyear and
         /// InsertLastyear, each of which logs the caught exception before returning false.
         /// </summary>
         log4net.ILog log = log4net.LogManager.GetLogger(typeof(MySqlDalFxb));
        /// <summary>
        /// Backslash-escapes backslashes, then single quotes, then double quotes; doing backslashes
        /// first keeps the backslashes added for quotes from being doubled again. Example: a'b
        /// becomes a\'b. A null value comes back as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"");
        }
        #region 删除分析表数据
        
        /// <summary>
        /// 删除分析表数据
        /// </summary>
        /// <param name="TableName">表名</param>
        public void DeleteData(string TableName)
        {
            // TRUNCATE empties the whole named table in one statement rather than deleting row by
            // row.
            string sql = string.Format("TRUNCATE  TABLE {0}", TableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }
        #endregion

        /// <summary>
        /// 正评不生成档
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelFXBInfo> SelectNoF()
        {
            ObservableCollection<ModelFXBInfo> fxbinfos = new ObservableCollection<ModelFXBInfo>();

            // SUBSTR starting at position LENGTH(TableName) yields only the last character, so
            // catalogue entries whose table name ends in F are left out; all other rows come back
            // as in Select.
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo WHERE SUBSTR(TableName,LENGTH(TableName))!='F'";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    fxbinfos.Add(new ModelFXBInfo(dr));
                }
            }
            return fxbinfos;

        }

        /// <summary>
        /// 选择一级规则
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelFXBInfo> Select()
        {
            ObservableCollection<ModelFXBInfo> fxbinfos = new ObservableCollection<ModelFXBInfo>();

            // Every fxbinfo row is turned into one ModelFXBInfo; an empty catalogue yields an
            // empty collection, not null.
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    fxbinfos.Add(new ModelFXBInfo(dr));
                }
            }
            return fxbinfos;

        }

       


        /// <summary>
        /// 获取分析表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelFXBInfo> SelectAll()
        {
            // Delegates to Select, so both methods return the same rows.
            return Select();
        }


        /// <summary>
        /// 删除分析表中的数据
        /// </summary>
        /// <param name="DBName">分析表中的数据库名</param>
        /// <param name="insql">关联分析表入库时的数据库名，例:l1,l2,l3,...,ln</param>
        /// <param name="schooldif">学段</param>
        public void DeleteAll(string DBName, string insql,string schooldif)
        {
            // insql is a ready-made condition. The parentheses keep an appended schooldif test
            // applying to the whole of it: insql "dqdm='1' or dqdm='2'" gives where (dqdm='1' or
            // dqdm='2') and schooldif="...".
            string sql =  string.Format("delete from {0} where ({1})", DBName, insql);

             // Null, blank and "-1" all mean no schooldif filter.
             if (schooldif != null && schooldif.Trim().Length > 0 && schooldif != "-1")
             {
                 sql += string.Format(" and schooldif=\"{0}\"",schooldif);
             }

           
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
 
        }

         /// <summary>
        /// 向分析表中插入数据
        /// </summary>
        /// <param name="DBName">分析表中的数据库名</param>
         public void InsertAll(string DBName, List<string> dblist, int num,int znum,string schooldif,int FXBbegin=0)
        {
            // "-1" selects the layout without a schooldif column. Any other value, null included,
            // is written into the schooldif column of every inserted row.
            if (schooldif == "-1")
            {
                string sql = string.Format("insert into {0}(dqdm,levelnum", DBName);

                string temp = string.Empty;
                // Column names run from FXBbegin+1 to FXBbegin+znum, zero-padded below 10:
                // FXBbegin 8 and znum 3 give f09, f10, f11.
                for (int i = 1; i <= znum; i++)
                {
                    if (FXBbegin + i < 10)
                    {
                        temp = "f0" + (FXBbegin + i);
                    }
                    else
                    {
                        temp = "f" + (FXBbegin + i);
                    }
                    sql += ", " + temp;
                }
                sql += ") ";

                string value = "values";
                string vaule = string.Empty; //@dqdm,@levelnum
                int k = 0;
                // Each record takes num+znum consecutive entries of dblist starting at k. Entry
                // k+1 is dqdm, k+2 is levelnum, and the znum values start at k+num. Example with
                // num 3, znum 2 and a record at 0: dqdm is dblist[1], levelnum dblist[2], values
                // dblist[3] and dblist[4]; dblist[0] is not read.
                do
                {

                    vaule = "(\"{0}\",{1}";

                    for (int j = 1; j <= znum; j++)
                    {
                        // Values are appended unquoted, so each entry must already be SQL literal
                        // text such as a number.
                        vaule += ", " + dblist[k + num + j - 1];


                    }
                    vaule += ")";
                    // k is moved to the next record only to test whether this is the last one; it
                    // is stepped back before the format call so dqdm and levelnum come from the
                    // current record.
                    k += znum + num;
                    if (k != dblist.Count)
                    {
                        vaule += ",";
                    }

                    k -= znum + num;
                    // dqdm is quoted and levelnum is not; they fill the {0} and {1} slots left in
                    // the record text.
                    vaule = string.Format(vaule, dblist[k + 1], dblist[k + 2]);
                    value += vaule;
                    // The loop stops only when k lands exactly on dblist.Count, so Count must be a
                    // positive multiple of num+znum. The do-while reads dblist[1] even for an
                    // empty list, which throws.
                    k += znum + num;

                } while (k != dblist.Count);

                sql += value;


                // All records go to the database in one INSERT statement.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);

            }
            else
            {
                string sql = string.Format("insert into {0}(dqdm,schooldif,levelnum", DBName);

                string temp = string.Empty;
                for (int i = 1; i <= znum; i++)
                {
                    if (FXBbegin + i < 10)
                    {
                        temp = "f0" + (FXBbegin + i);
                    }
                    else
                    {
                        temp = "f" + (FXBbegin + i);
                    }
                    sql += ", " + temp;
                }
                sql += ") ";

                string value = "values";
                string vaule = string.Empty; //@dqdm,@schooldif,@levelnum
                int k = 0;
                do
                {

                    // schooldif is quoted like dqdm, and levelnum moves to the {2} slot.
                    vaule = "(\"{0}\",\"{1}\",{2}";

                    for (int j = 1; j <= znum; j++)
                    {
                        vaule += ", " + dblist[k + num + j - 1];

                        
                    }
                    vaule += ")";
                    k += znum + num;
                    if (k != dblist.Count)
                    {
                        vaule += ",";
                    }
                   
                    k -= znum + num;
                    // Same record indexing as the "-1" branch; the schooldif value comes from the
                    // parameter, not from dblist.
                    vaule = string.Format(vaule, dblist[k + 1] , schooldif, dblist[k + 2]);
                    value += vaule;
                    k += znum + num;

                } while (k != dblist.Count);

                sql += value;

                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
            }
        }

        /// <summary>
        /// Same layout as InsertAll plus an lsjbdm column after the f columns, read from entry k+3
        /// of each record. Example with num 4 and znum 2: dqdm [1], levelnum [2], lsjbdm [3],
        /// values [4] and [5].
        /// </summary>
        public void InsertAllLastYear(string DBName, List<string> dblist, int num, int znum, string schooldif, int FXBbegin = 0)
        {
            if (schooldif == "-1")
            {
                string sql = string.Format("insert into {0}(dqdm,levelnum", DBName);

                string temp = string.Empty;
                for (int i = 1; i <= znum; i++)
                {
                    if (FXBbegin + i < 10)
                    {
                        temp = "f0" + (FXBbegin + i);
                    }
                    else
                    {
                        temp = "f" + (FXBbegin + i);
                    }
                    sql += ", " + temp;
                }
                sql += ", lsjbdm) ";

                string value = "values";
                string vaule = string.Empty; //@dqdm,@levelnum,@lsjbdm
                int k = 0;
                do
                {

                    vaule = "(\"{0}\",{1}";

                    for (int j = 1; j <= znum; j++)
                    {
                        vaule += ", " + dblist[k + num + j - 1];


                    }
                    // The lsjbdm placeholder goes after the values to match the column list, which
                    // ends in lsjbdm; it is written unquoted.
                    vaule += ", {2})";
                    k += znum + num;
                    if (k != dblist.Count)
                    {
                        vaule += ",";
                    }

                    k -= znum + num;
                    vaule = string.Format(vaule, dblist[k + 1], dblist[k + 2], dblist[k+3]);
                    value += vaule;
                    k += znum + num;

                } while (k != dblist.Count);

                sql += value;


                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);

            }
            else
            {
                string sql = string.Format("insert into {0}(dqdm,schooldif,levelnum", DBName);

                string temp = string.Empty;
                for (int i = 1; i <= znum; i++)
                {
                    if (FXBbegin + i < 10)
                    {
                        temp = "f0" + (FXBbegin + i);
                    }
                    else
                    {
                        temp = "f" + (FXBbegin + i);
                    }
                    sql += ", " + temp;
                }
                sql += ", lsjbdm) ";

                string value = "values";
                string vaule = string.Empty; //@dqdm,@schooldif,@levelnum,@lsjbdm
                int k = 0;
                do
                {

                    vaule = "(\"{0}\",\"{1}\",{2}";

                    for (int j = 1; j <= znum; j++)
                    {
                        vaule += ", " + dblist[k + num + j - 1];


                    }
                    // With schooldif in slot {1}, levelnum and lsjbdm shift to {2} and {3}.
                    vaule += ", {3})";
                    k += znum + num;
                    if (k != dblist.Count)
                    {
                        vaule += ",";
                    }

                    k -= znum + num;
                    vaule = string.Format(vaule, dblist[k + 1], schooldif, dblist[k + 2], dblist[k + 3]);
                    value += vaule;
                    k += znum + num;

                } while (k != dblist.Count);

                sql += value;

                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
            }
        }


        /// <summary>
        /// 判断是否有该地区代码
        /// </summary>
        /// <param name="DBName">分析表中的数据库名</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns>true or false</returns>
        public bool CountDQDM(string DBName, string dqdm)
        {
            // Returns true when the count is non-zero. A null table, or one without exactly one
            // row, gives false, and the count is compared as text against "0".
            string sql = string.Format("select count(1) from {0} where dqdm=\"{1}\"", DBName, dqdm);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            if (dt != null && dt.Rows.Count == 1)
            {

                if (dt.Rows[0][0].ToString() == "0")
                {

                    return false;
                }
                else
                {

                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// 判断是否有该地区代码
        /// </summary>
        /// <param name="DBName">分析表中的数据库名</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns>true or false</returns>
        public bool CountDQDMAndLsjbdm(string DBName, string dqdm, string lsjbdm)
        {
            // ExecuteScalar's result is cast straight to long. lsjbdm is placed unquoted, so it
            // must be numeric text.
            string sql = string.Format("select count(*) from {0} where dqdm=\"{1}\" and lsjbdm={2}", DBName, dqdm, lsjbdm);
            long count = (long)SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql);
            if (count == 0)
                return false;
            return true;
        }


        /// <summary>
        /// 按地区代码和学段判断是否有数据
        /// </summary>
        /// <param name="DBName">分析表中的数据库名</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns>true or false</returns>
        public bool CountDqdmAndSchooldif(string DBName, string dqdm,string schooldif)
        {
            // Same test as CountDQDM with an added schooldif match.
            string sql = string.Format("select count(1) from {0} where dqdm=\"{1}\" and schooldif=\"{2}\"", DBName, dqdm, schooldif);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            if (dt != null && dt.Rows.Count == 1)
            {

                if (dt.Rows[0][0].ToString() == "0")
                {

                    return false;
                }
                else
                {

                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// 按地区代码和学段判断是否有数据
        /// </summary>
        /// <param name="DBName">分析表中的数据库名</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns>true or false</returns>
        public bool CountDqdmAndSchooldifAndLsjbdm(string DBName, string dqdm, string schooldif,string lsjbdm)
        {
            // Same as CountDQDMAndLsjbdm with an added quoted schooldif match.
            string sql = string.Format("select count(*) from {0} where dqdm=\"{1}\" and schooldif=\"{2}\" and lsjbdm={3}", DBName, dqdm, schooldif, lsjbdm);
            long count = (long)SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql);
            if (count == 0)
                return false;
            return true;
        }


        /// <summary>
        /// 查询分析表是否为空
        /// </summary>
        /// <param name="DBName">表名</param>
        /// <returns>记录分析表中是否有记录</returns>
        public DataTable SelectOne(string DBName ,string dqdm,string sch=null)
        {
	        // Returns the count itself in a one-row table with a column named count, leaving the
	        // zero test to the caller. A null sch drops the schooldif filter, while an empty
	        // string still filters on "".
	        string sql=string.Format("select count(*) as count from {0} where dqdm=\"{1}\"",DBName,dqdm);
            if (sch!=null)
                 {
                   sql+=string.Format(" and schooldif=\"{0}\"",sch);
                 }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 获取规则表中的结果规则表
        /// </summary>
        /// <returns>返回结果表名</returns>
        public DataTable SelectFenXiBiaoTable()
        {
            // Every TableName in the catalogue, duplicates included; SelectDelete returns the
            // distinct list.
            string sql = "SELECT TableName FROM " + SqlHelper.DBMainName + ".`fxbinfo`";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }


        /// <summary>
        /// 删除分析表中的数据
        /// </summary>
        /// <param name="DBName">分析表中的数据库名</param>
        /// <param name="dqdm">新建地区代码时不于判断条件;地区代码</param>
        public void DeleteFXB(string DBName, string dqdm, string Schooldif=null)
        {
            string sql = string.Empty;
            // A null, empty, whitespace-only or "00" dqdm means all regions. The delete then has
            // no dqdm condition and, without a schooldif, removes every row of the table.
            if (dqdm == string.Empty || dqdm == null || dqdm.Trim().Length == 0 || dqdm == "00")
            {
                sql = string.Format("delete from {0}", DBName);
                if(Schooldif!=null&&Schooldif!=string.Empty && Schooldif.Trim().Length>0)
                {
                    sql+=string.Format(" where schooldif=\"{0}\"",EscapeSqlValue(Schooldif));
                }
            }
            else
            {
                // Otherwise dqdm works as a prefix: "3201" removes rows whose dqdm is 3201 or
                // starts with it, such as 320101.
                sql = string.Format("delete from {0} where dqdm like '{1}%'", DBName,EscapeSqlValue(dqdm));
                if(Schooldif!=null&&Schooldif!=string.Empty && Schooldif.Trim().Length>0)
                {
                    sql+=string.Format(" and schooldif=\"{0}\"",EscapeSqlValue(Schooldif));
                }
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }


        /// <summary>
        /// 获取分析表
        /// </summary>
        /// <param name="tablenames">需要读取的表名</param>
        /// <returns>规则</returns>
        public ObservableCollection<ModelFXBInfo> SelectAll(List<string> tablenames)
        {
            ObservableCollection<ModelFXBInfo> fxbinfos = new ObservableCollection<ModelFXBInfo>();

            // tablenames must hold at least one name, since [0] is read unconditionally; the names
            // are OR-ed. DISTINCT applies to the whole four-column row, not only to FXBBH.
            string sql = string.Format("SELECT DISTINCT(FXBBH),TableName,biaoti1,biaoti2 FROM " + SqlHelper.DBMainName + ".fxbinfo where TableName = \"{0}\"", tablenames[0]);
            for (int i = 1; i < tablenames.Count; i++)
            {
                sql += string.Format(" OR TableName = \"{0}\"", tablenames[i]);
            }

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    fxbinfos.Add(new ModelFXBInfo(dr));
                }
            }

            return fxbinfos;
        }


        /// <summary>
        /// 根据表名获取一张分析表的信息
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public ModelFXBInfo GetFxbInfo(string tablename)
        {
            // The loop returns on the first row, so the first match wins and null means no entry
            // has that name.
            string sql = string.Format("SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo where TableName = \"{0}\"", tablename);

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    return new ModelFXBInfo(dr);
                }
            }

            return null;
        }


        /// <summary>
        /// 根据表名或者新评价获取一张分析表
        /// </summary>
        /// <param name="tablenameEX">评价字段</param>
        /// <returns></returns>
        public ModelFXBInfo GetFxbInfoByTableNameEX(string tablenameEX)
        {
            // Same first-match-or-null lookup, keyed on TableNameEX with a single-quoted value.
            string sql = string.Format("SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo where TableNameEX = '{0}'", tablenameEX);

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    return new ModelFXBInfo(dr);
                }
            }

            return null;
        }

        /// <summary>
        /// 更新分析表
        /// </summary>
        /// <param name="sql">更新的值和查询条件</param>
        public void Update(string sql)
        {
            // sql is a complete statement and is run exactly as given.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text,sql);
        }

        /// <summary>
        /// 从fxbinfo表中获取所有表名
        /// </summary>
        /// <returns></returns>
        public DataTable SelectTableNameDeTail()
        {
            // One TableNameEX per catalogue row, duplicates kept.
            string sql = "SELECT TableNameEX FROM " + SqlHelper.DBMainName + ".`fxbinfo`";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 从分析表中获取所有信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableFXBInfo()
        {
            // Raw catalogue columns as a DataTable, for callers that do not need ModelFXBInfo
            // objects.
            string sql = "SELECT FXBBH,TABLENAME,biaoti1,biaoti2,TableNameEx FROM " + SqlHelper.DBMainName + ".fxbinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// Runs the statements as one unit on a single connection and reports success as a bool
        /// instead of throwing.
        /// </summary>
        public bool RunAsTransaction (List<string> lstSqls)
        {
            // Takes a connection from ConnectionManager.Instance and opens it only if it is not
            // already open; the using block disposes it on every exit path.
            using (ConnectionBase cn = ConnectionManager.Instance.Pop())
            {
                if (cn.State != ConnectionState.Open)
                {
                    cn.Open();
                }

                using (DbTransaction trans = cn.BeginTransaction())
                {
                    try
                    {
                        // Statements run in list order on the same transaction. An empty list
                        // commits nothing and returns true.
                        for (int i = 0;i < lstSqls.Count;i++)
                        {
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, lstSqls[i]);
                        }

                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // A failure in any statement rolls back the statements already run in this
                        // call, and the caller only sees false after the error is logged.
                        log.Error("分析表：执行MySqlDalFxb的【RunAsTransaction】方法出错！",ex);
                        trans.Rollback();
                        trans.Dispose();
                        cn.Close();
                        return false;
                    }
                }
            }
        }


        /// <summary>
        /// 判断是否是更新或修正之后重算
        /// </summary>
        /// <returns></returns>
        public bool JudgePreFxbneedZb()
        {
            // SHOW TABLES searches the connection's current database; any row in the result means
            // z1_fxb is present.
            string strsql = "SHOW TABLES LIKE 'z1_fxb'";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strsql);
            if (dt != null && dt.Rows.Count != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取fxbinfo表中不重复的表名
        /// </summary>
        /// <returns>没有记录时返回null</returns>
        public DataTable SelectDelete()
        {
            // Returns null rather than an empty table when the catalogue has no rows.
            string sql = "SELECT DISTINCT(TableName) FROM " + SqlHelper.DBMainName + ".`fxbinfo`";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 按地区代码和学段获取上年分析表数据
        /// </summary>
        /// <returns>没有记录时返回null</returns>
        public DataTable SelectLastYearFxb(string tablename, string dqdm, string schooldif)
        {
            // dqdm and schooldif are escaped and single-quoted, and the schooldif filter is added
            // only when non-blank. An empty result returns null, not an empty table.
            string sql = string.Format("select * from {0} where dqdm='{1}'", tablename, EscapeSqlValue(dqdm));
            if (schooldif != null && schooldif != string.Empty && schooldif.Trim().Length != 0)
            {
                sql += string.Format(" and schooldif='{0}'", EscapeSqlValue(schooldif));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 按地区代码、学段和隶属级别获取上年分析表数据
        /// </summary>
        /// <returns>没有记录时返回null</returns>
        public DataTable SelectLastYearFxbByLsjbdm(string tablename, string dqdm, string schooldif, string lsjbdm)
        {
            // lsjbdm is matched as quoted text here, unlike the Count methods. Each blank filter
            // is dropped.
            string sql = string.Format("select * from {0} where dqdm='{1}'", tablename, EscapeSqlValue(dqdm));
            if (lsjbdm != null && lsjbdm != string.Empty && lsjbdm.Trim().Length != 0)
            {
                sql += string.Format(" and lsjbdm='{0}'", EscapeSqlValue(lsjbdm));
            }
            if (schooldif != null && schooldif != string.Empty && schooldif.Trim().Length != 0)
            {
                sql += string.Format(" and schooldif='{0}'", EscapeSqlValue(schooldif));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 将通过本年公式计算出的上年数据更新到今年数据的上年表中
        /// </summary>
        /// <returns>有记录被更新时返回true</returns>
        public bool UpdateLastyear(string tablename, string sql, string dqdm, string schooldif, string lsjbdm)
        {
            try
            {
                string strSql = string.Empty;
                // sql is a ready SET list such as f01=3,f02=-1, built by InsertLastyear. dqdm is
                // quoted but lsjbdm is not. The schooldif condition is added whenever schooldif is
                // non-null, so an empty string still filters.
                strSql = "update " + tablename + " set " + sql + " where dqdm='" + dqdm + "' and lsjbdm = " + lsjbdm;
                if (schooldif != null)
                {
                    strSql += " and schooldif='" + schooldif + "'";
                }

                bool result = false;
                // Returns true only when ExecuteNonQuery reports a positive affected-row count;
                // any exception is logged and returned as false.
                if (SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql) > 0)
                {
                    result = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                log.Error("将通过本年公式计算出的上年数据更新到今年数据的上年表中出错--UpdateLastyear", ex);
                return false;
            }
        }

        /// <summary>
        /// 将去年的数据插入到今年库中的上年表中，已有的记录则更新
        /// </summary>
        /// <param name="lastyear_16">上年表名</param>
        /// <param name="currentSettingDT">需要写入的数据</param>
        /// <param name="schooldifdb_14">区分学段的表</param>
        /// <returns></returns>
        public bool InsertLastyear(string lastyear_16, DataTable currentSettingDT, Dictionary<string, string> schooldifdb_14)
        {
            try
            {
                string sql = string.Empty;
                List<string> columnNames = new List<string>();
                List<string> insertRows = new List<string>();
                StringBuilder columns = new StringBuilder();
                StringBuilder values = new StringBuilder();
                bool exists = false;
                string setSql = string.Empty;
                string dqdm = string.Empty;
                string schooldif = string.Empty;
                string lsjbdm = string.Empty;
                bool result = false;

                // The insert column list is the DataTable's column names in order, so the target
                // table must have columns with those names. The value lists built below follow the
                // same order.
                for (int i = 0; i < currentSettingDT.Columns.Count; i++)
                {
                    columnNames.Add(currentSettingDT.Columns[i].ColumnName);
                }
                columns.Append(string.Join(",", columnNames));

                // Tables listed among the dictionary's values are matched per row on dqdm,
                // schooldif and lsjbdm; all others are matched on dqdm and lsjbdm only.
                if (schooldifdb_14.ContainsValue(lastyear_16))
                {
                    for (int row = 0; row < currentSettingDT.Rows.Count; row++)
                    {
                        // Keys are read by position, column 0 as dqdm and column 2 as schooldif,
                        // while lsjbdm is looked up by column name.
                        dqdm = currentSettingDT.Rows[row][0].ToString();
                        schooldif = currentSettingDT.Rows[row][2].ToString();
                        lsjbdm = currentSettingDT.Rows[row]["lsjbdm"].ToString();
                        // Existence is checked through whatever IDALFxb the resolver returns, with
                        // one count query per row.
                        IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                        if (dal != null)
                        {
                            exists = dal.CountDqdmAndSchooldifAndLsjbdm(lastyear_16, dqdm, schooldif, lsjbdm);
                        }

                        if (exists)
                        {
                            setSql = string.Empty;
                            // The SET list covers columns 3 up to the next-to-last, leaving out
                            // the first three columns and the last one. A value of -999999 or
                            // blank becomes -1, written unquoted. Example: f01 5 and f02 -999999
                            // give f01=5,f02=-1.
                            for (int col = 3; col < currentSettingDT.Columns.Count - 1; col++)
                            {
                                string columnName = currentSettingDT.Columns[col].ColumnName.ToString();
                                string value = currentSettingDT.Rows[row][col].ToString();
                                if (value == "-999999" || string.IsNullOrWhiteSpace(value))
                                {
                                    value = "-1";
                                }
                                if (string.IsNullOrEmpty(setSql))
                                {
                                    setSql = columnName + "=" + value;
                                }
                                else
                                {
                                    setSql += "," + columnName + "=" + value;
                                }
                            }
                            // result is overwritten by each update, so it holds the latest
                            // update's outcome unless the final insert sets it.
                            result = UpdateLastyear(lastyear_16, setSql, dqdm, schooldif, lsjbdm);
                        }
                        else
                        {
                            List<string> fields = new List<string>();
                            StringBuilder rowValues = new StringBuilder();
                            // New rows take every column. Columns 0 and 2 are quoted text. Other
                            // cells become '-1' when -999999, blank, not parseable as a double, or
                            // NaN, and are otherwise written as raw text. Example: cells 3201, 1,
                            // 2, abc become '3201',1,'2','-1'.
                            for (int col = 0; col < currentSettingDT.Columns.Count; col++)
                            {
                                object cell = currentSettingDT.Rows[row][col];
                                if (col == 0 || col == 2)
                                {
                                    fields.Add("'" + cell + "'");
                                }
                                else if (cell.ToString() == "-999999")
                                {
                                    fields.Add("'-1'");
                                }
                                else if (string.IsNullOrWhiteSpace(cell.ToString()) || !double.TryParse(cell.ToString(), out double parsedValue) || double.IsNaN(parsedValue))
                                {
                                    fields.Add("'-1'");
                                }
                                else
                                {
                                    fields.Add(cell.ToString());
                                }
                            }
                            rowValues.Append(string.Join(",", fields));
                            insertRows.Add(rowValues.ToString());
                        }
                    }
                }
                else
                {
                    for (int row = 0; row < currentSettingDT.Rows.Count; row++)
                    {
                        dqdm = currentSettingDT.Rows[row][0].ToString();
                        schooldif = currentSettingDT.Rows[row][2].ToString();
                        lsjbdm = currentSettingDT.Rows[row]["lsjbdm"].ToString();
                        IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                        if (dal != null)
                        {
                            exists = dal.CountDQDMAndLsjbdm(lastyear_16, dqdm, lsjbdm);
                        }

                        if (exists)
                        {
                            setSql = string.Empty;
                            // Without schooldif the SET list starts at column 2, so only columns 0
                            // and 1 and the last column are left out.
                            for (int col = 2; col < currentSettingDT.Columns.Count - 1; col++)
                            {
                                string columnName = currentSettingDT.Columns[col].ColumnName.ToString();
                                string value = currentSettingDT.Rows[row][col].ToString();
                                if (value == "-999999" || string.IsNullOrWhiteSpace(value))
                                {
                                    value = "-1";
                                }
                                if (string.IsNullOrEmpty(setSql))
                                {
                                    setSql = columnName + "=" + value;
                                }
                                else
                                {
                                    setSql += "," + columnName + "=" + value;
                                }
                            }
                            // Passing null drops the schooldif condition from the update.
                            result = UpdateLastyear(lastyear_16, setSql, dqdm, null, lsjbdm);
                        }
                        else
                        {
                            List<string> fields = new List<string>();
                            StringBuilder rowValues = new StringBuilder();
                            for (int col = 0; col < currentSettingDT.Columns.Count; col++)
                            {
                                object cell = currentSettingDT.Rows[row][col];
                                // Only column 0 is quoted in this branch. DBNull, blank,
                                // unparseable and NaN cells all become '-1'.
                                if (col == 0)
                                {
                                    fields.Add("'" + cell + "'");
                                }
                                else if (cell.ToString() == "-999999")
                                {
                                    fields.Add("'-1'");
                                }
                                else if (DBNull.Value.Equals(cell) || !double.TryParse(cell.ToString(), out double parsedValue) || double.IsNaN(parsedValue) || string.IsNullOrWhiteSpace(cell.ToString()))
                                {
                                    fields.Add("'-1'");
                                }
                                else
                                {
                                    fields.Add(cell.ToString());
                                }
                            }
                            rowValues.Append(string.Join(",", fields));
                            insertRows.Add(rowValues.ToString());
                        }
                    }
                }

                if (insertRows.Count > 0)
                {
                    // Joining the rows with "),(" and wrapping them in one outer pair of
                    // parentheses builds one multi-row insert, so rows a and b become values
                    // (a),(b). When no row was new, the return value is the last update's result,
                    // or false if there were no rows.
                    values.Append(string.Join("),(", insertRows));
                    sql = "insert into " + lastyear_16 + " (" + columns + ") values (" + values + ")";
                    if (SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0)
                    {
                        result = true;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                log.Error("将去年的数据插入到今年库中的上年表中出错--InsertLastyear", ex);
                return false;
            }
        }

        #region 数据预处理

        /// <summary>
        /// 根据分析表指标生成数据表
        /// </summary>
        /// <param name="FXBneedZB_list"></param>
        /// <returns></returns>
        public bool DataPreProcess_CreateDB(List<FXBneedZB> FXBneedZB_list)
        {
            // Each entry yields three statements in order. The first drops any old name_fxb table.
            // The second creates it empty with the source table's columns, since WHERE 1=2 selects
            // no rows. The third indexes (dqdm, xuhao). CREATE TABLE ... SELECT does not copy the
            // source's indexes, hence the separate ALTER. Example: ZBTableName t1 produces t1_fxb.
            string strCreateDbSql = "DROP TABLE IF EXISTS `{0}`";
            string strCopyDbSql = "CREATE TABLE `{0}` SELECT * FROM `{1}` WHERE 1=2";
            string strAddIndexSql = "ALTER TABLE `{0}` ADD INDEX index_dqdm_xuhao(dqdm,xuhao)";

            List<string> lstSqlsCreateDb = new List<string>();
            for (int i = 0;i < FXBneedZB_list.Count; i++)
            {
                lstSqlsCreateDb.Add(string.Format(strCreateDbSql, FXBneedZB_list[i].ZBTableName + "_fxb"));
                lstSqlsCreateDb.Add(string.Format(strCopyDbSql, FXBneedZB_list[i].ZBTableName + "_fxb", FXBneedZB_list[i].ZBTableName));
                lstSqlsCreateDb.Add(string.Format(strAddIndexSql, FXBneedZB_list[i].ZBTableName + "_fxb"));
            }

            // Every statement for every entry goes through a single RunAsTransaction call; false
            // means one of them failed and was logged.
            return RunAsTransaction(lstSqlsCreateDb);
        }
        #endregion







        /// <summary>
        /// sql is the select list. For dqdm "00", lsjbdm 0 and 1 are kept, every other value maps
        /// to 2, and dqdm is written unquoted. Any other dqdm is quoted and the lsjbdm argument is
        /// ignored. Rows are grouped by xuhao.
        /// </summary>
        public DataTable SelectDataSingleLine(string tablename, string sql, string dqdm, int lsjbdm)
        {
            //单行指标
            string strSql = string.Empty;
            if (dqdm == "00")
            {
                if (lsjbdm == 1)
                {
                    strSql = string.Format("select {0} from {1} where dqdm={2} and lsjbdm={3} group by xuhao", sql, tablename, dqdm, 1);
                }
                else if (lsjbdm == 0)
                {
                    strSql = string.Format("select {0} from {1} where dqdm={2} and lsjbdm={3} group by xuhao", sql, tablename, dqdm, 0);
                }
                else
                {
                    strSql = string.Format("select {0} from {1} where dqdm={2} and lsjbdm={3} group by xuhao", sql, tablename, dqdm, 2);
                }
            }
            else
            {
                strSql = string.Format("select {0} from {1} where dqdm='{2}' group by xuhao", sql, tablename, dqdm);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }


        /// <summary>
        /// xuhao needs at least one entry; the entries are OR-ed inside parentheses. For "00",
        /// lsjbdm maps 0 and 1 as given and anything else to 2. For other dqdm values lsjbdm is
        /// fixed at 2, whatever is passed. Example: xuhao 3 and 5 give (xuhao=3 or xuhao=5),
        /// ordered by xuhao.
        /// </summary>
        public DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao, int lsjbdm)
        {
            //多行指标
            string strSql = string.Empty;

            if (dqdm == "00")//总表
            {
                if (lsjbdm == 0)
                {
                    strSql = string.Format("select {0} from {1} ", sql, tablename);
                    strSql += string.Format(" where dqdm={0} and lsjbdm = 0 and (xuhao={1}", dqdm, xuhao[0]);
                }
                else if (lsjbdm == 1)
                {
                    strSql = string.Format("select {0} from {1} ", sql, tablename);
                    strSql += string.Format(" where dqdm={0} and lsjbdm = 1 and (xuhao={1}", dqdm, xuhao[0]);
                }
                else
                {
                    strSql = string.Format("select {0} from {1} ", sql, tablename);
                    strSql += string.Format(" where dqdm={0} and lsjbdm = 2  and (xuhao={1}", dqdm, xuhao[0]);
                }
                for (int i = 1; i < xuhao.Count; i++)
                {
                    strSql += string.Format(" or xuhao={0}", xuhao[i]);
                }

            }
            else//分表
            {
                strSql = string.Format("select {0} from {1} where dqdm='{2}'", sql, tablename, dqdm);
                strSql += string.Format("and lsjbdm = 2 and (xuhao={0}", xuhao[0]);
                for (int i = 1; i < xuhao.Count; i++)
                {
                    strSql += string.Format(" or xuhao={0}", xuhao[i]);
                }
            }

            // Closes the parenthesis opened with the first xuhao in either branch.
            strSql += ")";


            strSql += " group by xuhao order by xuhao";


            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }

        /// <summary>
        /// dqdm "00" applies no row filter at all, grouping the whole table by xuhao.
        /// </summary>
        public DataTable SelectDataSingleLine(string tablename, string sql, string dqdm)
        {
            //单行指标
            string strSql = string.Empty;
            if (dqdm == "00")
            {
                strSql = string.Format("select {0} from {1}  group by xuhao", sql, tablename);
            }
            else
            {
                strSql = string.Format("select {0} from {1} where dqdm='{2}' group by xuhao", sql, tablename, dqdm);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }

        public DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao)
        {
            //多行指标
            string strSql = string.Empty;

            // For "00" rows are filtered on levelnum = 0 instead of dqdm; xuhao must hold at least
            // one entry.
            if (dqdm == "00")//总表
            {
                strSql = string.Format("select {0} from {1} ", sql, tablename);
                strSql += string.Format(" where levelnum = 0  and (xuhao={0}", xuhao[0]);
                for (int i = 1; i < xuhao.Count; i++)
                {
                    strSql += string.Format(" or xuhao={0}", xuhao[i]);
                }
            }
            else//分表
            {
                strSql = string.Format("select {0} from {1} where dqdm='{2}'", sql, tablename, dqdm);
                strSql += string.Format(" and (xuhao={0}", xuhao[0]);
                for (int i = 1; i < xuhao.Count; i++)
                {
                    strSql += string.Format(" or xuhao={0}", xuhao[i]);
                }
            }

            strSql += ")";

            strSql += " group by xuhao order by xuhao";

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }

        /// <summary>
        /// Region codes are OR-ed. An empty list leaves no WHERE clause, so the whole table is
        /// grouped.
        /// </summary>
        public DataTable SelectDataSingleLine(string tablename, string sql, List<string> dqdm_list)
        {
            //单行指标
            string strSql = string.Empty;

            strSql = string.Format("select {0} from {1} ", sql, tablename);
            for (int i = 0; i < dqdm_list.Count; i++)
            {
                if (i == 0)
                {
                    strSql += string.Format(" where  dqdm='{0}'", dqdm_list[i]);
                }
                else
                {
                    strSql += string.Format(" or dqdm='{0}'", dqdm_list[i]);
                }
            }
            strSql += " group by xuhao";

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }
        /// <summary>
        /// The region test is wrapped in parentheses so the xuhao test applies to every region. The
        /// closing parenthesis is added unconditionally, so dqdm_list needs at least one entry.
        /// </summary>
        public DataTable SelectDataMulLine(string tablename, string sql, List<string> dqdm_list, List<string> xuhao)
        {
            //多行指标
            string strSql = string.Empty;

            strSql = string.Format("select {0} from {1} ", sql, tablename);
            for (int i = 0; i < dqdm_list.Count; i++)
            {
                if (i == 0)
                {
                    strSql += string.Format(" where ( dqdm='{0}'", dqdm_list[i]);
                }
                else
                {
                    strSql += string.Format(" or dqdm='{0}'", dqdm_list[i]);
                }
            }
            strSql += " ) ";

            // With null xuhao, neither the xuhao filter nor the grouping and ordering is added;
            // otherwise xuhao needs at least one entry.
            if (xuhao != null)
            {
                strSql += string.Format(" and (xuhao={0}", xuhao[0]);
                for (int i = 1; i < xuhao.Count; i++)
                {
                    strSql += string.Format(" or xuhao={0}", xuhao[i]);
                }
                strSql += " ) ";

                strSql += " group by xuhao order by xuhao";
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }
    }
}
