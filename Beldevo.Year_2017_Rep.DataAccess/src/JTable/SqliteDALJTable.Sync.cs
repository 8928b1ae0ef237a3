using IxvoLia.JTableLibUnity.Model;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace Beldevo.Year_2017_Rep.DataAccess.JTable
{
    /// <summary>
    /// The members of IDALJTable the SQLite class does not write itself (GetJTableByMapping, GetColumnLength) are the
    /// MySQL class's, whose SQL SQLite reads as it stands (as SqliteDALSjdb and the 2020 SqliteDALJTable do); the ones
    /// whose MySQL SQL SQLite does not read (UPDATE … JOIN, IF, server timeouts) are written here in SQLite's words,
    /// as IxvoLia.DataAccess (028) writes SyncData for SQLite.
    /// </summary>
    public partial class SqliteDALJTable : MySqlDALJTable
    {
        /// <summary>
        /// 计算合计列: calculate1 = 本年收入 - 合计支出, at least 0 (UPDATE … FROM, as the SQL Server class has it)
        /// </summary>
        public void AddCalculate1(string dwdm)
        {
            foreach (string[] tables in new[] { new[] { "j1_2", "j1_3" }, new[] { "j2_2", "j2_3" } })
            {
                string sql = string.Format("UPDATE {0} SET calculate1 = CASE WHEN (j_bnsr_jysr - j_hj_jyzc) < 0 THEN 0 ELSE (j_bnsr_jysr - j_hj_jyzc) END FROM {1} WHERE {0}.dwdm = {1}.dwdm AND {0}.zxxcfxxlb = {1}.zxxcfxxlb AND {0}.dwdm = @dwdm", tables[0], tables[1]);
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, new SQLiteParameter("@dwdm", dwdm));
            }
        }

        /// <summary>
        /// The DBF export's rows (MySQL's GetDBFTable query; SQLite has no server timeouts to set): the reader gives
        /// every row, count their number, the table returned the first 10 (its columns name the DBF fields).
        /// </summary>
        public DataTable GetDBFTableAndReader(string dqdm, string dbfTableName, ModelJTableMapping mapping, out DbDataReader dr, out int count)
        {
            DataTable all = GetDBFTable(dqdm, dbfTableName, mapping);
            count = all.Rows.Count;
            dr = all.CreateDataReader();
            DataTable dt = all.Clone();
            for (int i = 0; i < all.Rows.Count && i < 10; i++)
            {
                dt.ImportRow(all.Rows[i]);
            }
            return dt;
        }

        /// <summary>
        /// After a code change: the steps of MySqlDALJTable.SyncData in SQLite's words (UPDATE … FROM for
        /// the joined updates), in one transaction. Data of units that are no longer in the codes or
        /// whose state row is gone is deleted, units with repeated rows or a missing secondary
        /// vocational count are marked to check again, and the entry rows take the school's codes and
        /// institution count.
        /// </summary>
        public bool SyncData()
        {
            StringBuilder msg = new StringBuilder();
            bool ret = false;
            int affectRows = 0;
            using (var cnn = ConnectionManager.Instance.Pop())
            {
                if (cnn.State != ConnectionState.Open)
                {
                    cnn.Open();
                }
                using (DbTransaction trans = cnn.BeginTransaction())
                {
                    try
                    {
                        string sql = "DELETE FROM `jtable_data_state` WHERE `DWOption`=0 AND `DWDM`<>`DQDM` AND `DWDM` NOT IN (SELECT `XXDM` FROM `schoolinfo`)";
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("delete data state has but schoolinfo don't has:{0}条", affectRows);
                        }
                        sql = "DELETE FROM `validtip` WHERE `DWDM`<>`DQDM` AND `DWDM` NOT IN (SELECT `XXDM` FROM `schoolinfo`)";
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("delete validtip has but schoolinfo don't has:{0}条", affectRows);
                        }
                        foreach (string tableName in j12TableNames)
                        {
                            sql = string.Format("DELETE FROM `{0}` WHERE `DWDM` NOT IN (SELECT `XXDM` FROM `schoolinfo`)", tableName);
                            affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                            if (affectRows > 0)
                            {
                                msg.AppendFormat("delete {1} has but schoolinfo don't has:{0}条", affectRows, tableName);
                            }
                        }

                        sql = "DELETE FROM `validtip` WHERE `DWDM`<>`DQDM` AND `DWDM` NOT IN (SELECT `DWDM` FROM `jtable_data_state` WHERE `DWOption`=0 AND `DWDM`<>`DQDM` AND `State`<>3)";
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("delete validtip has but data state don't has:{0}条", affectRows);
                        }
                        foreach (string tableName in j12TableNames)
                        {
                            sql = string.Format("DELETE FROM `{0}` WHERE `DWDM` NOT IN (SELECT `DWDM` FROM `jtable_data_state` WHERE `DWOption`=0 AND `DWDM`<>`DQDM` AND `State`<>3)", tableName);
                            affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                            if (affectRows > 0)
                            {
                                msg.AppendFormat("delete {1} has but data state don't has:{0}条", affectRows, tableName);
                            }
                        }

                        //数据中有重复数据，gjcf,zxxcfxxlb,reserved相同的
                        foreach (string tableName in j12TableNames)
                        {
                            sql = string.Format("UPDATE `jtable_data_state` SET `State`=1,`DataValid`=0 WHERE EXISTS (SELECT `DWDM` FROM `{0}` j WHERE j.`DWDM`=`jtable_data_state`.`DWDM` GROUP BY `DWDM`,`GJCF`,`ZXXCFXXLB`,`Reserved` HAVING COUNT(*)>1)", tableName);
                            affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                            if (affectRows > 0)
                            {
                                msg.AppendFormat("update jtable_data_state where  {1} has repeat record:{0}条", affectRows, tableName);
                            }
                        }

                        //2.1表年初年末总人数等于0，数据状态和state设置为1
                        sql = "UPDATE `jtable_data_state` AS jd SET `State`=1,`DataValid`=0 WHERE EXISTS (SELECT `DWDM` FROM `j2_1` WHERE `XXLBDM` IN (415,414,412) AND `XXLBDM`=`ZXXCFXXLB` AND `j_sl_ncxss`+`j_sl_nmxss`=0 AND `DWDM`=jd.`DWDM`) AND `ZXXCFMode`=1";
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("update jtable_data_state where j_sl_ncxss+j_sl_nmxss=0 has:{0}条", affectRows);
                        }

                        //修改cxfldm,xxlbdm,lsgxdm
                        foreach (string tableName in j12TableNames)
                        {
                            sql = string.Format("UPDATE `{0}` AS j SET `CXFLDM`=s.`CXFLDM`,`XXLBDM`=s.`XXLBDM`,`LSGXDM`=s.`LSGXDM` FROM `schoolinfo` s WHERE j.`DWDM`=s.`XXDM` AND j.`ZXXCFXXLB`=0 AND (j.`CXFLDM`<>s.`CXFLDM` OR j.`XXLBDM`<>s.`XXLBDM` OR j.`LSGXDM`<>s.`LSGXDM`);" +
                                "UPDATE `{0}` AS j SET `CXFLDM`=s.`CXFLDM`,`XXLBDM`=s.`XXLBDM`,`LSGXDM`=s.`LSGXDM`,`ZXXCFXXLB`=s.`XXLBDM` FROM `schoolinfo` s WHERE j.`DWDM`=s.`XXDM` AND (j.`ZXXCFXXLB`<>0 AND j.`ZXXCFXXLB`=j.`XXLBDM`) AND (j.`CXFLDM`<>s.`CXFLDM` OR j.`XXLBDM`<>s.`XXLBDM` OR j.`LSGXDM`<>s.`LSGXDM`);", tableName);
                            affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                            if (affectRows > 0)
                            {
                                msg.AppendFormat("update  {1} with schoolinfo property has record:{0}条", affectRows, tableName);
                            }
                        }
                        //修改jgs
                        sql = "UPDATE `j1_1` AS j SET `j_sl_jgs`=s.`JGS` FROM `schoolinfo` s WHERE j.`DWDM`=s.`XXDM` AND (j.`ZXXCFXXLB`=0 OR (j.`ZXXCFXXLB`<>0 AND j.`ZXXCFXXLB`=j.`XXLBDM`)) AND j.`j_sl_jgs`<>s.`JGS`;" +
                            "UPDATE `j2_1` AS j SET `j_sl_jgs`=s.`JGS` FROM `schoolinfo` s WHERE j.`DWDM`=s.`XXDM` AND (j.`ZXXCFXXLB`=0 OR (j.`ZXXCFXXLB`<>0 AND j.`ZXXCFXXLB`=j.`XXLBDM`)) AND j.`j_sl_jgs`<>s.`JGS`;";
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("update with schoolinfo property jgs has record:{0}条", affectRows);
                        }

                        trans.Commit();
                        ret = true;
                    }
                    catch (Exception e) { trans.Rollback(); log.Error(e.Message, e); }
                }
            }
            if (msg.Length > 0)
            {
                log.Info(msg.ToString());
            }
            return ret;
        }
    }
}
