/*
 * Builds SQL Server statements as text for the analysis tables and for the fxbinfo catalogue in
 * the main database, then runs them through SqlHelper.DataBaseHelper and returns DataTables,
 * booleans, ModelFXBInfo objects or nothing. String values that sit inside quoted literals pass
 * through Esc; table names, select lists, conditions and numeric codes are spliced in as given.
 * Reads filter on dqdm, schooldif, lsjbdm and xuhao, and the dqdm code "00" switches several
 * queries to rows grouped by xuhao. Writes build multi-row INSERT statements from flat value lists
 * or DataTables, and InsertLastyear first checks each row for a match to choose between UPDATE and
 * INSERT. RunAsTransaction is the only method that opens an explicit transaction, and
 * DataPreProcess_CreateDB relies on it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Text;
using IxvoLia.Model;
using log4net;

namespace IxvoLia.DataAccess.Fxbinfor
{
    /// <summary>
    /// 分析表调用sqlserver这个类
    /// </summary>
    public class SqlServerDalFxb : IDALFxb
    {
        /// <summary>
        /// Logger keyed by this class's type; RunAsTransaction, UpdateLastyear and InsertLastyear
        /// write their caught exceptions to it before returning false.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(typeof (SqlServerDalFxb));

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string Esc(string value)
        {
            // Doubles each single quote so the value stays inside one '...' literal, e.g. O'Neil
            // becomes O''Neil; null stays null, and string.Format then writes it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 上年分析表的查询sql
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="dqdm"></param>
        /// <param name="schooldif"></param>
        /// <returns></returns>
        public DataTable SelectLastYearFxb(string tablename, string dqdm, string schooldif)
        {
            // Rows of one dqdm from the given table; only dqdm is escaped, the table name goes in
            // as given.
            string sql = string.Format("select * from {0} where dqdm='{1}'", tablename, Esc(dqdm));
            // The schooldif filter is added only when the value has non-blank text; null, empty or
            // whitespace returns every school type.
            if (schooldif != null && schooldif!=string.Empty && schooldif.Trim()!=string.Empty)
            {
                sql = sql + string.Format(" and schooldif='{0}'", Esc(schooldif));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            // An empty result comes back as null rather than an empty table, so callers must test
            // for null before reading rows.
            if (dt.Rows.Count == 0)
            {
                return null;
            }

            return dt;
        }

        /// <summary>
        /// 上年分析表的查询sql
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="dqdm"></param>
        /// <param name="schooldif"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public DataTable SelectLastYearFxbByLsjbdm(string tablename, string dqdm, string schooldif, string lsjbdm)
        {
            // Same query as SelectLastYearFxb with an optional lsjbdm filter placed before the
            // schooldif one; each filter applies only when its value has non-blank text. For
            // example dqdm 3201, lsjbdm 1 and a blank schooldif give where dqdm='3201' and
            // lsjbdm='1'.
            string sql = string.Format("select * from {0} where dqdm='{1}'", tablename, Esc(dqdm));
            if (lsjbdm != null && lsjbdm != string.Empty && lsjbdm.Trim() != string.Empty)
            {
                sql = sql + string.Format(" and lsjbdm='{0}'", Esc(lsjbdm));
            }
            if (schooldif != null && schooldif != string.Empty && schooldif.Trim() != string.Empty)
            {
                sql = sql + string.Format(" and schooldif='{0}'", Esc(schooldif));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            // No matching rows gives null, as in SelectLastYearFxb.
            if (dt.Rows.Count == 0)
            {
                return null;
            }

            return dt;
        }

        /// <summary>
        /// 查询单行数据
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectDataSingleLine(string tablename, string sql, List<string> dqdm_list)
        {
            var str = string.Empty;
            // sql is the select list; because the query ends in group by xuhao, every column it
            // names must be xuhao or an aggregate.
            str = string.Format("select {0} from {1} ", sql, tablename);
            // The first code adds where, each later one adds or, so ['01','02'] gives where
            // dqdm='01' or dqdm='02'. An empty list adds no where clause and the whole table is
            // grouped.
            for (var i = 0; i < dqdm_list.Count; i++)
            {
                if (i == 0)
                {
                    str = str + string.Format(" where dqdm='{0}'", Esc(dqdm_list[i]));
                }
                else
                {
                    str = str + string.Format(" or dqdm='{0}'", Esc(dqdm_list[i]));
                }
            }
            //需要求整张报表的合计数，进行分组合并，合并条件是微观报表编号
            str = str + " group by xuhao";

            // Unlike the last-year queries, an empty result is returned as the table itself, not
            // as null.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, str, null);
        }

        /// <summary>
        /// 多行查询数据
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="dqdm"></param>
        /// <param name="xuhao"></param>
        /// <returns></returns>
        public DataTable SelectDataMulLine(string tablename, string sql, List<string> dqdm_list, List<string> xuhao)
        {
            var str = string.Empty;
            str = string.Format("select {0} from {1} ", sql, tablename);
            // The dqdm tests share one opening parenthesis that is closed after the loop, so the
            // or-list binds before the following and; ['01','02'] gives where ( dqdm='01' or
            // dqdm='02' ).
            for (var i = 0; i < dqdm_list.Count; i++)
            {
                if (i == 0)
                {
                    str = str + string.Format(" where ( dqdm='{0}'", Esc(dqdm_list[i]));
                }
                else
                {
                    str = str + string.Format(" or dqdm='{0}'", Esc(dqdm_list[i]));
                }
            }
            str = str + " ) "; //查询条件加上括号，不然分行合计出错
            // With a null xuhao list the query keeps only the dqdm filter and gets no group by or
            // order by, so sql must then be a plain column list.
            if (xuhao != null)
            {
                // xuhao entries go in unquoted as numeric literals, and a non-null list needs at
                // least one entry because xuhao[0] is read directly; ['3','5'] gives and (xuhao=3
                // or xuhao=5 ).
                str = str + string.Format(" and (xuhao={0}", xuhao[0]);
                for (var i = 1; i < xuhao.Count; i++)
                {
                    str = str + string.Format(" or xuhao={0}", xuhao[i]);
                }
                str = str + " ) ";

                //需要求整张报表的合计数，进行分组合并，合并条件是微观报表编号
                str = str + " group by xuhao order by xuhao";
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, str, null);
        }

        /// <summary>
        /// 查询单行数据
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="xuhao"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectDataSingleLine(string tablename, string sql, string dqdm)
        {
            var str = string.Empty;

            // The code "00" replaces the dqdm filter with levelnum=0 and groups by xuhao; any
            // other code returns that code's rows ungrouped, so sql must suit whichever shape is
            // chosen.
            if (dqdm == "00")
            {
                
                str = string.Format("select {0} from {1} where levelnum=0 group by xuhao", sql, tablename);
            }
            else
            {
                str = string.Format("select {0} from {1} where dqdm='{2}' ", sql, tablename, Esc(dqdm));
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, str, null);
        }

        /// <summary>
        /// 多行查询数据
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="xuhaolist"></param>
        /// <returns></returns>
        public DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao)
        {
            var str = string.Empty;

            // Both branches open a parenthesis before the xuhao or-list, which is closed after the
            // branches; xuhao must hold at least one entry.
            if (dqdm == "00")//如果是总行data表
            {
                str = string.Format("select {0} from {1} ", sql, tablename);
                // For "00" the level test replaces dqdm: ['3','5'] gives where levelnum=0 and
                // (xuhao=3 or xuhao=5).
                str = str + string.Format(" where levelnum=0 and (xuhao={0}", xuhao[0]);
                for (var i = 1; i < xuhao.Count; i++)
                {
                    str = str + string.Format(" or xuhao={0}", xuhao[i]);
                }
            }
            else
            {
                // Other codes filter on the escaped dqdm with the same xuhao or-list.
                str = string.Format("select {0} from {1} where dqdm='{2}'", sql, tablename, Esc(dqdm));
                str = str + string.Format(" and (xuhao={0}", xuhao[0]);
                for (var i = 1; i < xuhao.Count; i++)
                {
                    str = str + string.Format(" or xuhao={0}", xuhao[i]);
                }
            }

            // Closes the xuhao group opened in either branch.
            str = str + ")";

            // Only the "00" case is grouped; both cases order by xuhao so rows come back in xuhao
            // order.
            if (dqdm == "00")
            {
                str = str + " group by xuhao order by xuhao";
            }
            else
            {
                str = str + " order by xuhao";
            }

            
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, str, null);
        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="lstSqls">多条SQL语句</param>		
        public bool RunAsTransaction(List<string> lstSqls)
        {
            // The connection comes from ConnectionManager's Pop and is disposed when the using
            // block ends; it is opened here only when not already open.
            using (var conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Statements run in list order on the same transaction; the first one that
                        // throws skips the rest.
                        for (var i = 0; i < lstSqls.Count; i++)
                        {
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, lstSqls[i], null);
                        }
                        // Commit runs only after every statement has succeeded; an empty list
                        // commits nothing and still returns true.
                        trans.Commit();
                        return true;

                    }
                    catch (Exception ex)
                    {
                        // Any exception is logged, the transaction is rolled back and false is
                        // returned, so none of the statements take effect and callers learn of the
                        // failure only from the result.
                        log.Error("分析表：执行MySqlDalFxb的【RunAsTransaction】方法出错！", ex);
                        trans.Rollback();
                        trans.Dispose();
                        conn.Close();
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 判断是否需要进行预处理
        /// </summary>
        public bool JudgePreFxbneedZb()
        {
            //如果存在z1_fxb表说明经过预计算了
            string sql = "select * from [SysObjects] where [type]='U' and name LIKE 'z1_fxb'";
            // True when SysObjects lists a user table (type 'U') matching z1_fxb;
            // DataPreProcess_CreateDB creates such a table when one of its entries has ZBTableName
            // z1.
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt != null && dt.Rows.Count != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 查询已存在但没有删除的TableName
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDelete()
        {
            // Table names are read from fxbinfo in the database named by SqlHelper.DBMainName,
            // with duplicates removed; no rows gives null.
            string sql = "SELECT DISTINCT(TableName) FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";
            var table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (table == null || table.Rows.Count == 0)
            {
                return null;
            }
            return table;
        }

        public void DeleteData(string TableName)
        {
            // TRUNCATE removes every row of the named table at once and takes no condition; the
            // name goes in as given.
            string sql = string.Format("TRUNCATE  TABLE {0}",TableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null);
        }

        /// <summary>
        /// 查询不是F的表信息
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelFXBInfo> SelectNoF()
        {
            var list = new ObservableCollection<ModelFXBInfo>();
            // SUBSTRING(TableName, LEN(TableName), 1) is the last character, so 'abcF' is skipped
            // and 'abc' is kept; LEN ignores trailing blanks, so 'abcF ' is skipped as well.
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + "..fxbinfo WHERE SUBSTRING(TableName,LEN(TableName),1)!='F'";
            // Each reader row becomes one ModelFXBInfo, and the reader is disposed once the loop
            // ends.
            using (var dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    list.Add(new ModelFXBInfo(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 查询全部分析表信息
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelFXBInfo> Select()
        {
            var list = new ObservableCollection<ModelFXBInfo>();
            // Unfiltered read of every fxbinfo row in the main database.
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";
            using (var dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    list.Add(new ModelFXBInfo(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 查询所有的微观报表编号
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelFXBInfo> SelectAll()
        {
            // Returns the same list as Select, every fxbinfo row.
            return Select();
        }


        /// <summary>
        /// 删除需要更新的机构与学校类型的数据，来存放需要更新的数据
        /// </summary>
        /// <param name="DBName">保存数据的库的名称</param>
        /// <param name="insql">删除条件机构号的查询语句</param>
        /// <param name="schooldif">学校类型</param>
        public void DeleteAll(string DBName, string insql, string schooldif)
        {
            // insql is a whole SQL condition placed inside parentheses, not a value list, so it
            // may hold an IN subquery or an or-chain.
            string sql = string.Format("delete from {0} where ({1})", DBName, insql);

            // A schooldif that is null, blank or "-1" deletes across all school types; any other
            // value limits the delete to that type.
            if (schooldif != null && schooldif.Trim().Length > 0 && schooldif != "-1")
            {
                sql = sql + string.Format(" and schooldif='{0}'", Esc(schooldif));
            }

            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null);
        }

        /// <summary>
        /// 插入全部数据
        /// </summary>
        /// <param name="DBName">保存数据的库的名称</param>
        /// <param name="dblist">所有数据所有的数据的集合</param>
        /// <param name="num">单元格个数</param>
        /// <param name="znum">子部分个数</param>
        /// <param name="schooldif">学校类型</param>
        /// <param name="FXBbegin">F列的起始位置</param>
        public void InsertAll(string DBName, List<string> dblist, int num, int znum, string schooldif, int FXBbegin = 0)
        {
            #region 初始化

            string strsql;
            string fpart;
            string values;
            string upvalues;
            int begin;
            String FNameTemp;
            // A schooldif of "-1" writes rows without a schooldif column; any other value is
            // written into every row.
            if (schooldif == "-1")
            {

                strsql = string.Format("insert into {0}(dqdm,levelnum", DBName);
                fpart = String.Empty;
                

                // Column names run from FXBbegin+1 to FXBbegin+znum, zero-padded below 10:
                // FXBbegin 8 and znum 3 give f09, f10, f11.
                for (var i = 1; i <= znum; i++)
                {
                    if (FXBbegin + i < 10)
                        FNameTemp = "f0" + (FXBbegin + i);//形成F列的名称   f01
                    else
                        FNameTemp = "f" + (FXBbegin + i);
                    strsql = strsql + ", " + FNameTemp;
                }
                strsql = strsql + ") ";

                values = "values";
                upvalues = string.Empty;
                begin = 0;
                string dqdm = string.Empty;
                string xuhao = string.Empty;

                #endregion 初始化

                // dblist is flat, one record per num+znum entries: offset 1 is dqdm, offset 2
                // levelnum, offsets num to num+znum-1 the F values, and other offsets are not
                // read. With num 3 and znum 2, the record [x,'01',0,5,7] gives ('01',0, 5, 7).
                do
                {
                    upvalues = "('{0}',{1}";
                    for (var i = 1; i <= znum; i++)
                    {
                        // F values are appended as raw text, so each must already be a valid SQL
                        // literal such as a number or NULL.
                        upvalues = upvalues + ", " + dblist[begin + num + i - 1];
                    }
                    upvalues = upvalues + ")";
                    // begin moves ahead only to ask whether this record is the last, so every
                    // tuple but the last gets a trailing comma, then it moves back to read dqdm
                    // and levelnum.
                    begin = begin + znum + num;
                    if (begin != dblist.Count)
                    {
                        upvalues = upvalues + ",";
                    }
                    begin = begin - (znum + num);
                    // The placeholders are filled after the F values are appended; dqdm is escaped
                    // and quoted, levelnum goes in unquoted.
                    upvalues = string.Format(upvalues, Esc(dblist[begin + 1]), dblist[begin + 2]);
                    values = values + upvalues;

                    begin = begin + znum + num;
                }
                while (begin != dblist.Count);

                strsql = strsql + values;

                // All records go into one INSERT statement with one values tuple per record.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strsql, null);
            }
            else
            {
                // Same layout as the "-1" branch, with the escaped schooldif quoted as the second
                // value of every tuple.
                strsql = string.Format("insert into {0}(dqdm,schooldif,levelnum", DBName);
                 fpart = String.Empty;
                

                for (var i = 1; i <= znum; i++)
                {
                    if (FXBbegin + i < 10)
                        FNameTemp = "f0" + (FXBbegin + i);//形成F列的名称   f01
                    else
                        FNameTemp = "f" + (FXBbegin + i);
                    strsql = strsql + ", " + FNameTemp;
                }
                strsql = strsql + ") ";

                values = "values";
                upvalues = string.Empty;
                begin = 0;
                string dqdm = string.Empty;
                string xuhao = string.Empty;

                do
                {
                    upvalues = "('{0}','{1}',{2}";
                    for (var i = 1; i <= znum; i++)
                    {
                        upvalues = upvalues + ", " + dblist[begin + num + i - 1];
                    }
                    upvalues = upvalues + ")";
                    begin = begin + znum + num;
                    if (begin != dblist.Count)
                    {
                        upvalues = upvalues + ",";
                    }
                    begin = begin - (znum + num);
                    // dqdm and schooldif are escaped and quoted; levelnum is written raw.
                    upvalues = string.Format(upvalues, Esc(dblist[begin + 1]), Esc(schooldif), dblist[begin + 2]);
                    values = values + upvalues;

                    begin = begin + znum + num;
                }
                while (begin != dblist.Count);
                strsql = strsql + values;
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strsql, null);
            }

        }

        /// <summary>
        /// 查询要插入到数据库中的机构是否已经存在
        /// </summary>
        /// <param name="DBName">表的名称</param>
        /// <param name="dqdm">机构代码</param>
        /// <returns>如果存在返回TRUE、不存在返回false</returns>
        public bool CountDQDM(string DBName, string dqdm)
        {
            // count(1) yields one row; the text "0" means the code is absent and any other count
            // means present. A missing result table also gives false.
            string sql = string.Format("select count(1) from {0} where dqdm='{1}'", DBName, Esc(dqdm));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt != null && dt.Rows.Count == 1)
            {
                if (dt.Rows[0][0].ToString() == "0")
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// 查询今年往数据库中添加的数据中 机构代码+分级标识 是否已经存在
        /// </summary>
        /// <param name="DBName">表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="lsjbdm">分级标识</param>
        /// <returns></returns>
        public bool CountDQDMAndLsjbdm(string DBName, string dqdm, string lsjbdm)
        {
            // lsjbdm goes in unquoted, so it must be a numeric literal; the scalar count is
            // converted to Int64 and any non-zero value means a match.
            string sql = string.Format("select count(1) from {0} where dqdm='{1}' and lsjbdm={2}", DBName, Esc(dqdm), lsjbdm);

            return Convert.ToInt64(SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql)) != 0;
        }

        public bool CountDqdmAndSchooldif(string DBName, string dqdm, string schooldif)
        {
            // Same check narrowed by school type; the count text is compared with "0" as in
            // CountDQDM.
            string sql = string.Format("select count(1) from {0} where dqdm='{1}' and schooldif='{2}'", DBName, Esc(dqdm), Esc(schooldif));

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

            if (dt != null && dt.Rows.Count == 1)
            {
                if (dt.Rows[0][0].ToString() == "0")
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        ///  查询今年往数据库中添加的数据中 机构代码+学校类型+分级标识 是否已经存在
        /// </summary>
        /// <param name="DBName">表名</param>
        /// <param name="dqdm">机构代码</param>
        /// <param name="schooldif">学校类型</param>
        /// <param name="lsjbdm">分级标识</param>
        /// <returns></returns>
        public bool CountDqdmAndSchooldifAndLsjbdm(string DBName, string dqdm, string schooldif, string lsjbdm)
        {
            // Used by InsertLastyear when the target table is among schooldifdb_14's values; the
            // result comes from the scalar count, true when any row has this dqdm, schooldif and
            // lsjbdm.
            string sql = string.Format("select count(1) from {0} where dqdm='{1}' and schooldif='{2}' and lsjbdm={3}", DBName, Esc(dqdm), Esc(schooldif), lsjbdm);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

            return Convert.ToInt64(SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql)) != 0;
        }
        /// <summary>
        /// 查询要插入到数据库中的机构的数量
        /// </summary>
        /// <param name="DBName">表的名称</param>
        /// <param name="dqdm">机构代码</param>
        /// <returns>机构的数量</returns>
        public DataTable SelectOne(string DBName, string dqdm, string sch = null)
        {
            // The count comes back in a one-row table under the column count; a null sch counts
            // all school types, while an empty string still adds schooldif=''.
            string sql = string.Format("select count(*) as count from {0} where dqdm='{1}'", DBName, Esc(dqdm));
            if (sch != null)
            {
                sql = sql + string.Format(" and schooldif='{0}'", Esc(sch));
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }

        /// <summary>
        /// 从[fxbinfo]表中查找数据
        /// 加上完整的数据库名字
        /// </summary>
        /// <returns></returns>
        public DataTable SelectFenXiBiaoTable()
        {
            // Every TableName in fxbinfo, duplicates included, unlike SelectDelete.
            string sql = "SELECT TableName FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }

        /// <summary>
        /// 根据机构代码和学校类型删除分析表中的数据
        /// </summary>
        /// <param name="DBName">表名</param>
        /// <param name="dqdm"> 地区代码</param>
        /// <param name="Schooldif"> 学校类型</param>
        public void DeleteFXB(string DBName, string dqdm, string Schooldif = null)
        {
            string sql = string.Empty;
            // An empty, blank or "00" dqdm deletes the whole table, optionally limited to one
            // school type; a null dqdm is caught by the equality test before Trim is reached.
            if (dqdm == string.Empty || dqdm == null || dqdm.Trim().Length == 0 || dqdm == "00")
            {
                sql = string.Format("delete from {0}", DBName);
                if (Schooldif != null && Schooldif != string.Empty && Schooldif.Trim().Length > 0)
                {
                    sql = sql + string.Format(" where schooldif='{0}'", Esc(Schooldif));
                }
            }
            else
            {
                // Other codes match by prefix through like, so 3201 also deletes rows whose dqdm
                // starts with 3201, such as 320101.
                sql = string.Format("delete from {0} where dqdm like '{1}%'", DBName, Esc(dqdm));
                if (Schooldif != null && Schooldif != string.Empty && Schooldif.Trim().Length > 0)
                {
                    sql = sql + string.Format(" and schooldif='{0}'", Esc(Schooldif));
                }
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null);
        }

        /// <summary>
        /// 通过所有表名查询所有的微观报表信息
        /// </summary>
        /// <param name="tablenames">所有表名</param>
        /// <returns>微观报表信息</returns>
        public ObservableCollection<ModelFXBInfo> SelectAll(List<string> tablenames)
        {
            var list = new ObservableCollection<ModelFXBInfo>();
            // DISTINCT applies to the whole selected row, not only FXBBH; names are or-joined, so
            // the list must hold at least one entry.
            string sql = string.Format("SELECT DISTINCT(FXBBH),TableName,biaoti1,biaoti2 FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo where TableName = '{0}'", Esc(tablenames[0]));
            for (var i = 1; i < tablenames.Count; i++)
            {
                sql = sql + string.Format(" OR TableName = '{0}'", Esc(tablenames[i]));
            }
            using (var dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    list.Add(new ModelFXBInfo(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 根据表名查询fxbinfo的信息
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public ModelFXBInfo GetFxbInfo(string tablename)
        {
            var list = new ObservableCollection<ModelFXBInfo>();
            // Only the first matching row becomes a ModelFXBInfo; no match gives null.
            string sql = string.Format("SELECT * FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo where TableName = '{0}'", Esc(tablename));
            using (var dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    return new ModelFXBInfo(dr);
                }
            }
            return null;
        }

        public ModelFXBInfo GetFxbInfoByTableNameEX(string tablenameEX)
        {
            var list = new ObservableCollection<ModelFXBInfo>();
            // Same first-row lookup, keyed on TableNameEX instead of TableName.
            string sql = string.Format("SELECT * FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo where TableNameEX = '{0}'", Esc(tablenameEX));
            using (var dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    return new ModelFXBInfo(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// 执行sql
        /// </summary>
        /// <param name="sql"></param>
        public void Update(string sql)
        {
            // Runs the caller's statement text unchanged and discards the affected-row count.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null);
        }

        /// <summary>
        /// 从[fxbinfo]表中查找数据
        /// 加上完整的数据库名字
        /// </summary>
        /// <returns></returns>
        public DataTable SelectTableNameDeTail()
        {
            // Every TableNameEX in fxbinfo, duplicates included.
            string sql = "SELECT TableNameEX FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }

        /// <summary>
        /// 从[fxbinfo]表中查找数据
        /// 加上完整的数据库名字
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableFXBInfo()
        {
            // Identifier and title columns of every fxbinfo row.
            string sql = "SELECT FXBBH,TABLENAME,biaoti1,biaoti2,TableNameEx FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }

        /// <summary>
        /// 将通过本年公式计算出的上年数据更新到数据库的上年表中
        /// 条件：双机构或者单机构，lsjbdm已经存在标识需要把这里面的数据进行删除
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql"></param>
        /// <param name="dqdm"></param>
        /// <param name="schooldif"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public bool UpdateLastyear(string tablename, string sql, string dqdm, string schooldif, string lsjbdm)
        {
            try
            {
                string strsql = string.Empty;

                // sql is a ready SET list such as f01=5,f02=-1; dqdm is escaped and quoted, lsjbdm
                // goes in unquoted.
                strsql = "update " + tablename + " set " + sql + " where dqdm='" + Esc(dqdm) + "' and lsjbdm = " + lsjbdm;

                // A null schooldif updates across school types; InsertLastyear passes null for
                // tables outside schooldifdb_14.
                if (schooldif != null)
                {
                    strsql = strsql + " and schooldif='" + Esc(schooldif) + "'";
                }

                bool flag = false;

                // True only when at least one row changed; exceptions are logged and reported as
                // false.
                if (SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strsql, null) > 0)
                {
                    flag = true;
                }

                return flag;
            }
            catch (Exception ex)
            {
                log.Error("将通过本年公式计算出的上年数据更新到今年数据的上年表中出错--UpdateLastyear", ex);
                return false;
            }
        }

        /// <summary>
        /// 将去年的数据插入到今年库中的上年表中
        /// （目前所有参加计算的去年的数据）
        /// 存在机构代码没有被插入的情况，判断插入按照现在的机构+分级标识 机构+分级标识+学校类型的
        /// 存在就更新 本年新增的机构插入
        /// </summary>
        /// <param name="lastyear_16"></param>
        /// <param name="currentSettingDT"></param>
        /// <param name="schooldifdb_14"></param>
        /// <returns></returns>
        public bool InsertLastyear(string lastyear_16, DataTable currentSettingDT, Dictionary<string, string> schooldifdb_14)
        {
            try
            {
                string sql = string.Empty;
                List<string> columnlist = new List<string>();
                List<string> values = new List<string>();
                StringBuilder column = new StringBuilder();
                StringBuilder value = new StringBuilder();

                bool flag = false;

                string setsql = string.Empty;
                string dqdm = string.Empty;
                string schooldif = string.Empty;
                string lsjbdm = string.Empty;
                bool exist = false;

                // The insert column list is every column of currentSettingDT in table order, so
                // the target table needs columns with the same names.
                for (var i = 0; i < currentSettingDT.Columns.Count; i++)
                {
                    columnlist.Add(currentSettingDT.Columns[i].ColumnName);
                }

                column.Append(string.Join(",", columnlist));

                // Whether lastyear_16 appears among schooldifdb_14's values picks the branch: the
                // first matches rows on dqdm, schooldif and lsjbdm, the second on dqdm and lsjbdm
                // only. In both, column 0 is read as dqdm and column 2 as schooldif.
                if (schooldifdb_14.ContainsValue(lastyear_16))//判断是否为双机构，若为双机构则设置更新语句有地区代码和学校类型和分级标识
                {
                    for (var i = 0; i < currentSettingDT.Rows.Count; i++)
                    {
                        dqdm = currentSettingDT.Rows[i][0].ToString();
                        schooldif = currentSettingDT.Rows[i][2].ToString();
                        lsjbdm = currentSettingDT.Rows[i]["lsjbdm"].ToString();

                        // The existence check goes through the IDALFxb that DALResolver returns;
                        // if none is returned the check is skipped and exist keeps its earlier
                        // value.
                        IDALFxb accessFxb = DALResolver.Instance.Resolve<IDALFxb>();
                        if (accessFxb != null)//根据DQDM查询，数据库中是否已经有数据
                        {
                            exist = accessFxb.CountDqdmAndSchooldifAndLsjbdm(lastyear_16, dqdm, schooldif, lsjbdm);
                        }

                        if (exist)//如果存在对应的机构号则更新
                        {
                            setsql = string.Empty;
                            // SET covers columns 3 to the last; values equal to -999999 or blank
                            // become -1 and others are written raw, so f01 '12' and f02 '' give
                            // f01=12,f02=-1.
                            for (var f = 3; f < currentSettingDT.Columns.Count; f++)
                            {
                                string colName = currentSettingDT.Columns[f].ColumnName.ToString();
                                string val = currentSettingDT.Rows[i][f].ToString();
                                if (val == "-999999" || string.IsNullOrWhiteSpace(val))
                                {
                                    val = "-1";
                                }
                                if (string.IsNullOrEmpty(setsql))
                                {
                                    setsql = colName + "=" + val;
                                }
                                else
                                {
                                    setsql = setsql + "," + colName + "=" + val;
                                }
                            }
                            // flag holds only the latest update's result and is overwritten on
                            // each matched row.
                            flag = UpdateLastyear(lastyear_16, setsql, dqdm, schooldif, lsjbdm);
                        }
                        else
                        {
                            // Rows without a match become one insert tuple: columns 0 and 2 are
                            // quoted text, and every other column must parse as a double that is
                            // not NaN or is written as -1.
                            List<string> values1 = new List<string>();
                            StringBuilder value1 = new StringBuilder();
                            for (var j = 0; j < currentSettingDT.Columns.Count; j++)
                            {
                                if (j == 0 || j == 2)
                                {
                                    values1.Add("'" + Esc(currentSettingDT.Rows[i][j].ToString()) + "'");
                                }
                                else
                                {
                                    if (currentSettingDT.Rows[i][j].ToString() == "-999999" || string.IsNullOrWhiteSpace(currentSettingDT.Rows[i][j].ToString()) || !double.TryParse(currentSettingDT.Rows[i][j].ToString(), out double parsedValue) || double.IsNaN(parsedValue))
                                    {
                                        values1.Add("-1");
                                    }
                                    else
                                    {
                                        values1.Add(currentSettingDT.Rows[i][j].ToString());
                                    }
                                }
                            }
                            value1.Append(string.Join(",", values1));
                            values.Add(value1.ToString());
                        }
                    }
                }
                else
                {
                    // Here schooldif is read, but only dqdm and lsjbdm decide the match, and the
                    // update passes null for schooldif.
                    for (var i = 0; i < currentSettingDT.Rows.Count; i++)
                    {
                        dqdm = currentSettingDT.Rows[i][0].ToString();
                        schooldif = currentSettingDT.Rows[i][2].ToString();
                        lsjbdm = currentSettingDT.Rows[i]["lsjbdm"].ToString();
                        IDALFxb accessFxb = DALResolver.Instance.Resolve<IDALFxb>();
                        if (accessFxb != null)//根据DQDM查询，数据库中是否已经有数据
                        {
                            exist = accessFxb.CountDQDMAndLsjbdm(lastyear_16, dqdm, lsjbdm);
                        }

                        if (exist)//如果存在对应的机构号则更新
                        {
                            setsql = string.Empty;
                            // SET covers columns 2 through the second to last, so column 2 is
                            // updated as a value here and the final column is left out.
                            for (var f = 2; f < currentSettingDT.Columns.Count - 1; f++)
                            {
                                string colName = currentSettingDT.Columns[f].ColumnName.ToString();
                                string val = currentSettingDT.Rows[i][f].ToString();
                                if (val == "-999999" || string.IsNullOrWhiteSpace(val))
                                {
                                    val = "-1";
                                }
                                if (string.IsNullOrEmpty(setsql))
                                {
                                    setsql = colName + "=" + val;
                                }
                                else
                                {
                                    setsql = setsql + "," + colName + "=" + val;
                                }
                            }
                            flag = UpdateLastyear(lastyear_16, setsql, dqdm, null, lsjbdm);
                        }
                        else
                        {
                            List<string> values1 = new List<string>();
                            StringBuilder value1 = new StringBuilder();
                            for (var j = 0; j < currentSettingDT.Columns.Count; j++)
                            {
                                // Only column 0 is quoted in this branch; column 2 goes through
                                // the numeric test like the rest, so non-numeric text there
                                // becomes -1.
                                if (j == 0)
                                {
                                    values1.Add("'" + Esc(currentSettingDT.Rows[i][j].ToString()) + "'");
                                }
                                else
                                {
                                    if (currentSettingDT.Rows[i][j].ToString() == "-999999" || string.IsNullOrWhiteSpace(currentSettingDT.Rows[i][j].ToString()) || currentSettingDT.Rows[i][j] is DBNull|| !double.TryParse(currentSettingDT.Rows[i][j].ToString(), out double parsedValue) || double.IsNaN(parsedValue))
                                    {
                                        values1.Add("-1");
                                    }
                                    else
                                    {
                                        values1.Add(currentSettingDT.Rows[i][j].ToString());
                                    }
                                }

                            }
                            value1.Append(string.Join(",", values1));
                            values.Add(value1.ToString());
                        }
                    }
                }

                //需要插入的数据不为空
                if (values.Count > 0)
                {
                    // executeNum keeps only the row count of the last insert run.
                    int executeNum = 0;
                    //分批插入，每次1000条
                    if (values.Count > 1000)
                    {
                        // Tuples go in batches of 1000: 2500 tuples give 2.5, rounded up to 3
                        // statements covering 0-999, 1000-1999 and 2000-2499, the last cut short
                        // when j reaches the count.
                        double num = values.Count / 1000.00;
                        for (int i = 0; i < Math.Ceiling(num); i++)
                        {
                            List<string> value_thou = new List<string>();
                            value = new StringBuilder();
                            for (int j = i * 1000; j < 1000 + i * 1000; j++)
                            {
                                if (j == values.Count)
                                    break;
                                // 当过滤之后所有sql语句的值均为空白，
                                //最后一分钟添加空行，
                                if (string.IsNullOrWhiteSpace(values[j].ToString()))
                                {
                                    // A blank tuple is replaced by the text '-1' so that a value
                                    // still stands in its place within the batch.
                                    value_thou.Add("'-1'".ToString());
                                }
                                else
                                {
                                    value_thou.Add(values[j].ToString());
                                }
                            }
                            // Tuples are joined with ),( and wrapped in one outer pair of
                            // parentheses, giving values (a,b),(c,d).
                            value.Append(string.Join("),(", value_thou));
                            sql = "insert into " + lastyear_16 + " (" + column + ") values (" + value + ")";
                            executeNum = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null);
                        }
                    }
                    else
                    {
                        value.Append(string.Join("),(", values));
                        sql = "insert into " + lastyear_16 + " (" + column + ") values (" + value + ")";
                        executeNum = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null);
                    }


                    // flag becomes true if the last insert wrote rows; otherwise it keeps the last
                    // update's result, and with neither updates nor inserts it stays false.
                    if (executeNum > 0)
                    {
                        flag = true;
                    }
                }
                return flag;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false; updates already run are not
                // undone.
                log.Error("将去年的数据插入到今年库中的上年表中出错--InsertLastyear", ex);
                return false;
            }
        }

        /// <summary>
        /// 数据预处理的创建表
        /// </summary>
        /// <param name="FXBneedZB_list"></param>
        /// <returns></returns>
        public bool DataPreProcess_CreateDB(List<FXBneedZB> FXBneedZB_list)
        {
            // Each entry queues three statements: drop any existing <name>_fxb, copy <name>'s
            // columns into a new empty <name>_fxb (WHERE 1=2 selects no rows), then index it on
            // dqdm and xuhao.
            string SQLstr1 = "if exists(select*from sysobjects where name ='{0}') drop table {0}";
            string SQLstr2 = "SELECT* INTO {0} FROM {1} WHERE 1=2 ";
            string SQLstr3 = "create index  index_dqdm_xuhao on {0}(dqdm,xuhao)"; //给dqdm和xuhao创建了索引文件
            List<string> SQLstrlist = new List<string>();
            for (int i = 0; i < FXBneedZB_list.Count; i++)
            {
                SQLstrlist.Add(string.Format(SQLstr1, FXBneedZB_list[i].ZBTableName + "_fxb"));
                SQLstrlist.Add(string.Format(SQLstr2, FXBneedZB_list[i].ZBTableName + "_fxb", FXBneedZB_list[i].ZBTableName));
                SQLstrlist.Add(string.Format(SQLstr3, FXBneedZB_list[i].ZBTableName + "_fxb"));

            }
            // All statements run in one transaction, so a failure on any table leaves every table
            // unchanged and returns false.
            return RunAsTransaction(SQLstrlist);
        }

        /// <summary>
        /// 按照地区代码与序号查询一行数据
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql"></param>
        /// <param name="dqdm"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public DataTable SelectDataSingleLine(string tablename, string sql, string dqdm, int lsjbdm)
        {
            string sqlstr = string.Empty;
            if (dqdm == "00")
            {
                // For "00", lsjbdm 0 and 1 are used as given and any other value becomes 2, so
                // lsjbdm 5 queries lsjbdm=2; the result is grouped by xuhao.
                if (lsjbdm == 1)
                {
                    sqlstr = string.Format("select {0} from {1} where dqdm='{2}' and lsjbdm={3} group by xuhao", sql, tablename, dqdm, 1);
                }
                else if (lsjbdm == 0)
                {
                    sqlstr = string.Format("select {0} from {1} where dqdm='{2}' and lsjbdm={3} group by xuhao", sql, tablename, dqdm, 0);
                }
                else
                {
                    sqlstr = string.Format("select {0} from {1} where dqdm='{2}' and lsjbdm={3} group by xuhao", sql, tablename, dqdm, 2);
                }
            }
            else
            {
                // Other codes filter on dqdm alone; lsjbdm is ignored and no grouping is applied.
                sqlstr = string.Format("select {0} from {1} where dqdm='{2}'", sql, tablename, Esc(dqdm));
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlstr, null);
        }

        /// <summary>
        /// 按照地区代码与序号，lsjbdm查询多行数据
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql"></param>
        /// <param name="dqdm"></param>
        /// <param name="xuhao"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao,int lsjbdm)
        {
            string sqlstr = string.Empty;
            if (dqdm == "00")
            {
                // For "00", lsjbdm 0 and 1 are used as given and any other value becomes 2, then
                // the xuhao or-list follows; xuhao must hold at least one entry.
                if (lsjbdm == 0)
                {
                    sqlstr = string.Format("select {0} from {1} ", sql, tablename);
                    sqlstr = sqlstr + string.Format(" where dqdm='{0}' and lsjbdm = 0 and (xuhao={1}", dqdm, xuhao[0]);
                }
                else if (lsjbdm == 1)
                {
                    sqlstr = string.Format("select {0} from {1} ", sql, tablename);
                    sqlstr = sqlstr + string.Format(" where dqdm='{0}' and lsjbdm = 1 and (xuhao={1}", dqdm, xuhao[0]);
                }
                else
                {
                    sqlstr = string.Format("select {0} from {1} ", sql, tablename);
                    sqlstr = sqlstr + string.Format(" where dqdm='{0}' and lsjbdm = 2  and (xuhao={1}", dqdm, xuhao[0]);
                }
                for (int j = 1; j < xuhao.Count; j++)
                {
                    sqlstr = sqlstr + string.Format(" or xuhao={0}", xuhao[j]);
                }
            }
            else
            {
                // Other codes always filter on lsjbdm = 2, whatever the parameter holds.
                sqlstr = string.Format("select {0} from {1} where dqdm='{2}'", sql, tablename, Esc(dqdm));
                sqlstr = sqlstr + string.Format("and lsjbdm = 2 and (xuhao={0}", xuhao[0]);
                for (int j = 1; j < xuhao.Count; j++)
                {
                    sqlstr = sqlstr + string.Format(" or xuhao={0}", xuhao[j]);
                }
            }
            // Closes the xuhao group; only "00" is grouped, and both cases order by xuhao.
            sqlstr = sqlstr + ")";
            if (dqdm == "00")
            {
                sqlstr = sqlstr + " group by xuhao order by xuhao";
            }
            else
            {
                sqlstr = sqlstr + " order by xuhao";
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlstr, null);
        }

        /// <summary>
        /// 插入所有数据进入去年计算表
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="dblist"></param>
        /// <param name="num"></param>
        /// <param name="znum"></param>
        /// <param name="schooldif"></param>
        /// <param name="FXBbegin"></param>
        public void InsertAllLastYear(string DBName, List<string> dblist, int num, int znum, string schooldif, int FXBbegin = 0)
        {
            #region 初始化

            string strsql;
            string fpart;
            string values;
            string upvalues;
            int begin;
            String FNameTemp;
            // Builds rows as InsertAll does, plus a trailing lsjbdm column whose value comes from
            // offset 3 of each record.
            if (schooldif == "-1")
            {

                strsql = string.Format("insert into {0}(dqdm,levelnum", DBName);
                fpart = String.Empty;
                

                for (var i = 1; i <= znum; i++)
                {
                    if (FXBbegin + i < 10)
                        FNameTemp = "f0" + (FXBbegin + i);//形成F列的名称   f01
                    else
                        FNameTemp = "f" + (FXBbegin + i);
                    strsql = strsql + ", " + FNameTemp;
                }
                // lsjbdm follows the F columns, matching the placeholder at the end of each tuple.
                strsql = strsql + ", lsjbdm) ";

                values = "values";
                upvalues = string.Empty;
                begin = 0;
                string dqdm = string.Empty;
                string xuhao = string.Empty;

                #endregion 初始化

                do
                {
                    upvalues = "('{0}',{1}";
                    for (var i = 1; i <= znum; i++)
                    {
                        // With num 4 and znum 2, the record [x,'01',0,1,5,7] gives ('01',0, 5, 7,
                        // 1): offset 3 feeds lsjbdm and offsets 4 and 5 the F values.
                        upvalues = upvalues + ", " + dblist[begin + num + i - 1];
                    }
                    upvalues = upvalues + ", {2})";

                    begin = begin + znum + num;
                    if (begin != dblist.Count)
                    {
                        upvalues = upvalues + ",";
                    }
                    begin = begin - (znum + num);
                    // dqdm is escaped and quoted; levelnum and lsjbdm go in unquoted.
                    upvalues = string.Format(upvalues, Esc(dblist[begin + 1]), dblist[begin + 2], dblist[begin + 3]);
                    values = values + upvalues;

                    begin = begin + znum + num;
                }
                while (begin != dblist.Count);

                strsql = strsql + values;
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strsql, null);
            }
            else
            {
                // The schooldif variant writes dqdm, schooldif, levelnum, the F values, then
                // lsjbdm.
                strsql = string.Format("insert into {0}(dqdm,schooldif,levelnum", DBName);
                fpart = String.Empty;
                

                for (var i = 1; i <= znum; i++)
                {
                    if (FXBbegin + i < 10)
                        FNameTemp = "f0" + (FXBbegin + i);//形成F列的名称   f01
                    else
                        FNameTemp = "f" + (FXBbegin + i);
                    strsql = strsql + ", " + FNameTemp;
                }
                strsql = strsql + ", lsjbdm) ";

                values = "values";
                upvalues = string.Empty;
                begin = 0;
                string dqdm = string.Empty;
                string xuhao = string.Empty;

                do
                {
                    upvalues = "('{0}','{1}',{2}";
                    for (var i = 1; i <= znum; i++)
                    {
                        upvalues = upvalues + ", " + dblist[begin + num + i - 1];
                    }
                    upvalues = upvalues + ", {3})";
                    begin = begin + znum + num;
                    if (begin != dblist.Count)
                    {
                        upvalues = upvalues + ",";
                    }
                    begin = begin - (znum + num);
                    // Slots {0} to {3} take dqdm, the escaped schooldif, levelnum and lsjbdm; the
                    // F values are already in the text.
                    upvalues = string.Format(upvalues, Esc(dblist[begin + 1]), Esc(schooldif), dblist[begin + 2], dblist[begin + 3]);


                    values = values + upvalues;

                    begin = begin + znum + num;
                }
                while (begin != dblist.Count);

                strsql = strsql + values;

                // One INSERT statement carries every record, with the same exact-multiple rule on
                // dblist.Count as InsertAll.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strsql, null);
            }
        }
    }
}
