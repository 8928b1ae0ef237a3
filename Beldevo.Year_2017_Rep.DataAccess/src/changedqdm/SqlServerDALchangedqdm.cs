/*
 * Reads and writes the changedqdm table, where each row pairs a dqdm with its dqdmlastyear and
 * dqdm is the lookup key. Every method builds its SQL text by concatenation and runs it as a
 * separate call on SqlHelper.DataBaseHelper, with no state kept between calls. Single values pass
 * through Quote first, while DeleteList and GetList paste their argument in as given. Select
 * aliases the two columns with the same year-labelled headers that Insert reads, so a table
 * returned by Select can be fed back into Insert.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using IxvoLia.Unity;
namespace Beldevo.Year_2017_Rep.DataAccess.changedqdm
{
    public partial class SqlServerDALchangedqdm : IDALchangedqdm
    {
        #region  ExtensionMethod
        public bool Exists(string dqdmcurrentyear)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from changedqdm");
            // Quote doubles apostrophes, so a value such as O'B is sent as 'O''B'.
            strSql.Append(" where dqdm='" + Quote(dqdmcurrentyear) + "' ");
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString()) > 0;
        }

        public bool Add(Modelchangedqdm model)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // Only non-null fields become columns. At least one field must be set, otherwise the
            // builders are empty, Remove is called with -1 and it throws
            // ArgumentOutOfRangeException.
            if (model.dqdm != null)
            {
                strSql1.Append("dqdm,");
                strSql2.Append("'" + Quote(model.dqdm) + "',");
            }
            if (model.dqdmlastyear != null)
            {
                strSql1.Append("dqdmlastyear,");
                strSql2.Append("'" + Quote(model.dqdmlastyear) + "',");
            }
            strSql.Append("insert into changedqdm(");
            // This strips the trailing comma, so "dqdm,dqdmlastyear," becomes "dqdm,dqdmlastyear".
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
            else
            {
                return true;
            }
        }

        public bool Update(Modelchangedqdm model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update changedqdm set ");
            if (model.dqdmlastyear != null)
            {
                strSql.Append("dqdmlastyear='" + Quote(model.dqdmlastyear) + "',");
            }
            // The only comma can come from the dqdmlastyear assignment. When that field is null
            // there is nothing to set, so the method returns false without touching the database.
            int n = strSql.ToString().LastIndexOf(",");
            if (n < 0)
            {
                return false;
            }
            strSql.Remove(n, 1);
            strSql.Append(" where dqdm='" + Quote(model.dqdm) + "' ");
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool Delete(string dqdmcurrentyear)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from changedqdm ");
            strSql.Append(" where dqdm='" + Quote(dqdmcurrentyear) + "' ");
            // The result is true only if at least one row was removed; a dqdm that does not exist
            // gives false.
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool DeleteAll()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from changedqdm ");
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            // On an already empty table no rows are affected, so the method reports false even
            // though nothing remains.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool DeleteList(string dqdmcurrentyearlist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from changedqdm ");
            // The caller must supply a ready SQL list, for example 'a','b', because nothing is
            // quoted here.
            strSql.Append(" where dqdm in (" + dqdmcurrentyearlist + ")  ");
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public Modelchangedqdm GetModel(string dqdmcurrentyear)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  ");
            strSql.Append(" dqdm,dqdmlastyear ");
            strSql.Append(" from changedqdm ");
            strSql.Append(" where dqdm='" + Quote(dqdmcurrentyear) + "' ");
            Modelchangedqdm model = new Modelchangedqdm();
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
            // Only the first matching row is mapped. The method returns null when the dqdm has no
            // row.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        public Modelchangedqdm DataRowToModel(DataRow row)
        {
            Modelchangedqdm model = new Modelchangedqdm();
            if (row != null)
            {
                // A SQL NULL arrives as DBNull rather than null, so it passes this check and
                // becomes an empty string through ToString.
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

        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select dqdm,dqdmlastyear ");
            strSql.Append(" FROM changedqdm ");
            // An empty or whitespace filter returns every row. A null filter makes Trim throw a
            // NullReferenceException.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
        }

        public void Insert(DataTable changedDqdmDataTable)
        {
            if (changedDqdmDataTable == null || changedDqdmDataTable.Rows.Count == 0)
            {
                return;
            }
            StringBuilder strSql = new StringBuilder();
            foreach (DataRow dr in changedDqdmDataTable.Rows)
            {
                // The columns are looked up by the same year-labelled header names that Select
                // uses as aliases.
                string current = Quote(dr["2017年地区代码"].ToString());
                string lastYear = Quote(dr["2016年地区代码"].ToString());
                // Each row becomes an upsert: it updates the existing dqdm or inserts a new one.
                // If the table repeats a dqdm, the later row's value wins because the statements
                // run in order.
                strSql.AppendFormat("IF EXISTS (SELECT 1 from changedqdm WHERE dqdm='{0}') UPDATE changedqdm SET dqdmlastyear='{1}' WHERE dqdm='{0}' ELSE INSERT INTO changedqdm(dqdm,dqdmlastyear) VALUES('{0}','{1}');", current, lastYear);
            }
            //去除末尾的字符
            strSql.Remove(strSql.Length - 1, 1);
            // All statements are sent as one command. GetDataSet is used only to execute them, and
            // its result is discarded.
            SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
        }

        #endregion  ExtensionMethod

        /// <summary>
        /// 获取改变后的地区信息
        /// </summary>
        /// <returns></returns>
        public DataTable Select()
        {
            // This swaps the column order and renames the columns, giving a layout that Insert can
            // read back directly.
            string strSql = "select dqdmlastyear as '2016年地区代码' , dqdm as '2017年地区代码' from changedqdm;";
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// 记录总数
        /// </summary>
        public int Count()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from changedqdm");
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString());
        }

        private static string Quote(string value)
        {
            // Null passes through unchanged. Any other value has each apostrophe doubled so it
            // stays inside a single-quoted SQL literal.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
