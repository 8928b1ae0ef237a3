/*
 * Reads and writes the changedqdm table's dqdm and dqdmlastyear columns by building SQL text and
 * running it through SqlHelper.DataBaseHelper. Single values pass through Escape and are wrapped
 * in single quotes, while GetList's filter and DeleteList's list are appended verbatim. Each bool
 * write method returns true only when more than zero rows are affected, so a statement that
 * matches nothing returns false instead of throwing. Insert and Select trade DataTables that use
 * the same two year-labelled column headers, so a table returned by Select has the shape Insert
 * reads.
 */
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Beldevo.Year_2017_Rep.DataAccess.changedqdm
{
    /// <summary>
    /// 数据访问类:changedqdm
    /// </summary>
    public class MySqlDALchangedqdm : IDALchangedqdm
    {
        public MySqlDALchangedqdm()
        { }

        /// <summary>
        /// Null stays null, and string concatenation turns null into an empty string, so a null
        /// argument ends up as '' inside the quotes, e.g. Exists(null) tests dqdm=''.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string dqdm)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from changedqdm");
            // The count is returned as a scalar and any value above zero means at least one match.
            strSql.Append(" where dqdm='" + Escape(dqdm) + "' ");
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString()) > 0;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Beldevo.Year_2017_Rep.Model.Modelchangedqdm model)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // Only non-null properties become columns, and each column and value is followed by a
            // comma so the two lists stay in step.
            if (model.dqdm != null)
            {
                strSql1.Append("dqdm,");
                strSql2.Append("'" + Escape(model.dqdm) + "',");
            }
            if (model.dqdmlastyear != null)
            {
                strSql1.Append("dqdmlastyear,");
                strSql2.Append("'" + Escape(model.dqdmlastyear) + "',");
            }
            strSql.Append("insert into changedqdm(");
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");

            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Beldevo.Year_2017_Rep.Model.Modelchangedqdm model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update changedqdm set ");

            // dqdmlastyear is the only column this method updates, and dqdm serves as the key in
            // the where clause.
            if (model.dqdmlastyear != null)
            {
                strSql.Append("dqdmlastyear='" + Escape(model.dqdmlastyear) + "',");
            }
            // With no comma, nothing was added to the set clause, so the method returns false
            // without reaching the database.
            int n = strSql.ToString().LastIndexOf(",");
            if (n < 0)
            {
                return false;
            }
            strSql.Remove(n, 1);
            strSql.Append(" where dqdm='" + Escape(model.dqdm) + "' ");
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string dqdm)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from changedqdm ");
            strSql.Append(" where dqdm='" + Escape(dqdm) + "' ");
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除所有行
        /// </summary>
        public bool DeleteAll()
        {
            // On an empty table zero rows are affected, so this returns false even though nothing
            // went wrong.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from changedqdm ");
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string dqdmlist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from changedqdm ");
            // Unlike the other methods, the list is not passed through Escape. The caller must
            // supply quoted, comma-separated values such as 'a','b'.
            strSql.Append(" where dqdm in (" + dqdmlist + ")  ");
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Beldevo.Year_2017_Rep.Model.Modelchangedqdm GetModel(string dqdm)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  ");
            strSql.Append(" dqdm,dqdmlastyear ");
            strSql.Append(" from changedqdm ");
            strSql.Append(" where dqdm='" + Escape(dqdm) + "' ");
            Beldevo.Year_2017_Rep.Model.Modelchangedqdm model = new Beldevo.Year_2017_Rep.Model.Modelchangedqdm();
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
            // Only the first returned row is mapped, and when no row matches, null is returned
            // instead of an empty model.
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
        public Beldevo.Year_2017_Rep.Model.Modelchangedqdm DataRowToModel(DataRow row)
        {
            Beldevo.Year_2017_Rep.Model.Modelchangedqdm model = new Beldevo.Year_2017_Rep.Model.Modelchangedqdm();
            if (row != null)
            {
                // A database NULL arrives as DBNull rather than null, so it passes this check and
                // becomes an empty string.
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
            // An empty or whitespace-only filter adds no where clause and returns every row.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
        }


        public void Insert(DataTable changedDqdmDataTable)
        {
            if (changedDqdmDataTable == null || changedDqdmDataTable.Rows.Count == 0) return;
            StringBuilder sql = new StringBuilder();
            // A single multi-row REPLACE statement is built. Any row that collides with an
            // existing row on a primary or unique key takes that row's place instead of causing an
            // error.
            sql.Append("replace into changedqdm(dqdm,dqdmlastyear) values");
            foreach (DataRow item in changedDqdmDataTable.Rows)
            {
                // The later-year column feeds dqdm and the earlier-year column feeds dqdmlastyear,
                // matching the aliases Select uses.
                sql.AppendFormat("('{0}','{1}'),", Escape(item["2017年地区代码"].ToString()), Escape(item["2016年地区代码"].ToString()));
            }
            // Removes the comma after the last value tuple. The early return above guarantees that
            // at least one tuple exists.
            sql.Remove(sql.Length - 1, 1);
            // The statement is run through GetDataSet and its result is discarded, so the caller
            // gets no row count.
            SqlHelper.DataBaseHelper.GetDataSet(sql.ToString());
        }

        public DataTable Select()
        {
            // The aliases reproduce the headers Insert reads, with the earlier-year column placed
            // first.
            string sql = "select dqdmlastyear as '2016年地区代码', dqdm as '2017年地区代码' from changedqdm;";
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        public int Count()
        {
            StringBuilder strSql = new StringBuilder();
            // Counts every row in the table with no filter.
            strSql.Append("select count(1) from changedqdm");

            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString());
        }


        #endregion  BasicMethod
    }
}
