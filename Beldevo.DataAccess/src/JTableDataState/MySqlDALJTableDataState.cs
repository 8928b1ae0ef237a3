/*
 * Reads, upserts, updates and deletes rows of jtable_data_state keyed by DWDM on MySQL, building
 * each statement as SQL text with every string value passed through EscapeSql instead of bound as
 * a parameter. Select and UpdateVaildInfo run on their own, AddOrUpdate always runs on the given
 * transaction, and Delete uses it only when it is not null. UpdateVaildInfo and Delete can qualify
 * the table with a database name. AddOrUpdate is the only virtual member.
 */
using Beldevo.Model._2015;
using IxvoLia.Model;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Beldevo.DataAccess.JTableDataState
{
    public class MySqlDALJTableDataState : IDALJTableDataState
    {
        /// <summary>
        /// Backslashes are doubled and single quotes doubled, so a\b'c becomes a\\b''c; null stays
        /// null, which string.Format then writes as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 查询所有单位（学校或地区）业务数据统计情况(业务单位状态数据)
        /// </summary>
        /// <param name="dwdm">单位代码。学校：学校代码   地区：地区代码</param>
        public ObservableCollection<ModelJTableDataState> Select(string dwdm)
        {
            ObservableCollection<ModelJTableDataState> items = new ObservableCollection<ModelJTableDataState>();
            // A null dwdm therefore matches rows whose DWDM is the empty string.
            string sql = string.Format("SELECT * FROM jtable_data_state where DWDM='{0}'", EscapeSql(dwdm));
            using (DbDataReader objrecod = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (objrecod.Read())
                {
                    items.Add(new ModelJTableDataState(objrecod));
                }
            }
            // The collection is empty, not null, when no row matches.
            return items;
        }

        /// <summary>
        /// 添加 或 修改 单位（学校或地区）业务数据统计情况(业务单位状态数据)
        /// </summary>
        /// <param name="trans">事务对象</param>
        /// <param name="item">单位（学校或地区）业务数据统计情况(业务单位状态数据)</param>
        /// <returns></returns>
        public virtual bool AddOrUpdate(DbTransaction trans, ModelJTableDataState item)
        {
           // The argument list puts DWDM last but one, so it fills {10} and DQDM fills {11}. The
           // numeric codes go in unquoted. On a key clash every column except DWDM is overwritten
           // with the new values.
           string sql = string.Format(@"INSERT INTO jtable_data_state 
(DWDM, DWOption, State, DataValid, NullDescription, ZXXCFMode, ZXXCFExtend, TBR, FZR, TEL, UpdateTime,DQDM) 
VALUES ('{10}', {0}, {1}, {2}, '{3}', {4}, '{5}', '{6}', '{7}', '{8}', '{9}','{11}') ON DUPLICATE KEY UPDATE  
DWOption = {0}, State = {1}, DataValid ={2}, NullDescription = '{3}', ZXXCFMode = {4}, ZXXCFExtend = '{5}', TBR = '{6}', FZR = '{7}', TEL = '{8}', UpdateTime = '{9}' , DQDM='{11}'"
               , item.DWOption, item.State, item.DataValid, EscapeSql(item.NullDescription), item.ZXXCFMode, EscapeSql(item.ZXXCFExtend), EscapeSql(item.TBR), EscapeSql(item.FZR), EscapeSql(item.TEL), item.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(item.DWDM), EscapeSql(item.DQDM));

           // The transaction is passed on as given, with no null check, unlike in Delete.
           return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null) > 0;
        }

        /// <summary>
        /// 修改 单位（学校或地区）业务数据统计情况(业务单位状态数据)
        /// </summary>
        /// <param name="dwdm">单位（学校或地区）代码</param>
        /// <param name="State">状态0：未提交 1：已提交2：已审核 3：已轮空</param>
        /// <param name="DataValid">数据有效性1：有效0：无</param>
        /// <param name="dataDBName">jtable数据库名</param>
        /// <returns></returns>
        public bool UpdateVaildInfo(string dwdm, short State, short DataValid, string dataDBName="")
        {
            // Appends a missing dot, so "db" gives db.jtable_data_state; an empty or null name
            // leaves the table unqualified.
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }
            // {4} is the database prefix and comes first in the text. UpdateTime is set to the
            // local clock at the moment of the call.
            string sql = string.Format("UPDATE {4}jtable_data_state SET State = {1},DataValid = {2}, UpdateTime = '{3}' WHERE DWDM = '{0}'", EscapeSql(dwdm), State, DataValid, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), dataDBName);
            // Runs outside any transaction and returns true only when at least one row is
            // affected.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null) > 0;
        }

        /// <summary>
        /// 删除 单位（学校或地区）业务数据统计情况(业务单位状态数据)
        /// </summary>
        /// <param name="trans">事务对象</param>
        /// <param name="dwdm">单位（学校或地区）代码</param>
        /// <param name="dataDBName">jtable数据库名</param>
        /// <returns></returns>
        public bool Delete(DbTransaction trans, string dwdm, string dataDBName="")
        {
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }
            // The dot rule matches UpdateVaildInfo, so both methods qualify the table the same
            // way.
            string sql = string.Format("delete from {1}jtable_data_state where  DWDM = '{0}'", EscapeSql(dwdm), dataDBName);
            // With a null transaction the delete runs on its own. Otherwise it joins the caller's
            // transaction, which the caller commits.
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null) > 0;
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null) > 0;
        }
    }
}
