/*
 * Recomputes the j_sl_nmltxry column of j2_1 for units whose jtable_data_state row has zxxcfmode
 * '1', by sending one batch of five UPDATE statements through DataBaseHelper. The statements run
 * in order and depend on each other: the first two zero the 413 and 61 rows, the next two derive
 * 411 and 413 from sibling rows, and the last recomputes 411 from the 415, 61 and 413 rows.
 */
using System.Data;
using System.Data.Common;
using System.Text;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Unity;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;

namespace Beldevo.Year_2017_Rep.DataAccess.Code
{
    public partial class SqliteDALCode : IDALCode
    {
        #region 执行SQL语句
        public int Update_j_sl_nmltxry(DbTransaction trans = null, string databaseName = "")
        {
            // Because the argument is cleared here, every {0} expands to nothing and the tables
            // are named without a database prefix, whatever the caller passed.
            databaseName = "";
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE {0}`j2_1` a,{0}`j2_3` b,{0}`jtable_data_state` c SET a.j_sl_nmltxry='0'\r\n" +
                            "WHERE a.dwdm = b.dwdm AND b.dwdm = c.dwdm AND a.zxxcfxxlb = b.zxxcfxxlb AND c.zxxcfmode = '1' \r\n" +
                            "AND b.j_hj_lxf = 0 AND b.j_hj_txf = 0 AND a.zxxcfxxlb = '413' AND a.j_sl_nmltxry!=0;", databaseName);
            sb.AppendFormat("UPDATE {0}`j2_1` a,{0}`j2_3` b,{0}`jtable_data_state` c SET a.j_sl_nmltxry='0'\r\n" +
                            "WHERE a.dwdm=b.dwdm AND b.dwdm=c.dwdm AND a.zxxcfxxlb=b.zxxcfxxlb AND c.zxxcfmode='1' \r\n" +
                            "AND b.j_hj_lxf=0 AND b.j_hj_txf=0 AND a.zxxcfxxlb='61' AND a.j_sl_nmltxry!=0;", databaseName);
            // At this point the 413 row has already been zeroed under the same j2_3 condition, so
            // 411 takes the 412 value. For example, if 412 holds 10, then 411 becomes 10 - 0 = 10.
            sb.AppendFormat("UPDATE {0}`j2_1` a,{0}`j2_1` b,{0}`j2_1` c SET a.`j_sl_nmltxry`=b.`j_sl_nmltxry`-c.`j_sl_nmltxry` \r\n" +
                            "WHERE a.`dwdm`=b.`dwdm` AND b.`dwdm`=c.`dwdm` AND a.`zxxcfxxlb`='411' AND b.`zxxcfxxlb`='412'\r\n" +
                            "AND c.`zxxcfxxlb`='413' AND a.dwdm IN (SELECT a.dwdm FROM {0}`jtable_data_state` a,{0}`j2_3` b \r\n" +
                            "WHERE a.dwdm=b.dwdm AND a.zxxcfmode='1' AND b.j_hj_lxf=0 AND b.j_hj_txf=0 AND b.zxxcfxxlb='413');", databaseName);
            sb.AppendFormat("UPDATE {0}`j2_1` a,{0}`j2_1` b,{0}`j2_1` c SET a.`j_sl_nmltxry`=b.`j_sl_nmltxry`-c.`j_sl_nmltxry` \r\n" +
                            "WHERE a.`dwdm`=b.`dwdm` AND b.`dwdm`=c.`dwdm` AND a.`zxxcfxxlb`='413' AND b.`zxxcfxxlb`='414'\r\n" +
                            "AND c.`zxxcfxxlb`='61' AND a.dwdm IN (SELECT a.dwdm FROM {0}`jtable_data_state` a,{0}`j2_3` b \r\n" +
                            "WHERE a.dwdm=b.dwdm AND a.zxxcfmode='1' AND b.j_hj_lxf=0 AND b.j_hj_txf=0 AND b.zxxcfxxlb='61');", databaseName);
            // This overwrites any 411 value set above for every mode-'1' unit that has 415, 61 and
            // 413 rows. For example, with 415 = 20, 61 = 5 and 413 = 8, the result is 411 = 20 - 5
            // - 8 = 7.
            sb.AppendFormat("UPDATE {0}`j2_1` a,{0}`j2_1` b,{0}`j2_1` c,{0}`j2_1` d SET a.`j_sl_nmltxry`=b.`j_sl_nmltxry`-c.`j_sl_nmltxry`-d.`j_sl_nmltxry` \r\n" +
                            "WHERE a.`dwdm`=b.`dwdm` AND b.`dwdm`=c.`dwdm` AND c.`dwdm`=d.`dwdm` AND a.`zxxcfxxlb`='411' AND b.`zxxcfxxlb`='415'\r\n" +
                            "AND c.`zxxcfxxlb`='61' AND d.`zxxcfxxlb`='413' AND a.dwdm IN (SELECT dwdm FROM {0}`jtable_data_state` WHERE zxxcfmode='1');", databaseName);
            // With no transaction the helper runs the batch on its own connection. When one is
            // given, all five updates run inside it and commit or roll back with the caller's
            // work.
            if (trans == null)
            {
                return DataBaseHelper.ExecuteNonQuery(CommandType.Text, sb.ToString());
            }
            return DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sb.ToString());
        }

        #endregion // 执行SQL语句
    }
}
