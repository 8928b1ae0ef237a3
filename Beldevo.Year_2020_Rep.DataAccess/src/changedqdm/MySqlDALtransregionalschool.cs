/*
 * Provides MySQL data access for two tables: changedqdm, which pairs a dqdm with a dqdmlastyear,
 * and transregionalschool, which stores a school's XXDM with its LastDqdm and DQDM. Every method
 * builds a SQL string by concatenation and hands it to SqlHelper.DataBaseHelper. String values go
 * through EscapeSql before they are placed between single quotes. Select returns
 * transregionalschool rows under aliased column names, and Insert reads those same names, so a
 * table from Select can be passed back to Insert. SelectAddressList joins regioninfo, schoolinfo
 * and jtable_data_state to list regions together with their schools.
 */
using System.Data;
using System.Text;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using System.Data.SQLite;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System;
using IxvoLia.DataAccess;
namespace Beldevo.Year_2020_Rep.DataAccess.changedqdm
{
    public class MySqlDALtransregionalschool : IDALtransregionalschool
    {
        public MySqlDALtransregionalschool()
        { }

        /// <summary>
        /// 转义SQL字符串字面量中的特殊字符
        /// </summary>
        private static string EscapeSql(string value)
        {
            // A null value comes back as null, and C# string concatenation then turns it into an
            // empty string inside the quotes.
            if (value == null)
                return null;
            // Doubles backslashes and single quotes so the value stays within its quoted literal,
            // because MySQL treats backslash as an escape by default; for example a'b\c becomes
            // a''b\\c.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string dqdm)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from changedqdm");
            strSql.Append(" where dqdm='" + EscapeSql(dqdm) + "' ");
            // Any count above zero returns true, so duplicate dqdm rows also report true.
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString()) > 0;
        }
        /// <summary>
        /// 是否已经有这个学校的替换地区代码
        /// </summary>
        public bool ExistsIntransregionalschool(string xxdm)
        {
            string sql = string.Format("select count(1) from transregionalschool where xxdm='{0}'", EscapeSql(xxdm));

            // Returns true as soon as at least one transregionalschool row already has this xxdm.
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql.ToString()) > 0;

        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Modelchangedqdm model)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            if (model.dqdm != null)
            {
                strSql1.Append("dqdm,");
                strSql2.Append("'" + EscapeSql(model.dqdm) + "',");
            }
            if (model.dqdmlastyear != null)
            {
                strSql1.Append("dqdmlastyear,");
                strSql2.Append("'" + EscapeSql(model.dqdmlastyear) + "',");
            }
            strSql.Append("insert into changedqdm(");
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");

            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            // Returns true only when the database reports at least one inserted row.
            if (rows > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        ///UpDate一条数据
        /// </summary>
        public bool Update(Modelchangedqdm model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update changedqdm set ");
            if (model.dqdmlastyear != null)
            {
                strSql.Append("dqdmlastyear='" + EscapeSql(model.dqdmlastyear) + "',");
            }
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            strSql.Append(" where dqdm='" + EscapeSql(model.dqdm) + "' ");

            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            // Returns false when no row has the given dqdm.
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string dqdm)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from changedqdm ");
            strSql.Append(" where dqdm='" + EscapeSql(dqdm) + "' ");

            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Deletes every changedqdm row; it returns false when the table was already empty, because
        /// zero rows are affected.
        /// </summary>
        public bool DeleteAll()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from changedqdm ");
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string dqdmlist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from changedqdm ");
            // dqdmlist is inserted verbatim without EscapeSql, so callers must pass a
            // comma-separated list of already-quoted values such as 'a','b'.
            strSql.Append(" where dqdm in (" + dqdmlist + ")  ");
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Modelchangedqdm GetModel(string dqdm)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  ");
            strSql.Append(" dqdm,dqdmlastyear ");
            strSql.Append(" from changedqdm ");
            strSql.Append(" where dqdm='" + EscapeSql(dqdm) + "' ");
            Modelchangedqdm model = new Modelchangedqdm();

            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
            // Only the first matching row is mapped; the method returns null when no row matches.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Modelchangedqdm DataRowToModel(DataRow row)
        {
            Modelchangedqdm model = new Modelchangedqdm();
            if (row != null)
            {
                // A database NULL is DBNull.Value, not null, so this check passes for it and
                // ToString stores an empty string.
                if (row["dqdm"] != null)
                {
                    model.dqdm = row["dqdm"].ToString();
                }
                if (row["dqdmlastyear"] != null)
                {
                    model.dqdmlastyear = row["dqdmlastyear"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select dqdm,dqdmlastyear ");
            strSql.Append(" FROM changedqdm ");
            // strWhere is appended verbatim after where, and an empty or whitespace-only string
            // returns the whole table.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
        }


        public void Insert(System.Data.DataTable changedDqdmDataTable)
        {
            // A null or empty table returns before any SQL is built, so no statement is sent
            // without value tuples.
            if (changedDqdmDataTable == null || changedDqdmDataTable.Rows.Count == 0)
                return;

            StringBuilder strSql = new StringBuilder();

            // All rows go into one multi-row MySQL REPLACE, which deletes any existing row that
            // collides on a primary or unique key before it inserts; CurrentYear and LastYear are
            // always written as 0.
            strSql.Append("replace into transregionalschool(XXDM,LastDqdm,DQDM,CurrentYear,LastYear) values");
            foreach (DataRow dr in changedDqdmDataTable.Rows)
            {
                // Reads the same three column names that Select produces as aliases.
                strSql.AppendFormat("('{0}','{1}','{2}',0,0),", EscapeSql(dr["学校代码"].ToString()), EscapeSql(dr["上年地区代码"].ToString()), EscapeSql(dr["本年地区代码"].ToString()));
            }
            // Removes the comma after the last value tuple.
            strSql.Remove(strSql.Length - 1, 1);
            SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString());

        }


        /// <summary>
        /// 获取地区及包含此地区下的学校
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectAddressList(string dqdm)
        {
            DataTable dt = null;

            List<string> lstDqdm = new List<string>();

            //选择地区
            if (dqdm.Length <= 4)
            {
                // Codes up to four characters long are turned into an explicit list of quoted DQDM
                // values; "00" selects every region with levelNum=0.
                if (dqdm == "00")
                {
                    string sql = "select DQDM from regioninfo where levelNum=0";
                    dt = SqlHelper.DataBaseHelper.GetDataTable(sql);
                }
                else if (dqdm.Length == 2)
                {
                    // For "12" this first lists '120000000', then adds every levelNum=1 region
                    // regardless of prefix; if there are none, that entry is cleared and all
                    // levelNum=2 regions are used instead.
                    lstDqdm.Add("'" + EscapeSql(dqdm) + "0000000'");


                    string sql = "select DQDM from regioninfo where levelNum=1";
                    dt = SqlHelper.DataBaseHelper.GetDataTable(sql);
                    if (dt.Rows.Count == 0)
                    {
                        lstDqdm.Clear();
                        sql = "select DQDM from regioninfo where levelNum=2";
                        dt = SqlHelper.DataBaseHelper.GetDataTable(sql);
                    }
                }
                else if (dqdm.Length == 4)
                {
                    // A four-character code keeps only the levelNum=2 regions whose DQDM starts
                    // with it.
                    string sql = string.Format("select DQDM from regioninfo where levelNum=2 and DQDM like '{0}%'", EscapeSql(dqdm));
                    dt = SqlHelper.DataBaseHelper.GetDataTable(sql);
                }

                foreach (DataRow item in dt.Rows)
                {
                    lstDqdm.Add("'" + EscapeSql(item["DQDM"].ToString()) + "'");
                }


                // Each entry is already quoted, so joining with commas gives a valid IN list.
                string strDqdm = string.Join(",", lstDqdm.ToArray());

                //指定地区
                string sqlDqdm = string.Format(@"SELECT  ri.DQDM, ri.DQMC,'' as XXDM, '' as XXMC, s.TBR as '填报人', s.FZR as '负责人' , s.TEL  as '电话'  FROM    regioninfo AS ri   LEFT JOIN jtable_data_state AS s ON ri.DQDM=s.DWDM  where ri.DQDM  in ({0})
UNION ALL
SELECT  ri.DQDM, ri.DQMC, si.XXDM, si.XXMC, s.TBR as '填报人', s.FZR as '负责人' , s.TEL  as '电话'  FROM  schoolinfo AS si LEFT JOIN  regioninfo AS ri ON si.DQDM=ri.DQDM  LEFT JOIN jtable_data_state AS s ON si.XXDM=s.DWDM  where ri.DQDM  in ({0})", strDqdm);

                // The first half of the UNION ALL lists each region with empty XXDM and XXMC, and
                // the second half lists each school in those regions; both sides left-join
                // jtable_data_state on DWDM, so rows with no state record still appear with null
                // contact columns.
                return SqlHelper.DataBaseHelper.GetDataTable(sqlDqdm);
            }
            else
            {
                // Codes longer than four characters skip the regioninfo level lookup and match
                // every region whose DQDM begins with the code.
                string sqlDqdm = string.Format(@"SELECT  ri.DQDM, ri.DQMC,'' as XXDM, '' as XXMC, s.TBR as '填报人', s.FZR as '负责人' , s.TEL  as '电话'  FROM    regioninfo AS ri   LEFT JOIN jtable_data_state AS s ON ri.DQDM=s.DWDM  where ri.DQDM   like '{0}%'
UNION ALL SELECT  ri.DQDM, ri.DQMC, si.XXDM, si.XXMC, s.TBR as '填报人', s.FZR as '负责人' , s.TEL  as '电话'  FROM  schoolinfo AS si LEFT JOIN  regioninfo AS ri ON si.DQDM=ri.DQDM  LEFT JOIN jtable_data_state AS s ON si.XXDM=s.DWDM where ri.DQDM like '{0}%'", EscapeSql(dqdm));
                return SqlHelper.DataBaseHelper.GetDataTable(sqlDqdm);
            }
        }

        /// <summary>
        /// 获取替换了行政地区的学校集合
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable Select()
        {

            // These aliases are the column names that Insert expects when a table is written back.
            string strSql = "select XXDM as '学校代码',LastDqdm as '上年地区代码',DQDM as '本年地区代码' from transregionalschool;";

            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// 获取替换了行政地区的学校数量
        /// </summary>
        /// <returns></returns>
        public int Count()
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from transregionalschool");
            // Counts every transregionalschool row without any filter.
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString());
        }

    }
}
