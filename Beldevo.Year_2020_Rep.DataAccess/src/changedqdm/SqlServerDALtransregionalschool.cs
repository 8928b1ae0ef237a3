/*
 * Implements the region-change contract against SQL Server by building T-SQL text and running it
 * through the static SqlHelper.DataBaseHelper, so the class keeps no state between calls. The
 * changedqdm methods handle single region-code pairs, while Insert, Select, Count and
 * ExistsIntransregionalschool work on per-school transfer rows in transregionalschool.
 * SelectAddressList lists regions and their schools with contact details. Most string arguments
 * pass through EscapeSql before being quoted into the SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Beldevo.Year_2020_Rep.DataAccess;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using Ninject;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.changedqdm
{
    public class SqlServerDALtransregionalschool : IDALtransregionalschool
    {
        #region transregionalschool
        /// <summary>
        /// The argument is matched against the dqdm column, and any count above zero means the code
        /// is present.
        /// </summary>
        public bool Exists(string dqdmcurrentyear)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from changedqdm");
            strSql.Append(" where dqdm='" + EscapeSql(dqdmcurrentyear) + "' ");
            
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString())>0;
        }
        public bool ExistsIntransregionalschool(string xxdm)
        {
            var sql = string.Format("select count(1) from transregionalschool where xxdm='{0}'", EscapeSql(xxdm));
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql) > 0;
        }
        /// <summary>
        /// Column and value lists are built only from non-null fields, each with a trailing comma
        /// that Remove(Length - 1) trims; at least one of dqdm and dqdmlastyear must be non-null,
        /// otherwise Remove receives -1 and throws.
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
            if (rows <= 0)
            {
                return false;
            }
            return true;
        }
        public bool Update(Modelchangedqdm model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update changedqdm set ");
            if (model.dqdmlastyear != null)
            {
                strSql.Append("dqdmlastyear='" + EscapeSql(model.dqdmlastyear) + "',");
            }
            // Drops the comma after the last assignment, so dqdmlastyear must be non-null: with no
            // assignment LastIndexOf returns -1 and Remove throws. dqdm is only the key and is
            // never changed.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            strSql.Append(" where dqdm='" + EscapeSql(model.dqdm) + "' ");
            
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows <= 0)
            {
                return false;
            }
            return true;
        }
        public bool Delete(string dqdmcurrentyear)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from changedqdm ");
            strSql.Append(" where dqdm='" + EscapeSql(dqdmcurrentyear) + "' ");
            // A code that matches no row gives zero affected rows and therefore false.
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows <= 0)
            {
                return false;
            }
            return true;
        }
        public bool DeleteAll()
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from changedqdm ");

            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            // Also returns false when the table was already empty, because nothing was deleted.
            if (rows > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string dqdmcurrentyearlist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from changedqdm ");
            // The list is inserted verbatim without EscapeSql, so callers must pass already
            // quoted, comma-separated codes such as "'11','12'".
            strSql.Append(" where dqdm in (" + dqdmcurrentyearlist + ")  ");
            
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows <= 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Modelchangedqdm GetModel(string dqdmcurrentyear)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  ");
            strSql.Append(" dqdm,dqdmlastyear ");
            strSql.Append(" from changedqdm ");
            strSql.Append(" where dqdm='" + EscapeSql(dqdmcurrentyear) + "' ");
            Modelchangedqdm model = new Modelchangedqdm();
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
            // If several rows share the code, only the first is returned; no match gives null.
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
                // A database NULL arrives as DBNull, which is not null, so its ToString yields an
                // empty string; a missing column makes the indexer throw instead.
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
            // strWhere is appended as raw SQL; empty or whitespace text returns every row, and
            // null throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
        }
        /// <summary>
        /// 学校地区变更情况
        /// </summary>
        public void Insert(DataTable changedDqdmDataTable)
        {
            // A null or empty table is a no-op, so no empty batch is sent.
            if (changedDqdmDataTable == null || changedDqdmDataTable.Rows.Count == 00)
            {
                return;
            }
            StringBuilder strSql = new StringBuilder();
            foreach (DataRow item in changedDqdmDataTable.Rows)
            {
                // Each row becomes an IF EXISTS … UPDATE … ELSE INSERT statement keyed by school
                // code. The row must carry the 学校代码, 上年地区代码 and 本年地区代码 columns, which are the
                // aliases Select returns. New rows get CurrentYear and LastYear set to 0, while
                // updates leave those columns untouched.
                strSql.AppendFormat("IF EXISTS (SELECT 1 from transregionalschool WHERE XXDM='{0}') UPDATE transregionalschool SET LastDqdm='{1}' ,DQDM='{2}' where XXDM='{0}' " +
                    "ELSE INSERT INTO transregionalschool(XXDM,LastDqdm,DQDM,CurrentYear,LastYear) VALUES('{0}','{1}','{2}',0,0);",
                    EscapeSql(item["学校代码"].ToString()), EscapeSql(item["上年地区代码"].ToString()), EscapeSql(item["本年地区代码"].ToString()));
            }
            // Removes the semicolon after the final statement.
            strSql.Remove(strSql.Length - 1, 1);
            // The whole batch goes to the server as one command; the scalar result is discarded.
            SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString());
        }

        /// <summary>
        /// Codes up to four characters are resolved to an explicit IN list, while longer codes use
        /// a prefix match. Within that range only "00" and codes of length 2 or 4 fill dt; any
        /// other length leaves dt null, and the loop below then throws.
        /// </summary>
        public DataTable SelectAddressList(string dqdm)
        {
            DataTable dt = null;
            List<string> regionNumber = new List<string>();//获取该dqdm下的省
            if (dqdm.Length <= 4)
            {
                // "00" selects every levelNum 0 region.
                if (dqdm == "00")
                {
                    var sql = "select DQDM from regioninfo where levelNum=0";
                    dt = SqlHelper.DataBaseHelper.GetDataTable(sql);
                }
                else if (dqdm.Length == 2)
                {
                    // For example "11" adds '110000000' (the code followed by seven zeros) and
                    // then every levelNum 1 region code.
                    regionNumber.Add("'" + EscapeSql(dqdm) + "0000000'");
                    var sql = "select DQDM from regioninfo where levelNum=1";
                    dt = SqlHelper.DataBaseHelper.GetDataTable(sql);
                    // When there are no level-1 regions, the padded code is dropped and every
                    // levelNum 2 code is used instead.
                    if (dt.Rows.Count == 0)
                    {
                        regionNumber.Clear();
                        sql = "select DQDM from regioninfo where levelNum=2";
                        dt = SqlHelper.DataBaseHelper.GetDataTable(sql);
                    }
                }
                else if (dqdm.Length == 4)
                {
                    // A four-character code, e.g. "1101", keeps the level-2 regions whose code
                    // starts with it.
                    var sql = string.Format("select DQDM from regioninfo where levelNum=2 and DQDM like '{0}%'", EscapeSql(dqdm));
                    dt = SqlHelper.DataBaseHelper.GetDataTable(sql);
                }
                foreach (DataRow item in dt.Rows)
                {
                    regionNumber.Add("'"+EscapeSql(item["DQDM"].ToString())+ "'");
                }
                var RNElements = string.Join(",",regionNumber.ToArray());
                {
                    // The first half yields one row per listed region with blank school columns;
                    // the second yields one row per school in those regions. Contact fields come
                    // from jtable_data_state through left joins, so units without a state row
                    // still appear with nulls.
                    var datasql = string.Format("SELECT  ri.DQDM, ri.DQMC,'' as XXDM, '' as XXMC, s.TBR as '填报人', s.FZR as '负责人' , s.TEL  as '电话'  FROM    regioninfo AS ri   LEFT JOIN jtable_data_state AS s ON ri.DQDM=s.DWDM  where ri.DQDM  in ({0})\r\nUNION ALL\r\nSELECT  ri.DQDM, ri.DQMC, si.XXDM, si.XXMC, s.TBR as '填报人', s.FZR as '负责人' , s.TEL  as '电话'  FROM  schoolinfo AS si LEFT JOIN  regioninfo AS ri ON si.DQDM=ri.DQDM  LEFT JOIN jtable_data_state AS s ON si.XXDM=s.DWDM  where ri.DQDM  in ({0})", RNElements);
                    return SqlHelper.DataBaseHelper.GetDataTable(datasql);
                }
            }
            {
                // Same two-part listing, but regions and schools are chosen by code prefix, e.g.
                // "110105" matches "110105001".
                var datasql = string.Format("SELECT  ri.DQDM, ri.DQMC,'' as XXDM, '' as XXMC, s.TBR as '填报人', s.FZR as '负责人' , s.TEL  as '电话'  FROM    regioninfo AS ri   LEFT JOIN jtable_data_state AS s ON ri.DQDM=s.DWDM  where ri.DQDM   like '{0}%'\r\nUNION ALL SELECT  ri.DQDM, ri.DQMC, si.XXDM, si.XXMC, s.TBR as '填报人', s.FZR as '负责人' , s.TEL  as '电话'  FROM  schoolinfo AS si LEFT JOIN  regioninfo AS ri ON si.DQDM=ri.DQDM  LEFT JOIN jtable_data_state AS s ON si.XXDM=s.DWDM where ri.DQDM like '{0}%'", EscapeSql(dqdm));
                return SqlHelper.DataBaseHelper.GetDataTable(datasql);
            }
        }
        public DataTable Select()
        {
            // The Chinese aliases are the column names Insert reads, so this output can be fed
            // back to Insert.
            var sql = "select XXDM as '学校代码',LastDqdm as '上年地区代码',DQDM as '本年地区代码' from transregionalschool;";
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        public int Count()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from transregionalschool");
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString());
        }

        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps the value inside a quoted T-SQL literal, e.g. a'b
            // becomes a''b. Null stays null, and concatenating it yields an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
