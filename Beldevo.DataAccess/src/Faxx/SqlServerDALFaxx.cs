/*
 * Reads and writes rows of the faxxinfo table through SqlHelper.DataBaseHelper and maps each row
 * to a ModelFaxxInfo. Every statement is built as text with string.Format. Each string value first
 * passes through Escape, which doubles single quotes so the value stays inside its quoted literal.
 * Insert and Update take UpdateTime from the server's getdate(). Update and Delete find their row
 * by ID, and a null model makes each writer stop before any SQL runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using Beldevo.Common;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Ninject;

namespace Beldevo.DataAccess.Faxx
{
    /// <summary>
    /// 方案信息 sqlserver
    /// </summary>
    public class SqlServerDALFaxx : IDALFaxx
    {
        /// <summary>
        /// 获取所有方案信息
        /// </summary>
        /// <returns>方案集合</returns>
        public ObservableCollection<ModelFaxxInfo> SelectAll() {
            ObservableCollection<ModelFaxxInfo> obs = new ObservableCollection<ModelFaxxInfo>();          
            string sql = @"SELECT * FROM  faxxinfo ";
            // Each row read becomes one ModelFaxxInfo built from the reader's current row, and the
            // using block closes the reader once the loop has read every row.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read()) {
                        obs.Add(new ModelFaxxInfo(dr));
                }
            }
            return obs;
        }


        /// <summary>
        /// 判断方案是否存在
        /// </summary>
        /// <param name="fangAnName">方案名称</param>
        public Boolean Exist(string fangAnName) {
            // Only existence matters, so top 1 stops at the first row whose FAMC equals the
            // escaped name; a null name is escaped to an empty string and so checks for an empty
            // FAMC.
            string sql = string.Format(@"select top 1 FAMC from faxxinfo where FAMC='{0}'", Escape(fangAnName));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            // A null table and a table with zero rows both count as the name not existing.
            if (dt != null && dt.Rows.Count > 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 添加最新方案
        /// </summary>
        public void Insert(ModelFaxxInfo fangAnIno) {
            // A null model is ignored: no row is written and no exception is raised.
            if (fangAnIno == null) {
                return;
            }

            // Eleven model values fill placeholders 0 to 10 in column order, each quoted and
            // escaped; UpdateTime comes from the server clock via getdate(), not from the model.
            string insertAppkey = string.Format(@"insert into faxxinfo(FAMC,DQDM,XXDM,XXLBDM,LSGXDM,XZQH,SXMZ,GMLQ,BJSX,JJSX,LPTK,UpdateTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}',getdate())",
                Escape(fangAnIno.FAMC), Escape(fangAnIno.DQDM), Escape(fangAnIno.XXDM), Escape(fangAnIno.XXLBDM), Escape(fangAnIno.LSGXDM), Escape(fangAnIno.XZQH), Escape(fangAnIno.SXMZ), Escape(fangAnIno.GMLQ), Escape(fangAnIno.BJSX), Escape(fangAnIno.JJSX), Escape(fangAnIno.LPTK));
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, insertAppkey);
        }

        /// <summary>
        /// 修改方案 
        /// </summary>
        public void Update(ModelFaxxInfo fangAnIno) {
            if (fangAnIno == null) {
                return;
            }

            // Rewrites every listed column, FAMC included, of the row whose ID equals the model's
            // ID; ID goes in unquoted, so it is compared as a number.
            string sql = string.Format(@"update faxxinfo set FAMC='{0}',DQDM='{1}',XXDM='{2}',XXLBDM='{3}',LSGXDM='{4}',XZQH='{5}',SXMZ='{6}',GMLQ='{7}',BJSX='{8}',JJSX='{9}',LPTK='{10}',UpdateTime=getdate() where ID={11}",
                Escape(fangAnIno.FAMC), Escape(fangAnIno.DQDM), Escape(fangAnIno.XXDM), Escape(fangAnIno.XXLBDM), Escape(fangAnIno.LSGXDM), Escape(fangAnIno.XZQH), Escape(fangAnIno.SXMZ), Escape(fangAnIno.GMLQ), Escape(fangAnIno.BJSX), Escape(fangAnIno.JJSX), Escape(fangAnIno.LPTK), fangAnIno.ID);
             SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// 删除方案
        /// </summary>
        /// <returns>删除状态码</returns>
        public bool Delete(ModelFaxxInfo fangAnInfo) {
            if (fangAnInfo == null) {
                return false;
            }

            // Any exception from building or running the delete is caught and reported as false
            // instead of propagating.
            try
            {
                // A row is removed only when both its FAMC and its ID match the model.
                string del = string.Format(@"delete from faxxinfo where FAMC='{0}' and ID={1}",
                    Escape(fangAnInfo.FAMC),fangAnInfo.ID);
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, del);
                // True means the statement ran without error; the affected-row count from
                // ExecuteNonQuery is not checked.
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// 转义字符串中的单引号
        /// </summary>
        private static string Escape(object value) {
            // Null becomes an empty string, so a null field is written as ''. Otherwise ToString()
            // is taken and each single quote is doubled: ab'c becomes ab''c, which the quoted
            // literal reads back as ab'c.
            if (value == null) {
                return string.Empty;
            }
            return value.ToString().Replace("'", "''");
        }
    }
}
